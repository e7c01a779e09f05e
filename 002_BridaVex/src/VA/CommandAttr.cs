using System.Speech.AudioFormat;
using BridaVex.setup;
using BridaVex.VA;
using static BridaVex.setup.Globals;

namespace BridaVex.VA
{
    class CommandAttr
    {
        /// <summary>
        /// Pads to three spoken digits separated by spaces, e.g. 7 gives "0 0 7" and 45 gives "0 4
        /// 5". Negative values fall into the first branch unpadded.
        /// </summary>
        public static string SplitBearing(int bearing)
        {
            string val;
            string s = bearing.ToString();
            if (bearing < 10) val = "0 0 " + s;
            else if (bearing < 100) val = "0 " + s[0] + " " + s[1];
            else val = s[0] + " " + s[1] + " " + s[2];
            return val;
        }


        public static void SaySomething(string somethingToSay, bool isWait = true)
        {
            // A pending stop request silences speech before anything is said.
            if (Status.CheckTermFlag()) return;

            // Empty text is skipped rather than passed on to be spoken.
            if (somethingToSay != "")
            {
                Config.SaySomething(somethingToSay, isWait);
            }
        }
    }
}
