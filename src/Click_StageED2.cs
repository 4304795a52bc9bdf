/*
 * Plays an ending cutscene as a numbered sequence of dialogue steps. Start shows the opening
 * narration and starts the music. Each run of the speaknext coroutine advances the shared counter
 * val and applies that step's text, character cross-fades and overlays. Later steps start a fade
 * tween, show and hide an item picture and the ending picture. The last step hides the dialogue
 * panel, fades, waits and loads the stage-select scene, while stageselect and TWT give a direct
 * exit and a share link, and Main resets the counter.
 */
using UnityEngine;
using System.Collections;

public class Click_StageED2 : MonoBehaviour {
	/// <summary>
	/// Clips are picked by index in BGMplay; the shown steps only ever use index 0.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;

	public UILabel speaktext;
	public GameObject speak;

	public GameObject miko;
	public GameObject taromaru;	//タロウマル
	public GameObject runaru;	//ルナール
	public GameObject bucyo;	//サギヤマ
	public GameObject miwa;		//ミワさん
	public GameObject homare;	//ホマレ

	/// <summary>
	/// Step counter: 0 is the narration set in Start, 1 through 30 are the steps in speaknext, and
	/// any higher value matches no step.
	/// </summary>
	public int val = 0;

	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;
	public GameObject EDpic;

	public GameObject fadein;
	public GameObject fadein2;
	/// <summary>
	/// Holds the TweenAlpha looked up from fadein at each fade step; it is fetched again each time
	/// rather than cached in Start.
	/// </summary>
	public TweenAlpha ef2;

	// Use this for initialization
	public virtual  void Start () {
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = "気が付くとミコをはじめとした\n生徒らは学校の外に出ていた\n外は夕暮れに染まっている";
	}


	
	// Update is called once per frame
	public virtual  void Update () {
	
	
	
	}

