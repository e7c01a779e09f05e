using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.Forms.WPF;
using BridaVex.BmsFile.BMSUtils.Resources;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        public string GetObjTNameWithType(F4Structs.VU_ID ID)
        {
            string oName = "";
            bool IsCarrier = false;
            string result;

            // Newer builds and file versions (minor part 36+, build 23081+, file version 106+)
            // take the name straight from GetObjTName and skip the type suffix logic below.
            if (MinorPart >= 36 & Build >= 23081 & intFileVer >= 106)
            {
                oName = GetObjTName(ID);
                result = oName;
            }
            else
            {

                int ObjNr = GetObjNr(ID);
                int NameId;
                if (ObjNr != -1)
                {
                    // The carrier flag is used later to keep "Airbase" from being appended to a
                    // carrier's name.
                    IsCarrier = IsCarrierObjective(ObjNr);
                    NameId = ObjectiveTable[ObjNr].nameId;
                }
                else
                {
                    NameId = -1;
                }
                int CampType = 0;
                // From file version 106 the objective's own CampName is used instead of the text
                // table lookup by nameId.
                if (intFileVer >= 106)
                {
                    if (ObjNr >= 0 & ObjNr < ObjectiveTable.Length)
                    {
                        oName = L.FixName(new string(ObjectiveTable[ObjNr].CampName));
                    }
                }
                else
                {
                    if (NameId == -1)
                    {
                        if (ObjNr == -1)
                        {
                            // An ID that is not an objective is looked up as a unit, so a carrier
                            // unit can still be named.
                            int UnitNr = GetUnitNrinUnitTable(ID);
                            if (UnitNr == -1)
                            {
                                return "Nowhere";
                            }
                            else
                            {
                                // Entity types are offset by 100 from the class table index.
                                CampType = UnitTable[UnitNr].entityType - 100;
                                // The check keeps CampType within the class table.
                                if (CampType < 0 | CampType >= classTableEntries.Length)
                                {
                                    return "Nowhere";
                                }
                                else
                                {
                                    int CdTi = classTableEntries[CampType].dataType;
                                    int VeTe = 0;
                                    if (CdTi > 0 & CdTi < UnitDataEntries.Length)
                                    {
                                        VeTe = UnitDataEntries[CdTi].VehicleType[0];
                                    }
                                    if (VeTe >= 0 & VeTe < classTableEntries.Length)
                                    {
                                        int VehDa = classTableEntries[VeTe].dataType;
                                        if (VehDa >= 0 & VehDa < VehicleDataEntries.Length)
                                        {
                                            int HighType = VehicleDataEntries[VehDa].HighAlt;
                                            // A HighAlt class whose fifth classInfo_ byte is 7
                                            // marks the unit as a carrier and returns its carrier
                                            // type.
                                            if (classTableEntries[HighType].vuClassData.classInfo_[4] == 7)
                                            {
                                                return GetCarrierType(UnitNr);
                                            }
                                        }
                                    }
                                    // Any unit that is not a carrier ends as "Nowhere", since
                                    // ObjNr is still -1 here.
                                    if (ObjNr == -1)
                                    {
                                        return "Nowhere";
                                    }
                                } // else

                            } // else
                        }
                        else
                        {
                            NameId = ObjectiveTable[ObjNr].nameId;
                        } // else
                    }
                    // A nameId of 0 means the objective has no name of its own, so the parent
                    // objective's name is used, or the id number when there is no parent.
                    if (NameId == 0)
                    {
                        if (ObjNr == -1)
                        {
                            return "Nowhere";
                        }
                        else
                        {
                            int oNr = GetObjNr(ObjectiveTable[ObjNr].parent);
                            if (oNr != -1)
                            {
                                // A nameId at or past the text table length shows the message for
                                // each such lookup.
                                if (ObjectiveTable[oNr].nameId >= ObjectsText.Length)
                                {
                                    WpfMessageBox.Show("Could not find Objective name." + '\r' + '\n' + "Objective nr: " + Convert.ToString(ObjNr) + '\r' + '\n' + "NameId is larger than text table." + '\r' + '\n' + "NameId: " + Convert.ToString(ObjectiveTable[oNr].nameId), "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    oName = ObjectsText[ObjectiveTable[oNr].nameId];
                                }
                            }
                            else
                            {
                                oName = Convert.ToString(ObjectiveTable[ObjNr].id.num_);
                            } // else

                        }
                    }
                    else if (NameId >= 0 & NameId < ObjectsText.Length)
                    {
                        oName = ObjectsText[NameId];
                    }
                    else
                    {
                        oName = Convert.ToString(ID.num_);
                    }
                }
                // The objective's entity type, when found, overrides any CampType set from the
                // unit path.
                if (ObjNr >= 0 & ObjNr < ObjectiveTable.Length)
                {
                    CampType = ObjectiveTable[ObjNr].entityType - 100;
                }

                string oType;
                // CampType 0 or below, or past the class table, gives an empty type.
                if (CampType <= 0)
                {
                    oType = "0";
                }
                else if (CampType > 0 & CampType < classTableEntries.Length)
                {
                    oType = L.TypeToString(classTableEntries[CampType].vuClassData.classInfo_[0], classTableEntries[CampType].vuClassData.classInfo_[1], classTableEntries[CampType].vuClassData.classInfo_[2]);
                }
                else
                {
                    oType = "0";
                }
                if (string.Compare(oType, "0", false) == 0)
                {
                    oType = "";
                }
                // Each known type is appended only when the name does not already contain a
                // matching word, e.g. "Osan Airbase" stays as it is, while "Osan" becomes "Osan
                // Airbase". Word matching is case-sensitive.
                if (string.Compare(oType, "Airbase", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Airbase", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Airstrip", CompareMethod.Binary) > 0 | Strings.InStr(oName, "International", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Carrier", CompareMethod.Binary) > 0) && IsCarrier == false)
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "AirStrip", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Strip", CompareMethod.Binary) > 0 | Strings.InStr(oName, "strip", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Airfield", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "ArmyBase", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Camp", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Base", CompareMethod.Binary) > 0 | Strings.InStr(oName, "base", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Beach", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Range", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Bridge", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Patrol", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Border", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Border", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Chemical", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Chemical", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType + " Plant";
                    }
                }
                else if (string.Compare(oType, "City", false) == 0)
                {
                    if (!(Strings.InStr(oName, "City", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Com Control", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Command", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Depot", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Depot", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Storage", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Factory", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Factory", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Mill", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Plant", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Works", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Center", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Co.", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Company", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Port", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Naval", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "PowerPlant", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Plant", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Radar", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Station", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Radio Tower", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Signal", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "Refinery", false) == 0)
                {
                    if (!(Strings.InStr(oName, "Refinery", CompareMethod.Binary) > 0 | Strings.InStr(oName, "Co.", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else if (string.Compare(oType, "SAM Site", false) == 0)
                {
                    if (!(Strings.InStr(oName, "SAM", CompareMethod.Binary) > 0))
                    {
                        oName = oName + " " + oType;
                    }
                }
                else
                {
                    // Any other type, including an empty one, is appended, which leaves a trailing
                    // space when oType is empty.
                    oName = oName + " " + oType;
                }

                result = oName;
            }
            return result;
        }

        /// <summary>
        /// Loads squadron texture sets: the first line holds the count (capped at 256), then one
        /// set per line, and any lines after the count are kept as a comment.
        /// </summary>
        private void ReadMissionSqTex(string fName)
        {
            string[] fileLines = new string[1];

            Array.Resize(ref MissionSqTexSets, 0);
            NrOfMissionSqTexSets = 0;
            MissionSqTexComment = "";

            switch (FalconVer)
            {
                case FalconType.FreeFalcon:
                    {
                        break;
                    }

                case FalconType.AF:
                    {
                        break;
                    }

                case FalconType.BMS:
                    {
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            if (File.Exists(fName))
            {
                FileStream FileI = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var FileIR = new StreamReader(FileI);
                string dataLine;
                try
                {
                    while (!FileIR.EndOfStream)
                    {
                        // The array always keeps one extra empty slot at the end, so the last
                        // element is null after reading.
                        fileLines[fileLines.Length - 1] = FileIR.ReadLine();
                        Array.Resize(ref fileLines, fileLines.Length + 1);
                    }
                }
                catch (Exception ex)
                {
                    FileIR.Close();
                    WpfMessageBox.Show("An error has occurred with reading file:" + Constants.vbCrLf + fName + Constants.vbCrLf + "Error: " + ex.Message, "Open File", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    return;
                }

                FileI.Flush();
                FileI.Close();
                // A non-numeric first line makes ToInteger throw; only the read loop above is
                // inside the try.
                NrOfMissionSqTexSets = Conversions.ToInteger(fileLines[0]);
                if (NrOfMissionSqTexSets > 256)
                {
                    NrOfMissionSqTexSets = 256;
                }
                Array.Resize(ref MissionSqTexSets, NrOfMissionSqTexSets);
                int j = 0;
                int loopTo = fileLines.Length - 1;
                for (int i = 1; i <= loopTo; i++)
                {
                    if (j >= NrOfMissionSqTexSets)
                    {
                        break;
                    }
                    string fType = "";
                    string fSubType = "";
                    string fSpec = "";
                    {
                        if (fileLines[i] == null)
                            continue;
                        dataLine = fileLines[i];
                    }
                    if (string.Compare(dataLine, "", false) == 0)
                    {
                        continue;
                    }

                    int a_n = FirstSpace(dataLine);
                    // FirstSpace is expected to return the position of the first space counted
                    // from 1; Mid takes the text before it.
                    string fTeam = Strings.Mid(dataLine, 1, checked(a_n - 1));
                    if (Versioned.IsNumeric(fTeam) == false)
                    {
                        continue;
                    }

                    dataLine = Strings.Mid(dataLine, a_n, dataLine.Length);
                    dataLine = Strings.Trim(dataLine);
                    if (string.Compare(dataLine, "", false) == 0)
                    {
                        continue;
                    }

                    a_n = FirstSpace(dataLine);
                    string fSq = Strings.Mid(dataLine, 1, checked(a_n - 1));
                    if (Versioned.IsNumeric(fSq) == false)
                    {
                        continue;
                    }

                    dataLine = Strings.Mid(dataLine, a_n, dataLine.Length);
                    dataLine = Strings.Trim(dataLine);
                    if (string.Compare(dataLine, "", false) == 0)
                    {
                        continue;
                    }

                    string fTex;
                    // Before build 17716 (minor part 34) the line has only team, squadron and
                    // texture, with the texture taking the rest of the line.
                    if (!(Conversions.ToDouble(MinorPart) >= 34d & Build >= 17716))
                    {
                        fTex = Strings.Mid(dataLine, 1, checked(dataLine.Length));
                    }
                    else
                    {
                        a_n = FirstSpace(dataLine);
                        fTex = Strings.Mid(dataLine, 1, checked(a_n - 1));
                        // Builds from 17716 up to but not including 17875 have no subtype column,
                        // so the subtype defaults to 1.
                        if (!(Conversions.ToDouble(MinorPart) >= 34d & Build >= 17875))
                        {
                            fSubType = Conversions.ToString(1);
                        }
                        else
                        {
                            dataLine = Strings.Mid(dataLine, a_n, dataLine.Length);
                            dataLine = Strings.Trim(dataLine);
                            if (string.Compare(dataLine, "", false) == 0)
                            {
                                continue;
                            }

                            a_n = FirstSpace(dataLine);
                            fSubType = Strings.Mid(dataLine, 1, checked(a_n - 1));
                        }

                        dataLine = Strings.Mid(dataLine, a_n, dataLine.Length);
                        dataLine = Strings.Trim(dataLine);
                        if (string.Compare(dataLine, "", false) == 0)
                        {
                            continue;
                        }

                        a_n = FirstSpace(dataLine);
                        fType = Strings.Mid(dataLine, 1, checked(a_n - 1));
                        dataLine = Strings.Mid(dataLine, a_n, dataLine.Length);
                        dataLine = Strings.Trim(dataLine);
                        if (string.Compare(dataLine, "", false) == 0)
                        {
                            continue;
                        }

                        fSpec = Strings.Mid(dataLine, 1, checked(dataLine.Length));
                    }

                    if (Versioned.IsNumeric(fTeam))
                    {
                        MissionSqTexSets[j].team = Conversions.ToInteger(fTeam);
                    }

                    if (Versioned.IsNumeric(fSq))
                    {
                        MissionSqTexSets[j].sq = Conversions.ToInteger(fSq);
                    }

                    if (Versioned.IsNumeric(fTex))
                    {
                        MissionSqTexSets[j].tex = Conversions.ToInteger(fTex);
                    }

                    if (Versioned.IsNumeric(fType))
                    {
                        MissionSqTexSets[j].type = Conversions.ToInteger(fType);
                    }

                    if (Versioned.IsNumeric(fSubType))
                    {
                        MissionSqTexSets[j].SubType = Conversions.ToInteger(fSubType);
                    }

                    if (Versioned.IsNumeric(fSpec))
                    {
                        MissionSqTexSets[j].Specific = Conversions.ToInteger(fSpec);
                    }

                    j += 1;
                }

                // The comment is taken by line position, counting from the line after the set
                // count. Skipped or invalid lines therefore shift which lines are treated as the
                // comment.
                int commentStart = checked(NrOfMissionSqTexSets + 1);
                int loopTo1 = fileLines.Length - 1;
                for (int iLooper = commentStart; iLooper <= loopTo1; iLooper++)
                {
                    MissionSqTexComment = MissionSqTexComment + fileLines[iLooper] + Constants.vbCrLf;
                }
            }
        }

        /// <summary>
        /// Looks for imageids.id in the art patches folder, then in the theater art folder, then
        /// under data\art\patches, and appends name and id pairs to PatchList. PatchList is not
        /// cleared first, so repeated calls keep adding entries.
        /// </summary>
        private void ReadPatchList()
        {
            string fName;
            string fPath;
            {
                fPath = artdir + "patches\\";
                fName = fPath + "imageids.id";

                if (!File.Exists(fName))
                {
                    if (FalconVer == FalconType.BMS)
                    {
                        fPath = artdir + Theater + "-art\\art\\patches\\";
                    }
                    else if (FalconVer == FalconType.AF)
                    {
                        fPath = strFalconDir + "\\art\\patches\\";
                    }
                    else if (FalconVer == FalconType.FreeFalcon)
                    {
                        fPath = artdir + Theater + "-art\\art\\patches\\";
                    }
                    else
                    {
                        fPath = artdir + Theater + "-art\\art\\patches\\";
                    }

                    fName = fPath + "imageids.id";
                }

                if (!File.Exists(fName))
                {
                    fPath = strFalconDir + "\\data\\art\\patches\\";
                    fName = fPath + "imageids.id";
                }
            }

            if (!File.Exists(fName))
            {
                WpfMessageBox.Show("Could NOT find file: " + fName, "Message", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            else
            {
                var FileI = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var FileIR = new StreamReader(FileI);
                char cTab = (char)9;
                try
                {
                    while (!FileIR.EndOfStream)
                    {
                        string dataLine = L.FixName(FileIR.ReadLine());
                        if (!Information.IsNothing(dataLine))
                        {
                            dataLine = dataLine.Replace(cTab.ToString(), " ");
                            // Tabs are turned into spaces first so one IndexOf splits the name
                            // from the id. A line with no space is skipped.
                            int n = dataLine.IndexOf(" ");
                            if (n < 0)
                            {
                                continue;
                            }
                            string pName = Strings.Mid(dataLine, 1, n);
                            string pID = Strings.Trim(Strings.Mid(dataLine, checked(n + 1), dataLine.Length));
                            if (!string.IsNullOrEmpty(pName) & Versioned.IsNumeric(pID) == true)
                            {
                                // The array grows by one per entry, so loading costs O(n²) in
                                // copies for large lists.
                                Array.Resize(ref PatchList, checked(PatchList.Length + 1));
                                PatchList[checked(PatchList.Length - 1)].pName = pName;
                                PatchList[checked(PatchList.Length - 1)].ID = Conversions.ToInteger(pID);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show("An error has occurred with reading the imageids.id file! Error: " + ex.Message, "Open System", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                }
                FileI.Flush();
                FileI.Close();


                string pIndex;
                // The patch resource index is looked for under the art directory first, then in
                // the folder for each game version.
                pIndex = artdir + "resource\\patches.idx";
                if (!File.Exists(pIndex))
                {
                    if (FalconVer == FalconType.BMS)
                    {
                        pIndex = strFalconDir + "\\data\\art\\resource\\patches.idx";
                    }
                    else if (FalconVer == FalconType.AF)
                    {
                        pIndex = strFalconDir + "\\art\\resource\\patches.idx";
                    }
                    else if (FalconVer == FalconType.FreeFalcon)
                    {
                        pIndex = strFalconDir + "\\data\\art\\resource\\patches.idx";
                    }
                    else
                    {
                        pIndex = strFalconDir + "\\data\\art\\resource\\patches.idx";
                    }
                }

                if (File.Exists(pIndex))
                {
                    PatchresourceBundleReader.Load(pIndex);
                }
                else WpfMessageBox.Show("Could NOT find file: " + pIndex, "Message", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);


            }
        }
        /// <summary>
        /// An empty name falls back to teunits.lst in the campaign folder. Only lines with at least
        /// three numeric fields become units, and all of them get the same empty Name.
        /// </summary>
        private void ReadTeUnits(string fName)
        {
            if (string.Compare(fName, "", false) == 0)
            {
                fName = campaigndir + "teunits.lst";
            }

            if (File.Exists(fName))
            {

                FileStream FileI = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var FileIR = new StreamReader(FileI);
                char cTab = (char)9;
                char cSpace = (char)32;
                string[] fileLines = new string[0];
                try
                {
                    string dataLine;
                    string[] words;
                    string unitName = "";
                    while (!FileIR.EndOfStream)
                    {
                        dataLine = FileIR.ReadLine();
                        dataLine = dataLine.Replace(cTab, cSpace);
                        dataLine = Strings.Trim(dataLine);
                        if (string.Compare(dataLine, "", false) != 0)
                        {
                            if (IsComment(dataLine) == false)
                            {

                                words = Strings.Split(dataLine, " ", -1, CompareMethod.Binary);
                                // fileLines is reused as the word list for each line, and empty
                                // strings left by repeated spaces are dropped.
                                Array.Resize(ref fileLines, 0);

                                int loopTo1 = words.Length - 1;
                                for (int j = 0; j <= loopTo1; j++)
                                {
                                    if (string.Compare(words[j], "", false) != 0)
                                    {
                                        Array.Resize(ref fileLines, fileLines.Length + 1);
                                        fileLines[fileLines.Length - 1] = words[j];
                                    }
                                }

                                if (fileLines.Length > 2)
                                {
                                    TeUnits.Add(new F4Structs.TeUnits()
                                    {
                                        Name = unitName,
                                        Side = Conversions.ToInteger(fileLines[0]),
                                        SubType = Conversions.ToInteger(fileLines[1]),
                                        Specific = Conversions.ToInteger(fileLines[2]),
                                    });
                                }
                            }
                        }
                    }
                }

                finally
                {
                    FileI.Close();
                    FileI.Dispose();
                }

            }
            else
            {
                WpfMessageBox.Show("Could not find file: " + fName, "Warning", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
        }

        private void SetSquadron()
        {
            SelUnit = 2;
        }

        private void SetAllUnits()
        {
            SelUnit = 0;
        }

        /// <summary>
        /// A line is treated as a comment when it starts with "//" or with two backslashes.
        /// </summary>
        public bool IsComment(string Line)
        {
            bool result = false;
            string tmpStr = Strings.Mid(Line, 1, 2);
            if (string.Compare(tmpStr, "//", false) == 0)
            {
                result = true;
            }

            tmpStr = Strings.Mid(Line, 1, 2);
            if (string.Compare(tmpStr, @"\\", false) == 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns the campaign file version read from the embedded .ver entry, or -1 when the file
        /// is missing, has no .ver entry, or cannot be parsed.
        /// </summary>
        private int GetFileVersion(string fileName)
        {
            try
            {
                if (!File.Exists(fileName)) return -1;

                byte[] bytes = File.ReadAllBytes(fileName);

                // 1. Bepaal startpositie bestandssysteem
                int fileSystemStart = BitConverter.ToInt32(bytes, 0);
                int fileCount = BitConverter.ToInt32(bytes, fileSystemStart);
                int offset = fileSystemStart + 4;

                var files = new F4Structs.EmbeddedFileInfo[fileCount];

                for (int i = 0; i < fileCount; i++)
                {
                    // Stops reading entries once the offset runs past the data; entries not
                    // reached keep their default values.
                    if (offset >= bytes.Length) break;

                    // Each table entry is a one-byte name length, the name bytes, then a UInt32
                    // data offset and a UInt32 size, so the offset advances by 1 + nameLen + 8.
                    int nameLen = bytes[offset++];
                    files[i].fileName = System.Text.Encoding.Default.GetString(bytes, offset, nameLen);
                    files[i].Ext = Path.GetExtension(files[i].fileName);
                    offset += nameLen;

                    files[i].FileOffset = BitConverter.ToUInt32(bytes, offset);
                    offset += 4;

                    files[i].FileSizeBytes = BitConverter.ToUInt32(bytes, offset);
                    offset += 4;
                }

                // 2. Zoek .ver bestand
                int verIdx = Array.FindIndex(files, e => e.Ext.Equals(".ver", StringComparison.OrdinalIgnoreCase));
                if (verIdx == -1)
                {
                    BridaVex.Forms.WPF.WpfMessageBox.Show("No .Ver file found", "Info", BridaVex.Forms.WPF.WpfMessageBox.MessageBoxButtons.OK, BridaVex.Forms.WPF.WpfMessageBox.MessageBoxIcon.Information);
                    return -1;
                }

                var verEntry = files[verIdx];

                // Lees de tekst vanaf de offset
                string verText = System.Text.Encoding.Default.GetString(bytes, (int)verEntry.FileOffset, (int)verEntry.FileSizeBytes + 5);

                // Newlines, vertical tabs and colons become spaces so the trim and the numeric
                // prefix scan below see one run of text.
                verText = verText.Replace('\n', ' ').Replace('\x000B', ' ').Replace(':', ' ').Trim();

                int endIndex = verText.Length;
                // Shortens the text from the end until the remaining prefix parses as a double,
                // e.g. "106 abc" ends as "106"; if nothing parses it stops at one character.
                while (endIndex > 1 && !double.TryParse(verText.Substring(0, endIndex), out _))
                {
                    endIndex--;
                }
                verText = verText.Substring(0, endIndex);


                // When the prefix is not an integer (for example "1.5"), the version falls back by
                // game build: 74 for minor part 34 or higher with build 18016 or later, otherwise
                // 0.
                if (!int.TryParse(verText, out int f))
                {
                    if (Convert.ToDouble(MinorPart) >= 34d & Build >= 18016)
                    {
                        f = 74;
                    }
                    else
                    {
                        f = 0;
                    }
                }

                // From minor part 34 with build 17837 or later, any version below 100 is reported
                // as 74; both branches set the same value.
                if (Convert.ToDouble(MinorPart) >= 34d)
                {
                    if (Build >= 17951 && f < 100) f = 74;
                    else if (Build >= 17837 && f < 100) f = 74;
                }



                return f;
            }
            catch
            {
                // Any failure while opening or parsing, including short or malformed data, shows
                // this message and returns -1.
                BridaVex.Forms.WPF.WpfMessageBox.Show("Unable to open file: " + fileName, "Error", BridaVex.Forms.WPF.WpfMessageBox.MessageBoxButtons.OK, BridaVex.Forms.WPF.WpfMessageBox.MessageBoxIcon.Information);
                return -1;
            }
        }
    }
}
