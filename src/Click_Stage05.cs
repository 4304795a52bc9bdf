/*
 * Runs one escape-room stage: each left click is raycast into the scene, and the name of the
 * collider that was hit picks a line of dialogue or a puzzle step. Progress lives in the flag
 * arrays of the shared Game_item component, so the order of clicks matters: a hidden switch must
 * be found before the locker opens, and the locker is then stepped through an ending sequence by
 * repeated clicks. CHARASTOP freezes player control while a line is shown, and SpeakFalse restores
 * it.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Click_Stage05 : MonoBehaviour
{
    public AudioClip[] BGM = new AudioClip[6];
public AudioSource audioSource;
    public UILabel speaktext;
    public GameObject speak;
    public GameObject cicon;
    public GameObject UIcamera;
    public GameObject UIcamera2;
    public GameObject flame01;
    public GameObject flame02;
    public GameObject flame03;
    public GameObject chara_taromaru;
    /// <summary>
    /// Set to 1 once the character object has been clicked, so SpeakFalse knows to return that
    /// character to its idle animation.
    /// </summary>
    public int chara_val;
    /// <summary>
    /// Step counter for speaknext. It rises by one per call and picks which step of the locker
    /// ending runs.
    /// </summary>
    public int val;
public UISprite picturesprite_item;
public UISprite picturesprite_chara;
public UISprite picturesprite_chara_face;
public GameObject itempic;
public GameObject charapic;
public GameObject charapic_face;
    public GameObject clickstop;
public GameObject mainchara;
    public GameObject itemselect;
    public GameObject next01off;
    public GameObject stageclear;
    public GameObject anotheropen;
    public GameObject black;
    public GameObject dark;
    public GameObject locker;
public GameObject giveup;
public GameObject giveup_icon;
public GameObject twitter_icon;
    public GameObject fadein;
    public TweenAlpha ef2;
    public GameObject aa;
    /// <summary>
    /// Component fetched from aa in Start. Its item, equipitem and gameflag arrays hold the shared
    /// progress state that every branch below reads or sets.
    /// </summary>
    public Game_item js;
    public GameObject sc;
    public void Start()
    {
       // Items 0 to 3 are granted at stage start. The only item added later is item 4, and it
       // comes from the locker.
       js = aa.GetComponent(typeof(Game_item)) as Game_item;
		js.item[0] = true;
		js.item[1] = true;
		js.item[2] = true;
		js.item[3] = true;

		// Control is frozen first so the goal text shows without the player moving. It stays
		// frozen until SpeakFalse runs.
		CHARASTOP();
		BGMplay(0);
	
speak.SetActive(true);
speaktext.text = "\n"+"[FFFF00]"+"ステージ05　クリア条件"+"\n"+"「閉じ込められた部屋から脱出しよう」";
	}
    public void Update()
    {
        
		// Forced on every frame, so turning it off in the Sel_col branch lasts only until the next
		// Update.
		UIcamera2.SetActive(true);
		if(Input.GetMouseButtonDown(0))
        {
			// A null result, meaning nothing was hit within 100 units, ends the frame early. This
			// also skips the overlay toggle at the bottom.
			sc = CLICK();
			if(!sc)
            {
				return;
			}
            if(sc.name == "Sel_col")
            {
				UIcamera2.SetActive(false);
			}
			else if((sc.name == "teacherdesk_cls"))
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "教卓ね\nあんまりまじまじと見たことはないわ\n特に変わったことはなさそうだけど";
				return;
			}
			else if((sc.name == "locker02_cls") && js.gameflag[5])
            {
				CHARASTOP();
				if(js.gameflag[1])
                {
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "さっきのは見なかったことに…";
					return;
				}
                else
                {
					mainchara.animation.CrossFade("chara_miko@action01",0.3f);
					speak.SetActive(true);
					speaktext.text = "ん…？何かロッカーに入ってる\n「タロウマル君へ」これはラブレター！？\nぐぐぐ…なんか見ちゃいけないものを\n見ちゃった気がするわ…くそ…";
                    StartCoroutine(ANOTHER());
					js.gameflag[1] = true;
					return;
				}
			}
			else if(sc.name == ("obj_locker"))
            {
				// gameflag[2] comes from the hidden switch. Once it is set, each click here calls
				// speaknext again and advances val one step through the ending.
				if (js.gameflag[2])
                {
		        CHARASTOP();
			    speak.SetActive(true);
			    flame03.SetActive(true);
			    flame02.SetActive(false);
                    StartCoroutine(speaknext());
					return;
				}
                else
                {
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "掃除ロッカーよね\n…ん？あかない？\nこうなるとかえって怪しいわね";
					return;
				}
			}
			else if((sc.name == "point") && js.gameflag[4])
            {
				if(js.gameflag[2])
                {
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "スイッチは押したわよ\nたぶんこの教室のどこかに"+"[FFFD77]"+"変化"+"[FFFFFF]"+"が\n起きたと思うんだけど";
					return;
				}
                else
                {
					CHARASTOP();
					BGMplay(8);
					speak.SetActive(true);
					speaktext.text = "なにかしら？壁に隠しスイッチ？\n押してみたら"+"[FFFD77]"+"変な音"+"[FFFFFF]"+"がしたけど\n何が起こったのかしら？";
					js.gameflag[2] = true;
				}
			}
			else if(sc.name == ("window01_cls"))
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "外が怖いくらいに真っ暗ね\nやっぱり学校そのものの様子がおかしいわね";
				return;
			}
			else if(sc.name == ("paper_cls"))
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "[FFFF00]"+"「教えるべき者が立つ場所に\n　教わる者が立てば見えるものもある」"+"[FFFFFF]"+"\n"+"…って書かれてるわね…どゆこと？";
				return;
			}
			else if(sc.name == ("chara_taromaru"))
            {
                	BGMplay(0);
				chara_val = 1;
				// These equipitem checks are independent ifs, not else-ifs, so several can run on
				// one click and the last one that passes wins. For example, with equipitem[1] and
				// equipitem[4] both set, the equipitem[4] dialogue overwrites the earlier text.
				if(js.equipitem[0])
                {
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
                    picturesprite_chara.spriteName = "chara_taromaru00";
                    picturesprite_chara_face.spriteName = "chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "暗くてよくわからないよー\nミコちゃーん…いるー？";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				if(js.equipitem[1])
                {
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					picturesprite_chara_face.spriteName = "chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "暗くてよくわからないよー\nミコちゃーん…いるー？";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				if(js.equipitem[2])
                {
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					picturesprite_chara_face.spriteName = "chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "暗くてよくわからないよー\nミコちゃーん…いるー？";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				if(js.equipitem[3])
                {
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					picturesprite_chara_face.spriteName = "chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "暗くてよくわからないよー\nミコちゃーん…いるー？";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				// Inside this block the gameflag[1] line takes priority, then gameflag[0]. The
				// first talk with neither flag set shows the third line and sets gameflag[0], so
				// the second talk shows the gameflag[0] line.
				if(js.equipitem[4])
                {
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					if(js.gameflag[1])
                    {
						speak.SetActive(true);
						charapic_face.SetActive(true);
						picturesprite_chara_face.spriteName = "chara_taromaru03";
						speaktext.text = "ミコちゃん？\nな…なんか怖い顔してるけど\nどうしたの？";
						sc.animation.CrossFade("chara_taromaru@action01",0.3f);
					}
                    else if(js.gameflag[0])
                    {
					speak.SetActive(true);
					speaktext.text = "しかしミコちゃんが入った途端\n出られなくなっちゃうなんて…\n怖いしできれば近くにいてほしいけど\nこの部屋の謎をとかなきゃね…";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
                    }
                    else
                    {
					speak.SetActive(true);
					speaktext.text = "それ蛍光塗料が塗ってあったんだね\nミコちゃんの力もあるんだろうけど\n少し明るくなってよかった…";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
					js.gameflag[0]  = true;
				    }
                }
			}
		}
		// The black overlay stays shown unless equipitem[4] is equipped. This is re-evaluated on
		// every frame that reaches this point.
		if(js.equipitem[4])
        {
			black.SetActive(false);
		}
        else
        {
			black.SetActive(true);
		}
	}
/// <summary>
/// Casts a ray from the main camera through the mouse position, up to 100 units. It returns the hit
/// collider's GameObject, or null if nothing is hit.
/// </summary>
public GameObject CLICK()
    {
		var ray = new Ray();
		var hit = new RaycastHit();
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		return Physics.Raycast(ray,out hit,100f)? hit.collider.gameObject : null;
	}
/// <summary>
/// Pauses the player: puniCon is disabled and its two spawned objects are destroyed, clickstop is
/// shown to block input, and the give-up, share and item-select UI is hidden.
/// </summary>
public void CHARASTOP()
    {
		UIcamera2.GetComponent<puniCon>().enabled = false;
		UIcamera2.GetComponent<puniCon>().flg = false;

		Object.Destroy(UIcamera2.GetComponent<puniCon>().insObj);
		Object.Destroy(UIcamera2.GetComponent<puniCon>().insObj2);
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		itemselect.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
	}
/// <summary>
/// Reverses CHARASTOP and clears the dialogue box and portraits. It re-enables puniCon but does not
/// recreate the objects CHARASTOP destroyed.
/// </summary>
public void SpeakFalse()
{
	speaktext.text = string.Empty;
	clickstop.SetActive(false);
	UIcamera2.GetComponent<puniCon>().enabled = true;
	charapic.SetActive(false);
	charapic_face.SetActive(false);
	itempic.SetActive(false);
	speak.SetActive(false);
	itemselect.SetActive(true);
	giveup_icon.SetActive(true);
	twitter_icon.SetActive(true);
	mainchara.animation.CrossFade("chara_miko@idel",0.3f);
    if(chara_val == 1)
    {
		chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
	}
}
/// <summary>
/// Sets the stage06A save flag at once, then shows anotheropen for three seconds with clip 5
/// playing.
/// </summary>
public IEnumerator ANOTHER()
    {
		BGMplay(5);
		anotheropen.SetActive(true);
		StageSaveFlag.stage06A = 1;
		yield return new WaitForSeconds(3f);
		anotheropen.SetActive(false);
	}
/// <summary>
/// Each call runs a single step keyed on the incremented val, so ten calls take the sequence from
/// opening the locker to the stage clear. Values above 10 match no step.
/// </summary>
public IEnumerator speaknext()
{
	val = val+1;
	print(val+1);
	if(val == 1)
    {
		flame01.SetActive(true);
		flame03.SetActive(false);
		speaktext.text = "おっ！ロッカーの扉があきそうね！";
		// Starts a fade. The player is moved and turned during the 0.5 s it stays covered, then
		// the fade is reversed before the locker opens.
		ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
		ef2.Play(true);
		fadein.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		mainchara.transform.position = new Vector3(77.5f,0,-0.7f);
		mainchara.transform.rotation = Quaternion.Euler(new Vector3(0,295,0));
		yield return new WaitForSeconds(0.1f);
		ef2.Play(false);
		yield return new WaitForSeconds(0.5f);
		BGMplay(9);
		mainchara.animation.CrossFade("chara_miko@speak",0.3f);
		locker.animation.CrossFade("locker@open",0.3f);
		yield return new WaitForSeconds(2f);
		flame03.SetActive(true);
		flame01.SetActive(false);
	}
	if(val == 2)
    {
		BGMplay(0);
		speaktext.text = "ロッカーが開いたわね…\n中には…";
	}
	if(val == 3)
    {
		itempic.SetActive(true);
		picturesprite_item.spriteName = "Get_icon05";
		BGMplay(2);
		speaktext.text = "　\n"+"[FFFF00]"+"　メイド服を手に入れた！\n"+"[FFFFFF]"+"掃除は得意だけど何故掃除ロッカーに？";
		// Grants item 4. Equipping it as equipitem[4] is what lifts the black overlay in Update.
		js.item[4]  = true;
	}
	if(val == 4)
    {
		BGMplay(0);
		itempic.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@action01",0.3f);
		speaktext.text = "なんでメイド服？\nとにかくこれも必要になるんでしょうね";
	}
	if(val == 5)
    {
		BGMplay(0);
		mainchara.animation.CrossFade("chara_miko@speak",0.3f);
		speaktext.text = "あっ…\n明るくなった！";
		black.SetActive(false);
		dark.SetActive(false);
	}
	if(val == 6)
    {
		BGMplay(0);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
		chara_taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
		charapic.SetActive(true);
		picturesprite_chara.spriteName = "chara_taromaru00";
		charapic_face.SetActive(true);
		picturesprite_chara_face.spriteName = "chara_taromaru01";
		speaktext.text = "ミコちゃんやったね！";
	}
	if(val == 7)
    {
		BGMplay(0);
		charapic_face.SetActive(false);
		chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
		picturesprite_chara.spriteName = "chara_bucyo00";
		speaktext.text = "おーい！聞こえるかー！？\n二人とも大丈夫かー？";
	}
	if(val == 8)
    {
		BGMplay(0);
		picturesprite_chara.spriteName = "chara_homare00";
		speaktext.text = "む…ドアが開くぞ！\n今開けるぞ！";
	}
	if(val == 9)
    {
		BGMplay(0);
		charapic.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@speak",0.3f);
		speaktext.text = "ふぅ…やれやれだわ\nこういうケースもあるのね\n気をつけなきゃ";
		black.SetActive(false);
	}
	if(val == 10)
    {
		BGMplay(0);
		// Final step: the dialogue is hidden and the screen fades. The clear banner shows after
		// 0.6 s, and after another 1.4 s the stage06 save flag is set and the stage-select scene
		// loads.
		speak.SetActive(false);
		ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
		ef2.Play(true);
		fadein.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		stageclear.SetActive(true);
		BGMplay(6);
		yield return new WaitForSeconds(1.4f);
		StageSaveFlag.stage06 = 1;
		Application.LoadLevel("stageselect");
	}
}
	/// <summary>
	/// Opens the give-up prompt and freezes control. GiveupOK leaves to stage select; GiveupNG
	/// closes the prompt and restores control through SpeakFalse.
	/// </summary>
	public void GiveupSel()
    {
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
	}
	public void GiveupOK()
    {
		BGMplay(0);
		Application.LoadLevel("stageselect");
	}
	public void GiveupNG()
    {
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}
	public void TWT()
    {
		// The share text is URL-escaped before it is appended to the query string, because it
		// contains non-ASCII characters and spaces.
		Application.OpenURL("http://twitter.com/share?url=http://game-studio.example/regebu_app.htm&text="+ WWW.EscapeURL("現在５面攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
/// <summary>
/// Replaces the current clip and restarts playback, so a new clip cuts off any clip still playing.
/// BGMno must be a valid index into BGM, or the array access throws.
/// </summary>
public void BGMplay(int BGMno)
{
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
}
/// <summary>
/// Resets the talk marker and the speaknext step counter to zero.
/// </summary>
public void Main()
	{
		chara_val = 0;
		val = 0;
	}
}
