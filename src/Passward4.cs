/*
 * A password board whose right answer sets gameflag[5], the last of Game_item's six progress
 * flags. Every outcome ends with passbord01 hidden, so the player must reopen it to try again.
 */
using System;
using UnityEngine;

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
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void PASS()
    {
        passward01 = ward01.value;
        if (passward01 == "カタルシス")
        {
            print("正解");
            js.gameflag[5] = true;
            cicon.SetActive(true);
            flame01.SetActive(false);
            flame02.SetActive(true);
            BGMplay(0);
            // The leading newline pushes the line down one row, and [FFFF00] is NGUI's colour tag,
            // so the text shows yellow.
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
        // Setting the clip and then calling Play restarts the source from the beginning, cutting
        // off any sound already playing on audioSource.
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
