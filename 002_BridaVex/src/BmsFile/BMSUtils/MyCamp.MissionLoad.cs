using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.IO;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.Forms.WPF;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using System.Xml;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Reads the aircraft list. An empty name means teplanes.lst in the campaign folder. A
        /// comment line sets the name used by the plane lines after it. Any read error only shows a
        /// message box.
        /// </summary>
        private void ReadTePlanes(string fName)
        {
            if (Operators.CompareString(fName, "", false) == 0)
            {
                fName = campaigndir + "teplanes.lst";
            }
            checked
            {
                bool flag = File.Exists(fName);
                if (flag)
                {
                    FileStream fileStream = null;
                    try
                    {
                        fileStream = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        StreamReader streamReader = new StreamReader(fileStream);
                        char c = '\t';
                        char c2 = ' ';
                        string[] array = new string[0];
                        string text = "";
                        // The list is cleared before reading, so a failed read leaves only the
                        // entries read before the error.
                        Array.Resize<F4Structs.TePlanes>(ref TePlanes, 0);
                        while (!streamReader.EndOfStream)
                        {
                            string text2 = streamReader.ReadLine();
                            // Tabs become spaces so that a single split on spaces works; the empty
                            // strings left by repeated spaces are dropped next.
                            text2 = text2.Replace(c, c2);
                            text2 = Strings.Trim(text2);
                            bool flag2 = Operators.CompareString(text2, "", false) != 0;
                            if (flag2)
                            {
                                bool flag3 = SH.IsComment(text2);
                                if (flag3)
                                {
                                    text = text2.Replace("/", "");
                                    text = text.Replace("\\", "");
                                    text = Strings.Trim(text);
                                }
                                else
                                {
                                    // An entry is added for every non-comment line. Lines with
                                    // fewer than seven fields keep default values, and a field
                                    // that is not numeric leaves its value at the default.
                                    Array.Resize<F4Structs.TePlanes>(ref TePlanes, TePlanes.Length + 1);
                                    string[] array2 = Strings.Split(text2, " ", -1, CompareMethod.Binary);
                                    Array.Resize<string>(ref array, 0);
                                    int num = array2.Length - 1;
                                    for (int i = 0; i <= num; i++)
                                    {
                                        bool flag4 = Operators.CompareString(array2[i], "", false) != 0;
                                        if (flag4)
                                        {
                                            Array.Resize<string>(ref array, array.Length + 1);
                                            array[array.Length - 1] = array2[i];
                                        }
                                    }
                                    bool flag5 = array.Length > 6;
                                    if (flag5)
                                    {
                                        TePlanes[TePlanes.Length - 1].Name = text;
                                        bool flag6 = Versioned.IsNumeric(array[0]);
                                        if (flag6)
                                        {
                                            TePlanes[TePlanes.Length - 1].Type = Conversions.ToInteger(array[0]);
                                        }
                                        bool flag7 = Versioned.IsNumeric(array[1]);
                                        if (flag7)
                                        {
                                            TePlanes[TePlanes.Length - 1].SubType = Conversions.ToInteger(array[1]);
                                        }
                                        bool flag8 = Versioned.IsNumeric(array[2]);
                                        if (flag8)
                                        {
                                            TePlanes[TePlanes.Length - 1].Specific = Conversions.ToInteger(array[2]);
                                        }
                                        bool flag9 = Versioned.IsNumeric(array[3]);
                                        if (flag9)
                                        {
                                            TePlanes[TePlanes.Length - 1].UnitSubType = Conversions.ToInteger(array[3]);
                                        }
                                        bool flag10 = Versioned.IsNumeric(array[4]);
                                        if (flag10)
                                        {
                                            TePlanes[TePlanes.Length - 1].ID = Conversions.ToInteger(array[4]);
                                        }
                                        bool flag11 = Versioned.IsNumeric(array[5]);
                                        if (flag11)
                                        {
                                            TePlanes[TePlanes.Length - 1].text = Conversions.ToInteger(array[5]);
                                        }
                                        bool flag12 = Versioned.IsNumeric(array[6]);
                                        if (flag12)
                                        {
                                            TePlanes[TePlanes.Length - 1].UnitIcon = Conversions.ToInteger(array[6]);
                                        }
                                    }
                                }
                            }
                        }
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (fileStream != null)
                        {
                            fileStream.Dispose();
                        }
                        WpfMessageBox.Show("Error loading file: " + fName, "Warning", WpfMessageBox.MessageBoxButtons.OK,
                                                   WpfMessageBox.MessageBoxIcon.Information);
                    }
                }
                else
                WpfMessageBox.Show("Could not find file: " + fName, "Warning", WpfMessageBox.MessageBoxButtons.OK,
                           WpfMessageBox.MessageBoxIcon.Information);

                int num2 = TePlanes.Length + 1 - 1;
                int[] array3 = new int[num2 + 1];
                int num3 = TePlanes.Length - 1;
                for (int j = 0; j <= num3; j++)
                {
                    array3[j] = TePlanes[j].ID;
                }
            }
        }

        /// <summary>
        /// Each usable line is "Name Id". The name runs up to the first space, and the rest,
        /// trimmed, is parsed as the id when it is numeric.
        /// </summary>
        private void ReadTextIds()
        {
            string path = this.artdir + "main\\textids.id";
            path = path.Replace("/", "\\");
            bool flag = File.Exists(path);
            checked
            {
                if (flag)
                {
                    FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream);
                    char c = '\t';
                    char c2 = ' ';
                    Array.Resize(ref this.TextIds, 0);
                    try
                    {
                    while (!streamReader.EndOfStream)
                    {
                        string text = streamReader.ReadLine();
                        text = text.Replace(c, c2);
                        text = text.Replace("\t", " ");
                        text = Strings.Trim(text);
                        bool flag2 = Operators.CompareString(text, "", false) != 0 && SH.IsComment(text) == false;
                        if (flag2)
                        {
                            int num = text.IndexOf(" ");
                            Array.Resize(ref this.TextIds, this.TextIds.Length + 1);
                            this.TextIds[this.TextIds.Length - 1].Name = Strings.Mid(text, 1, num);
                            // Strings.Mid is 1-based, so num + 2 starts just after the space found
                            // at zero-based index num.
                            text = Strings.Mid(text, num + 2, text.Length);
                            string text2 = Strings.Trim(text);
                            bool flag3 = Versioned.IsNumeric(text2);
                            if (flag3)
                            {
                                this.TextIds[this.TextIds.Length - 1].Id = Conversions.ToInteger(text2);
                            }
                        }
                    }
                    }
                    finally
                    {
                        streamReader.Close();
                        fileStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The file is looked for in the art folder first, then in the Falcon data art folder. The
        /// first field of a line is skipped, the second is the name, and the rest is the text.
        /// </summary>
        private void ReadUnitIrc()
        {
            string path = this.artdir + "main\\units.irc";
            path = path.Replace("/", "\\");
            bool flag = !File.Exists(path);
            checked
            {
                if (flag)
                {
                    path = this.strFalconDir + "\\data\\art\\main\\units.irc";
                }
                bool flag2 = File.Exists(path);
                if (flag2)
                {
                    FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream);
                    char c = '\t';
                    char c2 = ' ';
                    Array.Resize(ref this.UnitsIrc, 0);
                    try
                    {
                    while (!streamReader.EndOfStream)
                    {
                        string text = streamReader.ReadLine();
                        text = text.Replace(c, c2);
                        text = text.Replace("\t", " ");
                        text = Strings.Trim(text);
                        bool flag3 = Operators.CompareString(text, "", false) != 0 && SH.IsComment(text) == false;
                        if (flag3)
                        {
                            int num = text.IndexOf(" ");
                            text = Strings.Mid(text, num + 2, text.Length);
                            num = text.IndexOf(" ");
                            Array.Resize(ref this.UnitsIrc, this.UnitsIrc.Length + 1);
                            this.UnitsIrc[this.UnitsIrc.Length - 1].Name = Strings.Mid(text, 1, num);
                            text = Strings.Mid(text, num + 2, text.Length);
                            this.UnitsIrc[this.UnitsIrc.Length - 1].Text = Strings.Trim(text);
                        }
                    }
                    }
                    finally
                    {
                        streamReader.Close();
                        fileStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds InvalidAcTypes from the XML file, by default InvalidAcTypes.xml in the campaign
        /// folder. Returns true only when the file exists and is read to the end; XML errors are
        /// not caught here.
        /// </summary>
        public bool ReadInvalidPlanes(string fName)
        {
            object result = false;
            if (Operators.CompareString(fName, "", false) == 0)
            {
                fName = campaigndir + "InvalidAcTypes.xml";
            }
            Array.Resize<F4Structs.InValidPlane>(ref this.InvalidAcTypes, 0);
            bool flag = System.IO.File.Exists(fName);
            checked
            {
                if (flag)
                {
                    using (XmlReader myReader = XmlReader.Create(fName))
                    {
                        // num keeps the number of the last Sqd entry added, so the child values
                        // that follow are written to that entry.
                        int num = 0;
                        while (myReader.Read())
                        {
                            bool flag2 = myReader.IsStartElement() && Operators.CompareString(myReader.Name, "Sqd", false) == 0;
                            if (flag2)
                            {
                                // The squadron type is taken from the element's first attribute,
                                // whatever its name.
                                string attribute = myReader.GetAttribute(0);
                                num = this.InvalidAcTypes.Length + 1;
                                Array.Resize<F4Structs.InValidPlane>(ref this.InvalidAcTypes, num);
                                this.InvalidAcTypes[num - 1].SqType = attribute;
                            }
                            bool flag3 = myReader.NodeType == XmlNodeType.Element;
                            if (flag3)
                            {
                                bool flag4 = num == 0;
                                if (flag4)
                                {
                                    num = 1;
                                }
                                string name = myReader.Name;
                                // Moves to the child node to get the element's text. Whitespace
                                // between child elements contains a newline and is treated as
                                // empty.
                                myReader.Read();
                                string text = (string.IsNullOrEmpty(myReader.Value) || myReader.Value.Contains(Environment.NewLine)) ? "" : myReader.Value;
                                bool flag5 = Operators.CompareString(name, "CtIndex", false) == 0 && Versioned.IsNumeric(text);
                                if (flag5)
                                {
                                    this.InvalidAcTypes[num - 1].Ct = Conversions.ToInteger(text);
                                }
                            }
                        }
                        result = true;
                    }
                }
            }
            return Conversions.ToBoolean(result);
        }

        /// <summary>
        /// Loads a .tac, .trn or .cam save. Any other extension leaves the mission cleared and
        /// unloaded. The order below matters: the main file, version and object data must be
        /// present before the side files that depend on MinorPart, Build and intFileVer are read.
        /// </summary>
        private void LoadTE()
        {
            ClearMissionData();
            ConversionMode = false;
            OrigFileName = SaveFile;
            string extension = Path.GetExtension(SaveFile);
            extension = extension.ToLowerInvariant();
            extension = extension.Replace(" ", "");
            bool flag4 = new string[]
            {
                ".tac",
                ".trn",
                ".cam"
            }.Contains(extension, StringComparer.OrdinalIgnoreCase);
            if (flag4)
            {
                blnMissionLoaded = false;
                ReadFile(SaveFile);
                try
                {
                    this.intFileVer = this.GetFileVersion(SaveFile);
                }
                catch (Exception ex)
                {
                    // If the version cannot be read, the load carries on as version 73, which also
                    // keeps ReadObjString from running further down.
                    this.intFileVer = 73;
                }
                this.SortFiles();
                this.LoadCampObjDataXml();
                // The object data load can set CancelLoad; in that case all data read so far is
                // cleared and none of the side files are read.
                if (this.CancelLoad)
                {
                    ClearMissionData();
                    this.ConversionMode = false;
                }
                else
                {
                    this.ReadTePlanes("");
                    ReadTeUnits("");
                    bool isAF = this.IsAF;
                    if (!isAF)
                    {
                        // Builds from MinorPart 36 and Build 22931 on use the per-squadron XML of
                        // disallowed types; older ones use the valid-planes list. Neither is read
                        // when IsAF is set.
                        bool flag7 = this.MinorPart >= 36 & this.Build >= 22931;
                        if (flag7)
                        {
                            this.ReadInvalidPlanes("");
                        }
                        else
                        {
                            this.ReadValidPlanes("");
                        }
                    }
                    this.ReadThr();
                    this.ReadPatchList();
                    // The object strings are read only for MinorPart 36 or higher with Build above
                    // 23081, and only when the file version is between 1 and 105.
                    bool flag8 = this.MinorPart >= 36 & this.Build > 23081 && this.intFileVer > 0 & this.intFileVer < 106;
                    if (flag8)
                    {
                        this.ReadObjString();
                    }
                    // The skin file is the save path with its extension changed to .skn.
                    this.SkinFile = Path.ChangeExtension(this.SaveFile, "skn");
                    this.ReadMissionSqTex(this.SkinFile);
                    // This runs after every table has been loaded, so duplicate ids are checked
                    // across objectives, units and all unit kinds.
                    this.CheckForDoubleCampId(true);
                    Array.Resize<MyCamp.ForceDenyLink>(ref this.arrForceDenyLink, 0);
                    this.ReadImageIds();
                    // The flag is set before the station, magnetic variation and runway data are
                    // read, so those reads see the mission as loaded.
                    this.blnMissionLoaded = true;
                    this.ReadStationIls();
                    this.ReadMagVar();
                    this.PopulateStationRunways();
                }
            }
        }

        /// <summary>
        /// Returns the index in SquadronTable whose VU_ID matches on both num_ and creator_, or -1
        /// when none does; callers treat -1 as "not a squadron".
        /// </summary>
        public int GetSquadNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = this.SquadronTable.Length - 1;
            checked
            {
                for (int i = 0; i <= num; i++)
                {
                    bool flag = this.SquadronTable[i].id.num_ == ID.num_ & this.SquadronTable[i].id.creator_ == ID.creator_;
                    if (flag)
                    {
                        return i;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Gives the smallest objective campId, capped at 1000. With no objectives, or when every
        /// id is above 1000, the result is 1000, so free ids are searched from there.
        /// </summary>
        private int FirstObjCampId()
        {
            int num = 1000;
            checked
            {
                int num2 = ObjectiveTable.Length - 1;
                for (int i = 0; i <= num2; i++)
                {
                    num = Math.Min((int)this.ObjectiveTable[i].campId, num);
                }
                return num;
            }
        }

        /// <summary>
        /// Returns the lowest id, counting up from FirstObjCampId, that no objective or unit holds.
        /// Example: objective ids 3 and 5 and unit ids 4 and 8 sort to [3,4,5,8]; the scan goes
        /// 3→4→5→6, then 8 does not match, so 6 is returned. Type is not read.
        /// </summary>
        private int FreeUnitCampId(int Type)
        {
            int[] array = new int[0];
            int num = this.FirstObjCampId();
            checked
            {
                int num2 = this.ObjectiveTable.Length - 1;
                for (int i = 0; i <= num2; i++)
                {
                    Array.Resize<int>(ref array, array.Length + 1);
                    array[array.Length - 1] = (int)this.ObjectiveTable[i].campId;
                }
                int num3 = this.UnitTable.Length - 1;
                for (int j = 0; j <= num3; j++)
                {
                    Array.Resize<int>(ref array, array.Length + 1);
                    array[array.Length - 1] = (int)this.UnitTable[j].campId;
                }
                // The scan below only works on sorted ids, because it bumps the candidate forward
                // once for each match in order.
                Array.Sort<int>(array);
                bool flag = array.Length == 0;
                checked
                {
                    if (flag)
                    {
                        // The array is empty only when both tables are empty; LastObjCampId then
                        // returns 0, so the result is 1.
                        num = this.LastObjCampId() + 1;
                    }
                    else
                    {
                        int num4 = array.Length - 1;
                        for (int k = 0; k <= num4; k++)
                        {
                            bool flag2 = num == (int)array[k];
                            if (flag2)
                            {
                                num++;
                            }
                        }
                    }
                    return num;
                }
            }
        }

        /// <summary>
        /// Same match rule as GetSquadNr, applied to FlightTable.
        /// </summary>
        public int GetFlightNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = this.FlightTable.Length - 1;
            checked
            {
                for (int i = 0; i <= num; i++)
                {
                    bool flag = this.FlightTable[i].id.num_ == ID.num_ & this.FlightTable[i].id.creator_ == ID.creator_;
                    if (flag)
                    {
                        return i;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Campaigns with MinorPart below 33 identify packages by campId; later ones use name_id.
        /// Returns -1 when nothing matches.
        /// </summary>
        public int GetPackageNrByName(int Name)
        {
            checked
            {
                int num = this.PackageTable.Length - 1;
                for (int i = 0; i <= num; i++)
                {
                    bool flag = Conversions.ToDouble(this.MinorPart) < 33.0;
                    if (flag)
                    {
                        bool flag2 = Name == (int)this.PackageTable[i].campId;
                        if (flag2)
                        {
                            return i;
                        }
                    }
                    else
                    {
                        bool flag3 = Name == (int)this.PackageTable[i].name_id;
                        if (flag3)
                        {
                            return i;
                        }
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Gives the largest objective campId, or 0 when there are no objectives.
        /// </summary>
        private int LastObjCampId()
        {
            int num = 0;
            checked
            {
                int num2 = ObjectiveTable.Length - 1;
                for (int i = 0; i <= num2; i++)
                {
                    num = Math.Max((int)this.ObjectiveTable[i].campId, num);
                }
                return num;
            }
        }

        /// <summary>
        /// Same match rule as GetSquadNr, applied to PackageTable.
        /// </summary>
        public int GetPackageNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = this.PackageTable.Length - 1;
            checked
            {
                for (int i = 0; i <= num; i++)
                {
                    bool flag = this.PackageTable[i].id.num_ == ID.num_ & this.PackageTable[i].id.creator_ == ID.creator_;
                    if (flag)
                    {
                        return i;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The search is bounded by TaskForceNR, not by the table length, so entries past that
        /// count are never searched.
        /// </summary>
        public int GetTaskForceNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = this.TaskForceNR - 1;
            checked
            {
                for (int i = 0; i <= num; i++)
                {
                    bool flag = this.TaskForceTable[i].id.num_ == ID.num_ & this.TaskForceTable[i].id.creator_ == ID.creator_;
                    if (flag)
                    {
                        return i;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Finds campIds used twice. Objective pairs are only recorded. In any pair that involves a
        /// unit, the unit at index j gets a fresh id, and that id is copied into the matching
        /// squadron, flight, package, battalion, brigade or task force entry. Each clash is
        /// appended to CampIdError.
        /// </summary>
        public void CheckForDoubleCampId(bool showMessage)
        {
            string text = "";
            Array.Resize<int>(ref this.CampIdError, 0);
            checked
            {
                int num = ObjectiveTable.Length - 1;
                for (int i = 0; i <= num; i++)
                {
                    // The id is read once per objective, so the unit checks below compare against
                    // this objective's id, even though unit ids change inside the loop.
                    int num2 = (int)ObjectiveTable[i].campId;
                    int num3 = ObjectiveTable.Length - 1;
                    for (int j = 0; j <= num3; j++)
                    {
                        // Each objective pair is found twice, as (i,j) and as (j,i), so both
                        // CampIdError and the text get two entries for it.
                        bool flag = j != i & num2 == (int)this.ObjectiveTable[j].campId;
                        if (flag)
                        {
                            Array.Resize<int>(ref this.CampIdError, this.CampIdError.Length + 1);
                            this.CampIdError[this.CampIdError.Length - 1] = num2;
                            text = text+"CampID: "+Conversions.ToString(num2)+" is used by both Objective Nr: "+Conversions.ToString(i)+" and Objective Nr: "+Conversions.ToString(j)+"   \r\n";
                        }
                    }
                    int num4 = this.UnitTable.Length - 1;

                    for (int j = 0; j <= num4; j++)
                    {
                        bool flag2 = num2 == (int)this.UnitTable[j].campId;
                        if (flag2)
                        {
                            // The lookups run one after another, so a unit id found in more than
                            // one table is renumbered each time. The last table that matches
                            // decides the final campId.
                            int squadNr = this.GetSquadNr(this.UnitTable[j].id);
                            bool flag3 = squadNr != -1;
                            if (flag3)
                            {
                                // The cast to short sits in a checked block, so a free id above
                                // 32767 throws OverflowException here.
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(3);
                                this.SquadronTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            squadNr = this.GetFlightNr(this.UnitTable[j].id);
                            bool flag4 = squadNr != -1;
                            if (flag4)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                FlightTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            squadNr = this.GetPackageNr(this.UnitTable[j].id);
                            bool flag5 = squadNr != -1;
                            if (flag5)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(2);
                                PackageTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            squadNr = this.GetBattalionNr(this.UnitTable[j].id);
                            bool flag6 = squadNr != -1;
                            if (flag6)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                BattalionTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            squadNr = this.GetBrigadeNr(this.UnitTable[j].id);
                            bool flag7 = squadNr != -1;
                            if (flag7)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(2);
                                BrigadeTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            squadNr = this.GetTaskForceNr(this.UnitTable[j].id);
                            bool flag8 = squadNr != -1;
                            if (flag8)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                TaskForceTable[squadNr].campId = this.UnitTable[j].campId;
                            }
                            Array.Resize<int>(ref this.CampIdError, this.CampIdError.Length + 1);
                            this.CampIdError[this.CampIdError.Length - 1] = num2;
                            text = text+"CampID: "+Conversions.ToString(num2)+" is used by both Objective Nr: "+Conversions.ToString(i)+" and Unit Nr: "+Conversions.ToString(j)+"   \r\n";
                        }
                    }
                }
                // Unit pairs: only unit j is renumbered. Once j has a new id it no longer matches
                // when j becomes i, so each clash is fixed once.
                int num5 = this.UnitTable.Length - 1;
                for (int i = 0; i <= num5; i++)
                {
                    int num6 = (int)this.UnitTable[i].campId;
                    int num7 = this.UnitTable.Length - 1;
                    int num2;
                    for (int j = 0; j <= num7; j++)
                    {
                        bool flag9 = j != i & num6 == (int)this.UnitTable[j].campId;
                        if (flag9)
                        {
                            num2 = this.GetSquadNr(this.UnitTable[j].id);
                            bool flag10 = num2 != -1;
                            if (flag10)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(3);
                                this.SquadronTable[num2].campId = this.UnitTable[j].campId;
                            }
                            num2 = this.GetFlightNr(this.UnitTable[j].id);
                            bool flag11 = num2 != -1;
                            if (flag11)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                FlightTable[num2].campId = this.UnitTable[j].campId;
                            }
                            num2 = this.GetPackageNr(this.UnitTable[j].id);
                            bool flag12 = num2 != -1;
                            if (flag12)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(2);
                                PackageTable[num2].campId = this.UnitTable[j].campId;
                            }
                            num2 = this.GetBattalionNr(this.UnitTable[j].id);
                            bool flag13 = num2 != -1;
                            if (flag13)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                BattalionTable[num2].campId = this.UnitTable[j].campId;
                            }
                            num2 = this.GetBrigadeNr(this.UnitTable[j].id);
                            bool flag14 = num2 != -1;
                            if (flag14)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(2);
                                BrigadeTable[num2].campId = this.UnitTable[j].campId;
                            }
                            num2 = this.GetTaskForceNr(this.UnitTable[j].id);
                            bool flag7 = num2 != -1;
                            if (flag7)
                            {
                                this.UnitTable[j].campId = (short)this.FreeUnitCampId(1);
                                TaskForceTable[num2].campId = this.UnitTable[j].campId;
                            }
                            Array.Resize<int>(ref this.CampIdError, this.CampIdError.Length + 1);
                            this.CampIdError[this.CampIdError.Length - 1] = num6;
                            text = text+"CampID: "+Conversions.ToString(num6)+" is used by both Unit Nr: "+Conversions.ToString(i)+" and Unit Nr: "+Conversions.ToString(j)+"   \r\n";
                        }
                    }
                }
                // The header and footer are added only when at least one clash was found;
                // otherwise the text stays empty.
                bool flag15 = Operators.CompareString(text, "", false) != 0;
                if (flag15)
                {
                    text = "Every entity should have a unique CampID.\r\n\r\n"+text+ "\r\nThe CampIDs for the Units have been changed to a different Nr.\r\nMission needs to be save to take effect.";
                }
            }
        }
    }
}
