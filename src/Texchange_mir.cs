/*
 * Puts playerTexture1 on this object's own material once at start; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Texchange_mir : MonoBehaviour
{
    public Texture playerTexture1;

    public virtual void Start()
    {
        renderer.material.mainTexture = playerTexture1;
    }

    public virtual void Update()
    {
    }
}
