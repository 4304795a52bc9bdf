/*
 * Runs one puzzle stage: each mouse click is raycast into the scene, and the clicked object's name
 * picks a branch that plays a sound, shows dialogue or sets flags in the shared Game_item
 * component. Desk objects set exclusive choices in js.gameflag[1..4] and js.equipitem[0..5]. The
 * locker sets js.gameflag[5], and a check on every frame opens the ending dialogue once the
 * locker, desk03 and desk10 choices all hold. CHARASTOP freezes the player and shows the click
 * blocker before any dialogue, and SpeakFalse undoes it. END fades out, records the clear and
 * loads the stage select scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Click_Stage06a : MonoBehaviour {

	/// <summary>
	/// Position and Euler rotation applied to mainchara when OnTriggerEnter warps the player.
	/// </summary>
	public Vector3 warp = new Vector3(0, 0, 0);
	public Vector3 turn = new Vector3(0, 0, 0);

	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;

	public UILabel speaktext;
	public GameObject speak;
	public GameObject UIcamera;
	public GameObject UIcamera2;

	public GameObject cicon;
	public GameObject flame01;
	public GameObject flame02;
	public GameObject flame03;
	public GameObject speak_end;
	public int val = 0;
	public GameObject chara_taromaru;
	public GameObject chara_miko;
	/// <summary>
	/// Which character was last spoken to (1 or 2, 0 for none), read by SpeakFalse to return that
	/// character to its sitting pose.
	/// </summary>
	public int chara_val = 0;

	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;

	public GameObject clickstop;
	public GameObject mainchara;


	public GameObject next01off;
	public GameObject stageclear;
	public GameObject giveup;
	public GameObject giveup_icon;
	public GameObject twitter_icon;
	public GameObject fadein;
	public TweenAlpha ef2;

	/// <summary>
	/// Object carrying the Game_item component; Start caches that component in js, which holds the
	/// gameflag and equipitem arrays.
	/// </summary>
	public GameObject aa;
	public Game_item js;
	public GameObject sc;

	public virtual void Start () {
		// Every flag read and write in Update goes through js, so aa must carry a Game_item or
		// Update fails on its first check.
		js = aa.GetComponent(typeof(Game_item)) as Game_item;

		CHARASTOP();
		BGMplay(0);

		speak.SetActive(true);
		speaktext.text = "\n[FFFF00]ステージ06アナザー" +
			"\u3000クリア条件" +
			"\n\u3000「隠されたパスワードを探しだせ！」";
	}
	
	public virtual void Update () {
		// Re-enabled each frame so that hiding it for a Sel_col click lasts only until the next
		// frame.
		UIcamera2.SetActive(true);

		if(Input.GetMouseButtonDown(0)){
			sc = CLICK();
			// Unity's object-to-bool test; a click that hits nothing within 100 units leaves sc
			// null and ends handling here.
			if(!sc) return;

			if(sc.name == "Sel_col") UIcamera2.SetActive(false);
			
			// desk01 to desk04 act as a one-of-four selector over gameflag[1..4]: each click sets
			// its own slot and clears the other three.
			if(sc.name == "desk01_cls"){
				BGMplay(1);
				js.gameflag[1] = true;
				js.gameflag[2] = false;
				js.gameflag[3] = false;
				js.gameflag[4] = false;
				return;
			}
			if(sc.name == "desk02_cls"){
				BGMplay(1);
				js.gameflag[1] = false;
				js.gameflag[2] = true;
				js.gameflag[3] = false;
				js.gameflag[4] = false;
				return;
			}
			if(sc.name == "desk03_cls"){
				BGMplay(1);
				js.gameflag[1] = false;
				js.gameflag[2] = false;
				js.gameflag[3] = true;
				js.gameflag[4] = false;
				return;
			}
			if(sc.name == "desk04_cls"){
				BGMplay(1);
				js.gameflag[1] = false;
				js.gameflag[2] = false;
				js.gameflag[3] = false;
				js.gameflag[4] = true;
				return;
			}
			
			// desk05 to desk10 form a one-of-six selector over equipitem[0..5] in the same
			// exclusive way.
			if(sc.name == "desk05_cls"){
				BGMplay(1);
				js.equipitem[0] = true;
				js.equipitem[1] = false;
				js.equipitem[2] = false;
				js.equipitem[3] = false;
				js.equipitem[4] = false;
				js.equipitem[5] = false;
				return;
			}
			if(sc.name == "desk06_cls"){
				BGMplay(1);
				js.equipitem[0] = false;
				js.equipitem[1] = true;
				js.equipitem[2] = false;
				js.equipitem[3] = false;
				js.equipitem[4] = false;
				js.equipitem[5] = false;
				return;
			}
			if(sc.name == "desk07_cls"){
				BGMplay(1);
				js.equipitem[0] = false;
				js.equipitem[1] = false;
				js.equipitem[2] = true;
				js.equipitem[3] = false;
				js.equipitem[4] = false;
				js.equipitem[5] = false;
				return;
			}
			if(sc.name == "desk08_cls"){
				BGMplay(1);
				js.equipitem[0] = false;
				js.equipitem[1] = false;
				js.equipitem[2] = false;
				js.equipitem[3] = true;
				js.equipitem[4] = false;
				js.equipitem[5] = false;
				return;
			}
			if(sc.name == "desk09_cls"){
				BGMplay(1);
				js.equipitem[0] = false;
				js.equipitem[1] = false;
				js.equipitem[2] = false;
				js.equipitem[3] = false;
				js.equipitem[4] = true;
				js.equipitem[5] = false;
				return;
			}
			if(sc.name == "desk10_cls"){
				BGMplay(1);
				js.equipitem[0] = false;
				js.equipitem[1] = false;
				js.equipitem[2] = false;
				js.equipitem[3] = false;
				js.equipitem[4] = false;
				js.equipitem[5] = true;
				return;
			}

			// Resets both selectors to their first choice (gameflag[0] and equipitem[0]) with
			// slots 1 to 4 and 1 to 5 cleared.
			if(sc.name == "desk_no_cls"){
				BGMplay(1);
				js.gameflag[0] = true;
				js.gameflag[1] = false;
				js.gameflag[2] = false;
				js.gameflag[3] = false;
				js.gameflag[4] = false;

				js.equipitem[0] = true;
				js.equipitem[1] = false;
				js.equipitem[2] = false;
				js.equipitem[3] = false;
				js.equipitem[4] = false;
				js.equipitem[5] = false;
				return;
			}

			if(sc.name == "obj_locker"){
				// gameflag[5] marks the locker as open; the open animation plays only on the first
				// click.
				if(js.gameflag[5] == true){
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "ロッカーの扉が開いている";
				}else{
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "ロッカーの扉をあけた";
					js.gameflag[5] = true;
					sc.animation.CrossFade("locker@open", 0.3f);
				}
				return;
			}

			// No return follows here, so the checks below still compare the same name and simply
			// do not match.
			if(sc.name == "END"){
				CHARASTOP();
				BGMplay(0);
				speak_end.SetActive(true);
			}
			if(sc.name == "chara_miko"){
				chara_val = 1;

				BGMplay(0);
				// The line spoken depends on whether the first equipitem choice is active.
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miko00";
					speak.SetActive(true);
					speaktext.text = "あ…ルナール先輩聞いてくださいよ\nコイツ手紙もらったんですよ\nなんか変な暗号めいてるけど\n絶対にラブレターよ…ふん！";
					sc.animation.CrossFade("chara_miko@sit2", 0.3f);
				}else{
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miko00";
					speak.SetActive(true);
					speaktext.text = "う…私の服が勝手に…！？\nルナール先輩…何かしました？";
					sc.animation.CrossFade("chara_miko@sit2", 0.3f);
				}
			}
			if(sc.name == "chara_taromaru"){
				chara_val = 2;

				BGMplay(0);
				CHARASTOP();
				charapic.SetActive(true);
				picturesprite_chara.spriteName = "chara_taromaru00";
				speak.SetActive(true);
				speaktext.text = "手紙をもらったんだけど\n[FFFF00]「ハロウィンの季節に扉を開けて\n" +
					"\u3000ご主人さまの前に座っていたい！」\n[FFFFFF]って書かれてるけどなんのことだか…";
				sc.animation.CrossFade("chara_taromaru@sit2", 0.3f);
			}
		}
		// Checked every frame, not just on clicks. Example: with the locker open, clicking desk03
		// sets gameflag[3] and desk10 sets equipitem[5], so the next frame shows speak_end.
		// Clearing gameflag[5] stops it firing again on later frames.
		if(js.gameflag[5] == true && js.gameflag[3] == true && js.equipitem[5] == true){
			CHARASTOP();
			charapic.SetActive(true);
			picturesprite_chara.spriteName = "chara_taromaru00";
			BGMplay(0);
			speak_end.SetActive(true);
			speak.SetActive(false);
			js.gameflag[5] = false;
		}
			
	}

	/// <summary>
	/// Casts from the main camera through the mouse position up to 100 units and returns the hit
	/// collider's object, or null on a miss.
	/// </summary>
	public virtual GameObject CLICK () {
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		return !Physics.Raycast(ray,out hit,100) ? null : hit.collider.gameObject;
	}

	/// <summary>
	/// Freezes player control: disables the puniCon_runaru controller on UIcamera2, clears its flg,
	/// destroys its insObj and insObj2, shows the clickstop blocker and hides the give-up and share
	/// icons.
	/// </summary>
	public virtual void CHARASTOP(){
		(UIcamera2.GetComponent(typeof(puniCon_runaru)) as puniCon_runaru).enabled = false;
		(UIcamera2.GetComponent(typeof(puniCon_runaru)) as puniCon_runaru).flg = false;
		Destroy(((UIcamera2.GetComponent(typeof(puniCon_runaru)) as puniCon_runaru).insObj));
		Destroy(((UIcamera2.GetComponent(typeof(puniCon_runaru)) as puniCon_runaru).insObj2));
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		mainchara.animation.CrossFade("chara_runaru@idel", 0.3f);
	}
	
	/// <summary>
	/// Unity runs this as a coroutine. Fade in, wait 0.5 s, warp the player, wait 0.1 s, fade out,
	/// wait 0.5 s, then show the intro line, 1.1 s in all.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other) {
		// Only the player object named chara_runaru triggers the warp.
		if(other.gameObject.name == "chara_runaru"){
			ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;
			ef2.Play(true);
			fadein.SetActive(true);
			CHARASTOP();
			yield return new WaitForSeconds(0.5f);
			mainchara.transform.position = warp;
			mainchara.transform.rotation = Quaternion.Euler(turn);
			yield return new WaitForSeconds(0.1f);
			ef2.Play(false);
			yield return new WaitForSeconds(0.5f);
			mainchara.animation.CrossFade("chara_runaru@speak", 0.3f);
			fadein.SetActive(false);
			speak.SetActive(true);
			speaktext.text = "さすがにあの二人をあのまま" +
				"\n険悪な状態にしておくのは嫌だ" +
					"\nこの謎は私が片付けてみせる…" +
					"\nどうにも机に妙な違和感を感じるんだ";
		}
	}

	/// <summary>
	/// Undoes CHARASTOP by re-enabling the controller, hiding the blocker and dialogue and
	/// restoring the icons; flg is not set back here.
	/// </summary>
	public virtual void SpeakFalse(){
		speaktext.text = string.Empty;
		clickstop.SetActive(false);

		(UIcamera2.GetComponent(typeof(puniCon_runaru)) as puniCon_runaru).enabled = true;

		charapic.SetActive(false);
		itempic.SetActive(false);
		speak.SetActive(false);
		giveup_icon.SetActive(true);
		twitter_icon.SetActive(true);
		mainchara.animation.CrossFade("chara_runaru@idel", 0.3f);
		if(chara_val == 1) chara_miko.animation.CrossFade("chara_miko@sit", 0.3f);
		if(chara_val == 2) chara_taromaru.animation.CrossFade("chara_taromaru@sit", 0.3f);
	}

	/// <summary>
	/// Fade out, then show stage clear at 0.6 s, then at 2.0 s in total record the clear and load
	/// stage select.
	/// </summary>
	public virtual IEnumerator END(){
		speak_end.SetActive(false);
		speak.SetActive(false);
		itempic.SetActive(false);
		charapic.SetActive(false);
		ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;
		ef2.Play(true);
		fadein.SetActive(true);
		CHARASTOP();
		yield return new WaitForSeconds(0.6f);
		stageclear.SetActive(true);

		BGMplay(6);

		yield return new WaitForSeconds(1.4f);

		// Set before LoadLevel so the stage select scene can see the stage as cleared.
		StageSaveFlag.stage06Aend = 1;

		Application.LoadLevel("stageselect");
	}

	public virtual void GiveupSel(){
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
	}

	/// <summary>
	/// Leaves without setting the clear flag.
	/// </summary>
	public virtual void GiveupOK(){
		BGMplay(0);
		Application.LoadLevel("stageselect");
	}

	/// <summary>
	/// Closes the give-up panel and goes through SpeakFalse to restore player control.
	/// </summary>
	public virtual void GiveupNG(){
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}

	/// <summary>
	/// Opens a share page in the browser with the message URL-escaped.
	/// </summary>
	public virtual void TWT(){
		Application.OpenURL("http://twitter.com/share?url=http://games.example/regebu_app.htm&text=" + WWW.EscapeURL("現在６面アナザー攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));	
	}

	/// <summary>
	/// Swaps the clip on the single audio source, so each call cuts off whatever was playing.
	/// </summary>
	public virtual void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
	   	audioSource.Play();
	}

	/// <summary>
	/// Clears val and chara_val back to zero.
	/// </summary>
	public virtual void Main(){
		val = 0;
		chara_val = 0;
	}
}
