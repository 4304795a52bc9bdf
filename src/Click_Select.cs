/*
 * Drives the stage-select screen. Start copies the stage progress flags from StageSaveFlag into
 * PlayerPrefs and turns on the icon for each unlocked stage, while Update keeps the sound icon
 * matched to StageSaveFlag.soundONOFF, which SoundONOFF toggles. Stage, hint and quit buttons do
 * not act at once: each opens the shared stagemessage panel, plays clip 0, writes a caption into
 * stagetext and records a numeric code in stagearea. Select_OK then turns that code into a scene
 * load or a quit, and Select_NO plays clip 1 and closes the panel. A button must therefore run
 * before Select_OK so that the right code is present.
 */
using System;
using UnityEngine;

[Serializable]
public class Click_Select : MonoBehaviour
{
    /// <summary>
    /// Clip slots for BGMplay; three are allocated, and this class uses slot 0 for choosing and
    /// slot 1 for cancelling.
    /// </summary>
    public AudioClip[] BGM;
    public AudioSource audioSource;
    public GameObject stagemessage;
    public UILabel stagetext;
    /// <summary>
    /// Pending choice code, set by the buttons and read by Select_OK. For example, 5 means quit,
    /// 999 means the hint scene, and other codes choose a stage scene.
    /// </summary>
    public int stagearea;
    /// <summary>
    /// Sound toggle parts: the sprite shows the current state, BGMONOFF is the music source that
    /// gets muted and stopped, and BGMBASE is the object disabled along with it.
    /// </summary>
    public UISprite BGMicon_onoff;
    public AudioSource BGMONOFF;
    public GameObject BGMBASE;
    public GameObject ssicon_02;
    public GameObject stageicon_01;
    public GameObject stageicon_02;
    public GameObject stageicon_02a;
    public GameObject stageicon_02end;
    public GameObject stageicon_03;
    public GameObject stageicon_04;
    public GameObject stageicon_04a;
    public GameObject stageicon_04end;
    public GameObject stageicon_05;
    public GameObject stageicon_06;
    public GameObject stageicon_06a;
    public GameObject stageicon_06end;
    public GameObject stageicon_07;
    public GameObject stageicon_07end;
    public GameObject stageicon_08;
    public GameObject stageicon_08badend;
    public GameObject stageicon_08a;
    public GameObject stageicon_08end;
    public GameObject stageicon_09;
    public GameObject stageicon_10;
    public GameObject stageicon_10a;
    public GameObject stageicon_10end;
    public GameObject stageicon_10aend;
    public GameObject stageicon_EX;
    public GameObject stageicon_ifSS;
    public GameObject stageicon_04if;
    public GameObject stageicon_05if;
    public GameObject stageicon_06if;
    public GameObject stageicon_EX2;

    public Click_Select()
    {
        BGM = new AudioClip[3];
    }

