using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Drawing;
using BridaVex.BmsFile.BMSUtils.Resources;
using System.Linq;
using BridaVex.Forms.WPF;
using BridaVex.setup;
using BridaVex.sharedMem;
using static BridaVex.setup.WellaVo;
using Microsoft.VisualBasic.CompilerServices;
using DateAndTime = Microsoft.VisualBasic.DateAndTime;
using Information = Microsoft.VisualBasic.Information;
using Operators = Microsoft.VisualBasic.CompilerServices.Operators;
using ProjectData = Microsoft.VisualBasic.CompilerServices.ProjectData;
using Strings = Microsoft.VisualBasic.Strings;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Identifies an objective by its number and creator together; two keys are equal only when
        /// both fields match.
        /// </summary>
        private readonly struct ObjectiveKey : IEquatable<ObjectiveKey>
        {
            public readonly uint Num;
            public readonly uint Creator;

            public ObjectiveKey(uint num, uint creator)
            {
                Num     = num;
                Creator = creator;
            }

            public bool Equals(ObjectiveKey other) =>
                Num == other.Num && Creator == other.Creator;

            public override bool Equals(object obj) =>
                obj is ObjectiveKey other && Equals(other);

            /// <summary>
            /// Equal keys always give equal hashes. The casts wrap values above int.MaxValue to
            /// negative numbers, which is fine for hashing.
            /// </summary>
            public override int GetHashCode() =>
                (int)Num * 397 ^ (int)Creator;
        }

        /// <summary>
        /// Fixed-size intel list with a write cursor; intelIndex is the next free slot and never
        /// passes intel.Length.
        /// </summary>
        private struct IntelBuffer
        {
            public int intelIndex;
            public string[] intel;
        }
    
        public struct IlsRunwayInfo
        {
            public int Frequency;
            public double Heading;
            public int RunwayNumber;
            public string LR;
            public string Display;
            
            /// <summary>
            /// Example: RunwayNumber 27, LR "L", Heading 268.4 and Frequency 11030 give "27L (268°)
            /// 110.30".
            /// </summary>
            public string Display1 => $"{RunwayNumber}{LR} ({Heading:0}°) {(Frequency / 100.0):0.00}";
        }

        /// <summary>
        /// Updates ILS frequency catalog.
        /// </summary>
        private bool GetRwyIlsFreq(int num)
        {
            // Looked up before the try, so a bad CampId here is not caught by the handler below.
            var objNum = GetObjNrByCampId(StationIls[num].CampId);

            try
            {
                // On failure the method logs, plays the error sound and returns false, and IlsInfo
                // is left as it was.
                StationIls[num].Runways = GetRwys(StationIls[num].CampId);
            }
            catch (Exception)
            {
                WriteToVaLog($"Could not get RwyIls for CampId:{num}", "orange");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return false;
            }
            
            // Always four slots. Slot i holds ILS_(i+1) and the runway with priority i+1.
            StationIls[num].IlsInfo = new IlsRunwayInfo[4];

            for (var i = 0; i < 4; i++)
            {
                var ils = 0;

                switch (i)
                {
                    case 0:
                        ils = StationIls[num].ILS_1;
                        break;
                    case 1:
                        ils = StationIls[num].ILS_2;
                        break;
                    case 2:
                        ils = StationIls[num].ILS_3;
                        break;
                    case 3:
                        ils = StationIls[num].ILS_4;
                        break;
                }

                var displayStr = "";
                // -1 means no runway has this priority, so the slot carries only the frequency and
                // zeroed runway fields.
                var rwyIndex = GetRwyPrio(StationIls[num].Runways, i+1);
                if (rwyIndex == -1)
                {
                    // Frequencies are stored in hundredths, so 10850 shows as " 108.50". The
                    // leading space in the format is literal. A zero frequency gives an empty
                    // label.
                    displayStr = ils != 0 ? $"{(ils / 100.0): #.00}" : ""; 
                    StationIls[num].IlsInfo[i] = new IlsRunwayInfo() { Frequency = ils, Heading = 0, RunwayNumber = 0, LR = "", Display = displayStr };
                }
                else
                {
                    var rwy = StationIls[num].Runways[rwyIndex];
                    var name = GetRwyName((int)Math.Round(rwy.Heading), rwy.LtRt);

                    displayStr = ils != 0 ? string.Format("{0: #.00}", ils / 100.0) : "";
                    // Carrier objectives never get a runway name in the label.
                    if (!IsCarrierObjective(objNum)) 
                        displayStr = string.IsNullOrEmpty(displayStr) ? $"Rwy {name}" : $"{displayStr}, Rwy {name}";

                    double head;
                    
                    // Treat 275 and 270, 95 and 90 to be same
                    if (Math.Abs(rwy.Heading - 275) < 0.001)
                        head = 270;
                    else if (Math.Abs(rwy.Heading - 95) < 0.001)
                        head = 90;
                    else 
                        head = rwy.Heading;
                    
                    // handle rounding if the value ends with 5 (e.g. 315.05 -> 315)
                    var mod = head % 10;
                    // Math.Round defaults to banker's rounding, so 31.5 would round to 32 but 32.5
                    // would round to 32 as well. Shifting a heading that ends in 5 down by 0.1
                    // makes it always round down. For example, 135 becomes 134.9, and 13.49 rounds
                    // to 13.
                    if (mod >= 4.95 && mod <= 5.05)
                        head -= 0.1;
                    
                    // The runway number is the heading in tens, rounded. For example, 268 gives 27
                    // and 357 gives 36.
                    var num2 = (int)Math.Round(head / 10.0);
                    // Headings below 5 round to 0. Runways are numbered 36, not 0, so 3 gives 36.
                    if (num2 == 0)
                    {
                        num2 = 36;
                    }

                    if (num2 == 0)
                    {
                        num2 = 36;
                    }
                    
                    var lr = GetRunwayLR(StationIls[num].Runways, rwy);
                    float hdgValue = (float)Math.Round(rwy.Heading - rwy.Var, 1);
                    if (hdgValue >= 360)
                    {
                        hdgValue -= 360;
                    }
                    // The displayed heading is the magnetic heading rounded to whole degrees. The
                    // runway number comes from the uncorrected heading above.
                    StationIls[num].IlsInfo[i] = new IlsRunwayInfo() { Frequency = ils, Heading = Math.Round(rwy.MagHdg), RunwayNumber = num2, LR = lr, Display = displayStr };
                }
            }

            return true;
        }
        private void GetRwyIlsFreqOld(int num)
        {
            var objNum = GetObjNrByCampId(StationIls[num].CampId);
            
            var rwys = GetRwys(StationIls[num].CampId);
            StationIls[num].Runways = rwys;
            
            // rwy prio = 1
            var index2 = GetRwyPrio(rwys, 1);
            string text;
            if (index2 == -1)
            {
                text = StationIls[num].ILS_1 != 0
                    ? $"{(StationIls[0].ILS_1 / 100.0): #.00}"
                    : "";
            }
            else
            {
                string name = GetRwyName((int)Math.Round(rwys[index2].Heading), rwys[index2].LtRt);
                text = StationIls[num].ILS_1 != 0
                    ? $"{(StationIls[num].ILS_1 / 100.0): #.00}"
                    : "";
                if (!IsCarrierObjective(objNum))
                {
                    text = !string.IsNullOrEmpty(text) ? $"{text}, Rwy {name}" : $"Rwy {name}";
                }
            }

            // rwy prio = 2
            index2 = GetRwyPrio(rwys, 2);
            string text2;
            if (index2 == -1)
            {
                text2 = StationIls[num].ILS_2 != 0
                    ? $"{(StationIls[num].ILS_2 / 100.0): #.00}"
                    : "";
            }
            else
            {
                string name2 = GetRwyName((int)Math.Round(rwys[index2].Heading), rwys[index2].LtRt);
                text2 = StationIls[num].ILS_2 != 0
                    ? $"{(StationIls[num].ILS_2 / 100.0): #.00}"
                    : "";
                if (!IsCarrierObjective(objNum)) {
                    text2 = !string.IsNullOrEmpty(text2)
                        ? $"{text2}, Rwy {name2}"
                        : $"Rwy {name2}";
                }
            }
            // rwy prio = 3
            index2 = GetRwyPrio(rwys, 3);
            string text3;
            if (index2 == -1)
            {
                text3 = StationIls[num].ILS_3 != 0
                    ? $"{(StationIls[num].ILS_3 / 100.0): #.00}"
                    : "";
            }
            else
            {
                var name3 = GetRwyName((int)Math.Round(rwys[index2].Heading), rwys[index2].LtRt);
                text3 = StationIls[num].ILS_3 != 0
                    ? $"{(StationIls[num].ILS_3 / 100.0): #.00}"
                    : "";
                if (!IsCarrierObjective(objNum)) {
                    text3 = !string.IsNullOrEmpty(text3)
                        ? $"{text3}, Rwy {name3}"
                        : $"Rwy {name3}";
                }
            }
            // rwy prio = 4
            index2 = GetRwyPrio(rwys, 4);
            string text4;
            if (index2 == -1)
            {
                text4 = StationIls[num].ILS_4 != 0
                    ? $"{(StationIls[num].ILS_4 / 100.0): #.00}"
                    : "";
            }
            else
            {
                var rwyName = GetRwyName((int)Math.Round(rwys[index2].Heading), rwys[index2].LtRt);
                text4 = StationIls[num].ILS_4 != 0
                    ? $"{(StationIls[num].ILS_4 / 100.0): #.00}"
                    : "";
                if (!IsCarrierObjective(objNum))
                {
                    text4 = !string.IsNullOrEmpty(text4)
                        ? $"{text4}, Rwy {rwyName}"
                        : $"Rwy {rwyName}";
                }
            }
        }

        // get plane skin by ID, color, heading
        public Bitmap GetPlaneIcon(int ID, int tColor, int Hdg)
        {
            // ID 0 means no aircraft sprite, so the result is null without touching any file.
            if (ID == 0)
                return null;

            Bitmap result = null;

            var dir = artdir;

            // Ensure we have a proper path
            if (Strings.Mid(dir, dir.Length, 1) != "\\")
            {
                dir += "\\";
            }

            // Determine plane sprite column based on which way the plane is facing
            string column;
            // Hdg is an octant index from 0 to 8, clockwise from north. Both 0 and 8 mean north,
            // and any other value also falls back to north.
            switch (Hdg)
            {
                case 0:
                case 8:
                    column = "_nn";
                    break;
                case 1:
                    column = "_ne";
                    break;
                case 2:
                    column = "_ee";
                    break;
                case 3:
                    column = "_se";
                    break;
                case 4:
                    column = "_ss";
                    break;
                case 5:
                    column = "_sw";
                    break;
                case 6:
                    column = "_ww";
                    break;
                case 7:
                    column = "_nw";
                    break;
                default:
                    column = "_nn";
                    break;
            }

            // Determine .idx resource for desired skin
            string premark;
            // Team colors 0 to 7 use the same order as GetTeamColor. Unknown values use the blue
            // set.
            switch (tColor)
            {
                case 0:
                    premark = "whair";
                    break;
                case 1:
                    premark = "gnair";
                    break;
                case 2:
                    premark = "blair";
                    break;
                case 3:
                    premark = "brair";
                    break;
                case 4:
                    premark = "orair";
                    break;
                case 5:
                    premark = "ylair";
                    break;
                case 6:
                    premark = "rdair";
                    break;
                case 7:
                    premark = "gyair";
                    break;
                default:
                    premark = "blair";
                    break;
            }

            var iconIndexFile = $"{premark}{column}.idx";
            // Resource files are in art\resource subdirectory
            var resourcePath = Path.Combine(dir, "resource", iconIndexFile);
            // Falls back to the art folder under the install directory when the configured art
            // directory lacks the bundle.
            if (!File.Exists(resourcePath))
            {
                resourcePath = Path.Combine(strFalconDir, "data", "art", "resource", iconIndexFile);
            }

            // Returns null when neither location has the bundle.
            if (!File.Exists(resourcePath))
                return result;

            var reader = new F4ResourceBundleReader();
            reader.Load(resourcePath);

            // Determine index of desired Plane sprite
            var iconIndex = GetPlaneIconNr(ID, tColor, Hdg);

            // Load image from idx-resource bundle
            try
            {
                // Only image entries are returned; other resource types give null.
                if (reader.GetResourceType(iconIndex) == F4ResourceType.ImageResource)
                {
                    var image = reader.GetImageResource(iconIndex);
                    // Pixels of this magenta key color are made transparent so the sprite can sit
                    // over the map.
                    var tColor2 = Color.FromArgb(0, 248, 0, 248); // transparent color
                    image.MakeTransparent(tColor2);
                    result = image;
                }
            }
            catch (Exception ex)
            {
                // Any load error is swallowed and reported as a null bitmap.
                ProjectData.SetProjectError(ex);
                result = null;
                ProjectData.ClearProjectError();
            }

            return result;
        }

        // Get index number of Plane icon to read from .idx-bundle
        public int GetPlaneIconNr(int ID, int tColor, int Hdg)
        {
            var num = -1;
            var text = "";
            var empty = string.Empty;
            var text2 = "_nn";
            var text3 = artdir;
            if (Strings.Mid(text3, text3.Length, 1) != "\\")
            {
                text3 += "\\";
            }

            var num2 = checked(ImageIds.Length - 1);
            var i = 0;
            // Scans the whole table, so if an ID appears more than once the last name wins.
            while (i <= num2)
            {
                if (ImageIds[i].ID == ID)
                {
                    text = ImageIds[i].Name;
                }

                checked
                {
                    i++;
                }
            }

            // Hdg values outside 0 to 8 keep the "_nn" default.
            if (Hdg == 0)
            {
                text2 = "_nn";
            }
            else if (Hdg == 1)
            {
                text2 = "_ne";
            }
            else if (Hdg == 2)
            {
                text2 = "_ee";
            }
            else if (Hdg == 3)
            {
                text2 = "_se";
            }
            else if (Hdg == 4)
            {
                text2 = "_ss";
            }
            else if (Hdg == 5)
            {
                text2 = "_sw";
            }
            else if (Hdg == 6)
            {
                text2 = "_ww";
            }
            else if (Hdg == 7)
            {
                text2 = "_nw";
            }
            else if (Hdg == 8)
            {
                text2 = "_nn";
            }

            // An unknown tColor leaves the file name empty, so the path points at the resource
            // folder itself and the file check fails.
            if (tColor == 0)
            {
                empty = "whair" + text2 + ".idx";
            }
            else if (tColor == 1)
            {
                empty = "gnair" + text2 + ".idx";
            }
            else if (tColor == 2)
            {
                empty = "blair" + text2 + ".idx";
            }
            else if (tColor == 3)
            {
                empty = "brair" + text2 + ".idx";
            }
            else if (tColor == 4)
            {
                empty = "orair" + text2 + ".idx";
            }
            else if (tColor == 5)
            {
                empty = "ylair" + text2 + ".idx";
            }
            else if (tColor == 6)
            {
                empty = "rdair" + text2 + ".idx";
            }
            else if (tColor == 7)
            {
                empty = "gyair" + text2 + ".idx";
            }

            var path = text3 + "resource\\" + empty;
            if (!File.Exists(path))
            {
                path = strFalconDir + "\\data\\art\\resource\\" + empty;
            }

            if (File.Exists(path))
            {
                var f4ResourceBundleReader = new F4ResourceBundleReader();
                f4ResourceBundleReader.Load(path);
                
                var num3 = checked(f4ResourceBundleReader.NumResources - 1);
                for (var j = 0; j <= num3; j++)
                {
                    // A case-sensitive exact compare. If names repeat, the last matching index is
                    // kept.
                    if (Operators.CompareString(f4ResourceBundleReader.GetResourceID(j), text, false) == 0)
                    {
                        num = j;
                    }
                }

                // -1 here means the bundle exists but has no entry with that name.
                return num;
            }

            // 0 means no bundle was found, which is different from the -1 not-found result above.
            return 0;
        }

        private void ReadImageIds()
        {
            // Clears the table first so a repeat call reloads it instead of appending duplicates.
            Array.Resize(ref ImageIds, 0);
            var path = artdir + "main\\imageids.id";
            // Normalizes forward slashes so the existence check works on Windows-style paths.
            path = path.Replace("/", "\\");
            if (!File.Exists(path))
            {
                path = strFalconDir + "\\data\\art\\main\\imageids.id";
            }

            // Without this file ImageIds stays empty, and every icon lookup by ID then returns
            // nothing.
            if (!File.Exists(path))
            {
                WpfMessageBox.Show("Could not find file: imageids.id", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk, 0, 0);
                return;
            }

            var fileStream = new FileStream(path, FileMode.Open);
            using var streamReader = new StreamReader(fileStream);
            var oldChar = '\t';
            var newChar = ' ';
            while (!streamReader.EndOfStream)
            {
                var str = streamReader.ReadLine();
                str = str.Replace(oldChar, newChar);
                str = str.Replace("\t", " ");
                str = Strings.Trim(str);
                var num = 0;
                while (true)
                {
                    // Each pass shortens runs of spaces, so eleven passes collapse long gaps to
                    // single spaces. Splitting on " " then yields no empty fields.
                    str = str.Replace("  ", " ");
                    num = checked(num + 1);
                    if (num > 10)
                    {
                        break;
                    }
                }

                var expression = Strings.Split(str, " ");
                var numOfNames = expression.Length;
                // Only lines with a name followed by a numeric ID become entries. Headers and
                // other text are skipped.
                if (numOfNames > 1)
                {
                    if (Information.IsNumeric(expression[1]))
                    {
                        // Grows the array one element per entry. The new element is always the
                        // last one.
                        Array.Resize(ref ImageIds, checked(ImageIds.Length + 1));
                        ImageIds[checked(ImageIds.Length - 1)].Name = expression[0];
                        ImageIds[checked(ImageIds.Length - 1)].ID = Conversions.ToInteger(expression[1]);
                    }
                }
            }
        }

        // convert BMS team color index to .NET Color
        public Color GetTeamColor(int Color)
        {
            // Values outside 0 to 7 fall back to white.
            var result = System.Drawing.Color.White;
            switch (Color)
            {
                // white
                case 0:
                    result = System.Drawing.Color.White;
                    break;
                // Green
                case 1:
                    result = System.Drawing.Color.Green;
                    break;
                // Blue
                case 2:
                    result = System.Drawing.Color.DodgerBlue;
                    break;
                // Brown
                case 3:
                    result = System.Drawing.Color.SaddleBrown;
                    break;
                // Orange
                case 4:
                    result = System.Drawing.Color.Orange;
                    break;
                // Yellow
                case 5:
                    result = System.Drawing.Color.Yellow;
                    break;
                // Red
                case 6:
                    result = System.Drawing.Color.Red;
                    break;
                // Gray
                case 7:
                    result = System.Drawing.Color.Black;
                    break;
            }

            return result;
        }

        // Read all used icons from icons .idx-files at one time into memory
        private IconIDs[] LoadIconFile(string fileName)
        {
            var path = Path.Combine(artdir, "resource", fileName);
            if (!File.Exists(path))
            {
                // Fallback to root directory
                path = Path.Combine(strFalconDir, "data", "art", "resource", fileName);
            }

            // Returns null when the file is missing, so each color set can be null and readers
            // must check it.
            if (!File.Exists(path)) return null;

            var reader = new F4ResourceBundleReader();
            reader.Load(path);
            
            var iconList = new List<IconIDs>();

            // Entries keep bundle order. Non-image or unreadable entries are left out, so indexes
            // here do not match bundle indexes.
            for (var i = 0; i < reader.NumResources; i++)
            {
                try
                {
                    if (reader.GetResourceType(i) != F4ResourceType.ImageResource) continue;
                    
                    var icon = reader.GetImageResource(i);
                    if (icon == null) continue;

                    icon.MakeTransparent(Color.FromArgb(0, 248, 0, 248)); // transparent color
                    iconList.Add(new IconIDs { Icon = icon, Name = reader.GetResourceID(i) });
                }
                catch { }
            }
            
            return iconList.ToArray();
        }

        private void LoadAllIcons()
        {
            // Dark sets are used by GetObjIcon. Color order 0 to 7 matches the switch there.
            IconsWhite = LoadIconFile("whtdark.idx");
            IconsGreen = LoadIconFile("grndark.idx");
            IconsBlue = LoadIconFile("bludark.idx");
            IconsBrown = LoadIconFile("brndark.idx");
            IconsOrange = LoadIconFile("orndark.idx");
            IconsYellow = LoadIconFile("ylwdark.idx");
            IconsRed = LoadIconFile("reddark.idx");
            IconsGray = LoadIconFile("grydark.idx");

            // Light sets are used by GetObjIconLite with the same color order.
            IconsLiteWhite = LoadIconFile("whtlite.idx");
            IconsLiteGreen = LoadIconFile("grnlite.idx");
            IconsLiteBlue = LoadIconFile("blulite.idx");
            IconsLiteBrown = LoadIconFile("brnlite.idx");
            IconsLiteOrange = LoadIconFile("ornlite.idx");
            IconsLiteYellow = LoadIconFile("ylwlite.idx");
            IconsLiteRed = LoadIconFile("redlite.idx");
            IconsLiteGray = LoadIconFile("grylite.idx");
        }

        // Read Object icon from memory
        public Bitmap GetObjIcon(int ID, int tColor)
        {
            // Get icon name based on ID
            var name = "";
            // The first matching ID wins here, while GetPlaneIconNr keeps the last match.
            for (var i = 0; i < ImageIds.Length; i++)
            {
                if (ImageIds[i].ID == ID)
                {
                    name = ImageIds[i].Name;
                    break;
                }
            }
            // An unknown ID gives null before any color set is examined.
            if (string.IsNullOrEmpty(name))
                return null;

            IconIDs[] icons = null;
            switch (tColor) {
                case 0: icons = IconsWhite; break;
                case 1: icons = IconsGreen; break;
                case 2: icons = IconsBlue; break;
                case 3: icons = IconsBrown; break;
                case 4: icons = IconsOrange; break;
                case 5: icons = IconsYellow; break;
                case 6: icons = IconsRed; break;
                case 7: icons = IconsGray; break;
            }
            
            // An unknown color or a set that failed to load both give null.
            if (icons == null) return null;


            // Names are compared with ordinal, case-sensitive equality.
            for (var j = 0; j < icons.Length; j++)
                if (icons[j].Name == name) 
                    return icons[j].Icon;

			return null;
        }

        // Read Object icon from memory
        public Bitmap GetObjIconLite(int ID, int tColor)
        {
            Bitmap result = null;
            // check ID code
            var text = "";
            // If no ID matches, the name stays empty and only an icon with an empty name would
            // match.
            var num = checked(ImageIds.Length - 1);
            for (var i = 0; i <= num; i++)
            {
                if (ImageIds[i].ID == ID)
                {
                    text = ImageIds[i].Name;
                    break;
                }
            }

            // Colors outside 0 to 7 skip every case and return null.
            switch (tColor)
            {
                case 0: // white
                    checked
                    {
                        var num5 = (IconsLiteWhite?.Length ?? 0) - 1;
                        for (var k = 0; k <= num5; k++)
                        {
                            // A binary (case-sensitive) compare. The first match wins.
                            if (Operators.CompareString(IconsLiteWhite[k].Name, text, false) == 0)
                            {
                                result = IconsLiteWhite[k].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 1: // green
                    checked
                    {
                        var num11 = (IconsLiteGreen?.Length ?? 0) - 1;
                        for (var j = 0; j <= num11; j++)
                        {
                            if (Operators.CompareString(IconsLiteGreen[j].Name, text, false) == 0)
                            {
                                result = IconsLiteGreen[j].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 2: // blue
                    checked
                    {
                        var num16 = (IconsLiteBlue?.Length ?? 0) - 1;
                        for (var l = 0; l <= num16; l++)
                        {
                            if (Operators.CompareString(IconsLiteBlue[l].Name, text, false) == 0)
                            {
                                result = IconsLiteBlue[l].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 3: // brown
                    checked
                    {
                        var num22 = (IconsLiteBrown?.Length ?? 0) - 1;
                        for (var n = 0; n <= num22; n++)
                        {
                            if (Operators.CompareString(IconsLiteBrown[n].Name, text, false) == 0)
                            {
                                result = IconsLiteBrown[n].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 4: // orange
                    checked
                    {
                        var num27 = (IconsLiteOrange?.Length ?? 0) - 1;
                        for (var num4 = 0; num4 <= num27; num4++)
                        {
                            if (Operators.CompareString(IconsLiteOrange[num4].Name, text, false) == 0)
                            {
                                result = IconsLiteOrange[num4].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 5: // yellow
                    checked
                    {
                        var num33 = (IconsLiteYellow?.Length ?? 0) - 1;
                        for (var num3 = 0; num3 <= num33; num3++)
                        {
                            if (Operators.CompareString(IconsLiteYellow[num3].Name, text, false) == 0)
                            {
                                result = IconsLiteYellow[num3].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 6: // red
                    checked
                    {
                        var num38 = (IconsLiteRed?.Length ?? 0) - 1;
                        for (var m = 0; m <= num38; m++)
                        {
                            if (Operators.CompareString(IconsLiteRed[m].Name, text, false) == 0)
                            {
                                result = IconsLiteRed[m].Icon;
                                break;
                            }
                        }

                        break;
                    }
                case 7: // gray
                    checked
                    {
                        var num44 = (IconsLiteGray?.Length ?? 0) - 1;
                        for (var num5 = 0; num5 <= num44; num5++)
                        {
                            if (Operators.CompareString(IconsLiteGray[num5].Name, text, false) == 0)
                            {
                                result = IconsLiteGray[num5].Icon;
                                break;
                            }
                        }

                        break;
                    }
            }

            return result;
        }
        
        internal static void AddIntel(string label, string value)
        {
            // Blank or whitespace-only values add nothing, so labels never appear without a value.
            if (!string.IsNullOrWhiteSpace(value))
            {
                setup.Globals.Briefing.Intel.Add(label + value);
            }
        }

        private static void AddIntelLine(string label, string value, ref IntelBuffer buffer)
        {
            // Once the buffer is full, further lines are dropped silently. Blank values are
            // skipped without using a slot.
            if (buffer.intelIndex >= buffer.intel.Length || string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // The cursor advances only on a write. Passing the buffer by ref lets the caller see
            // the new index.
            buffer.intel[buffer.intelIndex++] = label + value;
        }
    }
}
