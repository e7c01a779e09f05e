using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BridaVex.commands.dials;
using BridaVex.commands.sim;
using BridaVex.setup;
using BridaVex.sharedMem;

namespace BridaVex.commands.icp;

public class Icp
{
    public static BmsFile.BMSUtils.BmsFile? BmsFile;

    public static map.Drawer.MapGen? MapGen;

    public static void SetComFreq(string comNUm, string freq = "")
    {
        SetComMode();

        Press("RETURN");
        Press(comNUm == "1" ? "COM1" : "COM2");

        string spokenPhrase;
        if (freq == "")
        {
            string com1Segment1 = Globals.vaProxy.Command.Segment(1);
            string com1Segment3 = Globals.vaProxy.Command.Segment(3);
            string com1Segment4 = Globals.vaProxy.Command.Segment(4);
            string com1Segment5 = Globals.vaProxy.Command.Segment(5);

            if (com1Segment5 == "Not set") com1Segment5 = "0";
            spokenPhrase = com1Segment1 + " point " + com1Segment3 + com1Segment4 + com1Segment5;
            freq = com1Segment1 + com1Segment3 + com1Segment4 + com1Segment5;
        }
        else
        {
            spokenPhrase = "";
        }

        PressNumber(freq);
        VA.CommandAttr.SaySomething(spokenPhrase, false);
    }

    public static void SetComPreset(string comNUm)
    {
        SetComMode();

        Press("RETURN");
        Press(comNUm == "1" ? "COM1" : "COM2");
        string input = Globals.vaProxy.Command.Segment(1);
        string spokenPhrase = input;
        PressNumber(input);
        VA.CommandAttr.SaySomething(spokenPhrase, false);
    }

    public static void SetStptAuto()
    {
        string stptState = Globals.vaProxy.Command.Segment(4);
        SelectPage("STPT");
        var ogInputLine = new DedPage();
        var ogLine4 = ogInputLine.DedLines[0][3].ToLower();
        if (ogLine4 == "auto" || ogLine4 == "man")
        {
            if (ogLine4 != stptState)
            {
                Press("RIGHT");
                Config.SaySomething(stptState);
            }
        }
        else
        {
            WellaVo.WriteToVaLog("Could not read STPT state", "orange");
        }

        Press("RTN");
    }

    public static void SetLaserCode(bool isTgp = true)
    {
        string laserCodeFopInput = Globals.vaProxy.Command.Segment(1);
        SelectSubPage("0", "");
        Press("5");

        // read again to see if the cmbt is even ready
        var dedPage = new DedPage();

        // Segment 3 of the fourth DED line is compared to "CMBT"; when it differs, a trailing "0"
        // is pressed after the code to commit it.
        var isNotCmbtPage = dedPage.DedLines[3][1] != "CMBT";
        if (isTgp)
            Press("UP");

        PressNumber(laserCodeFopInput);
        if (isTgp)
            Press("DN");
        if (isNotCmbtPage)
            Press("0"); // press the final 0 to enter the laser code

        var output = laserCodeFopInput + " was set";
        VA.CommandAttr.SaySomething(output, false);

        Globals.DraroNoLaserCodeIsLoad = true;
    }

    public static void SetLastCmbt()
    {
        SelectSubPage("0", "");
        Press("5");
        // read again to see if the cmbt is even ready
        var dedPage = new DedPage();

        // This uses the same CMBT check as SetLaserCode. When it is false, nothing is pressed
        // after the page select, and the DED stays on the sub page.
        var isNotCmbtPage = dedPage.DedLines[3][1] != "CMBT";
        if (isNotCmbtPage)
        {
            Press("DN");
            Press("0");
            Thread.Sleep(3);
            Press("RTN");
        }
    }

    public static void SetIlsFreq(string freq = "")
    {
        string spokenFreq;
        if (freq != "")
        {
            spokenFreq = "";
        }
        else
        {
            string ilsSegment1 = Globals.vaProxy.Command.Segment(1);
            string ilsSegment3 = Globals.vaProxy.Command.Segment(3);
            string ilsSegment4 = Globals.vaProxy.Command.Segment(4);
            string ilsSegment5 = Globals.vaProxy.Command.Segment(5);

            if (ilsSegment5 == "Not set")
            {
                freq = ilsSegment1 + ilsSegment3 + ilsSegment4 + "0";
            }
            else
            {
                freq = ilsSegment1 + ilsSegment3 + ilsSegment4 + ilsSegment5;
            }

            spokenFreq = ilsSegment1 + " point " + freq.Substring(ilsSegment1.Length);
        }

        SelectAndResetTilsPage();
        PressNumber(freq);
        VA.CommandAttr.SaySomething(spokenFreq, false);
    }

