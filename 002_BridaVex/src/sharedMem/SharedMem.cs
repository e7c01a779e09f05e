using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BridaVex.map;
using BridaVex.setup;
using BridaVex.commands.icp;


using DraroNoSharedMem;

namespace BridaVex.sharedMem
{
    public class SharedMem
    {
        public static string[] GetDedLines()
        {
            using (var reader = new Reader())
            {
                var shared_mem_data = reader.GetCurrentData();
                if (shared_mem_data == null) return Array.Empty<string>();
                var dedLines = shared_mem_data.DEDLines;
                return dedLines;
            } 
        }

        public static Dictionary<string, DraroNoSharedMem.FlightData.OptionSelectButtonLabel[]> GetMfds()
        {
            var mfds = new Dictionary<string, DraroNoSharedMem.FlightData.OptionSelectButtonLabel[]>();
            using (var reader = new Reader())
            {
                var shared_mem_data = reader.GetCurrentData();
                if (shared_mem_data == null)
                {
                    return mfds;
                }
                mfds["rightMfd"] = shared_mem_data.rightMFD;
                mfds["leftMfd"] = shared_mem_data.leftMFD;
            }

            return mfds;
        }
        public static bool GetDataFromSharedMem()
        {
            using (var reader = new Reader())
            {
                var shared_mem_data = reader.GetCurrentData();
                if (shared_mem_data == null)
                {
                    WellaVo.WriteToVaLog("Error accessing Falcon Data. Make sure you are in the pit.", "red");
                    return false;
                }
                var stringDataList = shared_mem_data.StringData.data.ToList();
                // get plane name
                string airplaneType = stringDataList[29].value;
                Globals.vaProxy.SetText("airplaneType", airplaneType);
                // set nav mode
                var navMode = shared_mem_data.navMode;
                Globals.vaProxy.SetInt("NavMode", navMode);
                Headers.NavModes navMode_enum = (Headers.NavModes)shared_mem_data.navMode;
                string navModeTxt = navMode_enum.ToString();
                Globals.vaProxy.SetText("NavModeTxt", navModeTxt);
                // set HSI coordinates
                decimal currentLat = Convert.ToDecimal(shared_mem_data.latitude);
                Globals.vaProxy.SetDecimal("currentLat", currentLat);
                decimal currentLong = Convert.ToDecimal(shared_mem_data.longitude);
                Globals.vaProxy.SetDecimal("currentLong", currentLong);

                var lightBits = ((Headers.LightBits)(int)shared_mem_data.lightBits2).ToString();
                var lets = lightBits.Split(',');


                int currentHeading = (int)shared_mem_data.currentHeading;
                Globals.vaProxy.SetInt("currentHeading", currentHeading);
                int externalFuel = (int)shared_mem_data.externalFuel;
                Globals.vaProxy.SetInt("externalFuel", externalFuel);
                int internalFuel = (int)shared_mem_data.internalFuel;
                Globals.vaProxy.SetInt("internalFuel", internalFuel);
                int altCalReading = shared_mem_data.AltCalReading;
                Globals.vaProxy.SetInt("AltCalReading", altCalReading);
                int uhfPanelPreset = shared_mem_data.uhf_panel_preset;
                Globals.vaProxy.SetInt("uhf_panel_preset", uhfPanelPreset);

                string hsiCourse = shared_mem_data.desiredCourse.ToString(CultureInfo.InvariantCulture);
                Globals.vaProxy.SetText("hsiCourse", hsiCourse);
                string hsiHeading = shared_mem_data.desiredHeading.ToString(CultureInfo.InvariantCulture);
                Globals.vaProxy.SetText("hsiHeading", hsiHeading);

                return true;
            }
        }

        public static List<string> GetCmdsParts(string input)
        {
            // Character 0x01 is dropped. The first span enclosed in 0x02 characters becomes the
            // trailing list item, and "none" is used when no span exists.
            input = input.Replace("\u0001", "").Trim();
            string remainder = "none";
            var match = Regex.Match(input, @"\u0002(.*?)\u0002");
            if (match.Success)
            {
                remainder = match.Groups[1].Value;
                input = input.Replace(match.Value, "").Trim();
            }
            // Splitting on whitespace after a trim yields one empty string for an empty input, so
            // the list always has at least two items.
            var list = new List<string>(Regex.Split(input, @"\s+"));
            list.Add(remainder); // append ,"" or ,"PRE" or ENAG or INC etc
            return list;
        }
        public static List<List<string>> GetCmdsProgNum()
        {
            List<List<string>> results = new List<List<string>>();
            using (var reader = new Reader())
            {
                var shared_mem_data = reader.GetCurrentData();
                if (shared_mem_data == null) return results;
                var dedLines = shared_mem_data.DEDLines;
                foreach (var line in dedLines)
                {
                    var list = GetCmdsParts(line);
                    results.Add(list);
                }
            } 

            return results;
        }

