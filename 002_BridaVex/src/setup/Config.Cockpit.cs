using BridaVex.sharedMem;

namespace BridaVex.setup
{
    public static partial class Config
    {
        /// <summary>
        /// True while the simulator shows the 3D cockpit (not paused, ejecting or leaving).
        /// </summary>
        public static bool IsInThePit()
        {
            return SharedMem.IsIn3D();
        }
    }
}
