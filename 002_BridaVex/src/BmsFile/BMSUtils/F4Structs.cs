/*
 * Groups the campaign and database record shapes as nested value types inside one class, so code
 * names them as F4Structs.X. The types hold data only. ClassTable.LoadCT builds
 * Falcon4EntityClassType values, the unit readers fill VU_ID fields through SectionReader.Id, and
 * CampLib turns codes and fixed-length names into text. Because every record is a struct, copying
 * one into a local or passing it by value makes an independent copy. A default-created record has
 * null in every array and string field until code assigns one.
 */
namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The campaign and database record types. They are structs because the readers write into
    /// array elements right after creating or resizing the arrays.
    /// </summary>
    public class F4Structs
    {
        /// <summary>
        /// Two uints make the 8 bytes each id takes when Battalion reads it; the default struct
        /// equality treats two ids as equal only when both num_ and creator_ match.
        /// </summary>
        public struct VU_ID
        {
            public uint num_;
            public uint creator_;
        }

        public struct VuEntityType
        {
            public ushort id_;
            /// <summary>
            /// ClassTable.LoadCT fills eight bytes in order: Domain, Class, Type, SubType,
            /// Specific, Owner and two more; F4Enums.VuClassTable names positions 2 and 3, and
            /// CampLib.TypeToString takes the domain, class and type bytes.
            /// </summary>
            public byte[] classInfo_;
        }

        public struct EmbeddedFileInfo
        {
            public string fileName;
            public string Ext;
            /// <summary>
            /// As uints, the offset and the size each reach at most 4,294,967,295 bytes.
            /// </summary>
            public uint FileOffset;
            public uint FileSizeBytes;
        }

        public struct EventNode
        {
            public short x;
            public short y;
            public uint time;
            public byte flags;
            public byte Team;
            public int EventTextSkip;
            public int UiEventNode;
            /// <summary>
            /// The size and the text are separate fields, so nothing in the struct keeps them in
            /// step; code that changes one has to update the other.
            /// </summary>
            public ushort eventTextSize;
            public string eventText;
        }

        public struct SquadInfoType
        {
            public float X;
            public float Y;
            public VU_ID id;
            public short descriptionIndex;
            public short nameId;
            public short airbaseIcon;
            public short squadronPath;
            public byte specialty;
            public byte currentStrength;
            public byte country;
            /// <summary>
            /// Fixed-length char arrays like this one read as text through CampLib.FixName, which
            /// cuts at the first NUL and trims, and turns a null array into an empty string.
            /// </summary>
            public char[] airbaseName;
            public byte padding;
            public int flags;
            public short campId;
            public short texSet;
            public char[] squadronName;
        }

        public struct CampaignClassDataType
        {
            /// <summary>
            /// These times are uints; passing one to CampLib's ulong time helpers widens it without
            /// a cast.
            /// </summary>
            public uint CurrentTime;
            public uint StartTime;
            public uint TimeLimit;
            public int TE_VictoryPoints;
            public int TE_Type;
            public int TE_number_teams;
            public int[] TE_number_aircraft;
            public int[] TE_number_f16s;
            public int TE_team;
            public int[] TE_team_pts;
            public int TE_flags;
            public uint LastMajorEvent;
            public uint LastResupply;
            public uint LastRepair;
            public uint LastReinforcement;
            public short TimeStamp;
            public short Group;
            public short GroundRatio;
            public short AirRatio;
            public short AirDefenseRatio;
            public short NavalRatio;
            public short Brief;
            public short TheaterSizeX;
            public short TheaterSizeY;
            public byte CurrentDay;
            public byte ActiveTeam;
            public byte DayZero;
            public byte EndgameResult;
            public byte Situation;
            public byte EnemyAirExp;
            public byte EnemyADExp;
            public byte BullseyeName;
            public short BullseyeX;
            public short BullseyeY;
            public string TheaterName;
            public string Scenario;
            public string SaveFile;
            public string UIName;
            public VU_ID PlayerSquadronID;
            /// <summary>
            /// Counts and the arrays next to them, here and for the priority events, map and
            /// squadrons, are separate fields that are not linked; a changed array length does not
            /// update its count.
            /// </summary>
            public short NumRecentEventEntries;
            public EventNode[] RecentEventEntries;
            public short NumPriorityEventEntries;
            public EventNode[] PriorityEventEntries;
            public ushort CampMapSize;
            public byte[] CampMap;
            public short LastIndexNum;
            public short NumAvailableSquadrons;
            public SquadInfoType[] SquadInfo;
            public byte Tempo;
            public uint CreatorIP;
            public uint CreationTime;
            public uint CreationRand;
        }

        public struct TeamBasicInfo
        {
            public byte teamFlag;
            public byte teamColor;
            public string teamName;
            public string teamMotto;
        }

        public struct CampEvent
        {
            public short id;
            public short flags;
        }

        public struct PrimaryObjective
        {
            public VU_ID objective;
            public short[] priority;
            public byte flags;
        }

        public struct PersistantObject
        {
            public float x;
            public float y;
            public VU_ID campObject;
            public short visType;
            public short flags;
        }

        public struct DirtyDataClassType
        {
            public long Priority;
        }

        /// <summary>
        /// Readers fill these records in place through array elements; a line such as var r =
        /// arr[i]; r.dataType = 5; changes only the local copy and leaves the array untouched.
        /// </summary>
        public struct Falcon4EntityClassType
        {
            public VuEntityType vuClassData;
            /// <summary>
            /// LoadCT reads this from the "EntityIdx" attribute and narrows it to short.
            /// </summary>
            public short dataType;
            /// <summary>
            /// LoadCT reads this from the "VehicleDataIndex" attribute.
            /// </summary>
            public int vehicleDataIndex;
        }

        public struct UnitClassDataType
        {
            public short Index;
            public char[] Name;
            public short[] VehicleType;
            public byte RadarVehicle;
            /// <summary>
            /// CampLib.MoveTypeToString names these codes, returning the digits for any code
            /// outside 0 to 7.
            /// </summary>
            public int MoveType;
            public short IconIndex;
        }

        public struct VehicleClassDataType
        {
            public short Index;
            public char[] Name;
            public short HighAlt;
        }

        public struct WeaponClassDataType
        {
            public short Index;
            public char[] Name;
        }

        public struct ObjClassDataType
        {
            public int FirstFeature;
            public byte Features;
            public short PtDataIndex;
        }

        public struct FeatureClassDataType
        {
            public short Index;
            public short RepairTime;
            public byte Priority;
            public ushort Flags;
            public char[] Name;
            public short HitPoints;
            public short Height;
            public float Angle;
            public short RadarType;
            public byte[] Detection;
            public byte[] DamageMod;
        }

        public struct FeatureEntry
        {
            public short Index;
        }

        public struct PtDataType
        {
            public float xOffset;
            public float yOffset;
            public byte type;
            public byte flags;
        }

        /// <summary>
        /// A separate struct, not a derived one, since structs cannot inherit; code that accepts
        /// PtDataType does not accept this type, even though the first four fields share its names.
        /// </summary>
        public struct PtDataTypeExtended
        {
            public float xOffset;
            public float yOffset;
            public float zOffset;
            public float maxheight;
            public float maxwidth;
            public float maxlength;
            public byte type;
            public byte flags;
            public byte rootIdx;
            public byte branchIdx;
            public int branchNbr;
            public float heading;
            public int taxiwayLetter;
            public int runwayNumber;
            public int runwaySide;
            public int parkingPointGroup;
            public bool isCrossingPoint;
        }

        public struct PtHeaderDataType
        {
            public short objID;
            public byte type;
            public byte count;
            public byte features;
            public float data;
            public int first;
            public short texIdx;
            public byte runwayNum;
            public sbyte ltrt;
            public short nextHeader;
        }

        public struct ItemCountVec
        {
            public int First;
            public int Count;
        }

        public struct SimWeaponDataType
        {
            public int flags;
            public float cd;
            public float weight;
            public float area;
            public float xEjection;
            public float yEjection;
            public float zEjection;
            public char[] mnemonic;
            public int weaponClass;
            public int domain;
            public int weaponType;
            public int dataIdx;
        }

        public struct SimACDefType
        {
            public int combatClass;
            public int airframeIdx;
            public int signatureIdx;
            public int[] sensorType;
            public int[] sensorIdx;
        }

        public struct IRDataType
        {
            public string Name;
            public float NominalRange;
            public float FOVHalfAngle;
            public float GimbalLimitHalfAngle;
            public float GroundFactor;
            public float FlareChance;
        }

        public struct VisualDataType
        {
            public string Name;
            public float nominalRange;
            public float top;
            public float bottom;
            public float left;
            public float right;
        }

        public struct SquadronStoresDataType
        {
            public byte[] Stores;
        }

        public struct WeaponListDataType
        {
            public char[] Name;
            public short[] WeaponId;
        }

        public struct HDR
        {
            public int Version;
            public int nColors;
            public int nDarkColors;
            public int nPalettes;
        }

        public struct TurbuUpdate
        {
            public long RotXWind;
            public long RotYWind;
            public long RotZWind;
            public long RotXRot;
            public long RotYRot;
            public long RotZRot;
        }

        public struct WeatherBasic
        {
            public int campFileWeatherInfoFileVersion;
            public long nLastConditionCheck;
            public long nYear;
            public long nMonth;
            public long nDay;
            public long nLastCheck;
            public long BasicOldCondition;
            public long BasicCondition;
            public long BasicConditionCounter;
            public long CurCondition;
            public long conditionChangeInterval;
            public long Model;
            public long MapUpdates;
            public long MinInterval;
            public long MaxInterval;
            public float WxProbSunny;
            public float WxProbFair;
            public float WxProbPoor;
            public float WxProbInclement;
            public long[] ShiftTime;
            public long[] ShiftType;
            public long m_Wind_Heading_Model;
            public long m_Wind_Heading;
            public long m_Map_Wind_Heading;
            public float m_Map_Wind_Speed;
            public TurbuUpdate[] WthTurbu;
            public long m_MechLayer;
            public long m_HeatLayer;
            public long m_Occurence;
            public long m_Duration;
            public long m_CumulusDensity;
            public float m_CumulusSize;
        }

        public struct Weather
        {
            public long Type;
            public long WindDir;
            public long WindMaxSpdNight;
            public long WindMaxSpdDawn;
            public long WindMaxSpdDay;
            public long BurstInterval;
            public long BurstDuration;
            public long BurstSpeed;
            public long BurstDirection;
            public float FogStart;
            public float FogEnd;
            public long StratusLayer;
            public long StratusThick;
            public int CumulusLayer;
            public long Contrail;
            public long FogLayerZ;
            public long TempNight;
            public long TempDawn;
            public long TempDay;
            public long QnhNight;
            public long QnhDawn;
            public long QnhDay;
            public long DpNight;
            public long DpDawn;
            public long DpDay;
            public long HumidityNight;
            public long HumidityDawn;
            public long HumidityDay;
            public int CloudType;
            public long CloudBase;
        }

        public struct CellState
        {
            public int Type;
            public long BaseAltitude;
        }

        public struct RunwayPoint
        {
            /// <summary>
            /// Double coordinates; CampLib.GetDistFeet takes floats, so these need an explicit
            /// narrowing cast to be passed to it.
            /// </summary>
            public double FeetX;
            public double FeetY;
            public int Type;
        }

        public struct Runway
        {
            public float Var;
            public byte Prio;
            public float Heading;
            public sbyte LtRt;
            public short texIdx;
            public float MagHdg;
            public RunwayPoint RunwayPt;
            public RunwayPoint TakeoffPt;
            public RunwayPoint[] RwyPt;
            public int LengthFeet;
        }

        public struct TransverseMercatorMeta
        {
            public string theaterName;
            public uint theaterSizeInMeters;
            public double centerLat;
            public double centerLon;
            public double Meridian;
            public double offsetX;
            public double offsetY;
            public float METER_RES;
            public float HEIGHTMAP_SIZE;
            public float GRID_OFFSET;
            public float GRID_TO_FT;
            public float FT_TO_GRID;
        }

        public struct Rack
        {
            public string rackName;
            public int rackCT;
            public int stations;
            public string mnemonic;
            public int any;
            public string[] rackjettmodes;
            public string[] weapjettmodes;
            public int[] swd;
            public int[] wId;
            public string[] wClass;
            public LoadOrders[] loadOrder;
        }

        /// <summary>
        /// A pylon lists its racks by name as plain strings rather than holding Rack values, so a
        /// rename in one place is not reflected in the other.
        /// </summary>
        public struct BmsPylon
        {
            public string mnemonic;
            public int pylonCT;
            public string pylonjettmodes;
            public string[] rackNameList;
        }

        public struct BmsRackGroup
        {
            public string groupname;
            public BmsPylon[] pylonList;
        }

        /// <summary>
        /// Nests the data in two levels: the rack list and the rack groups, where each group holds
        /// its pylons.
        /// </summary>
        public struct BMSRacks
        {
            public Rack[] Racks;
            public BmsRackGroup[] RackGroups;
        }

        public struct LoadoutStruct
        {
            /// <summary>
            /// The ids and counts are parallel arrays of independent lengths; each count is a byte,
            /// so it tops out at 255.
            /// </summary>
            public short[] WeaponID;
            public byte[] WeaponCount;
        }

        public struct SqTexSet
        {
            public int team;
            public int sq;
            public int tex;
            public int type;
            public int SubType;
            public int Specific;
        }

        public struct TePlanes
        {
            public string Name;
            public int Type;
            public int SubType;
            public int Specific;
            public int UnitSubType;
            public int ID;
            public int text;
            public int UnitIcon;
        }

        public struct TeUnits
        {
            public string Name;
            public int Side;
            public int SubType;
            public int Specific;
        }

        /// <summary>
        /// An empty struct: every instance is the same.
        /// </summary>
        public struct TeNavalUnits
        {
        }

        public struct ValidPlane
        {
            /// <summary>
            /// The first five fields follow the order of the names LoadCT reads into classInfo_,
            /// held here as ints.
            /// </summary>
            public int Domain;
            public int eClass;
            public int Type;
            public int SubType;
            public int Specific;
            public int Extra_1;
            public int Extra_2;
            public int Extra_3;
            public int DataType;
            public string Name;
        }

        public struct InValidPlane
        {
            public string SqType;
            public int Ct;
        }

        public struct OffMapAb
        {
            public string Name;
            /// <summary>
            /// Integer grid positions that can be passed directly to CampLib.GridDistance.
            /// </summary>
            public int X;
            public int Y;
        }

        public struct Callsigns
        {
            /// <summary>
            /// A byte number, so at most 255.
            /// </summary>
            public byte No;
            public string Name;
        }

        public struct Pilots
        {
            public ushort Usage;
            public byte Voice;
            public byte Photo;
            public string Name;
        }

        public struct CampObjData
        {
            public int CampId;
            public string CampName;
            /// <summary>
            /// X and Y are doubles while Z is a float, so heights carry less precision than the
            /// horizontal position.
            /// </summary>
            public double PositionX;
            public double PositionY;
            public float PositionZ;
            public float Heading;
            public int OcdIndex;
        }

        /// <summary>
        /// Another empty struct with no data.
        /// </summary>
        public struct Flightplan
        {
        }

        public struct MissionRequest
        {
            public VU_ID requester;
            public VU_ID target;
            public short tx;
            public short ty;
            /// <summary>
            /// A uint time that widens to the ulong the CampLib time helpers take.
            /// </summary>
            public uint tot;
            public byte mission;
            public byte priority;
        }

        public struct CampObjectiveLinkDataType
        {
            /// <summary>
            /// A default-created link has a null costs array until one is assigned.
            /// </summary>
            public byte[] costs;
            public VU_ID id;
        }
    }
}
