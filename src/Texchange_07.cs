/*
 * Once gameflag[5] on aa's Game_item is set, which Wardopen does, each frame puts playerTexture on
 * this object's material.
 */
using System;
using UnityEngine;

[Serializable]
public class Texchange_07 : MonoBehaviour
{
    public Texture playerTexture;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void Update()
    {
        if (js.gameflag[5])
        {
            renderer.material.mainTexture = playerTexture;
        }
    }
}
