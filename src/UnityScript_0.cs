using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The three Passward classes differ only in the expected text and the gameflag index they set.
/// PASS is meant to be called from the UI when input is confirmed.
/// </summary>
[Serializable]
public class Passward2 : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public GameObject aa;

    public Game_item js;

    public UILabel speaktext;

    public GameObject speak;

    public GameObject cicon;

    public GameObject flame01;

    public GameObject flame02;

    public GameObject flame03;

    public GameObject passbord01;

    public UIInput ward01;

    public string passward01;

    public UILabel passlabel01;

    public Passward2()
    {
        BGM = new AudioClip[2];
    }

    public virtual void Start()
    {
        // aa must carry a Game_item component. It is looked up once here, and any use of js before
        // Start has run would hit null.
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    public virtual void PASS()
    {
        passward01 = ward01.value;
        // Exact, case-sensitive string equality with no trimming, so an added space or a different
        // character width counts as wrong.
        if (passward01 == "メモリアル")
        {
            print("正解");
            // The flag is only ever set to true here; a later wrong answer does not clear it.
            js.gameflag[3] = true;
            cicon.SetActive(true);
            flame01.SetActive(false);
            flame02.SetActive(true);
            // BGM[0] plays on a correct answer and BGM[1] on a wrong one, so the inspector array
            // needs at least two clips.
            BGMplay(0);
            speaktext.text = "\n[FFFF00]正解です";
            passbord01.SetActive(false);
            return;
        }
        cicon.SetActive(true);
        flame01.SetActive(false);
        flame02.SetActive(true);
        BGMplay(1);
        speaktext.text = "\n[FFFF00]はずれです";
        // Only a wrong answer clears the field and restores the prompt text. A correct answer
        // leaves the typed text in place.
        ward01.value = "";
        passlabel01.text = "タップして入力";
        passbord01.SetActive(false);
    }

    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
[Serializable]
public class Passward3 : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public GameObject aa;

    public Game_item js;

    public UILabel speaktext;

    public GameObject speak;

    public GameObject cicon;

    public GameObject flame01;

    public GameObject flame02;

    public GameObject flame03;

    public GameObject passbord01;

    public UIInput ward01;

    public string passward01;

    public UILabel passlabel01;

    public Passward3()
    {
        BGM = new AudioClip[2];
    }

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    public virtual void PASS()
    {
        passward01 = ward01.value;
        // Same flow as Passward2, but a match sets gameflag[4].
        if (passward01 == "ミッシング")
        {
            print("正解");
            js.gameflag[4] = true;
            cicon.SetActive(true);
            flame01.SetActive(false);
            flame02.SetActive(true);
            BGMplay(0);
            speaktext.text = "\n[FFFF00]正解です";
            passbord01.SetActive(false);
            return;
        }
        cicon.SetActive(true);
        flame01.SetActive(false);
        flame02.SetActive(true);
        BGMplay(1);
        speaktext.text = "\n[FFFF00]はずれです";
        ward01.value = "";
        passlabel01.text = "タップして入力";
        passbord01.SetActive(false);
    }

    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
[Serializable]
public class Passward4 : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public GameObject aa;

    public Game_item js;

    public UILabel speaktext;

    public GameObject speak;

    public GameObject cicon;

    public GameObject flame01;

    public GameObject flame02;

    public GameObject flame03;

    public GameObject passbord01;

    public UIInput ward01;

    public string passward01;

    public UILabel passlabel01;

    public Passward4()
    {
        BGM = new AudioClip[2];
    }

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    public virtual void PASS()
    {
        passward01 = ward01.value;
        // Same flow as Passward2, but a match sets gameflag[5].
        if (passward01 == "カタルシス")
        {
            print("正解");
            js.gameflag[5] = true;
            cicon.SetActive(true);
            flame01.SetActive(false);
            flame02.SetActive(true);
            BGMplay(0);
            speaktext.text = "\n[FFFF00]正解です";
            passbord01.SetActive(false);
            return;
        }
        cicon.SetActive(true);
        flame01.SetActive(false);
        flame02.SetActive(true);
        BGMplay(1);
        speaktext.text = "\n[FFFF00]はずれです";
        ward01.value = "";
        passlabel01.text = "タップして入力";
        passbord01.SetActive(false);
    }

    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
[Serializable]
public class Rididbody_on : MonoBehaviour
{
    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// The constraints are reapplied every frame, so they follow equipitem[8] as soon as it
    /// changes.
    /// </summary>
    public virtual void Update()
    {
        if (js.equipitem[8])
        {
            // With equipitem[8] only Y position and all rotation are frozen, so the body can slide
            // on X and Z. Otherwise it is fully locked in place.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionY;
            return;
        }
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
    }
}
[Serializable]
public class Shine_on : MonoBehaviour
{
    public GameObject chara;

    public GameObject shine;

    public virtual void OnTriggerEnter(Collider other)
    {
        // Matches the exact GameObject reference in chara, not its name, so a copy with the same
        // name does not trigger.
        if (((Object)(((Component)other).gameObject)) == ((Object)chara))
        {
            shine.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (((Object)(((Component)other).gameObject)) == ((Object)chara))
        {
            shine.SetActive(false);
        }
    }
}
[Serializable]
public class StageSaveFlag : MonoBehaviour
{
    [NonSerialized]
    public static int stage01;

    [NonSerialized]
    public static int stage02;

    [NonSerialized]
    public static int stage02A;

    [NonSerialized]
    public static int stage02Aend;

    [NonSerialized]
    public static int stage03;

    [NonSerialized]
    public static int stage04;

    [NonSerialized]
    public static int stage04A;

    [NonSerialized]
    public static int stage04Aend;

    [NonSerialized]
    public static int stage05;

    [NonSerialized]
    public static int stage06;

    [NonSerialized]
    public static int stage06A;

    [NonSerialized]
    public static int stage06Aend;

    [NonSerialized]
    public static int stage07;

    [NonSerialized]
    public static int stage07end;

    [NonSerialized]
    public static int stage08;

    [NonSerialized]
    public static int stage08end;

    [NonSerialized]
    public static int stage08A;

    [NonSerialized]
    public static int stage08Aend;

    [NonSerialized]
    public static int stage09;

    [NonSerialized]
    public static int stage10;

    [NonSerialized]
    public static int stage10A;

    [NonSerialized]
    public static int stage10end;

    [NonSerialized]
    public static int stage10Aend;

    [NonSerialized]
    public static int stage04if;

    [NonSerialized]
    public static int stage05if;

    [NonSerialized]
    public static int stage06if;

    [NonSerialized]
    public static int soundONOFF;

    /// <summary>
    /// Static ints already default to 0, so these assignments leave the starting values unchanged.
    /// </summary>
    static StageSaveFlag()
    {
        soundONOFF = 0;
        stage01 = 0;
        stage02 = 0;
        stage02A = 0;
        stage02Aend = 0;
        stage03 = 0;
        stage04 = 0;
        stage04A = 0;
        stage04Aend = 0;
        stage05 = 0;
        stage06 = 0;
        stage06A = 0;
        stage06Aend = 0;
        stage07 = 0;
        stage07end = 0;
        stage08 = 0;
        stage08end = 0;
        stage08A = 0;
        stage08Aend = 0;
        stage09 = 0;
        stage10 = 0;
        stage10A = 0;
        stage10end = 0;
        stage10Aend = 0;
        stage04if = 0;
        stage05if = 0;
        stage06if = 0;
    }

    /// <summary>
    /// DontDestroyOnLoad keeps this object across scenes, so Update keeps running in every later
    /// scene. GetInt returns 0 for keys never saved, so a fresh install starts with every flag at
    /// 0.
    /// </summary>
    public virtual void Start()
    {
        Object.DontDestroyOnLoad(gameObject);
        stage01 = PlayerPrefs.GetInt("「ステージ１フラグ」");
        stage02 = PlayerPrefs.GetInt("「ステージ２フラグ」");
        stage02A = PlayerPrefs.GetInt("「ステージ２Ａフラグ」");
        stage02Aend = PlayerPrefs.GetInt("「ステージ２Ａクリアフラグ」");
        stage03 = PlayerPrefs.GetInt("「ステージ３フラグ」");
        stage04 = PlayerPrefs.GetInt("「ステージ４フラグ」");
        stage04A = PlayerPrefs.GetInt("「ステージ４Ａフラグ」");
        stage04Aend = PlayerPrefs.GetInt("「ステージ４Ａクリアフラグ」");
        stage05 = PlayerPrefs.GetInt("「ステージ５フラグ」");
        stage06 = PlayerPrefs.GetInt("「ステージ６フラグ」");
        stage06A = PlayerPrefs.GetInt("「ステージ６Ａフラグ」");
        stage06Aend = PlayerPrefs.GetInt("「ステージ６Ａクリアフラグ」");
        stage07 = PlayerPrefs.GetInt("「ステージ７フラグ」");
        stage07end = PlayerPrefs.GetInt("「ステージ７クリアフラグ」");
        stage08 = PlayerPrefs.GetInt("「ステージ８フラグ」");
        stage08end = PlayerPrefs.GetInt("「ステージ８クリアフラグ」");
        stage08A = PlayerPrefs.GetInt("「ステージ８Ａフラグ」");
        stage08Aend = PlayerPrefs.GetInt("「ステージ８Ａクリアフラグ」");
        stage09 = PlayerPrefs.GetInt("「ステージ９フラグ」");
        stage10 = PlayerPrefs.GetInt("「ステージ１０フラグ」");
        stage10A = PlayerPrefs.GetInt("「ステージ１０Ａフラグ」");
        stage10end = PlayerPrefs.GetInt("「ステージ１０クリアフラグ」");
        stage10Aend = PlayerPrefs.GetInt("「ステージ１０Ａクリアフラグ」");
        stage04if = PlayerPrefs.GetInt("「ステージ４IFフラグ」");
        stage05if = PlayerPrefs.GetInt("「ステージ５IFフラグ」");
        stage06if = PlayerPrefs.GetInt("「ステージ６IFフラグ」");
    }

    public virtual void Update()
    {
        // Escape is how Unity reports the Android back button. Holding any of the three keys quits
        // the app at once.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                Application.Quit();
            }
        }
    }
}
[Serializable]
public class TAP : MonoBehaviour
{
    public GameObject objEF;

