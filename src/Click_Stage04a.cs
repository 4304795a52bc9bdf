/*
 * Runs one stage's click-driven flow. Start shows the clear condition and plays BGM. Each left
 * click raycasts from the main camera, and Update matches the hit object's name to either show a
 * remark or start one of three clean-up coroutines. Those coroutines step through a shared counter
 * val, fade through fadein's TweenAlpha, change scene objects and set gameflag 1, 2 or 3 on the
 * Game_item taken from aa. Once all three flags are set, Update reveals paper and sets flag 5,
 * which changes what the area trigger says. CHARASTOP locks control and hides the icons, and
 * SpeakFalse restores them.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

//ステージ04アナザー全体の流れ

[System.Serializable]
public class Click_Stage04a : MonoBehaviour
{
	//場所移動フラグをtrueにしたときの座標
	public Vector3 warp = new Vector3(0, 0, 0);
	public Vector3 turn = new Vector3(0, 0, 0);

	//BGM番号
	public AudioClip[] BGM = new AudioClip[6];
	//BGM再生
	public AudioSource audioSource;
	//吹き出し
	public UILabel speaktext;
	public GameObject speak;
	//UIcamera
	public GameObject UIcamera;
	//UIcamera2
	public GameObject UIcamera2;
	//cicon 画面上の?のアイコン サプライズ演出用
	public GameObject cicon;
	//吹き出し付着エフェクト
	public GameObject flame01;
	public GameObject flame02;
	public GameObject flame03;
	public GameObject flame04;
	public GameObject flame05;
	//ステージクリア時吹き出し
	public GameObject speak_end;
	//発話用条件変数
	public int val;
	//画像スプライト
	public UISprite picturesprite_item;	//取得品　現状使用していない
	public UISprite picturesprite_chara;	//キャラ顔グラ用
	public GameObject itempic;	//取得品画像 NGUI
	public GameObject charapic;	//キャラ顔グラ NGUI
	//クリック禁止
	public GameObject clickstop;
	//ゲーム操作キャラ
	public GameObject mainchara;
	//次エリア移動
	public GameObject next01off;
	//クリア演出
	public GameObject stageclear;
	//汚部屋白衣取得演出
	public GameObject box;
	//ドア二段表示演出
	public GameObject door1;
	public GameObject door2;
	//ポスター貼り替え演出
	public GameObject poster;
	//資料出現設置
	public GameObject paper;
	//ギブアップ
	public GameObject giveup;
	public GameObject giveup_icon;
	//ツイッター
	public GameObject twitter_icon;
	//フェード演出2種マテリアル差し換えれるように
	public GameObject fadein;
	public TweenAlpha ef2;
	//仲介役
	public GameObject aa;
	/// <summary>
	/// gameflag holds stage progress: 1 box, 2 door, 3 poster, and 5 once all three are done.
	/// </summary>
	public Game_item js;
	//サプライズロードするオブジェクト名
	public GameObject sc;
	//Use this for initialization
	public virtual void Start()
	{
		// Must run before Update reads js.gameflag.
		js = (Game_item)aa.GetComponent(typeof(Game_item));
		//発話を無効化
		CHARASTOP();
		//BGM再生
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = string.Concat("\n[FFFF00]ステージ04アナザー　クリア条件", "\n\u3000「隠されたパスワードを探しだせ！」");
	}

	//更新
	public virtual void Update()
	{
		//ロードが遅いためupdateで順下読み込み
		UIcamera2.SetActive(true);

		//クリックイベント
		if (Input.GetMouseButtonDown(0))
		{
			sc = CLICK();
			//クリックしなかつたときは処理を行わない
			if (!sc)
			{
				return;
			}
			// No return here, so the remaining name checks and the flag check still run this
			// frame.
			if (sc.name == "Sel_col")
			{
				UIcamera2.SetActive(false);
			}
			// Each event object locks control, swaps flame02 for its own bubble effect, resets val
			// and runs step 1 of its coroutine. Later steps appear only when the coroutine is
			// called again.
			if (sc.name == "obj_box2")
			{
				CHARASTOP();
				speak.SetActive(true);
				flame03.SetActive(true);
				flame02.SetActive(false);
				this.val = 0;
				StartCoroutine(speaknext());
				return;
			}
			if (sc.name == "door_oka1")
			{
				CHARASTOP();
				speak.SetActive(true);
				flame04.SetActive(true);
				flame02.SetActive(false);
				this.val = 0;
				StartCoroutine(speaknext2());
				return;
			}
			if (sc.name == "poster06")
			{
				CHARASTOP();
				speak.SetActive(true);
				flame05.SetActive(true);
				flame02.SetActive(false);
				this.val = 0;
				StartCoroutine(speaknext3());
				return;
			}
			// Plain remarks only set text and return. Control stays locked until SpeakFalse runs.
			if (sc.name == "window01")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "ああっ…窓に！窓に！\nなんちゃって…うふふ";
				return;
			}
			if (sc.name == "book02")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "これはいわくつきの本なのです\nいつかどこかで役に立つ情報が…！\n…ある気がします";
				return;
			}
			if (sc.name == "book03")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "部員名簿ですね";
				return;
			}
			if (sc.name == "bookstand_oka")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "うちの本はオカルトなものばっかです\nこういうの高いんですよねぇ…";
				return;
			}
			if (sc.name == "poster_map")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "思えば色んな所に行ったものです\n日本はオカルト聖地多いんですよね";
				return;
			}
			if (sc.name == "obj_rock")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "この石はいいものですよ";
				return;
			}
			if (sc.name == "weapon01")
			{
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "これ壊れやすいんですよね…";
				return;
			}
			// Only shows the clear bubble. The END coroutine does the fade and scene change.
			if (sc.name == "END")
			{
				CHARASTOP();
				BGMplay(0);
				speak_end.SetActive(true);
			}
		}
		//ステージクリア条件柳達成で資料発生
		if (js.gameflag[3] && js.gameflag[2] && js.gameflag[1])
		{
			paper.SetActive(true);
			js.gameflag[5] = true;
		}
	}

	//クリック判定処理
	public virtual GameObject CLICK()
	{
		Ray ray = new Ray();
		RaycastHit raycastHit = new RaycastHit();
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only hits within 100 units count. A miss returns null, which the caller treats as no
		// click.
		return (!Physics.Raycast(ray, out raycastHit, 100) ? null : raycastHit.collider.gameObject);
	}

	//ゲーム操作キャラ動作制御　NGUIアクティブフラグandクリック無効化　cicon発生抑止
	public virtual void CHARASTOP()
	{
		((puniCon_miwa)UIcamera2.GetComponent(typeof(puniCon_miwa))).enabled = false;
		((puniCon_miwa)UIcamera2.GetComponent(typeof(puniCon_miwa))).flg = false;
		//他キャラと統一動きをさせないように
		UnityEngine.Object.Destroy(((puniCon_miwa)UIcamera2.GetComponent(typeof(puniCon_miwa))).insObj);
		UnityEngine.Object.Destroy(((puniCon_miwa)UIcamera2.GetComponent(typeof(puniCon_miwa))).insObj2);
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		mainchara.animation.CrossFade("chara_miwa@idel", 0.3f);

	}

	//次エリアへのトリガー
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Only the object named chara_miwa triggers this. The sequence is: fade out, wait 0.5s,
		// teleport, wait 0.1s, fade back, wait 0.5s, then speak. The line spoken depends on
		// gameflag[5].
		if (other.gameObject.name == "chara_miwa")
		{
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			CHARASTOP();
			yield return new WaitForSeconds(0.5f);
			mainchara.transform.position = warp;		//キャラ移動
			mainchara.transform.rotation = Quaternion.Euler(turn);		//キャラ移動方向指定
			yield return new WaitForSeconds(0.1f);
			ef2.Play(false);		//フェードイン
			yield return new WaitForSeconds(0.5f);
			mainchara.animation.CrossFade("chara_miwa@speak", 0.3f);
			fadein.SetActive(false);		//フェード除去
			speak.SetActive(true);
			if (js.gameflag[5])
			{
				speaktext.text = "さて片付いたので出たいのですが\n何か部屋に変化が起きたような\nそんな気配がしますね…ふひひ…";
			}else{
				speaktext.text = "ミコさんが荒らしていったこの部屋\n片付けてから行った方がよさそうですね…";
			}
		}
	}

	//ゲーム操作キャラ動作制御　NGUIアクティブフラグandクリック有効化　cicon発生抑止解除　吹き出しオフ
	public virtual void SpeakFalse()
	{
		speaktext.text = string.Empty;
		clickstop.SetActive(false);
		((puniCon_miwa)UIcamera2.GetComponent(typeof(puniCon_miwa))).enabled = true;
		charapic.SetActive(false);
		itempic.SetActive(false);
		speak.SetActive(false);
		mainchara.animation.CrossFade("chara_miwa@idel", 0.3f);
		giveup_icon.SetActive(true);
		twitter_icon.SetActive(true);
	}

	//白衣イベント
	public virtual IEnumerator speaknext()
	{
		// Trace after a click: the 1st call gives a sigh, and the 2nd gives a remark. The 3rd
		// fades out and waits 0.5s. The 4th hides box, fades back and sets flag 1. Calls past 4
		// only log and replay BGM.
		this.val++;
		// Logs val+1, so step 1 prints 2.
		print(this.val + 1);
		BGMplay(0);
		if (this.val == 1)
		{
			mainchara.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "…はぁ";
		}
		if (this.val == 2)
		{
			speaktext.text = "確かにこれには\n私の白衣が入ってましたが\nいったいどこから出てきたのやら";
		}
		if (this.val == 3)
		{
			// ef2 is fetched here because step 4 runs in a later call and reuses it.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			speaktext.text = "まぁ片付けておきますかね";
			yield return new WaitForSeconds(0.5f);
		}
		if (this.val == 4)
		{
			box.SetActive(false);
			ef2.Play(false);
			mainchara.animation.CrossFade("chara_miwa@idel", 0.3f);
			yield return new WaitForSeconds(0.5f);
			speaktext.text = "ここはこれでよし…と";
			flame03.SetActive(false);
			flame02.SetActive(true);
			// Read by Update's clear check together with flags 2 and 3.
			js.gameflag[1] = true;
		}
	}

	//ドアイベント
	public virtual IEnumerator speaknext2()
	{
		// Same four-step pattern as speaknext, but step 4 swaps door1 for door2 and sets flag 2.
		this.val++;
		print(this.val + 1);
		BGMplay(0);
		if (this.val == 1)
		{
			mainchara.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "…はぁ";
		}
		if (this.val == 2)
		{
			speaktext.text = "まさか本当にドアをぶち破るとは…\nどうすればいいんですかコレ";
		}
		if (this.val == 3)
		{
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			speaktext.text = "とりあえず隅にどけときますか";
			yield return new WaitForSeconds(0.5f);
		}
		if (this.val == 4)
		{
			door1.SetActive(false);
			door2.SetActive(true);
			ef2.Play(false);
			mainchara.animation.CrossFade("chara_miwa@idel", 0.3f);
			yield return new WaitForSeconds(0.5f);
			speaktext.text = "ここはこれでよし…と";
			flame04.SetActive(false);
			flame02.SetActive(true);
			js.gameflag[2] = true;
		}
	}

	//ポスターイベント
	public virtual IEnumerator speaknext3()
	{
		// Same four-step pattern, but step 4 hides poster and sets flag 3.
		this.val++;
		print(this.val + 1);
		BGMplay(0);
		if (this.val == 1)
		{
			mainchara.animation.CrossFade("chara_miwa@speak", 0.3f);
			speaktext.text = "…はぁ";
		}
		if (this.val == 2)
		{
			speaktext.text = "いわくつきの品だったんですが…\n浄化されてしまっては価値は無いですね";
		}
		if (this.val == 3)
		{
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			speaktext.text = "はずして処分しておきましょう";
			yield return new WaitForSeconds(0.5f);
		}
		if (this.val == 4)
		{
			poster.SetActive(false);
			ef2.Play(false);
			mainchara.animation.CrossFade("chara_miwa@idel", 0.3f);
			yield return new WaitForSeconds(0.5f);
			speaktext.text = "ここはこれでよし…と";
			flame05.SetActive(false);
			flame02.SetActive(true);
			js.gameflag[3] = true;
		}
	}

	//クリア
	public virtual IEnumerator END()
	{
		// Hides the bubbles, fades out and locks control. After 0.6s it shows stageclear and plays
		// BGM 6, then after 1.4s more it records the clear and loads stageselect.
		speak_end.SetActive(false);
		speak.SetActive(false);
		itempic.SetActive(false);
		ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
		ef2.Play(true);
		fadein.SetActive(true);
		CHARASTOP();
		yield return new WaitForSeconds(0.6f);
		stageclear.SetActive(true);
		BGMplay(6);
		yield return new WaitForSeconds(1.4f);
		// Set before LoadLevel so the clear is recorded before this scene is left.
		StageSaveFlag.stage04Aend = 1;
		Application.LoadLevel("stageselect");
	}

	//ギブアップ選択
	public virtual void GiveupSel()
	{
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
	}
	/// <summary>
	/// Leaves for stageselect without setting StageSaveFlag.stage04Aend.
	/// </summary>
	public virtual void GiveupOK()
	{
		BGMplay(0);
		Application.LoadLevel("stageselect");
	}
	/// <summary>
	/// Closes the give-up dialog and restores control through SpeakFalse.
	/// </summary>
	public virtual void GiveupNG()
	{
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}
	//Twitter
	public virtual void TWT()
	{
		// The share text is URL-escaped because it contains Japanese and spaces.
		Application.OpenURL("http://twitter.com/share?url=" + "http://regebu.example/regebu_app.htm" + "&text=" + WWW.EscapeURL("現在４面アナザー攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
	}

	//BGM処理
	public virtual void BGMplay(int BGMno)
	{
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}

	/// <summary>
	/// Resets val to 0, as the click handlers do before each event.
	/// </summary>
	public virtual void Main()
	{
		val = 0;
	}

}
