using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BridaVex.BmsFile.BMSUtils.Resources;
using BridaVex.BmsFile.BMSUtils.Terrain;
using BridaVex.Forms.WPF;
using BridaVex.setup;
using BridaVex.sharedMem;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using BridaVex.BmsDb;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Represents the parsed BMS campaign file (CAM).
    /// </summary>
    public partial class MyCamp
    {
        public void SAMsNewX()
        {
            // Returns before the reset below, so the tables and counters from an earlier call keep
            // their values when there are no battalions.
            if (BattalionNR == 0)
            {
                return;
                // No battalions - Nothing to evaluate
            }

            // Results collect in locals and replace the fields only at the end.
            var tempCAM_PPT = new List<Camp_PPT>();
            var tempCheatPptNoSpot = new List<Camp_PPT>();
            var tempCheatPptOnMove = new List<Camp_PPT>();
            var tempCheatPptInActive = new List<Camp_PPT>();
            var tempSamNoRadar = new List<Camp_PPT>();
            var tempSamOwnSide = new List<Camp_PPT>();
            nmbOfPPT = 0;
            nmbOfCheatPPTNoSpot = 0;
            nmbOfCheatPPTOnMove = 0;
            nmbOfCheatPPTInActive = 0;
            nmbOfSamNoRadar = 0;
            nmbOfSamOwnSide = 0;
            // Every flag is true, so all listed types pass. Setting one to false drops that type
            // from the radar-alive tables.
            bool blnSA_2 = true;
            bool blnSA_3 = true;
            bool blnSA_4 = true;
            bool blnSA_5 = true;
            bool blnSA_6 = true;
            bool blnSA_8 = true;
            bool blnSA_10 = true;
            bool blnSA_11 = true;
            bool blnSA_12 = true;
            bool blnSA_13 = true;
            bool blnSA_15 = true;
            bool blnSA_17 = true;
            bool blnSA_19 = true;
            bool blnChaparal = true;
            bool blnCrotale = true;
            bool blnRoland = true;
            bool blnSkyguard = true;
            bool blnNike = true;
            bool blnHawk = true;
            bool blnPatriot = true;


            var selectedSams = new Dictionary<string, bool>
                { { "SA-2", blnSA_2 }, { "SA-3", blnSA_3 },
                    { "SA-4", blnSA_4 }, { "SA-5", blnSA_5 },
                    { "SA-6", blnSA_6 }, { "SA-8", blnSA_8 },
                    { "SA-10", blnSA_10 }, { "SA-11", blnSA_11 },
                    { "SA-12", blnSA_12 }, { "SA-13", blnSA_13 },
                    { "SA-15", blnSA_15 }, { "SA-17", blnSA_17 },
                    { "Chapparal", blnChaparal }, { "Crotale", blnCrotale },
                    { "Roland", blnRoland }, { "Skyguard", blnSkyguard },
                    { "Nike", blnNike }, { "Hawk", blnHawk },
                    { "Patriot", blnPatriot } };
            // SA-19 / 2S6 are SHORAD and are handled apart from the list above.
            var alwaysRelevantShorads = new[] { "SA-19", "2S6" };
            for (int I = 0; I < tblSamIntel.Length; I++)
            {
                Camp_PPT o = tblSamIntel[I];
                bool blnOwnSide = CheckOwnSide(o.Owner);
                string type = o.Type;
                if (!blnOwnSide)
                {
                    // ... non-own-side ...
                    if (!o.Active)
                    {
                        // The inactive, radar, moving and mobile tests are independent, so one
                        // enemy site can be copied into several lists. These copies keep only
                        // position, range and code.
                        Camp_PPT Rwr = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code
                        };
                        tempCheatPptInActive.Add(Rwr);
                    }

                    if (o.RadarAlive)
                    {
                        Camp_PPT radarAlive = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code
                        };
                        // Every enemy site with a live radar is added here, spotted or not.
                        tempCheatPptNoSpot.Add(radarAlive);
                    }

                    if (o.Moving)
                    {
                        Camp_PPT mov = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code
                        };
                        tempCheatPptOnMove.Add(mov);
                    }

                    // Spotted mobile launchers whose radar is down. The name comes from
                    // GetSAMName(o.Code), not from the campaign entry.
                    if (o.Spotted && IsMobileSAM(type) && !o.RadarAlive)
                    {
                        Camp_PPT mspot = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code,
                            Name = GetSAMName(o.Code)
                        };
                        string mTxt = clsCoordinates.FeetToCoordsBoth(mspot.FalconY, mspot.FalconX);
                        mspot.North = clsCoordinates.GetNorthDeg(mTxt);
                        mspot.East = clsCoordinates.GetEastDeg(mTxt);
                        tempSamNoRadar.Add(mspot);
                    }

                    foreach (KeyValuePair<string, bool> kv in selectedSams)
                    {
                        // The type must equal a key exactly, case included. Keys are distinct, so
                        // this loop adds a site at most once.
                        if (kv.Value && type == kv.Key && o.RadarAlive)
                        {
                            Camp_PPT camp = new()
                            {
                                FalconX = o.FalconX,
                                FalconY = o.FalconY,
                                FalconZ = o.FalconZ,
                                FalconRNG = o.FalconRNG,
                                Code = o.Code,
                                Name = o.Name,
                                NameId = o.NameId
                            };
                            {
                                // Y is passed before X, as in every conversion here. Swapping them
                                // would transpose North and East.
                                string xTxt = clsCoordinates.FeetToCoordsBoth(camp.FalconY, camp.FalconX);
                                camp.North = clsCoordinates.GetNorthDeg(xTxt);
                                camp.East = clsCoordinates.GetEastDeg(xTxt);
                            }
                            // Spotted sites go to tblAF_PPT. An enemy site not yet spotted is
                            // filed in the own-side list, so that list holds both sides.
                            if (o.Spotted)
                                tempCAM_PPT.Add(camp);
                            else
                                tempSamOwnSide.Add(camp);
                        }
                    }
                    // Same code path as the loop above, just for SHORAD.
                    if (blnSA_19 && Array.IndexOf(alwaysRelevantShorads, type) >= 0 && o.RadarAlive)
                    {
                        Camp_PPT camp = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code,
                            Name = o.Name,
                            NameId = o.NameId
                        };
                        {
                            string xTxt = clsCoordinates.FeetToCoordsBoth(camp.FalconY, camp.FalconX);
                            camp.North = clsCoordinates.GetNorthDeg(xTxt);
                            camp.East = clsCoordinates.GetEastDeg(xTxt);
                        }
                        if (o.Spotted) tempCAM_PPT.Add(camp); else tempSamOwnSide.Add(camp);
                    }
                }
                else
                {
                    // ... own side ...
                    foreach (KeyValuePair<string, bool> kv in selectedSams)
                    {
                        if (kv.Value && type == kv.Key && o.RadarAlive)
                        {
                            Camp_PPT camp = new()
                            {
                                FalconX = o.FalconX,
                                FalconY = o.FalconY,
                                FalconZ = o.FalconZ,
                                FalconRNG = o.FalconRNG,
                                Code = o.Code,
                                Name = o.Name,
                                NameId = o.NameId
                            };
                            {
                                string xTxt = clsCoordinates.FeetToCoordsBoth(camp.FalconY, camp.FalconX);
                                camp.North = clsCoordinates.GetNorthDeg(xTxt);
                                camp.East = clsCoordinates.GetEastDeg(xTxt);
                            }
                            tempSamOwnSide.Add(camp);
                        }
                    }
                    // SA-19 and 2S6 both depend on the SA-19 flag. Neither is a dictionary key, so
                    // the loop above never adds them as well.
                    if (blnSA_19 && Array.IndexOf(alwaysRelevantShorads, type) >= 0 && o.RadarAlive)
                    {
                        Camp_PPT camp = new()
                        {
                            FalconX = o.FalconX,
                            FalconY = o.FalconY,
                            FalconZ = o.FalconZ,
                            FalconRNG = o.FalconRNG,
                            Code = o.Code,
                            Name = o.Name,
                            NameId = o.NameId
                        };
                        {
                            string xTxt = clsCoordinates.FeetToCoordsBoth(camp.FalconY, camp.FalconX);
                            camp.North = clsCoordinates.GetNorthDeg(xTxt);
                            camp.East = clsCoordinates.GetEastDeg(xTxt);
                        }
                        tempSamOwnSide.Add(camp);
                    }
                }
            }

            // Write back
            tblAF_PPT = tempCAM_PPT.ToArray();
            tblCheat_PptNoSpot = tempCheatPptNoSpot.ToArray();
            tblCheat_PptOnMove = tempCheatPptOnMove.ToArray();
            tblCheat_PptInActive = tempCheatPptInActive.ToArray();
            tblSamNoRadar = tempSamNoRadar.ToArray();
            tblSamOwnSide = tempSamOwnSide.ToArray();

            // Update the counters
            nmbOfPPT = tempCAM_PPT.Count;
            nmbOfCheatPPTNoSpot = tempCheatPptNoSpot.Count;
            // ToArray().Length equals Count, so each counter matches the length of its table.
            nmbOfCheatPPTOnMove = tempCheatPptOnMove.ToArray().Length;
            nmbOfCheatPPTInActive = tempCheatPptInActive.ToArray().Length;
            nmbOfSamNoRadar = tempSamNoRadar.Count;
            nmbOfSamOwnSide = tempSamOwnSide.Count;
        }

        public void BuildObjectiveIndex()
        {
            // The index is replaced even when ObjectiveTable is null. GetObjNr then finds a
            // non-null empty index and returns -1 without rebuilding it. Nothing refreshes it on
            // its own, so call this again after ObjectiveTable is replaced.
            _objectiveIndex = new Dictionary<ObjectiveKey, int>();
            if (ObjectiveTable == null) return;

            // First-come wins, like the old behavior (a linear scan took the FIRST match),
            // but computed once instead of per call.
            for (int i = 0; i < ObjectiveTable.Length; i++)
            {
                var id = ObjectiveTable[i].id;                 // F4Structs.VU_ID
                // An ID matches only when both num_ and creator_ agree.
                var key = new ObjectiveKey(id.num_, id.creator_);
                if (!_objectiveIndex.ContainsKey(key))
                {
                    _objectiveIndex.Add(key, i);
                }
            }
        }

        /// <summary>
        /// Reads the config on every access and returns a new array. The constructor caches the
        /// same types once in a case-insensitive set.
        /// </summary>
        public string[] RequiredBattalionType =>
            ConfigFile.GetSelectedGroundThreatTypes().ToArray();
        public Briefing_WDP.Package_WDP[] Packages = new Briefing_WDP.Package_WDP[6];
        public List<Briefing_WDP.Support> SupportElements = new List<Briefing_WDP.Support>();
        public F4Structs.Flightplan[] FlightPlan = new F4Structs.Flightplan[25];
        public Briefing_WDP.Airport_WDP[] tblApt = new Briefing_WDP.Airport_WDP[4];
        private int AltnFuel = 1000;
        public int MAXUSERSHIFT = 6;
        public bool blnVersion = true;
        public bool blnKmSm = false;
        public bool blnAtis = true;
        private int MaxJstarRange = 200;
        private readonly Dictionary<string, (string code, bool isBoom)> TankerRefuelCache = new();
        public int maxFileVer = 108;
        public int Build = 23081;
        public bool blnFalconFound = true;
        public List<string> arrTdf = new List<string>();
        public bool IsAF = false;
        private bool blnReadFromXml = true;
        public TerrainDB terrainDB = new TerrainDB();
        private readonly clsStringHelper SH = new clsStringHelper();


        public F4Structs.Callsigns[] CallsignTable = new F4Structs.Callsigns[1];
        private TeamAirDef[] AirDefList = new TeamAirDef[1];
        public F4ResourceBundleReader PatchresourceBundleReader = new F4ResourceBundleReader();
        public Patch[] PatchList = new Patch[1];
        public F4Structs.CampaignClassDataType[] CampaignTable = new F4Structs.CampaignClassDataType[1];
        public Objective[] ObjectiveTable = new Objective[1];
        public ObjectiveDeltas[] ObjectiveDeltaTable = new ObjectiveDeltas[1];
        public CampLib L = new CampLib();
        public Theaters[] arrTheaters = new Theaters[1];
        public VehToPptIni[] VehToPPT = new VehToPptIni[1];
        public F4Structs.Falcon4EntityClassType[] classTableEntries = new F4Structs.Falcon4EntityClassType[1];
        private readonly F4Structs.OffMapAb[] OffMapAbList = new F4Structs.OffMapAb[0];
        public Stations[] StationIls = new Stations[0];
        public List<F4Structs.TeUnits> TeUnits = new List<F4Structs.TeUnits>();
        public string CallSign = "";
        public MyUnit MyUnit = null;
        public bool isGenBriefing = false;
        public Dictionary<int, Bitmap> _mapCache = new Dictionary<int, Bitmap>();

        /// <summary>
        /// Player callsign, position and install folder are read first. The map area is built
        /// before clsCoordinates, which takes it as input. OpenFile runs last.
        /// </summary>
        public MyCamp(string fName, int minorPart)
        {
            P = new clsPhyconst(); // Physik Const - sometime needed

            // Cache the configured ground-threat types once.
            RequiredBattalionTypes = new HashSet<string>(
                ConfigFile.GetSelectedGroundThreatTypes(), StringComparer.OrdinalIgnoreCase);

            // Callsign and slot of the player
            CallSignInfo callSignInfoStruct = (CallSignInfo)SharedMem.GetReadings("callSignInfo");

            CallSign = callSignInfoStruct.PlayerCallsign;
            PlayerSlot = callSignInfoStruct.PlayerSlot;

            // CamFile keeps the file name without folder or extension: a fName of
            // c:\saves\save1.cam gives save1.
            MinorPart = minorPart;
            // This path is under WOW6432Node, the 32-bit registry view on 64-bit Windows.
            // Registry.GetValue returns the default folder only when the key exists without
            // baseDir, and returns null when the key itself is missing.
            string bmsOptionsKey =
                "HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Benchmark Sims\\Falcon BMS " + setup.Globals.BmsVersion;

            // get the position of my unit in the campaign
            var ownCoordinates = SharedMem.GetOwnCoordinates();
            _ownLat = ownCoordinates.Item1;
            _ownLong = ownCoordinates.Item2;
            // double.Parse uses the current culture and throws on text it cannot read.
            _ownX = double.Parse((string)SharedMem.GetReadings("x"));
            _ownY = double.Parse((string)SharedMem.GetReadings("y"));

            // Get the directory of Falcon BMS from registry
            strFalconDir = (string)Registry.GetValue(bmsOptionsKey, "baseDir", null) ?? @"c:\Program Files\Falcon BMS " + setup.Globals.BmsVersion;

            // area of the Falcon map
            falconMapArea = new FalconArea(FALCON_ORIGIN_LAT, FALCON_ORIGIN_LONG, CampW, CampH);

            // register coord transformation model
            clsCoordinates = new clsCoordinates(falconMapArea);

            // CAM file name
            CamFile = Path.GetFileNameWithoutExtension(fName);

            // ///////////////////////////
            // Open it all
            // ///////////////////////////
            OpenFile(fName);
        }

        public int GetTeamNrByName(string tName)
        {
            int getTeamNrByNameRet;
            if (Information.IsNothing(TeamTable))
            {
                getTeamNrByNameRet = -1;
            }
            else
            {
                int teamNr = -1;
                int lastIdx = checked(TeamTable.Length - 1);
                for (int i = 0; i <= lastIdx; i = checked(i + 1))
                {
                    // There is no break, so the last team whose fixed name matches wins. The
                    // result is that team's who value, not its index. A null tName throws.
                    if (tName.Equals(L.FixName(TeamTable[i].name), StringComparison.OrdinalIgnoreCase))
                    {
                        teamNr = TeamTable[i].who;
                    }
                }
                getTeamNrByNameRet = teamNr;
            }
            return getTeamNrByNameRet;
        }

        public int GetTeamNr(int Nr)
        {
            int getTeamNrRet;
            if (Information.IsNothing(TeamTable))
            {
                getTeamNrRet = -1;
            }
            else
            {
                int teamNr = -1;
                int lastIdx = checked(TeamTable.Length - 1);
                for (int i = 0; i <= lastIdx; i = checked(i + 1))
                {
                    // Returns the table index of the last entry whose who equals Nr, the reverse
                    // of GetTeamNrByName. Returns -1 when none match.
                    if (Nr == TeamTable[i].who)
                    {
                        teamNr = i;
                    }
                }
                getTeamNrRet = teamNr;
            }
            return getTeamNrRet;
        }

        public string GetUnitVehName(int UnitNr)
        {
            string getUnitVehNameRet;
            // Only the upper bound is checked, so a negative UnitNr throws. Failures come back as
            // text, so the caller gets a string either way.
            if (UnitNr >= UnitDataEntries.Length)
            {
                string text = "Error UnitNr to high";
                getUnitVehNameRet = text;
            }
            else
            {
                // The unit data's first vehicle type gives a class entry. That entry's dataType
                // indexes the vehicle data that holds the name.
                int vehIndex = UnitDataEntries[UnitNr].VehicleType[0];
                int vehClassDataIdx = classTableEntries[vehIndex].dataType;
                string text2;
                if (vehClassDataIdx >= 0 & vehClassDataIdx < VehicleDataEntries.Length)
                {
                    text2 = L.FixName(new string(VehicleDataEntries[vehClassDataIdx].Name));
                }
                else
                {
                    text2 = "Error Bad Name";
                }
                getUnitVehNameRet = text2;
            }
            return getUnitVehNameRet;
        }

        public int GetSquadFlights(uint Num, uint Creator)
        {
            int squadFlights = 0;
            int lastIdx = checked(FlightTable.Length - 1);
            for (int i = 0; i <= lastIdx; i = checked(i + 1))
            {
                // Counts flights whose squadron ID matches on both num_ and creator_. The count is
                // 0 when none match.
                if (FlightTable[i].squadron.num_ == Num && FlightTable[i].squadron.creator_ == Creator)
                {
                    squadFlights = checked(squadFlights + 1);
                }
            }
            return squadFlights;
        }

        public string GetOwner(int Owner)
        {
            string text = "";
            // Owner is used directly as a table index. Values past the end give "", and a negative
            // value throws.
            if (Owner < TeamTable.Length)
            {
                text = TeamTable[Owner].name;
            }
            return text;
        }

        public int GetOwnerNr(string Country)
        {
            int ownerNr = -1;
            int lastIdx = checked(TeamTable.Length - 1);
            for (int i = 0; i <= lastIdx; i = checked(i + 1))
            {
                // Stops at the first match and compares the raw name case-sensitively, unlike
                // GetTeamNrByName. VB string comparison treats null and "" as equal. TeamTable
                // must not be null here.
                if (Operators.CompareString(TeamTable[i].name, Country, false) == 0)
                {
                    ownerNr = i;
                    break;
                }
            }
            return ownerNr;
        }
        public int GetObjNr(F4Structs.VU_ID ID)
        {
            // Built lazily on the first lookup. Duplicate IDs keep their first index, the same
            // result as GetObjNrOld's linear scan.
            if (_objectiveIndex == null) BuildObjectiveIndex();
            int idx;
            if (_objectiveIndex.TryGetValue(new ObjectiveKey(ID.num_, ID.creator_), out idx))
            {
                return idx;
            }
            return -1;
        }

        public int GetObjNrOld(F4Structs.VU_ID ID)
        {
            int objNr = -1;
            int result;
            if (Information.IsNothing(ObjectiveTable))
            {
                result = objNr;
            }
            else
            {
                try
                {
                    int lastIdx = ObjectiveTable.Length - 1;
                    int i = 0;
                    while (i <= lastIdx)
                    {
                        if (ObjectiveTable[i].id.num_ == ID.num_ && ObjectiveTable[i].id.creator_ == ID.creator_)
                        {
                            objNr = i;
                            break;
                        }

                        i = checked(i + 1);
                    }
                }
                catch (Exception)
                {
                    // On any exception the user sees a message box and the lookup returns -1.
                    WpfMessageBox.Show("Little oeps in Objectives: GetObjNr", "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand, 0, 0);
                    objNr = -1;
                }
                result = objNr;
            }

            // makes sure the objective index is built
            GetObjNr(ID);

            // The scan result is returned. The GetObjNr call above is made only to build the
            // index.
            return result;
        }

        public bool IsCarrierUnit(int uNr)
        {
            bool varIsCarrierUnit;
            if (uNr >= 0 & uNr < UnitTable.Length)
            {
                // Unit entity types sit 100 above their class table index: entityType 150 reads
                // classTableEntries[50].
                int classIdx = checked(UnitTable[uNr].entityType - 100);
                // A carrier unit has classInfo_ bytes 0, 2 and 3 equal to 4, 1 and 3. Indices
                // outside the class table give false.
                varIsCarrierUnit = !(classIdx < 0 | classIdx > checked(classTableEntries.Length - 1)) && classTableEntries[classIdx].vuClassData.classInfo_[0] == 4 && classTableEntries[classIdx].vuClassData.classInfo_[2] == 1 && classTableEntries[classIdx].vuClassData.classInfo_[3] == 3;
            }
            else
            {
                varIsCarrierUnit = false;
            }
            return varIsCarrierUnit;
        }

        public string GetCarrierType(int Nr)
        {
            string text = "";
            if (Nr >= 0 & Nr < UnitTable.Length)
            {
                // Walks unit → class → unit data → first vehicle type → class → vehicle data. Any
                // index out of range leaves the result empty.
                int classIdx = checked(UnitTable[Nr].entityType - 100);
                if (classIdx >= 0 & classIdx < classTableEntries.Length)
                {
                    int vuClassDataIdx = classTableEntries[classIdx].dataType;
                    if (vuClassDataIdx >= 0 & vuClassDataIdx < UnitDataEntries.Length)
                    {
                        int vehClassIdx = UnitDataEntries[vuClassDataIdx].VehicleType[0];
                        if (vehClassIdx >= 0 & vehClassIdx < classTableEntries.Length)
                        {
                            int vehIdx = classTableEntries[vehClassIdx].dataType;
                            if (vehIdx >= 0 & vehIdx < VehicleDataEntries.Length)
                            {
                                text = L.FixName(new string(VehicleDataEntries[vehIdx].Name));
                            }
                        }
                    }
                }
            }
            else
            {
                text = "";
            }
            return text;
        }

        public string GetObjName(F4Structs.VU_ID ID)
        {
            string objNameRet = "";
            int objNr = GetObjNr(ID);
            string result;
            // A zero num_ yields "". GetObjNr has already run, so the index exists either way.
            if (ID.num_ == 0)
            {
                result = objNameRet;
            }
            else if (objNr == -1)
            {
                // IDs that are not objectives default to "Nowhere". The exception is an ID that
                // resolves to a unit whose vehicle's HighAlt class passes the carrier test.
                result = "Nowhere";
                int unitNr = GetUnitNrinUnitTable(ID);
                if (unitNr != -1)
                {
                    int classIdx = checked(UnitTable[unitNr].entityType - 100);
                    int vuClassIdx = classTableEntries[classIdx].dataType;
                    int vehIdx = -1;
                    if (vuClassIdx >= 0 & vuClassIdx < UnitDataEntries.Length)
                    {
                        vehIdx = UnitDataEntries[vuClassIdx].VehicleType[0];
                    }
                    if (vehIdx >= 0 & vehIdx < classTableEntries.Length)
                    {
                        int vehClassIdx = classTableEntries[vehIdx].dataType;
                        if (vehClassIdx >= 0 & vehClassIdx < VehicleDataEntries.Length)
                        {
                            int highAlt = VehicleDataEntries[vehClassIdx].HighAlt;
                            // HighAlt is used as a class table index here. classInfo_[4] == 7 is
                            // the same test as IsCarrierObjective.
                            if (highAlt >= 0 & highAlt < classTableEntries.Length && classTableEntries[highAlt].vuClassData.classInfo_[4] == 7)
                            {
                                result = GetCarrierType(unitNr);
                            }
                        }
                    }
                }
            }
            else if (ObjectiveTable[objNr].nameId == -1)
            {
                // An objective without a name id reads as "Nowhere" on every lookup.
                result = "Nowhere";
            }
            else
            {
                if (ObjectiveTable[objNr].nameId <= checked(ObjectsText.Length - 1))
                {
                    objNameRet = ObjectsText[(int)ObjectiveTable[objNr].nameId];
                }
                else
                {
                    objNameRet = "";
                }
                result = objNameRet;
            }
            return result;
        }

        public int GetCarrierObjNr(F4Structs.VU_ID Id)
        {
            int em = -1;
            int result;
            if (Id.num_ == 0)
            {
                result = em;
            }
            else
            {
                int unitNr = GetUnitNrinUnitTable(Id);
                if (unitNr == -1)
                {
                    result = em;
                }
                else if (!IsCarrierUnit(unitNr))
                {
                    result = em;
                }
                else
                {
                    int classIdx = checked(UnitTable[unitNr].entityType - 100);
                    if (classIdx < 0 | classIdx > classTableEntries.Length)
                    {
                        result = em;
                    }
                    else
                    {
                        int vuClassIdx = classTableEntries[classIdx].dataType;
                        int vehClassIdx = UnitDataEntries[vuClassIdx].VehicleType[0];
                        if (vehClassIdx >= 0 & vehClassIdx < classTableEntries.Length)
                        {
                            vuClassIdx = classTableEntries[vehClassIdx].dataType;
                            if (vuClassIdx >= 0 & vuClassIdx < VehicleDataEntries.Length)
                            {
                                int highAlt = VehicleDataEntries[vuClassIdx].HighAlt;
                                int lastIdx = checked(ObjectiveTable.Length - 1);
                                for (int i = 0; i <= lastIdx; i = checked(i + 1))
                                {
                                    // Undoes the offset of 100: a HighAlt of 37 matches an
                                    // objective whose entityType is 137. The first such objective
                                    // wins.
                                    if (ObjectiveTable[i].entityType == checked(highAlt + 100))
                                    {
                                        em = i;
                                        break;
                                    }
                                }
                            }
                        }
                        result = em;
                    }
                }
            }
            return result;
        }

        public bool IsCarrierObjective(int oNr)
        {
            bool varIsCarrierObjective;
            if (oNr >= 0 & oNr < ObjectiveTable.Length)
            {
                int classIdx = checked(ObjectiveTable[oNr].entityType - 100);
                varIsCarrierObjective = !(classIdx < 0 | classIdx > checked(classTableEntries.Length - 1)) && classTableEntries[classIdx].vuClassData.classInfo_[4] == 7;
            }
            else
            {
                varIsCarrierObjective = false;
            }
            return varIsCarrierObjective;
        }

        public int GetCarrierNr(int CT)
        {
            int carrierNrRet = -1;
            int lastIdx = checked(UnitDataEntries.Length - 1);
            for (int i = 0; i <= lastIdx; i = checked(i + 1))
            {
                // The outer loop has no break. When several unit data entries share the HighAlt,
                // the unit found for the last one is returned.
                int vuClassIdx = UnitDataEntries[i].VehicleType[0];
                if (vuClassIdx >= 0 & vuClassIdx < classTableEntries.Length)
                {
                    int vuClassDataIdx = classTableEntries[vuClassIdx].dataType;
                    if (vuClassDataIdx >= 0 & vuClassDataIdx < VehicleDataEntries.Length)
                    {
                        int highAlt = VehicleDataEntries[vuClassDataIdx].HighAlt;
                        if (CT == highAlt)
                        {
                            int limit2 = checked(UnitTable.Length - 1);
                            int j = 0;
                            for (int i2 = j; i2 <= limit2; i2 = checked(i2 + 1))
                            {
                                // The unit's class index must equal the unit data's Index
                                // truncated to 16 bits.
                                if (checked(UnitTable[i2].entityType - 100) ==
                                    (ushort)UnitDataEntries[i].Index)
                                {
                                    carrierNrRet = i2;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return carrierNrRet;
        }

        public string GetAirbaseName(F4Structs.VU_ID AB_ID)
        {
            string text = "";
            int objNr = GetObjNr(AB_ID);
            if (objNr == -1)
            {
                // An ID that is not an objective may be a carrier unit. Its objective is found
                // through the vehicle's HighAlt.
                objNr = GetCarrierObjNr(AB_ID);
            }
            string result;
            if (objNr == -1)
            {
                text = "";
            }
            else if (IsCarrierObjective(objNr))
            {
                int vtIdx = checked(ObjectiveTable[objNr].entityType - 100);
                if (vtIdx > classTableEntries.Length)
                {
                    result = "";
                    return result;
                }
                // The objective's class index is matched against a vehicle's HighAlt.
                // GetCarrierObjNr follows the same link in reverse, with HighAlt + 100.
                int carrierNr = GetCarrierNr(vtIdx);
                if (carrierNr != -1)
                {
                    text = GetCarrierType(carrierNr);
                }
                else
                {
                    text = "Carrier not found";
                }
            }
            else if (IsTaskforceHeli(AB_ID))
            {
                int fNr = GetTaskForceNr(AB_ID);
                if (fNr != -1)
                {
                    // The task force name is its numeric name_id followed by the text from
                    // L.GetNumExt.
                    string fName = Conversions.ToString(TaskForceTable[fNr].name_id) + L.GetNumExt(TaskForceTable[fNr].name_id);
                    int typ = TaskForceTable[fNr].entityType - 100;
                    // Type index 0 is rejected along with values past the table, and the name then
                    // stays "".
                    if (typ > 0 & typ < classTableEntries.Length)
                    {
                        text = fName + " " + L.FixName(new string(UnitDataEntries[(int)classTableEntries[typ].dataType].Name));
                    }
                }
            }
            else
            {
                // Plain objectives fall through to GetObjTName.
                text = GetObjTName(AB_ID);
            }
            result = text;
            return result;
        }
    }
}