        public static TilsState GetDedDataForTils()
        {
            using (var reader = new Reader())
            {
                int column = 0;
                int row = 0;
                string caller;
                var shared_mem_data = reader.GetCurrentData();
                if (shared_mem_data == null)
                {
                    WellaVo.WriteToVaLog("Error accessing Falcon Data. Make sure you are in the pit.", "red");
                    return new TilsState { TacanBand = "X", TacanMode = "A-A", Field = "Err" };
                }
                var dedLines = shared_mem_data.DEDLines;
                var invertLines = shared_mem_data.Invert;
                // The last 0x02 marker found wins. Each row breaks only at its own first marker,
                // so a later row overrides an earlier one. The positions are 1-based.
                for (int rowIndex = 0; rowIndex < dedLines.Length; rowIndex++)
                {
                    var line = dedLines[rowIndex];
                    var chars = line.ToCharArray();
                    for (int colIndex = 0; colIndex < chars.Length; colIndex++)
                    {
                        char c = chars[colIndex];
                        if (c == ((char)2))
                        {
                            column = colIndex + 1;
                            row = rowIndex + 1;
                            break;
                        }
                    }
                }

                bool isCmdStrgInverted = false;
                var byteArray = System.Text.Encoding.Default.GetBytes(invertLines[2] ?? string.Empty);
                var invertLine = invertLines[2];
                // The inverted marker is checked at column 15 of row 3, the same cell where a 0x02
                // marker is read as the CMD_STRG field.
                if (!string.IsNullOrEmpty(invertLine) && invertLine.Length > 14)
                {
                    isCmdStrgInverted = invertLine[14] == (char)2;
                }

                // Only these three 1-based cursor positions are recognised; any other position, or
                // no marker at all, gives "Err".
                if (row == 3 && column == 7)
                {
                    caller = "TACAN_ILS_FREQ";
                }
                else if (row == 3 && column == 14)
                {
                    caller = "CMD_STRG";
                }
                else if (row == 5 && column == 15)
                {
                    caller = "CRC";
                }
                else
                {
                    caller = "Err";
                }

                // These fixed substrings need row 5 to have at least 7 characters and row 1 at
                // least 8; shorter lines throw.
                var tacanBand = dedLines[4].Substring(6, 1);
                var tacanMode = dedLines[0].Substring(5, 3);

                TilsState p = new TilsState() { TacanBand = tacanBand, TacanMode = tacanMode, Field = caller,IsCmdStrgInverted = isCmdStrgInverted };
                return p;
            }
        }

        /// <summary>
        /// The dial name must be one of the keys built in ReadData; an unknown name throws
        /// KeyNotFoundException.
        /// </summary>
        public static dynamic GetReadings(string dialName)
        {
            var allReadings = ReadData();
            return allReadings[dialName];
        }

        public static Dictionary<string, dynamic> GetReadings(List<string> dialNames)
        {
            var allReadings = ReadData();
            var readings = new Dictionary<string, dynamic>();
            foreach (var dialName in dialNames) readings[dialName] = allReadings[dialName];
            return readings;
        }

