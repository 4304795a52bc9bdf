/*
 * Shows shine while chara is inside this object's trigger and hides it when chara leaves; other
 * colliders are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class Shine_on : MonoBehaviour
{
    public GameObject chara;

    public GameObject shine;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == chara)
        {
            shine.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject == chara)
        {
            shine.SetActive(false);
        }
    }
}