    public static void SetCmdStrg(bool isOn = true) // "CMD_STRG", "DISPENSE ON "
    {
        SelectAndResetTilsPage();
        var state = SharedMem.GetDedDataForTils();
        if (state == null)
        {
            WellaVo.WriteToVaLog("Could not read TILS state", "orange");
            WellaVo.Log("Could not read TILS state");
            Config.SaySomething("unable");
        }
        else if (state.IsCmdStrgInverted && !isOn)
        {
            // "CMD_STRG", "DISPENSE ON "
            Press("UP");
            Press("M-SEL");
            Config.SaySomething("off");
        }
        else if (!state.IsCmdStrgInverted & isOn)
        {
            // "CRC", "DISPENSE OFF"
            Press("UP");
            Press("M-SEL");
            Config.SaySomething("on");
        }
    }

    public static void SetNavPreset(string point)
    {
        SelectPage("STPT");
        PressNumber(point);
        SelectPage("RTN");
        VA.CommandAttr.SaySomething(point, false);
    }

    public static void SetNavPreset()
    {
        string point = Globals.vaProxy.Command.Segment(1);

        SelectPage("STPT");
        PressNumber(point);
        SelectPage("RTN");
        VA.CommandAttr.SaySomething(point, false);
    }

    public static void EnterCoordsPoint()
    {
        string layedInput = Globals.vaProxy.Command.Segment(1);
        SelectSubPage("DEST", "");
        PressNumber(layedInput);
        Debug.Print("EnterCoordsPoint: " + layedInput, 0, "purple");
    }

