/*
 * Each frame picks this object's texture from gameflag 0 to 4 on aa's Game_item, where flag n
 * gives playerTexture n+1. Later checks overwrite earlier ones, so the highest set flag wins, and
 * with none set the texture is left alone.
 */
using System;
using UnityEngine;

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
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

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
            // Wardopen sets gameflag[4], so once it has fired, this texture beats whatever the
            // lower flags pick.
            renderer.material.mainTexture = playerTexture5;
        }
    }
}
