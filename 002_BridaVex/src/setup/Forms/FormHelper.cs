/*
 * Voice-command helpers that find native windows by title, bring them forward, drive the
 * spoken-phrases form with keystrokes, and rescale forms under VoiceAttack 2.x. FilterPhraseForm
 * reads the phrase and display mode from command segments. It then picks one of three routes from
 * config: the OK display, the in-game display, or the phrase form itself, which it types into with
 * SendKeys. Both in-3D routes set a session flag around the filter call. The form route and
 * TogglePhraseColor can send focus back to the Falcon BMS window afterwards.
 */
using BridaVex.keyStrokes;
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;  // For SendKeys functionality
using System.Runtime.InteropServices;
using System.Drawing;

using System.Windows;
using System.Windows.Interop;

namespace BridaVex.setup.Forms
{
    public class FormHelper
    {
        // P/Invoke methods to work with native Windows
        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        // Bring a window to the foreground if it's open
        public static bool BringToFront(string title)
        {
            // Passing a null class name makes FindWindow match on the window title alone.
            IntPtr handle = FindWindow(null, title);
            if (handle == IntPtr.Zero)
                return false;

            // The return value of SetForegroundWindow is ignored, so true here means the window
            // was found, not that it actually took focus.
            SetForegroundWindow(handle);
            return true;
        }



        
        public static void FilterPhraseForm()
        {
            string filterPhrase = Globals.vaProxy.Command.Segment(1);
            string showPhraseType = Globals.vaProxy.Command.Segment(3);
            // For example, segment 1 "fuel" with segment 3 "Not set" gives "fuel", while segment 3
            // "left" gives "fuel and left"; this combined text is only spoken back, never sent as
            // the filter.
            string combinedPhrase = showPhraseType == "Not set" ? filterPhrase :
                                    (filterPhrase + " and " + showPhraseType);


            Debug.Print("Running FilterPhraseForm...", 1);


            // OK_UseIn3D is checked before ShowPhrasesIn3D. Whenever either one is true the method
            // returns from inside its branch, so the form route below never runs.
            if (ConfigFile.IsTrue("OK_UseIn3D"))
            {
                // The filter is sent only when this flag check returns true; otherwise the user
                // hears "Say again" and nothing is shown.
                if (Config.CheckIfFlagIsSet("DraroNoBmsDynamicCheckIsRunning", false))
                {


                    if (ConfigFile.IsTrue("repeatPhraseFilter") == true)
                        Config.SaySomething(combinedPhrase);

                    // This session flag is true only for the duration of the ShowInOK call, so
                    // other code reading SessionState can tell a filter is in progress.
                    Globals.SessionState["DraroNoBmsFilterPhraseIsRunning"] = true;
                    Debug.Print("Sending ShowInOK...", 1);
                    SilentFilter.ShowInOK(filterPhrase, showPhraseType);
                    Globals.SessionState["DraroNoBmsFilterPhraseIsRunning"] = false;
                    return;
                }
                else
                {
                    Config.SaySomething("Say again");
                    return;
                }
            }
            else if (ConfigFile.IsTrue("ShowPhrasesIn3D"))
            {
                // The in-game display is used only while IsInThePit is true; otherwise "Unable" is
                // spoken.
                if (Config.IsInThePit())
                {
                    if (Config.CheckIfFlagIsSet("DraroNoBmsDynamicCheckIsRunning", false))
                    {


                        if (ConfigFile.IsTrue("repeatPhraseFilter") == true)
                            Config.SaySomething(combinedPhrase);

                        Globals.SessionState["DraroNoBmsFilterPhraseIsRunning"] = true;
                        SilentFilter.ShowInBms(filterPhrase, showPhraseType);
                        Globals.SessionState["DraroNoBmsFilterPhraseIsRunning"] = false;
                        return;
                    }
                    else
                    {
                        Config.SaySomething("Say again");
                        return;
                    }
                }
                else
                {
                    Config.SaySomething("Unable");
                    return;
                }

            }

            // Original form-based behavior
            if (!BringToFront("DraroNo BMS Spoken phrases"))
            {
                // If no window with that title exists, the form is created, and the thread then
                // sleeps one second so the window can appear before keystrokes are sent to it.
                Config.SaySomething("Showing the Phrase Form");
                BridaVex.Forms.WPF.Helper.SendPhraseForm.Create();
                System.Threading.Thread.Sleep(1000); // Allow time for form loading
            }

            // In SendKeys syntax % means Alt, so this sends Alt+F; ten Backspaces then clear the
            // old text before the phrase is typed. All keys go to whichever window has focus.
            SendKeys.SendWait("%(F)");
            SendKeys.SendWait("{BS 10}");
            // The phrase is sent as it is, so characters that SendKeys treats as special, such as
            // + ^ % ~ and braces, are read as key codes rather than typed as text.
            SendKeys.SendWait(filterPhrase);

            // ReturnToFalcon has to equal the exact string "True"; any other value, including
            // "true", leaves focus where it is.
            if (Config.IsFalconRunning() && ConfigFile.GetEntry("ReturnToFalcon") == "True")
            {
                CallBacks.BringAppToFront("Falcon BMS");
            }
        }





        public static void TogglePhraseColor()
        {
            if (BringToFront("DraroNo BMS Spoken phrases"))
            {

                // Alt+M is sent only after the phrases window was found and brought forward.
                SendKeys.SendWait("%(M)");

                if (Config.IsFalconRunning() && ConfigFile.GetEntry("ReturnToFalcon") == "True")
                {
                    CallBacks.BringAppToFront("Falcon BMS");
                }
            }
            else
            {
                Config.SaySomething("Unable");
            }
        }




        // Check if another instance of a form is already open
        public static bool IsFormOpen(string title)
        {
            IntPtr handle = FindWindow(null, title);
            // True means some top-level window with this exact title exists, not necessarily one
            // this process created.
            return handle != IntPtr.Zero;
        }



        public static void ApplyUIScaling(Form form)
        {
            var targetVersion = new Version(2, 0, 0, 0);

            if (form == null) return;

            // Set AutoScaleMode to Dpi for better handling of display scaling
            form.AutoScaleMode = AutoScaleMode.Dpi;

            // This version-dependent code is specific to VoiceAttack 2.x
            if (Globals.vaProxy.VAVersion > targetVersion)
            {
                try
                {
                    // Get UI scale from config
                    double scale = double.Parse(ConfigFile.GetEntry("Va2Scaling"));

                    double appliedScale;
                    // For example, Va2Scaling 0.8 gives 0.8; Va2Scaling 1.25 with UIScale 1.5
                    // gives 1/1.5 ≈ 0.667, so once the setting is 1 or more its own value is not
                    // used.
                    if (scale < 1.0)
                    {
                        // Allow scaling down if user wants smaller UI
                        appliedScale = scale;
                    }
                    else
                    {
                        // Compensate for VoiceAttack's own UI scaling
                        appliedScale = 1 / Globals.vaProxy.UIScale;
                    }

                    // Apply the scaling
                    form.Scale(new SizeF((float)appliedScale, (float)appliedScale));

                    // Log the scaling for debugging
                    Globals.vaProxy.WriteToLog($"UI Scale applied: {appliedScale}", Globals.LogStatus);
                }
                catch (Exception ex)
                {
                    Globals.vaProxy.WriteToLog($"DraroNo Scaling error: {ex.Message}", Globals.LogWarning);
                }
            }
        }




    }
}
