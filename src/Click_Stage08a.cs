/*
 * Runs one stage: a mouse click on a scene object picks a short line of dialogue, two numbered
 * conversations move forward one step per call, and the end of the second one sets a shared flag
 * that changes what later clicks do. Update casts a ray through CLICK on each mouse press and
 * branches on the name of the object it hits. Most branches call CHARASTOP to freeze the player
 * character before the speech box opens, and SpeakFalse undoes that freeze. val drives speaknext,
 * val2 drives speaknext2, and js.gameflag[1] links the end of the second conversation to the
 * whiteboard and character clicks.
 */
using UnityEngine;
using System;
using System.Collections;
[System.Serializable]
public class Click_Stage08a : MonoBehaviour
{
    /// <summary>
    /// Position and Euler angles that OnTriggerEnter moves mainchara to while the screen is faded
    /// out.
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
    public GameObject flame04;
    public GameObject speak_end;
    /// <summary>
    /// Step counters for speaknext and speaknext2. Each call increments its counter first, so a
    /// counter of 0 shows step 1 on the next call.
    /// </summary>
    public int val = 0;
    public int val2 = 0;
    public GameObject chara_bucyo;
    public GameObject chara_homare;
    /// <summary>
    /// Set to 1 once chara_homare has been clicked, so that SpeakFalse also returns that character
    /// to its idle animation.
    /// </summary>
    public int chara_val = 0;
    public UISprite picturesprite_item;
    public UISprite picturesprite_chara;
    public GameObject itempic;
    public GameObject charapic;
    public GameObject clickstop;
    public GameObject mainchara;
    public GameObject face_col;
    // stageclear用
    public GameObject stageclear;
    public GameObject giveup;
    public GameObject giveup_icon;
    public GameObject twitter_icon;
    public GameObject fadein;
    public TweenAlpha ef2;

    public GameObject aa;
    /// <summary>
    /// Game_item taken from aa in Start. Its gameflag[1] becomes true only at step 10 of
    /// speaknext2.
    /// </summary>
    public Game_item js;

    public GameObject sc;

    public virtual void Start()
    {
        // Must run before any click handling, because Update reads js.gameflag[1].
        js = ((Game_item)aa.GetComponent(typeof(Game_item)));
        // Freezes player control and plays sound 0 so the stage opens with the goal text in the
        // speech box.
        CHARASTOP();
        BGMplay(0);
        speak.SetActive(true);
           speaktext.text="\n[FFFF00]ステージ08アナザー　クリア条件\n　「隠された謎を解け！」";
    }

    public virtual void Update()
    {
        // Turned on again every frame, so turning it off for Sel_col lasts only until the next
        // Update.
        UIcamera2.SetActive(true);
        if (Input.GetMouseButtonDown(0))
        {
            sc = CLICK();
            // A miss returns null from CLICK, and the implicit bool conversion of a Unity object
            // ends the click here.
            if (!sc) { return; }
            if (sc.name == "Sel_col") { UIcamera2.SetActive(false); }
            // Before the flag is set, clicking the whiteboard only shows a remark and returns.
            // After the second conversation sets gameflag[1], the same click opens speak_end
            // instead.
            if (sc.name == "bord_stu") { if (js.gameflag[1]) { CHARASTOP(); BGMplay(0); speak_end.SetActive(true); } else { CHARASTOP(); BGMplay(0); speak.SetActive(true); speaktext.text = "真っ白なホワイトボードや\nうちの部にもこういうの欲しいな"; return; } }
            if (sc.name == "obj_locker_stu") { CHARASTOP(); BGMplay(0); speak.SetActive(true); speaktext.text = "生徒会室のロッカーや"; }
            if (sc.name == "obj_kyatatu") { CHARASTOP(); BGMplay(0); speak.SetActive(true); speaktext.text = "脚立やな"; }
            if (sc.name == "poster01_stu") { CHARASTOP(); BGMplay(0); speak.SetActive(true); speaktext.text = "生徒会も色々大変やなー\nうちの部なんかチェックされたら\nまずい私物ばっかやろな…ってオカ研もか\n…だから部室が隔離されとるんか？"; }
            if (sc.name == "poster02_stu") { CHARASTOP(); BGMplay(0); speak.SetActive(true); speaktext.text = "カレンダーや\n文化祭が近いけど\nうちの部は何やろかなー"; }
            // Once the flag is set this gives a single line. Otherwise it restarts the first
            // conversation: it swaps flame02 for flame03 and sets val to 0, so the speaknext call
            // shows step 1.
            if (sc.name == "chara_homare") { chara_val = 1; BGMplay(0); if (js.gameflag[1]) { CHARASTOP(); charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; speak.SetActive(true); speaktext.text = "また妙なことが起こったのか\nホワイトボードの様子がおかしいな"; sc.animation.CrossFade("chara_homare@speak", 0.3f); } else { CHARASTOP(); speak.SetActive(true); flame03.SetActive(true); flame02.SetActive(false); val = 0; speaknext(); } }
            if (sc.name == "END") { CHARASTOP(); BGMplay(0); speak_end.SetActive(true); }
        }

    }