        private static Dictionary<string, object> ReadData()
        {
            var wpData = new List<SteerPoint>
            {
                new SteerPoint(1, 2566584.2, 1746589.4, 0, 0, 0, 0),
                new SteerPoint(2, 2451785, 1625230.1, 0, 0, 0, 0),
                new SteerPoint(3, 2353385.8, 1680989.8, 0, 0, 0, 0),
                new SteerPoint(4, 2300906, 1707229.6, 0, 0, 0, 0),
                new SteerPoint(5, 2743703.2, 1881068.5, 0, 0, 0, 0),
                new SteerPoint(6, 2792903, 1900748.4, 0, 0, 0, 0),
                new SteerPoint(7, 2956902, 1966348, 0, 0, 0, 0),
                new SteerPoint(8, 2697783.5, 1871228.6, 0, 0, 0, 0),
                new SteerPoint(9, 2297626, 1713789.5, 0, 0, 0, 0),
                new SteerPoint(10, 2386185.5, 1723629.5, 0, 0, 0, 0),
                new SteerPoint(11, 2566584.2, 1746589.4, 0, 0, 0, 0),
                new SteerPoint(12, 2543624.5, 1749869.4, 0, 0, 0, 0)
            };

            var r = new Dictionary<string, object>
            {
                ["airplaneType"] = "X",
                ["engineRpm"] = 0,
                ["ownX"] = "0",
                ["ownY"] = "0",
                ["externalFuel"] = "0",
                ["internalFuel"] = "0",
                ["totalFuel"] = "0",
                ["bingoFuel"] = "0",
                ["altCalReading"] = "0",
                ["currentHeading"] = "070",
                ["hsiCourse"] = "0",
                ["hsiHeading"] = "0",
                ["navMode"] = "0",
                ["currentTime"] = "0",
                ["EcmPwr"] = "Off",
                ["uhf_panel_frequency"] = "0",
                ["MainPower"] = "0",
                ["uhf_panel_preset"] = "0",
                ["IndicatedAirspeed"] = 0,
                ["gsMax"] = "0",
                ["gsMin"] = "0",
                ["sunAzimuth"] = "0",
                ["sunElevation"] = "0",
                ["aauz"] = "0",
                ["fuelFlow"] = "-1",
                ["speedBrake"] = "-1",
                ["RefuelRDY"] = "off",
                ["noseGear"] = "up",
                ["gearPos"] = "up",
                ["keyFile"] = "nan",
                ["ecmBits"] = Array.Empty<string>(),
                ["wpData"] = wpData,
                ["BmsPictureDirectory"] = "b:\\Falcon\\Misc\\Save\\Pictures\\",
                ["callSignInfo"] = CallSignInfo.Debug()
            };
            string latitude, longitude, y, x;
            switch (Globals.DraroNoTheater)
            {
                case "Falklands":
                    latitude = "-52.13";
                    longitude = "-60.846";
                    x = "1533643";
                    y = "4280554";
                    break;
                case "Israel1":
                    latitude = "29.62";
                    longitude = "34.5";
                    x = "829206";
                    y = "1520944";
                    break;
                case "Israel":
                    latitude = "31.15";
                    longitude = "34.13";
                    x = "1410000";
                    y = "1440944";
                    break;
                case "Israel2":
                    latitude = "32.25";
                    longitude = "35.15";
                    x = "1830000";
                    y = "1700000";
                    break;
                case "Balkans1":
                    latitude = "41.49";
                    longitude = "18.19";
                    x = "2657500";
                    y = "622712";
                    break;
                case "Balkans2":
                    latitude = "42.25";
                    longitude = "20.25";
                    x = "1856000";
                    y = "2650000";
                    break;
                case "Balkans":
                    latitude = "42.15";
                    longitude = "19.54";
                    x = "1886000";
                    y = "2563500";
                    break;
                case "Hellas WCP":
                    latitude = "40.51";
                    longitude = "22.06";
                    x = "829206";
                    y = "1520944";
                    break;
                default:
                    latitude = "29.62";
                    longitude = "34.5";
                    x = "2577490";
                    y = "620976";
                    break;
            }

            r["latitude"] = latitude;
            r["longitude"] = longitude;
            // The fallback branch stores the theatre's first value under "y" and its second under
            // "x"; with live data both keys are overwritten from x and y.
            r["y"] = x;
            r["x"] = y;
            using (var reader = new Reader())
            {
                var shared_mem_data = reader.GetCurrentData();
                var ecmPwrTxt = new List<string>();
                // A fresh list replaces the sample steerpoints so that live data starts empty; a
                // flight with no waypoint strings yields an empty list.
                wpData = new List<SteerPoint>();
                // Without shared memory, or when the HSI bits do not report Flying, the defaults
                // and theatre coordinates above are returned. The sample steerpoint list and debug
                // callsign then stay in place, because the new empty list is stored only further
                // down.
                if (shared_mem_data == null || !GetStatus("isFlying")) return r;
                CallSignInfo callSignInfo = null;
                foreach (var x1 in shared_mem_data.StringData.data)
                {
                    var strIdDebug = (Headers.StringIdentifier)(int)x1.strId;
                    var xx = strIdDebug.ToString();
                    string data = x1.value;
                    string crazyDebugInfoBatman = $"{(Headers.StringIdentifier)(int)x1.strId}, {x1.value}";
                    ecmPwrTxt.Add(crazyDebugInfoBatman);

                    switch (strIdDebug)
                    {
                        case Headers.StringIdentifier.sitvoicehelper:
                            callSignInfo = ParseVoiceHelperString(x1.value ?? "");
                            break;
                    }
                    // Parse wp data
                    if (crazyDebugInfoBatman.Contains("NavPoint") && crazyDebugInfoBatman.Contains(",WP,"))
                    {
                        var parts = crazyDebugInfoBatman
                            .Split(',')
                            .Select(word => word.Trim())
                            .ToArray();

                        int index = int.Parse(parts[1].Replace("NP:", ""));
                        double wpLongitude = double.Parse(parts[3], CultureInfo.InvariantCulture);
                        double wpLatitude = double.Parse(parts[4], CultureInfo.InvariantCulture);
                        wpData.Add(new SteerPoint(index, wpLongitude, wpLatitude, 0, 0, 0, 0));
                    }

                    if (crazyDebugInfoBatman.Contains("BmsPictureDirectory"))
                    {
                        // Captures a drive-letter path through to the end of the line, so only
                        // absolute Windows paths are accepted.
                        var match = Regex.Match(crazyDebugInfoBatman, @"[A-Za-z]:\\.*$");
                        if (match.Success)
                        {
                            r["BmsPictureDirectory"] = match.Value;
                        }
                    }
                }

                // try to get from log file
                if (callSignInfo == null)
                {
                    if (Config.IsFalconRunning(true))
                    {
                        if (GetPlayerCallsignFrom_Log(out var callSign, out var slot))
                        {
                            callSignInfo = CallSignInfo.Default();
                            callSignInfo.PlayerCallsign = callSign;
                            callSignInfo.PlayerSlot = slot;
                            callSignInfo.CallSingSource = CallSingSource.LogFile;
                        }
                        else
                        {
                            callSignInfo = Globals.PlayerCallSignInfo;
                        }
                    }
                    else
                    {
                        callSignInfo = Globals.PlayerCallSignInfo;
                    }


                }
                r["callSignInfo"] = callSignInfo;
                // Callsign info is cached globally so a later read without a voice-helper string
                // and without a usable log can reuse the last known value.
                Globals.PlayerCallSignInfo = callSignInfo;

   
                
                r["wpData"] = wpData;

                var ecmBits = shared_mem_data.ecmBits;
                r["ecmBits"] = ecmBits;

                var descriptionAndValue = shared_mem_data.StringData.data.ToList();
                
                // Fixed positions in the string data: index 1 is read as the key file and index 29
                // as the aircraft type. The list must hold at least 30 entries.
                string keyFile = descriptionAndValue[1].value;
                string airplaneType = descriptionAndValue[29].value;
                // copiedd from MvrData class
                // LightBits2
                // Mask for ECM power. If there is no ECM Jammer installed this bit will
                // only indicate Jammer Power: 0 = Off; 1 = On.
                // If an active Jammer is installed and the Jammer is healthy, the bit will indicate
                // that the ECM Jammer is in operation and jamming.
                // If the Jammer is damaged or inoperable this bit will indicate bit power state
                // (Ex. ECM light will be off).
                // Power: Off, On,
                // Operation: Not Jamming, Jamming,

                var EcmPwrAsEnum = (Headers.LightBits2)((int)(shared_mem_data.lightBits2 & 0x10000u));


                var LightBitsValueType = (Headers.LightBits)(int)shared_mem_data.lightBits;
                var lightBitsAsArray = LightBitsValueType.ToString()
                    .Split(',')
                    .Select(p => p.Trim())
                    .ToArray();

                var lightBits3ValueType = (Headers.LightBits3)(int)shared_mem_data.lightBits3;
                var lightBits3AsArray = lightBits3ValueType.ToString()
                    .Split(',')
                    .Select(p => p.Trim())
                    .ToArray();

                // The variable name says nosewheel, but it holds the RefuelRDY light; it ends up
                // in "RefuelRDY".
                string nosewheelStatus = lightBitsAsArray.Contains("RefuelRDY") ? "on" : "off";
                r["keyFile"] = keyFile;
                r["noseGear"] = lightBits3AsArray.Contains("NoseGearDown") ? "dn" : "up";
                // test for DraroNoOverlay
                r["airplaneType"] = airplaneType;
                r["x"] = ((int)shared_mem_data.x).ToString(CultureInfo.InvariantCulture);
                r["y"] = ((int)shared_mem_data.y).ToString(CultureInfo.InvariantCulture);
                r["latitude"] = shared_mem_data.latitude.ToString(CultureInfo.InvariantCulture);

                r["bingoFuel"] = shared_mem_data.bingoFuel.ToString(CultureInfo.InvariantCulture);
                // longitude is written to both keys here; "totalFuel" is then overwritten with
                // internal plus external fuel.
                r["totalFuel"] = r["longitude"] = shared_mem_data.longitude.ToString(CultureInfo.InvariantCulture);

                r["engineRpm"] = (int)Math.Round(shared_mem_data.rpm);
                r["ownX"] = Math.Round(shared_mem_data.x).ToString(CultureInfo.InvariantCulture);
                r["ownY"] = Math.Round(shared_mem_data.y).ToString(CultureInfo.InvariantCulture);
                r["externalFuel"] = Math.Round(shared_mem_data.externalFuel).ToString(CultureInfo.InvariantCulture);
                r["internalFuel"] = Math.Round(shared_mem_data.internalFuel).ToString(CultureInfo.InvariantCulture);
                r["totalFuel"] = Math.Round(shared_mem_data.internalFuel + shared_mem_data.externalFuel)
                    .ToString(CultureInfo.InvariantCulture);
                r["altCalReading"] = shared_mem_data.AltCalReading.ToString();
                r["currentHeading"] = Math.Round(shared_mem_data.currentHeading).ToString(CultureInfo.InvariantCulture);

                r["hsiCourse"] = Math.Round(shared_mem_data.desiredCourse).ToString(CultureInfo.InvariantCulture);
                r["hsiHeading"] = Math.Round(shared_mem_data.desiredHeading).ToString(CultureInfo.InvariantCulture);

                // Any gear position that rounds to anything other than 0 reports "dn"; 0.4 rounds
                // to 0 and gives "up".
                r["gearPos"] = Math.Round(shared_mem_data.gearPos) == 0 ? "up" : "dn";
                r["navMode"] = shared_mem_data.navMode.ToString();
                r["currentTime"] = shared_mem_data.currentTime.ToString();
                r["EcmPwr"] = EcmPwrAsEnum.ToString();
                r["uhf_panel_frequency"] = shared_mem_data.uhf_panel_frequency.ToString();
                r["uhf_panel_preset"] = shared_mem_data.uhf_panel_preset.ToString();
                r["MainPower"] = shared_mem_data.MainPower.ToString();
                r["IndicatedAirspeed"] = (int)Math.Round(shared_mem_data.kias);

                r["gsMax"] = shared_mem_data.gsMax.ToString(CultureInfo.InvariantCulture);
                r["gsMin"] = shared_mem_data.gsMin.ToString(CultureInfo.InvariantCulture);
                r["sunAzimuth"] = shared_mem_data.sunAzimuth.ToString(CultureInfo.InvariantCulture);
                r["sunElevation"] = shared_mem_data.sunElevation.ToString(CultureInfo.InvariantCulture);
                // The sign is inverted after rounding; for example, aauz 12.6 gives "-13".
                r["aauz"] = (-Math.Round(shared_mem_data.aauz)).ToString(CultureInfo.InvariantCulture);
                r["fuelFlow"] = Math.Round(shared_mem_data.fuelFlow).ToString(CultureInfo.InvariantCulture);
                // The speed brake value is scaled by 60 before rounding; 0.5 gives "30".
                r["speedBrake"] = Math.Round(60 * shared_mem_data.speedBrake).ToString(CultureInfo.InvariantCulture);
                r["RefuelRDY"] = nosewheelStatus;
            }

            return r;
        }

