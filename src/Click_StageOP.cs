/*
 * Plays the opening dialogue scene through one shared counter, val. speaknext only raises val and
 * restarts the music. Update checks val each frame and applies that step's text, animations and
 * item picture. Because Update repeats the current step every frame until val changes, a step's
 * state holds for as long as val stays there. Step 18 loads the stage select scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Click_StageOP : MonoBehaviour
{
	public AudioClip[] BGM;
	
	public AudioSource audioSource;
	
	public UILabel speaktext;
	
	public GameObject speak;
	
	public GameObject miko;
	
	public GameObject taromaru;
	
	public GameObject runaru;
	
	public GameObject bucyo;
	
	/// <summary>
	/// Step counter raised by speaknext and read by Update; 0 is the narration set in Start, and
	/// steps 1 to 18 each have one block.
	/// </summary>
	public int val;
	
	public UISprite picturesprite_item;
	
	public UISprite picturesprite_chara;
	
	public GameObject itempic;
	
	public GameObject charapic;
	
	public GameObject fadein;
	
	public TweenAlpha ef2;
	
	public Click_StageOP()
	{
		// Creates six empty slots; clips assigned in the scene replace this array when Unity
		// deserializes the component.
		this.BGM = new AudioClip[6];
	}
	
	public virtual void Start()
	{
		this.BGMplay(0);
		this.speak.SetActive(true);
		// Sets the static stage01 flag to 1 as soon as the opening begins, before any dialogue
		// advances.
		StageSaveFlag.stage01 = 1;
		this.speaktext.text = "　とある学園のとある一室…\n　いつもは部活を楽しんでいるはずの\n　四人の少年少女が困惑してる所から\n　このお話は始まる";
	}
	
	public virtual void Update()
	{
		// Each frame re-issues the CrossFade calls and the text for the current step, so a step's
		// pose and text persist until val moves on.
		if (this.val == 1)
		{
			this.bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「どういうことや？これは…\n　やっぱり様子が変やで？」";
		}
		if (this.val == 2)
		{
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「そうね…スマホも使えないし\n　うーん…ゲームに熱中しすぎた\n　アンタが原因なんじゃないの？」";
		}
		if (this.val == 3)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.taromaru.animation.CrossFade("chara_taromaru@action01", 0.3f);
			this.speaktext.text = "[ffff00]タロウマル\n[ffffff]「ええっ…！？\n　僕のせい！？そ…そんなぁ\n　ゲームを持ってきたのは…」";
		}
		if (this.val == 4)
		{
			this.taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			this.runaru.animation.CrossFade("chara_runaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]ルナール先輩\n[ffffff]「まぁまぁ…喧嘩しないで\n　まず外に出られなくなっちゃったのが\n　さしあたっての問題だね」";
		}
		if (this.val == 5)
		{
			this.runaru.animation.CrossFade("chara_runaru@idel", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「せやな…ゲーム機に電源を入れてから\n　閉じ込められた感じやな\n　テレビに妙な文が出てきとるし」";
		}
		if (this.val == 6)
		{
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.speaktext.text = "[ffff00]おきのどくですが\nあなたたちは呪われてしまいました\n無事外に出るためには順に出される条件を\nクリアして謎を解く必要があります";
			// Shows the item picture with the Check_TV sprite for the rules text of steps 6 and 7;
			// step 8 hides it again.
			this.itempic.SetActive(true);
			this.picturesprite_item.spriteName = "Check_TV";
		}
		if (this.val == 7)
		{
			this.speaktext.text = "[ffff00]途中見つけた衣装は脱出のための\n力を貸してくれますがその力を扱えるのは\n電源をいれた人に限られます\nなお無理な校外への脱出は禁止とします";
		}
		if (this.val == 8)
		{
			this.runaru.animation.CrossFade("chara_runaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]ルナール先輩\n[ffffff]「電源をいれた人…って確か」";
			this.itempic.SetActive(false);
		}
		if (this.val == 9)
		{
			this.runaru.animation.CrossFade("chara_runaru@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「私じゃない！！」";
		}
		if (this.val == 10)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.taromaru.animation.CrossFade("chara_taromaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]タロウマル\n[ffffff]「そ…そっかぁミコちゃんだったっけ\n　じゃあミコちゃんに頑張って\n　もらうしかない…かな…」";
		}
		if (this.val == 11)
		{
			this.taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@yareyare", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「私ゲーム苦手だし\n　コスプレみたいなのも\n　したことないんですけどー」";
		}
		if (this.val == 12)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「せやかてこうなってもうたら\n　ミコ君にお願いするしかあらへん\n　もちろん俺らもサポートするわ」";
		}
		if (this.val == 13)
		{
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.runaru.animation.CrossFade("chara_runaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]ルナール先輩\n[ffffff]「うん…勿論私たちも協力するよ\n　悪いけどミコちゃんの力には\n　頼らせてもらうことになるけど」";
		}
		if (this.val == 14)
		{
			this.runaru.animation.CrossFade("chara_runaru@idel", 0.3f);
			this.taromaru.animation.CrossFade("chara_taromaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]タロウマル\n[ffffff]「ミコちゃん！気を付けてね！」";
		}
		if (this.val == 15)
		{
			this.taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@think", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「しょうがないわねー\n　まあこのままだとお風呂入れないとか\n　ご飯食べれないとか困るし」";
		}
		if (this.val == 16)
		{
			this.miko.animation.CrossFade("chara_miko@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「よーし！んじゃ\n　ちゃちゃっとクリアしちゃいましょ\n　まずはこの部室から出ることからね」";
		}
		if (this.val == 17)
		{
			this.speaktext.text = "\n　かくして彼女らは脱出を目指して\n　行動を開始したのであった…";
		}
		// At step 18 Update itself loads stage select, so the scene ends without any further
		// advance.
		if (this.val == 18)
		{
			Application.LoadLevel("stageselect");
		}
	}
	
	public virtual void stageselect()
	{
		Application.LoadLevel("stageselect");
	}
	
	/// <summary>
	/// Advances one step per call unless two or more touches are active; the visible change comes
	/// on the next Update, not here.
	/// </summary>
	public virtual void speaknext()
	{
		if (Input.touchCount > 1)
		{
			return;
		}
		this.val++;
		print(this.val + 1);
		// Restarts clip 0 from the beginning on each accepted advance.
		this.BGMplay(0);
	}
	
	public virtual void TWT()
	{
		Application.OpenURL("http://twitter.com/share?url=http://studio.example/regebu_app.htm&text=" + WWW.EscapeURL("ゲーム開始！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	
	public virtual void BGMplay(int BGMno)
	{
		// Puts the clip at index BGMno into the source and plays it from the start; an index
		// outside the array's bounds throws.
		this.audioSource.clip = this.BGM[BGMno];
		this.audioSource.Play();
	}
	
	public virtual void Main()
	{
		// Sets the counter back to 0, so Update stops applying any step until the next advance
		// brings it to 1.
		this.val = 0;
	}
}
