// Stand-in for Boo.Lang, the runtime library of UnityScript (Boo's), which the scripts converted
// from UnityScript still name: a small replacement with the one member that they call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// UnityScript's + on two strings: the two joined.
        /// </summary>
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