    /// <summary>
    /// Casts a ray from the main camera through the cursor, up to 100 units, and returns the
    /// GameObject of the first collider it hits, or null.
    /// </summary>
    public virtual GameObject CLICK()
    {
        Ray ray = new Ray();
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        return Physics.Raycast(ray, out hit, 100.0f) ? hit.collider.gameObject : null;
    }

    /// <summary>
    /// Freezes the player while a dialogue or panel is open. It disables the puniCon_bucyo
    /// component on UIcamera2, clears its flg, destroys its two insObj objects, turns on the
    /// clickstop object, hides the give-up and share icons and sets mainchara to idle. SpeakFalse
    /// reverses most of these steps.
    /// </summary>
    public virtual void CHARASTOP()
    {
        ((puniCon_bucyo)UIcamera2.GetComponent(typeof(puniCon_bucyo))).enabled = false;
        ((puniCon_bucyo)UIcamera2.GetComponent(typeof(puniCon_bucyo))).flg = false;
        GameObject.Destroy(((puniCon_bucyo)UIcamera2.GetComponent(typeof(puniCon_bucyo))).insObj);
        GameObject.Destroy(((puniCon_bucyo)UIcamera2.GetComponent(typeof(puniCon_bucyo))).insObj2);
        clickstop.SetActive(true);
        giveup_icon.SetActive(false);
        twitter_icon.SetActive(false);
        mainchara.animation.CrossFade("chara_bucyo@idel", 0.3f);
    }

