/*
 * Runs the hint screen. Start shows a hint button for each of fifteen main and another-route
 * stages whose StageSaveFlag entry equals 1. Each ArchiveNN handler hides the hint_set menu, shows
 * the matching hint page and plays clip 0. Back hides all fifteen pages, brings hint_set back and
 * plays clip 1, so the screen moves between the menu and its pages. StageSelect leaves for the
 * stageselect scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Click_Hint : MonoBehaviour
{
    /// <summary>
    /// Clip slots for BGMplay; the constructor allocates three, and this class uses only 0 and 1.
    /// </summary>
    public AudioClip[] BGM;
    public AudioSource audioSource;
    public GameObject stagemessage;
    public UILabel stagetext;
    public int stagearea;
    /// <summary>
    /// hintNN and hintNNa are the buttons Start enables, while hint_NN and hint_NNa are the pages
    /// shown by the matching ArchiveNN handlers.
    /// </summary>
    public GameObject hint01;
    public GameObject hint02;
    public GameObject hint02a;
    public GameObject hint03;
    public GameObject hint04;
    public GameObject hint04a;
    public GameObject hint05;
    public GameObject hint06;
    public GameObject hint06a;
    public GameObject hint07;
    public GameObject hint08;
    public GameObject hint08a;
    public GameObject hint09;
    public GameObject hint10;
    public GameObject hint10a;
    public GameObject hint_01;
    public GameObject hint_02;
    public GameObject hint_02a;
    public GameObject hint_03;
    public GameObject hint_04;
    public GameObject hint_04a;
    public GameObject hint_05;
    public GameObject hint_06;
    public GameObject hint_06a;
    public GameObject hint_07;
    public GameObject hint_08;
    public GameObject hint_08a;
    public GameObject hint_09;
    public GameObject hint_10;
    public GameObject hint_10a;
    /// <summary>
    /// Menu container, hidden while a page is shown and restored by Back.
    /// </summary>
    public GameObject hint_set;

    public Click_Hint()
    {
        BGM = new AudioClip[3];
    }

    /// <summary>
    /// Each check stands alone, so a later stage's button can appear without an earlier one if its
    /// flag is set; values other than 1 leave the button in its scene state.
    /// </summary>
    public virtual void Start()
    {
        if (StageSaveFlag.stage01 == 1)
            hint01.SetActive(true);
        if (StageSaveFlag.stage02 == 1)
            hint02.SetActive(true);
        if (StageSaveFlag.stage02A == 1)
            hint02a.SetActive(true);
        if (StageSaveFlag.stage03 == 1)
            hint03.SetActive(true);
        if (StageSaveFlag.stage04 == 1)
            hint04.SetActive(true);
        if (StageSaveFlag.stage04A == 1)
            hint04a.SetActive(true);
        if (StageSaveFlag.stage05 == 1)
            hint05.SetActive(true);
        if (StageSaveFlag.stage06 == 1)
            hint06.SetActive(true);
        if (StageSaveFlag.stage06A == 1)
            hint06a.SetActive(true);
        if (StageSaveFlag.stage07 == 1)
            hint07.SetActive(true);
        if (StageSaveFlag.stage08 == 1)
            hint08.SetActive(true);
        if (StageSaveFlag.stage08A == 1)
            hint08a.SetActive(true);
        if (StageSaveFlag.stage09 == 1)
            hint09.SetActive(true);
        if (StageSaveFlag.stage10 == 1)
            hint10.SetActive(true);
        if (StageSaveFlag.stage10A == 1)
            hint10a.SetActive(true);
    }

    public virtual void Update() {}

    /// <summary>
    /// The load goes by scene name, so "stageselect" must be listed in the build settings.
    /// </summary>
    public virtual void StageSelect()
    {
        BGMplay(0);
        Application.LoadLevel("stageselect");
    }

    /// <summary>
    /// Hides hint_set first, then shows page 01. Calling a second ArchiveNN without Back leaves
    /// both pages active, because nothing here turns the first page off.
    /// </summary>
    public virtual void Archive01()
    {
        hint_set.SetActive(false);
        hint_01.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive02()
    {
        hint_set.SetActive(false);
        hint_02.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive02a()
    {
        hint_set.SetActive(false);
        hint_02a.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive03()
    {
        hint_set.SetActive(false);
        hint_03.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive04()
    {
        hint_set.SetActive(false);
        hint_04.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive04a()
    {
        hint_set.SetActive(false);
        hint_04a.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive05()
    {
        hint_set.SetActive(false);
        hint_05.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive06()
    {
        hint_set.SetActive(false);
        hint_06.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive06a()
    {
        hint_set.SetActive(false);
        hint_06a.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive07()
    {
        hint_set.SetActive(false);
        hint_07.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive08()
    {
        hint_set.SetActive(false);
        hint_08.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive08a()
    {
        hint_set.SetActive(false);
        hint_08a.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive09()
    {
        hint_set.SetActive(false);
        hint_09.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive10()
    {
        hint_set.SetActive(false);
        hint_10.SetActive(true);
        BGMplay(0);
    }

    public virtual void Archive10a()
    {
        hint_set.SetActive(false);
        hint_10a.SetActive(true);
        BGMplay(0);
    }

    /// <summary>
    /// Disables every page instead of tracking the open one, so it gives the same result whichever
    /// page, if any, was showing.
    /// </summary>
    public virtual void Back()
    {
        hint_01.SetActive(false);
        hint_02.SetActive(false);
        hint_02a.SetActive(false);
        hint_03.SetActive(false);
        hint_04.SetActive(false);
        hint_04a.SetActive(false);
        hint_05.SetActive(false);
        hint_06.SetActive(false);
        hint_06a.SetActive(false);
        hint_07.SetActive(false);
        hint_08.SetActive(false);
        hint_08a.SetActive(false);
        hint_09.SetActive(false);
        hint_10.SetActive(false);
        hint_10a.SetActive(false);
        hint_set.SetActive(true);
        BGMplay(1);
    }

    /// <summary>
    /// Replaces the clip on audioSource and restarts it. Index 0 is used on opening and 1 on
    /// returning; an index of 3 or more throws if the array keeps the constructor's size.
    /// </summary>
    public virtual void BGMplay(int BGMno)
    {
        audioSource.clip = BGM[BGMno];
        audioSource.Play();
    }
}
