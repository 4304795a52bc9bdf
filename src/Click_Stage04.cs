/*
 * Runs one stage of a point-and-click scene: each left click is raycast into the world, and the
 * name of the object hit picks a line of dialogue, a character reaction or a multi-step
 * conversation. Most reactions depend on which entry of the shared Game_item's equipitem array is
 * set (the outfit being worn) and on its gameflag array, which the conversations set in a fixed
 * chain: flag 0, then 1, then 2 from the window, then 3. CHARASTOP freezes play and hides the HUD
 * before any text is shown, and SpeakFalse undoes that when the bubble closes. The four speaknext
 * coroutines advance one step per call through the shared counter val, and the last one ends the
 * stage by saving progress and loading the stage select scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Click_Stage04 : MonoBehaviour {
	
	/// <summary>
	/// Clips indexed by BGMplay; calls here use indices 0, 2 and 5 to 9, so the array as sized in
	/// the inspector must cover every index used.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	public AudioSource audioSource;  //音源

	public UILabel speaktext;
	/// <summary>
	/// Speech bubble root; it is activated before text is written to speaktext and hidden again by
	/// SpeakFalse.
	/// </summary>
	public GameObject speak; //吹き出し

	public GameObject UIcamera; //puni禁止
	/// <summary>
	/// Holds the puniCon component that CHARASTOP and SpeakFalse turn off and on; Update also
	/// re-activates this object every frame.
	/// </summary>
	public GameObject UIcamera2; //画面操作用カメラ
		
	public GameObject cicon; //home
	/// <summary>
	/// flame02 acts as the normal frame: each conversation swaps it out for its own frame (03 to
	/// 06), flame01 is shown briefly around fades, and flame02 is restored on the final step.
	/// </summary>
	public GameObject flame01; //フレーム
	public GameObject flame02; //フレーム2
	public GameObject flame03; //フレーム3
	public GameObject flame04; //フレーム4
	public GameObject flame05; //フレーム5
	public GameObject flame06; //フレーム6
	public GameObject chara_taromaru; //キャラタロマル
	public GameObject chara_runaru; //キャラルナール
	public GameObject chara_homare; //キャラ誉田
	public GameObject chara_homare2; //キャラ誉田2
	public GameObject chara_bucyo; //キャラ部長

	
	/// <summary>
	/// Records which character was last spoken to (1, 2, 4, 5 or 6) so that SpeakFalse can return
	/// that character to its idle animation; 0 matches none.
	/// </summary>
	public int chara_val;
	/// <summary>
	/// Step counter shared by all four speaknext coroutines; it is set to 0 just before the first
	/// start, so the first run shows step 1.
	/// </summary>
	public int val; // フェードプロデュース用	
	
	public UISprite picturesprite_item; // 画像アイテム
	public UISprite picturesprite_chara; // キャラクター画像
	public UISprite picturesprite_chara_face; // キャラクター表情画像
	public GameObject itempic; //アイテム獲得画像OBJ
	public GameObject charapic; //キャラクター画像OBJ
	public GameObject charapic_face; //キャラクター表情画像OBJ

	public GameObject clickstop; // クリック中止
	public GameObject mainchara; // メインキャラクター
	public GameObject itemselect; // アイテムセレクト
	public GameObject next01off; // 次のステージOFF画像
	public GameObject stageclear; // ステージクリアOBJ
	public GameObject anotheropen; // アナザーステージ解放OBJ

	public GameObject chair; //机
	public GameObject chair2; //机2
	public GameObject giveup; //みたす
	public GameObject giveup_icon; // みたす アイコン
	public GameObject twitter_icon; // ツイッター アイコン
	public GameObject fadein;
	/// <summary>
	/// Assigned from fadein inside the fade steps; later steps that call Play(false) rely on it
	/// having been set by an earlier step.
	/// </summary>
	public TweenAlpha ef2;
	public GameObject aa;
	/// <summary>
	/// Shared inventory and progress state; equipitem selects the outfit-specific text and gameflag
	/// records story progress.
	/// </summary>
	public Game_item js;
	public GameObject sc;
	
	
	//初期化
	public virtual void Start ()
	{
		// Fetches the Game_item from aa and unlocks the first three items, so the stage starts
		// with those outfits available.
		js = aa.GetComponent(typeof (Game_item)) as Game_item;
		js.item[0]=true;
		js.item[1]=true;
		js.item[2]=true;

		// Freezes input and hides the HUD so the opening stage-goal message behaves like any other
		// bubble and is closed through SpeakFalse.
		CHARASTOP();

		BGMplay(0);
		speak.SetActive(true);
		speaktext.text = "\n[FFFF00]ステージ04　クリア条件\n「次のマップへの道を見つけよう」"; 
	}

	public virtual void Update()
	{
		// Forced on every frame, so the switch-off for Sel_col below only lasts until the next
		// Update.
		UIcamera2.SetActive(true);
		
		// Only the frame of a left button press is handled; holding the button does nothing
		// further.
		if( Input.GetMouseButtonDown(0) ){ 
			sc = CLICK();
			// A click that hits no collider within range is ignored.
			if( sc == null ){ return; }
			
			// 選択画面 //////////
			if( sc.name=="Sel_col" )
			{
				// Turns the UI camera off when the selection area is hit; it comes back at the
				// start of the next frame.
				UIcamera2.SetActive(false); // ui用カメラoff
			}
			
			// 通常object ////////
			else if( sc.name=="door02_pas" ){
				// Each plain object follows the same order: freeze input with CHARASTOP, play clip
				// 0, show the bubble, then set its text.
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "がっちりしまってる\nしっかりした造りだし無理やり…って\n訳にはいかなさそうね";
			}	
			else if( sc.name=="door01_pas" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "がっちりしまってる\nしっかりした造りだし無理やり…って\n訳にはいかなさそうね";
			}			
			else if( sc.name=="paper_pas" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "\n　　「廊下を走るな！」\n　　　　　　　　　　　　　　　生徒会";
			}	

			
			else if( sc.name=="bord_stu" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				// An else-if chain, so the first outfit that is set wins; if none of equipitem[0]
				// to [4] is set, the bubble opens without any new text.
				if(js.equipitem[0]==true){
					speaktext.text = "良くわからない文字が書かれているわ…\n服で文字が変化するみたいね…\n[FFFD77]制服だと「エノコマ」";}
				else if(js.equipitem[1]==true){
					speaktext.text = "良くわからない文字が書かれているわ…\n服で文字が変化するみたいね…\n[FFFD77]巫女服だと「ラク」";}
				else if(js.equipitem[2]==true){
					speaktext.text = "良くわからない文字が書かれているわ…\n服で文字が変化するみたいね…\n[FFFD77]体操着だと「ドガヒ」";}
				else if(js.equipitem[3]==true){
					speaktext.text = "良くわからない文字が書かれているわ…\n服で文字が変化するみたいね…\n[FFFD77]学者白衣だと「ニシノド」";}
				else if(js.equipitem[4]==true){
					speaktext.text = "良くわからない文字が書かれているわ…\n服で文字が変化するみたいね…\n[FFFD77]着ぐるみだと「アウ」";}
			}
			
			else if( sc.name=="obj_locker_stu" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "生徒会のロッカー\n資料とか入ってるのかしら？\n開かないし別に開けたくもないわ";
			}


			else if( sc.name=="obj_kyatatu" ){
				//脚立
				if(js.gameflag[2]==true){
					// Once gameflag[2] is set by the window, the ladder starts the speaknext4
					// conversation in place of its plain description; it takes no BGMplay(0) here
					// because each speaknext step plays it itself.
					CHARASTOP();
					speak.SetActive(true);
					flame06.SetActive(true);
					flame02.SetActive(false);
					val=0; StartCoroutine("speaknext4");
				}else{
					CHARASTOP();
					BGMplay(0);
					speak.SetActive(true);
					speaktext.text = "何の変哲もない脚立よね…\nたぶんポスターとか貼ったり\nするのに使ってるんでしょうね";
				}
			}
			
			else if( sc.name=="obj_kyatatu2" ){
				//脚立
				if(js.gameflag[3]==true){
					// The second ladder reacts only after gameflag[3] is set and then starts the
					// final conversation; before that, clicking it does nothing.
					CHARASTOP();
					speak.SetActive(true);
					flame05.SetActive(true);
					flame02.SetActive(false);
					val=0; StartCoroutine("speaknext3");					
				}
			}
						
			else if( sc.name=="poster01_stu" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "今私が持ってるもの点検されたら\n一発でアウトでしょうね…\n持ち物の整頓は部長が上手いのよね\n道具の名前を正確に覚えてるから";
			}	
		
			else if( sc.name=="poster02_stu" ){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "カレンダーね\n秋ってあまりパっとしないわ…\nお月見とか文化祭くらい？\nあ…ハロウィンは盛り上がってるみたいね";
			}
		 
			else if( sc.name=="window_pas" ){
				// gameflag[3] is checked first, so once the ladder is in place the window leads to
				// the ending; otherwise, with gameflag[1] set, it reveals the open window and sets
				// gameflag[2]; with neither flag set, clicking it has no effect.
				if(js.gameflag[3]==true){
					CHARASTOP();
					speak.SetActive(true);
					flame05.SetActive(true);
					flame02.SetActive(false);
					val=0; StartCoroutine("speaknext3");					
				}else if(js.gameflag[1]==true){
						CHARASTOP();
						BGMplay(0);
						speak.SetActive(true);
						speaktext.text = "あっ！ここの上の小窓\n鍵が開いてる！\n…でもちょっと届かないわね\nなにか[FFFD77]土台[FFFFFF]になるものでもあれば";
						// Repeats on every click while gameflag[3] is still clear; setting it
						// again changes nothing.
						js.gameflag[2]=true;
				}
			}
			
		
////////////////// 誉田島タロマル ///////////////////
			else if( sc.name=="chara_taromaru" ){	
				BGMplay(0);
				// Set before the outfit checks so that SpeakFalse later idles this character,
				// whichever branch runs.
				chara_val=1;
				
				// 服が着れてたら
				if(js.equipitem[0]==true){
					// In the first outfit the first conversation (speaknext) plays only until it
					// has set gameflag[0]; after that a short line is shown.
					if(js.gameflag[0]==true){
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName="chara_taromaru00";
						speak.SetActive(true);
						speaktext.text = "僕はミコちゃんのこと…\nお…応援してるよ！頑張ろうね！";
						// Plays the talking animation on the clicked object itself, so the
						// collider must belong to the object carrying that animation.
						sc.animation.CrossFade("chara_taromaru@speak",0.3f);
					}else{
						CHARASTOP();
						speak.SetActive(true);
						flame03.SetActive(true);
						flame02.SetActive(false);
						val=0; StartCoroutine("speaknext");
					}
				}
				
				// 服が着れてたら
				if(js.equipitem[1]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "案外[FFFD77]真面目な人[FFFFFF]ほどそういう\n巫女服に弱かったりするんだよねー";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[2]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);					
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "ミコちゃん…\nそれでオカ研のドア壊したでしょ？\nここのドアは壊れないと思うけど\nあんまり無茶しないでね";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[3]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);	
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "色々な衣装で話しかけてくれて\n嬉しいけどちゃんとヒントになること\n言えてるか自信ないんだよね\nごめんね";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[4]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru01";
					speak.SetActive(true);
					speaktext.text = "わー！可愛いねその衣装！\nファンタジーＲＰＧのマスコット\nキャラの鳥みたい！";
					sc.animation.CrossFade("chara_taromaru@speak",0.3f);
				}
			}
			
////////////////// 麻梨亜ルナール ///////////////////
			else if( sc.name=="chara_runaru" ){	
				BGMplay(0);
				chara_val=2;
				
				// 服が着れてたら
				if(js.equipitem[0]==true){
					// Same rule as the character above: either character in the first outfit
					// starts speaknext until gameflag[0] is set.
					if(js.gameflag[0]==true){
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);		
						picturesprite_chara.spriteName="chara_runaru00";
						picturesprite_chara_face.spriteName="chara_runaru01";
						speak.SetActive(true);
						speaktext.text = "ふふふ…二人とも可愛い…";
						sc.animation.CrossFade("chara_runaru@speak",0.3f);
					}else{
						CHARASTOP();
						speak.SetActive(true);
						flame03.SetActive(true);
						flame02.SetActive(false);
						val=0; StartCoroutine("speaknext");
					}
				}
				
				// 服が着れてたら
				if(js.equipitem[1]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "巫女服の力でそもそもこうなった\n呪いを解除できたらいいんだけど\n流石にそこまで甘くはないみたいだね";
					sc.animation.CrossFade("chara_runaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[2]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "廊下って走りたくなっちゃうよね\n特に行ったり来たりする時とかは";
					sc.animation.CrossFade("chara_runaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[3]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "そうそう…アーカイブ図鑑とか見てる？\nステージ選択画面から見れるよ\n学者さんらしく図鑑とか見てると\n今後何かに役立つかもね";
					sc.animation.CrossFade("chara_runaru@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[4]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "あら？可愛い衣装だね\nへぇ…生徒会イベントの衣装なんだ\n生徒会室にはなかなか入れないんだよ\n私はオカ研の用事で呼ばれたことあるけど";
					sc.animation.CrossFade("chara_runaru@speak",0.3f);
				}
			}
			
////////////////// 部長 ///////////////////
			else if( sc.name=="chara_bucyo" ){	
				BGMplay(0);
				// No outfit check here uses gameflag; the text depends on the outfit alone.
				chara_val=5;

				if(js.equipitem[0]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);	
					picturesprite_chara.spriteName="chara_bucyo00";
					picturesprite_chara_face.spriteName="chara_bucyo01";
					speak.SetActive(true);
					speaktext.text = "色んな服を手に入れてきたけど\nやっぱ普通の[FFFF00]「せいふく」[FFFFFF]が一番やな\nおっと変な意味やあらへんで？\n俺らもミコ君も一番素で話せるわ";
					sc.animation.CrossFade("chara_bucyo@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[1]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);	
					picturesprite_chara.spriteName="chara_bucyo00";
					picturesprite_chara_face.spriteName="chara_bucyo03";
					speak.SetActive(true);
					speaktext.text = "うーん…[FFFF00]「みこふく」[FFFFFF]か\nまあ普通に考えればお祓いできるとか\n何か聖なる力が働くとかそんなんやろか…\nようわからんなーごめんな";
					sc.animation.CrossFade("chara_bucyo@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[2]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);	
					picturesprite_chara.spriteName="chara_bucyo00";
					picturesprite_chara_face.spriteName="chara_bucyo01";
					speak.SetActive(true);
					speaktext.text = "[FFFF00]「たいそうぎ」[FFFFFF]やな注目すべきは\nバットやろな球打つような状況やないし\nやっぱ何か叩き壊すんやろか\n気を付けて使いやー";
					sc.animation.CrossFade("chara_bucyo@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[3]==true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "[FFFF00]「がくしゃはくい」[FFFFFF]着てると賢くみえるな\nたぶん見る気もしなかった本とかが\nちゃんと読めるようになるんやと思うで";
					sc.animation.CrossFade("chara_bucyo@speak",0.3f);
				}
				
				// 服が着れてたら
				if(js.equipitem[4]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);	
					picturesprite_chara.spriteName="chara_bucyo00";
					picturesprite_chara_face.spriteName="chara_bucyo04";
					speak.SetActive(true);
					speaktext.text = "鳥の[FFFF00]「きぐるみ」[FFFFFF]…か？\n今のトコロこれが一番用途不明や\nでもそれが目立ってたの見たことあるな…\nたしか夜やったと思うけど";
					sc.animation.CrossFade("chara_bucyo@speak",0.3f);
				}
			}



////////////////// 生徒会副会長 ///////////////////
			else if( sc.name=="chara_homare" ){	
				BGMplay(0);
				// Value 4 makes SpeakFalse idle chara_homare; the later copy chara_homare2 uses 6.
				chara_val=4;

				if(js.equipitem[0]==true){
					// gameflag[1] marks that the speaknext2 conversation has finished, after which
					// this character gives post-entry lines.
					if(js.gameflag[1]==true){
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);		
						picturesprite_chara.spriteName="chara_homare00";
						picturesprite_chara_face.spriteName="chara_homare03";
						speak.SetActive(true);
						speaktext.text = "どうにもこの部屋も少し様子がおかしい\n生徒会長もいらっしゃらないようだしな…\nいや学校そのものがおかしいのか？";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}else{
						CHARASTOP();
						charapic.SetActive(true);		
						picturesprite_chara.spriteName="chara_homare00";
						speak.SetActive(true);
						speaktext.text = "この先は生徒会室なのだ\nできることなら立ち入りは\n遠慮してもらいたいのだが…";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}
				}
				
				if(js.equipitem[1]==true){
					if(js.gameflag[1]==true){
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);		
						picturesprite_chara.spriteName="chara_homare00";
						picturesprite_chara_face.spriteName="chara_homare03";
						speak.SetActive(true);
						speaktext.text = "まんまと動かされてしまった気がする…\n我ながら情けない…";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}else if(js.gameflag[0]==true){
						// In the second outfit, once gameflag[0] is set and gameflag[1] is not,
						// this starts speaknext2, which gives item 3 and opens the way onward.
						CHARASTOP();
						speak.SetActive(true);
						flame04.SetActive(true);
						flame02.SetActive(false);
						val=0; StartCoroutine("speaknext2");
					}else{
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);		
						picturesprite_chara.spriteName="chara_homare00";
						picturesprite_chara_face.spriteName="chara_homare04";
						speak.SetActive(true);
						speaktext.text = "ぐ…ぬ…巫女服か…\n私は興味ない！断じて興味ないぞ！！\nルナール君のような美人であればあるいは\nいやなんでもない…";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}
				}
				
				if(js.equipitem[2]==true){
					if(js.gameflag[1]==true){
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);		
						picturesprite_chara.spriteName="chara_homare00";
						picturesprite_chara_face.spriteName="chara_homare03";
						speak.SetActive(true);
						speaktext.text = "こらこら…\n生徒会室を荒らさないでくれたまえ";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}else{
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName="chara_homare00";
						speak.SetActive(true);
						speaktext.text = "この先は生徒会室なのだ\nできることなら立ち入りは\n遠慮してもらいたいのだが…";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}
				}
				
				if(js.equipitem[3]==true){
					if(js.gameflag[1]==true){
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName="chara_homare00";
						speak.SetActive(true);
						speaktext.text = "学者の白衣か…濁音は嫌だ\n辞書での順番が気にいらないのだ\n五十音順で清音の後に濁音が正しいが…\nたまに「ん」の後にくるものと勘違いする";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}else{
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName="chara_homare00";
						speak.SetActive(true);
						speaktext.text = "この先は生徒会室なのだ\nできることなら立ち入りは\n遠慮してもらいたいのだが…";
						sc.animation.CrossFade("chara_homare@speak",0.3f);
					}
				}
				
				if(js.equipitem[4]==true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);		
					picturesprite_chara.spriteName="chara_homare00";
					picturesprite_chara_face.spriteName="chara_homare03";
					speak.SetActive(true);
					speaktext.text = "それは生徒会長の趣味だそうだ\n[FFFD77]妙にキラキラ[FFFFFF]してて私の趣味ではない…";
					sc.animation.CrossFade("chara_homare@speak",0.3f);
				}
			}
			
			else if( sc.name=="chara_homare2" ){	
				BGMplay(0);
				// This copy only becomes active at the end of speaknext4, so this branch applies
				// only after gameflag[3] is set.
				chara_val=6;
				CHARASTOP();
				charapic.SetActive(true);
				charapic_face.SetActive(true);		
				picturesprite_chara.spriteName="chara_homare00";
				picturesprite_chara_face.spriteName="chara_homare03";
				speak.SetActive(true);
				speaktext.text = "やれやれ…\n君は生徒会長のように人使いが荒いな";
				sc.animation.CrossFade("chara_homare@speak",0.3f);
			}
				
		}
	}

	// クリックで返される値
	public virtual GameObject CLICK()
	{
		// These initial values are replaced at once: ray by the camera projection below and hit by
		// the out argument of the raycast.
		Ray ray = new Ray ();
		RaycastHit hit = new RaycastHit ();
		
		// Builds the ray from the camera tagged MainCamera through the current mouse position.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Casts up to 100 world units and returns the GameObject of the first collider hit, or
		// null on a miss, which Update uses as its ignore case.
		return (Physics.Raycast (ray, out hit, 100) ? hit.collider.gameObject : null);

	}
	
		
	// クリックしたOBJ消す
	public virtual void CHARASTOP() {
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).enabled=false;
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).flg = false;
		// Destroys both objects held by puniCon after disabling it, so no spawned object stays on
		// screen while a bubble is open.
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj);
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj2);
		// clickstop is shown while text is up and hidden again by SpeakFalse; CHARASTOP and
		// SpeakFalse are meant to be used as a pair.
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		itemselect.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
	}
	
	
	
	// frame戻す
	public virtual void SpeakFalse() {
		// Clears the text first, so a later bubble that writes no text opens empty rather than
		// showing the previous line.
		speaktext.text = string.Empty;
		clickstop.SetActive(false);
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).enabled=true;
		charapic.SetActive(false);		
		charapic_face.SetActive(false);
		itempic.SetActive(false);
		speak.SetActive(false);
		itemselect.SetActive(true);
		giveup_icon.SetActive(true);
		twitter_icon.SetActive(true);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
		
		// Only the character matching chara_val is returned to idle; a value of 0 or 3 idles no
		// one but the main character.
		if(chara_val==1){ 	chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f); }
		if(chara_val==2){ 	chara_runaru.animation.CrossFade("chara_runaru@idel",0.3f); }
		if(chara_val==4){ 	chara_homare.animation.CrossFade("chara_homare@idel",0.3f); }
		if(chara_val==5){ 	chara_bucyo.animation.CrossFade("chara_bucyo@idel",0.3f); }
		if(chara_val==6){ 	chara_homare2.animation.CrossFade("chara_homare@idel",0.3f); }
		
	}
	

////////////////// 会話フラグ ///////////////////
	public virtual IEnumerator speaknext() {
			// Each call moves val one step on and runs only the block for the new value; for
			// example, the first start after val=0 gives val=1 and the first line, and a tenth
			// call reaches val==10, which ends the conversation.
			val += 1;	print ((val + 1));
			BGMplay(0);

				// Separate ifs on val, so exactly one block runs per call; a call after val passes
				// 10 runs nothing but the sound.
				if (val==1){	//もじ
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "ねぇ…";
				}
				if (val==2){	//もじ
					mainchara.animation.CrossFade("chara_miko@action01",0.3f);
					speaktext.text = "なんかアンタいつも先輩と\n一緒にいない？仲がいいのは勝手だけど\n今の状況考えてよね！";
				}
				
				if (val==3){	//もじ
					charapic.SetActive(true);						
					charapic_face.SetActive(true);								
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru04";
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					chara_taromaru.animation.CrossFade("chara_taromaru@action01",0.3f);
					speaktext.text = "そ！そんなことはないよ！\nたまたまだよ！誤解しないで！";
				}
				if (val==4){	//もじ
					charapic.SetActive(false);
					charapic_face.SetActive(false);
					chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
					mainchara.animation.CrossFade("chara_miko@action01",0.3f);
					speaktext.text = "ふ～ん…まぁ別にいいけど\n私には関係ないし！\nどうせ私は後から入部した遅れもんよ\n初期メンバー同士仲良くしてれば？";
				}
				
				if (val==5){	//もじ
					charapic.SetActive(true);		
					charapic_face.SetActive(true);																
					picturesprite_chara.spriteName="chara_runaru00";
					picturesprite_chara_face.spriteName="chara_runaru01";
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					chara_runaru.animation.CrossFade("chara_runaru@speak",0.3f);
					speaktext.text = "まぁまぁミコちゃん\n私はミコちゃん可愛いと思うんだ\nちょっとメイクするだけで全然かわるよ\n今少しやってみようか";
				}
				if (val==6){	//もじ
					flame03.SetActive(false);
					flame01.SetActive(true);
					charapic.SetActive(false);		
					charapic_face.SetActive(false);		
					
					// Gets the tween from fadein and plays it forward; step 7 reverses the same
					// tween through ef2, so step 6 must run before step 7.
					ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;	ef2.Play(true);// フェードアウト
					fadein.SetActive(true);
					
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					chara_runaru.animation.CrossFade("chara_runaru@idel",0.3f);
					speaktext.text = "え…あっ…ちょ…ちょっと！？";
					
					// Waits 0.5 s, then plays clip 8 three times at 0.3, 0.3 and 0.2 s gaps,
					// restarting it each time, before the frame swap back.
					yield return new WaitForSeconds(0.5f);
					BGMplay(8);
					yield return new WaitForSeconds(0.3f);
					BGMplay(8);
					yield return new WaitForSeconds(0.3f);
					BGMplay(8);
					yield return new WaitForSeconds(0.2f);

					// Restores this conversation's frame after the 1.3 s of waits, ending the
					// flame01 display shown during the fade.
					flame03.SetActive(true);
					flame01.SetActive(false);
				}
				
				if (val==7){	//もじ
					// Reverses the fade begun at step 6, then waits 0.5 s before showing the
					// character picture.
					ef2.Play(false);// フェードイン
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					yield return new WaitForSeconds (0.5f); 				
					charapic.SetActive(true);		
					charapic_face.SetActive(true);																
					picturesprite_chara.spriteName="chara_runaru00";
					picturesprite_chara_face.spriteName="chara_runaru01";
					chara_runaru.animation.CrossFade("chara_runaru@speak",0.3f);
					BGMplay(5);					
					speaktext.text = "うん！いい感じいい感じ\nこれで[FFFD77]男の子はイチコロ[FFFFFF]だよ\n私もミコちゃんが愛しいよ…";
				}
				
				if (val==8){	//もじ
					charapic.SetActive(false);
					charapic_face.SetActive(false);
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					chara_runaru.animation.CrossFade("chara_runaru@idel",0.3f);
					speaktext.text = "ぐ…先輩やめてくださいよ！\nあんまり変わった感じしないけど…\nどうよ？アンタ";
				}

				
				if (val==9){	//もじ
					charapic.SetActive(true);	
					charapic_face.SetActive(true);																
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru01";
					chara_taromaru.animation.CrossFade("chara_taromaru@smile",0.3f);
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					speaktext.text = "あ…うん！綺麗になったと思う\n…ぼ…僕はなにもしなくても\nミコちゃんは可愛いと思ってるけど…";
				}
				if (val==10){	//もじ
					charapic.SetActive(false);	
					charapic_face.SetActive(false);
					flame03.SetActive(false);
					flame02.SetActive(true);
					chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
					chara_runaru.animation.CrossFade("chara_runaru@idel",0.3f);
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "え？何だって！？\nよく聞こえないわよ！まぁいいわ\n気合入ったし頑張ってくるわね！";
					
					// Marks the first conversation as done; from now on the first-outfit clicks on
					// the two characters give their short lines instead of restarting it.
					js.gameflag[0]=true;	
				}
				
	}
	

	// 2回目会話フラグ ///////////
	public virtual IEnumerator speaknext2() {
			// Same stepping scheme as speaknext: val must be 0 when it is started, and each later
			// call advances one step.
			val += 1;	print ((val + 1));
			BGMplay(0);
					
				if (val==1){	//もじ
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "ねえ…";
				}
				
				if (val==2){	//もじ
					speaktext.text = "生徒会副会長さん\nちょっと奥に通してくれない？\nこうなった以上生徒会室も\n調べなきゃ！";
				}
				if (val==3){	//もじ
					charapic.SetActive(true);		
					charapic_face.SetActive(true);																				
					picturesprite_chara.spriteName="chara_homare00";
					picturesprite_chara_face.spriteName="chara_homare03";
					chara_homare.animation.CrossFade("chara_homare@speak",0.3f);
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					speaktext.text = "生徒会室は関係者以外は…\n……ぬ！？…これはどうしたことだ？\nミコ君がなんだか美しくみえる…";
				}
				if (val==4){	//もじ
					charapic.SetActive(false);
					charapic_face.SetActive(false);
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					chara_homare.animation.CrossFade("chara_homare@idel",0.3f);
					speaktext.text = "ほんっとお願い\n私はただこの異変を解決したいだけなの\nその為に副会長さんの力もかして！\n荒らしたりしないから";
				}
				
				if (val==5){	//もじ
					charapic.SetActive(true);	
					charapic_face.SetActive(true);																
					picturesprite_chara.spriteName="chara_homare00";
					picturesprite_chara_face.spriteName="chara_homare01";
					chara_homare.animation.CrossFade("chara_homare@speak",0.3f);
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					speaktext.text = "う…む…\nそこまでその姿で頼まれては\n断れんな…";
				}
				
				if (val==6){	//もじ
					flame04.SetActive(false);
					flame01.SetActive(true);
					charapic.SetActive(false);	
					charapic_face.SetActive(false);
					
					// Fade out; it is reversed at step 9 with Play(false) on the same ef2.
					ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;	ef2.Play(true);// フェードアウト
					fadein.SetActive(true);
					
					yield return new WaitForSeconds(0.5f);
					BGMplay(9);
					chara_homare.animation.CrossFade("chara_homare@idel",0.3f);
					speaktext.text = "わかった…少し部屋を片付けて\nおくから入ってきたまえ";

					yield return new WaitForSeconds(0.5f);
					flame04.SetActive(true);
					flame01.SetActive(false);
				}
				
				
				
				
				
				if (val==7){	//もじ
					speaktext.text = "ああそうだ！\n生徒会のイベントで使ったものがあったぞ\nなんかの役に立つかもしれん\n君に渡しておこう";
				}	
				
				
				if (val==8){	//もじ
					flame04.SetActive(false);
					flame01.SetActive(true);
					itempic.SetActive(true);						
					// Shows the new-item picture; the item itself is unlocked only after the 0.5 s
					// wait below.
					picturesprite_item.spriteName="Get_icon04";
					BGMplay(2);
					speaktext.text = "　\n[FFFF00]　着ぐるみを手に入れた！\n[FFFFFF]生徒会のイベント衣装！なにこれ？";
					
					yield return new WaitForSeconds(0.5f);
					// Unlocks item 3; Start unlocked items 0 to 2, so this is the fourth item
					// available.
					js.item[3]=true;	
					flame04.SetActive(true);
					flame01.SetActive(false);
				}	
				
				if (val==9){	//もじ
					itempic.SetActive(false);	
					
					// Moves the character to a fixed world position and turns it to 190 degrees
					// about Y while the screen is faded out, so the change is not seen.
					chara_homare.transform.position = new Vector3(58.7f, 0, 2.1f);
					chara_homare.transform.rotation = Quaternion.Euler(new Vector3(0,190,0));
					
					ef2.Play(false);// フェードイン
					
					yield return new WaitForSeconds(0.5f);
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "はーやれやれ通れるみたいね\nどうにもくたびれる人ね～\nなんかくれたけど…";
				}
				
				if (val==10){	//もじ
					// Hides the image for the next stage being unavailable; this and gameflag[1]
					// below are what open the way forward.
					next01off.SetActive(false);
					charapic.SetActive(false);	
					flame04.SetActive(false);
					flame02.SetActive(true);
					speaktext.text = "さ！さっさと奥に進みましょ！";
					
					// Set on the last step; from here the window can set gameflag[2], and this
					// character's clicks use the post-entry lines.
					js.gameflag[1]=true;
				}
				
	}
	
	
	// 3回目会話フラグ ///////////
	public virtual IEnumerator speaknext3() {
			// Final conversation, started from the window or the second ladder once gameflag[3] is
			// set; it has six steps and the last one leaves the scene.
			val += 1;	print ((val + 1));
			BGMplay(0);
					
				if (val==1){	//もじ
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "よし！";
				}
				
				if (val==2){	//もじ
					speaktext.text = "ねぇタロマルー\nアンタちょっと上にのぼって\n内側から鍵開けてきてくれない？";
				}
				
				if (val==3){	//もじ
					charapic.SetActive(true);
					picturesprite_chara.spriteName="chara_taromaru00";
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					chara_taromaru.animation.CrossFade("chara_taromaru@action01",0.3f);
					speaktext.text = "え！？僕が！？\nそ…そりゃ協力させてもらうけど\n頼ってくれるなんて珍しいね？";
				}
				
				if (val==4){	//もじ
					charapic.SetActive(false);
					chara_taromaru.animation.CrossFade("chara_taromaru@idel",0.3f);
					mainchara.animation.CrossFade("chara_miko@action01",0.3f);
					speaktext.text = "私だって女なんだからね\nあんまりみっともない姿は\n見せたくないのよ！";
				}
				
				if (val==5){	//もじ
					charapic.SetActive(true);		
					charapic_face.SetActive(true);																
					picturesprite_chara.spriteName="chara_taromaru00";
					picturesprite_chara_face.spriteName="chara_taromaru01";
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					chara_taromaru.animation.CrossFade("chara_taromaru@speak",0.3f);
					speaktext.text = "えへへ\n了解だよー\nじゃあさっそく開けてくるねー";
				}
				
				
				if (val==6){	//もじ
					
					// Hides the bubble before the fade because the scene is about to be left and
					// no more text follows.
					speak.SetActive(false);
					charapic.SetActive(false);	
					charapic_face.SetActive(false);
					
					ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;	ef2.Play(true);// フェードアウト
					fadein.SetActive(true);
					
					yield return new WaitForSeconds(0.6f);
					// The clear display appears 0.6 s into the fade, and the scene is loaded 1.4 s
					// later, 2 s after the step begins.
					stageclear.SetActive(true);
					BGMplay(6);	

					yield return new WaitForSeconds(1.4f);
					// Records progress for the next stage in the static StageSaveFlag before the
					// stage select scene is loaded.
					StageSaveFlag.stage05=1;
					Application.LoadLevel ("stageselect");
				}	
				
	}
	
	
	
////////////////// 会話フラグ ///////////////////
	public virtual IEnumerator speaknext4() {
			// Ladder conversation, started from obj_kyatatu once gameflag[2] is set; same val
			// stepping as the others, six steps.
			val += 1;	print ((val + 1));
			BGMplay(0);

				if (val==1){	//もじ
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "これこれ";
				}
				if (val==2){	//もじ
					speaktext.text = "この脚立を使えばあの小窓に\n届くんじゃないかしら…\nそうすれば教室の中に入れるわ";
				}
				
				if (val==3){	//もじ
					speaktext.text = "じゃあさっそく…そうねぇ\n副会長さんにでも運んでもらおうかしら\nチラッチラッ…";
				}
				
				if (val==4){	//もじ
					charapic.SetActive(true);						
					charapic_face.SetActive(true);								
					picturesprite_chara.spriteName="chara_homare00";
					picturesprite_chara_face.spriteName="chara_homare03";
					chara_homare.animation.CrossFade("chara_homare@speak",0.3f);
					mainchara.animation.CrossFade("chara_miko@idel",0.3f);
					speaktext.text = "分かった分かった…\nこの際だから協力してやろう";
				}
				
				
				if (val==5){	//もじ
					flame06.SetActive(false);
					flame01.SetActive(true);
					// Swaps the two chair objects while the screen fades, so the scene after the
					// fade shows the other one.
					chair.SetActive(false);
					chair2.SetActive(true);
					charapic.SetActive(false);		
					charapic_face.SetActive(false);
					
					ef2 = fadein.GetComponent(typeof(TweenAlpha)) as TweenAlpha;	ef2.Play(true);// フェードアウト
					fadein.SetActive(true);
					
					yield return new WaitForSeconds(0.5f);
					BGMplay(9);
					chara_homare.animation.CrossFade("chara_homare@idel",0.3f);
					speaktext.text = "廊下の教室の扉前だったな？\nまったく…やれやれだ…";

					yield return new WaitForSeconds(0.5f);
					flame06.SetActive(true);
					flame01.SetActive(false);
				}	
				
				
				if (val==6){	//もじ
					ef2.Play(false);// フェードイン
					yield return new WaitForSeconds(0.5f);
					
					flame06.SetActive(false);
					flame02.SetActive(true);
					// Replaces chara_homare with chara_homare2, whose click branch sets chara_val
					// 6.
					chara_homare.SetActive(false);
					chara_homare2.SetActive(true);
					mainchara.animation.CrossFade("chara_miko@speak",0.3f);
					speaktext.text = "よしっ！\nんじゃ私も行きましょ";
					
					// Marks the ladder as placed, which lets the window and obj_kyatatu2 start
					// speaknext3.
					js.gameflag[3]=true;
				}
				
	}
	
	
	// みたす ////////////////////////////
	public virtual void GiveupSel() {
		// Shows the give-up confirmation and freezes input; GiveupOK leaves the stage and GiveupNG
		// restores play.
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
	}

	/// <summary>
	/// Leaves the stage for stage select without setting any StageSaveFlag value.
	/// </summary>
	public virtual void GiveupOK() {
		BGMplay(0);
		Application.LoadLevel ("stageselect");
	}
	/// <summary>
	/// Closes the confirmation and runs SpeakFalse to undo the CHARASTOP done in GiveupSel.
	/// </summary>
	public virtual void GiveupNG() {
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}
	
	public virtual void TWT() { Application.OpenURL("http://twitter.com/share?url=http://game.example/regebu_app.htm&text="+WWW.EscapeURL("現在４面攻略中！ コスプレ系脱出ゲーム「れげぶ！」")); }
		

	/// <summary>
	/// Replaces the clip and restarts it, so a new call cuts off whatever this source was playing;
	/// BGMno must index an element of BGM.
	/// </summary>
	public virtual void BGMplay(int BGMno) {
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}	

	/// <summary>
	/// Resets both counters to 0, which leaves SpeakFalse idling no character and readies val for a
	/// conversation's first step.
	/// </summary>
	public void Main () {
		chara_val=0;//吹き出し用
		val=0; // フェードプロデュース用
	}
}
