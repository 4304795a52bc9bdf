/*
 * Drives a two-character dialogue scene from the integer `val`. `Start` shows the narration and
 * plays clip 0. `speaknext` increments `val` and replays that clip. `Update` polls `val` each
 * frame, setting animations and the label for steps 1 to 15. Step 16 loads `stageselect`.
 */
using UnityEngine;

[System.Serializable]

public class Click_StageSS02 : MonoBehaviour
{
	/// <summary>
	/// Index 0 is the only one used here; an Inspector array shorter than 1 makes `BGMplay` throw.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;
	public UILabel speaktext;
	public GameObject speak;
	public GameObject miko;
	public GameObject taromaru;
	
	/// <summary>
	/// 0 means the narration from `Start`, 1 to 15 select a line, 16 leaves, and values past 16
	/// leave the screen as it was.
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
		speaktext.text="\n　パスワードを見つけたタロウマルは\n　部室を飛び出てミコの元に駆け付けた";
	}

	
	/// <summary>
	/// The animation cross-fades and label text for the current step are written again on every
	/// frame until `val` changes, so they come from `val` alone, not from the previous step.
	/// </summary>
	void Update () {	
		if(val==1){
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ミコちゃん！ミコちゃん！\n　僕も頑張ったよ！」";
		}
		if(val==2){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「なんだアンタか…\n　こっちは謎解きしてるんだから\n　邪魔しないでくれない？」";
		}
		if(val==3){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「あっ…はい」";
		}
		if(val==4){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_miko@action01",0.3f);			
			speaktext.text="[ffff00]タロウマル\n[ffffff]「…ってそうじゃなくて！\n　パスワードを見つけたんだよー！」";
		}
		if(val==5){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「パスワードぉ？\n　何のパスワード？何のための？」";
		}
		if(val==6){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「うぅ…そう言われちゃうと\n　僕も分からないから\n　困っちゃうんだけど…」";
		}
		if(val==7){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);			
			speaktext.text="[ffff00]タロウマル\n[ffffff]「でもどこかで何かの役に\n　立つかもしれないから\n　一応覚えておいてね」";
		}
		if(val==8){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ま…それもそうね\n　んじゃ聞いておくことにするわ」";
		}
		if(val==9){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「うん！パスワード1は\n　[ffff00]【サルベージ】[ffffff]だよ！」";
		}
		if(val==10){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@think",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「サルベージね…\n　猿の仲間かなにか？」";
		}
		if(val==11){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ミコちゃん…サルベージっていうのは\n　沈没した船の引き上げとか\n　データの復旧作業のこととかだよ」";
		}
		if(val==12){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「あっそ！！！」";
		}
		if(val==13){
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			taromaru.animation.CrossFade("chara_taromaru@smile",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ははは…\n　でもこれがミコちゃんの助けに\n　なったら僕は嬉しいな」";
		}
		if(val==14){
			taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
			miko.animation.CrossFade("chara_miko@tere",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「……\n　あ…あっそ…」";
		}
		if(val==15){
			speaktext.text="\n　こうして仲間の助けを得て\n　ミコは次の謎に挑むのであった…";
		}
		if(val==16){
			// Because `val` stays at 16, this load request repeats each frame until the scene
			// changes.
			Application.LoadLevel("stageselect");
		}
	}

	
	/// <summary>
	/// Leaves the scene at any point in the conversation; `val` is not changed.
	/// </summary>
	public void stageselect(){
		Application.LoadLevel("stageselect");
	}
	public void speaknext(){
    	// With more than one touch active the call is ignored, so `val` rises by at most one per
    	// accepted call.
    	if(Input.touchCount > 1)  return;
		val += 1;
		
		// Prints `val`+1, for example 6 after the advance from 4 to 5.
		print(val+1);
		// Setting the clip and calling `Play` restarts clip 0 from the beginning each step.
		BGMplay(0);
	}
	public void TWT(){
		 // The message text is URL-escaped before being appended as the `text` query value.
		 Application.OpenURL("http://twitter.com/share?url=http://game-site.example/regebu_app.htm"+ "&text="+WWW.EscapeURL("ショートストーリー２到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	public void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	/// <summary>
	/// Returns to step 0, which no `Update` branch handles, so the label is not rewritten.
	/// </summary>
	public void Main(){
		val = 0;
	}
}