        /// <summary>
        /// The defaults describe a parked, paused, exited state. They are returned as they are when
        /// the process is not running, so callers see the game as not in 3D.
        /// </summary>
        public static Dictionary<string, bool> GetStatus()
        {
            var data = new Dictionary<string, bool>();
            var isFalconRunning = Config.IsProcessRunning("Falcon BMS");
            data["isFalconRunning"] = isFalconRunning;
            data["isOnGround"] = true;
            data["isFlying"] = false;
            data["NoseGearDown"] = false;
            data["LeftGearDown"] = false;
            data["RightGearDown"] = false;
            data["RefuelRDY"] = false;
            data["AVTR"] = false;
            data["SEAT_ARM"] = false;
            data["IsEndFlight"] = false;
            data["IsEjecting"] = false;
            data["In3D"] = false;
            data["IsExitGame"] = true;
            data["IsFrozen"] = true;
            data["IsPaused"] = true;
            data["IsOnGround"] = true;

            if (!isFalconRunning) return data;
            using (var reader = new Reader())
            { 
            if (reader != null)
                {
                    // Each bit field is cast to its enum, and the comma-separated flag names are
                    // used as a set. An unnamed bit pattern yields a number, which matches no flag
                    // name.
                    var shared_mem_data = reader.GetCurrentData();
                    if (shared_mem_data == null) return data;
                    // first part
                    var lightBits = ((Headers.LightBits)(int)shared_mem_data.lightBits)
                        .ToString()
                        .Split(',')
                        .Select(p => p.Trim())
                        .ToHashSet();

                    var lightBits2 = ((Headers.LightBits2)(int)shared_mem_data.lightBits2)
                        .ToString()
                        .Split(',')
                        .Select(p => p.Trim())
                        .ToHashSet();

                    var lightBits3 = ((Headers.LightBits3)(int)shared_mem_data.lightBits3)
                        .ToString()
                        .Split(',')
                        .Select(p => p.Trim())
                        .ToHashSet();

                    var hsiBits = ((Headers.HsiBits)(int)shared_mem_data.hsiBits)
                        .ToString()
                        .Split(',')
                        .Select(p => p.Trim())
                        .ToHashSet();

                    var iV = shared_mem_data.IntellivibeData;


                    data["isOnGround"] = lightBits3.Contains("OnGround");
                    data["isFlying"] = hsiBits.Contains("Flying");
                    data["AVTR"] = hsiBits.Contains("AVTR");
                    data["NoseGearDown"] = lightBits3.Contains("NoseGearDown");
                    data["LeftGearDown"] = lightBits3.Contains("LeftGearDown");
                    data["RightGearDown"] = lightBits3.Contains("RightGearDown");
                    data["RefuelRDY"] = lightBits.Contains("RefuelRDY");
                    data["SEAT_ARM"] = lightBits2.Contains("SEAT_ARM");
                    // IntellivibeData
                    data["IsEndFlight"] = iV.IsEndFlight;
                    data["IsEjecting"] = iV.IsEjecting;
                    data["In3D"] = iV.In3D;
                    data["IsExitGame"] = iV.IsExitGame;
                    data["IsFrozen"] = iV.IsFrozen;
                    data["IsPaused"] = iV.IsPaused;
                    data["IsOnGround"] = iV.IsOnGround;
                }

                return data;
            }
        }

