using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using BridaVex.setup;

namespace BridaVex.keyStrokes
{
    /// <summary>
    /// Presses the simulator's callbacks read from the key file (Globals.CallBacks) by name.
    /// </summary>
    public class CallBacks
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public bool HasCallback(string name)
        {
            return Globals.CallBacks.ContainsKey(name);
        }

        /// <summary>
        /// A name missing from the key file goes to an empty callback, which reports it.
        /// </summary>
        public void Press(string name, string sayWhat = "", int holdDownTime = 50, int repeat = 1, string application = "Falcon BMS", int waitAfter = 50, int comboWait = 150)
        {
            if (Globals.CallBacks.TryGetValue(name, out CallBack callBack))
            {
                callBack.Press(sayWhat, holdDownTime, repeat, application, waitAfter, comboWait);
            }
            else
            {
                new CallBack(name, true).Press();
            }
        }

        /// <summary>
        /// Brings the window titled application to the front, then waits waitAfter ms; nothing when it
        /// is not open.
        /// </summary>
        public static void BringAppToFront(string application, int waitAfter = 0)
        {
            IntPtr handle = FindWindow(null, application);
            if (handle == IntPtr.Zero) return;
            SetForegroundWindow(handle);
            Thread.Sleep(waitAfter);
        }

        /// <summary>
        /// Types the scan codes one after another (each pressed and released), repeat times.
        /// </summary>
        public static void SendString(List<short> keyCodes, int repeat)
        {
            BringAppToFront("Falcon BMS", 100);
            for (int i = 0; i < repeat; i++)
            {
                SendKeyStrokesDx32x64.SendMultiDxKey(keyCodes, true, true);
            }
        }

        public static void SendString(short keyCode, int repeat)
        {
            SendString(new List<short> { keyCode }, repeat);
        }
    }
}
