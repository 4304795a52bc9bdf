/*
 * Each frame sets the attached Rigidbody's constraints from equipitem[8]. While that flag is true
 * the body may move along X and Z; otherwise every position and rotation axis is frozen.
 */
using System;
using UnityEngine;

[Serializable]
public class Rididbody_on : MonoBehaviour
{
    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void Update()
    {
        // This needs aa's Game_item from Start and a Rigidbody on this object, or it throws.
        if (js.equipitem[8])
        {
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionY;
            return;
        }
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
    }
}
