/*
 * While chara_miko stays in this trigger, equipitem[1] on aa's Game_item decides the scene: when
 * set, the door hides and box01 replaces box02; when unset, the door and box02 show. Leaving
 * restores the unset state, and Start must fill js first.
 */
using System;
using UnityEngine;

[Serializable]
public class Tatamiopen : MonoBehaviour
{
    public GameObject door;

    public GameObject box01;

    public GameObject box02;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "chara_miko")
        {
            if (js.equipitem[1])
            {
                door.SetActive(false);
                box01.SetActive(true);
                box02.SetActive(false);
                // Without this return, the lines below would undo the state just set.
                return;
            }
            door.SetActive(true);
            box01.SetActive(false);
            box02.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "chara_miko")
        {
            door.SetActive(true);
            box01.SetActive(false);
            box02.SetActive(true);
        }
    }
}
