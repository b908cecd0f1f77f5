using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// SDK demo log: D for debug lines, E for errors.
    /// </summary>
    public static class Log
    {
        public static void D(string msg)
        {
            Debug.Log(msg);
        }

        public static void E(string msg)
        {
            Debug.LogError(msg);
        }
    }
}