    /// <summary>
    /// Runs once on scene entry, so PlayerPrefs receives the progress reached so far each time the
    /// player returns here. Icons reflect the flags at that moment; flag changes made while this
    /// screen is open are not shown until it loads again.
    /// </summary>
    public virtual void Start()
    {
        // Writes twenty-six progress flags under fixed string keys; any code that reads them back
        // must use identical keys, including the full-width characters and brackets.
        PlayerPrefs.SetInt("「ステージ１フラグ」", StageSaveFlag.stage01);
        PlayerPrefs.SetInt("「ステージ２フラグ」", StageSaveFlag.stage02);
        PlayerPrefs.SetInt("「ステージ２Ａフラグ」", StageSaveFlag.stage02A);
        PlayerPrefs.SetInt("「ステージ２Ａクリアフラグ」", StageSaveFlag.stage02Aend);
        PlayerPrefs.SetInt("「ステージ３フラグ」", StageSaveFlag.stage03);
        PlayerPrefs.SetInt("「ステージ４フラグ」", StageSaveFlag.stage04);
        PlayerPrefs.SetInt("「ステージ４Ａフラグ」", StageSaveFlag.stage04A);
        PlayerPrefs.SetInt("「ステージ４Ａクリアフラグ」", StageSaveFlag.stage04Aend);
        PlayerPrefs.SetInt("「ステージ５フラグ」", StageSaveFlag.stage05);
        PlayerPrefs.SetInt("「ステージ６フラグ」", StageSaveFlag.stage06);
        PlayerPrefs.SetInt("「ステージ６Ａフラグ」", StageSaveFlag.stage06A);
        PlayerPrefs.SetInt("「ステージ６Ａクリアフラグ」", StageSaveFlag.stage06Aend);
        PlayerPrefs.SetInt("「ステージ７フラグ」", StageSaveFlag.stage07);
        PlayerPrefs.SetInt("「ステージ７クリアフラグ」", StageSaveFlag.stage07end);
        PlayerPrefs.SetInt("「ステージ８フラグ」", StageSaveFlag.stage08);
        PlayerPrefs.SetInt("「ステージ８クリアフラグ」", StageSaveFlag.stage08end);
        PlayerPrefs.SetInt("「ステージ８Ａフラグ」", StageSaveFlag.stage08A);
        PlayerPrefs.SetInt("「ステージ８Ａクリアフラグ」", StageSaveFlag.stage08Aend);
        PlayerPrefs.SetInt("「ステージ９フラグ」", StageSaveFlag.stage09);
        PlayerPrefs.SetInt("「ステージ１０フラグ」", StageSaveFlag.stage10);
        PlayerPrefs.SetInt("「ステージ１０Ａフラグ」", StageSaveFlag.stage10A);
        PlayerPrefs.SetInt("「ステージ１０クリアフラグ」", StageSaveFlag.stage10end);
        PlayerPrefs.SetInt("「ステージ１０Ａクリアフラグ」", StageSaveFlag.stage10Aend);
        PlayerPrefs.SetInt("「ステージ４IFフラグ」", StageSaveFlag.stage04if);
        PlayerPrefs.SetInt("「ステージ５IFフラグ」", StageSaveFlag.stage05if);
        PlayerPrefs.SetInt("「ステージ６IFフラグ」", StageSaveFlag.stage06if);
        // Each icon follows one flag equal to 1, and unset flags leave icons in their scene state;
        // the EX pair below is the only check that combines flags.
        if (StageSaveFlag.stage02 == 1)
            stageicon_02.SetActive(true);
        if (StageSaveFlag.stage02A == 1)
            stageicon_02a.SetActive(true);
        if (StageSaveFlag.stage02Aend == 1)
            stageicon_02end.SetActive(true);
        // stage03 unlocks two icons at once: its own and the short-scenario icon ssicon_02.
        if (StageSaveFlag.stage03 == 1)
        {
            stageicon_03.SetActive(true);
            ssicon_02.SetActive(true);
        }

        if (StageSaveFlag.stage04 == 1)
            stageicon_04.SetActive(true);
        if (StageSaveFlag.stage04A == 1)
            stageicon_04a.SetActive(true);
        if (StageSaveFlag.stage04Aend == 1)
            stageicon_04end.SetActive(true);
        if (StageSaveFlag.stage05 == 1)
            stageicon_05.SetActive(true);
        if (StageSaveFlag.stage06 == 1)
            stageicon_06.SetActive(true);
        if (StageSaveFlag.stage06A == 1)
            stageicon_06a.SetActive(true);
        if (StageSaveFlag.stage06Aend == 1)
            stageicon_06end.SetActive(true);
        if (StageSaveFlag.stage07 == 1)
            stageicon_07.SetActive(true);
        if (StageSaveFlag.stage07end == 1)
            stageicon_07end.SetActive(true);
        if (StageSaveFlag.stage08 == 1)
            stageicon_08.SetActive(true);
        // stage08end enables the icon named badend, while stage08Aend enables stageicon_08end.
        if (StageSaveFlag.stage08end == 1)
            stageicon_08badend.SetActive(true);
        if (StageSaveFlag.stage08A == 1)
            stageicon_08a.SetActive(true);
        if (StageSaveFlag.stage08Aend == 1)
            stageicon_08end.SetActive(true);
        if (StageSaveFlag.stage09 == 1)
            stageicon_09.SetActive(true);
        if (StageSaveFlag.stage10 == 1)
            stageicon_10.SetActive(true);
        if (StageSaveFlag.stage10A == 1)
            stageicon_10a.SetActive(true);
        if (StageSaveFlag.stage10end == 1)
            stageicon_10end.SetActive(true);
        if (StageSaveFlag.stage10Aend == 1)
            stageicon_10aend.SetActive(true);
        // Both extra-stage icons need all four end flags at 1. For example, stage10end, stage08end
        // and stage07end at 1 with stage10Aend at 0 leaves them off.
        if (StageSaveFlag.stage10Aend == 1 && StageSaveFlag.stage10end == 1 && StageSaveFlag.stage08end == 1 && StageSaveFlag.stage07end == 1)
        {
            stageicon_EX.SetActive(true);
            stageicon_EX2.SetActive(true);
        }

        // The ifSS icon shares stage10end with stageicon_10end, so both appear together.
        if (StageSaveFlag.stage10end == 1)
            stageicon_ifSS.SetActive(true);
        if (StageSaveFlag.stage04if == 1)
            stageicon_04if.SetActive(true);
        if (StageSaveFlag.stage05if == 1)
            stageicon_05if.SetActive(true);
        if (StageSaveFlag.stage06if == 1)
            stageicon_06if.SetActive(true);
    }

