using UnityEngine;
using System.Collections;

[System.Serializable]

public class Click_StageSS03i : MonoBehaviour
{
	/// <summary>
	/// Indexes 0 and 1 are both requested, so the Inspector array needs at least two clips.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;
	public UILabel speaktext;
	public GameObject speak;
	public GameObject miwa;
	public GameObject miko;
	public GameObject minami;
	public GameObject miwa2;
	public GameObject inBGM;
	/// <summary>
	/// First-phase step: 1 to 4 are handled, and 4 rewrites itself to 5 in the same frame.
	/// </summary>
	public int val;
	/// <summary>
	/// Second-phase step: 1 to 19 select lines, 20 saves the flag and leaves; it advances
	/// independently of `val`.
	/// </summary>
	public int val2;

	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;
	public GameObject flame01;
	public GameObject flame02;
	public GameObject flame03;
	public GameObject flame04;
	public GameObject cicon;
	public GameObject fadein;
	public TweenAlpha ef2;
	
	void Start () {
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text="\n　オカ研の部屋に入った二人は\n　不思議な気配を感じた";
	}
	
	
	/// <summary>
	/// The `val` and `val2` checks both run each frame; if both counters are in range, the `val2`
	/// text is written last and is the one shown.
	/// </summary>
	void Update () {
		if(val==1){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「さてさて…ここに入れたわけだし\n　さっそくガサ入れさせてもらうわよ」";
		}
		if(val==2){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa2.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「待ってください…ミコさん\n　何か…変な感じがします…」";
		}
		if(val==3){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			miwa2.animation.CrossFade("chara_miwa@idel",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「変…って何を今更…\n　オカ研が変なのは当然でしょ？」";
		}
		if(val==4){
			miwa2.animation.CrossFade("chara_miwa@speak",0.3f);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]ミワ\n[ffffff]「何かが…\n　そう…何かが来ます…！」";
			flame01.SetActive(true);
			flame02.SetActive(false);
			// Jumping to 5, which has no branch, makes this step's flame swap and text run for one
			// frame only instead of every frame; the label keeps the text afterwards.
			val=5;
		}

		if(val2==1){
			// Turns off the fade overlay that `COMEON` enabled, and turns on `inBGM`.
			fadein.SetActive(false);
			inBGM.SetActive(true);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「うぉ！？…ってアンタは！\n　ミナミじゃないの！？」";
		}	
		
		if(val2==2){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			minami.animation.CrossFade("chara_minami@speak",0.3f);			
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「おおー！ミコっち！\n　どうやら成功したみたいっすね\n　呪いへの外部からの介入が！」";
		}
		
		if(val2==3){
			minami.animation.CrossFade("chara_minami@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「あなたはオカ研唯一の１年生の\n　福光 南（フクミツ ミナミ）さん…\n　いったい何が…？」";
		}
		
		if(val2==4){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			minami.animation.CrossFade("chara_minami@speak",0.3f);			
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「ミワ先輩！おっすおっす！\n　あたしを残して一人だけ\n　呪い体験なんてずるいっすよー」";
		}
		
		if(val2==5){
			minami.animation.CrossFade("chara_minami@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「くふふ…確かにそれもそうですね\n　ところでミコさんは\n　ミナミさんをご存じで？」";
		}
		
		if(val2==6){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「あっ…はい\n　クラスメートなのよ…ミナミとは」";
		}
		
		if(val2==7){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			minami.animation.CrossFade("chara_minami@speak",0.3f);			
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「そっす！」";
		}
		
		if(val2==8){
			minami.animation.CrossFade("chara_minami@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「なるほど…ところで\n　ミナミさんはどうやってココへ？\n　それと…何か知ってますか？」";
		}
		
		if(val2==9){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			minami.animation.CrossFade("chara_minami@speak",0.3f);			
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「先輩が急に消えたっすから\n　色々調べてたら隣のレトロゲーム部から\n　まがまがしい気配を感じたんす」";
		}
		
		if(val2==10){
			minami.animation.CrossFade("chara_miwa@action01",0.3f);
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「そしたらテレビのゲームの中に\n　ミコっちたちが映ってたっす！\n　びっくりっす！呪いっす！」";
		}
		
		if(val2==11){
			miko.animation.CrossFade("chara_miko@think",0.3f);
			minami.animation.CrossFade("chara_minami@idel",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「…う…うーん？\n　ということはここは学校によく似た\n　呪いのゲームの世界ってこと？」";
		}
		
		if(val2==12){
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「…ってミナミ！\n　じゃあ尚更アンタどうやって\n　こっち来れたのよ？」";
		}
		
		if(val2==13){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			minami.animation.CrossFade("chara_minami@speak",0.3f);
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「れげぶ部員名簿に\n　あたしの名前を書き入れたっす！」";
		}
		
		if(val2==14){
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			minami.animation.CrossFade("chara_minami@idel",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「んな滅茶苦茶な…！」";
		}
		
		if(val2==15){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「まあまあ…ミコさん\n　この子は嘘をつきませんですし\n　予知能力持ちなので助かりますよ」";
		}
		
		if(val2==16){
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「マジで！？」";
		}
		
		if(val2==17){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			minami.animation.CrossFade("chara_taromaru@smile",0.3f);			
			speaktext.text="[ffff00]ミナミちゃん\n[ffffff]「勘がいいようなもんっすよー\n　ミコっち！こうしてても仕方ないす\n　早くこの異変を解決するっすよぉ」";
		}
		
		if(val2==18){
			minami.animation.CrossFade("chara_minami@idel",0.3f);
			miko.animation.CrossFade("chara_miko@yareyare",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「それもそうね…\n　んじゃアンタにも手伝ってもらうわよ」";
		}
		
		if(val2==19){
			speaktext.text="\n　招かれざる客を仲間に加えてしまい\n　別の物語が今はじまるのであった";
		}
		if(val2==20){
			// The flag is written before `LoadLevel` so it is already 1 when stage select loads;
			// it is rewritten each frame while `val2` is 20.
			StageSaveFlag.stage04if = 1;
			Application.LoadLevel("stageselect");
		}
	}
	
	/// <summary>
	/// Being an iterator, it runs only when started with `StartCoroutine`; calling it directly
	/// executes nothing. The first part runs at once, then the `WaitForSeconds` yield resumes it
	/// three seconds later to reveal the second-phase objects.
	/// </summary>
	public IEnumerator COMEON () {
		flame03.SetActive(true);
		flame01.SetActive(false);
		cicon.SetActive(false);
		BGMplay(1);		
		speaktext.text="[ffff00]ミコ\n[ffffff]「何かって…\n　え…なに！？」";
		// `ef2` is looked up again from `fadein` here, replacing any value assigned in the
		// Inspector.
		ef2 = (TweenAlpha) fadein.GetComponent (typeof(TweenAlpha));
		// NGUI's `Play(true)` runs the alpha tween forward; `fadein` is activated right after so
		// the tween is visible.
		ef2.Play(true);
		fadein.SetActive(true);
		// Everything below runs after the delay, so `cicon` stays hidden for those three seconds.
		yield return new WaitForSeconds (3);		
		miwa.SetActive(true);
		miwa2.SetActive(false);
		minami.SetActive(true);
		cicon.SetActive(true);
		flame03.SetActive(false);
		flame04.SetActive(true);
	}
	
	public void stageselect(){
		// Same flag write as step 20, so leaving early still records it.
		StageSaveFlag.stage04if = 1;
		Application.LoadLevel("stageselect");
	}
	public void speaknext(){
    	// A multi-touch leaves `val` unchanged.
    	if(Input.touchCount > 1)  return;
		val += 1;
		
		// Logs one above the new `val`, e.g. 4 once `val` reaches 3.
		print(val+1);
		// Reassigning clip 0 replaces clip 1 started by `COMEON`.
		BGMplay(0);
	}

	/// <summary>
	/// Second-phase counterpart of `speaknext`: same touch guard and clip restart, but it raises
	/// `val2` instead of `val`.
	/// </summary>
	public void speaknext2(){
    	if(Input.touchCount > 1)  return;
		val2 += 1;
		
		// Prints `val2`+1, e.g. 2 after the first second-phase advance.
		print(val2+1);
		BGMplay(0);
	}
	
	public void TWT(){
		 // The share text is URL-escaped before being added to the query string.
		 Application.OpenURL("http://twitter.com/share?url=http://game-site.example/regebu_app.htm"+ "&text="+WWW.EscapeURL("ショートストーリーif到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	public void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	/// <summary>
	/// Resets both phases to step 0; neither counter has a 0 branch, so the current label text
	/// stays.
	/// </summary>
	public void Main(){
		val = 0;
		val2 = 0;
	}
}
