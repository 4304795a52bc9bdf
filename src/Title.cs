/*
 * Title-screen buttons. GAMESTART plays BGM 0 and goes to the stage select when
 * StageSaveFlag.stage01 is 1, otherwise to the opening level OP. FARSTPLAY opens a confirm box: OK
 * sets every listed stage flag to 0 and starts OP, while NO closes the box and plays BGM 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Title : MonoBehaviour
{
    public AudioClip[] BGM;

    public AudioSource audioSource;

    public GameObject firstmessage;

    public UILabel firsttext;

    public Title()
    {
        // There are three slots, so BGMplay takes only 0 to 2; a larger index throws.
        BGM = new AudioClip[3];
    }

    public virtual void Start()
    {
        // Engine.frameTime derives from this value: 60 gives about 16.7 ms per frame.
        Application.targetFrameRate = 60;
    }

    public virtual void Update()
    {
    }

    public virtual void GAMESTART()
    {
        BGMplay(0);
        if (StageSaveFlag.stage01 == 1)
        {
            // LoadLevel takes effect at the end of the frame, after BGMplay(0) has already run.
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
        // Resets the save to a fresh game, so a later GAMESTART goes to OP again.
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
