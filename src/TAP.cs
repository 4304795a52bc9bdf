/*
 * On each left-click, spawns a copy of objEF at the click point mapped to world space through this
 * object's camera, and destroys that copy 0.4 seconds later.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TAP : MonoBehaviour
{
    public GameObject objEF;

    public GameObject objEF2;

    public Vector3 outputEF;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            outputEF = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            objEF2 = (GameObject)Object.Instantiate(objEF, outputEF, Quaternion.identity);
            Object.Destroy(objEF2, 0.4f);
        }
    }
}
