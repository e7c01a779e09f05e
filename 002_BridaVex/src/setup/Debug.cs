using BridaVex;
using BridaVex.keyStrokes;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BridaVex.setup
{
    /// <summary>
    /// Writes debug output and types scan codes into the simulator's chat box to test keys.
    /// </summary>
    public class Debug
    {
        /// <summary>
        /// depth indents the message by two spaces per level. Any depth other than 0, 1 or 2 leaves
        /// Prefix null, which concatenates as no indent.
        /// </summary>
        public static void Print(string msg, int depth = 0, string logColor = "purple")
        {
            string Prefix = null;

            // Optional formatting in the log file.
            // with depth = 0  Make an effort to group the below similarly to the VA command mapping file (at least the FOLDER group)
            switch (depth)
            {
                case 0:
                    Prefix = "";
                    break;
                case 1:
                    Prefix = "  ";
                    break;
                case 2:
                    Prefix = "    ";
                    break;
            }

            string profileName = Globals.vaProxy.Profile.Name();

            // Only log when in debug and it's being run from the default profile.
            if (Globals.DraroNoDebug && profileName == Globals.ProfileName)
            {
                WellaVo.WriteToVaLog("DEBUG: " + Prefix + msg, logColor);
                WellaVo.Log("DEBUG: " + Prefix + msg);
            }
        }

        /// <summary>
        /// Types each scan code from 1 to 99 into the chat box, except those in ScanCodesDontPrint.
        /// Each code appears as its decimal digits, a space, the key itself, then another space.
        /// For example, 42 types "4", "2", space, key 42, space, so the key's output can be checked
        /// against its number.
        /// </summary>
        public static void PrintKeyCodesToChat()
        {
            List<short> keysToSend = new List<short>();

            int i = 0;

            for (short ScanCode = 1; ScanCode < 100; ScanCode++)
            {
                // The range below, starting from 1, produces all keys ready to be written to the log file

                // If scancode is in the ignore to not print list then avoid it
                if (TextConversion.ScanCodesDontPrint.ContainsValue(ScanCode))
                    continue;


                // ScanCodesTxt is looked up by single digit characters, so the number is typed one
                // digit at a time.
                if (ScanCode <= 9)
                {
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()]);
                }
                else if (ScanCode <= 99)
                {
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()[0].ToString()]);
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()[1].ToString()]);
                }
                else
                {
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()[0].ToString()]);
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()[1].ToString()]);
                    keysToSend.Add((short)TextConversion.ScanCodesTxt[ScanCode.ToString()[2].ToString()]);
                }

                keysToSend.Add((short)TextConversion.ScanCodesTxt["space"]);
                keysToSend.Add((short)ScanCode);
                keysToSend.Add((short)TextConversion.ScanCodesTxt["space"]);

                // After typing about 10 codes append the message with a new line
                if (i == 10)
                {
                    // The chat box is opened before each batch so the keystrokes land in it. Enter
                    // then ends the line.
                    Globals.Callbacks.Press("SimOpenChatBox", "", 100, 1, "Falcon BMS", 100, 250);
                    CallBacks.SendString(keysToSend, 1);
                    CallBacks.SendString((short)TextConversion.ScanCodesTxt["ENTER"], 1);
                    i = 0;
                    keysToSend = new List<short>();
                }

                i++;
            }

            if (keysToSend.Count > 0)
            {
                Globals.Callbacks.Press("SimOpenChatBox", "", 100, 1, "Falcon BMS", 100, 250);
                CallBacks.SendString(keysToSend, 1);
                CallBacks.SendString((short)TextConversion.ScanCodesTxt["ENTER"], 1);
            }

        }
    }
}
