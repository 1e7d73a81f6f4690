using UnityEngine;

namespace CyneVik.Utils
{
    /// <summary>
    /// Cheats are on in development builds only.
    /// </summary>
    public static class Godmode
    {
        public static bool AmIGod()
        {
            return Debug.isDebugBuild;
        }
    }
}
