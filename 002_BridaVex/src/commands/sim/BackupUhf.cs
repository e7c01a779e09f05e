using BridaVex.map;
using BridaVex.setup;
using BridaVex.sharedMem;
using System.Collections.Generic;
using System.Threading;
using static BridaVex.VA.CommandAttr;

namespace BridaVex.commands.sim
    {
    public class BackupUhf
        {

        public static void SetBackupUhf(
            string frequency = "",
            string sayWhat = "")
            {
            if (frequency == "")
                {
                string mHz = Globals.vaProxy.Command.Segment(1);
                string point = Globals.vaProxy.Command.Segment(3);
                string _100 = Globals.vaProxy.Command.Segment(4);
                string _10 = Globals.vaProxy.Command.Segment(5);
                // When the last digit is not spoken, "0" is appended so the frequency always has
                // six characters; "251", "3", "2" with no last digit gives "251320".
                string _1000 = _10 == "Not set" ? "0" : _10;
                sayWhat = $"{mHz} point {point}{_100}{_1000}";
                frequency = $"{mHz}{point}{_100}{_1000}";
                }

            // "0" marks a frequency that could not be found, so nothing is pressed.
            if (frequency == "0")
                {
                WellaVo.WriteToVaLog($"Could not set frequency {frequency}MHz", "orange");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                return;
                }
            // The radio is powered and put in manual backup mode before the frequency knobs are
            // pressed.
            PrepBackupRadio();
            SetComBackupMode(true);
            SetFrequency(frequency, sayWhat);
            }


        public static void PrepBackupRadio()
            {
            // Turn everything ON
            dynamic mainPower = SharedMem.GetReadings("MainPower");
            if (mainPower == "0")
                {
                Globals.Callbacks.Press("SimMainPowerBatt", "Battery power");
                // This gives the panel time to come up after switching on battery power, before
                // the radio switches are pressed.
                Thread.Sleep(1000);
                }
            Globals.Callbacks.Press("SimAuxComUFC");
            Globals.Callbacks.Press("SimBupUhfBoth");
            }

        public static void SwitchBackupComTower()
            {
            Airport jr = Globals.DraroNoRunway;
            if (jr.Name == "")
                {
                Config.SaySomething("Unable", true, 70);
                WellaVo.WriteToVaLog("No airport selected for command SwitchComTower", "orange");
                return;
                }

            string name = Globals.vaProxy.Command.Segment(1);
            SetBackupUhfTower(jr.Name, name);
            }

        public static void SetBackupUhfNearest()
            {
            string towerName = FindAirport.NearestOrDistance(isNearest: true);
            // "Not supported" comes back instead of an airport name and stops the command.
            if (towerName == "Not supported") return;
            SetBackupUhfTower(towerName);
            }

        public static void SetBackupUhfTower(
            string tower = "",
            string position = "approach",
            bool isQuiet = false)
            {
            Dictionary<string, Airport> airports = Globals.DraroNoAirportsData;
            string tName;
            string spoken;
            if (tower == "")
                {
                tName = Globals.vaProxy.Command.Segment(3);
                position = Globals.vaProxy.Command.Segment(4);
                if (position == "" || position == "Not set") position = "approach";

                spoken = $"Backup {tName} {position}";
                }
            else
                {
                tName = tower;
                spoken = $"Tuning for {tower}";
                }

            if (airports.TryGetValue(tName, out Airport airport))
                {
                string frequency = airport.GetFreq(position);
                // GetFreq returns "0" when the airport has no channel for this position.
                if (frequency == "0")
                    {
                    WellaVo.WriteToVaLog(
                        $"Could not set frequency {frequency}MHz  for {airport}",
                        "orange");
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                    return;
                    }

                PrepBackupRadio();
                // Called with true, so both switch presses are silent.
                SetComBackupMode(true);
                // The call-out comes from spoken below, so SetFrequency is given nothing to say.
                SetFrequency(frequency, "");
                if (!isQuiet) VA.CommandAttr.SaySomething(spoken);
                return;
                }

            WellaVo.WriteToVaLog($"Could not find {tName} {position}", "orange");
            WellaVo.Log($"Could not find {tName} {position}");
            }

        public static void SetBackupUhfPreset()
            {
            Dictionary<string, keyStrokes.CallBack> btns = Globals.CallBacks;
            Globals.Callbacks.Press("SimAuxComUFC");
            Globals.Callbacks.Press("SimBupUhfBoth");
            Globals.Callbacks.Press("SimAuxComBackup");
            Globals.Callbacks.Press("SimBupUhfPreset");
            // int.Parse throws if the spoken segment or the shared-memory reading is not a number.
            int preset = int.Parse(Globals.vaProxy.Command.Segment(1));
            dynamic uhfPresets = int.Parse(SharedMem.GetReadings("uhf_panel_preset"));
            dynamic subtract = preset - uhfPresets;
            dynamic isDif = subtract != 0;
            if (!isDif)
                {
                Config.SaySomething($"{preset}");
                return;
                }

            // A higher target is reached by pressing forward exactly the difference, so 5 to 9
            // takes 4 presses.
            if (subtract > 0)
                {
                subtract = preset - uhfPresets;
                Globals.Callbacks.Press(
                    "SimCycleRadioChannel",
                    $"{preset}",
                    repeat: subtract);
                return;
                }
            // The channel switch only cycles forward, so a lower preset wraps round past 19. From
            // panel preset 15 to preset 3 this gives 3 + (19 - 15) = 7 presses.
            subtract = preset + (19 - uhfPresets);
            Globals.Callbacks.Press(
                "SimCycleRadioChannel",
                $"{preset}",
                repeat: subtract);
            }

        public static void SetFrequency(string frequency, string sayWhat)
            {
            string cb = "SimBupUhfFreq";
            // The first four characters each drive one knob, 1 to 4, so the frequency must have at
            // least five characters or Substring throws.
            for (int i = 0; i <= 3; i++)
                {
                string nb = frequency.Substring(i, 1);
                string cbPress = $"{cb}{i + 1}_{nb}";
                Globals.Callbacks.Press(cbPress);
                }

            string _25;
            // The fifth knob takes a two-digit value. "251325" presses 2, 5, 1, 3 and then "25".
            if (frequency.Length == 6)
                {
                _25 = frequency.Substring(4, 2);
                if (_25 != "00" &&
                    _25 != "25" &&
                    _25 != "50" &&
                    _25 != "75")
                    {
                    WellaVo.WriteToVaLog(
                        $"Wrong backup frequency, cannot set {frequency}",
                        "Orange");
                    // Any other pair is logged and the knob is set to "00" instead, so the tuned
                    // frequency differs from the one requested.
                    _25 = "00";
                    }
                }
            else
                {
                // A five-character frequency like "25132" gives "20" for the last knob.
                _25 = frequency.Substring(4, 1) + "0";
                }

            string cbPress_25 = $"{cb}{5}_{_25}";
            Globals.Callbacks.Press(cbPress_25);
            Config.SaySomething(sayWhat);
            }

        public static void SetComBackupMode(bool isQuiet)
            {
            string spoken = isQuiet ? "" : "CNI Backup";
            Globals.Callbacks.Press("SimAuxComBackup", spoken);
            spoken = isQuiet ? "" : "Backup UHF";
            Globals.Callbacks.Press("SimBupUhfManual", spoken);
            }
        }
    }