    /// <summary>
    /// Rewrites the sprite name every frame from soundONOFF, so a change to the flag from anywhere
    /// shows within one frame; values other than 0 or 1 keep the last sprite.
    /// </summary>
    public virtual void Update()
    {
        if (StageSaveFlag.soundONOFF == 0)
            BGMicon_onoff.spriteName = "startmenu_06";
        if (StageSaveFlag.soundONOFF == 1)
            BGMicon_onoff.spriteName = "startmenu_06-";
    }

    /// <summary>
    /// Uses the same confirmation panel as the stages; code 5 makes Select_OK call
    /// Application.Quit, which has no effect inside the editor.
    /// </summary>
    public virtual void Shutdown()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "　ゲームを終了しますか？";
        stagearea = 5;
    }

    /// <summary>
    /// Toggles between 0 and 1. Only an exact 0 counts as on, so any other stored value is treated
    /// as off and switched to 0 (on).
    /// </summary>
    public virtual void SoundONOFF()
    {
        if (StageSaveFlag.soundONOFF == 0)
        {
            StageSaveFlag.soundONOFF = 1;
            BGMONOFF.mute = true;
            BGMONOFF.Stop();
            // Mirrors the steps BGMBOX.Start takes for flag 1: mute, stop, then deactivate.
            BGMBASE.SetActive(false);
            BGMicon_onoff.spriteName = "startmenu_06-";
            print("off");
        }
        else
        {
            BGMBASE.SetActive(true);
            StageSaveFlag.soundONOFF = 0;
            BGMONOFF.mute = false;
            BGMONOFF.Play();
            BGMicon_onoff.spriteName = "startmenu_06";
            print("on");
        }
    }

    /// <summary>
    /// Unlike the stage buttons, this loads the Archive scene immediately, with no confirmation
    /// step.
    /// </summary>
    public virtual void Archive()
    {
        BGMplay(0);
        Application.LoadLevel("Archive");
    }

    /// <summary>
    /// The hint corner also goes through confirmation; code 999 is routed to the Hint scene by
    /// Select_OK.
    /// </summary>
    public virtual void Stage_hint()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "※ヒントコーナーになります\n　行き詰った時のみお使い下さい";
        stagearea = 999;
    }

    /// <summary>
    /// Pattern for every stage button below: show the panel, play clip 0, set the caption and store
    /// a code. Nothing loads until Select_OK runs.
    /// </summary>
    public virtual void Stage_00()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "オープニング\n   「脱出するぞ！」";
        stagearea = 0;
    }

    /// <summary>
    /// Main stages use multiples of ten; here 10 maps to the scene Stage_01.
    /// </summary>
    public virtual void Stage_01()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ01\n   「調べて見つけて身に着けて」";
        stagearea = 10;
    }

    public virtual void Stage_02()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ02\n   「部屋の外へ」";
        stagearea = 20;
    }

    /// <summary>
    /// Short-scenario codes end in 2 or 3 next to their stage's code; here 22 makes Select_OK load
    /// scene SS_01.
    /// </summary>
    public virtual void SS_02()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートシナリオ\n   「巻き込まれた人たち」";
        stagearea = 22;
    }

    /// <summary>
    /// Another-route stages add 1 to the main code: 21 loads Stage_02a.
    /// </summary>
    public virtual void Stage_02a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ02アナザー\n   「もう一つの視点」";
        stagearea = 21;
    }

    /// <summary>
    /// 23 loads SS_02; the SS04a, SS06a and SS08a buttons follow with 43, 63 and 83.
    /// </summary>
    public virtual void Stage_SS02a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートシナリオ\n   「パス１：サルベージ」";
        stagearea = 23;
    }

    public virtual void Stage_03()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ03\n   「オカルト研究同好会」";
        stagearea = 30;
    }

    public virtual void Stage_04()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ04\n   「行きつ戻りつ廊下」";
        stagearea = 40;
    }

    public virtual void Stage_04a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ04アナザー\n   「後片付けをする者」";
        stagearea = 41;
    }

    public virtual void Stage_SS04a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートシナリオ\n   「パス２：メモリアル」";
        stagearea = 43;
    }

    public virtual void Stage_05()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ05\n   「閉ざされた教室」";
        stagearea = 50;
    }

    public virtual void Stage_06()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ06\n   「登場人物を巡る」";
        stagearea = 60;
    }

    public virtual void Stage_06a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ06アナザー\n   「不器用な人たち」";
        stagearea = 61;
    }

    public virtual void Stage_SS06a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートシナリオ\n   「パス３：ミッシング」";
        stagearea = 63;
    }

    public virtual void Stage_07()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ07\n   「鏡の国のミコ」";
        stagearea = 70;
    }

    /// <summary>
    /// Bad-ending codes here and in BAD_08 end in 5: 75 loads ED_04 and 85 loads ED_03.
    /// </summary>
    public virtual void BAD_07()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "バッドエンディング\n   「帰らなかった少女」";
        stagearea = 75;
    }

    public virtual void Stage_08()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ08\n   「開け！最後の扉？」";
        stagearea = 80;
    }

    public virtual void Stage_08a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ08アナザー\n   「異議あり！」";
        stagearea = 81;
    }

    public virtual void Stage_SS08a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートシナリオ\n   「パス４：カタルシス」";
        stagearea = 83;
    }

    public virtual void BAD_08()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "バッドエンディング\n   「ひとりぼっち」";
        stagearea = 85;
    }

    public virtual void Stage_09()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ09\n   「意味深な東西南北」";
        stagearea = 90;
    }

    public virtual void BAD_09()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "バッドエンディング\n   「ＮＧワード」";
        stagearea = 95;
    }

    public virtual void Stage_10()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ10\n   「犯人はヤツ」";
        stagearea = 100;
    }

    /// <summary>
    /// Stores 101, so Select_OK loads Stage_10a rather than Stage_10.
    /// </summary>
    public virtual void Stage_10a()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ10\n   「真犯人」";
        stagearea = 101;
    }

    /// <summary>
    /// Ending codes 105 and 106 load ED_01 and ED_02.
    /// </summary>
    public virtual void Stage_ED()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "エンディング\n   「日常へ戻ろう」";
        stagearea = 105;
    }

    public virtual void Stage_EDa()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "エンディング\n   「みんなありがとう」";
        stagearea = 106;
    }

    public virtual void BAD_10()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "バッドエンディング\n   「囚われ人」";
        stagearea = 107;
    }

    /// <summary>
    /// Extra stages use 110 and 120 (Stage_EX2 below), which load Stage_11 and Stage_12.
    /// </summary>
    public virtual void Stage_EX()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "エクストラステージ\n   「かくれんぼ」";
        stagearea = 110;
    }

    /// <summary>
    /// The if-route codes 150, 160, 170 and 180 load SS_03i, Stage_04i, Stage_05i and ED_05 in
    /// turn.
    /// </summary>
    public virtual void Stage_ifSS()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ショートストーリーif\n   「招かれざる者」";
        stagearea = 150;
    }

    public virtual void Stage_04if()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ04if\n   「じゃじゃ馬ツープラトン」";
        stagearea = 160;
    }

    public virtual void Stage_05if()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "ステージ05if\n   「辿り着く先」";
        stagearea = 170;
    }

    public virtual void Stage_EDif()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "エンディングif\n   「もっと素直に」";
        stagearea = 180;
    }

    public virtual void Stage_EX2()
    {
        stagemessage.SetActive(true);
        BGMplay(0);
        stagetext.text = "エクストラステージ\n   「正解の扉」";
        stagearea = 120;
    }

    /// <summary>
    /// Acts on whatever code the last button stored, and a code with no case does nothing. If
    /// stagearea still holds 0, the opening scene OP loads. Every scene named here must be in the
    /// build settings.
    /// </summary>
    public virtual void Select_OK()
    {
        switch (stagearea)
        {
            case 5: Application.Quit(); break;

            case 0: Application.LoadLevel("OP"); break;

            case 10: Application.LoadLevel("Stage_01"); break;

            case 20: Application.LoadLevel("Stage_02"); break;

            case 21: Application.LoadLevel("Stage_02a"); break;

            case 22: Application.LoadLevel("SS_01"); break;

            case 23: Application.LoadLevel("SS_02"); break;

            case 30: Application.LoadLevel("Stage_03"); break;

            case 40: Application.LoadLevel("Stage_04"); break;

            case 41: Application.LoadLevel("Stage_04a"); break;

            case 43: Application.LoadLevel("SS_04"); break;

            case 50: Application.LoadLevel("Stage_05"); break;

            case 60: Application.LoadLevel("Stage_06"); break;

            case 61: Application.LoadLevel("Stage_06a"); break;

            case 63: Application.LoadLevel("SS_06"); break;

            case 70: Application.LoadLevel("Stage_07"); break;

            case 75: Application.LoadLevel("ED_04"); break;

            case 80: Application.LoadLevel("Stage_08"); break;

            case 81: Application.LoadLevel("Stage_08a"); break;

            case 83: Application.LoadLevel("SS_08"); break;

            case 85: Application.LoadLevel("ED_03"); break;

            case 90: Application.LoadLevel("Stage_09"); break;

            case 100: Application.LoadLevel("Stage_10"); break;

            case 101: Application.LoadLevel("Stage_10a"); break;

            case 105: Application.LoadLevel("ED_01"); break;

            case 106: Application.LoadLevel("ED_02"); break;

            case 110: Application.LoadLevel("Stage_11"); break;

            case 120: Application.LoadLevel("Stage_12"); break;

            case 150: Application.LoadLevel("SS_03i"); break;

            case 160: Application.LoadLevel("Stage_04i"); break;

            case 170: Application.LoadLevel("Stage_05i"); break;

            case 180: Application.LoadLevel("ED_05"); break;

            // 999 lies outside the stage code range, so it cannot clash with a stage code.
            case 999: Application.LoadLevel("Hint"); break;
        }
    }

    /// <summary>
    /// Plays clip 1 and hides the panel without clearing stagearea, so the old code stays until the
    /// next button overwrites it.
    /// </summary>
    public virtual void Select_NO()
    {
        BGMplay(1);
        stagemessage.SetActive(false);
    }

    /// <summary>
    /// Replaces and restarts the clip on audioSource; only indices 0 and 1 are used here, and an
    /// index past the array's end throws IndexOutOfRangeException.
    /// </summary>
    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
