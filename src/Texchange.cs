/*
 * Each frame picks this object's texture from the first five equipitem flags on aa's Game_item.
 * The flags are checked in index order, so the highest set one wins, and with none set the texture
 * stays as it was.
 */
using System;
using UnityEngine;

[Serializable]
public class Texchange : MonoBehaviour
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
        // Example: with equipitem[0] and [3] both set, the texture becomes playerTexture3, then
        // playerTexture1, which stays.
        if (js.equipitem[0])
        {
            renderer.material.mainTexture = playerTexture3;
        }
        if (js.equipitem[1])
        {
            renderer.material.mainTexture = playerTexture5;
        }
        if (js.equipitem[2])
        {
            renderer.material.mainTexture = playerTexture4;
        }
        if (js.equipitem[3])
        {
            renderer.material.mainTexture = playerTexture1;
        }
        if (js.equipitem[4])
        {
            renderer.material.mainTexture = playerTexture2;
        }
    }
}
