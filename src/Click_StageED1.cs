/*
 * Plays an ending dialogue scene one line per call, then loads the stage select scene. Start plays
 * the first clip and shows the opening narration. Each later call to the speaknext coroutine moves
 * the step counter val forward by one. Each step from 1 to 29 swaps the speaker's animation
 * between the speak and idle clips and rewrites the NGUI label. Steps 23 to 29 add fades, a
 * picture and an end image. The final step waits, then loads the stage select scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Click_StageED1 : MonoBehaviour
{
	/// <summary>
	/// Only index 0 is ever passed to BGMplay here, so the other slots are never read by this
	/// class.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];

	public AudioSource audioSource;

	public UILabel speaktext;

	public GameObject speak;

	public GameObject miko;

	public GameObject taromaru;

	public GameObject runaru;

	public GameObject bucyo;

	public GameObject miwa;

	public GameObject homare;

	/// <summary>
	/// Dialogue step counter. It starts at 0, which is Start's narration, and each speaknext call
	/// raises it before the step checks run, so the first call shows step 1.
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
	/// Holds the tween taken from fadein at steps 23 and 29, and is reassigned on each of those
	/// calls.
	/// </summary>
	public TweenAlpha ef2;

	public virtual void Start()
	{
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = "気が付くとミコをはじめとした\n生徒らは学校の外に出ていた\n外は夕暮れに染まっている";
	}

	/// <summary>
	/// Steps are matched with separate ifs rather than else-if chains, but each value of val
	/// matches only one block. Past 29 the counter keeps rising and no block matches, so the call
	/// only restarts the music.
	/// </summary>
	public virtual IEnumerator speaknext()
	{
		// With two or more touches down, the call returns before val changes, so a multi-finger
		// tap does not advance the dialogue.
		if (Input.touchCount > 1)
		{
			yield break;
		}
		val++;
		print(val + 1);
		// This runs on every step, so clip 0 restarts from its beginning each time the dialogue
		// advances.
		BGMplay(0);
		if (val == 1)
		{
			// The speak and idle clips cross-fade over 0.3 seconds, so the previous speaker
			// settles back to idle while the next one starts talking.
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「あれ！？\n　ここは校庭よね？…ってことは\n　外へ脱出できたってことかしら」";
		}
		if (val == 2)
		{
			bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「そう…みたいやな…\n　ああもう夕方になっとるなー」";
		}
		if (val == 3)
		{
			bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「まだ夕方だったのか…って感じもします\n　随分長いことあちら側にいたような」";
		}
		if (val == 4)
		{
			miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak", 0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「そうだね\n　しかし無事帰ってこれてよかったよ\n　ミコちゃんありがとう！」";
		}
		if (val == 5)
		{
			taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「やれやれね\n　大丈夫？全員無事よね…？\n　……？」";
		}
		if (val == 6)
		{
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			homare.animation.CrossFade("chara_homare@speak", 0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「どうかしたのかね？ミコ君？」";
		}
		if (val == 7)
		{
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			homare.animation.CrossFade("chara_homare@idel", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「いない…」";
		}
		if (val == 8)
		{
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			homare.animation.CrossFade("chara_homare@speak", 0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「む…？」";
		}
		if (val == 9)
		{
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			homare.animation.CrossFade("chara_homare@idel", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「ルナール先輩がいないわ！」";
		}
		if (val == 10)
		{
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「ミコさんどうしました？全員いますよ？\n　それにルナール先輩って…誰です？」";
		}
		if (val == 11)
		{
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「え…？ちょっと待ってよ…！\n　どういうことよ？だって…」";
		}
		if (val == 12)
		{
			bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「確かになんか喪失感がある気もするけど\n　それはあの世界から戻ってきた\n　からやないかなー？」";
		}
		if (val == 13)
		{
			bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「だって…！じゃあ最後に私が何をして\n　ここに戻ってこれたか覚えてない！？」";
		}
		if (val == 14)
		{
			bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「ん…？そ…それは…\n　本当やなんかはっきりせえへんな…」";
		}
		if (val == 15)
		{
			bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak", 0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「なにか…なにか大事なものを\n　忘れているような…そんな気もする…」";
		}
		if (val == 16)
		{
			taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			miko.animation.CrossFade("chara_miko@speak", 0.3f);
			speaktext.text = "[ffff00]ミコ\n[ffffff]「……」";
		}
		if (val == 17)
		{
			miko.animation.CrossFade("chara_miko@idel", 0.3f);
			miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「あの呪いに一部の記憶をいじられたか\n　もしくは幻覚のようなものを\n　見せられたか…そんなところですかね」";
		}
		if (val == 18)
		{
			miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			homare.animation.CrossFade("chara_homare@speak", 0.3f);
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「ともあれだ！\n　呪いからは解放されたのだ！\n　皆暗くなる前に今日は帰りたまえ！」";
		}
		if (val == 19)
		{
			// Homare is already in the speak animation from step 18, so only the text changes
			// here.
			speaktext.text = "[ffff00]ホマレ副会長\n[ffffff]「ミコ君！\n　ご苦労だった」";
		}
		if (val == 20)
		{
			homare.animation.CrossFade("chara_homare@idel", 0.3f);
			bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f);
			speaktext.text = "[ffff00]サギヤマ部長\n[ffffff]「せやな…また明日やな\n　ミコちゃんお疲れ様やったな」";
		}
		if (val == 21)
		{
			miwa.animation.CrossFade("chara_miwa@speak", 0.3f);
			bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
			speaktext.text = "[ffff00]ミワさん\n[ffffff]「ふふふ…なかなかいい体験でしたよ」";
		}
		if (val == 22)
		{
			miwa.animation.CrossFade("chara_miwa@idel", 0.3f);
			taromaru.animation.CrossFade("chara_taromaru@speak", 0.3f);
			speaktext.text = "[ffff00]タロウマル\n[ffffff]「ありがとう…ね…」";
		}
		if (val == 23)
		{
			taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f);
			// The tween is fetched and played before fadein is activated, so the fade is set up by
			// the time the object appears.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			speaktext.text = "\n　…………\n　………\n　……";
		}
		if (val == 24)
		{
			speaktext.text = "ルナール先輩は消えてしまった\nあの世界に閉じ込められて\n存在を消されてしまったのか…";
			// The item picture stays visible through steps 24 and 25 and is hidden again at step
			// 26.
			itempic.SetActive(true);
			picturesprite_item.spriteName = "Check_icon01";
		}
		if (val == 25)
		{
			speaktext.text = "それとも元々ルナール先輩は\n現実の世界には存在してなくて\nゲームの世界の住人か何かで私たちと\n遊びたくて私たちをあの世界に呼んだのか";
		}
		if (val == 26)
		{
			speaktext.text = "今となっては分からない…\nそれとも何か…何か解き忘れた\n謎でもあったのだろうか…？";
			itempic.SetActive(false);
		}
		if (val == 27)
		{
			speaktext.text = "でも私たちはとりあえずの日常へと\nもどることができたのだった";
		}
		if (val == 28)
		{
			EDpic.SetActive(true);
			speaktext.text = "\n[FFFF00]\u3000ゲームクリア！\n　ＥＤ２「日常へ戻ろう」";
		}
		if (val == 29)
		{
			// Hiding the dialogue box first means no further text shows while the second fade
			// runs.
			speak.SetActive(false);
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein2.SetActive(true);
			// The wait lets the fade play out for 3.5 seconds before the scene is replaced.
			yield return new WaitForSeconds(3.5f);
			Application.LoadLevel("stageselect");
		}
	}

	public virtual void stageselect()
	{
		Application.LoadLevel("stageselect");
	}

	/// <summary>
	/// Opens a share page in the browser. The message text is URL-escaped so that its Japanese
	/// characters and spaces survive as a query parameter.
	/// </summary>
	public virtual void TWT()
	{
		Application.OpenURL("http://twitter.com/share?url=http://game-site.example/regebu_app.htm&text=" + WWW.EscapeURL("エンディング２に到達！ コスプレ系脱出ゲーム「れげぶ！」"));
	}

	/// <summary>
	/// Assigns the clip before calling Play, so playback always restarts from the start of the
	/// chosen clip. An index outside the array throws.
	/// </summary>
	public virtual void BGMplay(int BGMno)
	{
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}

	/// <summary>
	/// Resets the counter so that the next speaknext call shows step 1 again.
	/// </summary>
	public virtual void Main()
	{
		val = 0;
	}
}
