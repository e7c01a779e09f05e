using BridaVex.setup;
using static BridaVex.setup.Globals;

namespace BridaVex.VA
{
    public class Status
    {
        /// <summary>
        /// Once StopVariableToMonitor is seen, IsTerminate latches true so later checks stop even
        /// without the variable.
        /// </summary>
        public static bool CheckTermFlag()
        {
            if (VoiceAttackPlugin.IsTerminate) return true;
            else if (VoiceAttackPlugin.StopVariableToMonitor)
            {
                VoiceAttackPlugin.IsTerminate = true;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Only the parent command consumes the stop request: it clears both flags and returns true
        /// so it can end itself.
        /// </summary>
        public static bool CheckTermFlag(bool isParent)
        {
            // When the caller is not the parent, both flags are left set for other running
            // commands.
            if (isParent && VoiceAttackPlugin.StopVariableToMonitor)
            {
                VoiceAttackPlugin.StopVariableToMonitor = false;
                VoiceAttackPlugin.IsTerminate = false;
                return true;
            }

            return CheckTermFlag();
        }
    }
}
