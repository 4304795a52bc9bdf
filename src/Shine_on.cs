using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Shine_on : MonoBehaviour
{
    public GameObject chara;

    public GameObject shine;

    public virtual void OnTriggerEnter(Collider other)
    {
        // Matches the exact GameObject reference in chara, not its name, so a copy with the same
        // name does not trigger.
        if (((Object)(((Component)other).gameObject)) == ((Object)chara))
        {
            shine.SetActive(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (((Object)(((Component)other).gameObject)) == ((Object)chara))
        {
            shine.SetActive(false);
        }
    }
}
