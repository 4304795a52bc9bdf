/*
 * Plays a scripted conversation scene in which `val` is the only state linking input to display.
 * `Start` plays clip 0 and shows the opening narration. Each `speaknext` call raises `val` by one.
 * `Update`, which runs every frame, matches `val` against 1 to 17 to cross-fade character
 * animations and rewrite the speech label. Reaching 17 loads the `stageselect` scene.
 */
using UnityEngine;

[System.Serializable]

public class Click_StageSS01 : MonoBehaviour
{
	/// <summary>
	/// Only index 0 is requested in this class, so the array length set in the Inspector must be at
	/// least 1 or `BGMplay` throws `IndexOutOfRangeException`.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;
	public UILabel speaktext;
	public GameObject speak;
	public GameObject miko;
	public GameObject miwa;
	public GameObject homare;
	
	/// <summary>
	/// Step counter: 0 is the narration set in `Start`, 1 to 16 are dialogue lines, 17 leaves the
	/// scene, and larger values match no branch.
	/// </summary>
	public int val;

	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;
	public GameObject fadein;
	public TweenAlpha ef2;
	
	void Start () {
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text="\n　部室を出た昇降口で\n　ミコは二人の人物に出会った";
	}

	
	/// <summary>
	/// Every branch tests the same `val`, so at most one matches per frame, and its `CrossFade`
	/// calls and label text are reapplied on each frame the step holds.
	/// </summary>
	void Update () {	
		if(val==1){
			homare.animation.CrossFade("chara_homare@speak",0.3f);
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「む…君は１年生で転校生\n　例のゲーム部員のミコ君だな」";
		}
		if(val==2){
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「え？アンタいったい誰なのよ？\n　それに何で私のことを知ってるの！？」";
		}
		if(val==3){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「落ち着いてくださいミコさん\n　この人は生徒会の副会長さんで\n　一応あなたと同じ部の人なんです」";
		}
		if(val==4){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			miko.animation.CrossFade("chara_miko@speak",0.3f);		
			speaktext.text="[ffff00]ミコ\n[ffffff]「あん…あなたは隣のオカルト研の\n　ミワ先輩…よね？この人がうちの部員？\n　見たことないんだけど」";
		}
		if(val==5){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「はい…私はオカ研とゲーム部の\n　掛け持ち部員でこちらの\n　副会長さんは幽霊部員です…」";
		}
		if(val==6){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			homare.animation.CrossFade("chara_homare@speak",0.3f);
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「生徒会副会長のホマレだ\n　私は部に所属した覚えはないぞ\n　何度か調査に顔を出しはしたが…」";
		}
		if(val==7){
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「でも名簿には書かれてましたよ\n　あなたの名前…オカ研が生徒会室に\n　呼ばれた時にも確認しましたが」";
		}
		if(val==8){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ま…どっちでもいいとして\n　とりあえず二人もこの事件に\n　巻き込まれちゃった感じみたいね」";
		}
		if(val==9){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			homare.animation.CrossFade("chara_homare@speak",0.3f);
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「む…？事件だと？\n　今外に出られず困っていたのだが\n　それと関係あるのか？」";
		}
		if(val==10){
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			miko.animation.CrossFade("chara_miko@yareyare",0.3f);			
			speaktext.text="[ffff00]ミコ\n[ffffff]「詳しくはうちの部長にでも\n　説明してもらってくれる？\n　とにかく呪いから脱出しなきゃ」";
		}
		if(val==11){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「えッ…の…呪いですか？\n　これは実に興味深いですね…\n　私も協力させてもらいますよ」";
		}
		if(val==12){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			homare.animation.CrossFade("chara_homare@speak",0.3f);			
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「馬鹿馬鹿しい…といいたいが\n　実際何かよからぬことが\n　おこっているのは事実か…」";
		}
		if(val==13){
			homare.animation.CrossFade("chara_homare@action01",0.3f);
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「仕方ない\n　生徒を守るのは生徒会の務めだ\n　私も一緒に行こう」";
		}
		if(val==14){
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			miko.animation.CrossFade("chara_miko@think",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「…っていっても\n　謎を解決できる力を与えられたのは\n　私だけなんだけど…」";
		}
		if(val==15){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ま！でも\n　やっぱ人が多いと安心するわね\n　じゃこの調子で謎を解いていくわよ！」";
		}
		if(val==16){
			speaktext.text="\n　かくして彼女らは脱出を目指して\n　更なる謎に挑むのであった…";
		}
		// Nothing resets `val` here, so `LoadLevel` is called again on every `Update` that runs
		// before the scene switch happens.
		if(val==17){
			Application.LoadLevel("stageselect");
		}
	}

	/// <summary>
	/// Exits straight to stage select at any step without touching `val`.
	/// </summary>
	public void stageselect(){
		Application.LoadLevel("stageselect");
	}
	public void speaknext(){
    	// A call made while two or more fingers are down returns early and leaves the step
    	// unchanged.
    	if(Input.touchCount > 1)  return;
		val += 1;
		
		// Logs one more than the new step: after the first advance `val` is 1 and 2 is printed.
		print(val+1);
		// `AudioSource.Play` restarts clip 0 from its start on every advance.
		BGMplay(0);
	}
	public void TWT(){
		 Application.OpenURL("http://twitter.com/share?url=http://game-site.example/regebu_app.htm"+ "&text="+WWW.EscapeURL("ショートストーリー１到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	public void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	/// <summary>
	/// Resets to the opening step; `Update` has no branch for 0, so the label keeps whatever text
	/// it last showed.
	/// </summary>
	public void Main(){
		val = 0;
	}
}
