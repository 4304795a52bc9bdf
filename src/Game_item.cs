using System;
using UnityEngine;

/// <summary>
/// The item holder of a stage scene, read by every stage script through aa. item marks the outfits
/// found (item[0] the shrine outfit ... item[7] the knight armour), equipitem the one worn
/// (equipitem[0] the school uniform, worn from the start, then equipitem[n + 1] for item[n]), and
/// gameflag the stage's own progress.
/// </summary>
[Serializable]
public class Game_item : MonoBehaviour
{
    public bool[] item;

    public bool[] equipitem;

    public bool[] gameflag;

    public Game_item()
    {
        item = new bool[8];
        equipitem = new bool[9];
        gameflag = new bool[6];
        equipitem[0] = true;
    }
}
