/*
 * While any collider stays in this trigger, an equipped item reveals a print. equipitem[0] shows
 * dark_print01 and sets gameflag[4]; failing that, equipitem[3] shows dark_print02 and sets
 * gameflag[5]; otherwise the picture hides. Only chara_miko leaving hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class Wardopen : MonoBehaviour
{
    public UISprite picturesprite_item;

    public GameObject itempic;

    public GameObject aa;

    public Game_item js;

    public virtual void Start()
    {
        js = (Game_item)aa.GetComponent(typeof(Game_item));
    }

    public virtual void OnTriggerStay()
    {
        if (js.equipitem[0])
        {
            itempic.SetActive(true);
            picturesprite_item.spriteName = "dark_print01";
            // Nothing here clears the flag, so it stays set after leaving.
            js.gameflag[4] = true;
        }
        else if (js.equipitem[3])
        {
            itempic.SetActive(true);
            picturesprite_item.spriteName = "dark_print02";
            js.gameflag[5] = true;
        }
        else
        {
            itempic.SetActive(false);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "chara_miko")
        {
            itempic.SetActive(false);
        }
    }
}
