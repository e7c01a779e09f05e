using System.Collections.Generic;

namespace BridaVex.BmsFile.BMSUtils.Briefing_WDP
{
    public class CampRadio
    {
        public int UHF { get; set; }
        public int VHF { get; set; }
        public string UHFcomment { get; set; }
        public string VHFcomment { get; set; }

        public CampRadio() { }

        public string GetFormattedFreq(int freq)
        {
            // Zero and negative values print as "--", the same cases where HasUhf or HasVhf is
            // false.
            if (freq > 0)
            {
                // Values are divided by 1000 and padded to three integer digits, so 251000 gives
                // "251.000" and 5 gives "000.005". The decimal separator follows the current
                // culture.
                return (freq / 1000.0D).ToString("000.000");
            }
            return "--";
        }
        public string UhFformatted
        {
            get { return GetFormattedFreq(UHF); }
        }

        public string VhFformatted
        {
            get { return GetFormattedFreq(VHF); }
        }

        /// <summary>
        /// Uses the same greater-than-zero test as GetFormattedFreq, so it stays consistent with
        /// the "--" output.
        /// </summary>
        public bool HasUhf { get { return UHF > 0; } }
        public bool HasVhf { get { return VHF > 0; } }
    }
    public class DataCard
    {
        public FlightPanel Flights { get; set; }
        public AirBasePanel AirBasePanel { get; set; }
        public CampRadio[] CampRadio;
        public SupportPanel Support { get; set; }
        public List<PackageBrf> Packages { get; set; }
        public string OwnCallSign { get; set; }
        public List<SteerpointInfo> Steerpoints { get; set; }
        public LoadoutBrf LoadoutBrf { get; set; } = new LoadoutBrf();
        public int OwnCampId { get; set; }

        public int SelPackage { get; set; }

        public Briefing Briefing { get; set; } = new Briefing();

        public DataCard(string callSign)
        {
            OwnCallSign = callSign;
            // The four flight slots and the three airfield slots come prefilled with empty
            // objects, so only their string fields can be null.
            Flights = new FlightPanel();
            Packages = new List<PackageBrf>();
            Briefing = new Briefing();
            Support = new SupportPanel();
            Steerpoints = new List<SteerpointInfo>();

            AirBasePanel = new AirBasePanel();
            // Twenty slots, each filled with an empty CampRadio, so any index from 0 to 19 can be
            // read without a null check.
            CampRadio = new CampRadio[20];
            for (int i = 0; i < CampRadio.Length; i++)
            {
                CampRadio[i] = new CampRadio();
            }
        }
    }
        
    public class FlightBrf
    {
        public string Pos { get; set; } = null;
        public string Name { get; set; } = null;
        public string Idm { get; set; } = null;
        public string Tacan { get; set; } = null;
        public string Lnd { get; set; } = null;
        public string Laser { get; set; } = null;
        public string Mode23 { get; set; } = null;
        public string To { get; set; } = null;

        public FlightBrf() { }
    }
    public class AirBase
    {

        public int CampId { get; set; }
        public string Type { get; set; } = null;
        public string Name { get; set; } = null;
        public string Tacan { get; set; } = null;
        public string Gnd { get; set; } = null;
        public string Apr { get; set; } = null;
        public string Elv { get; set; } = null;
        public string Rwy { get; set; } = null;
        public string Ils { get; set; } = null;
        public string Atis { get; set; } = null;
        public AirBase()
        {

        }
    }
    public class AirBasePanel
    {
        public AirBase DEP { get; set; } = new AirBase();
        public AirBase ARR { get; set; } = new AirBase();
        public AirBase ALTN { get; set; } = new AirBase();
    }
    public class SteerpointInfo
    {
        public int Number { get; set; }
        public string Action { get; set; }
        public string TOS { get; set; }
        public string HDG { get; set; }
        public string Dist { get; set; }
        public string MachGS { get; set; }
        public string Alt { get; set; }
        public string MinFuel { get; set; }
        public string Formation { get; set; }
    }
    public class SupportPanel
    {
        public Support Tanker_1 { get; set; } = new Support();
        public Support Tanker_2 { get; set; } = new Support();
        public Support AWACS { get; set; } = new Support();
        public Support JSTAR { get; set; } = new Support();
        public Support FAC { get; set; } = new Support();

    }

