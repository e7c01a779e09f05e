using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using BridaVex.Forms.WPF;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BMSManualFinder;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        public void ReadObjectives()
        {
            int i;

            string extension = System.IO.Path.GetExtension(SaveFile);
            extension = extension.Replace(" ", "");
            // Training saves (.trn) use the .tac scenario file.
            if ((string.Compare(extension, ".trn") == 0))
                extension = ".tac";

            string campPath = campaigndir + CampaignTable[0].Scenario + extension;

            if (!System.IO.File.Exists(campPath))
            {
                WpfMessageBox.Show("Could Not find:  " + campPath, "Warning", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);

                return;
            }

            // Step 1 Get the version Number of the Obj File

            intObjFileVer = GetFileVersion(campPath);

            // Prior to 106
            if (intObjFileVer == -1)
            {
                // When GetFileVersion returns -1, version 73 is used so that older files are still
                // parsed.
                intObjFileVer = 73;  // Acording to the datachart Not 73 but that is what the tool uded to Automaticly set it					
            }

            // Step 2 Raeding the file Into a Byte Array

            var buffer = new byte[checked((int)(new System.IO.FileInfo(campPath).Length - 1L) + 1)];
            try
            {
                var fsPatch = new System.IO.FileStream(campPath, System.IO.FileMode.Open);
                try
                {
                    fsPatch.Seek(0L, System.IO.SeekOrigin.Begin);
                    fsPatch.Read(buffer, 0, buffer.Length);
                    fsPatch.Close();
                    fsPatch.Dispose();
                }

                finally
                {
                    var Stream = fsPatch;
                    if (fsPatch != null)
                        ((IDisposable)Stream).Dispose();
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                WpfMessageBox.Show("Unable to open file: " + campPath, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                ProjectData.ClearProjectError();
                return;
            }

            // Step 3 Read the Header 
            int FilePoint;
            // The first Int32 points to the directory. Its first Int32 is the entry count, and the
            // entries start 4 bytes later.
            FilePoint = BitConverter.ToInt32(buffer, 0);
            int CampsOffset;
            CampsOffset = BitConverter.ToInt32(buffer, FilePoint);   // Campaign Objects Table Offset
            FilePoint = checked(FilePoint + 4);
            int NCamps;
            // The word at the header offset is taken as the entry count, so NCamps is the last
            // index and the loop runs CampsOffset times.
            NCamps = checked(CampsOffset - 1); // Camp List Size

            // Step 3.5  Get the Object Names used For the AA files later

            byte ObjNamelenght;
            string ObjName;
            uint ReadOffset;
            uint FPointer;

            // Each directory entry is laid out as a one-byte name length, the name, a 4-byte data
            // offset and a 4-byte value, so FilePoint moves 1 + length + 8 bytes per entry.
            for (i = 0; i <= NCamps; i = checked(i + 1))
            {
                ObjNamelenght = buffer[FilePoint];
                FilePoint = checked(FilePoint + 1);
                ObjName = Encoding.Default.GetString(buffer, FilePoint, ObjNamelenght);
                FilePoint = checked(FilePoint + ObjNamelenght);
                ReadOffset = BitConverter.ToUInt32(buffer, FilePoint);
                FilePoint = checked(FilePoint + 4);
                FPointer = BitConverter.ToUInt32(buffer, FilePoint);     // We Could use this one instead of Calculating alle these pointers
                FilePoint = checked(FilePoint + 4);

                // Only the entry whose name ends in .OBJ is parsed. Its data begins with an Int16
                // objective count, an Int32 and an Int32 byte length.
                if ((string.Compare(new System.IO.FileInfo(ObjName).Extension.ToUpperInvariant(), ".OBJ") == 0))

                {
                    ObjNr = 0;
                    int CPointer;
                    int ObjviR;
                    int ObjTotal;
                    CPointer = (int)ReadOffset;
                    ObjviR = BitConverter.ToInt16(buffer, CPointer);
                    CPointer = checked(CPointer + 2);
                    ObjTotal = BitConverter.ToInt32(buffer, CPointer);
                    CPointer = checked(CPointer + 4);
                    int entityNo;
                    entityNo = BitConverter.ToInt32(buffer, CPointer);
                    CPointer = checked(CPointer + 4);
                    // Resize Objectve Table
                    Array.Resize(ref ObjectiveTable, ObjviR);
                    // The copy is length + 10 bytes and the array one byte larger again. If the
                    // file ends sooner, Array.Copy throws, and nothing here catches it.
                    byte[] ObjFile = new byte[checked(entityNo + 10 + 1)];
                    Array.Copy(buffer, (long)ReadOffset, ObjFile, 0L, (long)checked(entityNo + 10));
                    int o1 = 0;

                    ReadObjFile(ObjFile, intObjFileVer, o1);

                    // '1 Page 107 of the Manual Lists Version 106 As not using Objective Features there Different from what Fortunatly Tacview  Uses as known Right
                    if (!(intObjFileVer < 107))
                    {
                        // Step 1 Get the Overall number of Objectives then translate the Entity Types to, DataTypes where extended Features  are Stored

                        int ObjMax;
                        ObjMax = checked(ObjectiveTable.Length - 1);
                        for (int j = 0; j <= ObjMax; j = checked(j + 1))
                        {
                            int EntityType;

                            // ' Step 1 Get the Entity Types to find the Data Type.

                            EntityType = checked(ObjectiveTable[j].entityType - 100);


                            // Step 2  if value is < 0 or greater than the total number of Entries there is A Problem


                            if (EntityType >= 0 & EntityType < classTableEntries.Length)
                            {
                                int DataType;
                                DataType = classTableEntries[EntityType].dataType;

                                // Step 3 get the Data Table Entry

                                if (DataType >= 0 & DataType < ObjectDataEntries.Length)
                                {
                                    int ObjFeatures;
                                    ObjFeatures = ObjectDataEntries[DataType].Features;
                                    // Only change this when there Is A Difference
                                    if (!((uint)ObjFeatures == ObjectiveTable[j].numStatuses))
                                    {
                                        ObjectiveTable[j].numStatuses = checked((byte)ObjFeatures);
                                        Array.Resize(ref ObjectiveTable[j].fstatus, ObjFeatures);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Now as Reading the File is Done it need the Lasted File Version Number

            intFileVer = GetFileVersion(SaveFile);
        }


        // Gets the SType of the Unit Strcuture wich is found within the VehicleTable Class
        // SType is also used to get the allignment of the unit as well as type of the unit
        private int GetSType(int CT)
        {
            int result = -1;
            // A type out of range returns -1 rather than throwing.
            if (CT >= 0 & CT < classTableEntries.Length)
            {
                result = classTableEntries[CT].vuClassData.classInfo_[(int)F4Enums.VuClassTable.Stype];
            }

            return result;
        }

        /// <summary>
        /// Matches on both num_ and creator_, returning the first match or -1.
        /// </summary>
        public int GetUnitNrinUnitTable(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = checked(UnitTable.Length - 1);
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                if (UnitTable[i].id.num_ == ID.num_ && UnitTable[i].id.creator_ == ID.creator_)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        //Returns  unit division
        public byte GetDivisionType(int div)
        {
            int[] divisionUnitTypeArray = Array.Empty<int>();

            int num = checked(BattalionTable.Length - 1);
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                int parent;
                parent = GetUnitNrinUnitTable(BattalionTable[i].id);
                if ((BattalionTable[i].division == div) & isParent(parent))
                {
                    // A slot is added only when the entity type is within the class table.
                    int entryNo;
                    entryNo = checked(BattalionTable[i].entityType - 100);
                    if (entryNo >= 0 & entryNo < classTableEntries.Length)
                    {
                        Array.Resize(ref divisionUnitTypeArray, checked(divisionUnitTypeArray.Length + 1));
                        divisionUnitTypeArray[checked(divisionUnitTypeArray.Length - 1)] = classTableEntries[entryNo].vuClassData.classInfo_[(int)F4Enums.VuClassTable.Stype];
                    }
                }
            }

            int num2 = checked(BrigadeTable.Length - 1);
            for (int j = 0; j <= num2; j = checked(j + 1))
            {
                int parent2;
                parent2 = GetUnitNrinUnitTable(BrigadeTable[j].id);
                if ((BrigadeTable[j].division == div) & isParent(parent2))
                {
                    int entryNo2;
                    entryNo2 = checked(BrigadeTable[j].entityType - 100);
                    if (entryNo2 >= 0 & entryNo2 < classTableEntries.Length)
                    {
                        Array.Resize(ref divisionUnitTypeArray, checked(divisionUnitTypeArray.Length + 1));
                        divisionUnitTypeArray[checked(divisionUnitTypeArray.Length - 1)] = classTableEntries[entryNo2].vuClassData.classInfo_[(int)F4Enums.VuClassTable.Stype];
                    }
                }
            }

            // A start value of 100 means an Stype of 100 or more is never picked as lowest. In
            // that case index 0 is returned.
            int lowestNumber = 100;
            int num3 = checked(divisionUnitTypeArray.Length - 1);
            int lowBranch;
            lowBranch = 0;
            for (int k = 0; k <= num3; k = checked(k + 1))
            {
                if (divisionUnitTypeArray[k] < lowestNumber)
                {
                    lowestNumber = divisionUnitTypeArray[k];
                    lowBranch = k;
                }
            }

            byte result;
            if (divisionUnitTypeArray.Length != 0)
            {
                // The checked cast throws if the chosen Stype is not in 0..255.
                result = checked((byte)divisionUnitTypeArray[lowBranch]);
            }
            else
            {
                result = 0;
            }

            return result;
        }

        public int GetBattalionNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            int num = checked(BattalionTable.Length - 1);
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                if (BattalionTable[i].id.num_ == ID.num_ && BattalionTable[i].id.creator_ == ID.creator_)
                {
                    return i;
                }
            }

            return result;
        }

        public int GetBrigadeNr(F4Structs.VU_ID ID)
        {
            int result = -1;
            // Only the first BrigadeNR entries are searched, not the whole BrigadeTable.
            int num = checked(BrigadeNR - 1);
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                if (BrigadeTable[i].id.num_ == ID.num_ && BrigadeTable[i].id.creator_ == ID.creator_)
                {
                    return i;
                }
            }

            return result;
        }

        // Checks to see if a Unit in the Unit table has Child Units
        private bool isParent(int Unr)
        {
            bool isParent = false;
            bool result;
            if (Unr == -1)
            {
                result = false;
            }
            else
            {
                if ((UnitTable[Unr].unit_flags & 32) != 0) // 0x0020
                    isParent = true;
                result = isParent;
            }
            return result;
        }

        public List<double> GetMapEdge()
        {
            // Other Calculation Data trom Tacview Also used For getting Theater Edge
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            double phi;
            double Cphi;
            double lonDeltaFeet;
            double lonDeltaRad;
            clsPhyconst clsPhyconst = new clsPhyconst();
            // phi is the latitude in radians of the theater's far edge: the origin latitude in
            // feet plus CampW, divided by the earth radius.
            phi = ((FALCON_ORIGIN_LAT * clsPhyconst.FT_PER_DEGREE) + CampW) / clsPhyconst.EARTH_RADIUS_FT ;
            Cphi = Math.Cos(phi);
            // The longitude offset is scaled by cos(phi) so that feet along that parallel convert
            // to radians.
            lonDeltaRad = ( (FALCON_ORIGIN_LONG * clsPhyconst.DTR) * clsPhyconst.EARTH_RADIUS_FT * Cphi + CampH) / (clsPhyconst.EARTH_RADIUS_FT * Cphi);
            lonDeltaFeet = phi * clsPhyconst.RTD;
            lonDeltaRad = lonDeltaRad * clsPhyconst.RTD;

            // Returns {latitude, longitude} in degrees, in that order.
            List<double> edge = new List<double>() { lonDeltaFeet, lonDeltaRad};

            return edge;
        }
        
        /// <summary>
        /// Checks for valid ILS entries in the station+ils file and set the valid tag
        /// Frequency of valid entries must be between 108.00 and 111.95 in steps of 0.05
        /// </summary>
        public int CheckValidILS(int Nr)
        {
            // A zero entry means no ILS and returns 2, which is kept apart from an invalid
            // frequency (1) and a valid one (0). Callers that compare with 0 read both 1 and 2 as
            // not valid.
            if (Nr == 0)
            {
                return 2;
            }

            // Values below 10800 are taken as already in MHz, larger ones as hundredths of a MHz:
            // 10955 gives 109.55, and 109 also stays 109.
            double freq = Nr < 10800 ? Nr : Nr / 100d;
            int freq_low = (int)Math.Floor(freq);
            // freq_a is the two decimal digits as a whole number: 109.55 gives 55, so freq_b is 5
            // and freq_c is 5. Floating point can leave 54.99 here, which truncates to 4.
            double freq_a = (freq * 100) - (freq_low * 100);
            int freq_b = (int)Math.Floor(freq_a / 10);
            int freq_c = (int)(freq_a % 10);

            int validILS = 1;

            // The MHz part must lie in 108..111, so 111.95 passes and 112.00 fails. Only the last
            // hundredths digit is tested; freq_b is not used.
            if (freq_low >= 108 && freq_low < 112)
            {
                if (freq_c == 0 || freq_c == 5)
                {
                    validILS = 0;
                }
            }

            return validILS;
        }

        private void PopulateStationRunways()
        {
            for (int stationIndex = 0; stationIndex < StationIls.Length; stationIndex++)
            {
                Stations thisStation = StationIls[stationIndex];
                // Get the localizer+ILS data for this station from UnitRwyIls.dat

                if (GetRwyIlsFreq(stationIndex))
                {
                    // Calc whether all enabled ILS frequencies are valid and store that

                    StationIls[stationIndex].IsIlsValid = new bool[4];
                    StationIls[stationIndex].IsIlsValid[0] = CheckValidILS(StationIls[stationIndex].ILS_1) == 0 ? true : false;
                    StationIls[stationIndex].IsIlsValid[1] = CheckValidILS(StationIls[stationIndex].ILS_2) == 0 ? true : false;
                    StationIls[stationIndex].IsIlsValid[2] = CheckValidILS(StationIls[stationIndex].ILS_3) == 0 ? true : false;
                    StationIls[stationIndex].IsIlsValid[3] = CheckValidILS(StationIls[stationIndex].ILS_4) == 0 ? true : false;
                }
            }
        }

        private void ReadStationIls()
        {
            var str = new string[0];
            string path = string.Concat(campaigndir, "stations+ils.dat");
            // The list is emptied before reading, so a missing or unreadable file leaves no
            // stations.
            Array.Resize(ref StationIls, 0);
            if (System.IO.File.Exists(path))
            {
                try
                {
                    FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    var sr = new System.IO.StreamReader(fs);
                    int A = 0;
                    StationComments = "";
                    int Clearstr = 0;
                    while (!sr.EndOfStream)
                    {
                        // Every raw line, comments included, is kept in str at index A, so the
                        // comment lookups below can reach back two lines.
                        Array.Resize(ref str, checked(str.Length + 1));
                        string bf;
                        bf = sr.ReadLine();
                        bf = bf.Replace("\t", " ");
                        // Replacing 4, 3, 2 and then 2 spaces again brings most runs of spaces
                        // down to one. A run of 16 or more leaves a double space, which yields an
                        // empty field in Split.
                        bf = bf.Replace("    ", " "); // 4
                        bf = bf.Replace("   ", " "); // 3
                        bf = bf.Replace("  ", " "); // 2
                        bf = str[A] = bf.Replace("  ", " ");
                        // Lines starting with '#' or of 3 characters or less are not stations.
                        if (!(string.Compare(Strings.Mid(bf, 1, 1), "#") == 0) & bf.Length > 3)
                        {
                            string[] str1 = Strings.Split(bf, " ");
                            // At least 12 fields are needed. The extra fields are read only at 15
                            // or more (the 16th at 16 or more), 17 or more, 20 or more and 21 or
                            // more.
                            if (!(str1.Count() < 12))
                            {
                                Array.Resize(ref StationIls, checked(StationIls.Length + 1));
                                // Conversions throws on text that is not a number. The catch below
                                // then stops reading at that line, and stations read so far are
                                // kept.
                                StationIls[checked(StationIls.Length - 1)].CampId = Conversions.ToShort(str1[0]);
                                StationIls[checked(StationIls.Length - 1)].TCN_Channel = Conversions.ToShort(str1[1]);
                                StationIls[checked(StationIls.Length - 1)].TCN_Band = str1[2];
                                StationIls[checked(StationIls.Length - 1)].TCN_Callsign = Conversions.ToShort(str1[3]);
                                StationIls[checked(StationIls.Length - 1)].TCN_Range = Conversions.ToShort(str1[4]);
                                StationIls[checked(StationIls.Length - 1)].TCN_Type = Conversions.ToShort(str1[5]);
                                StationIls[checked(StationIls.Length - 1)].UHF = Conversions.ToInteger(str1[6]);
                                StationIls[checked(StationIls.Length - 1)].VHF = Conversions.ToInteger(str1[7]);
                                StationIls[checked(StationIls.Length - 1)].ILS_1 = Conversions.ToInteger(str1[8]);
                                StationIls[checked(StationIls.Length - 1)].ILS_2 = Conversions.ToInteger(str1[9]);
                                StationIls[checked(StationIls.Length - 1)].ILS_3 = Conversions.ToInteger(str1[10]);
                                StationIls[checked(StationIls.Length - 1)].ILS_4 = Conversions.ToInteger(str1[11]);
                                int size = 0;
                                foreach (string thisstr in str1)
                                    size = checked(size + 1);
                                if (!(size < 15))
                                {
                                    StationIls[checked(StationIls.Length - 1)].OpsUHF = Conversions.ToInteger(str1[12]);
                                    StationIls[checked(StationIls.Length - 1)].GroundUHF = Conversions.ToInteger(str1[13]);
                                    StationIls[checked(StationIls.Length - 1)].ApproachUHF = Conversions.ToInteger(str1[14]);
                                    if (size > 15)
                                        StationIls[checked(StationIls.Length - 1)].LsoUHF = Conversions.ToInteger(str1[15]);
                                }

                                int size2 = 0;
                                foreach (string thisstr in str1)
                                    size2 = checked(size2 + 1);
                                if (!(size2 < 17))
                                {
                                    StationIls[checked(StationIls.Length - 1)].ATIS_freq_VHF = Conversions.ToInteger(str1[16]);
                                }

                                int size3 = 0;
                                foreach (string thisstr in str1)
                                    size3 = checked(size3 + 1);
                                if (!(size3 < 20))
                                {
                                    StationIls[checked(StationIls.Length - 1)].towerFrag = Conversions.ToInteger(str1[17]);
                                    StationIls[checked(StationIls.Length - 1)].groundFrag = Conversions.ToInteger(str1[18]);
                                    StationIls[checked(StationIls.Length - 1)].approachFrag = Conversions.ToInteger(str1[19]);
                                }

                                int size4 = 0;
                                foreach (string thisstr in str1)
                                    size4 = checked(size4 + 1);
                                if (!(size4 < 21))
                                {
                                    StationIls[checked(StationIls.Length - 1)].atisFrag = Conversions.ToInteger(str1[20]);
                                }
                            }

                            // Up to two comment lines directly above a station become Comment1
                            // (two lines up) and Comment2 (one line up). A line with fewer than 12
                            // fields adds no station, so its comments go to the previous station,
                            // or throw if there is none.
                            if (A > 1 && (string.Compare(Strings.Mid(str[checked(A - 2)], 1, 1), "#") == 0))
                            {
                                bf = str[checked(A - 2)];
                                bf = bf.Replace("#", "");
                                bf = Strings.Trim(bf);
                                StationIls[checked(StationIls.Length - 1)].Comment1 = bf;
                            }

                            if (A > 0 && (string.Compare(Strings.Mid(str[checked(A - 1)], 1, 1), "#") == 0))
                            {
                                bf = str[checked(A - 1)];
                                bf = bf.Replace("#", "");
                                bf = Strings.Trim(bf);
                                StationIls[checked(StationIls.Length - 1)].Comment2 = bf;
                            }

                            // Only before the first station are the leading lines, except the two
                            // kept as station comments, gathered into StationComments as the file
                            // header.
                            if (Clearstr == 0)
                            {
                                int num = checked(A - 3);

                                for (int i = 0; i <= num; i = checked(i + 1))
                                {
                                    ref string stationComments = ref StationComments;
                                    stationComments = stationComments + str[i] + "\r\n";
                                }
                            }

                            Clearstr = A;
                        }

                        A = checked(A + 1);
                    }
                    sr.Close();
                    sr.Dispose();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception ex2 = ex;
                    WpfMessageBox.Show("An error has occurred with reading \r\n" + path + "\r\n" + ex2.ToString(), "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    ProjectData.ClearProjectError();
                }

                GC.Collect();
            }
            else
            {
                WpfMessageBox.Show("Could not find file: \r\n" + path, "Info", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
        }

        // In Auftrag Dunkel campaigns callsigns were not loaded adds hardcoded callsigns in case there are none present in the camplib.
        private void CreateDefaultCallsigns()
        {
            // 160 callsigns are named from StringText entries 2000 to 2159. Their No is 0.
            int callsignCount = 160;

            Array.Resize(ref CallsignTable, callsignCount);
            int callsignMax = checked(callsignCount - 1);
            for (int i = 0; i <= callsignMax; i = checked(i + 1))
            {
                CallsignTable[i].No = 0;
                // StringText must hold at least 2160 entries.
                CallsignTable[i].Name = StringText[checked(2000 + i)];
            }
        }
        public void ReadPilot(byte[] PilotCampFile, int FalconVers)
        {
            var offset = 0;
            // The layout is an Int16 pilot count, then 4 bytes per pilot (UInt16 usage, voice
            // byte, photo byte), then an Int16 callsign count and one byte per callsign.
            int PilotsNumber = BitConverter.ToInt16(PilotCampFile, offset);
            offset = checked(offset + 2);
            Array.Resize(ref PilotsTable, PilotsNumber);
            int pilotMax = checked(PilotsNumber - 1);
            for (int i = 0; i <= pilotMax; i = checked(i + 1))
            {
                PilotsTable[i].Usage = BitConverter.ToUInt16(PilotCampFile, offset);
                offset = checked(offset + 2);
                PilotsTable[i].Voice = Buffer.GetByte(PilotCampFile, offset);
                offset = checked(offset + 1);
                PilotsTable[i].Photo = Buffer.GetByte(PilotCampFile, offset);
                offset = checked(offset + 1);
                // Pilot names come from StringText starting at 2300 and are not stored in the
                // file.
                PilotsTable[i].Name = StringText[checked(2300 + i)];
            }

            int CallSignNo = BitConverter.ToInt16(PilotCampFile, offset);
            offset = checked(offset + 2);
            Array.Resize(ref CallsignTable, CallSignNo);
            int callsignMax = checked(CallSignNo - 1);
            for (int i = 0; i <= callsignMax; i = checked(i + 1))
            {
                CallsignTable[i].No = Buffer.GetByte(PilotCampFile, offset);
                offset = checked(offset + 1);
                CallsignTable[i].Name = StringText[checked(2000 + i)];
            }

            // Auftrag Dunkel campaigns do not include callsign table
            // .tac. If callsign list is empty add the default Falcon callsigns 
            if (CallSignNo == 0)
            {
                CreateDefaultCallsigns();
            }


        }

        private F4Structs.Runway[] GetRwys(int CampId)
        {
            F4Structs.Runway[] Runways = Array.Empty<F4Structs.Runway>();
            int RwyOBJ;
            RwyOBJ = GetObjNrByCampId(checked((short)CampId));
            if (!((long)RwyOBJ == -1L))
            {
                int centerEntityType;
                centerEntityType = checked(ObjectiveTable[RwyOBJ].entityType - 100);
                // Entity type 0 (raw 100) is rejected here by '> 0', while other lookups accept
                // it.
                if (centerEntityType > 0 & centerEntityType < classTableEntries.Length)
                {
                    int RwySTyp;
                    RwySTyp = classTableEntries[centerEntityType].vuClassData.classInfo_[(int)F4Enums.VuClassTable.Type];
                    // Only class Type 1 or 2 is searched for runways. Any other type returns an
                    // empty array.
                    if (!(RwySTyp != 1 && RwySTyp != 2))
                    {
                        int ObjDataTypIndex;
                        ObjDataTypIndex = classTableEntries[centerEntityType].dataType;
                        int TableEntryNr;
                        TableEntryNr = ObjectDataEntries[ObjDataTypIndex].PtDataIndex;
                        int FirstHeader;

                        // Find Runway Header in PtDataentriesextended
                        {
                            int i;
                            int max;
                            // '' Check Ptdatabuf for all Header Entrys untill Type has Entry with Category 8 Runway Found

                            // Step One Get Runway Center  Search for Type 1 Runway
                            max = checked(TableEntryNr + 10);
                            i = TableEntryNr;
                            int runwayNr = 0;

                            while (i <= max)
                            {
                                short NextH;
                                NextH = PtHeaderDataEntries[i].nextHeader;

                                // Step  Find Type 1 Type and Get Center
                                if (PtHeaderDataEntries[i].type == 1)
                                {

                                    // ' Get Feetx Feety and magnetic Heading

                                    // Resize Array

                                    Array.Resize(ref Runways, checked(Runways.Length + 1));
                                    runwayNr = checked(Runways.Length - 1);
                                    FirstHeader = PtHeaderDataEntries[i].first;
                                    byte HCount;
                                    HCount = PtHeaderDataEntries[i].count;

                                    // Middle 
                                    // Runway Var is Airbase Variation
                                    Runways[runwayNr].Var = GetAirbaseMagVar(ObjectiveTable[RwyOBJ].x, ObjectiveTable[RwyOBJ].y);
                                    Runways[runwayNr].Prio = PtHeaderDataEntries[i].runwayNum;
                                    Runways[runwayNr].Heading = PtHeaderDataEntries[i].data;
                                    Runways[runwayNr].LtRt = PtHeaderDataEntries[i].ltrt;
                                    Runways[runwayNr].texIdx = PtHeaderDataEntries[i].texIdx;
                                    {
                                        float Power;
                                        // The magnetic heading is the true heading minus the
                                        // airbase variation, rounded to 0.1 and wrapped into [0,
                                        // 360). For example, heading 5 with variation 8 gives -3,
                                        // which becomes 357.
                                        Power = (float)(Math.Round((double)(Runways[runwayNr].Heading - Runways[runwayNr].Var), 1));
                                        while (Power >= 360f)
                                            Power = checked(Power - 360f);
                                        while (Power < 0f)
                                            Power = (Power + 360f);
                                        Runways[runwayNr].MagHdg = Power;
                                    }

                                    int RTakeofStart;
                                    RTakeofStart = FirstHeader;
                                    int HCnt;
                                    HCnt = checked(FirstHeader + HCount - 1);
                                    // Among the header's points, type 1 gives the runway center
                                    // and type 2 the takeoff point, both as feet offsets from the
                                    // objective.
                                    for (int hk = RTakeofStart; hk <= HCnt; hk = checked(hk + 1))
                                    {
                                        // Runway center
                                        if ((int)PtDataEntriesExtended[hk].type == 1) // Runway Center type 1 Point Feet x, y
                                        {
                                            Runways[runwayNr].RunwayPt.FeetX = PtDataEntriesExtended[hk].xOffset;
                                            Runways[runwayNr].RunwayPt.FeetY = PtDataEntriesExtended[hk].yOffset;
                                            Runways[runwayNr].RunwayPt.Type = 1;
                                        }

                                        // Takeoff Pater X, y not really Used
                                        // Atleast Not for now but will be usable to Fix Runway Points later
                                        // Takeoff Start  
                                        if ((int)PtDataEntriesExtended[hk].type == 2) // Takeoff Point Feet x, y
                                        {
                                            Runways[runwayNr].TakeoffPt.FeetX = PtDataEntriesExtended[hk].xOffset;
                                            Runways[runwayNr].TakeoffPt.FeetY = PtDataEntriesExtended[hk].yOffset;
                                            Runways[runwayNr].TakeoffPt.Type = 2;
                                        }
                                    }

                                    // UBound is for a Rectangle 4 Corners
                                    Array.Resize(ref Runways[runwayNr].RwyPt, 4);
                                }

                                // ' Next Header offset if null Exit if not go to next block

                                if ((uint)NextH == 0U)
                                    break;
                                else
                                    i = checked(i + 1);
                            }

                            // Get the Runway preotective Covering Corners 
                            // Find Runway Corners 
                            short FirstHeader2;
                            int Max3;
                            FirstHeader2 = ObjectDataEntries[ObjDataTypIndex].PtDataIndex;

                            // Get Corners of Type 8
                            // Match Runway number with Type 1
                            Max3 = checked(FirstHeader2 + 10);
                            while (!(FirstHeader2 > Max3))
                            {
                                short NextHeader;
                                NextHeader = PtHeaderDataEntries[(int)FirstHeader2].nextHeader;
                                if ((int)PtHeaderDataEntries[(int)FirstHeader2].type == 8)
                                {
                                    int RwyNr;

                                    RwyNr = checked(Runways.Length - 1);
                                    for (int rk = 0; rk <= RwyNr; rk = checked(rk + 1))
                                    {
                                        int RwyCorners;
                                        RwyCorners = 0;
                                        if ((uint)Runways[rk].Prio == PtHeaderDataEntries[(int)FirstHeader2].runwayNum)
                                        {
                                            int CornerFirst;
                                            CornerFirst = PtHeaderDataEntries[(int)FirstHeader2].first;
                                            byte CornerCount;
                                            CornerCount = PtHeaderDataEntries[(int)FirstHeader2].count;
                                            int CornerStart;
                                            int Max4;
                                            CornerStart = CornerFirst;
                                            Max4 = checked(CornerFirst + CornerCount - 1);
                                            // The loop runs over the header's point range. Only
                                            // the first four type 8 points are used.
                                            for (int ck = CornerStart; ck <= Max4; ck = checked(ck + 1))
                                            {
                                                if ((int)PtDataEntriesExtended[ck].type == 8 & RwyCorners < 4)
                                                {
                                                    Runways[rk].RwyPt[RwyCorners].FeetX = PtDataEntriesExtended[ck].xOffset;
                                                    Runways[rk].RwyPt[RwyCorners].FeetY = PtDataEntriesExtended[ck].yOffset;
                                                    RwyCorners = checked(RwyCorners + 1);
                                                }
                                            }
                                        }
                                        {
                                            // Get the Runway length  Could later be changed to UBR Lanes as in UBR there are less lanes needed
                                            // For Landing
                                            int LSize;
                                            LSize = GetPavementLength(Runways[rk]);
                                            Runways[rk].LengthFeet = LSize;
                                        }
                                    }
                                }

                                if (NextHeader != 0)
                                {
                                    FirstHeader2 = checked((short)(FirstHeader2 + 1));
                                }
                                else
                                    break;
                            }
                        }
                    }
                }
            }

            return Runways;
        }

        private float GetAirbaseMagVar(short CenterX, short CenterY)
        {
            PointF Point;
            Point = default;
            // The objective x and y are stored in km and converted to feet here. GetMagVar turns
            // them back into km.
            Point.X = CenterX * L.FEET_PER_KM; // convert Kilometers to Feet
            Point.Y = CenterY * L.FEET_PER_KM;
            return GetMagVar(Point);
        }

        public float GetMagVar(PointF curSimPosFeet)
        {
            int iMagVarSize = 16;
            PointF ptEngagement;
            ptEngagement = default;
            ptEngagement.X = curSimPosFeet.X / L.FEET_PER_KM;
            // Y is flipped against CampH so the table row counts from the theater's top edge.
            ptEngagement.Y = (float)((CampH - curSimPosFeet.Y) / L.FEET_PER_KM);
            float magvarTableSize;
            magvarTableSize = (float)(TheaterSizeX / (double)iMagVarSize);
            Point ptTL;
            Point ptTR;
            Point ptBL;
            Point ptBR;
            ptTL = default;
            ptTR = default;
            ptBL = default;
            ptBR = default;
            ptEngagement.X = (float)(Math.Round(ptEngagement.X));
            ptEngagement.Y = (float)(Math.Round(ptEngagement.Y));
            // The position is snapped to the nearest 16 km grid point, which gives the sample
            // square the variation is interpolated in.
            ptEngagement.X = (float)(Math.Round(ptEngagement.X / iMagVarSize));
            ptEngagement.X = checked((int)Math.Round(ptEngagement.X * iMagVarSize));
            ptEngagement.Y = (float)(Math.Round(ptEngagement.Y / iMagVarSize));
            ptEngagement.Y = checked((int)Math.Round(ptEngagement.Y * iMagVarSize));
            // Top Left corner of the sqauare
            ptTL.X = Math.Min(TheaterSizeX, checked((int)Math.Round(ptEngagement.X + iMagVarSize)));
            ptTL.Y = Math.Min(TheaterSizeY, checked((int)Math.Round(ptEngagement.Y)));
            // Top Right corner of the square
            ptTR.X = Math.Min(TheaterSizeX, checked((int)Math.Round(ptEngagement.X)));
            ptTR.Y = Math.Min(TheaterSizeY, checked((int)Math.Round(ptEngagement.Y + iMagVarSize)));
            // Bottom Right corner of the Square
            ptBR.X = Math.Min(TheaterSizeX, checked((int)Math.Round(ptEngagement.X + iMagVarSize)));
            ptBR.Y = Math.Min(TheaterSizeY, checked((int)Math.Round(ptEngagement.Y + iMagVarSize)));
            // Convert the XY Center of the square into a Magnetic Variation Data Table Value CS 320 x 320 Or CS 160 x 160 etc.
            int ptScreenX;
            int ptScreenY;
            ptScreenX = checked((int)Math.Round(ptEngagement.X / TheaterSizeX * magvarTableSize));
            ptScreenY = checked((int)Math.Round(ptEngagement.Y / TheaterSizeY * magvarTableSize));
            // Get the value for the Center square 
            if (MagVar != null && ptScreenX <= magvarTableSize & ptScreenY <= magvarTableSize)
            {
                float A;
                A = MagVar[ptScreenY, ptScreenX];
                ptScreenX = checked((int)Math.Round((double)ptTL.X / TheaterSizeX * magvarTableSize));
                ptScreenY = checked((int)Math.Round((double)ptTL.Y / TheaterSizeY * magvarTableSize));
                if (ptScreenX <= magvarTableSize & ptScreenY <= magvarTableSize)
                {
                    float B;
                    B = MagVar[ptScreenY, ptScreenX];

                    // UPR1-BAF Use Magvar x =160 and y=160
                    // UPR2-BAF Use Magvar x = 640 and y = 480
                    // DRMO-AF-ANTHROPOID Use Magvar X = 320 and Y = 320

                    // Blc in UBR 1 & 2 is out of range bcz there Mag is only 160 by 160;
                    // more then the max is 159
                    ptScreenX = checked((int)Math.Round((double)ptTR.X / TheaterSizeX * magvarTableSize));
                    ptScreenY = checked((int)Math.Round((double)ptTR.Y / TheaterSizeY * magvarTableSize));
                    if (ptScreenX <= magvarTableSize & ptScreenY <= magvarTableSize)
                    {
                        float C;
                        C = MagVar[ptScreenY, ptScreenX];
                        ptScreenX = checked((int)Math.Round((double)ptBR.X / TheaterSizeX * magvarTableSize));
                        ptScreenY = checked((int)Math.Round((double)ptBR.Y / TheaterSizeY * magvarTableSize));
                        if (ptScreenX <= magvarTableSize & ptScreenY <= magvarTableSize)
                        {
                            float D;
                            D = MagVar[ptScreenY, ptScreenX];

                            // Ptx in Feet Testing 
                            float ptEngagementX;
                            ptEngagementX = curSimPosFeet.X;
                            float ptEngagementY;
                            ptEngagementY = (float)(CampH - curSimPosFeet.Y);
                            float ptSquareX;
                            ptSquareX = ptEngagement.X * L.FEET_PER_KM;
                            float ptSquareX1;
                            ptSquareX1 = ptTL.X * L.FEET_PER_KM;
                            float ptSquareY;
                            ptSquareY = ptEngagement.Y * L.FEET_PER_KM;
                            float ptSquareY1;
                            ptSquareY1 = ptBR.Y * L.FEET_PER_KM;
                            float res;
                            // This blends the four corner samples by the feet offset of the real
                            // position inside the square. When the square has zero width or height
                            // it divides by zero and gives NaN.
                            res = A / ((ptSquareX1 - ptSquareX) * (ptSquareY1 - ptSquareY)) * (ptSquareX1 - ptEngagementX) * (ptSquareY1 - ptEngagementY) + B / ((ptSquareX1 - ptSquareX) * (ptSquareY1 - ptSquareY)) * (ptEngagementX - ptSquareX) * (ptSquareY1 - ptEngagementY) + C / ((ptSquareX1 - ptSquareX) * (ptSquareY1 - ptSquareY)) * (ptSquareX1 - ptEngagementX) * (ptEngagementY - ptSquareY) + D / ((ptSquareX1 - ptSquareX) * (ptSquareY1 - ptSquareY)) * (ptEngagementX - ptSquareX) * (ptEngagementY - ptSquareY);
                            // if its NaN use the average of the four Magnetic Variations
                            if (float.IsNaN(res))
                            {
                                res = (A + B + C + D) / 4f;
                            }

                            return res;
                        }
                        else
                        {
                            return 0f;
                        }
                    }
                    else
                    {
                        return 0f;
                    }
                }
                else
                {
                    return 0f;
                }
            }
            else
            {
                return 0f;
            }
        }

        private int GetPavementLength(F4Structs.Runway Rwy)
        {
            // AllX holds the four sides of the corner rectangle. The longest side is taken as the
            // pavement length, so corner order does not matter.
            var AllX = new float[4];
            AllX[0] = L.GetDistFeet((float)Rwy.RwyPt[0].FeetX, (float)Rwy.RwyPt[0].FeetY, (float)Rwy.RwyPt[1].FeetX, (float)Rwy.RwyPt[1].FeetY);
            AllX[1] = L.GetDistFeet((float)Rwy.RwyPt[1].FeetX, (float)Rwy.RwyPt[1].FeetY, (float)Rwy.RwyPt[2].FeetX, (float)Rwy.RwyPt[2].FeetY);
            AllX[2] = L.GetDistFeet((float)Rwy.RwyPt[2].FeetX, (float)Rwy.RwyPt[2].FeetY, (float)Rwy.RwyPt[3].FeetX, (float)Rwy.RwyPt[3].FeetY);
            AllX[3] = L.GetDistFeet((float)Rwy.RwyPt[3].FeetX, (float)Rwy.RwyPt[3].FeetY, (float)Rwy.RwyPt[0].FeetX, (float)Rwy.RwyPt[0].FeetY);
            float Important;
            Important = AllX[0];
            int AXMax;
            AXMax = checked(AllX.Length - 1);
            for (int i = 0; i <= AXMax; i = checked(i + 1))
            {
                if ((double)AllX[i] > (double)Important)
                {
                    Important = AllX[i];
                }
            }

            // The checked cast throws if the length exceeds int range.
            return checked((int)Math.Round((double)Important));
        }


        // Gets the objective Number using the Campaign ID
        public int GetObjNrByCampId(short CampId)
        {
            int ObjNr = -1;
            int ObjMax;
            ObjMax = checked(ObjectiveTable.Length - 1);
            for (int i = 0; i <= ObjMax; i = checked(i + 1))
            {
                if (CampId == ObjectiveTable[i].campId)
                {
                    return i;
                }
            }

            return ObjNr;
        }

        public string GetRwyName(int Hed, sbyte LtRt)
        {
            string RwyName = "";
            float Al;
            Al = (float)(Hed / 10.0d);
            int Ten;
            Ten = Hed % 10;
            int Alm;
            // Alm is the heading rounded to tens: 274 gives Al 27.4, Ten 4, Alm 27. 275 gives Alm
            // 27+1 = 28. With Al below 0.5 or above 35.5, such as 3 or 358, the name becomes "36".
            Alm = checked((int)Math.Round(Al - Ten / 10.0d));
            if (Ten >= 5)
            {
                Alm = checked(Alm + 1);
            }

            // Single-digit runway numbers get a leading zero, so 50 becomes "05".
            if (Al >= 0.5f && Al < 9.5f)
            {
                RwyName = "0" + Conversions.ToString(Alm);
            }
            else if (Al >= 0.5f && Al <= 35.5f)
            {
                RwyName = Conversions.ToString(Alm);
            }
            else
            {
                RwyName = "36";
            }

            if (LtRt < 0)
            {
                RwyName += "L";
            }
            else if (LtRt > 0)
            {
                RwyName += "R";
            }

            return RwyName;
        }

        public int GetRwyPrio(F4Structs.Runway[] Rwys, int Rwy)
        {
            int Rwyprio = -1;
            // Rwy 1 and 2 look for Prio 0, and 3 and 4 look for Prio 1. For 1 and 3 the second
            // match is returned and for 2 and 4 the first. If no matching entry exists, -1 is
            // returned.
            int checkVal = (Rwy == 1 || Rwy == 2) ? 0 : 1;

            // First Runway both are 0
            bool bothInPlace = (Rwy == 1 || Rwy == 3) ? true : false;
            int Count = 0;

            for (int i = 0; i < Rwys.Length; i++)
            {
                if ((Rwys[i].Prio == checkVal))
                {
                    if (bothInPlace == true)
                    { if (Count >= 1) return i; Count++; }
                    else return i;
                }
            }
            return Rwyprio;
        }


        private string GetRunwayLR(F4Structs.Runway[] rwys, F4Structs.Runway thisRwy)
        {
            // Left and right are given only to airbases with exactly four runway entries, and only
            // when entries 0 and 2 share the same whole-degree heading.
            if (rwys.Length != 4)
                return "";

            // If thisRwy does not have the same heading as the opposite runway threshold,
            // do not give it left or right. Should apply to some versions of GRMSX
            bool sameHeading = (int)rwys[0].Heading == (int)rwys[2].Heading;
            if (!sameHeading)
                return "";

            return thisRwy.LtRt < 0 ? "L" : "R";
        }
    }
}
