/*
 * Applies the global sound setting at startup: when StageSaveFlag.soundONOFF is 0 the music source
 * plays unmuted, and when it is 1 the source is stopped and this object is disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class BGMBOX : MonoBehaviour
{
    public AudioSource audioSource;

    public virtual void Start()
    {
        if (StageSaveFlag.soundONOFF == 0)
        {
            gameObject.SetActive(true);
            audioSource.mute = false;
            audioSource.Play();
        }

        if (StageSaveFlag.soundONOFF == 1)
        {
            audioSource.mute = true;
            audioSource.Stop();
            gameObject.SetActive(false);
        }
    }

    public virtual void Update() {}
}
