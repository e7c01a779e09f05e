using System;
using System.Threading;
using BridaVex.setup;
using BridaVex.sharedMem;

namespace BridaVex.commands.other
{
    /// <summary>
    /// The game's save, the speed limit, the switches of the background checks, and the background
    /// checks themselves (DynamicChecks), which InitDynamic starts once per process.
    /// </summary>
    public static class GameIO
    {
        /// <summary>
        /// A pass of the checks a minute: their intervals are counted in the simulator's minutes.
        /// </summary>
        private const int CheckPeriodMs = 60000;
        private static readonly object ChecksLock = new object();
        private static readonly ManualResetEvent StopChecks = new ManualResetEvent(false);
        private static Thread _checks;

        /// <summary>
        /// Starts the checks on a background thread: a pass now, then one each period, until
        /// StopDynamicChecks. A second call while they run does nothing.
        /// </summary>
        public static void InitDynamicChecks()
        {
            lock (ChecksLock)
            {
                if (_checks != null) return;
                var dynamicChecks = new DynamicChecks(0);
                StopChecks.Reset();
                _checks = new Thread(() =>
                {
                    do
                    {
                        try
                        {
                            dynamicChecks.Check();
                        }
                        catch (Exception ex)
                        {
                            WellaVo.LogException(ex, nameof(DynamicChecks));
                        }
                    } while (!StopChecks.WaitOne(CheckPeriodMs));
                }) { IsBackground = true, Name = "DynamicChecks" };
                _checks.Start();
            }
        }

        /// <summary>
        /// The FoxVox host loads the plug-in alike: the same checks, once.
        /// </summary>
        public static void InitDynamicChecksFv()
        {
            InitDynamicChecks();
        }

        /// <summary>
        /// Ends the checks after the pass under way, so no key is left half pressed.
        /// </summary>
        public static void StopDynamicChecks()
        {
            lock (ChecksLock)
            {
                if (_checks == null) return;
                StopChecks.Set();
                _checks.Join();
                _checks = null;
            }
        }

        /// <summary>
        /// The simulator's quick save.
        /// </summary>
        public static void SaveGame()
        {
            Globals.Callbacks.Press("CampaignQuickSave");
        }

        /// <summary>
        /// The spoken speed (segment 1) or else the present indicated airspeed becomes the limit.
        /// </summary>
        public static void SetSpeedLimit()
        {
            if (!int.TryParse(Globals.vaProxy.Command.Segment(1), out int speedLimit))
            {
                speedLimit = SharedMem.GetReadings("IndicatedAirspeed");
            }
            Globals.DraroNoSpeedLimit = speedLimit;
            Globals.DraroNoIsSpeedLimit = true;
            Config.SaySomething($"Speed limit {speedLimit} knots", true);
        }

        public static void AutoSaveOn()
        {
            SetSessionFlag("DraroNoIsAutoSave", true, "Auto save on");
        }

        public static void AutoSaveOff()
        {
            SetSessionFlag("DraroNoIsAutoSave", false, "Auto save off");
        }

        public static void DynamicStatusOn()
        {
            SetSessionFlag("DraroNoIsStatusReport", true, "Dynamic status on");
        }

        public static void DynamicStatusOff()
        {
            SetSessionFlag("DraroNoIsStatusReport", false, "Dynamic status off");
        }

        private static void SetSessionFlag(string key, bool value, string sayWhat)
        {
            Globals.SessionState[key] = value;
            Config.SaySomething(sayWhat, true);
        }
    }
}