    public class FlightPanel
    {
        public FlightBrf Lead_1 { get; set; } = new FlightBrf();
        public FlightBrf Wing_2 { get; set; } = new FlightBrf();
        public FlightBrf Element_3 { get; set; } = new FlightBrf();
        public FlightBrf Wing_4 { get; set; } = new FlightBrf();

        /// <summary>
        /// Set on its own; nothing here ties it to how many of the four slots are filled.
        /// </summary>
        public int NrAc { get; set; }
    }

    public class LoadoutBrf
    {
        /// <summary>
        /// These default to empty strings rather than null, so the loadout summary can be
        /// concatenated without null checks.
        /// </summary>
        public string AA { get; set; } = "";
        public string AG { get; set; } = "";
        public string ECM { get; set; } = "";
        public string Tanks { get; set; } = "";
    }

    public class WeaponStoreBrf
    {
        public int WeaponID { get; set; }
        public int Count { get; set; }
        public int Pylon { get; set; }
        public int Rack { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
    }

    public class Support : Craft
    {
        public string Notes { get; set; }

        public string Loc { get; set; }

        public Support() { }

        /// <summary>
        /// Argument order differs from the assignment order below. CallSign and Vhf are not set
        /// here and stay null.
        /// </summary>
        public Support(string type, string acType, string tacan, string uhf, string loc, string notes)
        {
            AcType = acType;
            Type = type;
            Uhf = uhf;
            Tacan = tacan;
            Notes = notes;
            Loc = loc;
        }
    }

    public class PackageBrf : Craft
    {
        public PackageBrf() { }

        public bool OwnShip { get; set; }

        public Flight Flight { get; set; } = null;
        public string UhfBackup { get; set; } = null;
        public string IDM { get; set; }

        public string Task { get; set; }

        /// <summary>
        /// Flight is never set here and stays null unless assigned later. OwnShip defaults to
        /// false.
        /// </summary>
        public PackageBrf(string type, string callSign, string acType, string uhf, string uhfBackup, string vhf, string tacan, string idm, string task, bool ownship = false)
        {
            OwnShip = ownship;
            Type = type;
            CallSign = callSign;
            AcType = acType;
            Uhf = uhf;
            UhfBackup = uhfBackup;
            Vhf = vhf;
            Tacan = tacan;
            IDM = idm;
            Task = task;

        }
    }

    /// <summary>
    /// Shared radio and identity fields for support aircraft and package flights. All of them start
    /// null.
    /// </summary>
    public class Craft
    {
        public string Type { get; set; } = null;
        public string CallSign { get; set; } = null;
        public string AcType { get; set; } = null;
        public string Uhf { get; set; } = null;
        public string Vhf { get; set; } = null;
        public string Tacan { get; set; } = null;

        public Craft() { }
    }

    public class Briefing
    {
        public string Mission { get; set; } = null;
        public string Airbase { get; set; } = null;
        public string Description { get; set; } = null;
        public string YourTask { get; set; } = null;
        public string YourDescp { get; set; } = null;
        public string Package { get; set; } = null;
        public string Aircraft { get; set; } = null;
        public string Takeoff { get; set; } = null;
        public string Callsign { get; set; } = null;
        public string Squadron { get; set; } = null;
        public string Tot { get; set; } = null;

        public List<string> Situation { get; set; }

        public List<string> Intel { get; set; } = null;

        public List<string> MissionObjective { get; set; } = null;

        public List<string> Notes { get; set; } = null;

        public string BingoFuel { get; set; } = null;
        public string TotalFuel { get; set; } = null;

        /// <summary>
        /// Both ints default to 0 until set.
        /// </summary>
        public int CampId { get; set; } = 0;

        public int PlayerSlot { get; set; } = 0;

        /// <summary>
        /// The four lists are always created here, so callers can add lines straight away. The
        /// single-string fields stay null until filled.
        /// </summary>
        public Briefing()
        {
            Situation = new List<string>();
            Intel = new List<string>();
            MissionObjective = new List<string>();
            Notes = new List<string>();
        }
    }
}