    public static void EnterCoordNum(string direction = null, string value = null, bool alreadyInDestPage = false)
    {
        string spokenPhrase;
        var range = "lat";
        string dir, spokenphraseRaw;

        if (!string.IsNullOrEmpty(direction) && !string.IsNullOrEmpty(value))
        {
            dir = direction.ToLower();
            spokenphraseRaw = value;
        }
        else
        {
            dir = Globals.vaProxy.Command.WildcardKey();
            spokenphraseRaw = Globals.vaProxy.Command.After();
            // Each list holds speech misrecognitions that are rewritten to a direction keyword.
            // Note that the north-sounding list maps to "east" and the other way round, so editing
            // a list changes which key gets pressed.
            var northVariants = new List<string> { "eats", "fused", "least", "the used", "used", "missed" };
            var eastVariants = new List<string> { "or", "note"};
            var elevationVariants = new List<string> { "celebration", "allocation", "patient", "variation" };

            var replacements = new Dictionary<string, List<string>>
            {
                { "east", northVariants },
                { "north", eastVariants },
                { "elevation", elevationVariants }
            };

            // Replace is a plain substring replace, so the order matters. For example "the used"
            // is already changed by its "used" entry if that comes first, and a short variant like
            // "or" also rewrites the inside of longer words.
            foreach (var replacement in replacements)
            {
                foreach (var variant in replacement.Value)
                {
                    dir = dir.Replace(variant, replacement.Key);
                }
            }
        }

        string nswe;
        string direction_num;
        // North is tested before south, east and west, so a phrase that holds two keywords
        // resolves to the first in this chain. The digit is the keypad key for that hemisphere (2
        // N, 8 S, 6 E, 4 W). Elevation gets no prefix digit.
        if (dir.Contains("north"))
        {
            nswe = "north";
            direction_num = "2";
        }
        else if (dir.Contains("south"))
        {
            nswe = "south";
            direction_num = "8";
        }
        else if (dir.Contains("east"))
        {
            nswe = "east";
            direction_num = "6";
            range = "long";
        }
        else if (dir.Contains("west"))
        {
            nswe = "west";
            direction_num = "4";
            range = "long";
        }
        else if (dir.Contains("elevation"))
        {
            nswe = "";
            direction_num = "";
            range = "elevation";
        }
        else
        {
            WellaVo.WriteToVaLog("Unable to enter: " + dir + " " + spokenphraseRaw, "orange");
            Config.SaySomething("Unable");
            return;
        }

        if (direction == null)
        {
            var replacements = new List<string> { " ", ".", "°", ",", "-", "deg", "degrees"};
            foreach (var replacement in replacements)
            {
                spokenphraseRaw = spokenphraseRaw.Replace(replacement, "");
            }
        }

        // int.TryParse also caps the digit string at what fits in an Int32. Eight-digit longitudes
        // like "03512345" still parse.
        var isInt = spokenphraseRaw != null && int.TryParse(spokenphraseRaw, out _);

        if (!isInt)
        {
            //abort
            Config.SaySomething("Unable");
            Debug.Print(
                $"cannot enter {isInt}. spokenPhrase:{spokenphraseRaw}, wildcardKey:{dir}, nswe:{nswe}, dir:{direction_num}, ",
                0, "purple");
            return;
        }

        // deal with minutes
        var minsInt = 0;

        // Longitude degrees take three digits, so a leading zero is added unless one was spoken or
        // the degrees already have three (eight digits). For example "3512345" becomes "03512345".
        if (range == "long")
        {
            // check if we need to add the zero at the start
            if (spokenphraseRaw[0] != '0' && spokenphraseRaw.Length < 8)
            {
                spokenphraseRaw = "0" + spokenphraseRaw;
            }
        }

        var spokenRawLen = spokenphraseRaw.Length;
        //if length is beyond 8 its too long and abort
        if (spokenRawLen > 8 && range == "long" || (spokenRawLen > 7 && range == "lat"))
        {
            Config.SaySomething("Unable");
            return;
        }

        string deg;
        string decimals;
        if (range == "lat")
        {
            // Short latitudes are right-padded with zeros to 7 digits, so "4512" reads as
            // 45°12.000'. Lengths under 4 are not padded and are answered with "Unable".
            if (spokenRawLen < 7)
            {
                switch (spokenRawLen)
                {
                    case 4:
                        spokenphraseRaw += "000";
                        break;
                    case 5:
                        spokenphraseRaw += "00";
                        break;
                    case 6:
                        spokenphraseRaw += "0";
                        break;
                    default:
                        Config.SaySomething("Unable");
                        return;
                }
            }

            // Example: "4512345" gives degrees 45, minutes 12 and decimals "345", spoken "north,
            // 45 degrees, 12 point 345".
            deg = spokenphraseRaw.Substring(0, 2);
            var minsInput = spokenphraseRaw.Substring(2, 2);
            decimals = minsInput + " point " + spokenphraseRaw.Substring(4, 3);
            spokenPhrase = nswe + ", " + deg + " degrees, " + decimals;
            minsInt = int.Parse(minsInput);
        }
        else if (range == "long")
        {
            // Padding works the same way as for latitude, to 8 digits. Because of the leading zero
            // added above, the shortest safe input here has 4 spoken digits (5 after the prefix).
            if (spokenRawLen < 8)
            {
                switch (spokenRawLen)
                {
                    case 5:
                        spokenphraseRaw += "000";
                        break;
                    case 6:
                        spokenphraseRaw += "00";
                        break;
                    case 7:
                        spokenphraseRaw += "0";
                        break;
                    default:
                        Config.SaySomething("Unable");
                        return;
                }
            }

            deg = spokenphraseRaw.Substring(0, 3);
            var minsInput = spokenphraseRaw.Substring(3, 2);
            decimals = minsInput + " point " + spokenphraseRaw.Substring(5, 3);
            spokenPhrase = nswe + ", " + deg + " degrees, " + decimals;
            minsInt = int.Parse(minsInput);
        }
        else
        {
            spokenPhrase = "elevation " + spokenphraseRaw;
        }


        // Only whole minutes are range checked; degrees are not. Elevation leaves minsInt at 0, so
        // it always passes.
        if (minsInt > 59)
        {
            Config.SaySomething($"Cannot enter {minsInt} minutes", false);
            return;
        }

        if (ConfigFile.IsTrue("RepeatPosition"))
        {
            Config.SaySomething(spokenPhrase ?? "", false);
        }

        WellaVo.WriteToVaLog("Enter: " + spokenPhrase, "blue");
        // avoid opening the destination page in case its a continuous action
        if (!alreadyInDestPage)
        {
            SelectSubPage("DEST", "");
            Press("DOWN");
            // the longitude is one line further down
            if (range == "long")
            {
                Press("DOWN");
            }
            else if (range == "elevation")
            {
                Press("DOWN");
                Press("DOWN");
            }
        }

        // The hemisphere digit goes first, then the padded digits, then ENTER. For example north
        // 4512345 is keyed as 24512345 ENTER.
        PressNumber(direction_num + spokenphraseRaw);
    }