    public GameObject objEF2;

    public Vector3 outputEF;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The camera component on this same object converts the tap. A z of 0 is the distance
            // from that camera.
            outputEF = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            objEF2 = (GameObject)Object.Instantiate(objEF, outputEF, Quaternion.identity);
            // Each effect instance is removed after 0.4 s, so rapid taps do not pile up objects.
            Object.Destroy(objEF2, 0.4f);
        }
    }
}
[Serializable]
public class Tatamiopen : MonoBehaviour
{
    public GameObject door;

    public GameObject box01;

    public GameObject box02;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// Re-evaluated every physics step while inside, so equipping or unequipping item 1 there opens
    /// or closes the door at once. box01 and box02 are always set opposite to each other.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if (((Object)(((Component)other).gameObject)).name == "chara_miko")
        {
            if (js.equipitem[1])
            {
                door.SetActive(false);
                box01.SetActive(true);
                box02.SetActive(false);
                return;
            }
            door.SetActive(true);
            box01.SetActive(false);
            box02.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Leaving always restores the closed state, whatever is equipped.
        if (((Object)(((Component)other).gameObject)).name == "chara_miko")
        {
            door.SetActive(true);
            box01.SetActive(false);
            box02.SetActive(true);
        }
    }
}
[Serializable]
public class Texchange : MonoBehaviour
{
    public Texture playerTexture1;

