// Stand-in for puniCon, the touch-stick asset that moves the player character, and its
// per-character copies puniCon_miwa, puniCon_runaru and puniCon_bucyo: a small replacement with
// the members that the scripts call. enabled turns the stick on and off; flg is whether a touch is
// being followed; insObj and insObj2 are the stick's on-screen pieces while it is touched.
using UnityEngine;

public class puniCon : MonoBehaviour
{
    public bool flg;

    public GameObject insObj;

    public GameObject insObj2;
}

public class puniCon_miwa : puniCon
{
}

public class puniCon_runaru : puniCon
{
}

public class puniCon_bucyo : puniCon
{
}
