/*
 * Plays an ending dialogue scene driven by one shared counter, val. Start shows the text box,
 * starts music clip 0 and writes the opening narration. Each run of the speaknext coroutine raises
 * val by one and applies that step's text and character animations. Steps 1 to 23 are spoken
 * lines, step 24 starts a fade, and steps 25 to 29 are closing narration and the result screen.
 * Step 30 fades out and loads the stage select scene after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Click_StageED5 : MonoBehaviour
{
	/// <summary>
	/// Music slots for the scene; every call in this class plays only index 0.
	/// </summary>
	public AudioClip[] BGM;
	
	public AudioSource audioSource;
	
	public UILabel speaktext;
	
	public GameObject speak;
	
	public GameObject miko;
	
	public GameObject bucyo;
	
	public GameObject miwa;
	
	public GameObject minami;
	
	/// <summary>
	/// Dialogue step counter: 0 is the narration set in Start, 1 to 30 each select one block in
	/// speaknext, and larger values match no block.
	/// </summary>
	public int val;
	
	public UISprite picturesprite_item;
	
	public UISprite picturesprite_chara;
	
	public GameObject itempic;
	
	public GameObject charapic;
	
	public GameObject EDpic;
	
	public GameObject fadein;
	
	public GameObject fadein2;
	
	/// <summary>
	/// Holds the alpha tween last fetched from fadein; it is read from the component again right
	/// before each Play, so it needs no setup.
	/// </summary>
	public TweenAlpha ef2;
	
	public Click_StageED5()
	{
		// Creates six empty slots; clips assigned in the scene replace this array when Unity
		// deserializes the component.
		this.BGM = new AudioClip[6];
	}
	
	public virtual void Start()
	{
		// Music starts and the text box is shown before the first narration line is written, so
		// that line is visible at once.
		this.BGMplay(0);
		this.speak.SetActive(true);
		this.speaktext.text = "気が付くとミコとミナミと\nみんなは学校の外に出ていた\n外は夕暮れに染まっている";
	}
	
	public virtual void Update()
	{
	}
	
	/// <summary>
	/// As an iterator, the body runs only when the returned enumerator is stepped, as when Unity
	/// runs it as a coroutine. Each run handles exactly one step, because val rises by one and
	/// every block tests a different value.
	/// </summary>
	public virtual IEnumerator speaknext()
	{
		// Two or more active touches end the run before val changes, so multi-finger taps do not
		// advance the dialogue; zero or one touch proceeds.
		if (Input.touchCount > 1)
		{
			yield break;
		}
		this.val++;
		print(this.val + 1);
		// Clip 0 restarts from the beginning on every accepted advance, including advances past
		// step 30.
		this.BGMplay(0);
		// Most blocks cross-fade the new speaker to a speaking pose and the previous one back to
		// idle over 0.3 seconds, then replace the label text; the bracketed hex tags colour the
		// name line yellow and the speech white.
		if (this.val == 1)
		{
			this.minami.animation.CrossFade("chara_runaru@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「おおっ！？ここは校庭っすね！\n　ということは元の世界へ\n　戻ってきたってことっすかね」";
		}
		if (this.val == 2)
		{
			this.miko.animation.CrossFade("chara_miko@speak", 0.3f);
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「そーみたいね\n　なんなのよ…まったく\n　まぁ戻ってきたかったワケだし？」";
		}
		if (this.val == 3)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミワさん\n[ffffff]「おや？\n　ミコさん…なんだか寂しげですよ？\n　実はもう少し向こうにいたかったとか」";
		}
		if (this.val == 4)
		{
			this.miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「そッ…！そんなワケないでしょ！\n　あっちはあっちでその…\n　退屈はしなかったけれど…！」";
		}
		if (this.val == 5)
		{
			this.miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミワさん\n[ffffff]「ふひひ…そうですか…\n　ところでサギヤマ部長\n　他の部員のみなさんは？」";
		}
		if (this.val == 6)
		{
			this.miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「あ…ああ皆向こうに落ちとるわ\n　大丈夫みたいで良かったわ」";
		}
		if (this.val == 7)
		{
			this.miko.animation.CrossFade("chara_miko@speak", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「ま…なにはともあれ一件落着ね\n　よかったわ」";
		}
		if (this.val == 8)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.minami.animation.CrossFade("chara_minami@panic", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「よくないっすよー！\n　この呪いの核心に触れてないっす\n　というか私呪いに避けられてる気が…」";
		}
		if (this.val == 9)
		{
			this.miko.animation.CrossFade("chara_miko@yareyare", 0.3f);
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「まぁそりゃあアンタは存在が\n　イレギュラーというかずるいというか\n　呪いが避けたいのもわかるわ」";
		}
		if (this.val == 10)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.minami.animation.CrossFade("chara_miwa@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「私はこんなにも異変を\n　愛しているのにひどいっすよー！」";
		}
		if (this.val == 11)
		{
			this.miwa.animation.CrossFade("chara_miwa@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミワさん\n[ffffff]「ふふふ…ミナミさん\n　霊やUFOは得てしてそういう人とは\n　なかなか遭遇しないのです」";
		}
		if (this.val == 12)
		{
			this.bucyo.animation.CrossFade("chara_miko@down01", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「二人ともその動きやめーや」";
		}
		if (this.val == 13)
		{
			this.miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.miko.animation.CrossFade("chara_miko@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「とにかく！\n　これでこの異変はおしまい！\n　またいつもの日常にもどるのよ」";
		}
		if (this.val == 14)
		{
			this.minami.animation.CrossFade("chara_minami@speak", 0.3f);
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「まぁそうなっちゃうっすね\n　でもミコちゃん一つ言っておくっす」";
		}
		if (this.val == 15)
		{
			this.miko.animation.CrossFade("chara_miko@speak", 0.3f);
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「な…なによ？」";
		}
		if (this.val == 16)
		{
			this.miko.animation.CrossFade("chara_miko@idel", 0.3f);
			this.minami.animation.CrossFade("chara_minami@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「別に引っ越してきたからとか\n　スマホゲー好きでレトロゲー\n　いまいち分からないからとか…」";
		}
		if (this.val == 17)
		{
			this.minami.animation.CrossFade("chara_miko@action01", 0.3f);
			this.miko.animation.CrossFade("chara_taromaru@action01", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「そんなこと気にしなくていいんすよ？\n　部員の皆ミコちゃんのこと\n　仲間として受け入れてるっすから」";
		}
		if (this.val == 18)
		{
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「な…な…\n　ア…アンタ…！\n　いきなりいったい何…ッ！？」";
		}
		if (this.val == 19)
		{
			this.miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミワさん\n[ffffff]「！　ミナミさんの第六感ですね\n　そうでしたか…呪いの本質は\n　ミコさんの潜在意識にありましたか」";
		}
		if (this.val == 20)
		{
			this.bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			this.miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			this.speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「なんや…せやったん\n　皆あんなんやし遠慮せんどいてや？\n　今回の異変でもわかったやろ？」";
		}
		if (this.val == 21)
		{
			this.miko.animation.CrossFade("chara_miko@tere", 0.3f);
			this.bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「くっそぅ…ミナミ…あんたねぇ…」";
		}
		if (this.val == 22)
		{
			this.minami.animation.CrossFade("chara_minami@speak", 0.3f);
			this.speaktext.text = "[ffff00]ミナミちゃん\n[ffffff]「もちろん\n　あたしもミコっちのこと好きっすよー\n　もっと仲良くしてほしいっすー」";
		}
		if (this.val == 23)
		{
			this.miko.animation.CrossFade("chara_miko@action01", 0.3f);
			this.minami.animation.CrossFade("chara_minami@idel", 0.3f);
			this.speaktext.text = "[ffff00]ミコ\n[ffffff]「ば…ばーか！！」";
		}
		if (this.val == 24)
		{
			// Fetches the tween from fadein, plays it forward and activates the object, so the
			// fade starts before the closing narration of steps 25 to 29.
			this.ef2 = ((TweenAlpha)this.fadein.GetComponent(typeof(TweenAlpha)));
			this.ef2.Play(true);
			this.fadein.SetActive(true);
			this.speaktext.text = "\n　…………\n　………\n　……";
		}
		if (this.val == 25)
		{
			this.speaktext.text = "こうしてこの事件は幕を閉じた\nなんというか招かれざる客のせいで\n妙な形で終わっちゃったけれど…";
		}
		if (this.val == 26)
		{
			this.speaktext.text = "でもどうやらミナミが言うには\nあのゲーム機がいわくつきのアイテムで\n私の思いを拡大解釈しちゃったみたい";
		}
		if (this.val == 27)
		{
			this.speaktext.text = "ミナミが色々ぶちまけたせいで\n恥ずかしかったけれど\nあれ以降皆ともう少し近づけた気がする";
		}
		if (this.val == 28)
		{
			// Hides the item picture while the last narration line shows.
			this.itempic.SetActive(false);
			this.speaktext.text = "\n私がもう少し素直になれたらいいな\n…とは思うわよ？";
		}
		if (this.val == 29)
		{
			// Shows the ending picture together with the result text; the text box stays up until
			// step 30.
			this.EDpic.SetActive(true);
			this.speaktext.text = "\n[FFFF00]　ゲームクリア！\n　ＥＤ５「もっと素直に」";
		}
		if (this.val == 30)
		{
			// Hides the text box, replays the fadein tween and shows fadein2. It then waits 3.5
			// seconds of scaled game time before it loads the stage select scene.
			this.speak.SetActive(false);
			this.ef2 = ((TweenAlpha)this.fadein.GetComponent(typeof(TweenAlpha)));
			this.ef2.Play(true);
			this.fadein2.SetActive(true);
			yield return new WaitForSeconds(3.5f);
			Application.LoadLevel("stageselect");
		}
	}
	
	/// <summary>
	/// Loads the stage select scene at once, without the remaining steps or the fade delay.
	/// </summary>
	public virtual void stageselect()
	{
		Application.LoadLevel("stageselect");
	}
	
	public virtual void TWT()
	{
		// Opens a Twitter share page in the browser, with the message escaped so it can be used as
		// a URL query value.
		Application.OpenURL("http://twitter.com/share?url=http://studio.example/regebu_app.htm&text=" + WWW.EscapeURL("エンディング５に到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	
	/// <summary>
	/// Puts the clip at index BGMno into the source and plays it from the start; an index outside
	/// the array's bounds throws.
	/// </summary>
	public virtual void BGMplay(int BGMno)
	{
		this.audioSource.clip = this.BGM[BGMno];
		this.audioSource.Play();
	}
	
	/// <summary>
	/// Sets the counter back to 0, so the next advance shows step 1 again; texts, animations and
	/// objects are not reset.
	/// </summary>
	public virtual void Main()
	{
		this.val = 0;
	}
}
