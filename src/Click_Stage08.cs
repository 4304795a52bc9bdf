/*
 * Runs the point-and-click logic for stage 08. Each frame, Update raycasts any left click into the
 * scene and matches the hit object's name to show a line of dialogue, give an item, set a flag or
 * start the cassette sequence, which speaknext then advances one step per call. The shared
 * Game_item component carries item, equipitem and gameflag arrays across the handlers: software02
 * sets gameflag[0], tv01 then runs speaknext, and speaknext's last step sets gameflag[1] and opens
 * the route. CHARASTOP freezes player control while a message is shown, and SpeakFalse undoes it.
 * A trigger hit by chara_miko saves progress and loads the stage select scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Click_Stage08 : MonoBehaviour {

	/// <summary>
	/// Sound table indexed by BGMplay; the calls in this class pass indices 0, 2, 5, 6, 7 and 8.
	/// </summary>
	public AudioClip[] BGM =new AudioClip[6];
	public AudioSource audioSource;
	public UILabel speaktext;
	public GameObject speak;
	public GameObject UIcamera;
	public GameObject UIcamera2;
	public GameObject cicon;
	public GameObject flame01;
	public GameObject flame02;
	public GameObject flame03;
	public GameObject chara_taromaru;
	public GameObject chara_runaru;
	public GameObject chara_runaru2;
	public GameObject chara_miwa;
	public GameObject chara_homare;
	public GameObject chara_bucyo;
	/// <summary>
	/// Code of the NPC that spoke last, so SpeakFalse can return that character to its idle pose: 1
	/// taromaru, 2 runaru, 3 miwa, 4 homare, 5 bucyo, 6 runaru2.
	/// </summary>
	public int chara_val;
	/// <summary>
	/// Step counter for speaknext; tv01 resets it to 0 just before the first call, so the first
	/// call shows step 1.
	/// </summary>
	public int val;
	/// <summary>
	/// Sprite name for the item or scene picture shown above the dialogue; itempic switches it on
	/// and off.
	/// </summary>
	public UISprite picturesprite_item;
	/// <summary>
	/// Body sprite and face overlay for the NPC portrait, shown through charapic and charapic_face.
	/// </summary>
	public UISprite picturesprite_chara;
	public UISprite picturesprite_chara_face;
	public GameObject itempic;
	public GameObject charapic;
	public GameObject charapic_face;
	/// <summary>
	/// Blocker that CHARASTOP switches on and SpeakFalse switches off while a message is open.
	/// </summary>
	public GameObject clickstop;
	public GameObject mainchara;
	public GameObject itemselect;
/////////////オブジェクト//////////////
	public GameObject locker1;
	public GameObject locker2;
	public GameObject door;
/////////////ステージクリア条件オブジェクト//////////////
	public GameObject next01off;
/////////////////////////////
	public GameObject stageclear;
	public GameObject anotheropen;
	public GameObject gamecaset;
	public GameObject gamecaset2;
	/// <summary>
	/// Shown or hidden on every frame by the tail of Update, following equipitem[8].
	/// </summary>
	public GameObject roomstop;
	/// <summary>
	/// Switched on when the cassette sequence starts; its animation at the end of Update follows
	/// equipitem[8].
	/// </summary>
	public GameObject simbol;
//////////画面遷移処理////////////
	public GameObject giveup;
	public GameObject giveup_icon;
	public GameObject twitter_icon;
//////////フェードイン////////////
	public GameObject fadein;
	public TweenAlpha ef2;
//////////データ保存と呼び出し用マネージャー////////////
	public GameObject aa;
	public Game_item js;
	/// <summary>
	/// Object hit by the most recent click, or null when the ray hit nothing.
	/// </summary>
	public GameObject sc;
	/// <summary>
	/// Marks items 0 through 6 as owned and leaves item[7] as it was, because item[7] is the one
	/// this stage awards from obj_box. It then opens the message box with the clear condition and
	/// freezes control.
	/// </summary>
	public void Start () {
		// Every later read of js.item, js.equipitem or js.gameflag depends on this lookup, so aa
		// must carry a Game_item.
		js = (Game_item)aa.GetComponent(typeof(Game_item));	// itemスクリプトの取得
		js.item[0]=true;
		js.item[1]=true;
		js.item[2]=true;
		js.item[3]=true;
		js.item[4]=true;
		js.item[5]=true;
		js.item[6]=true;
	
		// CHARASTOP runs before the text appears so the player cannot move while the intro message
		// is open; SpeakFalse reverses this when the message is dismissed.
		CHARASTOP();
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text =  "\n[FFFF00]ステージ08　クリア条件\n「次のマップへの道をみつけよう」";
	}
	
	/// <summary>
	/// Runs once per frame. Only left-button presses are handled. Most click branches return early,
	/// so on a frame with a handled click the equipitem[8] check at the end is skipped until the
	/// next frame.
	/// </summary>
	public void Update () {
		// Turned back on at the start of every frame, so the Sel_col click below only disables it
		// for the rest of the current frame.
		UIcamera2.SetActive(true);
		
		if(Input.GetMouseButtonDown(0)){
			// Raycast from the mouse position; a click on empty space returns at once with no
			// effect.
			sc = CLICK();
			if(!sc) return;
////////////////////////////////////////////
			if(sc.name == "Sel_col"){
				UIcamera2.SetActive(false);
			}
////////////////////////////////////////////
			if(sc.name =="bord_stu"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "今は何の変哲もない真っ白なボードね";
				return;
			}
			
			if(sc.name =="obj_locker_stu"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "生徒会のロッカー\n資料とか入ってるのかしら？\n開かないし別に開けたくもないわ";
				return;
			}
			
			if(sc.name =="obj_kyatatu"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "さっきは役に立ってもらった脚立ね\nたぶん副会長が元に戻したんでしょ…\nあの人いっつもここにいるわね";
				return;
			}
			
			if(sc.name =="poster01_stu"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "生徒会も色々大変よねー\n私はこういうの苦手だけど";
				return;
			}
			
			if(sc.name =="poster02_stu"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "何の変哲もないカレンダーね";
				return;
			}
			
			if(sc.name =="brackbord"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "部活動の連絡用の黒板ね\nもう特に用はないかしら";
				return;
			}
			
			// Treasure box: it gives item[7] once, and any later click returns at once with no
			// message and no freeze.
			if(sc.name =="obj_box"){
				if(js.item[7] == true){
					return;
				}else{
					CHARASTOP();
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Get_icon08";
					speak.SetActive(true);
					BGMplay(2);
					speaktext.text = "\u3000\n[FFFF00]\u3000\u3000騎士鎧を手に入れた！\n[FFFFFF]\u3000力がみなぎる！え…これも先輩の私物なの？";
					// Setting the flag here makes the earlier check return on every later click,
					// so the reward and the open animation happen only once.
					js.item[7] = true;
					sc.animation.CrossFade("box@open", 0.3f);
					return;
				}
			}
			
			if(sc.name =="door02_pas"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "がっちりしまってる\nしっかりした造りだし無理やり…って\n訳にはいかなさそうね";
				return;
			}
			
			if(sc.name =="paper_pas"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "\n\u3000\u3000「廊下を走るな！」\n\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000生徒会";
				return;
			}
			
			// Three stages, checked in order: after the cassette is inserted (gameflag[1]), after
			// it is picked up (gameflag[0]), and before either. The first check wins, so once
			// gameflag[1] is set the sequence never restarts.
			if(sc.name =="tv01"){
				CHARASTOP();
				BGMplay(0);
				if(js.gameflag[1] == true){
					picturesprite_item.spriteName = "Check_TV";
					speak.SetActive(true);
					speaktext.text = "カギであるカセットが挿されている\nたしかにカギもカセットも\n「挿す」っていうわね";
				}else if(js.gameflag[0] == true){
					speak.SetActive(true);
					flame03.SetActive(true);
					flame02.SetActive(false);
					simbol.SetActive(true);
					val = 0;
					speaknext();
				}else{
				itempic.SetActive(true);
				picturesprite_item.spriteName = "Check_TV";
				speak.SetActive(true);
				speaktext.text = "今回の異変の原因だと思われる\nカセットゲーム機とアナログテレビね\nしかしなんだろう…？\n何か[FFFD77]違和感[FFFFFF]を感じるような気がする";
				}
				return;
			}
			
			if(sc.name =="window01"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "窓から出られるかもって思ったけど\nそう甘くはないみたいね\nがっちりしまってるし\nなんか壊れない気がする";
				return;
			}
			
			// The book objects give their full picture and text only while equipitem[3] is true;
			// with any other outfit they show a generic line.
			if(sc.name =="book01"){
				CHARASTOP();
				BGMplay(0);
				if(js.equipitem[3] == true){
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Check_icon01";
					speak.SetActive(true);
					speaktext.text = "うちの部の部員名簿みたいね\nちゃんと見る機会無かったけど";
				}else{
					speak.SetActive(true);
					speaktext.text = "本があるわね";
				}
				return;
			}
			
			if(sc.name =="door_rege"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "うわー…なにこれ？\nこれはちょっとやそっとでは開かないわね";
				return;
			}
			
			if(sc.name =="bookstand01"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "うちの部の本棚ね…\n特に変わったことはないわ";
				return;
			}
			
			if(sc.name =="poster01"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "イベントか何かのポスターね\nそういえばルナール先輩が巫女に\nなるとか言ってたっけ";
				return;
			}
			
			if(sc.name =="door_koubai"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "外の購買部に通じるドアなんだけど\nびくともしないわ…\nまあ閉じ込められてるわけだし\nここは開かないでしょうね";
				return;
			}
			
			if(sc.name =="book02"){
				CHARASTOP();
				BGMplay(0);
				if(js.equipitem[3] == true){
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Check_icon02";
					speak.SetActive(true);
					speaktext.text = "うーん干支と方角よね…\n相変わらずこういった本ばっかあるのね";
				}else{
					speak.SetActive(true);
					speaktext.text = "本があるわね";
				}
				return;
			}
			
			if(sc.name =="book03"){
				CHARASTOP();
				BGMplay(0);
				if(js.equipitem[3] == true){
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Check_icon03";
					speak.SetActive(true);
					speaktext.text = "オカルト研の名簿みたいね\nこの福光って子は見かけないわね\n今回閉じ込められたのはやっぱ\n私の部員のメンバーなのかしら";
				}else{
					speak.SetActive(true);
					speaktext.text = "本があるわね";
				}
				return;
			}
			
			if(sc.name =="book_oka"){
				CHARASTOP();
				BGMplay(0);
				if(js.equipitem[3] == true){
					itempic.SetActive(true);
					picturesprite_item.spriteName = "Check_icon04";
					speak.SetActive(true);
					speaktext.text = "この本は前まで無かったわよね\n[FFFD77]よくわからない図[FFFFFF]が書いてあるけど\nどういうことかしら…";
				}else{
					speak.SetActive(true);
					speaktext.text = "本があるわね";
				}
				return;
			}
			
			if(sc.name =="bookstand_oka"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "オカ研の本棚ね…\nわけわかんない本ばっか並んでる\n役立ちそうなのはないわね";
				return;
			}
			
			if(sc.name =="poster_map"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "日本地図がはってある\nこの町はおおよそ日本の真ん中らへんよね";
				return;
			}
			
			if(sc.name =="door_oka"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "そういえば壊したわね\n悪いことしたとは思ってるわよ\n一応…";
				return;
			}
			
			if(sc.name =="obj_rock"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "そういえばこれも壊したわね\n悪いことしたとは思ってるわよ\nでも仕方ないのよね";
				return;
			}
			
			if(sc.name =="window01_cls"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "外の景色を見れなくなることが\nこんなに不安になるとは思わなかったわよ";
				return;
			}
			
			if(sc.name =="obj_locker"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "掃除ロッカーね\nもうこの中に用はないわよ";
				return;
			}
			
			if(sc.name =="mirror_cls"){
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "大鏡ね…\nもうこの中には入りたくないわ…";
				return;
			}
////////////////////////////////////////////
			if(sc.name =="software02"){
				CHARASTOP();
				BGMplay(5);
				itempic.SetActive(true);
				picturesprite_item.spriteName = "Check_caset";
				speak.SetActive(true);
				speaktext.text = "あっ…こんなところに\n[FFFD77]カセット[FFFFFF]が落ちてる？\n…うちの部のゲームよね…\n一応もらっておきましょ";
				js.gameflag[0] = true;
				gamecaset.SetActive(false);
				return;
			}
			
			// The NPC branches do not return, and each equipitem check is a separate if. If more
			// than one outfit flag were true, every matching block would run and the last one's
			// text and animation would stay on screen.
			if(sc.name =="chara_taromaru"){
				BGMplay(0);
				// Stored so SpeakFalse knows which character to put back into its idle animation.
				chara_val =1;
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					// With the default outfit, the line depends on whether the cassette has
					// already been inserted (gameflag[1]).
					if(js.gameflag[1] == true){
						charapic_face.SetActive(true);
						picturesprite_chara_face.spriteName = "chara_taromaru02";
						speaktext.text = "あの開かなかった扉が開いたの？\nいよいよ最後なのかな？\n僕…この戦いが終わったら…\nあ…嘘！なんでもないよ！";
						sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
					}else{
						speaktext.text = "お帰りミコちゃん！\n無事帰ってきてくれてよかった…";
						sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
					}
				}
				
				if(js.equipitem[1] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "思えばその巫女服が最初の\n衣装だったんだよね…\n今はもうずいぶん増えたみたいだね";
					sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
				}
				
				if(js.equipitem[2] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					picturesprite_chara_face.spriteName = "chara_taromaru03";
					speak.SetActive(true);
					speaktext.text = "随分それ振り回したんだね\nすっかりボロのバットになってるよ…";
					sc.animation.CrossFade("chara_miko@down01", 0.3f);
				}
				
				if(js.equipitem[3] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "ドクターミコちゃん！みたいな？\n昔の悪役ってドクター多いよね\nドクターなんちゃらとか";
					sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
				}
				
				if(js.equipitem[4] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "おへそ出してたら風邪ひくよ？";
					sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
				}
				
				if(js.equipitem[5] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "その服メイドっていうよりは\nウェイトレスっぽい感じもするよね";
					sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
				}
				
				if(js.equipitem[6] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					picturesprite_chara_face.spriteName = "chara_taromaru01";
					speak.SetActive(true);
					speaktext.text = "め…目のやり場に困っちゃうよ…\nえ？ルナール先輩がくれた？\n先輩のその恰好も見てみたいかも…\nじょ…冗談だよ！";
					sc.animation.CrossFade("chara_taromaru@smile", 0.3f);
				}
				
				if(js.equipitem[7] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "それが鏡の世界で手に入れた衣装？\nゲームやアニメに出てくる忍者って\nたいてい忍んでないよね";
					sc.animation.CrossFade("chara_taromaru@speak", 0.3f);
				}
				
				if(js.equipitem[8] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_taromaru00";
					speak.SetActive(true);
					speaktext.text = "わぁ！かっこいい！\nミコちゃんはなんかそういう\n男装っぽいのもいけるよね\n僕より似合うんじゃ…";
					sc.animation.CrossFade("chara_taromaru@smile", 0.3f);
				}
			}
			
			// runaru's default-outfit line depends on item[7], which is set when obj_box is
			// opened.
			if(sc.name =="chara_runaru"){
				BGMplay(0);
				chara_val =2;
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					if(js.item[7] == true){
						speaktext.text = "部室に入れたんだね…\nここから見させてもらったよ\n流石はミコちゃんだね！\nじゃあいよいよラスト…かな？";
						sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
					}else{
						speaktext.text = "やあミコちゃん…なんか私たちの部の\nドアが開かなくなっちゃったんだ…\nどうしたらいいんだろうね";
						sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
					}
				}
				
				if(js.equipitem[1] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "なんとなく高いところに座ってるんだ\nなんか中二病っぽいかな…\nでもちょっとだけこういう非日常な\n雰囲気は好きなんだ";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				
				if(js.equipitem[2] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "たぶん今部室を閉じてるドアは\nそのバットでもびくともしないと思うよ\nたぶん何か…特別な方法があるんだと思う";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				
				if(js.equipitem[3] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "どうでもいいんだけど私\n鉄壁スカートだから\nスカート覗こうとしても無理だよ";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				
				if(js.equipitem[4] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "しっかし[FFFD77]真っ黄色の鳥[FFFFFF]だねぇ…\nヒヨコとかアヒルの雛かな？";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				
				if(js.equipitem[5] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					picturesprite_chara_face.spriteName = "chara_runaru01";
					speak.SetActive(true);
					speaktext.text = "メイドカフェとか行ったことないなぁ\nこの異変が解決したらミコちゃんに\nお茶でも入れてもらおうかな";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				if(js.equipitem[6] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					picturesprite_chara_face.spriteName = "chara_runaru01";
					speak.SetActive(true);
					speaktext.text = "バニーは黒だと思うんだ！\nあ！でもミコちゃんには赤も似合うかもね\n最近はバニーさんも見なくなったけどね";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				if(js.equipitem[7] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					picturesprite_chara_face.spriteName = "chara_runaru01";
					speak.SetActive(true);
					speaktext.text = "オー！ニンジャ！ニンジャ…なんで？\n海外でもニンジャは人気だったよ\n脱出とかも得意そうだけど\n[FA9996]皆をおいて抜け出したりしないでね";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
				
				if(js.equipitem[8] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_runaru00";
					speak.SetActive(true);
					speaktext.text = "ナイト…だね\nファンタジーには欠かせないジョブ！\n王道だけど好きだよそういうのも";
					sc.animation.CrossFade("chara_runaru@sit2", 0.3f);
				}
			}
			
			// Single line with no outfit check; chara_val 6 makes SpeakFalse send this model to
			// the runaru idle clip, not to the sitting clip used for chara_runaru.
			if(sc.name =="chara_runaru2"){
				BGMplay(0);
				chara_val =6;
				CHARASTOP();
				charapic.SetActive(true);
				charapic_face.SetActive(true);
				picturesprite_chara.spriteName = "chara_runaru00";
				picturesprite_chara_face.spriteName = "chara_runaru04";
				speak.SetActive(true);
				speaktext.text = "すごい音がしたけど\nミコちゃん…大丈夫？\n本当にあまり無理しないでね…";
				sc.animation.CrossFade("chara_runaru@speak", 0.3f);
			}
			
			// bucyo's lines are keyed only by outfit index 0 to 8, with no progress flags.
			if(sc.name =="chara_bucyo"){
				BGMplay(0);
				chara_val =5;
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "鏡の世界か…\nまあ向こう側とこっち側の様子は\n違ってたんやろけど\nそれでも[FFFD77]どっか共通点[FFFFFF]はあるかもしれんで";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[1] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					picturesprite_chara_face.spriteName = "chara_bucyo03";
					speak.SetActive(true);
					speaktext.text = "うーん…「巫女服」か\nまあ普通に考えればお祓いできるとか\n何か聖なる力が働くとかそんなんやろか…\nようわからんなーごめんな";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[2] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					picturesprite_chara_face.spriteName = "chara_bucyo01";
					speak.SetActive(true);
					speaktext.text = "「体操着」やな注目すべきは\nバットやろな球打つような状況やないし\nやっぱ何か叩き壊すんやろか\n気を付けて使いやー";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[3] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "「学者白衣」着てると賢くみえるなー\nたぶん見る気もしなかった本とかが\nちゃんと読めるようになるんやと思うで";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[4] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "鳥の「着ぐるみ」か\nそれ蛍光塗料が塗ってあったんやってな\nどおりでキラキラしとる思たわ";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[5] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					picturesprite_chara_face.spriteName = "chara_bucyo01";
					speak.SetActive(true);
					speaktext.text = "「メイド服」やなー\nやっぱ清掃が得意なんやろなー\n気になる汚れもちゃちゃちゃっと\n綺麗にしてくれそうやな";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[6] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "「バニースーツ」か…\nええ恰好しとるなー自分\n耳がよくなるのかもしれへんなぁ\n…ってもう知ってるって？す…すまん";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[7] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "「忍者服」そういうのもあるのか！\n毒とか罠に強いんやろなーたぶん\nにしてもネズミ小僧とかそっちの方が\nなんとなく近そうな気がするわ";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
				
				if(js.equipitem[8] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_bucyo00";
					speak.SetActive(true);
					speaktext.text = "「ナイト」アーマーやな\nやっぱり力強いんやろうなー\nここまで来たら使用用途無い気もするけど\nまあかっこいいしええやん";
					sc.animation.CrossFade("chara_bucyo@speak", 0.3f);
				}
			}
			
			// miwa's lines are keyed only by outfit index 0 to 8, with no progress flags.
			if(sc.name =="chara_miwa"){
				BGMplay(0);
				chara_val =3;
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					picturesprite_chara_face.spriteName = "chara_miwa01";
					speak.SetActive(true);
					speaktext.text = "アーカイブ図鑑も役立ちますが\n詰まったらたまには前ステージに\n戻ってみるのもありかもしれませんよ\nメタな発言ですけれど…ふふふ…";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[1] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					speak.SetActive(true);
					speaktext.text = "私は巫女より妖怪の方が好きですね…";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[2] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					picturesprite_chara_face.spriteName = "chara_miwa02";
					speak.SetActive(true);
					speaktext.text = "次この部屋で何か壊したら\n流石に呪っちゃいますよ？\nお覚悟を…";
					sc.animation.CrossFade("chara_miwa@action01", 0.3f);
				}
				
				if(js.equipitem[3] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					speak.SetActive(true);
					speaktext.text = "ああ！そうそう\n先ほどから色々あさってたら\n[FFFD77]妙な本[FFFFFF]が出てきたんです…\n一度目を通してみてはどうです？";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[4] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					picturesprite_chara_face.spriteName = "chara_miwa03";
					speak.SetActive(true);
					speaktext.text = "鳥より猫の方が好きです\nでもあなたは猫っぽいですね\nタロウマル君は犬でルナールさんは狐\n私は…え？ヘビ？";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[5] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					picturesprite_chara_face.spriteName = "chara_miwa01";
					speak.SetActive(true);
					speaktext.text = "メイドじゃなくて\n冥土だったら興味ありますね\nぬふふふ…\n狭かったりしたら嫌ですけど";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[6] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					speak.SetActive(true);
					speaktext.text = "なんというか…変態さん？変といえば\nアナザーステージって知ってます？\n法則的にステージ分岐が存在するんです\nじっくり調べると条件が見つかるかと";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[7] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					speak.SetActive(true);
					speaktext.text = "忍者は私も好きですよ…\nなにかとオカルト要素が強いですしね\n暗闇に強いのもうらやましいです\n私は[FFFD77]暗所閉所恐怖症[FFFFFF]なので…";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
				
				if(js.equipitem[8] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_miwa00";
					speak.SetActive(true);
					speaktext.text = "鎧ですか…飾ってある甲冑って\n和物でも洋物でもどちらも\n動き出しそうで好きですよ";
					sc.animation.CrossFade("chara_miwa@speak", 0.3f);
				}
			}
			
			// With the default outfit, homare's line depends on whether the cassette has been
			// picked up (gameflag[0]).
			if(sc.name =="chara_homare"){
				BGMplay(0);
				chara_val =4;
				if(js.equipitem[0] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					speak.SetActive(true);
					
					if(js.gameflag[0] == true){
						charapic_face.SetActive(true);
						picturesprite_chara_face.spriteName = "chara_homare03";
						speaktext.text = "生徒会室の隠し通路？…ああ！\n生徒会長が何かそんなもの作ってたな\n暗くて狭くて何のために作ったのか…\nまさか仕事から逃げるために！？";
						sc.animation.CrossFade("chara_homare@speak", 0.3f);
					}else{
						speaktext.text = "おお…ミコ君戻ってきたのか\nどうだったね異世界は？\n[FFFD77]むこう側の生徒会室[FFFFFF]で何か\n気づいたことがあったりしたかね？";
						sc.animation.CrossFade("chara_homare@speak", 0.3f);
					}
				}
				
				if(js.equipitem[1] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare04";
					speak.SetActive(true);
					speaktext.text = "わかったわかった…\n確かに私は巫女さんが好きだ\nこれでいいかね";
					sc.animation.CrossFade("chara_miko@yareyare", 0.3f);
				}
				
				if(js.equipitem[2] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare03";
					speak.SetActive(true);
					speaktext.text = "随分と壊して回っているようだな\nやむを得んとはいえ…\nぐ…頭の頭痛が痛い";
					sc.animation.CrossFade("chara_miko@down01", 0.3f);
				}
				
				if(js.equipitem[3] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					speak.SetActive(true);
					speaktext.text = "生徒会長の妙な思いつきで\nこの部屋は妙なところがあったり\nするのだがそれを知ってるのは\nこの部屋に入れたものくらいだろうな";
					sc.animation.CrossFade("chara_homare@speak", 0.3f);
				}
				
				if(js.equipitem[4] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare03";
					speak.SetActive(true);
					speaktext.text = "その着ぐるみ…\n欲しかったら持って帰ってもらって結構だ\nまた生徒会長が調子に乗っても困るのでな";
					sc.animation.CrossFade("chara_miko@yareyare", 0.3f);
				}
				
				if(js.equipitem[5] == true){
					CHARASTOP();
					charapic.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					speak.SetActive(true);
					speaktext.text = "メイドか…女給といったところか\nそういうのが好きな人もいるんだろうな";
					sc.animation.CrossFade("chara_homare@speak", 0.3f);
				}
				
				if(js.equipitem[6] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare04";
					speak.SetActive(true);
					speaktext.text = "なッ…！破廉恥な！\nなんて恰好をしているんだ！";
					sc.animation.CrossFade("chara_homare@action01", 0.3f);
				}
				
				if(js.equipitem[7] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare01";
					speak.SetActive(true);
					speaktext.text = "む…[FFFD77]ネズミ[FFFFFF]が忍び込んでいるようだな！\nなんてな一度言ってみたかったのだ\n時代劇は実に素晴らしいものだ";
					sc.animation.CrossFade("chara_homare@speak", 0.3f);
				}
				
				if(js.equipitem[8] == true){
					CHARASTOP();
					charapic.SetActive(true);
					charapic_face.SetActive(true);
					picturesprite_chara.spriteName = "chara_homare00";
					picturesprite_chara_face.spriteName = "chara_homare01";
					speak.SetActive(true);
					speaktext.text = "ナイトか…私は好きだぞ？\n使い勝手が良くて強いしな\nああ…チェスのことだよ\n[FFFD77]駒の形[FFFFFF]も美しいしな…";
					sc.animation.CrossFade("chara_homare@speak", 0.3f);
				}
			}
			
		}
		
		
		// Runs on every frame that no click branch returned early. While equipitem[8] is true,
		// roomstop is hidden and the closing symbol clip plays; otherwise roomstop is shown and
		// the normal clip plays. Because CrossFade is called every frame, the clip that matches
		// the current outfit keeps being requested.
		if(js.equipitem[8] == true){
			roomstop.SetActive(false);
			simbol.animation.CrossFade("simbol_close", 0.3f);
		}else{
			roomstop.SetActive(true);
			simbol.animation.CrossFade("simbol", 0.3f);
		}
	}
	
	
	/// <summary>
	/// Returns the GameObject whose collider the mouse ray hits first, or null.
	/// </summary>
	public GameObject CLICK(){
		Ray ray   = new Ray();
		RaycastHit hit = new RaycastHit();
		// The ray starts at Camera.main, so the scene's main camera must be tagged MainCamera;
		// objects hit only through the UI cameras are not seen here.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only colliders within 100 world units of the camera count, so anything farther away acts
		// like a click on empty space.
		return Physics.Raycast(ray, out hit, 100) ?  hit.collider.gameObject : null;
	}
	
	/// <summary>
	/// Freezes player control while a message or panel is open. It disables the puniCon on
	/// UIcamera2, clears its flg, destroys its two spawned objects, shows the click blocker, hides
	/// the give-up, share and item-select icons, and returns the player to idle.
	/// </summary>
	public void CHARASTOP(){
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).enabled = false;
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).flg = false;
		// insObj and insObj2 are destroyed rather than hidden, so puniCon has to create them again
		// once SpeakFalse re-enables it.
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj);
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj2);
		clickstop.SetActive(true);
		giveup_icon.SetActive(false);
		twitter_icon.SetActive(false);
		itemselect.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@idel", 0.3f);
	}
	
	/// <summary>
	/// Declared as IEnumerator, so Unity runs it as a coroutine when something enters this trigger.
	/// Only an object named chara_miko goes on to the clear sequence.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "chara_miko"){
			// The fade tween starts first, the clear screen appears 0.6 s later, and the scene
			// loads 1.4 s after that, 2 s in all. CHARASTOP keeps input frozen during that time.
			ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			CHARASTOP();
			yield return new WaitForSeconds(0.6f);
			stageclear.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(1.4f);
			// Sets the stage09 flag to 1 before leaving, so the stage select screen sees it when
			// it loads.
			StageSaveFlag.stage09=1;	
			Application.LoadLevel("stageselect");
		}
	}
	
	
	/// <summary>
	/// Closes the message box and undoes CHARASTOP. It clears the text, removes the click blocker,
	/// re-enables puniCon, hides the three pictures and restores the icons. chara_val then picks
	/// which NPC returns to its resting clip; a value of 0 leaves every NPC as it is.
	/// </summary>
	public void SpeakFalse(){
		speaktext.text = string.Empty;
		clickstop.SetActive(false);
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).enabled = true;
		charapic.SetActive(false);
		charapic_face.SetActive(false);
		itempic.SetActive(false);
		speak.SetActive(false);
		itemselect.SetActive(true);
		giveup_icon.SetActive(true);
		twitter_icon.SetActive(true);
		
		mainchara.animation.CrossFade("chara_miko@idel", 0.3f);
		// runaru rests with the sit clip, while runaru2 (code 6) uses the idle clip.
		if(chara_val == 1){	chara_taromaru.animation.CrossFade("chara_taromaru@idel", 0.3f); }
		if(chara_val == 2){	chara_runaru.animation.CrossFade("chara_runaru@sit", 0.3f); }
		if(chara_val == 3){	chara_miwa.animation.CrossFade("chara_miwa@idel", 0.3f); }
		if(chara_val == 4){	chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); }
		if(chara_val == 5){	chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); }
		if(chara_val == 6){	chara_runaru2.animation.CrossFade("chara_runaru@idel", 0.3f); }
	}
	
	
	/// <summary>
	/// Advances the TV cassette scene by one step each call. Steps 1 to 8 each set sound, picture
	/// and text. A call after step 8 increments val but matches no branch, so nothing changes on
	/// screen.
	/// </summary>
	public void speaknext(){
		val ++;
		// Writes val + 1 to the console, so the logged number is one higher than the step that is
		// shown.
		print(val +1);
//////////////////////////////////
		if(val ==1){
			BGMplay(0);
			mainchara.animation.CrossFade("chara_miko@speak", 0.3f);
			speaktext.text = "これよ！";
		}
		if(val ==2){
			BGMplay(0);
			speaktext.text = "鏡の世界でカセットを抜き差してて\n思い出したんだけどいつからか\nゲーム機からカセットが消えてたのよ";
		}
		if(val ==3){
			BGMplay(0);
			itempic.SetActive(true);
			picturesprite_item.spriteName = "Check_caset";
			speaktext.text = "さっき拾ったこれ…\nこれがたぶん挿さってたものだと思うけど\n挿してみていいわよね";
		}
		// Step 4 shows the inserted cassette (gamecaset2); steps 5 and 7 show the TV picture again
		// with the screen text.
		if(val ==4){
			BGMplay(8);
			gamecaset2.SetActive(true);
			itempic.SetActive(false);
			speaktext.text = "…？\nなにも起こらない？\nあっ！何か文字が出てきたわ";
		}
		if(val ==5){
			itempic.SetActive(true);
			picturesprite_item.spriteName = "Check_TV";
			BGMplay(5);
			speaktext.text = "[FFFF00]「カギが戻されました\n\u3000最後の扉を開きます」";
		}
		if(val ==6){
			BGMplay(0);
			itempic.SetActive(false);
			speaktext.text = "ふーんこれがカギだったのね\n…にしても元々開いてたその扉を\n誰かがカギを抜いて\nわざと閉めてたってこと？";
		}
		if(val ==7){
			itempic.SetActive(true);
			picturesprite_item.spriteName = "Check_TV";
			BGMplay(5);
			speaktext.text = "[FFFF00]「さあ最後の扉の先へと進み\n\u3000この状況の謎を解き明かすことの\n\u3000できる力を手に入れてください」";
		}
		// Final step. It restores the frames swapped at the start, hides the clear-condition
		// blocker, swaps the lockers, removes the door and sets gameflag[1], so tv01 and taromaru
		// switch to their after-insertion lines.
		if(val ==8){
			BGMplay(0);
			itempic.SetActive(false);
			speaktext.text = "ここにきてなんかちょっと\n不安になってきたわ…\nでも脱出するために頑張らなきゃ…";
			flame03.SetActive(false);
			flame02.SetActive(true);
			next01off.SetActive(false);
			locker1.SetActive(false);
			locker2.SetActive(true);
			door.SetActive(false);
			js.gameflag[1] = true;
		}
	}
///////////////////////////////////////
	public void GiveupSel(){
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
	}
	
	/// <summary>
	/// Confirming give-up loads the stage select scene directly, without setting any save flag.
	/// </summary>
	public void GiveupOK(){
		BGMplay(0);
		Application.LoadLevel("stageselect");
	}
	
	/// <summary>
	/// Cancelling hides the panel and calls SpeakFalse, which restores control and icons the same
	/// way as closing a message.
	/// </summary>
	public void GiveupNG(){
		BGMplay(7);
		giveup.SetActive(false);
		SpeakFalse();
	}
	
	public void TWT(){
		Application.OpenURL("http://twitter.com/share?url=http://regebu-game.example/regebu_app.htm&text=" + WWW.EscapeURL("現在８面攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
///////////音楽関連//////////////////
	public void BGMplay(int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}
	
	/// <summary>
	/// Resets the NPC code and the speaknext step counter to 0; this class has no call to it, and
	/// Unity does not call a method with this name.
	/// </summary>
	public void Main () {
		chara_val =0;
		val =0;
	}
}
