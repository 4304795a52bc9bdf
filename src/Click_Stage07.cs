/*
 * Runs stage 07 as a click-to-inspect room: each left click is raycast into the scene, and the
 * name of the collider hit picks a speech line, a sound clip and often a change to the scene.
 * Puzzle state lives in the item, equipitem and gameflag arrays of the shared Game_item component,
 * which later clicks and the exit trigger read back. Each interaction first calls CHARASTOP to
 * freeze movement and swap the HUD for the speech box, and SpeakFalse undoes that. The timed
 * sequences run as coroutines that fade, move the character and then either restore controls or
 * end the stage by setting StageSaveFlag values and loading the stage select scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Click_Stage07 : MonoBehaviour
{
	/// <summary>
	/// Indexed by the numbers passed to BGMplay, which go up to 9, so the array set in the
	/// Inspector must be at least ten long.
	/// </summary>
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
	public GameObject speak_end2;
	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public GameObject itempic;
	public GameObject charapic;
	public GameObject clickstop;
	public GameObject mainchara;
	public GameObject itemselect;
	public GameObject next01off;
	public GameObject next01on;
	public GameObject stageclear;
	public GameObject anotheropen;
	
	public Texture playerTexture1;
	
	public GameObject door2;
	public GameObject mirror;
	public GameObject famicom;
	public GameObject locker;
	public GameObject locker2;
	public GameObject locker3;
	public GameObject poster;
	public GameObject poison;
	public GameObject gate;
	public GameObject simbol;
	public GameObject giveup;
	public GameObject giveup_icon;
	public GameObject twitter_icon;
	public GameObject fadein;
	
	public TweenAlpha ef2;
	
	//ゲームフラグ配列
	public GameObject aa;
	
	/// <summary>
	/// Set from aa in Start; its item, equipitem and gameflag arrays hold all puzzle state read and
	/// written here.
	/// </summary>
	public Game_item js;
	/// <summary>
	/// Object hit by the latest click, kept in a field so the branches can play animations on it.
	/// </summary>
	public GameObject sc;
	
	public virtual void Start()
	{
		// Start runs before the first Update, so js is set before any click branch or the
		// indicator block dereferences it.
		js = aa.GetComponent("Game_item") as Game_item;
		// Slots 0 to 5 are marked owned on entry; slot 6 is not touched here and is toggled only
		// by the obj_box click.
		js.item[0] = true;
		js.item[1] = true;
		js.item[2] = true;
		js.item[3] = true;
		js.item[4] = true;
		js.item[5] = true;
		CHARASTOP();
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = "\n[FFFF00]ステージ07\u3000クリア条件\n「衣装を手に入れ元の世界に帰ろう」";
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Re-enabled every frame, so the Sel_col branch below suppresses it only for the frame of
		// that click.
		UIcamera2.SetActive(true);
		if(Input.GetMouseButtonDown(0))
		{
			sc = CLICK();
	        // A click on empty space returns null and exits Update, skipping both the dispatch and
	        // the indicator refresh for this frame.
	        if(!sc)
	            return;
	            
			// No return here, so the click passes through the name checks unmatched and reaches
			// the indicator refresh.
			if(sc.name == "Sel_col")
			{UIcamera2.SetActive(false);}
			
			if(sc.name == "obj_box_rege")
			{
				CHARASTOP ();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "からっぽ！";
				return;
			}
			else if(sc.name == "mir_col")
			{
				CHARASTOP ();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "鏡に入っちゃったわよね…私\nあっち側へ帰れないみたいだし\nうーん…とりあえず何かを\n見つければいいのかしら";
				return;
			}
			else if(sc.name == "mir_col2")
			{
				// With slot 2 worn, the mirror-breaking sequence starts; otherwise only a line is
				// shown.
				if(js.equipitem[2] == true)
				{
					CHARASTOP ();
					BGMplay(0);
					StartCoroutine(MIL());
				}
				else
				{
					CHARASTOP ();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "新しい服も手に入れたし\nもう帰っちゃってもいいわよね？";
				}
				return;
			}
			else if(sc.name == "bookstand_rege")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "マンガやゲームの本ばっかりねー\n基本同じものが多いけど\n違和感があるものは調べてみようかしら";
				return;
			}
			else if(sc.name == "paper_1")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "[FFFD77]毒の煙にはご注意！\nなんの用心もなく近づくと\nヤラレちゃいますよ";
				return;
			}
			else if(sc.name == "paper_2")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "[FFFD77]時には手に入れたものを\nちゃんと元の場所に返すのも\n大事なことですよ…\nでも持って帰れそうなものはどうぞ";
				return;
			}
			else if(sc.name == "paper_3")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "[FFFD77]こちらの世界でアイテムを手に入れて\n魔方陣が解除されたら\nまた鏡に入れば元の世界に帰れます\n[FA9996]決して壊したりしちゃダメですよ";
				return;
			}
			else if(sc.name == "bookstand_oc")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "オカルトな本ばっか入った本棚ねー";
				return;
			}
			else if(sc.name == "poster_map")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "鏡の世界だから地図も反転してるわね";
				return;
			}
			else if(sc.name == "bookstand_block")
			{
				CHARASTOP ();
				 BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "何…これ…\nこれじゃこの先に進めないわね";
				return;
			}
			else if(sc.name == "obj_box")
			{
				// Each click toggles the costume: while item 6 is held it is put back and locker3
				// and gate are hidden again, otherwise it is taken and they appear.
				if(js.item[6] == true)
				{
					CHARASTOP ();
					speak.SetActive(true);
					BGMplay(0);
					speaktext.text ="\u3000\n[FFFF00]\u3000\u3000忍装束を元に戻した";
					js.item[6] = false;
					locker3.SetActive(false);
					gate.SetActive(false);
					sc.animation.CrossFade("box@close",0.3f);
					// If slot 7 is worn when the costume goes back, the character is switched to
					// slot 0. This branch has no return, so the indicator block runs in the same
					// frame.
					if(js.equipitem[7] == true)
					{
						js.equipitem[0] = true;
						js.equipitem[7] = false;
					}
				}
				else
				{
										
					CHARASTOP ();
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Get_icon07";
					speak.SetActive(true);
					BGMplay (2);
					speaktext.text = "\u3000\n[FFFF00]\u3000\u3000忍装束を手に入れた！\n[FFFFFF]\u3000ニンジャ\u3000トテモ\u3000ツヨイ！";
					js.item[6] = true;
					locker3.SetActive(true);
					gate.SetActive(true);
					sc.animation.CrossFade("box@open",0.3f);
					return;
				}
			}
			else if(sc.name == "tv01")
			{
				// gameflag 1 records whether the cassette is pulled; each click flips it and swaps
				// famicom and locker against locker2. The exit trigger reads the same flag to
				// choose its ending.
				if(js.gameflag[1] == true )
				{
					CHARASTOP ();
					BGMplay(8);
					speak.SetActive(true);
					speaktext.text = "やっぱカセット元に戻しておこかな\n\n\u3000\u3000[FFFF00]ゲーム機にカセットを挿した";
					js.gameflag[1] = false;
					famicom.SetActive(true);
					locker.SetActive(true);
					locker2.SetActive(false);
				}
				else
				{
					CHARASTOP ();
					 BGMplay(8);
					speak.SetActive(true);
					speaktext.text = "こんなもの挿さってたっけ？\n\n\u3000\u3000[FFFF00]ゲーム機からカセットを抜いた";
					js.gameflag[1] = true;
					
					famicom.SetActive(false);
					locker.SetActive(false);
					locker2.SetActive(true);
				}
				return;
			}
			else if(sc.name == "door_mirror")
			{
				// The door sequence needs slot 2 worn with neither slot 0 nor slot 1; any other
				// combination gives the plain line.
				if(js.equipitem[2] == true && js.equipitem[1] == false && js.equipitem[0] == false)
				{
					CHARASTOP ();
					BGMplay(0);
					StartCoroutine(DOOR2());
				}
				else
				{
					CHARASTOP ();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text ="やっぱ[FFFD77]ボロボロの木製のドア[FFFFFF]ね\nまあ余り物の部室だしこんなもんよね\nこっちの世界でもやっぱり…？";
				}
				return;
			}
			else if(sc.name == "poster02")
			{
				// The reverse of the door check: slot 1 must be the only one of slots 0 to 2 that
				// is worn.
				if(js.equipitem[1] == true && js.equipitem[0] == false && js.equipitem[2] == false)
				{
					CHARASTOP();
					BGMplay(0);
					StartCoroutine(POSTER());
				}
				else
				{
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "うーん…\nまたポスターが気持ち悪いことに\nということは[FFFD77]アレ[FFFFFF]の出番かしら…";
				}
				return;
			}
			else if(sc.name == "obj_locker")
			{
						 CHARASTOP ();
						  BGMplay(0);
			   			 speak.SetActive(true);
						 speaktext.text = "特に掃除ロッカーに用はないわよ";
						 return;
			}
		}
		
		// Also runs on frames without a click, keeping simbol and both next01 objects in step with
		// item 6: holding the costume hides simbol and swaps next01off for next01on.
		if(js.item[6] == true)
		{
			simbol.SetActive(false);
			next01off.SetActive(false);
			next01on.SetActive(true);
		}
		else
		{
			simbol.SetActive(true);
			next01off.SetActive(true);
			next01on.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Casts a ray from Camera.main through the mouse position for up to 100 units; the first
	/// collider hit gives the result, and a miss gives null.
	/// </summary>
	public virtual GameObject CLICK()
	{
  		Ray ray = new Ray();
        
       	RaycastHit hit = new RaycastHit(); 
        ray = Camera.main.ScreenPointToRay( Input.mousePosition );
        	
        return Physics.Raycast( ray, out hit, 100) ? hit.collider.gameObject : null;
	}

	
	/// <summary>
	/// Freezes player control for speech or a cutscene: disables puniCon, clears its flg, destroys
	/// its two spawned objects, shows clickstop, hides the HUD icons and idles the character.
	/// SpeakFalse is the counterpart.
	/// </summary>
	public virtual void CHARASTOP()
	{
		UIcamera2.GetComponent<puniCon>().enabled = false;
		UIcamera2.GetComponent<puniCon>().flg = false;
		Destroy(UIcamera2.GetComponent<puniCon>().insObj);
		Destroy(UIcamera2.GetComponent<puniCon>().insObj2);
		
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		itemselect.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
	}
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, and only an object named
	/// chara_miko counts. With the cassette pulled it plays ANOTHER and shows speak_end; otherwise
	/// it fades, shows the clear banner with clip 6 after 0.6 s, and after 1.4 s more (2.0 s total)
	/// marks stage08 and loads stageselect.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
			if(other.gameObject.name == "chara_miko")
			{
				if(js.gameflag[1] == true)
				{
					CHARASTOP();
					
					StartCoroutine(ANOTHER());
					speak_end.SetActive(true);
				}
				else
				{
					ef2 = fadein.GetComponent("TweenAlpha") as TweenAlpha;
					ef2.Play(true);
					fadein.SetActive(true);
					CHARASTOP ();
					yield return new WaitForSeconds(0.6f);
					stageclear.SetActive(true);
					BGMplay(6);
					yield return new WaitForSeconds(1.4f);
					StageSaveFlag.stage08 = 1;
					Application.LoadLevel("stageselect");
				}
			}
			
	}
	
	/// <summary>
	/// Undoes CHARASTOP by emptying the text, hiding the speech box and pictures, and restoring
	/// puniCon and the HUD; the objects CHARASTOP destroyed are not recreated here.
	/// </summary>
	public virtual void SpeakFalse()
	{
	    speaktext.text = string.Empty;
		clickstop.SetActive(false);
		UIcamera2.GetComponent<puniCon>().enabled = true;
		charapic.SetActive(false);
		itempic.SetActive(false);
		speak.SetActive(false);
		itemselect.SetActive(true);
		giveup_icon.SetActive(true);
		twitter_icon.SetActive(true);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
	}
	
	/// <summary>
	/// Timeline: fade in, 0.5 s, move the character to (75, 0, 10) facing yaw 70, 0.1 s, reverse
	/// the fade, 2.5 s, action animation, hide the fade, 1.5 s, restore controls; about 4.6 s in
	/// all.
	/// </summary>
	public virtual IEnumerator DOOR2()
	{
		// Runs only with slot 2 worn and neither slot 1 nor slot 0, as the caller checks first.
		if(js.equipitem[2] == true && js.equipitem[1] == false && js.equipitem[0] == false)
		{
			door2.SetActive(false);
			flame02.SetActive(true);
			speak.SetActive(true);
			speaktext.text = "やったわ！\nほらほらっ…";
			
			ef2 = fadein.GetComponent("TweenAlpha") as TweenAlpha;
			ef2.Play(true);
			
			fadein.SetActive(true);	
			
			yield return new WaitForSeconds(0.5f);
			
			mainchara.transform.position = new Vector3(75,0,10f);
			mainchara.transform.rotation = Quaternion.Euler(new Vector3(0,70f,0));
			
			yield return new WaitForSeconds(0.1f);
			
			ef2.Play(false);
			yield return new WaitForSeconds(0.5f);
			yield return new WaitForSeconds(2f);
			
			mainchara.animation.CrossFade("chara_miko@action02",0.4f);
			
			fadein.SetActive(false);
			
			yield return new WaitForSeconds(1.5f);
			
			SpeakFalse();
		}
		else
		{
			yield break;
		}
	}
	
	/// <summary>
	/// Swaps flame02 for flame01 and hides cicon, then does the same fade and move as DOOR2 but to
	/// (74.3, 0, 26.5) facing yaw -70. It sets gameflag 5 and ends by showing speak_end2 without
	/// calling SpeakFalse, so controls stay frozen.
	/// </summary>
	public virtual IEnumerator MIL()
	{
		flame01.SetActive(true);
		flame02.SetActive(false);
		cicon.SetActive(false);
		speak.SetActive(true);
		speaktext.text = "この鏡も呪いの産物よね！\nこれを壊してしまえば解決するんじゃ…？";
		
		ef2 = fadein.GetComponent("TweenAlpha") as TweenAlpha;
		ef2.Play(true);
		
		fadein.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		mainchara.transform.position = new Vector3(74.3f,0f,26.5f);
		mainchara.transform.rotation = Quaternion.Euler(new Vector3(0,-70,0));
		yield return new WaitForSeconds(0.1f);
		ef2.Play(false);
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(2f);
		
		mainchara.animation.CrossFade("chara_miko@action02",0.4f);
		
		fadein.SetActive(false);
		
		yield return new WaitForSeconds(0.9f);
		
		BGMplay(9);
		js.gameflag[5] = true;
		yield return new WaitForSeconds(1.5f);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
		speak.SetActive(false);
		speak_end2.SetActive(true);
		
	}
	
	/// <summary>
	/// Removes the poster, the poison and all three flame objects at once. It never yields, so it
	/// finishes in the frame it starts, and it does not call SpeakFalse itself.
	/// </summary>
	public virtual IEnumerator POSTER()
	{
		if(js.equipitem[1] == true && js.equipitem[0] == false && js.equipitem[2] == false)
		{
			
			poster.SetActive(false);
			poison.SetActive(false);
			flame01.SetActive(false);
			flame02.SetActive(false);
			flame03.SetActive(false);
			speak.SetActive(true);
			speaktext.text = "あっ…煙が消えた";
			
		}
		else
		{
			yield break;
		}
	}
	
	/// <summary>
	/// Same timing as the trigger's normal exit (0.6 s to the banner and clip 6, then 1.4 s to
	/// stageselect), but it also sets stage08A.
	/// </summary>
	public virtual IEnumerator END()
	{
		speak_end.SetActive(false);
		anotheropen.SetActive(false);
		
		ef2 = fadein.GetComponent("TweenAlpha") as TweenAlpha;
		ef2.Play(true);
		fadein.SetActive(true);
		
		CHARASTOP ();
		yield return new WaitForSeconds(0.6f);
		stageclear.SetActive(true);
		BGMplay(6);
		yield return new WaitForSeconds(1.4f);
		StageSaveFlag.stage08 = 1;
		StageSaveFlag.stage08A = 1;
		Application.LoadLevel("stageselect");
	}
	
	/// <summary>
	/// Same timing as END; instead of the stage08 flags it sets stage07end.
	/// </summary>
	public virtual IEnumerator END2()
	{
		speak_end2.SetActive(false);
		
		ef2 = fadein.GetComponent("TweenAlpha") as TweenAlpha;
		ef2.Play(true);
		fadein.SetActive(true);
		
		CHARASTOP ();
		yield return new WaitForSeconds(0.6f);
		stageclear.SetActive(true);
		BGMplay(6);
		yield return new WaitForSeconds(1.4f);
		StageSaveFlag.stage07end = 1;
		Application.LoadLevel("stageselect");
	}
	/// <summary>
	/// Shows anotheropen with clip 5 for 3 s; END also hides it in case it is still shown.
	/// </summary>
	public virtual IEnumerator ANOTHER()
	{	
		BGMplay(5);
		anotheropen.SetActive(true);
		yield return new WaitForSeconds(3f);
		anotheropen.SetActive(false);
	}
	
	/// <summary>
	/// Opens the give-up dialog and freezes input; GiveupNG closes it again, and GiveupOK leaves
	/// for stageselect without setting any StageSaveFlag.
	/// </summary>
	public virtual void GiveupSel()
	{
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP ();
	}
	
	public virtual void GiveupOK()
	{
		BGMplay(0);
		Application.LoadLevel("stageselect");
	}
	
	public virtual void GiveupNG()
	{
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}
	
	public virtual void TWT()
	{
		Application.OpenURL("http://twitter.com/share?url=http://game.example/regebu_app.htm&text=" + WWW.EscapeURL("現在７面攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
		
	}
	
	/// <summary>
	/// Replaces whatever clip is playing and starts the new one from the beginning; BGMno must
	/// index a filled slot of BGM.
	/// </summary>
	public virtual void BGMplay(int BGMno)
	{
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
}
