using BMSManualFinder;
using BridaVex.Forms;
using BridaVex.Forms.WPF;
using BridaVex.setup;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using BridaVex.BmsFile.BMSUtils.Resources;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        public int GetArrivalStpt(int FltNr)
        {
            int arrival = FlightTable[FltNr].numWaypoints - 1;
            int lastWaypoint = FlightTable[FltNr].numWaypoints - 1;
            int maxStep = FlightTable[FltNr].numWaypoints - 1;
            // Walks backwards from the last waypoint, so the latest waypoint with flag 256 set and
            // flag 1024 clear wins. If none qualifies, the last waypoint index is kept. With zero
            // waypoints the loop does not run and -1 is returned.
            for (int step = 0; step <= maxStep; step++)
            {
                int wp = checked(lastWaypoint - step);
                if (((long)FlightTable[FltNr].waypoints[wp].Flags & 256L) > 0L && ((long)FlightTable[FltNr].waypoints[wp].Flags & 1024L) != 1024L)
                {
                    arrival = lastWaypoint - step;
                    break;
                }
            }
            return arrival;
        }
        public string GetDivisionName(int div)
        {
            // GetDivisionType returns -1 for a division without a type. That case gets "No Parent"
            // instead of a string table lookup.
            int divType = GetDivisionType(div);
            string typeName;
            if (divType != -1)
            {
                int baseIndex = 560;
                // Division type names are stored from string table entry 560 onward. For example,
                // type 2 reads StringText[562].
                int textIndex = checked(baseIndex + divType);
                typeName = StringText[textIndex];
            }
            else
            {
                typeName = "No Parent";
            }
            // Builds the number, its ordinal suffix from L.GetNumExt, the type name and
            // "Division".
            return Conversions.ToString(div) + L.GetNumExt(div) + " " + typeName + " Division";
        }
        public int GetNrOfShips(int TaskNr)
        {
            // The roster int is read as 32 bits, giving 16 slots of 2 bits each. Each slot counts
            // 0 to 3 ships, so the total is at most 48.
            int[] roster = new int[1] { TaskForceTable[TaskNr].roster };
            BitArray bits = new BitArray(roster);
            int total = 0;
            for (int slot = 0; slot <= 15; slot++)
            {
                // The low bit of each pair comes first. For example, bits (true, true) in one slot
                // give 3 under BitToInt.
                int count = Conversions.ToInteger(L.BitToInt(bits[slot * 2], bits[slot * 2 + 1]));
                total = checked(total + count);
            }
            return total;
        }
        public int GetFltComm(string Callsign)
        {
            // Returns the index into FltRadio, or -1 when there is no radio table or no match.
            int notFound = -1;
            int result;
            if (FltRadio == null)
            {
                result = -1;
            }
            else
            {
                int last = checked(FltRadio.Length - 1);
                for (int index = 0; index <= last; index = checked(index + 1))
                {
                    string radioCallsign = FltRadio[index].Callsign;
                    if (radioCallsign != null)
                    {
                        radioCallsign = radioCallsign.Replace(" ", "");
                    }
                    else
                    {
                        radioCallsign = "";
                    }
                    // Spaces are removed from both sides and case is ignored, so "Viper 1" matches
                    // "viper1".
                    Callsign = Callsign.Replace(" ", "");
                    if (Operators.CompareString(Strings.LCase(Callsign), Strings.LCase(radioCallsign), false) == 0)
                    {
                        return index;
                    }
                }
                result = notFound;
            }
            return result;
        }
        public int GetNrOfBatVeh(int BattNr)
        {
            // The battalion roster uses the same 16 two-bit slots as the task force roster. The
            // vehicle total is therefore 0 to 48.
            int[] roster = new int[1] { BattalionTable[BattNr].roster };
            BitArray bits = new BitArray(roster);
            int total = 0;
            for (int slot = 0; slot <= 15; slot++)
            {
                int count = Conversions.ToInteger(L.BitToInt(bits[slot * 2], bits[slot * 2 + 1]));
                total = checked(total + count);
            }
            return total;
        }
        private string FirstWord(string Line)
        {
            string result = "";
            // FirstSpace returns a 1-based position. Mid(1, pos) keeps the space itself, and Trim
            // removes it. For example, "ABC DEF" gives pos 4, "ABC " and then "ABC".
            int spacePos = FirstSpace(Line);
            if (spacePos >= 0)
            {
                result = Strings.Mid(Line, 1, spacePos);
                result = Strings.Trim(result);
            }
            return result;
        }
        public int FirstSpace(string Line)
        {
            int result;
            // An empty line returns -1, so FirstWord returns "".
            if (Operators.CompareString(Line, "", false) == 0)
            {
                result = -1;
            }
            else
            {
                int pos = 1;
                int length = Line.Length;
                // Positions are 1-based to suit Strings.Mid. The scan stops at the string length,
                // so a line without a space returns its length and FirstWord keeps the whole line.
                while (pos != length && Operators.CompareString(Conversions.ToString(Conversions.ToChar(Strings.Mid(Line, pos, 1))), " ", false) != 0)
                {
                    pos = checked(pos + 1);
                }
                result = pos;
            }
            return result;
        }
        private void OpenFile(string fName)
        {
            SaveFile = fName;
            // The file version is read before LoadTE, and CreateAirDef runs after it, because the
            // air-defence list is built from the tables LoadTE fills.
            intFileVer = GetFileVersion(fName);
            LoadTE();
            CreateAirDef();
            if (ConfigFile.IsTrue("UseInternalTheaterMap"))
            {
                string displayMode = ConfigFile.GetEntry("InternalMapType");
                // Any InternalMapType value other than "Chart" falls back to the terrain map.
                MapDisplayType mapMode = displayMode.Equals("Chart", StringComparison.OrdinalIgnoreCase)
                    ? MapDisplayType.Chart
                    : MapDisplayType.Terrain;
                int displayMod = (int)mapMode;
                TheaterMap = LoadTheaterMap(displayMod);
            }
        }
        public Bitmap LoadTheaterMap(int lastIndexNum = -1)
        {
            string idxPath = Path.Combine(artdir, "Resource", "CampMap.idx");

            if (!File.Exists(idxPath))
                throw new FileNotFoundException(idxPath);

            // The bundle is reloaded only when the index path changes. A new bundle invalidates
            // every cached image, so the cache is cleared together with it.
            if (_reader == null || _loadedIdxPath != idxPath)
            {
                _reader = new F4ResourceBundleReader();
                _reader.Load(idxPath);
                _loadedIdxPath = idxPath;
                _mapCache.Clear();          // new map file -> clear old cache
            }

            // cache check
            if (_mapCache.TryGetValue(lastIndexNum, out var cachedAll))
                return (Bitmap)cachedAll.Clone();

            // Decide desired ID
            string wantedId;
            // Indices 0 to 5 select a scenario-specific map. Any other value, including the
            // default -1, asks for the generic BIG_MAP_ID.
            switch (lastIndexNum)
            {
                case 0: wantedId = "BIG_MAP_ID_SCENARIO_0"; break;
                case 1: wantedId = "BIG_MAP_ID_SCENARIO_1"; break;
                case 2: wantedId = "BIG_MAP_ID_SCENARIO_2"; break;
                case 3: wantedId = "BIG_MAP_ID_SCENARIO_3"; break;
                case 4: wantedId = "BIG_MAP_ID_SCENARIO_4"; break;
                case 5: wantedId = "BIG_MAP_ID_SCENARIO_5"; break;
                default: wantedId = "BIG_MAP_ID"; break;
            }

            // Find a matching variant
            Bitmap varImg = null;

            // The ID comparison ignores case, and only image resources are considered.
            for (int i = 0; i < _reader.NumResources; i++)
            {
                if (_reader.GetResourceType(i) != F4ResourceType.ImageResource) continue;

                // ID check: resource ID == wantedId
                if (_reader.GetResourceID(i).Equals(wantedId, StringComparison.OrdinalIgnoreCase))
                {
                    varImg = _reader.GetImageResourceTheater(i);
                    break;
                }
            }

            // Fallback: return first image resource found
            if (varImg == null)
            {
                // When no image has the wanted ID, the first image in the bundle is used. It is
                // read through GetImageResource rather than the theatre getter.
                for (int i = 0; i < _reader.NumResources; i++)
                {
                    if (_reader.GetResourceType(i) == F4ResourceType.ImageResource)
                    {
                        varImg = _reader.GetImageResource(i);
                        break;
                    }
                }
            }

            if (varImg == null)
                throw new Exception("No map image found.");

            // cache a clone, not the same instance
            var cachedClone = (Bitmap)varImg.Clone();
            // The cache keeps its own copy and each caller gets another clone. Callers may dispose
            // the returned bitmap without affecting later calls.
            _mapCache[lastIndexNum] = cachedClone;

            // The decoded original is no longer needed once the clone is stored.
            varImg.Dispose();

            return (Bitmap)cachedClone.Clone(); // return fresh extra copy so caller can dispose safely
        }

        public void SaveTheaterMapPng(string outputPath, Bitmap TheaterMap)
        {
            using (var bmp2 = (Bitmap)TheaterMap.Clone())
            {
                bmp2.Save(outputPath, ImageFormat.Png);
            }
        }
        public void CreateAirDef()
        {
            string str = "";
            // One air-defence list per team, indexed the same as TeamTable. The lists are reset
            // first, so repeated calls do not accumulate sites.
            Array.Resize<TeamAirDef>(ref AirDefList, TeamTable.Length);
            int lastTeam = checked(AirDefList.Length - 1);
            for (int team = 0; team <= lastTeam; team = checked(team + 1))
            {
                AirDefList[team].PPT = null;
            }
            int lastUnit = checked(UnitTable.Length - 1);
            for (int index2 = 0; index2 <= lastUnit; index2 = checked(index2 + 1))
            {
                // Class table indices are entity types offset by 100. For example, entity type 150
                // uses classTableEntries[50].
                int CT = checked(UnitTable[index2].entityType - 100);
                if (CT < 0 | CT >= classTableEntries.Length)
                    str = str + Conversions.ToString(CT) + ", ";
                else
                {
                    int domain = classTableEntries[CT].vuClassData.classInfo_[0];
                    int classType = classTableEntries[CT].vuClassData.classInfo_[1];
                    int type = classTableEntries[CT].vuClassData.classInfo_[2];
                    int subType = classTableEntries[CT].vuClassData.classInfo_[3];
                    int owner = UnitTable[index2].owner;
                    int unitData = classTableEntries[CT].dataType;
                    // The unit's first vehicle type decides the site name, and from it the SAM
                    // code and range.
                    int vehicleCT = UnitDataEntries[unitData].VehicleType[0];
                    int vehicleData = classTableEntries[vehicleCT].dataType;
                    string name;
                    if (vehicleData >= 0)
                        name = L.FixName(new string(VehicleDataEntries[vehicleData].Name));
                    else
                        name = "Error";

                    // Only units with class info 3/6/1/1 are listed. Owners beyond the team table
                    // are skipped.
                    if (domain == 3 && classType == 6 && type == 1 && subType == 1 && owner < AirDefList.Length)
                    {
                        int Len = AirDefList[owner].PPT == null ? 0 : AirDefList[owner].PPT.Length;
                        // The team's array grows by one for each site, and the new entry is filled
                        // at index Len.
                        Array.Resize(ref AirDefList[owner].PPT, checked(Len + 1));

                        AirDefList[owner].PPT[Len].CampId = UnitTable[index2].campId;
                        AirDefList[owner].PPT[Len].Name = name;
                        AirDefList[owner].PPT[Len].SamOrAAA = UnitIsSamOrAaa(CT);
                        AirDefList[owner].PPT[Len].Code = GetSAMCode(name);
                        AirDefList[owner].PPT[Len].FalconRNG = (float)GetSAMRng(name);
                        // Unit x and y are swapped here. Adding 0.5 moves to the centre of the km
                        // cell before converting to feet. For example, y = 10 gives 10.5 *
                        // FEET_PER_KM.
                        AirDefList[owner].PPT[Len].FalconX = (UnitTable[index2].y + 0.5f) * L.FEET_PER_KM;
                        AirDefList[owner].PPT[Len].FalconY = (UnitTable[index2].x + 0.5f) * L.FEET_PER_KM;
                    }
                }
            }
        }
        /// <summary>
        /// Vehicle names map exactly to a PPT name through VehToPPT. The PPT list is then matched
        /// by case-insensitive substring, and the first hit supplies the range.
        /// </summary>
        public double GetSAMRng(string VehName)
        {
            string str = "";
            double samRng;
            if (Operators.CompareString(VehName, "", false) == 0)
            {
                samRng = 0.0;
            }
            else
            {
                int ub1 = VehToPPT.Length - 1;
                int index1 = 0;
                while (index1 <= ub1)
                {
                    if (Operators.CompareString(VehToPPT[index1].VehName, VehName, false) == 0)
                    {
                        str = VehToPPT[index1].PptName;
                        break;
                    }
                    ++index1;
                }
                int ub2 = PPT.Length - 1;
                double range = 0.0;
                int index2 = 0;
                while (index2 <= ub2 && !string.IsNullOrWhiteSpace(str))
                {
                    if (Strings.InStr(Strings.LCase(PPT[index2].Name), Strings.LCase(str)) != 0)
                    {
                        range = PPT[index2].Range;
                        break;
                    }
                    ++index2;
                }
                // A "Search" mapping with no range in the PPT list gets a fixed 151905.0. Any
                // other unmatched name gives 0.
                if (Operators.CompareString(str, "Search", false) == 0 & range == 0.0)
                    range = 151905.0;
                samRng = range;
            }
            return samRng;
        }
        /// <summary>
        /// Uses the same two-step lookup as GetSAMRng. A matching PPT entry returns its code
        /// directly.
        /// </summary>
        private string GetSAMCode(string VehName)
        {
            string str = "";
            string PPT_Name = "";
            int lastVeh = checked(VehToPPT.Length - 1);
            int index1 = 0;
            while (index1 <= lastVeh)
            {
                if (Operators.CompareString(VehToPPT[index1].VehName, VehName, false) == 0)
                {
                    PPT_Name = VehToPPT[index1].PptName;
                    break;
                }
                checked { ++index1; }
            }
            int lastPpt = checked(PPT.Length - 1);
            int index2 = 0;
            while (index2 <= lastPpt && !string.IsNullOrWhiteSpace(PPT_Name))
            {
                if (Strings.InStr(Strings.LCase(PPT[index2].Name), Strings.LCase(PPT_Name)) != 0)
                    return PPT[index2].Code;
                checked { ++index2; }
            }
            // An unmatched "Search" mapping gives "S". Every other unmatched name gives "".
            if (Operators.CompareString(PPT_Name, "Search", false) == 0 & Operators.CompareString(str, "", false) == 0)
                str = "S";
            return str;
        }

        /// <summary>
        /// Returns 0 when the vehicle class cannot be resolved. It returns 2 when the vehicle's
        /// type or subtype byte is 1, and 1 otherwise.
        /// </summary>
        public int UnitIsSamOrAaa(int CT)
        {
            bool byType = false;
            bool bySubType = false;
            int unitData = classTableEntries[CT].dataType;
            int vehicleCT = unitData >= 0 & unitData < UnitDataEntries.Length ? UnitDataEntries[unitData].VehicleType[0] : -1;
            int result;
            if (vehicleCT >= 0 & vehicleCT < classTableEntries.Length)
            {
                if (classTableEntries[vehicleCT].vuClassData.classInfo_[2] == (byte)1)
                {
                    byType = true;
                }
                else if (classTableEntries[vehicleCT].vuClassData.classInfo_[3] == (byte)1)
                {
                    bySubType = true;
                }
                result = !byType && !bySubType ? 1 : 2;
            }
            else
                result = 0;
            return result;
        }

        private void ReadFile(string mFile)
        {
            if (!File.Exists(mFile)) return;
            try
            {
                byte[] bytes = File.ReadAllBytes(mFile);

                // The first four bytes hold the offset of the embedded-file directory. The
                // directory starts with a uint32 entry count.
                DirectorOffset = BitConverter.ToUInt32(bytes, 0);
                // At most 12 entries are read, whatever count the file states.
                numEmbeddedFiles = Math.Min((int)BitConverter.ToUInt32(bytes, (int)DirectorOffset), 12);
                EmbeddedFileInfoTabel = new F4Structs.EmbeddedFileInfo[numEmbeddedFiles];

                // Each entry is a one-byte name length, the name, a uint32 offset and a uint32
                // size. The position moves 1 + len + 8 bytes per entry.
                int pos = (int)DirectorOffset + 4;
                for (int i = 0; i < numEmbeddedFiles; i++)
                {
                    // When the data ends early, the remaining table slots stay default.
                    if (pos >= bytes.Length) break;

                    int len = bytes[pos++];
                    string fileName = Encoding.Default.GetString(bytes, pos, len);
                    pos += len;

                    uint fileOffset = BitConverter.ToUInt32(bytes, pos);
                    pos += 4;

                    uint fileSize = BitConverter.ToUInt32(bytes, pos);
                    pos += 4;

                    EmbeddedFileInfoTabel[i] = new F4Structs.EmbeddedFileInfo
                    {
                        fileName = fileName,
                        Ext = Path.GetExtension(fileName),
                        FileOffset = fileOffset,
                        FileSizeBytes = fileSize
                    };
                }
            }
            catch (Exception)
            {
                // Any read or parse error is logged, and the fields set so far are left as they
                // are.
                WellaVo.WriteToVaLog("Unable to open file: " + mFile + " Error", "red");
            }
        }


        private void ReadFileOrg(string mFile)
        {
            if (File.Exists(mFile))
            {
                // The buffer covers the whole file, so the directory offset read from it indexes
                // the same bytes.
                byte[] array = new byte[checked((int)(unchecked(new FileInfo(mFile).Length - 1L) + 1L))];
                checked
                {
                    try
                    {
                        using (FileStream fileStream = new FileStream(mFile, FileMode.Open))
                        {
                            fileStream.Seek(0L, SeekOrigin.Begin);
                            fileStream.Read(array, 0, array.Length);
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                        // On a read error the user is told and nothing is parsed.
                        WpfMessageBox.Show("Unable to open file: " + mFile, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                        return;
                    }
                }
                this.DirectorOffset = BitConverter.ToUInt32(array, 0);
                checked
                {
                    // Uses the same directory layout and 12-entry cap as ReadFile.
                    this.numEmbeddedFiles = (int)BitConverter.ToUInt32(array, (int)this.DirectorOffset);
                    this.numEmbeddedFiles = Math.Min(this.numEmbeddedFiles, 12);
                    int pos = Convert.ToInt32(decimal.Add(new decimal(this.DirectorOffset), new decimal(4)));
                    Array.Resize<F4Structs.EmbeddedFileInfo>(ref this.EmbeddedFileInfoTabel, this.numEmbeddedFiles);
                    int lastFile = this.numEmbeddedFiles - 1;
                    for (int fileIndex = 0; fileIndex <= lastFile; fileIndex++)
                    {
                        if (pos < array.Length)
                        {
                            int nameLength = Buffer.GetByte(array, pos);
                            pos++;
                            this.EmbeddedFileInfoTabel[fileIndex].fileName = Encoding.Default.GetString(array, pos, nameLength);
                            this.EmbeddedFileInfoTabel[fileIndex].Ext = Path.GetExtension(this.EmbeddedFileInfoTabel[fileIndex].fileName);
                            pos += nameLength;
                            this.EmbeddedFileInfoTabel[fileIndex].FileOffset = BitConverter.ToUInt32(array, pos);
                            pos += 4;
                            this.EmbeddedFileInfoTabel[fileIndex].FileSizeBytes = BitConverter.ToUInt32(array, pos);
                            pos += 4;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by campaign id. Returns -1 when the id is absent or ObjData is empty.
        /// </summary>
        public int GetObjDataNr(int CampId)
        {
            int result = -1;
            checked
            {
                int last = this.ObjData.Length - 1;
                for (int index = 0; index <= last; index++)
                {
                    if (this.ObjData[index].CampId == CampId)
                    {
                        result = index;
                        break;
                    }
                }
                return result;
            }
        }
        public void LoadCampObjData()
        {
            string xmlFile = campaigndir + "\\CampObjData.XML";
            // Without the XML file, ObjData is emptied, so GetObjDataNr finds nothing.
            if (!File.Exists(xmlFile))
            {
                Array.Resize(ref this.ObjData, 0);
                return;
            }

            Array.Resize(ref this.ObjData, this.ObjectiveTable.Length);
            for (int i = 0; i < this.ObjectiveTable.Length; i++)
            {
                this.ObjData[i].CampId = this.ObjectiveTable[i].campId;
                // -1 marks a position or heading that the XML did not supply.
                this.ObjData[i].PositionX = -1.0;
                this.ObjData[i].PositionY = -1.0;
                this.ObjData[i].PositionZ = -1.0f;
                this.ObjData[i].Heading = -1.0f;
            }

            using (XmlReader r = XmlReader.Create(xmlFile))
            {
                // Stays set after a CampObj start, so the child elements that follow write into
                // that objective. An unknown id leaves it at -1 and those children are ignored.
                int targetIdx = -1; // index of the current <CampObj>

                while (r.Read())
                {
                    if (r.IsStartElement() && Operators.CompareString(r.Name, "CampObj", false) == 0)
                    {
                        int campId = Conversions.ToInteger(r["CampId"]);

                        targetIdx = GetObjDataNr(campId);

                        if (targetIdx >= 0 & targetIdx < this.ObjData.Length)
                            this.ObjData[targetIdx].CampId = campId;
                    }

                    if (r.NodeType == XmlNodeType.Element)
                    {
                        string name = r.Name;

                        // Steps onto the element's text node. Values containing a newline are
                        // whitespace between child elements, so they are treated as empty.
                        r.Read();
                        string val = !string.IsNullOrEmpty(r.Value) && !r.Value.Contains("\n") ? r.Value : "";

                        bool inRange = targetIdx >= 0 & targetIdx < this.ObjData.Length;

                        if (Operators.CompareString(name, "Heading", false) == 0 && Versioned.IsNumeric(val) && inRange)
                            this.ObjData[targetIdx].Heading = Conversions.ToSingle(val);

                        // The file's X is stored as PositionY and its Y as PositionX.
                        if (Operators.CompareString(name, "PositionX", false) == 0 && Versioned.IsNumeric(val) && inRange)
                            this.ObjData[targetIdx].PositionY = Conversions.ToDouble(val);

                        if (Operators.CompareString(name, "PositionY", false) == 0 && Versioned.IsNumeric(val) && inRange)
                            this.ObjData[targetIdx].PositionX = Conversions.ToDouble(val);

                        if (Operators.CompareString(name, "PositionZ", false) == 0 && Versioned.IsNumeric(val) && inRange)
                            this.ObjData[targetIdx].PositionZ = Conversions.ToSingle(val);
                    }
                }
            }
        }

        public void LoadCampObjDataXml()
        {
            string xmlFile = campaigndir + "\\CampObjData.XML";
            if (!File.Exists(xmlFile))
            {
                Array.Resize(ref this.ObjData, 0);
                return;
            }

            // Every objective is first seeded from the campaign's own simulation position and
            // heading. The XML then only overrides them.
            Array.Resize(ref this.ObjData, this.ObjectiveTable.Length);

            for (int i = 0; i < this.ObjectiveTable.Length; i++)
            {
                this.ObjData[i].CampId = this.ObjectiveTable[i].campId;
                this.ObjData[i].CampName = new string(this.ObjectiveTable[i].CampName);
                this.ObjData[i].PositionX = ObjectiveTable[i].simPostion.x;
                this.ObjData[i].PositionY = ObjectiveTable[i].simPostion.y;
                this.ObjData[i].PositionZ = (float)ObjectiveTable[i].simPostion.z;
                this.ObjData[i].Heading = ObjectiveTable[i].simHeaing;

                int classIndex = checked(ObjectiveTable[i].entityType - 100);
                // OcdIndex is only seeded when the class index is above 0 and inside the class
                // table, and its data type is less than the ObjectDataEntries length.
                if (classIndex > 0 & classIndex < classTableEntries.Length)
                {
                    int dtype = classTableEntries[classIndex].dataType;
                    if (dtype < ObjectDataEntries.Length)
                        this.ObjData[i].OcdIndex = dtype;
                }
            }

            // Parse errors are ignored. Values read before the error stay applied, and the rest
            // keep their seeded values.
            try
            {
                using (XmlReader r = XmlReader.Create(xmlFile))
                {
                    int targetIdx = -1;

                    while (r.Read())
                    {
                        // start of a CampObj element
                        if (r.IsStartElement() && Operators.CompareString(r.Name, "CampObj", false) == 0)
                        {
                            int campId = Conversions.ToInteger(r["CampId"]);

                            targetIdx = GetObjDataNr(campId);

                            if (targetIdx >= 0 & targetIdx < this.ObjData.Length)
                                this.ObjData[targetIdx].CampId = campId;
                        }

                        if (r.NodeType == XmlNodeType.Element)
                        {
                            string name = r.Name;

                            r.Read(); // move to text
                            string val = !string.IsNullOrEmpty(r.Value) && !r.Value.Contains("\n") ? r.Value : "";

                            bool inRange = targetIdx >= 0 & targetIdx < this.ObjData.Length;

                            if (Operators.CompareString(name, "CampName", false) == 0 && inRange)
                                this.ObjData[targetIdx].CampName = val;

                            if (Operators.CompareString(name, "OcdIndex", false) == 0 && Versioned.IsNumeric(val) && inRange)
                                this.ObjData[targetIdx].OcdIndex = Conversions.ToInteger(val);

                            // A value of -1 in the file means "not set", so the seeded value is
                            // kept.
                            if (Operators.CompareString(name, "Heading", false) == 0 && Versioned.IsNumeric(val) && inRange && Conversions.ToDouble(val) != -1.0)
                                this.ObjData[targetIdx].Heading = Conversions.ToSingle(val);

                            // PositionX in the file maps to PositionY and vice versa
                            if (Operators.CompareString(name, "PositionX", false) == 0 && Versioned.IsNumeric(val) && inRange && Conversions.ToDouble(val) != -1.0)
                                this.ObjData[targetIdx].PositionY = Conversions.ToDouble(val);

                            if (Operators.CompareString(name, "PositionY", false) == 0 && Versioned.IsNumeric(val) && inRange && Conversions.ToDouble(val) != -1.0)
                                this.ObjData[targetIdx].PositionX = Conversions.ToDouble(val);

                            if (Operators.CompareString(name, "PositionZ", false) == 0 && Versioned.IsNumeric(val) && inRange && Conversions.ToDouble(val) != -1.0)
                                this.ObjData[targetIdx].PositionZ = Conversions.ToSingle(val);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
