/*
 * Each frame, moves this object to chaPnt's position plus a fixed offset of (0, 3.5, -6.7).
 */
using System;
using UnityEngine;

[Serializable]
public class CharaCamera : MonoBehaviour
{
    public GameObject chaPnt;

    public virtual void Update()
    {
        gameObject.transform.position = chaPnt.transform.position + new Vector3(0, 3.5f, -6.7f);
    }
}
