/*
 * Plays the ending in which the other club members come out without Miko, as a step sequence.
 * speaknext increments val and restarts the music, and Update applies the matching step every
 * frame. Five character objects are animated through steps 1 to 7, step 8 starts the fade, steps 9
 * to 13 are narration and the ending title, and step 14 loads the stage-select scene.
 */
using UnityEngine;

public class Click_StageED4 : MonoBehaviour {
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;

	public UILabel speaktext;
	public GameObject speak;

	public GameObject taromaru;	//タロウマル
	public GameObject runaru;	//ルナール
	public GameObject bucyo;	//サギヤマ
	public GameObject miwa;		//ミワさん
	public GameObject homare;	//ホマレ

	/// <summary>
	/// 0 is Start's narration; 1 through 14 are applied in Update.
	/// </summary>
	public int val = 0;

	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;

	public GameObject fadein;
	public TweenAlpha ef2;

	// Use this for initialization
	public virtual  void Start () {
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = "　夕暮れの校庭に生徒が数人立っていた\n　それはミコを除いたレトロゲーム部の\n　メンバーだった…";
	}


	
	// Update is called once per frame
	public virtual  void Update () {
		// Runs every frame, so each step's text and cross-fades are re-applied for as long as val
		// holds that value; a character not named in a step keeps its last animation.
		if(val == 1){
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「あれ…？\n　外に出られたみたいだけど…\n　どうして？」"; 
		}
		if(val == 2){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「そうですね…呪いのもとに\n　なっているものが力を失った…\n　といったところでしょうか？」"; 
		}
		if(val == 3){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			runaru.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「…！？\n　ミコちゃん…？ミコちゃんがいない！」"; 
		}
		if(val == 4){
			taromaru.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「え…？\n　あ…ああっ！本当だ！！\n　なななな…なんで？」"; 
		}
		if(val == 5){
			homare.animation.CrossFade("chara_homare@action01",0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「お…落ち着きたまえ！\n　皆で手分けして探してみるぞ！」"; 
		}
		if(val == 6){
			bucyo.animation.CrossFade("chara_bucyo@speak",0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「せ…せやな…\n　どっかにおるかもしれへん\n　行くで！」"; 
		}
		if(val == 7){
			bucyo.animation.CrossFade("chara_bucyo@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「呪い相手に無茶してはいけないと\n　私…言いませんでしたっけ…」"; 
		}
		if(val == 8){
			// While val is 8 this block runs every frame, repeating the tween lookup, Play(true)
			// and activation of the fade overlay.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play (true);
			fadein.SetActive(true);
			speaktext.text = "\n　…………\n　………\n　……";
		}
		if(val == 9){
			speaktext.text = "結局ミコの姿は見当たらなかった";
		}
		if(val == 10){
			speaktext.text = "ゲーム内でキャラクターが\nゲームオーバーしたり\nバッドエンドを迎えてしまうと\nその後はどうなるのか…";
		}
		if(val == 11){
			speaktext.text = "またその世界のクリアを\nプレイヤーが諦めてしまうと\nその世界はどうなってしまうのか…";
		}
		if(val == 12){
			speaktext.text = "\nそれは誰にもわからない…";
		}
		if(val == 13){
			speaktext.text = "\n[FFFF00]　ゲームエンド！\n　ＥＤ４「帰らなかった少女」"; 
		}
		if(val == 14){
			// Step 14 leaves without fade or delay; stageselect does the same from any step.
			Application.LoadLevel("stageselect");
		}
	}

	public virtual  void stageselect(){
		Application.LoadLevel("stageselect");
	}
	public virtual  void speaknext(){
		// Ignores touches made with two or more fingers.
		if(Input.touchCount > 1)return;
		val ++;
		print(val + 1);
		// Clip 0 is reassigned and played on every advance, restarting the music.
		BGMplay(0);
	}
	public virtual void TWT () {
		Application.OpenURL("http://twitter.com/share?url=http://regebu.example/regebu_app.htm&text=" + WWW.EscapeURL ("エンディング４に到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	public virtual void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	public virtual void Main () {
		// Resets to the narration step; the displayed text stays until the next advance.
		val = 0;
	}
}