    public Texture playerTexture2;

    public Texture playerTexture3;

    public Texture playerTexture4;

    public Texture playerTexture5;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// Each check overwrites the one before, so the highest equipped index wins. For example, with
    /// equipitem[0] and [4] both set, playerTexture2 shows. With none set, the texture is left as
    /// it was.
    /// </summary>
    public virtual void Update()
    {
        if (js.equipitem[0])
        {
            // renderer.material gives this renderer its own material instance, so other objects
            // sharing the material are unaffected.
            renderer.material.mainTexture = playerTexture3;
        }
        if (js.equipitem[1])
        {
            renderer.material.mainTexture = playerTexture5;
        }
        if (js.equipitem[2])
        {
            renderer.material.mainTexture = playerTexture4;
        }
        if (js.equipitem[3])
        {
            renderer.material.mainTexture = playerTexture1;
        }
        if (js.equipitem[4])
        {
            renderer.material.mainTexture = playerTexture2;
        }
    }
}
[Serializable]
public class Texchange_06a : MonoBehaviour
{
    public Texture playerTexture1;

    public Texture playerTexture2;

    public Texture playerTexture3;

    public Texture playerTexture4;

    public Texture playerTexture5;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// As in Texchange, later flags override earlier ones. With gameflag[1] and [3] set,
    /// playerTexture4 shows.
    /// </summary>
    public virtual void Update()
    {
        if (js.gameflag[0])
        {
            renderer.material.mainTexture = playerTexture1;
        }
        if (js.gameflag[1])
        {
            renderer.material.mainTexture = playerTexture2;
        }
        if (js.gameflag[2])
        {
            renderer.material.mainTexture = playerTexture3;
        }
        if (js.gameflag[3])
        {
            renderer.material.mainTexture = playerTexture4;
        }
        if (js.gameflag[4])
        {
            renderer.material.mainTexture = playerTexture5;
        }
    }
}
[Serializable]
public class Texchange_07 : MonoBehaviour
{
    public Texture playerTexture;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    public virtual void Update()
    {
        // The texture is only ever switched to playerTexture; clearing gameflag[5] does not switch
        // it back.
        if (js.gameflag[5])
        {
            renderer.material.mainTexture = playerTexture;
        }
    }
}
[Serializable]
public class Texchange_mir : MonoBehaviour
{
    public Texture playerTexture1;

