using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using BridaVex.BmsFile.BMSUtils.Resources;
using static Microsoft.VisualBasic.CompilerServices.LateBinding;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;
using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.setup;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.BmsDb;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
{
    public int TankerNR;
    public Tanker[] tblTankerTrack;
    public Tanker[] tblAwacsTrack;
    public Tanker[] tblJSTARTrack;
    public int SelFlightNr;
    public int TeamNr;
    public int SelSquadNr;
    public clsPhyconst P;
    public int SelFlightArrStpt;
    public int FirstTanker;
    public int SecondTanker;
    public int SelPackageNr;
    public int SelPackage;
    public string SelPackageName;
    public int SelFltInPack;
    public F4Structs.LoadoutStruct[] m_Loadout;
    public int m_NrOfAc;
    public F4Structs.WeaponClassDataType[] m_WeaponDataEntries;
    public F4Structs.BMSRacks m_BmsRackDataTable;
    public AC[] Aircraft;
    public int JstarNR;
    public int AwacsNR;
    public DatabaseStructs.Airport[] AirportTable;
    private double dblCS;
    public int numAirports;
    public int intSelApt;
    public int numCountries;
    public string AptName;
    private string ArrILS1;
    private string ArrILS2;
    private string ArrILS3;
    private string ArrILS4;
    private string AltnILS1;
    private string AltnILS2;
    private string AltnILS3;
    private string AltnILS4;
    public int SelFlightAltnStpt;
    public Camp_Radio CampRadio;
        public F4Structs.Weather[] tblWeather;
        public F4Structs.WeatherBasic BasicWeather;
        public string WeatherFile;
        public F4Structs.CellState[] CellState;
        public uint[] ReconLossTime;
        public Camp_PPT[] tblCampPPT;
        public Camp_PPT[] tblMissionPPT;
        public int nmbOfPPT;
        public int nmbOfCheatPPTNoSpot;
        public int nmbOfCheatPPTOnMove;
        public int nmbOfCheatPPTInActive;
        public int nmbOfSamNoRadar;
        public int nmbOfSamOwnSide;
        public int nmbOfEnemySearchRadar;
        public int nmbOfFriendlySearchRadar;
        public Camp_PPT[] tblSamIntel;
        public Camp_PPT[] tblAF_PPT;
        public Camp_PPT[] tblCheat_PptNoSpot;
        public Camp_PPT[] tblCheat_PptOnMove;
        public Camp_PPT[] tblCheat_PptInActive;
        public Camp_PPT[] tblSamNoRadar;
        public Camp_PPT[] tblSamOwnSide;
        public Camp_PPT[] tblEnemySearchRadar;
        public Camp_PPT[] tblFriendlySearchRadar;
        public F4Structs.SimWeaponDataType[] m_SimWeaponDataEntries;
        public F4Structs.BMSRacks BmsRackDataTable;
        public F4Structs.SimACDefType[] SimACDefEntries;

        private int m_PilotSeat;
        private bool blnLead;
        private bool blnWing;
        private bool blnElmLead;
        private bool blnElmWing;
        public StoresStr[] StoresList;
        private string[] AcRackGroup;
        public string simdatadir;
        public int SelVeh;
        private string[] arrAcList;
        private FlightPosition flightPosition;
        private const double TankerStartTolerancePercent = 10d;
        private const double TankerEndTolerancePercent = 10d;
        private F4Structs.InValidPlane[] InvalidAcTypes;
        public int intObjFileVer;
        public int TheaterSizeX;
        public int TheaterSizeY;
        private string MagVarFile;
        private float[,] MagVar;
        public bool blnGotMagVar;
        public string SaveFile;
        public string FileName;
        public int MinorPart;
        public int intFileVer;
        public int numEmbeddedFiles;
        public int ObjNr;
        public int ObdNr;
        public int UnitNR;
        public int FlightNR;
        public int SquadNR;
        public int PackageNR;
        public int EvtNR;
        public int PolNR;
        public int BrigadeNR;
        public int BattalionNR;
        public int TaskForceNR;
        public int PstNR;
        public string objectdir;
        public string TheaterPath;
        public string strFalconDir;
        public string Theater;
        public string CurTheater;
        public string strTdfLoc;
        public string campaigndir;
        public string terraindir;
        public string artdir;
        public string tileSet;
        public int SelTheater;
        public string strLastTheatre;
        public bool blnSameThrAsBms;
        public string SqTexComment;
        public int NrOfSqTexSets;
        public bool g_bUseXmlDatabase;
        public string g_sTileSet;
        private string StringIdxFile;
        private string StringWchFile;
        private ushort[] StringIndex;
        public string[] StringText;
        public string ProgramPath;
        private string[] ObjectCountry;
        private string ObjectsIdxFile;
        private string ObjectsWchFile;
        private ushort[] ObjectsIndex;
        public string[] ObjectsText;
        private string LoadErrorText;
        private string DefaultObjectdir;
        public string DefObjDir;
        private bool CancelLoad;
        public double CampW;
        public double CampH;
        public double FeetPerPixel;
        private int Map_Max_X;
        private int Map_Max_Y;
        private byte[] TheaterCells;
        private int[] arrDoubleBat;
        public int[] CampIdError;
        public int[] IdError;
        public bool PakMapBuild;
        public byte[] PakMap;
        public System.Drawing.FontFamily FF;
        public bool DisableTerrain;
        public bool terrainLoaded;
        public string HeightmapFile;
        public string WaterHeightmapFile;
        public string ForestmapFile;
        public bool NewTerrainElvLoaded;
        public bool NewWaterHeightMap;
        public bool NewForestMap;
        private bool TextureBinLoaded;
        private int TextureSets;
        private int TextureTiles;
        public bool blnNewTerrain;
        public double DEF_LAT_KOR;
        public double DEF_LONG_KOR;
        public double DEF_LAT_BKN;
        public double DEF_LONG_BKN;
        public double FALCON_ORIGIN_LAT;
        public double FALCON_ORIGIN_LONG;
        public double FALCON_EDGE_LAT;
        public double FALCON_EDGE_LONG;
        public string[,] Grid;
        private string PPTFile;
        private bool blnPPTloaded;
        public bool ConversionMode;
        public int TeamNR;
        public byte TeamMask;
        public bool blnMissionLoaded;
        public string OrigFileName;
        private ulong DirectorOffset;
        public int SelUnit;
        public string SkinFile;
        public int NrOfMissionSqTexSets;
        public string MissionSqTexComment;
        private int SelOwner;
        public F4Structs.TransverseMercatorMeta TransverseMercatorMeta;
        public uint HEIGHTMAP_SAMPLES_UINT;
        public float HEIGHTMAP_SAMPLES;
        public uint HEIGHTMAP_TOTAL_SAMPLES;
        public float THEATER_SIZE_KM;
        public float THEATER_SIZE_M;
        public float GRID_TO_KM;
        public float KM_TO_GRID;
        public string CamFile;
        public bool g_bEnableNewTerrain;
        private int g_nObjectiveDataReadMode;
        public FalconArea falconMapArea;
        private FLtRad[] FltRadio;
        public TextIds_id[] TextIds;
        public ForceDenyLink[] arrForceDenyLink;
        public ImageId[] ImageIds;
        public F4Structs.EmbeddedFileInfo[] EmbeddedFileInfoTabel;
        public F4Structs.CampObjData[] ObjData;
        public F4Structs.PrimaryObjective[] PoliticalTable;
        public F4Structs.TeamBasicInfo[] TeamBasicInfoTable;
        public F4Structs.CampEvent[] EventsTable;
        public Unit[] UnitTable;
        public Squadron[] SquadronTable;
        public Flight[] FlightTable;
        public Package[] PackageTable;
        public Division[] DivisionTable;
        public Brigade[] BrigadeTable;
        public Battalion[] BattalionTable;
        public TaskForce[] TaskForceTable;
        public Team[] TeamTable;
        public F4Structs.PersistantObject[] PersistantTable;
        public F4Structs.SqTexSet[] SqTexSets;
        public F4Structs.FeatureEntry[] FeatureEntryDataTable;
        public F4Structs.FeatureClassDataType[] FeatureDataEntries;
        public F4Structs.UnitClassDataType[] UnitDataEntries;
        public F4Structs.VehicleClassDataType[] VehicleDataEntries;
        public F4Structs.WeaponClassDataType[] WeaponDataEntries;
        public F4Structs.ObjClassDataType[] ObjectDataEntries;
        public F4Structs.PtDataType[] PtDataEntries;
        public F4Structs.PtDataTypeExtended[] PtDataEntriesExtended;
        public F4Structs.PtHeaderDataType[] PtHeaderDataEntries;
        public F4Structs.SquadronStoresDataType[] SquadronStoresDataTable;
        public F4Structs.SimWeaponDataType[] SimWeaponDataEntries;
        public F4Structs.WeaponListDataType[] WeaponListDataTable;
        private Objective[] PowerStationList;
        private string StationComments;
        private int StationsRow;
        private F4Structs.ValidPlane[] ValidPlanes;
        public F4Structs.TePlanes[] TePlanes;
        public F4Structs.TeNavalUnits[] TeNavalUnits;
        public F4Structs.HDR HDRTable;
        public TextSet[] textureSet;
        private PPTini[] PPT;
        public List<MyUnit> myUnits;
        public AirTaskingManager[] airTaskingManagers;
        public GroundTaskingManager[] groundTaskingManagers;
        public NavalTaskingManager[] navalTaskingManagers;
        public Units_irc[] UnitsIrc;
        public F4Structs.Falcon4EntityClassType[] prevClassTableEntries;
        public F4Structs.FeatureEntry[] prevFeatureEntryDataTable;
        public F4Structs.FeatureClassDataType[] prevFeatureDataEntries;
        public F4Structs.UnitClassDataType[] prevUnitDataEntries;
        public F4Structs.SqTexSet[] MissionSqTexSets;
        public F4Structs.VehicleClassDataType[] prevVehicleDataEntries;
        public F4Structs.WeaponClassDataType[] prevWeaponDataEntries;
        public F4Structs.HDR prevHDRTable;
        public F4Structs.ObjClassDataType[] prevObjectDataEntries;
        public F4Structs.SquadronStoresDataType[] prevSquadronStoresDataTable;
        public F4Structs.SimWeaponDataType[] prevSimWeaponDataEntries;
        public F4Structs.CampaignClassDataType[] prevCampaignTable;
        public F4Structs.TeamBasicInfo[] prevTeamBasicInfoTable;
        public Team[] PrevTeamTable;
        public Objective[] prevObjectiveTable;
        public Unit[] prevUnitTable;
        public string[] PrevObjectsText;
        public int prevObjNr;
        public int prevObdNr;
        public int prevUnitNR;
        public int prevFlightNR;
        public int prevSquadNR;
        public int prevPackageNR;
        public int prevBrigadeNR;
        public int prevBattalionNR;
        public int prevTaskForceNR;
        public int prevTeamNR;
        public int prevPstNR;
        public int prevPolNR;
        public int prevEvtNR;
        public string prevTheater;
        public string prevTheaterPath;
        public string PrevTdfLoc;
        public string[] arrPrevTdf;
        public FalconType FalconVer;
        private readonly double _ownX;
        private readonly double _ownY;
        private readonly double _ownLat;
        private readonly double _ownLong;
        public clsCoordinates clsCoordinates;
        public F4Structs.Pilots[] PilotsTable;
        public int PlayerSlot;
        public System.Drawing.Bitmap TheaterMap;
        public HashSet<string> RequiredBattalionTypes;
        private Dictionary<ObjectiveKey, int> _objectiveIndex;
        private F4ResourceBundleReader _reader;
        private string _loadedIdxPath;
        public IconIDs[] IconsBlue;
        public IconIDs[] IconsBrown;
        public IconIDs[] IconsGreen;
        public IconIDs[] IconsGray;
        public IconIDs[] IconsOrange;
        public IconIDs[] IconsRed;
        public IconIDs[] IconsWhite;
        public IconIDs[] IconsYellow;
        public IconIDs[] IconsLiteBlue;
        public IconIDs[] IconsLiteBrown;
        public IconIDs[] IconsLiteGreen;
        public IconIDs[] IconsLiteGray;
        public IconIDs[] IconsLiteOrange;
        public IconIDs[] IconsLiteRed;
        public IconIDs[] IconsLiteWhite;
        public IconIDs[] IconsLiteYellow;

        /// <summary>
        /// Builds the briefing and data card for the selected flight. SelFlightNr, TeamNr and the
        /// loaded campaign tables must already be set; any exception is logged and swallowed, so a
        /// failure part way leaves Globals.DataCard and Globals.Briefing partly filled.
        /// </summary>
        public void GenerateBriefings(MyUnit flight)
        {
            try
            {
                ReadAcList();
                ReadRadio();

                // The loadout readers work on the m_ copies, so these must be assigned before
                // FillLoadout and FillLoadoutDataCard run further down.
                m_WeaponDataEntries = WeaponDataEntries;
                m_BmsRackDataTable = BmsRackDataTable;
                m_Loadout = FlightTable[SelFlightNr].loadout;
                SelVeh = GetFlightVehId(SelFlightNr);

                string Yourdescp = MissionYourDescp();
                string Mission_task = MissionTask();

                // The mission description is taken from the package's important flight, not the
                // selected one, so an escort still sees the strike package's target.
                int pkgnr = GetPackageNr(FlightTable[SelFlightNr].package);
                int impflt = GetImportantFlight(pkgnr);

                var tgt = GetTgtId(impflt);
                var briefing_mission = MissionDescription(impflt, tgt);

                string motto = TeamTable[TeamNr].teamMotto;
                motto = Strings.Trim(motto);

                // The stores list is rebuilt with a fixed 65 slots on every call, which discards
                // the previous flight's entries.
                StoresList = new StoresStr[65];
                FillPackages();
                FillAutoPackages();

                // The new DataCard and Briefing are published to Globals before the Fill methods
                // run, because those methods write through the Globals references rather than the
                // locals.
                DataCard Dc = new DataCard(flight.Callsign);
                setup.Globals.DataCard = Dc;

                Briefing B = new Briefing();
                setup.Globals.Briefing = B;
                B.Mission = CamFile;

                PopulateThreatsForMap();

                AutoFillPPT();
                ArrAirport();

                // Tankers, Awacs and JSTAR each set their count first; the Fill step is skipped
                // when the count is zero so that nothing is written for a missing support track.
                Tankers();
                if (TankerNR != 0)
                    FillTanker();

                Awacs();
                if (AwacsNR != 0)
                    FillAwacs();

                JSTAR();
                if (JstarNR != 0)
                    FillJSTAR();

                B.Package = flight.Info.Replace("Package: ", "");
                B.Callsign = flight.Callsign;

                FillMissionBriefing();
                // The briefing is attached to the data card only after FillMissionBriefing has
                // filled it, and FillDataCard follows so it sees the finished briefing.
                setup.Globals.DataCard.Briefing = setup.Globals.Briefing;
                FillDataCard();

                // The rack group has to be read for SelVeh before InitAircraft and the loadout
                // steps, which depend on it; SelVeh was set at the top from the selected flight.
                ReadAcRackGroup(SelVeh);
                InitAircraft();
                FillLoadout();
                FillLoadoutDataCard();
                FillBasicFlight(flight);
                FillAirbases(flight);

                FillFlightPlan(flight);

                SetMissionRadio();
                SetMissionComments();
            }
            catch (Exception ex)
            {
                WellaVo.LogException(ex,"GenerateBriefings");
            }
        }

        /// <summary>
        /// Returns the index of the first vehicle entry whose cleaned name matches exactly,
        /// comparing case-sensitively. When nothing matches it returns 0, which cannot be told
        /// apart from a real match on entry 0.
        /// </summary>
        public int GetVCDIDfromName(string Name)
        {
            int result = 0;
            int endIndex = checked(this.VehicleDataEntries.Length - 1);
            for (int i = 0; i <= endIndex; i = checked(i + 1))
            {
                string text = this.L.FixName(new string(this.VehicleDataEntries[i].Name));
                if (Operators.CompareString(Name, text, false) == 0)
                {
                    return i;
                }
            }
            return result;
        }

        /// <summary>
        /// Long task text for the selected flight's mission code. Codes with no case here, such as
        /// 32, 35, 39 or 0, give an empty string.
        /// </summary>
        private string MissionYourDescp()
        {
            string result = "";
            int mission = FlightTable[SelFlightNr].mission;
            switch (mission)
            {
                case 1:
                    result = "DCA";
                    break;
                case 2:
                    result = "BARCAP";
                    break;
                case 3:
                    result = "HAVCAP";
                    break;
                case 4:
                    result = "TARCAP";
                    break;
                case 5:
                    result = "RESCAP";
                    break;
                case 6:
                    result = "AMBUSHCAP";
                    break;
                case 7:
                    result = "Clear sweep area of hostile aircraft";
                    break;
                case 8:
                    result = "Alert";
                    break;
                case 9:
                    result = "Intercept";
                    break;
                case 10:
                    result = "Protect package elements from enemy aircraft";
                    break;
                // Code 11 changes meaning with the build: up to 13300 it is described as SEAD, and
                // above that as DEAD.
                case 11:
                    result = Build <= 13300
                        ? "Protect package from enemy air defenses"
                        : "Destroy enemy air defenses";
                    break;
                case 12:
                    result = "Protect package from enemy air defenses";
                    break;
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    {
                        // For strike codes 13 to 18, the target is the first waypoint whose action
                        // is 14, 17 or 18. If no waypoint matches, TargetID stays default and
                        // TargetBuilding stays 0, so GetTgtBuilding returns an empty name and the
                        // text reads "Destroy  or other facilities".
                        int endIndex = checked(this.FlightTable[this.SelFlightNr].waypoints.Length - 1);
                        F4Structs.VU_ID TargetID = default(F4Structs.VU_ID);
                        int TargetBuilding = 0;
                        for (int i = 0; i <= endIndex; i = checked(i + 1))
                        {
                            int Action = this.FlightTable[this.SelFlightNr].waypoints[i].Action;
                            if (Action == 18 || Action == 14 || Action == 17)
                            {
                                TargetID.num_ = this.FlightTable[this.SelFlightNr].waypoints[i].TargetID.num_;
                                TargetID.creator_ = this.FlightTable[this.SelFlightNr].waypoints[i].TargetID.creator_;
                                TargetBuilding = this.FlightTable[this.SelFlightNr].waypoints[i].TargetBuilding;
                                break;
                            }
                        }
                        string tgtBuilding = GetTgtBuilding(TargetID, TargetBuilding);
                        result = "Destroy " + tgtBuilding + " or other facilities as target site";
                    }
                    break;
                case 19:
                    result = "FAC";
                    break;
                case 20:
                    result = "On Call CAS";
                    break;
                case 21:
                    result = "Pre-Planned CAS";
                    break;
                case 22:
                    result = "CAS";
                    break;
                case 23:
                    result = "SAD";
                    break;
                case 24:
                    result = "Interdict";
                    break;
                case 25:
                    result = "BAI";
                    break;
                case 26:
                    result = "AWACS";
                    break;
                case 27:
                    result = "JSTAR";
                    break;
                case 28:
                    result = "Tanker";
                    break;
                case 29:
                    result = "RECON";
                    break;
                case 30:
                    result = "BDA";
                    break;
                case 31:
                    result = "JAM";
                    break;
                case 33:
                    result = "Airlift";
                    break;
                case 34:
                    result = "SAR";
                    break;
                case 36:
                    result = "TASMO";
                    break;
                case 37:
                    result = "Patol";
                    break;
                case 38:
                    result = "Recon Patol";
                    break;
                case 40:
                    result = "Training";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Resolves the name of the feature that TargetBuilding indexes inside the target
        /// objective. It returns empty when the objective is not found or its class has no data
        /// type.
        /// </summary>
        private string GetTgtBuilding(F4Structs.VU_ID Tgt, int TargetBuilding)
        {
            string result = "";
            int objCt = GetObjCt(Tgt);
            if (objCt <= -1)
            {
                return result;
            }

            int dataType = classTableEntries[objCt].dataType;
            if (dataType != -1)
            {
                // Feature numbers are relative to the objective's FirstFeature. For example,
                // FirstFeature 120 with building 3 reads entry 123, and no bounds check is made on
                // the sum.
                int num = checked(ObjectDataEntries[dataType].FirstFeature + TargetBuilding);
                int index = FeatureEntryDataTable[num].Index;
                int dataType2 = classTableEntries[index].dataType;
                result = this.L.FixName(new string(FeatureDataEntries[dataType2].Name));
            }
            return result;
        }

        /// <summary>
        /// Returns the class-table index of the objective with a matching id, or -1 when none
        /// matches. Objective entity types are offset by 100, so an entityType of 150 maps to class
        /// index 50.
        /// </summary>
        public int GetObjCt(F4Structs.VU_ID ID)
        {
            int result = -1;
            int endIndex = checked(ObjectiveTable.Length - 1);
            for (int i = 0; i <= endIndex; i = checked(i + 1))
            {
                if (ID.num_ == ObjectiveTable[i].id.num_ && ID.creator_ == ObjectiveTable[i].id.creator_)
                {
                    result = checked(ObjectiveTable[i].entityType - 100);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Short task label for the same mission codes as MissionYourDescp. Both switches have to
        /// be kept in step when a code is added, and unlisted codes give an empty string.
        /// </summary>
        private string MissionTask()
        {
            string result = "";
            int mission = FlightTable[SelFlightNr].mission;
            switch (mission)
            {
                case 1:
                    result = "DCA";
                    break;
                case 2:
                    result = "BARCAP";
                    break;
                case 3:
                    result = "HAVCAP";
                    break;
                case 4:
                    result = "TARCAP";
                    break;
                case 5:
                    result = "RESCAP";
                    break;
                case 6:
                    result = "AMBUSHCAP";
                    break;
                case 7:
                    result = "SWEEP";
                    break;
                case 8:
                    result = "Alert";
                    break;
                case 9:
                    result = "Intercept";
                    break;
                case 10:
                    result = "Escort";
                    break;
                case 11:
                    result = Build <= 13300 ? "SEAD Strike" : "DEAD";
                    break;
                case 12:
                    result = "SEAD Escort";
                    break;
                case 13:
                    result = "OCA Strike";
                    break;
                case 14:
                    result = "Interdiction Strike";
                    break;
                case 15:
                    result = "Strike";
                    break;
                case 16:
                    result = "Deep Strike";
                    break;
                case 17:
                    result = "Stealth Strike";
                    break;
                case 18:
                    result = "Bomb";
                    break;
                case 19:
                    result = "FAC";
                    break;
                case 20:
                    result = "On Call CAS";
                    break;
                case 21:
                    result = "Pre-Planned CAS";
                    break;
                case 22:
                    result = "CAS";
                    break;
                case 23:
                    result = "SAD";
                    break;
                case 24:
                    result = "Interdict";
                    break;
                case 25:
                    result = "BAI";
                    break;
                case 26:
                    result = "AWACS";
                    break;
                case 27:
                    result = "JSTAR";
                    break;
                case 28:
                    result = "Tanker";
                    break;
                case 29:
                    result = "RECON";
                    break;
                case 30:
                    result = "BDA";
                    break;
                case 31:
                    result = "JAM";
                    break;
                case 33:
                    result = "Airlift";
                    break;
                case 34:
                    result = "SAR";
                    break;
                case 36:
                    result = "TASMO";
                    break;
                case 37:
                    result = "Patol";
                    break;
                case 38:
                    result = "Recon Patol";
                    break;
                case 40:
                    result = "Training";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Takes the target id from the first waypoint whose action is 9 or higher. The check is
        /// wider than the 14, 17 and 18 test in MissionYourDescp, so the two can pick different
        /// waypoints. When no waypoint qualifies, a default id is returned.
        /// </summary>
        private F4Structs.VU_ID GetTgtId(int FltNr)
        {
            int endIndex = checked(FlightTable[FltNr].waypoints.Length - 1);
            F4Structs.VU_ID @null;
            @null = default(F4Structs.VU_ID);
            for (int i = 0;
                 i <= endIndex;
                 i = checked(i + 1))
            {
                // Only the first qualifying waypoint counts; later target waypoints are ignored.
                if (this.FlightTable[FltNr].waypoints[i].Action >= 9)
                {
                    @null.num_ = this.FlightTable[FltNr].waypoints[i].TargetID.num_;
                    @null.creator_ = this.FlightTable[FltNr].waypoints[i].TargetID.creator_;
                    break;
                }
            }
            return @null;
        }

        /// <summary>
        /// Package-level objective text. Only codes 1, 2, 11, 13 to 18 and 26 to 28 have wording,
        /// and every other code gives an empty string.
        /// </summary>
        private string MissionDescription(int FltNr, F4Structs.VU_ID Tgt)
        {
            string result = "";
            int mission = FlightTable[FltNr].mission;
            switch (mission)
            {
                case 1:
                case 2:
                    result = "Prevent hostile aircraft from entering your station area";
                    break;
                case 11:
                    result = "Strike enemy air defence assets";
                    break;
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    {
                        // When the target id is empty, GetTgtName returns "", so the text becomes
                        // just "Strike ".
                        string tgtName = GetTgtName(Tgt);
                        result = "Strike " + tgtName;
                        break;
                    }
                case 26:
                case 27:
                    result = "Perform airborne command and control functions";
                    break;
                case 28:
                    result = "Refuel friendly aircraft";
                    break;
            }
            return result;
        }

        /// <summary>
        /// A num_ of 0 marks an unset id, as returned by GetTgtId when no waypoint qualified. It is
        /// answered with an empty name so that no objective lookup is made.
        /// </summary>
        private string GetTgtName(F4Structs.VU_ID Tgt)
        {
            string result;
            if (Tgt.num_ == 0UL)
            {
                result = "";
            }
            else
            {
                result = this.GetObjTName(Tgt);
            }
            return result;
        }
    }
}
