/*
 * Runs the archive screen. Start reveals character and mini entries according to the stage
 * progress flags in StageSaveFlag, and the button handlers open one archive panel over the menu.
 * The six full archives hide the rogo object when they open, while the six mini archives leave it
 * visible and open on top of it. Back closes all twelve panels, restores rogo and plays clip 1.
 * Every opening action plays clip 0 through the shared BGMplay helper.
 */
using System;
using UnityEngine;

[Serializable]
public class Click_Archive : MonoBehaviour
{
    /// <summary>
    /// Clip slots indexed by BGMplay; the constructor allocates three, and this class only asks for
    /// slots 0 and 1.
    /// </summary>
    public AudioClip[] BGM;
    public AudioSource audioSource;
    public GameObject stagemessage;
    public UILabel stagetext;
    public int stagearea;
    public GameObject chara01;
    public GameObject chara02;
    public GameObject chara03;
    public GameObject chara04;
    public GameObject chara05;
    public GameObject chara06;
    public GameObject mini01;
    public GameObject mini02;
    public GameObject mini03;
    public GameObject mini04;
    public GameObject mini05;
    public GameObject mini06;
    public GameObject rogo;
    public GameObject arc01;
    public GameObject arc02;
    public GameObject arc03;
    public GameObject arc04;
    public GameObject arc05;
    public GameObject arc06;
    public GameObject arc_mini01;
    public GameObject arc_mini02;
    public GameObject arc_mini03;
    public GameObject arc_mini04;
    public GameObject arc_mini05;
    public GameObject arc_mini06;

    public Click_Archive()
    {
        BGM = new AudioClip[3];
    }

    /// <summary>
    /// Each flag is checked only for equality with 1, so any other value leaves the entry in its
    /// scene state. One flag can unlock several entries: for example, stage02 reveals three
    /// characters and mini01 together.
    /// </summary>
    public virtual void Start()
    {
        if (StageSaveFlag.stage02 == 1)
        {
            chara02.SetActive(true);
            chara03.SetActive(true);
            chara04.SetActive(true);
            mini01.SetActive(true);
        }

        if (StageSaveFlag.stage03 == 1)
        {
            chara05.SetActive(true);
            chara06.SetActive(true);
        }

        if (StageSaveFlag.stage04 == 1)
            mini02.SetActive(true);
        if (StageSaveFlag.stage05 == 1)
            mini03.SetActive(true);
        if (StageSaveFlag.stage06 == 1)
            mini04.SetActive(true);
        if (StageSaveFlag.stage09 == 1)
            mini05.SetActive(true);
    }

    public virtual void Update() {}

    /// <summary>
    /// Plays clip 0 and then loads the stageselect scene by name, so a scene with that name must be
    /// in the build settings.
    /// </summary>
    public virtual void StageSelect()
    {
        BGMplay(0);
        Application.LoadLevel("stageselect");
    }

    public virtual void Archive01()
    {
        rogo.SetActive(false);
        arc01.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive02()
    {
        rogo.SetActive(false);
        arc02.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive03()
    {
        rogo.SetActive(false);
        arc03.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive04()
    {
        rogo.SetActive(false);
        arc04.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive05()
    {
        rogo.SetActive(false);
        arc05.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive06()
    {
        rogo.SetActive(false);
        arc06.SetActive(true);
        BGMplay(0);
    }

    /// <summary>
    /// Unlike Archive01 to Archive06, the mini panels do not hide rogo, so both stay active until
    /// Back is called.
    /// </summary>
    public virtual void Archive_mini01()
    {
        arc_mini01.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive_mini02()
    {
        arc_mini02.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive_mini03()
    {
        arc_mini03.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive_mini04()
    {
        arc_mini04.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive_mini05()
    {
        arc_mini05.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive_mini06()
    {
        arc_mini06.SetActive(true);
        BGMplay(0);
    }

    /// <summary>
    /// Returns to the menu state by disabling all twelve panels instead of tracking the open one,
    /// so it has the same result whichever panel was shown, or none.
    /// </summary>
    public virtual void Back()
    {
        rogo.SetActive(true);
        arc01.SetActive(false);
        arc02.SetActive(false);
        arc03.SetActive(false);
        arc04.SetActive(false);
        arc05.SetActive(false);
        arc06.SetActive(false);
        arc_mini01.SetActive(false);
        arc_mini02.SetActive(false);
        arc_mini03.SetActive(false);
        arc_mini04.SetActive(false);
        arc_mini05.SetActive(false);
        arc_mini06.SetActive(false);
        BGMplay(1);
    }

    /// <summary>
    /// Swaps the clip on audioSource and restarts playback from the beginning; an index past the
    /// array's end throws IndexOutOfRangeException.
    /// </summary>
    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }

    /// <summary>
    /// Opens an external web page in the system browser through Application.OpenURL.
    /// </summary>
    public virtual void TWT()
    {
        Application.OpenURL("http://studio.example/regebu_app.htm");
    }
}