        public static bool GetStatus(string bulbName)
        {
            var data = GetStatus();
            return data[bulbName];
        }

        public static bool IsIn3D()
        {
            var data = GetStatus();
            // This is true only when the game is in 3D and not paused, ending the flight, ejecting
            // or exiting.
            return data["In3D"] && !data["IsPaused"] && !data["IsEndFlight"] && !data["IsEjecting"] && !data["IsExitGame"];
        }

        /// <summary>
        /// vaProxy is not used; this overload only adds a running check, a log line and a beep
        /// before reading the status.
        /// </summary>
        public static bool GetStatus(object vaProxy, string bulbName)
        {
            if (!GetStatus("isFalconRunning"))
            {
                WellaVo.WriteToVaLog("Falcon is not running. Aborting command", "orange");
                Console.Beep();
                return false;
            }

            return GetStatus(bulbName);
        }

        /// <summary>
        /// The expected form is "callsign|xP,tanker,awacs,departure,arrival,alternate". Anything
        /// other than two pipe parts or six comma values returns null, which makes the caller try
        /// the log.
        /// </summary>
        private static CallSignInfo ParseVoiceHelperString(string line)
        {
            if (string.IsNullOrWhiteSpace(line))
                return null;

            var parts = line.Split('|');
            if (parts.Length != 2)
                return null;

            string playerCallsign = parts[0].Trim().ToLowerInvariant(); // e.g., "batman"
            string commandStr = parts[1].Trim();                        // e.g., "3P,texaco1,wizard1,COAT0001,woodstockwest,other"

            if (commandStr.Length < 4)
                return null;

            // The slot is the digit before the 'P' of the first value: "3P,..." gives 3. Without a
            // slot number there, the result is 1.
            int.TryParse(commandStr.Split(',')[0].Trim().TrimEnd('P'), out int j);
            if (j == 0 || j < 1) // no slot number means the slot marker is not included
            {
                j = 1; // default to slot 1
            }

            var values = commandStr.Split(',');
            if (values.Length != 6)
                return null;

            string rawTanker = values[1].Trim().ToLowerInvariant();  // "texaco1"
            string rawAwacs = values[2].Trim().ToLowerInvariant();  // "wizard1"
            string departure = values[3].Trim().ToLowerInvariant();  // "COAT0001"
            string arrival = values[4].Trim().ToLowerInvariant();  // "woodstockwest"
            string alternate = values[5].Trim().ToLowerInvariant();  // "other"

            // Parse "text + number" fields
            var tankerMatch = Regex.Match(rawTanker, @"^(.*?)(\d+)$");
            var awacsMatch = Regex.Match(rawAwacs, @"^(.*?)(\d+)$");

            string tankerCallsign = tankerMatch.Success ? tankerMatch.Groups[1].Value : rawTanker;
            int tankerNumber = tankerMatch.Success && int.TryParse(tankerMatch.Groups[2].Value, out var t) ? t : 0;

            string awacsCallsign = awacsMatch.Success ? awacsMatch.Groups[1].Value : rawAwacs;
            int? awacsNumber = awacsMatch.Success && int.TryParse(awacsMatch.Groups[2].Value, out var a) ? a : 0;

            return new CallSignInfo
            {
                PlayerCallsign = playerCallsign.Trim(),
                PlayerSlot = j,
                TankerCallsign = tankerCallsign.Trim(),
                TankerNumber = tankerNumber,
                AwacsCallsign = awacsCallsign.Trim(),
                AwacsNumber = awacsNumber,
                Departure = departure,
                Arrival = arrival,
                Alternate = alternate,
                CallSingSource = CallSingSource.SharedMem
            };
        }
        public static bool GetPlayerCallsignFrom_Log(out string playerCallsign, out int playerSlot)
        {
            playerCallsign = null;
            playerSlot = 0;

            string logDir = Path.Combine(Globals.FalconDir, @"User", "Logs");
            if (!Directory.Exists(logDir)) return false;

            string[] files = Directory.GetFiles(logDir, "*_xlog.txt");
            if (files.Length == 0) return false;

            // Only the most recently written *_xlog.txt file is searched.
            var newestFile = files
                .Select(f => new FileInfo(f))
                .OrderByDescending(f => f.LastWriteTime)
                .First();

            // ReadWrite sharing allows reading while the simulator still holds the log open for
            // writing.
            using (var fs = new FileStream(newestFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(fs))
            {
                var lines = reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                // The search scans from the end, so the latest join wins.
                for (int i = lines.Length - 1; i >= 0; i--) // read from most recent to oldest
                {
                    var line = lines[i];

                    if (line.Contains("CHAT") && line.Contains("joined as"))
                    {
                        var match = Regex.Match(
                            line,
                            @"CHAT\s+.*?\s+joined as\s+([A-Za-z]+)(\d+)",
                            RegexOptions.IgnoreCase
                        );

                        if (match.Success)
                        {
                            string fullCallsign = match.Groups[1].Value + match.Groups[2].Value;
                            var slotString = match.Groups[2].Value;
                            // Only the last digit is taken as the slot, and the callsign keeps any
                            // digits before it. For "viper12", the callsign is "viper1" and the
                            // slot is 2.
                            if (!int.TryParse(slotString.Substring(slotString.Length - 1), out playerSlot))
                            {
                                playerSlot = 0; // if parsing fails, default to 0;
                                continue;
                            }

                            // remove slot part to isolate client callsign
                            playerCallsign = fullCallsign.Substring(0, fullCallsign.Length - 1);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static (double Latitude, double Longitude) GetOwnCoordinates()
        {
            var keys = new List<string> { "latitude", "longitude" };
            var readings = GetReadings(keys);
            // Both values are invariant-culture strings in ReadData, so parsing with the invariant
            // culture avoids locale decimal commas.
            double latitude = Convert.ToDouble(readings["latitude"], CultureInfo.InvariantCulture);
            double longitude = Convert.ToDouble(readings["longitude"], CultureInfo.InvariantCulture);
            return (latitude, longitude);
        }
    }
}
