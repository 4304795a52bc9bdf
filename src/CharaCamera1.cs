/*
 * Each frame, moves this object to chaPnt's position plus a fixed offset of (-4.2, 1.7, -6).
 */
using System;
using UnityEngine;

[Serializable]
public class CharaCamera1 : MonoBehaviour
{
    public GameObject chaPnt;

    public virtual void Update()
    {
        gameObject.transform.position = chaPnt.transform.position + new Vector3(-4.2f, 1.7f, -6);
    }
}
