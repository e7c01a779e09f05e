using System;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Media.Media3D;
using Microsoft.VisualBasic.CompilerServices;
using VB = Microsoft.VisualBasic;
using BridaVex.Forms.WPF;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {

        /// <summary>
        /// Fills arrTheaters with one entry for each readable TDF listed in the file. It does
        /// nothing at all unless blnFalconFound is set.
        /// </summary>
        public void ReadTdf(string TDF)
        {
            if (this.blnFalconFound == false)
            {
                return;
            }

            string Source;
            int TheaterIndex;
            string strTemp;

            if (System.IO.File.Exists(TDF))
            {
                var FS = new FileStream(TDF, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader SR = new StreamReader(FS);
                try
                {
                    arrTdf.Clear();
                    int i = 0;
                    while (SR.EndOfStream == false)
                    {
                        arrTdf.Add(SR.ReadLine());
                        i++;
                    }
                }
                catch (Exception e)
                {
                    WpfMessageBox.Show(string.Format("An error has occurred with reading the TDF file! Error: {0}", e.Message), "Open System", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                }

                FS.Flush();
                FS.Close();
            }

            else
            {
                WpfMessageBox.Show("Couldn't find file: " + TDF, "Info", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            TheaterIndex = -1;
            Source = "";
            strTemp = @"\data\";
            // arrTheaters is rebuilt on each call from the lines currently held in arrTdf.
            Array.Resize(ref this.arrTheaters, 0);

            // Each entry in theater.lst is a TDF path relative to \data\. Entries whose file is
            // missing are skipped, so arrTheaters can be shorter than arrTdf.
            for (int y = 0, loopTo = this.arrTdf.Count - 1; y <= loopTo; y++)
            {
                string temp = this.strFalconDir + strTemp + this.arrTdf[y];
                if (File.Exists(temp))
                {
                    Array.Resize(ref this.arrTheaters, this.arrTheaters.Length + 1);
                    int Index = this.arrTheaters.Length - 1;
                    // The Korea defaults are filled in first, and keys found in the TDF then
                    // override them. A TDF without a given key keeps the default folder.
                    this.arrTheaters[Index].Name = "Korea";

                    this.arrTheaters[Index].campaigndir = this.strFalconDir + strTemp + @"Campaign\Save\";
                    this.arrTheaters[Index].terraindir = this.strFalconDir + strTemp + @"terrdata\korea\";
                    this.arrTheaters[Index].artdir = this.strFalconDir + strTemp + @"\Art\";
                    this.arrTheaters[Index].moviedir = this.strFalconDir + strTemp + @"moviedir\";
                    this.arrTheaters[Index].uisoundsdir = this.strFalconDir + strTemp + @"Music\";
                    this.arrTheaters[Index].objectdir = this.strFalconDir + strTemp + @"terrdata\objects\";
                    this.arrTheaters[Index].misctexdir = this.strFalconDir + strTemp + @"terrdata\misctex\";
                    this.arrTheaters[Index].bitmap = this.strFalconDir + strTemp;
                    this.arrTheaters[Index].sounddir = this.strFalconDir + strTemp + @"Sounds\";
                    this.arrTheaters[Index].Thrddatadir = this.strFalconDir + strTemp + @"terrdata\objects\";
                    this.arrTheaters[Index].tacrefdir = this.strFalconDir + strTemp + @"Art\";
                    this.arrTheaters[Index].splashdir = this.strFalconDir + strTemp + @"Art\splash\";
                    this.arrTheaters[Index].cockpitdir = this.strFalconDir + strTemp + @"Art\ckptart\";
                    this.arrTheaters[Index].simdatadir = this.strFalconDir + strTemp + @"Sim\";
                    this.simdatadir = this.arrTheaters[Index].simdatadir;
                    // TheaterIndex moves in step with the array growth above, so it always points
                    // at the newly added entry.
                    TheaterIndex += 1;
                    var FS = new FileStream(temp, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader SR = new StreamReader(FS);
                    try
                    {
                        while (SR.EndOfStream == false)
                        {
                            string readLine = SR.ReadLine();
                            string cmp;


                            int pos = 0;
                            if (readLine.Length > 1)
                            {
                                cmp = FirstWord(readLine);
                                cmp = Strings.LCase(cmp);
                                pos = FirstSpace(readLine);
                                if (pos != -1)
                                {
                                    Source = Strings.Mid(readLine, pos + 1, readLine.Length);
                                }
                                else
                                {
                                    Source = "";
                                }
                            }
                            else
                            {
                                cmp = "";
                            }

                            if (Operators.CompareString(cmp, "name", false) == 0)
                            {
                                this.arrTheaters[TheaterIndex].Name = Source;
                            }

                            if (Operators.CompareString(cmp, "campaigndir", false) == 0)
                            {
                                // Slashes are normalized and a trailing backslash is ensured, so
                                // later code can append file names directly.
                                Source = Strings.Replace(Source, "/", @"\", 1, -1, Constants.vbBinaryCompare);
                                if (Operators.CompareString(Strings.Mid(Source, Source.Length, 1), @"\", false) != 0)
                                {
                                    Source += @"\";
                                }

                                this.arrTheaters[TheaterIndex].campaigndir = this.strFalconDir + strTemp + Source;
                            }

                            if (Operators.CompareString(cmp, "objectdir", false) == 0)
                            {
                                Source = Strings.Replace(Source, "/", @"\", 1, -1, Constants.vbBinaryCompare);
                                if (Operators.CompareString(Strings.Mid(Source, Source.Length, 1), @"\", false) != 0)
                                {
                                    Source += @"\";
                                }

                                this.arrTheaters[TheaterIndex].objectdir = this.strFalconDir + strTemp + Source;
                            }

                            if (Operators.CompareString(cmp, "terraindir", false) == 0)
                            {
                                Source = Strings.Replace(Source, "/", @"\", 1, -1, Constants.vbBinaryCompare);
                                if (Operators.CompareString(Strings.Mid(Source, Source.Length, 1), @"\", false) != 0)
                                {
                                    Source += @"\";
                                }

                                this.arrTheaters[TheaterIndex].terraindir = this.strFalconDir + strTemp + Source;
                            }

                            if (Operators.CompareString(cmp, "artdir", false) == 0)
                            {
                                Source = Strings.Replace(Source, "/", @"\", 1, -1, Constants.vbBinaryCompare);
                                if (Operators.CompareString(Strings.Mid(Source, Source.Length, 1), @"\", false) != 0)
                                {
                                    Source += @"\";
                                }

                                if (Operators.CompareString(this.arrTheaters[TheaterIndex].Name, "Korea", false) == 0)
                                {
                                    Source = this.strFalconDir + strTemp + @"art\";
                                }
                                else
                                {
                                    // This uses the raw text after the key, not the normalized
                                    // Source. A trailing backslash is always added, so a value
                                    // that already ends in one gets a double backslash.
                                    Source = this.strFalconDir + strTemp + Strings.Mid(readLine, pos + 1, readLine.Length) + @"\";
                                }

                                this.arrTheaters[TheaterIndex].artdir = Source;
                                string TestArt = this.arrTheaters[TheaterIndex].artdir + @"resource\campmap.idx";

                                string ArtEnd = "";
                                if (this.arrTheaters[TheaterIndex].artdir.Length > 4)
                                {
                                    ArtEnd = Strings.Mid(this.arrTheaters[TheaterIndex].artdir, this.arrTheaters[TheaterIndex].artdir.Length - 3, 4);
                                }
                                else if (this.arrTheaters[TheaterIndex].artdir.Length <= 4)
                                {
                                    ArtEnd = Strings.Mid(this.arrTheaters[TheaterIndex].artdir, this.arrTheaters[TheaterIndex].artdir.Length - 3, 3);
                                }

                                // \art\ is appended only when campmap.idx is missing and the path
                                // does not already end in "art\". This avoids producing
                                // ...\art\art\.
                                if (File.Exists(TestArt) == false & this.arrTheaters[TheaterIndex].artdir.Length > 4 && Operators.CompareString(ArtEnd, @"art\", false) != 0)
                                {
                                    this.arrTheaters[TheaterIndex].artdir += @"art\";
                                }
                            }

                            if (Operators.CompareString(cmp, "tileset", false) == 0)
                            {
                                this.arrTheaters[TheaterIndex].tileset = Source;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WpfMessageBox.Show(string.Format("An error has occurred with reading the TDF file! Error: {0}", ex.Message), "Open System", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    }

                    FS.Flush();
                    FS.Close();
                }
            }
        }

        /// <summary>
        /// Works out the theater name and copies that theater's folders into the instance fields.
        /// Theater data is reloaded only when the name differs from strLastTheatre.
        /// </summary>
        private void SetTheater(bool FromButton)
        {
            if (FromButton)
            {
                // The theater name is taken from objectdir by stripping the install root and the
                // fixed path parts. If nothing remains, the theater is the base Korea install.
                string str = this.objectdir;
                str = Strings.LCase(str);
                str = str.Replace(@"terrdata\objects\", "");
                this.TheaterPath = str;
                str = str.Replace(Strings.LCase(this.strFalconDir), "");
                str = str.Replace(@"\data", "");
                str = str.Replace(@"add-on", "");
                str = str.Replace(@"\", "");
                str = Strings.Trim(str);
                if (Operators.CompareString(str, "", false) == 0)
                {
                    this.Theater = "Korea";
                }
                else
                {
                    this.Theater = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str);
                }
            }
            else if (Operators.CompareString(this.CurTheater, "", false) == 0)
            {
                // CampaignTable must hold at least one entry here, otherwise indexing it throws.
                if (this.CampaignTable[0].TheaterName == null)
                {
                    this.objectdir = this.strFalconDir + @"\data\terrdata\objects\";
                    this.Theater = "korea";
                }
                else if (Operators.CompareString(this.CampaignTable[0].TheaterName, "", false) == 0)
                {
                    if (File.Exists(this.objectdir + "Falcon4.ct") == false)
                    {
                        this.objectdir = this.strFalconDir + @"\data\terrdata\objects\";
                        this.TheaterPath = this.strFalconDir + @"\data\";
                        this.Theater = "korea";
                    }
                }
                else if (Operators.CompareString(this.CampaignTable[0].TheaterName, "Korea", false) == 0)
                {
                    this.objectdir = this.strFalconDir + @"\data\terrdata\objects\";
                    this.TheaterPath = this.strFalconDir + @"\data\";
                    this.Theater = "Korea";
                }
                else if (Operators.CompareString(this.CampaignTable[0].TheaterName, "Israel", false) == 0)
                {
                    if (Strings.InStr(Strings.LCase(this.SaveFile), "battle for sinai", CompareMethod.Binary) > 0)
                    {
                        this.Theater = "The Battle For Sinai";
                    }
                    else
                    {
                        this.Theater = this.CampaignTable[0].TheaterName;
                    }
                }
                else
                {
                    this.Theater = this.CampaignTable[0].TheaterName;
                }
            }
            else if (Operators.CompareString(this.CurTheater, "Korea KTO", false) == 0)
            {
                // CurTheater is normalized in this case and Theater follows it.
                this.CurTheater = "Korea";
                this.Theater = "Korea";
            }
            else
            {
                this.Theater = this.CurTheater;
            }

            this.strTdfLoc = this.strFalconDir + @"\Data\Terrdata\theaterdefinition\theater.lst";
            ReadTdf(this.strTdfLoc);
            if (Operators.CompareString(this.Theater, "MiddleEast", false) == 0)
            {
                this.Theater = "Middle East";
            }

            int SelIndex = -1;
            int j;
            int loopTo = this.arrTheaters.Length - 1;
            for (j = 0; j <= loopTo; j++)
            {
                // The match is a case-insensitive substring test, and the first hit wins. So
                // "Korea" matches any theater whose name contains it.
                if (Strings.InStr(Strings.LCase(this.arrTheaters[j].Name), Strings.LCase(this.Theater), CompareMethod.Binary) > 0)
                {
                    SelIndex = j;
                    break;
                }
            }

            // As a fallback, the name is matched against the "Add-On X" folder that contains the
            // theater's campaign folder.
            if (SelIndex < 0)
            {
                for (j = 0; j <= loopTo; j++)
                {
                    if (string.Equals(GetAddOnTheaterAlias(this.arrTheaters[j].campaigndir), this.Theater, StringComparison.OrdinalIgnoreCase))
                    {
                        SelIndex = j;
                        break;
                    }
                }
            }

            if (SelIndex < 0)
            {
                // Throwing here stops the folder fields from keeping values from a different
                // theater.
                throw new InvalidOperationException(string.Format("No theater definition matched '{0}' in '{1}'. The theater paths were not loaded.", this.Theater, this.strTdfLoc));
            }

            this.objectdir = this.arrTheaters[SelIndex].objectdir;
            this.campaigndir = this.arrTheaters[SelIndex].campaigndir;
            this.artdir = this.arrTheaters[SelIndex].artdir;
            this.terraindir = this.arrTheaters[SelIndex].terraindir;
            if (this.arrTheaters[SelIndex].tileset != null)
            {
                this.tileSet = this.arrTheaters[SelIndex].tileset;
            }

            // Quotes are stripped because tileset values in the TDF may be quoted.
            if (this.tileSet is object)
            {
                this.tileSet = this.tileSet.Replace("\"", "");
            }

            this.SelTheater = SelIndex;
            if (Operators.CompareString(Strings.LCase(this.strLastTheatre), Strings.LCase(this.Theater), false) != 0)
            {
                LoadTheaterData();
                this.strLastTheatre = this.Theater;
            }

            if (Operators.CompareString(this.Theater, this.CurTheater, false) == 0)
            {
                this.blnSameThrAsBms = true;
            }

            else
                this.blnSameThrAsBms = false;
        }

        /// <summary>
        /// Returns X when the parent of the campaign folder is named "Add-On X". For example,
        /// ...\Add-On Balkans\campaign\ gives "Balkans". Any other layout returns null.
        /// </summary>
        private static string GetAddOnTheaterAlias(string campaignDirectory)
        {
            if (string.IsNullOrWhiteSpace(campaignDirectory))
            {
                return null;
            }

            // The trailing separator is trimmed so that GetDirectoryName returns the campaign
            // folder's parent and not the campaign folder itself.
            string trimmedDirectory = campaignDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string parentDirectoryName = Path.GetFileName(Path.GetDirectoryName(trimmedDirectory));
            const string addOnPrefix = "Add-On ";
            return parentDirectoryName != null && parentDirectoryName.StartsWith(addOnPrefix, StringComparison.OrdinalIgnoreCase)
                ? parentDirectoryName.Substring(addOnPrefix.Length)
                : null;
        }

        /// <summary>
        /// Returns an empty string when CT is -1 or the class entry has no data type. Any other
        /// out-of-range CT throws.
        /// </summary>
        public string GetBatVehName(int CT)
        {
            var Output = "";
            if (CT != -1)
            {
                int i = this.classTableEntries[CT].dataType;
                if (i != -1)
                {
                    Output = GetUnitVehName(i);
                }
            }

            return Output;
        }

        /// <summary>
        /// Parses camo.cfg in the campaign folder into SqTexSets. Each line is: team, squadron,
        /// texture, and optionally type, subtype and specific.
        /// </summary>
        private void ReadSqTex()
        {
            string FileN = this.campaigndir + "camo.cfg";
            var txtLines = new string[1];
            Array.Resize(ref this.SqTexSets, 0);
            this.NrOfSqTexSets = 0;
            this.SqTexComment = "";
            // From minor 36 build 22524, camo.cfg is not read at all. The sets stay empty with a
            // count of zero, because they were reset just above.
            if (this.MinorPart >= 36 && this.Build >= 22524)
            {
                return;
            }

            if (System.IO.File.Exists(FileN) == false)
            {
                WpfMessageBox.Show("Could not find file!\r\n" + FileN, "Read error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
            }

            else
            {
                var FS = new FileStream(FileN, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader SR = new StreamReader(FS);
                try
                {
                    while (SR.EndOfStream == false)
                    {
                        // txtLines always has one more slot than there are lines read. The last
                        // slot stays null, which is why the parse loop checks each entry against
                        // null.
                        txtLines[txtLines.Length - 1] = SR.ReadLine();
                        Array.Resize(ref txtLines, txtLines.Length + 1);
                    }
                }
                catch (Exception ex)
                {
                    FS.Close();
                    WpfMessageBox.Show("An error has occurred with reading file:\r\n" + FileN + "\r\nError: " + ex.Message, "Open File", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    return;
                }

                FS.Flush();
                FS.Close();
                // Line one holds the set count. Conversions.ToInteger throws on text that is not a
                // number, and nothing here catches that.
                this.NrOfSqTexSets = Conversions.ToInteger(txtLines[0]);
                // The count is capped at 256 sets, so extra data lines are left for the comment
                // section.
                if (this.NrOfSqTexSets > 256)
                {
                    this.NrOfSqTexSets = 256;
                }

                Array.Resize(ref this.SqTexSets, this.NrOfSqTexSets);
                {
                    int i = 0;
                    int Max = txtLines.Length - 1;
                    // i counts only the lines that were accepted. Lines that are rejected or short
                    // do not use up a slot, so the stored sets stay contiguous.
                    for (int x = 1; x <= Max && i < this.NrOfSqTexSets; x++)
                    {
                        string sType = "";
                        string sSubType = "";
                        string sSpeccType = "";
                        if (txtLines[x] is object)
                        {
                            string txt = txtLines[x];
                            string s, t, u;
                            if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase) == false)
                            {
                                int pos = FirstSpace(txt);
                                // Mid is 1-based, so the token is everything before the first
                                // space. When FirstSpace finds no space, pos - 1 becomes the
                                // length argument.
                                s = Strings.Mid(txt, 1, pos - 1);
                                if (Information.IsNumeric(s))
                                {
                                    txt = Strings.Mid(txt, pos, txt.Length);
                                    txt = Strings.Trim(txt);
                                    if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase) == false)
                                    {
                                        pos = FirstSpace(txt);
                                        t = Strings.Mid(txt, 1, pos - 1);
                                        if (Information.IsNumeric(t))
                                        {
                                            txt = Strings.Mid(txt, pos, txt.Length);
                                            txt = Strings.Trim(txt);
                                            if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase) == false)
                                            {
                                                // Read first data
                                                if (Conversion.Val(this.MinorPart) >= 34d & this.Build >= 17716)
                                                {
                                                    pos = FirstSpace(txt);
                                                    u = Strings.Mid(txt, 1, pos - 1);
                                                    // Before build 17875 the type column is absent, and
                                                    // every set defaults to type 1.
                                                    if (Conversion.Val(this.MinorPart) >= 34d & this.Build >= 17875)
                                                    {
                                                        txt = Strings.Mid(txt, pos, txt.Length);
                                                        txt = Strings.Trim(txt);
                                                        if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            continue;
                                                        }

                                                        pos = FirstSpace(txt);
                                                        sType = Strings.Mid(txt, 1, pos - 1);
                                                    }
                                                    else
                                                    {
                                                        sType = Conversions.ToString(1);
                                                    }

                                                    txt = Strings.Mid(txt, pos, txt.Length);
                                                    txt = Strings.Trim(txt);
                                                    if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        continue;
                                                    }

                                                    pos = FirstSpace(txt);
                                                    sSubType = Strings.Mid(txt, 1, pos - 1);
                                                    txt = Strings.Mid(txt, pos, txt.Length);
                                                    txt = Strings.Trim(txt);
                                                    if (string.Equals(txt, "", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        continue;
                                                    }

                                                    sSpeccType = Strings.Mid(txt, 1, txt.Length);
                                                }
                                                else
                                                {
                                                    u = Strings.Mid(txt, 1, txt.Length);
                                                }

                                                if (Information.IsNumeric(s))
                                                {
                                                    this.SqTexSets[i].team = Conversions.ToInteger(s);
                                                }

                                                if (Information.IsNumeric(t))
                                                {
                                                    this.SqTexSets[i].sq = Conversions.ToInteger(t);
                                                }

                                                if (Information.IsNumeric(u))
                                                {
                                                    this.SqTexSets[i].tex = Conversions.ToInteger(u);
                                                }

                                                if (Information.IsNumeric(sType))
                                                {
                                                    this.SqTexSets[i].type = Conversions.ToInteger(sType);
                                                }

                                                if (Information.IsNumeric(sSubType))
                                                {
                                                    this.SqTexSets[i].SubType = Conversions.ToInteger(sSubType);
                                                }

                                                if (Information.IsNumeric(sSpeccType))
                                                {
                                                    this.SqTexSets[i].Specific = Conversions.ToInteger(sSpeccType);
                                                }

                                                i += 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The comment text is taken from line NrOfSqTexSets + 1 onward. This assumes
                    // one data line per set right after the count line. Skipped or blank lines
                    // shift where the comment starts.
                    int FirstInLine = this.NrOfSqTexSets + 1;
                    {
                        int loopTo1 = txtLines.Length - 1;
                        for (int ii = FirstInLine; ii <= loopTo1; ii++)
                            this.SqTexComment += txtLines[ii] + "\r\n";
                    }
                }
            }
        }

        /// <summary>
        /// Reads the main config first and then lets the user config override it. The order matters
        /// for this to work.
        /// </summary>
        private void ReadBmsCfg()
        {
            bool blnKeyFound = false;
            var oBmsConfig = new clsBmsConfig();
            string strFile = this.strFalconDir + @"\User\Config\Falcon BMS.cfg";
            this.g_bUseXmlDatabase = oBmsConfig.ReadBmsCfgBool(strFile, "g_bUseXmlDatabase", ref blnKeyFound);
            if (this.MinorPart >= 36)
            {
                this.g_bEnableNewTerrain = oBmsConfig.ReadBmsCfgBool(strFile, "g_bEnableNewTerrain", ref blnKeyFound);
            }

            if (this.MinorPart >= 36 && this.Build >= 22512)
            {
                this.g_nObjectiveDataReadMode = oBmsConfig.ReadBmsCfgInteger(strFile, "g_nObjectiveDataReadMode", ref blnKeyFound);
            }
            else
            {
                // Builds older than minor 36 build 22512 have no such key, and mode 1 is assumed
                // for them.
                this.g_nObjectiveDataReadMode = 1;
            }

            this.g_sTileSet = oBmsConfig.ReadBmsCfgString(strFile, "g_sTileSet", ref blnKeyFound);
            ReadBmsUserCfg();
        }

        /// <summary>
        /// A value is overridden only when the key is actually present in the user config, so keys
        /// that are absent keep the values from the main config.
        /// </summary>
        private void ReadBmsUserCfg()
        {
            var oBmsConfig = new clsBmsConfig();
            bool blnKeyFound = false;
            string strFile = this.strFalconDir + @"\User\Config\Falcon BMS User.cfg";
            bool blnUseXmlDatabase_Temp = oBmsConfig.ReadBmsCfgBool(strFile, "g_bUseXmlDatabase", ref blnKeyFound);
            if (blnKeyFound)
            {
                this.g_bUseXmlDatabase = blnUseXmlDatabase_Temp;
            }

            if (this.MinorPart >= 36)
            {
                // The temp variable is reused for a different key. Its name does not reflect which
                // key it holds.
                blnUseXmlDatabase_Temp = oBmsConfig.ReadBmsCfgBool(strFile, "g_bEnableNewTerrain", ref blnKeyFound);
                if (blnKeyFound)
                {
                    this.g_bEnableNewTerrain = blnUseXmlDatabase_Temp;
                }
            }

            if (this.MinorPart >= 36 && this.Build >= 22512)
            {
                int g_nObjectiveDataReadMode_Temp = oBmsConfig.ReadBmsCfgInteger(strFile, "g_nObjectiveDataReadMode", ref blnKeyFound);
                if (blnKeyFound)
                {
                    this.g_nObjectiveDataReadMode = g_nObjectiveDataReadMode_Temp;
                }
            }



            string g_sTileSet_Temp = oBmsConfig.ReadBmsCfgString(strFile, "g_sTileSet", ref blnKeyFound);
            if (blnKeyFound)
            {
                this.g_sTileSet = g_sTileSet_Temp;
            }
        }

        /// <summary>
        /// Loads the campaign string table into StringText. If campaigndir is empty, a default is
        /// chosen first, and that default depends on IsAF.
        /// </summary>
        private void ReadString()
        {
            if (Operators.CompareString(this.campaigndir, "", false) == 0)
            {
                if (this.IsAF)
                    this.campaigndir = this.strFalconDir + @"\campaign\save\";
                else
                    this.campaigndir = this.strFalconDir + @"\data\campaign\";
            }
            string sharedSaveDirectory = Path.Combine(this.strFalconDir, "Data", "Campaign", "Save");
            string[] candidateDirectories = new[] { this.campaigndir, sharedSaveDirectory };
            this.StringIdxFile = null;
            this.StringWchFile = null;
            // The theater's own folder is checked before the shared save folder, and the first
            // folder holding both files wins. Distinct stops the same folder from being probed
            // twice when campaigndir already is the shared one.
            foreach (string candidateDirectory in candidateDirectories.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                string candidateIdxFile = Path.Combine(candidateDirectory, "Strings.idx");
                string candidateWchFile = Path.Combine(candidateDirectory, "Strings.wch");
                if (File.Exists(candidateIdxFile) && File.Exists(candidateWchFile))
                {
                    this.StringIdxFile = candidateIdxFile;
                    this.StringWchFile = candidateWchFile;
                    break;
                }
            }

            string TextFile = Path.Combine(this.campaigndir, "Strings.txt");
            // Strings.txt is only used when no complete idx/wch pair was found. If it exists but
            // ReadStringFromTxt returns false, control falls through to the binary path, which
            // then throws because StringIdxFile is still null.
            if (this.StringIdxFile == null && File.Exists(TextFile) && ReadStringFromTxt(ref TextFile))
            {
                CreateNewTextIdxList();
            }

            else
            {
                if (this.StringIdxFile == null)
                {
                    throw new FileNotFoundException(string.Format("No usable campaign strings were found. Expected Strings.txt or a matching Strings.idx and Strings.wch pair. Checked '{0}', '{1}', '{2}', '{3}', and '{4}'.", TextFile, Path.Combine(this.campaigndir, "Strings.idx"), Path.Combine(this.campaigndir, "Strings.wch"), Path.Combine(sharedSaveDirectory, "Strings.idx"), Path.Combine(sharedSaveDirectory, "Strings.wch")));
                }

                var FS = new FileStream(this.StringIdxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The buffer is one byte longer than the file. Only FS.Length bytes are filled, so
                // the last byte stays zero.
                var data = new byte[(checked((int)FS.Length + 1))];
                FS.Read(data, 0, checked((int)FS.Length));
                FS.Close();
                // The .idx layout is a little-endian ushort count followed by count + 1 ushort
                // offsets. A file shorter than that makes BitConverter throw, because the buffer
                // ends first.
                ushort nrOfStrings = BitConverter.ToUInt16(data, 0);
                int pos = 2;
                Array.Resize(ref this.StringIndex, nrOfStrings + 1);
                Array.Clear(this.StringIndex, 0, this.StringIndex.Length);
                {
                    int x = nrOfStrings;
                    for (int i = 0; i <= x; i++)
                    {
                        this.StringIndex[i] = BitConverter.ToUInt16(data, pos);
                        pos += 2;
                    }
                }

                var FS1 = new FileStream(this.StringWchFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var data1 = new byte[(checked((int)FS1.Length + 1))];
                FS1.Read(data1, 0, checked((int)FS1.Length));
                FS1.Close();
                FS1.Dispose();
                pos = 0;
                Array.Resize(ref this.StringText, nrOfStrings);
                Array.Clear(this.StringText, 0, this.StringText.Length);
                {
                    int x = nrOfStrings;
                    // The loop starts at 1 because each string needs the offset before it. That is
                    // why nrOfStrings + 1 offsets are read, but only nrOfStrings strings are
                    // stored.
                    for (int i = 1; i <= x; i++)
                    {
                        int length;
                        // A zero offset is treated as an empty entry. The single exception is the
                        // first string, which starts at offset 0 and ends at a nonzero
                        // StringIndex[1].
                        if (this.StringIndex[i] == 0 | this.StringIndex[i - 1] == 0)
                        {
                            if (i == 1 & this.StringIndex[i] > 0)
                            {
                                length = this.StringIndex[i] - this.StringIndex[i - 1];
                            }

                            else
                            {
                                length = 0;
                            }
                        }

                        else
                        {
                            length = this.StringIndex[i] - this.StringIndex[i - 1];
                        }

                        // Offsets that run backwards would give a negative count to GetString,
                        // which throws, so the length is clamped to an empty string instead.
                        if (length < 0)
                        {
                            length = 0;
                        }

                        string str = Encoding.Default.GetString(data1, this.StringIndex[i - 1], length);
                        this.StringText[pos] = str;
                        pos += 1;
                    }
                }
            }
        }

        public string GetBriFullName(int BriNr)
        {
            // Brigade entity types are stored with an offset of 100 from their class table index.
            int ett = this.BrigadeTable[BriNr].entityType - 100;
            int ctt = this.classTableEntries[ett].dataType;
            string file = this.L.FixName(new string(UnitDataEntries[ctt].Name));
            int num = this.BrigadeTable[BriNr].name_id;
            // The result is the number, its ordinal suffix, and the unit name, for example "3" +
            // suffix + " " + name.
            return num.ToString() + this.L.GetNumExt(num) + " " + file;
        }

        private void ReadObjectCountry()
        {
            string FileName = this.ProgramPath + @"\ObjectsCountry.txt";
            if (File.Exists(FileName))
            {
                var FS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader SR = new StreamReader(FS);
                Array.Resize(ref this.ObjectCountry, 0);
                try
                {
                    while (SR.EndOfStream == false)
                    {
                        string line = SR.ReadLine();
                        // Lines that start with # are comments and are skipped. Empty lines are
                        // still kept.
                        if (Operators.CompareString(Strings.Mid(line, 1, 1), "#", false) != 0)
                        {
                            Array.Resize(ref this.ObjectCountry, this.ObjectCountry.Length + 1);
                            this.ObjectCountry[this.ObjectCountry.Length - 1] = line;
                        }
                    }

                    FS.Close();
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show("An error has occurred with reading the file " + ex.Message, "Open", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    FS.Close();
                }

                FS.Close();
                FS.Dispose();
            }
        }

        private void ReadObjString()
        {
            ReadObjectCountry();
            if (Operators.CompareString(this.campaigndir, "", false) == 0)
            {
                if (this.IsAF)
                    this.campaigndir = this.strFalconDir + @"\campaign\save\";
                else
                    this.campaigndir = this.strFalconDir + @"\data\campaign\";
            }

            if (System.IO.Directory.Exists(this.campaigndir))
            {
                // Only the first .thr file found is used. Directory.GetFiles returns no fixed
                // order. Without a .thr file there are no object strings to read.
                string[] files = System.IO.Directory.GetFiles(this.campaigndir, "*.thr", System.IO.SearchOption.AllDirectories);
                if (files.Length == 0)
                    return;
                if (files.Length > 1)
                    System.Console.Write("Oops");
                string strFile = System.IO.Path.GetFileNameWithoutExtension(files[0]);
                this.ObjectsIdxFile = this.campaigndir + strFile + ".idx";
                this.ObjectsWchFile = this.campaigndir + strFile + ".wch";
                // When the .wch file is missing, the search falls back to the shared save folder.
                // campaigndir is also changed for later callers.
                if (!System.IO.File.Exists(this.ObjectsWchFile))
                {
                    if (Operators.CompareString(this.campaigndir, this.strFalconDir + @"\data\campaign\save\", false) != 0)
                    {
                        this.campaigndir = this.strFalconDir + @"\data\campaign\save\";
                        this.ObjectsIdxFile = this.campaigndir + strFile + ".idx";
                        this.ObjectsWchFile = this.campaigndir + strFile + ".wch";
                    }
                }

                if (!System.IO.File.Exists(this.ObjectsIdxFile))
                {
                    System.Console.Write("Oops");
                }

                // strLastTheatre is set to the .thr file name, which SetTheater later compares
                // against the theater name.
                this.strLastTheatre = strFile;
                ReadObjString(this.ObjectsIdxFile, this.ObjectsWchFile);
            }
        }
    }
}
