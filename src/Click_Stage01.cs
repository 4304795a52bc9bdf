/*
 * Runs one stage scene. Each mouse click casts a ray into the scene, and Update acts on the name
 * of the object it hits: it shows a dialogue panel, plays a clip and an animation, and updates the
 * item, equipitem and gameflag arrays on the shared Game_item component. CHARASTOP locks movement
 * and hides the HUD before each dialogue, and the SpeakFalse button undoes this. Update also opens
 * or closes the exit each frame, based on equipitem[1]. When the character named chara_miko
 * touches this object's trigger, the scene fades out, saves a stage flag and loads the stage
 * select scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Click_Stage01 : MonoBehaviour
{

/// <summary>
/// BGMplay picks a clip from this array by index, and the length serialized in the inspector
/// replaces the six slots given here.
/// </summary>
public AudioClip[] BGM = new AudioClip[6];

public AudioSource audioSource;

public UILabel speaktext;

public GameObject speak;

public GameObject flame;

public GameObject flame_tuto1;

public GameObject flame_tuto2;

public GameObject flame_tuto3;

public GameObject UIcamera;

public GameObject UIcamera2;

public GameObject chara_taromaru;

public GameObject chara_runaru;

public GameObject chara_bucyo;

/// <summary>
/// Holds the last character clicked: 1, 2 or 3, or 0 for none. SpeakFalse uses it to return that
/// character to its resting animation.
/// </summary>
public int chara_val;

public UISprite picturesprite_memo;

public UISprite picturesprite_item;

public UISprite picturesprite_chara;

public UISprite picturesprite_chara_face;

public GameObject memopic;

public GameObject itempic;

public GameObject charapic;

public GameObject charapic_face;

public GameObject clickstop;

public GameObject mainchara;

public GameObject itemselect;

public GameObject next01off;

public GameObject stageclear;

public GameObject anotheropen;

public GameObject simbol;

public GameObject giveup;

public GameObject giveup_icon;

public GameObject twitter_icon;

public GameObject fadein;
 
public TweenAlpha ef2;

public GameObject aa;
/// <summary>
/// Filled in Start from the Game_item component on aa. Its arrays hold the stage progress that
/// Update reads on every click and every frame.
/// </summary>
public Game_item  js;


/// <summary>
/// Holds the object hit by the latest click, or null when the ray hits nothing.
/// </summary>
public GameObject  sc ;

//タッチしたオブジェクトのゲームオブジェクトを得る関数
public virtual GameObject CLICK (){
		//スクリーン座標をワールド座標に変換し、
		//その上でマウスポインタの位置からRayを飛ばしてコライダにヒットさせる
		//ヒットした場合にそのオブジェクトを返す
		var ray = new Ray();
		var hit = new RaycastHit();
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only colliders within 100 units of the camera along the ray count, and the first one hit
		// is returned.
		return Physics.Raycast(ray, out hit, 100) ? hit.collider.gameObject : null;
}

public virtual void Start (){
		// This must resolve before the first Update, because every click branch and the exit check
		// read js.
		js = aa.GetComponent(typeof(Game_item)) as Game_item;
		// The stage opens on the first tutorial page with movement locked, so the player has to go
		// through the tutorial buttons first.
		CHARASTOP();
		BGMplay(0);
		flame.SetActive(false);
		flame_tuto1.SetActive(true);
		speak.SetActive(true);
		speaktext.text = "\n[FFFF00]ステージ01　クリア条件\n「巫女服を探し身に着けて部屋を出よう」";
}

public virtual void Update (){
		// This is switched back on every frame, so a click on Sel_col turns it off only for the
		// rest of that frame.
		UIcamera2.SetActive(true);

        if (Input.GetMouseButtonDown(0))
        {//入力判定（タッチ＆クリック）
            sc = CLICK();
            // A click that hits nothing returns here, which also skips the exit check at the end
            // of Update for that frame.
            if (!sc) return;
			//タッチまたはクリックした
            if (sc.name == "Sel_col")
            {//オブジェクト名が一致
				UIcamera2.SetActive(false);
            }

            if (sc.name == "obj_box")
            {
                // The box gives the costume only once. After item[0] is set, clicks on it return
                // at once and do nothing.
                if (js.item[0]) return;
				CHARASTOP();
                flame.SetActive(false);
                flame_tuto3.SetActive(true);
                itempic.SetActive(true);
                picturesprite_item.spriteName = "Get_icon01";
				speak.SetActive(true);
				BGMplay(2);
				speaktext.text = "　\n[FFFF00]　　巫女服を手に入れた！\n[FFFFFF]　先輩の私物だけど少し貸してもらおう";
                // The chara_runaru dialogue switches on this flag, so talking to her before and
                // after opening the box gives different hints.
                js.item[0] = true;
                sc.animation.CrossFade("box@open",0.3f);
                return;
            }

            if (sc.name == "tv01")
            {
				CHARASTOP();
				BGMplay(0);
                itempic.SetActive(true);
                picturesprite_item.spriteName = "Check_TV";
                speak.SetActive(true);
                speaktext.text = "今回の異変の原因だと思われる\nカセットゲーム機とアナログテレビね\n随分古いものだし呪われてても\nおかしくはないのかも…";
                return;
			}

            if (sc.name == "window01")
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "窓から出られるかもって思ったけど\nそう甘くはないみたいね\nがっちりしまってるし\nなんか壊れない気がする";
                return;
			}

            if (sc.name == "book01")
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "本があるわね";
                return;
			}

            if (sc.name == "bookstand01")
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "うちの部の本棚ね…\n特に変わったことはないわ";
                return;
			}

            if (sc.name == "poster01")
            {
				CHARASTOP();
				BGMplay(0);
				speak.SetActive(true);
				speaktext.text = "イベントか何かのポスターね\nそういえばルナール先輩が巫女に\nなるとか言ってたっけ";
                return;
			}

			//キャラクリック


            if (sc.name == "chara_taromaru")
            {

				BGMplay(0);
				chara_val = 1;

                // The equipitem[0] and equipitem[1] checks are separate ifs. If both are true in
                // the same click, the second dialogue overwrites the first.
                if (js.equipitem[0])
				{
                    // gameflag[0..3] form a chain that moves one step per click. With no flag set,
                    // the else branch sets gameflag[0]. The next clicks move it 0→1→2→3, so the
                    // fourth click sets stage02A and starts ANOTHER. From then on gameflag[3]
                    // stays set and only repeats the hint.
                    if (js.gameflag[0])
                    {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						speak.SetActive(true);
						speaktext.text = "頑張ってるね…ミコちゃん\n僕にもなにかできたらいいんだけど…";
                        js.gameflag[0] = false;
                        js.gameflag[1] = true;
                        sc.animation.CrossFade("chara_taromaru@sit2",0.3f);
                    }
					else if(js.gameflag[1])
                    {
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						picturesprite_chara_face.spriteName = "chara_taromaru03";
						speak.SetActive(true);
						speaktext.text = "うう…";
                        js.gameflag[1] = false;
                        js.gameflag[2] = true;
                        sc.animation.CrossFade("chara_taromaru@sit3",0.3f);
                    }

					else if(js.gameflag[2])
                    {
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						picturesprite_chara_face.spriteName = "chara_taromaru02";
						speak.SetActive(true);
						speaktext.text = "やっぱり僕も手伝うよ\nミコちゃんみたいな力はないけど\n僕なりに何か調べてみるよ！";
						// The hidden stage unlock is stored in the static StageSaveFlag, while
						// ANOTHER shows the unlock notice.
						StageSaveFlag.stage02A = 1;
						StartCoroutine(ANOTHER());
                        js.gameflag[2] = false;
                        js.gameflag[3] = true;
                        sc.animation.CrossFade("chara_taromaru@sit2",0.3f);
                    }
										
					else if(js.gameflag[3])
                    {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						speak.SetActive(true);
						speaktext.text = "クリア条件以外の隠し条件を\nクリアすると別のステージが出たりする\nことがあるみたい…何言ってんだろ僕\nこういうのメタ発言っていうんだよね";
                        sc.animation.CrossFade("chara_taromaru@sit2",0.3f);
                    }

                    else
                    {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						speak.SetActive(true);
						speaktext.text = "どうやらミコちゃんの装備次第で\n同じものでも反応が変わったり\n調べられるようになる所があるみたいだよ\n少なくとも[FFFD77]人のセリフは変わる[FFFFFF]はずだよ";
                        js.gameflag[0] = true;
                        sc.animation.CrossFade("chara_taromaru@sit2",0.3f);
                    }
                }

               if (js.equipitem[1])
				{
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);
						picturesprite_chara.spriteName = "chara_taromaru00";
						picturesprite_chara_face.spriteName = "chara_taromaru01";
						speak.SetActive(true);
						speaktext.text = "わぁ巫女さんだね！\n巫女服といえば奇々で怪界なゲーム！\nあれはカセットじゃなくてフロッピー\nだったんだ…もう見かけない媒体だよね";
                        sc.animation.CrossFade("chara_taromaru@sit2",0.3f);
                }
            }
            if (sc.name == "chara_runaru")
            {
				BGMplay(0);
				chara_val = 2;
                if (js.equipitem[0])
                {

                        // This tests item[0], whether the box was opened, and not what is
                        // equipped.
                        if (js.item[0])
                        {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_runaru00";
						speak.SetActive(true);
						speaktext.text = "服は手に入れられたみたいだね…\nそういえば[FFFD77]タロウマル君[FFFFFF]がミコちゃんに\n何か伝えたがってるみたいだよ…\n何度も話しかけてみてもいいかもね";
                        sc.animation.CrossFade("chara_runaru@sit2",0.3f);
                        }
                        else
                        {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_runaru00";
						speak.SetActive(true);
						speaktext.text = "巫女服だけど私が着るつもりだった\nものが[FFFD77]段ボールの中[FFFFFF]に入れてあったはず\nちょっと調べてみてね\nサイズは大丈夫だと思うけど…";
                        sc.animation.CrossFade("chara_runaru@sit2",0.3f);
				}
                    
                }
                if (js.equipitem[1])
                {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_runaru00";
						speak.SetActive(true);
						speaktext.text = "見つけたみたいだね…もう着てるし…\n私の衣装なんだけど使ってくれていいよ\nふふ…むしろ嬉しいよ\nこんな状況でも無いと着てくれないもんね";
                        sc.animation.CrossFade("chara_runaru@sit2",0.3f);
                }

            }

            if (sc.name == "chara_bucyo")
            {

				BGMplay(0);
				chara_val = 3;
                if (js.equipitem[0])
                {
						CHARASTOP();
						charapic.SetActive(true);
						picturesprite_chara.spriteName = "chara_bucyo00";
						speak.SetActive(true);
						speaktext.text = "なんや妙なことになってもうたなー\nせやかてなんとかここから脱出せんとな\nなんか手に入れたら[FFFD77]それ着て俺に話して[FFFFFF]や\n多少のアドバイスはできるかもしれへん";
                        sc.animation.CrossFade("chara_bucyo@speak",0.3f);
                }
                if (js.equipitem[1])
                {
						CHARASTOP();
						charapic.SetActive(true);
						charapic_face.SetActive(true);
						picturesprite_chara.spriteName = "chara_bucyo00";
						picturesprite_chara_face.spriteName = "chara_bucyo03";
						speak.SetActive(true);
						speaktext.text = "うーん…「巫女服」か\nまあ普通に考えればお祓いできるとか\n何か聖なる力が働くとかそんなんやろか…\nようわからんなーごめんな";
                        sc.animation.CrossFade("chara_bucyo@speak",0.3f);
                }
            }

        }
        //	全コスプレが集まったら出口が開く

        if (js.equipitem[1])
        {
            // With the costume equipped the exit blocker is hidden and the symbol plays its
            // closing clip. Otherwise both are restored. The cross-fade is sent again on every
            // frame that reaches this point.
            next01off.SetActive(false);
            simbol.animation.CrossFade("simbol_close",0.3f);
        }
        else
        {
            next01off.SetActive(true);
            simbol.animation.CrossFade("simbol",0.3f);
        }

}	

/// <summary>
/// Locks the player before a dialogue or the stage end. It disables the puniCon movement component,
/// clears its flg, destroys its two spawned objects, shows the clickstop blocker, hides the HUD
/// buttons and sets the main character to idle.
/// </summary>
public virtual void CHARASTOP (){
		((puniCon)UIcamera2.GetComponent(typeof(puniCon))).enabled = false;
	    ((puniCon)UIcamera2.GetComponent(typeof(puniCon))).flg = false;
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj);
		Destroy(((puniCon)UIcamera2.GetComponent(typeof(puniCon))).insObj2);
        clickstop.SetActive(true);
        itemselect.SetActive(false);
        giveup_icon.SetActive(false);
        twitter_icon.SetActive(false);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);
}

//ゲームオブジェクトがトリガーに触れるたびに呼ばれる

public virtual IEnumerator OnTriggerEnter (Collider other){
// Unity runs an IEnumerator OnTriggerEnter as a coroutine. Only an object named chara_miko ends
// the stage: the fade starts, the clear banner shows after 0.6 s, and after 1.4 s more (2 s in
// all) stage02 is saved and the stage select scene loads.
if (other.gameObject.name == 
"chara_miko")
{
				ef2 =  (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
				ef2.Play(true);
				fadein.SetActive(true);
				CHARASTOP();
        	yield return new WaitForSeconds(0.6f);
				stageclear.SetActive(true);
				BGMplay(6);
        	yield return new WaitForSeconds(1.4f);
				StageSaveFlag.stage02 = 1;
				Application.LoadLevel("stageselect");
}}

/// <summary>
/// Plays clip 5 and shows the unlock notice for three seconds, then hides it. It is started from
/// the chara_taromaru chain.
/// </summary>
public virtual IEnumerator ANOTHER (){
		BGMplay(5);
		anotheropen.SetActive(true);
        yield return new WaitForSeconds(3);
		anotheropen.SetActive(false);
}

/// <summary>
/// The tutorial buttons run in order: Start shows page 1, TUTO1 moves to page 2 and TUTO2 brings
/// back the normal frame. TUTO3 instead follows the box pickup and closes its item picture.
/// </summary>
public virtual void TUTO1 (){
		BGMplay(0);
		flame_tuto2.SetActive(true);
		flame_tuto1.SetActive(false);
		memopic.SetActive(true);
		picturesprite_memo.spriteName = "tutorial_01";
		speaktext.text = "\n[FFFF00]　キャラ移動の操作説明になります";
}

public virtual void TUTO2 (){
		BGMplay(0);
		flame.SetActive(true);
		flame_tuto2.SetActive(false);
		memopic.SetActive(true);
		picturesprite_memo.spriteName = "tutorial_02";
		speaktext.text = "\n[FFFF00]　続いて調べる方法についての説明です";
}

public virtual void TUTO3 (){
		BGMplay(0);
		itempic.SetActive(false);
		flame.SetActive(true);
		flame_tuto3.SetActive(false);
		memopic.SetActive(true);
		picturesprite_memo.spriteName = "tutorial_03";
		speaktext.text = "\n[FFFF00]　手に入れた衣装についての説明です";
}

//ボタン

public virtual void SpeakFalse (){
		// Closes any dialogue and undoes CHARASTOP: it re-enables puniCon and shows the HUD again.
		// puniCon's flg is left as CHARASTOP set it.
		speaktext.text = string.Empty;
		clickstop.SetActive(false);
		(((puniCon)UIcamera2.GetComponent(typeof(puniCon)))).enabled = true;
		charapic.SetActive(false);
		charapic_face.SetActive(false);
		itempic.SetActive(false);
		memopic.SetActive(false);
		speak.SetActive(false);
		itemselect.SetActive(true);
		giveup_icon.SetActive(true);
        twitter_icon.SetActive(true);
		mainchara.animation.CrossFade("chara_miko@idel",0.3f);

		// chara_val is not reset here, so closing a later dialogue such as the TV one sends the
		// last clicked character to its resting animation again.
		if (chara_val == 1)
        chara_taromaru.animation.CrossFade("chara_taromaru@sit",0.3f);
		if (chara_val == 2)
        chara_runaru.animation.CrossFade("chara_runaru@sit",0.3f);
		if (chara_val == 3)
        chara_bucyo.animation.CrossFade("chara_bucyo@idel",0.3f);
}

/// <summary>
/// Opens the give-up confirmation with control locked. GiveupOK leaves the stage and GiveupNG
/// closes the confirmation.
/// </summary>
public virtual void GiveupSel (){
		BGMplay(0);
		giveup.SetActive(true);
		CHARASTOP();
}

public virtual void GiveupOK (){
		BGMplay(0);
		// Leaves for stage select without setting any StageSaveFlag value.
		Application.LoadLevel("stageselect");
}

public virtual void GiveupNG (){
		BGMplay(7);
		giveup.SetActive(false);
		// SpeakFalse is what gives control back after the confirmation closes.
		SpeakFalse();
}

public virtual void TWT (){

			string tweet = "現在１面攻略中！"  + " "+ "コスプレ系脱出ゲーム「れげぶ！」";

			// The message is URL-escaped before being appended as the text parameter of the share
			// link, which then opens through Application.OpenURL.
			string url = "http://twitter.com/share?url=http://gamestudio.example/regebu_app.htm&text="+WWW.EscapeURL(tweet);
			
			Application.OpenURL(url);	
}

public virtual void BGMplay (int BGMno){
            // All music and effects go through this single AudioSource, so each call restarts from
            // the start of the new clip and cuts off whatever was playing.
            audioSource.clip = BGM[BGMno];
            audioSource.Play();
}

public virtual void Main (){
        // Sets chara_val back to 0, the value meaning no character.
        chara_val = 0;
}
}