    public virtual void Start()
    {
        renderer.material.mainTexture = playerTexture1;
    }

    public virtual void Update()
    {
    }
}
[Serializable]
public class Title : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public GameObject firstmessage;

    public UILabel firsttext;

    public Title()
    {
        BGM = new AudioClip[3];
    }

    public virtual void Start()
    {
        // A frame-rate cap set here stays in effect after later scene loads.
        Application.targetFrameRate = 60;
    }

    public virtual void Update()
    {
    }

    public virtual void GAMESTART()
    {
        BGMplay(0);
        // stage01 == 1 means a saved run exists, so the opening scene is skipped. Any other value,
        // including an unread 0, goes to "OP".
        if (StageSaveFlag.stage01 == 1)
        {
            Application.LoadLevel("stageselect");
        }
        else
        {
            Application.LoadLevel("OP");
        }
    }

    public virtual void FARSTPLAY()
    {
        firstmessage.SetActive(true);
        BGMplay(0);
    }

    public virtual void FARSTSelect_OK()
    {
        // Only the in-memory static fields are reset here before "OP" loads.
        StageSaveFlag.stage01 = 0;
        StageSaveFlag.stage02 = 0;
        StageSaveFlag.stage02A = 0;
        StageSaveFlag.stage02Aend = 0;
        StageSaveFlag.stage03 = 0;
        StageSaveFlag.stage04 = 0;
        StageSaveFlag.stage04A = 0;
        StageSaveFlag.stage04Aend = 0;
        StageSaveFlag.stage05 = 0;
        StageSaveFlag.stage06 = 0;
        StageSaveFlag.stage06A = 0;
        StageSaveFlag.stage06Aend = 0;
        StageSaveFlag.stage07 = 0;
        StageSaveFlag.stage07end = 0;
        StageSaveFlag.stage08 = 0;
        StageSaveFlag.stage08end = 0;
        StageSaveFlag.stage08A = 0;
        StageSaveFlag.stage08Aend = 0;
        StageSaveFlag.stage09 = 0;
        StageSaveFlag.stage10 = 0;
        StageSaveFlag.stage10A = 0;
        StageSaveFlag.stage10end = 0;
        StageSaveFlag.stage10Aend = 0;
        StageSaveFlag.stage04if = 0;
        StageSaveFlag.stage05if = 0;
        StageSaveFlag.stage06if = 0;
        Application.LoadLevel("OP");
    }

    public virtual void FARSTSelect_NO()
    {
        BGMplay(1);
        firstmessage.SetActive(false);
    }

    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
