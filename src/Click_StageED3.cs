/*
 * Plays a solo ending driven by a step counter. speaknext only increments val and restarts the
 * music, while Update checks val every frame and applies that step's text, animation or fade. Step
 * 7 starts the fade and step 13 loads the stage-select scene.
 */
using UnityEngine;

public class Click_StageED3 : MonoBehaviour {
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;

	public UILabel speaktext;
	public GameObject speak;

	public GameObject miko;
	/// <summary>
	/// 0 is the Start narration; 1 through 13 are handled in Update.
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
		speaktext.text = "気が付くとミコは学校の外に出ていた\n外は夕暮れに染まっている";
	}


	
	// Update is called once per frame
	public virtual  void Update () {
		// Because this runs each frame, the current step's text and cross-fade are set again every
		// frame until val changes.
		if(val == 1){
			miko.animation.CrossFade("chara_miko@think",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あれ！？\n　ここは校庭よね？…ってことは\n　外へ脱出できたってことかしら」"; 
		}
		if(val == 2){
			miko.animation.CrossFade("chara_taromaru@smile",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「やったわ！\n　私はあの呪いに勝ったのね！」"; 
		}
		if(val == 3){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「そうだ…早く皆をつれてこないと…」"; 
		}
		if(val == 4){
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「…ってあれ？\n　私はどこから出てきたのかしら？」"; 
		}
		if(val == 5){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「………」"; 
		}
		if(val == 6){
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「な…なんだか嫌な予感がするわ\n　皆！皆は！？校内かしら…！？」";
		}
		if(val == 7){
			// While val is 7 this block runs every frame, repeating the tween lookup, Play(true)
			// and activation.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play (true);
			fadein.SetActive(true);
			speaktext.text = "\n　…………\n　………\n　……";
		}
		if(val == 8){
			speaktext.text = "私は校内に入りなおした\n…しかしそこには普段の校内があるだけで\nさっきまで一緒だった皆はいなかった";
		}
		if(val == 9){
			speaktext.text = "その後も私はずっと…\nずっとずっと探し続けたけど\n結局皆を見つけることはできなかった";
		}
		if(val == 10){
			speaktext.text = "もしかすると私は謎を途中で\n放りだしてしまったのかもしれない…\n私は…私は…ううううう…";
		}
		if(val == 11){
			speaktext.text = "\nあぁ…もし最初からやりなおす\nことができればなんとかなるのに…";
		}
		if(val == 12){
			speaktext.text = "\n[FFFF00]　ゲームエンド！\n　ＥＤ３「ひとりぼっち」"; 
		}
		if(val == 13){
			// Step 13 goes to stage select with no fade or delay.
			Application.LoadLevel("stageselect");
		}
	}

	public virtual  void stageselect(){
		Application.LoadLevel("stageselect");
	}
	public virtual  void speaknext(){
		// A touch with two or more fingers does not advance.
		if(Input.touchCount > 1)return;
		val ++;
		print(val + 1);
		BGMplay(0);
	}
	public virtual void TWT () {
		Application.OpenURL("http://twitter.com/share?url=http://regebu.example/regebu_app.htm&text=" + WWW.EscapeURL ("エンディング３に到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	public virtual void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	public virtual void Main () {
		// Resets the counter; no step matches 0 in Update, so the current text stays until the
		// next advance.
		val = 0;
	}
}