    /// <summary>
    /// Unity runs this as a coroutine when a collider enters. Only the object named chara_bucyo
    /// starts the sequence. The sequence takes about 1.1 seconds: fade in, wait 0.5 s, warp, wait
    /// 0.1 s, fade back, wait 0.5 s, then show the hint text.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "chara_bucyo")
        {
            ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
            ef2.Play(true);
            fadein.SetActive(true);
            CHARASTOP();
            yield return new WaitForSeconds(0.5f);
            // The move happens while the fade covers the screen, so the jump to warp and turn is
            // not visible.
            mainchara.transform.position = warp;
            mainchara.transform.rotation = Quaternion.Euler(turn);
            yield return new WaitForSeconds(0.1f);
            ef2.Play(false);
            yield return new WaitForSeconds(0.5f);
            mainchara.animation.CrossFade("chara_bucyo@speak", 0.3f);
            fadein.SetActive(false);
            speak.SetActive(true);
            speaktext.text = "めんどくさいけど\n大人しく副会長さんの話を聞いとこか\nもし間違ったこと言うてたら\n[FFFD77]ちゃんと顔に向かって反論したらんとな";
        }
    }

    /// <summary>
    /// Closes the speech box and the portrait panels and gives control back. It re-enables
    /// puniCon_bucyo and hides clickstop, but it does not restore flg or the destroyed insObj
    /// objects.
    /// </summary>
    public virtual void SpeakFalse()
    {
        speaktext.text = string.Empty;
        clickstop.SetActive(false);
        ((puniCon_bucyo)UIcamera2.GetComponent(typeof(puniCon_bucyo))).enabled = true;
        charapic.SetActive(false);
        itempic.SetActive(false);
        speak.SetActive(false);
        giveup_icon.SetActive(true);
        twitter_icon.SetActive(true);
        mainchara.animation.CrossFade("chara_bucyo@idel", 0.3f);
        // chara_homare is set to idle only after it has been clicked (chara_val == 1).
        if (chara_val == 1) { chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); }
    }

    /// <summary>
    /// Stage-clear sequence. It hides every dialogue panel, fades in and freezes the player, waits
    /// 0.6 s, then shows stageclear and plays sound 6. After 1.4 s more it stores stage08Aend = 1
    /// and loads the stage select scene, 2.0 s after it started.
    /// </summary>
    public virtual IEnumerator END()
    {
        speak_end.SetActive(false);
        speak.SetActive(false);
        itempic.SetActive(false);
        charapic.SetActive(false);
        ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
        ef2.Play(true);
        fadein.SetActive(true);
        CHARASTOP();
        yield return new WaitForSeconds(0.6f);
        stageclear.SetActive(true);
        BGMplay(6);
        yield return new WaitForSeconds(1.4f);
        // The value is stored in a static field on StageSaveFlag just before the scene change.
        StageSaveFlag.stage08Aend = 1;
        Application.LoadLevel("stageselect");
    }

    /// <summary>
    /// Moves the first conversation forward one step per call. val is incremented first and the
    /// single matching branch sets the portrait, the animations and the text. For example, val 0
    /// becomes 1 and shows the first line.
    /// </summary>
    public virtual void speaknext()
    {
        val++;

        // Logs the value of val plus one on each step.
        print(val + 1);

        BGMplay(0);
        if (val == 1)
        {
            charapic.SetActive(true);
            picturesprite_chara.spriteName = "chara_homare00";
            chara_homare.animation.CrossFade("chara_homare@speak", 0.3f);
            chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f);
            speaktext.text = "来たかね…";
        }
        if (val == 2) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "来たでー\n生徒会室なんか入るの初めてやわ…\n副会長さんから呼び出しってのは\nなんか用か？説教は勘弁やで"; }
        if (val == 3) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "なに…ただ今回のことも込みで\n色々と確認しておきたいことがあってな\n問題なければ聞き流してくれれば\nそれで構わん"; }
        if (val == 4) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "そかそか\nまぁしゃあないわなー\nこういうときは部長の俺がちゃんとせなな"; }
        if (val == 5) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "ではさっそく始めるが\nまず君たちの[FFFD77]部活の部員は６人[FFFFFF]\nということで間違いないな？"; }
        if (val == 6) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "せやで…\n俺とタロウマル君にルナールさん\nミコちゃんミワさん副会長さんやな\n…まあ掛け持ちとかおるけどなー"; }
        // Steps 7, 9 and 16 change only the text, so the portrait and animations set by the step
        // before them stay as they are.
        if (val == 7) { speaktext.text = "[FFFD77]先月くらいに[FFFFFF]うちからルナールさんを\nオカ研に貸す代わりにオカ研のミワさんに\nうちに入ってもらっとるんや\n副会長さんは成り行きやな"; }
        if (val == 8) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "私は所属してるつもりはないのだが\nつい部員名簿を受理してしまったからな\nま…仕方あるまい…"; }
        if (val == 9) { speaktext.text = "ミコ君だが彼女は転校生だったな\nということは彼女が来るまでは\n[FFFD77]部員は５人[FFFFFF]だったわけだ"; }
        if (val == 10) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "そうなってまうかなー\nこの部ができたのは今年からやし\nそのせいかよく監視で顔だしにきた\n副会長さんの名前もこの前書き加えたんや"; }
        if (val == 11) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "ところで部として成立させるには\n掛け持ちでない正所属の人間が\n[FFFD77]年度初めの時点で最低でも３人[FFFFFF]\n必要なのは知っているかね？"; }
        if (val == 12) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "だから正所属はちゃんと今も３人おるやん\n俺にタロウマル君にミコ君に…\nあっ…"; }
        // face_col is shown only during this step and is hidden again at step 14.
        if (val == 13) { charapic.SetActive(true); face_col.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@action01", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "気づいたかね？…そう\nミコ君は転校生だから[FFFD77]彼女が来る前は\n正所属は２人[FFFFFF]ということになるのだ\n部として成立はできない！"; }
        if (val == 14) { charapic.SetActive(false); face_col.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "えっいや…それは…\nその…えぇ？"; }
        if (val == 15) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "悪いとは思うが\nこの異変が終わった後で君の部の今後を\n一度生徒会で考えなければならない…"; }
        if (val == 16) { speaktext.text = "君の部は人数が少ない割に\nゴタゴタしているからな…\nたぶん見落としてしまったのだろう"; }
        // The last step swaps flame03 back to flame02. A call with val above 17 matches no branch
        // and only logs and plays sound 0.
        if (val == 17) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); flame03.SetActive(false); flame02.SetActive(true); speaktext.text = "まいったなー…こりゃ\nなんかおかしなこと言ってる気がするわ\nそんとき頭どついたろか…？"; }
    }

    /// <summary>
    /// Moves the second conversation forward, in the same way as speaknext, using val2. Step 1
    /// swaps flame03 for flame04. Step 10 swaps flame04 for flame02 and sets js.gameflag[1], which
    /// changes the whiteboard and character clicks in Update.
    /// </summary>
    public virtual void speaknext2()
    {
        val2++;

        print(val2 + 1);

        BGMplay(0);
        if (val2 == 1) { charapic.SetActive(false); face_col.SetActive(false); flame03.SetActive(false); flame04.SetActive(true); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "それは違うで！？\n設立時の正所属部員はちゃんと３人おるで\n俺とタロウマル君とルナールさんや"; }
        if (val2 == 2) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "む？しかしルナール君は\nオカ研との掛け持ち部員だと\nさっき君も言ったではないか"; }
        if (val2 == 3) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "ルナールさんが掛け持ちになったんは\n先月くらいの話やで？\nオカ研と交換みたいな形で\n掛け持ちになったんやから"; }
        if (val2 == 4) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "ぐ…そ…そうか？\n先日オカ研は同好会であるという件で\n彼女らにここで話を聞いたから\n混乱してしまったのかもしれん…"; }
        if (val2 == 5) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "副会長さん…\nあんたうちの部を潰したいんか？"; }
        if (val2 == 6) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "そういう訳ではない…\n私とてあの部には生徒会と違う意味で\n居心地の良さは感じているのだ！\n世話は焼けるが"; }
        if (val2 == 7) { speaktext.text = "すまんな\n少し取り乱していたようだ\n君たちも守ってこその生徒会だな"; }
        if (val2 == 8) { charapic.SetActive(false); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "まあある意味副会長さんが\n一番常識人というか一般人やもんな\nしょうがないわ"; }
        if (val2 == 9) { charapic.SetActive(true); picturesprite_chara.spriteName = "chara_homare00"; chara_homare.animation.CrossFade("chara_homare@speak", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@idel", 0.3f); speaktext.text = "すまん…"; }
        if (val2 == 10) { charapic.SetActive(false); flame04.SetActive(false); flame02.SetActive(true); chara_homare.animation.CrossFade("chara_homare@idel", 0.3f); chara_bucyo.animation.CrossFade("chara_bucyo@speak", 0.3f); speaktext.text = "…ん？\nなんや？ホワイトボードに何か…文字が？"; js.gameflag[1] = true; }
    }

    /// <summary>
    /// Opens the give-up panel and freezes the player. GiveupOK or GiveupNG then closes it.
    /// </summary>
    public virtual void GiveupSel()
    {
        BGMplay(0);
        giveup.SetActive(true);
        CHARASTOP();
    }

    /// <summary>
    /// Leaves the stage for stage select without setting stage08Aend.
    /// </summary>
    public virtual void GiveupOK()
    {
        BGMplay(0);
        Application.LoadLevel("stageselect");
    }

    /// <summary>
    /// Closes the give-up panel and, through SpeakFalse, hands control back to the player.
    /// </summary>
    public virtual void GiveupNG()
    {
        BGMplay(7);
        giveup.SetActive(false);
        SpeakFalse();
    }

    public virtual void TWT()
    {
        Application.OpenURL("http://twitter.com/share?url=http://studio.example/regebu_app.htm&text=" + WWW.EscapeURL("現在８面アナザー攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
    }

    /// <summary>
    /// Restarts audioSource with clip BGMno from the BGM array on every call, so each click or
    /// dialogue step replays the sound from the start.
    /// </summary>
    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }

    /// <summary>
    /// Zeroes both conversation counters and chara_val, so each conversation starts again from step
    /// 1.
    /// </summary>
    public virtual void Main()
    {
        val = 0;
        val2 = 0;
        chara_val = 0;
    }

}