[Serializable]
public class Wardopen : MonoBehaviour
{
    public UISprite picturesprite_item;

    public GameObject itempic;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// This overload takes no Collider, so it runs for any collider staying in the trigger, not
    /// only chara_miko. OnTriggerExit, by contrast, checks the name.
    /// </summary>
    public virtual void OnTriggerStay()
    {
        // equipitem[0] is checked before equipitem[3], so with both equipped only gameflag[4] is
        // set.
        if (js.equipitem[0])
        {
            itempic.SetActive(true);
            picturesprite_item.spriteName = "dark_print01";
            js.gameflag[4] = true;
        }
        else if (js.equipitem[3])
        {
            itempic.SetActive(true);
            picturesprite_item.spriteName = "dark_print02";
            js.gameflag[5] = true;
        }
        else
        {
            itempic.SetActive(false);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (((Object)(((Component)other).gameObject)).name == "chara_miko")
        {
            itempic.SetActive(false);
        }
    }
}
[Serializable]
public class WarpGameover : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public UILabel speaktext;

    public GameObject mainchara;

    public GameObject UIcamera;

    public GameObject aa;

    public Game_item js;

    public GameObject speak;

    public GameObject flame01;

    public GameObject flame02;

    public GameObject cicon;

    public GameObject clickstop;

    public GameObject fadein;

    public TweenAlpha ef2;

    public GameObject itemselect;

    public GameObject gameover;

    public GameObject giveup_icon;

    public WarpGameover()
    {
        // The sequence uses BGM indices 0, 1 and 2. The array must hold at least three clips or
        // BGMplay throws.
        BGM = new AudioClip[6];
    }

    public virtual void Start()
    {
        js = (Game_item)((Component)aa.GetComponent(typeof(Game_item)));
    }

    /// <summary>
    /// Unity runs an IEnumerator-returning OnTriggerEnter as a coroutine. The waits add up to 2 + 2
    /// + 0.5 + 3 = 7.5 s before stage select loads.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (((Object)(((Component)other).gameObject)).name == "chara_miko")
        {
            // Having equipitem[7] equipped makes this trigger do nothing.
            if (!js.equipitem[7])
            {
                // Input is stopped first so the player cannot move or open menus during the down
                // animation and fade.
                CHARASTOP();
                BGMplay(0);
                speak.SetActive(true);
                flame01.SetActive(true);
                flame02.SetActive(false);
                cicon.SetActive(false);
                speaktext.text = "う！…なんか…苦しい\nも…もうダメ…";
                mainchara.animation.CrossFade("chara_miko@down01", 0.3f);
                yield return new WaitForSeconds((float)2);
                mainchara.animation.CrossFade("chara_miko@down02", 0.3f);
                BGMplay(2);
                yield return new WaitForSeconds((float)2);
                ef2 = (TweenAlpha)((Component)fadein.GetComponent(typeof(TweenAlpha)));
                ((UITweener)((object)ef2)).Play(true);
                fadein.SetActive(true);
                yield return new WaitForSeconds((float)0.5f);
                speak.SetActive(false);
                gameover.SetActive(true);
                BGMplay(1);
                yield return new WaitForSeconds((float)3);
                Application.LoadLevel("stageselect");
            }
        }
    }

    public virtual void CHARASTOP()
    {
        ((puniCon)((object)(puniCon)((Component)UIcamera.GetComponent(typeof(puniCon))))).enabled = false;
        ((puniCon)((object)(puniCon)((Component)UIcamera.GetComponent(typeof(puniCon))))).flg = false;
        // The objects held in insObj and insObj2 are destroyed so that no on-screen leftovers of
        // the puniCon control stay visible while input is off.
        Object.Destroy(((puniCon)((object)(puniCon)((Component)UIcamera.GetComponent(typeof(puniCon))))).insObj);
        Object.Destroy(((puniCon)((object)(puniCon)((Component)UIcamera.GetComponent(typeof(puniCon))))).insObj2);
        clickstop.SetActive(true);
        giveup_icon.SetActive(false);
        itemselect.SetActive(false);
        mainchara.animation.CrossFade("chara_miko@idel", 0.3f);
    }

    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
