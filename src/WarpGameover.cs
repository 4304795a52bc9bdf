/*
 * A trap trigger: when chara_miko enters without equipitem[7], player control stops and a timed
 * game-over plays, ending in a load of stageselect. CHARASTOP takes control away, BGMplay swaps
 * the music, and Start must fetch js from aa before any entry.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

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
        // There are six slots, but this script plays only 0, 1 and 2.
        BGM = new AudioClip[6];
    }

    public virtual void Start()
    {
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    /// <summary>
    /// Returning IEnumerator makes the message run as a coroutine, which the engine drops if this
    /// object turns inactive. Timeline: down01 at 0 s, down02 at 2 s, fade at 4 s, game-over at 4.5
    /// s, stageselect load at 7.5 s.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "chara_miko")
        {
            if (!js.equipitem[7])
            {
                CHARASTOP();
                BGMplay(0);
                speak.SetActive(true);
                flame01.SetActive(true);
                flame02.SetActive(false);
                cicon.SetActive(false);
                speaktext.text = "う！…なんか…苦しい\nも…もうダメ…";
                mainchara.animation.CrossFade("chara_miko@down01", 0.3f);
                yield return new WaitForSeconds(2);
                mainchara.animation.CrossFade("chara_miko@down02", 0.3f);
                BGMplay(2);
                yield return new WaitForSeconds(2);
                ef2 = (TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
                ef2.Play(true);
                fadein.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                speak.SetActive(false);
                gameover.SetActive(true);
                BGMplay(1);
                yield return new WaitForSeconds(3);
                Application.LoadLevel("stageselect");
            }
        }
    }

    /// <summary>
    /// Disables puniCon on UIcamera, clears its flg and destroys its insObj and insObj2. It then
    /// shows clickstop, hides the give-up icon and item select, and fades to the idle clip.
    /// </summary>
    public virtual void CHARASTOP()
    {
        ((puniCon)UIcamera.GetComponent(typeof(puniCon))).enabled = false;
        ((puniCon)UIcamera.GetComponent(typeof(puniCon))).flg = false;
        // A null or already destroyed insObj is skipped, because Engine.DestroyLater checks the
        // object before queuing it.
        Object.Destroy(((puniCon)UIcamera.GetComponent(typeof(puniCon))).insObj);
        Object.Destroy(((puniCon)UIcamera.GetComponent(typeof(puniCon))).insObj2);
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