	/// <summary>
	/// This is an iterator, so calling it as a plain method runs none of its body; it must be
	/// started as a coroutine for the step to apply and for step 30 to wait before loading. Each
	/// run handles exactly one step, chosen by the incremented val.
	/// </summary>
	public virtual  IEnumerator speaknext(){
		
		// A touch with two or more fingers leaves the step unchanged.
		if(Input.touchCount > 1)yield break;

		val ++;
		print(val + 1);
		// Clip 0 is reassigned and played on every advance, so the music starts again from its
		// beginning at each step.
		BGMplay(0);


		if(val == 1){
			// Cross-fades blend over 0.3 seconds; the speaker moves to its speak clip and the next
			// steps return the previous speaker to idel.
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			// The bracketed hex values are label colour tags, so the name is drawn in yellow and
			// the line in white.
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あれ！？\n　ここは校庭よね？…ってことは\n　外へ脱出できたってことかしら」"; 
		}
		if(val == 2){
			bucyo.animation.CrossFade("chara_bucyo@speak",0.3f);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「そう…みたいやな…\n　ああもう夕方になっとるなー」"; 
		}
		if(val == 3){
			bucyo.animation.CrossFade("chara_bucyo@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「まだ夕方だったのか…って感じもします\n　随分長いことあちら側にいたような」"; 
		}
		if(val == 4){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「そうだね\n　しかし無事帰ってこれてよかったよ\n　ミコちゃんありがとう！」"; 
		}
		if(val == 5){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「やれやれね\n　大丈夫？全員無事よね…？」"; 
		}
		if(val == 6){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			runaru.animation.CrossFade("chara_runaru@speak",0.3f);
			speaktext.text = "[ffff00]ルナール先輩\n[ffffff]「うん大丈夫、皆無事だよ！\n　ミコちゃん」"; 
		}
		if(val == 7){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			runaru.animation.CrossFade("chara_runaru@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あーよかった…」"; 
		}
		if(val == 8){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「ミ…ミコちゃん？\n　大丈夫？」"; 
		}
		if(val == 9){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あ…うん大丈夫よ\n　なんかどっと疲れちゃったけど」"; 
		}
		if(val == 10){

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			homare.animation.CrossFade("chara_homare@speak",0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「しかしあれはいったい\n　何だったのだろうな」"; 
		}
		if(val == 11){
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@action01",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「ふふふ…だから呪いですよ…\n　なかなか強い念を持っていました」"; 
		}
		if(val == 12){
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あのゲームだけどさ…\n　私のお父さんが持ってたものなのよね\n　私も小さい頃遊んだ気がする…」"; 
		}
		if(val == 13){
			miko.animation.CrossFade("chara_miko@tere",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「それを今私が持ってるの思い出して\n　その…皆とやってみたかったのよ\n　また誰かと一緒にゲームしたかったの」"; 
		}
		if(val == 14){
			bucyo.animation.CrossFade("chara_bucyo@speak",0.3f);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「ミコちゃんいっつもスマホばっか\n　いじってたからなー…\n　まさかゲームに興味あるとは」"; 
		}
		if(val == 15){
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			bucyo.animation.CrossFade("chara_bucyo@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「は…恥ずかしかったのよ！\n　なんか言い出せなくてッ！」"; 
		}
		if(val == 16){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			miwa.animation.CrossFade("chara_miwa@speak",0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「ふむふむ…ゲーム機にこめられた念も\n　そうですがミコさんの積もり積もった\n　そういう思いも要因ですかね…」"; 
		}
		if(val == 17){
			miwa.animation.CrossFade("chara_miwa@idel",0.3f);
			runaru.animation.CrossFade("chara_runaru@speak",0.3f);
			speaktext.text = "[ffff00]ルナール先輩\n[ffffff]「でも確かにそれなら私たちの部に\n　ミコちゃんが入ったのも納得がいくよ\n　もう恥ずかしがらなくていいからね」"; 
		}
		if(val == 18){
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			runaru.animation.CrossFade("chara_runaru@idel",0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「そうだよ！\n　なんだかこの一件を通して皆が\n　より仲良くなれたような気がするしね」"; 
		}
		if(val == 19){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			homare.animation.CrossFade("chara_homare@speak",0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「災い転じて福となす…か\n　確かに考えさせらることや\n　気づかされたことは多々あったな」"; 
		}
		if(val == 20){
			bucyo.animation.CrossFade("chara_bucyo@speak",0.3f);
			homare.animation.CrossFade("chara_homare@idel",0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「せやで！\n　レトロゲーム部…れげぶ！がようやく\n　確固たるものになったんや！」"; 
		}
		if(val == 21){
			miko.animation.CrossFade("chara_miko@tere",0.3f);
			bucyo.animation.CrossFade("chara_bucyo@idel",0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「くっそー…皆めちゃくちゃ\n　恥ずかしいこと言ってるんだけど\n　なんか……う…嬉しいわ…」"; 
		}
		// Steps 22 and 23 change only the text, so the animations set at step 21 keep playing.
		if(val == 22){
			speaktext.text = "[ffff00]ミコ\n[ffffff]「確かに謎を解くために\n　色んなことを話したりし協力できて\n　皆のこと少しは知れたような気がする」"; 
		}
		if(val == 23){
			speaktext.text = "[ffff00]ミコ\n[ffffff]「ありがとう…みんな…」";}
		if(val == 24){
			// Starts fadein's alpha tween forward and shows the overlay; from here on the steps
			// are narration only.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play (true);
			fadein.SetActive(true);
			speaktext.text = "\n　…………\n　………\n　……";
		}
		if(val == 25){
			speaktext.text = "こうしてこの事件は幕を閉じた\n…思う所は色々あるんだけど";
		}
		if(val == 26){
			speaktext.text = "ひょっとしたらお父さんが\nこのゲームの異変を通して\n皆と仲良くなれるきっかけを\n作ってくれたのかもしれない…";
			// The item picture shows the Check_caset sprite and stays up through step 27 until
			// step 28 hides it.
			itempic.SetActive(true);
			picturesprite_item.spriteName = "Check_caset";
		}
		if(val == 27){
			speaktext.text = "そんなこともちょっと思っちゃったり\nだとしたらちょっと手荒な気もするけど…\nでも今回の一件は私に変われるきっかけを\n与えてくれたのは間違いないのよね";
		}
		if(val == 28){
			itempic.SetActive(false);
			speaktext.text = "\nたまには…人とゲームするのもいいわね…";
		}





		if(val == 29){
			// The ending picture is left active into the final step.
			EDpic.SetActive(true);
			speaktext.text = "\n[FFFF00]　ゲームクリア！\n　ＥＤ１「みんなありがとう」"; 
		}
		if(val == 30){
			// Hides the dialogue panel, replays fadein's tween, shows fadein2, then after 3.5
			// seconds loads stageselect. Another run during the wait raises val to 31, which
			// matches no step, so the pending load still happens.
			speak.SetActive(false);
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play (true);
			fadein2.SetActive(true);
			yield return new WaitForSeconds(3.5f);
			Application.LoadLevel("stageselect");
		}
	}

	/// <summary>
	/// Loads the stage-select scene at once, skipping any remaining steps.
	/// </summary>
	public virtual  void stageselect(){
		Application.LoadLevel("stageselect");
	}
	public virtual void TWT () {
		Application.OpenURL("http://twitter.com/share?url=http://regebu.example/regebu_app.htm&text=" + WWW.EscapeURL ("エンディング１に到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	/// <summary>
	/// Plays BGM[BGMno] on audioSource; an index outside the array throws IndexOutOfRangeException.
	/// </summary>
	public virtual void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	public virtual void Main () {
		// Resets the counter so the next advance shows step 1 again; the text and overlays already
		// on screen are left as they are.
		val = 0;
	}
}
