/*
 * Checks the text typed into a password box against one fixed answer when the PASS button message
 * arrives. Either way it closes the board, shows cicon, swaps flame01 for flame02 and plays a
 * sound; only a right answer sets gameflag[3] on the scene's Game_item.
 */
using System;
using UnityEngine;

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
        // Start must run before PASS, because js stays null until aa's Game_item is fetched here
        // and an earlier PASS would throw.
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void PASS()
    {
        passward01 = ward01.value;
        // This is an exact ordinal match, so extra spaces or a different form of the same word
        // count as wrong.
        if (passward01 == "メモリアル")
        {
            print("正解");
            js.gameflag[3] = true;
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
