/*
 * Holds the game's stage-progress flags as static ints that every scene shares, and loads them
 * from PlayerPrefs when its object starts. On Android it quits the app when Home, Escape or Menu
 * is held. The object is kept across level loads, so its Update keeps running in later scenes.
 * Values changed after Start live only in the statics unless other code stores them.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class StageSaveFlag : MonoBehaviour
{
    /// <summary>
    /// Being static, each flag is read and written by any scene without a reference to this object,
    /// and its value lasts for the process rather than for one scene.
    /// </summary>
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
    /// Starts every flag at 0, the same value the field defaults would give, so any read before
    /// Start sees no progress.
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

    public virtual void Start()
    {
        // Keeps this object, and so its Update, alive through later level loads.
        Object.DontDestroyOnLoad(gameObject);
        // GetInt returns 0 for a key that was never saved, so a first run loads every flag as 0; a
        // flag only reads back what was stored under this exact key.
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
        // These keys are checked only on Android; other platforms ignore them here.
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true on every frame a key is held, so the quit fires on the first frame
            // any of the three is down.
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                Application.Quit();
            }
        }
    }
}
