// Stand-in for NGUI, the UI toolkit of the game's scenes: a small replacement with the members that
// the scripts call. Labels, sprites and inputs hold what they show; a tweener remembers which way
// it was last played.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; }
}

public class UISprite : MonoBehaviour
{
    public string spriteName { get; set; }
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = "";
}

public class UITweener : MonoBehaviour
{
    /// <summary>
    /// True once played forward, false once played in reverse, null before any play.
    /// </summary>
    public bool? forward { get; private set; }

    public void Play(bool forward)
    {
        this.forward = forward;
    }
}

public class TweenAlpha : UITweener
{
}