    public static void EnterJtacCoord(bool isDebug = false)
    {
        int maxAgeMinutes = 1;
        if (isDebug)
        {
            maxAgeMinutes = 9999;
        }
        else
        {
           // This throws if the config entry is missing or not an integer. The debug path avoids
           // this and effectively turns off the age check.
           maxAgeMinutes = int.Parse(ConfigFile.GetEntry("maxJtacAgeMinutes"));
        }

        var logDir = Path.Combine(Globals.FalconDir, "User", "Logs");
        if (!Directory.Exists(logDir))
        {
            WellaVo.WriteToVaLog("Unable to Enter JTAC coord. Could open log folder: " + logDir, "orange");
            Config.SaySomething("Unable");
            return;
        }

        string[] xlogFiles = Directory.GetFiles(logDir, "*_xlog.txt");
        if (xlogFiles.Length == 0)
        {
            Config.SaySomething("Unable");
            WellaVo.WriteToVaLog("Unable to Enter JTAC coord. xlog file could not be found in " + logDir, "orange");
            return;
        }

        // Only the most recently written xlog is read. Older logs are ignored even if they hold a
        // coordinate.
        FileInfo latestFile = xlogFiles
            .Select(f => new FileInfo(f))
            .OrderByDescending(f => f.LastWriteTime)
            .First();
        // check the age of the last edited log file, if its beyond maxAgeMinutes, return (fail)
        if ((DateTime.Now - latestFile.LastWriteTime).TotalMinutes > maxAgeMinutes)
        {
            WellaVo.WriteToVaLog($"Unable to Enter JTAC coord. Log file is older then {maxAgeMinutes} minutes.", "orange");
            Config.SaySomething("Unable");
            return;
        }

        // read the log
        string[] lines;
        // FileShare.ReadWrite lets the file be read while the game still has it open for writing.
        using (var fs = new FileStream(latestFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (var sr = new StreamReader(fs))
        {
            string allText = sr.ReadToEnd();
            // The text is split on Environment.NewLine ("\r\n" on .NET Framework). A file with
            // bare "\n" endings comes back as one line, and the forward window below then finds
            // nothing.
            lines = allText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        //extract number. N/S then E/W. Then elevation in feet

        string? nsDir = null;
        string? nsDigits = null;
        string? ewDir = null;
        string? ewDigits = null;
        string? elevationDigits = null;
        var linesBack = 3; //how many lines after the N/S line to look for E/W
        // Search backwards for the last recce coordinate chunk
        for (int i = lines.Length - 1; i >= 0; i--)
        {
            string lower = lines[i].ToLower();

            // N/S
            if (lower.Contains("subtitle: north") || lower.Contains("subtitle: south"))
            {
                nsDir = lower.Contains("north") ? "north" : "south";

                // extract digits from this line
                nsDigits = ExtractDigits(lower);

                // now search forward up to 3 lines for E/W
                for (int k = i + 1; k < Math.Min(i + 1 + linesBack, lines.Length); k++)
                {
                    var nextLower = lines[k].ToLower();
                    if (!nextLower.Contains("subtitle: east") && !nextLower.Contains("subtitle: west")) continue;
                    ewDir = nextLower.Contains("east") ? "east" : "west";
                    ewDigits = ExtractDigits(nextLower);

                    // search from the N/S line up to 3 lines past the E/W line for the elevation
                    for (int m = i; m < Math.Min(k + 3, lines.Length); m++)
                    {
                        string nextNextLower = lines[m].ToLower();
                        if (nextNextLower.Contains("feet"))
                        {
                            elevationDigits = ExtractDigits(nextNextLower);
                            break; // stop after first line containing feet
                        }
                    }

                    break;
                }

                if (ewDir != null) break; // stop searching backward once a full N/S and E/W block is found
            }
        }

        // Ensure all needed data exists
        if (nsDir == null || ewDir == null || nsDigits == null || ewDigits == null)
        {
            Config.SaySomething("Unable");
            return;
        }

        WellaVo.WriteToVaLog($"JTAC coords → {nsDir}:{nsDigits} {ewDir}:{ewDigits} elev:{elevationDigits}", "blue");
        // Order matters here. The first call opens DEST and steps to the lat line, and the
        // following calls rely on the cursor having advanced after each ENTER.
        EnterCoordNum(nsDir, nsDigits);
        EnterCoordNum(ewDir, ewDigits, true);
        if (!string.IsNullOrEmpty(elevationDigits))
        {
            EnterCoordNum("elevation", elevationDigits, true);
        }
    }

    private static string ExtractDigits(string line)
    {
        // The split is limited to 4 parts, so only the first three colons split off prefixes, such
        // as a timestamp and "subtitle". Digits are then taken from the remaining text only. With
        // fewer colons, digits from the whole line are kept, including any timestamp.
        var parts = line.Split(new[] { ':' }, 4);
        if (parts.Length == 4)
        {
            line = parts[3]; // take everything after the third colon
        }

        return new string(line.Where(char.IsDigit).ToArray());
    }

    public static void SetDest(int pointNum, map.Position pointPos, bool isSelect = false)
    {
        SetDest(pointNum.ToString(), pointPos, isSelect);
    }

    public static void SetDest(string pointNum, map.Position pointPos, bool isSelect = false)
    {
        // "1" maps to the same key as T-ILS/DEST through the Press mapping. The fields are then
        // entered in order: point number, lat, long, optional elevation and optional time, each
        // committed with ENTER.
        SelectSubPage("1", "");
        PressNumber(pointNum);
        PressNumber(pointPos.Lat.PressPos);
        PressNumber(pointPos.Long.PressPos);
        if (pointPos.Elevation != "")
        {
            PressNumber(pointPos.Elevation);
        }

        if (pointPos.Time != "")
        {
            PressNumber(pointPos.Time);
        }

        if (isSelect)
        {
            SelectPage("STPT");
            PressNumber(pointNum);
        }
        else
        {
            SelectPage("RTN");
        }
    }

    public static void SetAirportAsMark()
    {
        var pointNum = ConfigFile.GetEntry("SelectedStpt");
        var airport = Globals.DraroNoRunway;
        var pos = airport.PointPos;

        SetDest(pointNum, pos, true);

        Config.SaySomething($"{airport.Name}. Steerpoint {pointNum}");
    }

    public static void SetILS()
    {
        var airport = Globals.DraroNoRunway;
        var sim = new Sim();

        // An unnamed airport ends the command here, before CheckIfILS runs.
        if (airport.Name == "")
        {
            WellaVo.WriteToVaLog("No airport is selected", "Orange");
            Config.SaySomething("Unable. No Airport is selected");
            return;
        }

        if (!airport.CheckIfILS())
        {
            WellaVo.WriteToVaLog("Cannot set ILS for " + airport.Name, "Orange");
            Config.SaySomething("Unable");
            return;
        }

        // get the runway number from the spoken input
        string runwayNumber1 = Globals.vaProxy.Command.Segment(1);
        string runwayNumber2 = Globals.vaProxy.Command.Segment(2);
        string sideVar = Globals.vaProxy.Command.Segment(3);
        if (sideVar == "Not set")
        {
            sideVar = "";
        }

        //check if it has left or right variants
        var sides = map.ILS.GetRwyLeftRight(airport.IlsList, runwayNumber1 + runwayNumber2);
        string spokenPhrase;
        if (sides.Contains("NA")) //doesnt exist
        {
            spokenPhrase = "No such runway";
            Config.SaySomething(spokenPhrase);
            WellaVo.WriteToVaLog(spokenPhrase, "Orange");
            return;
        }

        //if filled side is not with right|left spoken
        if (!sides.Contains(sideVar))
        {
            if (sideVar == "")
            {
                spokenPhrase = "Please specify runway side";
            }
            else
            {
                spokenPhrase = sideVar + " does not exist for runway " + runwayNumber1 + " " + runwayNumber2;
            }

            Config.SaySomething(spokenPhrase);
            WellaVo.WriteToVaLog(spokenPhrase, "Orange");
            return;
        }

        var ilsDataParts = map.ILS.GetIlsData(airport.IlsList, runwayNumber1 + runwayNumber2, sideVar);


        SetIlsFreq(ilsDataParts[0]);
        SetInstCourse(ilsDataParts[1]);
        // Frequency and course are entered first and the TACAN after; each helper reopens T-ILS
        // itself. The course is also passed to HsInQnh so the two stay in step.
        commands.other.ComIlsTacan.TuneAirportTacan(airport.Name, true, false);
        HsInQnh.Send("course", ilsDataParts[1]);


        // if ILS has tacan
        if (airport.TacanChannel != "")
            sim.SetNavMode("ils tacan");
        else //if ils only
            sim.SetNavMode("ils nav");

        Config.SaySomething("Tuning for " + airport.Name);
    }

    public static void SetInstCourse(string number = "")
    {
        string spokenPhrase;
        if (number != "")
        {
            spokenPhrase = "";
        }
        else
        {
            string instCor = Globals.vaProxy.Command.Segment(1);
            string instChan = Globals.vaProxy.Command.Segment(2);
            string instBand = Globals.vaProxy.Command.Segment(3);
            if (instBand == "Not set") instBand = "0";
            number = instCor + instChan + instBand;
            spokenPhrase = instCor + " " + instChan + " " + instBand;

            // error catcher
            if (int.Parse(number) > 360)
            {
                return;
            }

            if (number == "360")
            {
                number = "0";
            }
        }

        SelectAndResetTilsPage();
        Press("DOWN");
        PressNumber(number);
        VA.CommandAttr.SaySomething(spokenPhrase, false);
    }

    public static void SetTacanBand(string band = "", bool isQuiet = false)
    {
        string band2Set;
        if (band == "")
        {
            band2Set = Globals.vaProxy.Command.Segment(1);
        }
        else
        {
            band2Set = band;
        }

        string newTacBand;
        if (band2Set is "y" or "yankee")
        {
            newTacBand = "Y";
        }
        else
        {
            newTacBand = "X";
        }

        var spokenPhrase = BandName[newTacBand];
        SelectAndResetTilsPage();
        var stateError = SharedMem.GetDedDataForTils();

        // Unlike SetCmdStrg, this does not check for null. A failed read that returns null throws
        // here.
        if (stateError.Field == "Err")
        {
            WellaVo.WriteToVaLog("Error when setting tacan band", "red");
            return;
        }

        var currentTacBand = stateError.TacanBand;
        // The band key toggles X/Y, so it is pressed only on a mismatch. Pressing it
        // unconditionally would flip a band that is already correct.
        if (currentTacBand != newTacBand)
        {
            Press("0");
            Press("ENTER");
        }

        if (!isQuiet)
            VA.CommandAttr.SaySomething(spokenPhrase, true);
    }

    public static void SetTacanMode(string mode = "", bool isQuiet = false)
    {
        string newTacMode;
        if (mode == "")
        {
            string modeSpoken = Globals.vaProxy.Command.Segment(1);
            newTacMode = modeSpoken;
        }
        else
        {
            newTacMode = mode;
        }

        if (newTacMode is "a a" or "air")
        {
            newTacMode = "A/A";
        }
        else
        {
            newTacMode = "T/R";
        }

        SelectAndResetTilsPage();

        var state = SharedMem.GetDedDataForTils();
        if (state.Field == "Err")
        {
            WellaVo.WriteToVaLog("Error when setting tacan mode", "red");
            return;
        }

        var currentMode = state.TacanMode;
        if (currentMode != newTacMode)
        {
            Press("SEQ");
        }

        var spokenPhrase = ModeName[newTacMode];
        if (!isQuiet) VA.CommandAttr.SaySomething(spokenPhrase, true);
    }

    public static void SetTacanChannel(string channel = "", string band = "", bool isQuiet = false)
    {
        //type in the channel number, if band is already X or Y keep that.
        string chan;
        if (channel == "")
        {
            string channelSpoken = Globals.vaProxy.Command.Segment(1);
            chan = channelSpoken;
        }
        else
        {
            chan = channel;
        }

        string tacBand;
        if (band != "")
            tacBand = band;
        else
        {
            var stateSpoken = (string)Globals.vaProxy.Command.Segment(2);
            tacBand = stateSpoken;
        }

        SelectAndResetTilsPage();
        PressNumber(chan);

        if (!isQuiet)
            VA.CommandAttr.SaySomething(chan + " " + tacBand, true);

        // if a band was given, set it as well
        if (tacBand != "" && tacBand != "Not set")
        {
            SetTacanBand(tacBand, true);
        }
    }

    public static void SelectAndResetTilsPage()
    {
        SelectPage("T-ILS");
        var state = SharedMem.GetDedDataForTils();
        // Every input helper assumes the cursor ends on the frequency line after this. When the
        // field is neither CMD_STRG nor CRC (or is Err), no correction is made.
        switch (state.Field)
        {
            // the page opens either with CMD_STRG or CRC selected,
            // so move the selection back to the input line
            case "CMD_STRG":
                Press("DOWN");
                break;
            case "CRC":
                Press("UP");
                break;
            case "Err":
                WellaVo.WriteToVaLog("Error when trying to execute T-ILS page", "red");
                break;
        }
    }

    public static void SetBingoFuel()
    {
        string thousands = Globals.vaProxy.Command.Segment(1);
        string hundreds = Globals.vaProxy.Command.Segment(2);

        // Navigate through the DED menus: 
        SelectSubPage("ALOW", "");
        PressNumber(thousands + hundreds + "00");

        // say the thing
        Config.SaySomething("Bingo " + thousands + hundreds + "00");
        SelectPage("RTN");
    }

    public static void SelectPage(string Page)
    {
        // This function presses the page buttons on the UFC in the cockpit.
        // To reliably enter data in an ICP input line, the corresponding page must be selected on the UFC.
        // This method simply presses the relevant button on the UFC.

        SelectIcp();
        Press(Page);
    }

    public static void SelectSubPage(string page1, string page2 = "")
    {
        SelectIcp(true);
        Press(page1);
        // If a second page is given, it is pressed after the first one.

        if (page2 != "")
        {
            Press(page2);
        }
    }

    private static void SelectIcp(bool isSub = false)
    {
        // Sub pages are reached with LIST; Israeli blocks use SEQ instead.
        var jumpButton = "LIST";
        var plane = SharedMem.GetReadings("airplaneType");

        // This is a substring match of each block name against the aircraft type string,
        // case-sensitive.
        if (BridaVex.setup.Globals.IsraeliBlocks.Any(block => plane.IndexOf(block, StringComparison.Ordinal) >= 0))
        {
            jumpButton = "SEQ";
        }

        // Return to main ICP menus
        Press("RTN");
        if (isSub) Press(jumpButton);
    }

    public static void SelectIntraFlightPage()
    {
        //this function lands on the DLNK page, then presses right until intraflight cord page is selected

        SelectSubPage("DLNK", "");
        var ogInputLine = new DedPage();

        // already on the intraflight page
        if (ogInputLine.DedLines[0][0].StartsWith("INTRAFLIGHT"))
            return;

        // if we are not on the page, scroll right max 6 times until its correct
        var repeat = 0;
        var foundIf = false;

        // check till found INTRA or reached 6 inputs
        while (repeat < 6 && !foundIf)
        {
            repeat++;
            Press("RIGHT");
            Thread.Sleep(50);
            ogInputLine = new DedPage();
            if (!ogInputLine.DedLines[0][0].StartsWith("INTRAFLIGHT")) continue;

            // success, we're on the intraflight page
            foundIf = true;
        }

        if (!foundIf)
        {
            WellaVo.WriteToVaLog("Intraflight page not found after 6 RIGHTs", "orange");
        }
    }

    private static readonly Dictionary<string, string> BandName = new()
    {
        { "X", "x ray" },
        { "Y", "yankee" }
    };

    private static readonly Dictionary<string, string> ModeName = new()
    {
        { "A/A", "air" },
        { "T/R", "ground" }
    };

    private static void PressNumber(int numberToPress)
    {
        PressNumber(numberToPress.ToString());
    }

    public static void PressNumber(string numberToPress)
    {
        var t = numberToPress.ToCharArray();
        foreach (var c in t)
        {
            Press(c.ToString());
        }

        // Each digit is one key press, followed by a single ENTER, so "" yields only ENTER. The
        // lookup in Press maps digits, page names and "" to the same physical keys.
        Press("ENTER");
    }

    public static void Press(string button, int repeat = 1)
    {
        // This function maps the provided button name to the corresponding sim key and presses it.

        string simHubKeyName; // This will hold the name of the key to be pressed

        // Mapping button names to sim keys
        switch (button)
        {
            case "COM1": // For COM1 activation
                simHubKeyName = "SimICPCom1";
                break;

            case "COM2": // For COM2 activation
                simHubKeyName = "SimICPCom2";
                break;

            case "IFF": // For IFF activation
                simHubKeyName = "SimICPIFF";
                break;

            case "LIST": // For navigating to the LIST screen
                simHubKeyName = "SimICPLIST";
                break;

            case "AA": // For Air-to-Air (A/A) mode activation
                simHubKeyName = "SimICPAA";
                break;

            case "AG": // For Air-to-Ground (A/G) mode activation
                simHubKeyName = "SimICPAG";
                break;

            case "RCL": // For My RCL button
                simHubKeyName = "SimICPCLEAR";
                break;

            case "ENTER":
            case "DLNK": // For enter button
            case "SPICE":
                simHubKeyName = "SimICPEnter";
                break;

            case "1":
            case "T-ILS":
            case "DEST": // For T-ILS page 
                simHubKeyName = "SimICPTILS";
                break;

            case "2":
            case "BNGO":
            case "ALOW": // For ALOW (navigation) page
                simHubKeyName = "SimICPALOW";
                break;

            case "3":
            case "":
                simHubKeyName = "SimICPTHREE";
                break;

            case "4":
            case "STPT": // For STeerPoinTs button
                simHubKeyName = "SimICPStpt";
                break;

            case "5":
            case "CRUS": // For CRUise button
                simHubKeyName = "SimICPCrus";
                break;

            case "6":
            case "TIME": // For TIME button
                simHubKeyName = "SimICPSIX";
                break;

            case "7":
            case "MARK": // For Markpoint button
                simHubKeyName = "SimICPMark";
                break;

            case "8":
            case "FIX": // For FIX button
                simHubKeyName = "SimICPEIGHT";
                break;

            case "9":
            case "A-CAL": // For Altimeter Calibration button
                simHubKeyName = "SimICPNINE";
                break;

            case "MISC":
            case "JDAM":
            case "M-SEL":
            case "SimICPZERO":
            case "0":
                simHubKeyName = "SimICPZERO"; // For Miscellaneous button
                break;

            case "DEC":
            case "PREV": // For PREViou button
                simHubKeyName = "SimICPPrevious";
                break;

            case "INC":
            case "NEXT": // For NEXT button
                simHubKeyName = "SimICPNext";
                break;

            case "UP": // For navigating up
                simHubKeyName = "SimICPDEDUP";
                break;

            case "DOWN":
            case "DN": // For navigating down
                simHubKeyName = "SimICPDEDDOWN";
                break;

            case "SEQ": // For SEQs (commonly used for "sequence" or "second" actions)
            case "RIGHT":
                simHubKeyName = "SimICPDEDSEQ";
                break;

            case "LEFT":
            case "RTN":
            case "RETURN": // For RTN button
                simHubKeyName = "SimICPResetDED";
                break;

            default:
                simHubKeyName = "";
                break;
        }
        // Every press uses fixed timing arguments passed to the host callback, so a long entry
        // takes time in proportion to its digit count.
        setup.Globals.Callbacks.Press(simHubKeyName, "", 100, repeat, "Falcon BMS", 100, 250);
    }

    public static void HmcsAlign(bool isFine = false)
    {
        SelectSubPage("M-SEL", "");
        Press("RCL");
        Press("SEQ");
        if (isFine)
        {
            Press("DN");
        }

        Press("0");
        Config.SaySomething("Press Cursor Enable to align", false);
    }

    private static void SetComMode()
    {
        BridaVex.setup.Globals.Callbacks.Press("SimAuxComUFC");
        BridaVex.setup.Globals.Callbacks.Press("SimBupUhfPreset");
    }

    public static void EnterCmdsData(bool reportState = true)
    {
        Config.SaySomething("Loading CMDS defaults", false);
        // set CMDS to standby while programming
        BridaVex.setup.Globals.Callbacks.Press("SimEWSModeStby");

        var dataDictionary = ConfigFile.ReadConfFile();
        //Open the CMDS page in the ICP menu
        SelectSubPage("7", "");
        Press("RIGHT");

        var selectedProgs = SharedMem.GetCmdsProgNum();

        // The current program number is read from the DED. 0 means the read failed, and then
        // nothing is programmed and the mode stays on standby.
        int.TryParse(selectedProgs[0][3], out var progNum);

        if (progNum == 0)
        {
            Console.Beep();
            WellaVo.WriteToVaLog("Unable to read current program from game data", "orange");
        }
        else
        {
            if (progNum != 1)
            {
                // DEC is pressed progNum-1 times to step back to program 1. The loop below assumes
                // it starts there.
                for (int f = 1; f <= (progNum - 1); f++)
                {
                    Press("DEC");
                }
            }

            for (int i = 1; i <= 6; i++)
            {
                var enabled = ConfigFile.IsTrue($"cmdsProg{i}");

                // A disabled program still needs INC, so the next index stays aligned with program
                // i.
                if (!enabled) //skip empty programs
                {
                    Press("INC");
                }
                else
                {
                    string chaffBurstQty = dataDictionary[$"cmdsChaffBurstQty{i}"];
                    // Decimal points are removed because the keypad enters intervals as plain
                    // digits. For example "0.25" becomes "025".
                    string chaffBurstInt = dataDictionary[$"cmdsChaffBurstIntv{i}"].Replace(".", string.Empty);
                    string chaffSalvoQty = dataDictionary[$"cmdsChaffSalvoQty{i}"];
                    string chaffSalvoInt = dataDictionary[$"cmdsChaffSalvoIntv{i}"].Replace(".", string.Empty);
                    string flareBurstQty = dataDictionary[$"cmdsFlareBurstQty{i}"];
                    string flareBurstInt = dataDictionary[$"cmdsFlareBurstIntv{i}"].Replace(".", string.Empty);
                    string flareSalvoQty = dataDictionary[$"cmdsFlareSalvoQty{i}"];
                    string flareSalvoInt = dataDictionary[$"cmdsFlareSalvoIntv{i}"].Replace(".", string.Empty);

                    // A run of two or more leading zeros is collapsed into a single zero.
                    chaffBurstQty = System.Text.RegularExpressions.Regex.Replace(chaffBurstQty, @"\b0{2,}", "0");
                    chaffBurstInt = System.Text.RegularExpressions.Regex.Replace(chaffBurstInt, @"\b0{2,}", "0");
                    chaffSalvoQty = System.Text.RegularExpressions.Regex.Replace(chaffSalvoQty, @"\b0{2,}", "0");
                    chaffSalvoInt = System.Text.RegularExpressions.Regex.Replace(chaffSalvoInt, @"\b0{2,}", "0");
                    flareBurstQty = System.Text.RegularExpressions.Regex.Replace(flareBurstQty, @"\b0{2,}", "0");
                    flareBurstInt = System.Text.RegularExpressions.Regex.Replace(flareBurstInt, @"\b0{2,}", "0");
                    flareSalvoQty = System.Text.RegularExpressions.Regex.Replace(flareSalvoQty, @"\b0{2,}", "0");
                    flareSalvoInt = System.Text.RegularExpressions.Regex.Replace(flareSalvoInt, @"\b0{2,}", "0");


                    PressNumber(chaffBurstQty);
                    PressNumber(chaffBurstInt);
                    PressNumber(chaffSalvoQty);
                    PressNumber(chaffSalvoInt);
                    // The chaff fields are entered in order: burst qty, burst interval, salvo qty,
                    // salvo interval. RIGHT moves to the flare page, and the two further RIGHTs
                    // plus INC return to chaff for the next program.
                    Press("RIGHT");
                    PressNumber(flareBurstQty);
                    PressNumber(flareBurstInt);
                    PressNumber(flareSalvoQty);
                    PressNumber(flareSalvoInt);
                    Press("RIGHT");
                    Press("RIGHT");
                    Press("INC");

                    // Stopping checks come after each enabled program only. Stopping early leaves
                    // CMDS in standby, because the Semi switch below is skipped.
                    if (VA.Status.CheckTermFlag(false))
                    {
                        WellaVo.WriteToVaLog("Terminating CDMS data", "blue");
                        return; //early return if we want to stop
                    }
                }
            }

            Press("RETURN"); // not strictly necessary, but take us back to the point we've started.
            //Set CMDS mode 
            BridaVex.setup.Globals.Callbacks.Press("SimEWSModeSemi");
            if (reportState) Config.SaySomething($"Setting CMDS mode to Semi", false);
        }
    }
}
