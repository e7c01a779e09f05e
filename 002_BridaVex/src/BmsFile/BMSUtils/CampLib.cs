/*
 * Turns campaign data into readable text and numbers. Fixed-length names become trimmed strings,
 * numeric codes become names through lookup tables, millisecond times split into day, hour, minute
 * and second, and grid or feet coordinates give straight-line distances. Every code lookup goes
 * through Pick, so an unknown code never throws but comes back as its digits. The time helpers
 * share the CampaignDay, CampaignHours, CampaignMinutes and CampaignSeconds divisors, and GetTime
 * and GetTimeDay only join their pieces.
 */
using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Campaign constants and the names of the campaign's numeric codes. MyCamp reaches it
    /// through its field L, so the members are instance members.
    /// </summary>
    public class CampLib
    {
        /// <summary>
        /// A plain three-component double vector; no member of this class uses it.
        /// </summary>
        public struct Dvector3
        {
            public double x;
            public double y;
            public double z;
        }

        // Campaign time is counted in milliseconds.
        public readonly int CampaignSeconds = 1000;
        /// <summary>
        /// 60 x 1000 ms; each later unit multiplies the one before it by 60, 60 and then 24.
        /// </summary>
        public readonly int CampaignMinutes = 60000;
        public readonly int CampaignHours = 3600000;
        public readonly int CampaignDay = 86400000;

        // Time of day: codes, and sunrise/sunset in minutes after midnight.
        public readonly int TOD_NIGHT = 1;
        public readonly int TOD_DAWNDUSK = 2;
        public readonly int TOD_DAY = 3;
        /// <summary>
        /// 360 minutes is 06:00 and 1140 minutes is 19:00.
        /// </summary>
        public readonly int TOD_SUNUP = 360;
        public readonly int TOD_SUNDOWN = 1140;

        /// <summary>
        /// The number of feet in one meter.
        /// </summary>
        public readonly float METERS_TO_FT = 3.2808399f;
        public readonly float FEET_PER_KM = 3279.98f;
        public readonly int VEHICLES_PER_UNIT = 16;

        /// <summary>
        /// In each table the array index is the code, so a table's entries must stay in code order.
        /// </summary>
        private static readonly string[] Domains = { "None", "Abstract", "Air", "Land", "Sea", "Space", "Underground", "Undersea" };
        private static readonly string[] Classes = { "None", "Abstract", "Animal", "Feature", "Manager", "Objective", "Unit", "Vehicle", "Weapon", "SFX", "Weather", "Dialog", "Game", "Group", "Session" };
        private static readonly string[] ObjectiveTypes = { "None", "Airbase", "AirStrip", "ArmyBase", "Beach", "Border", "Bridge", "Chemical", "City", "Com Control", "Depot", "Factory", "Ford", "Fortification", "Hilltop", "Junction", "Nav Beacon", "Nuclear", "Pass", "Port", "PowerPlant", "Radar", "Radio Tower", "Rail Terminal", "Railroad", "Refinery", "Road", "SAM Site", "Sea", "Town", "Village" };
        private static readonly string[] AirUnitTypes = { "None", "Flight", "Package", "Squadron" };
        private static readonly string[] LandUnitTypes = { "None", "Battalion", "Brigade" };
        private static readonly string[] SeaUnitTypes = { "None", "TaskForce" };
        private static readonly string[] Actions = { "Nav", "Takeoff", "Assemble", "Post Assemble", "Refuel", "Rearm", "Pickup", "Land", "Timing", "CAS CP", "Escort", "CA", "CAP", "Intercept", "Ground Strike", "Naval Strike", "SAD", "Strike", "Bomb", "SEAD", "ELINT", "Recon", "Rescue", "ASW", "Tanker", "Airdrop", "Jam", "FAC" };
        private static readonly string[] Formations = { "Wedge", "Trail", "Ladder", "Stack", "Arrowhead", "Box", "Finger Four", "Line Abreast", "Echelon", "Spread", "Fluid Four", "Vic", "Diamond", "Offset", "Column", "Staggered" };
        private static readonly string[] Orders = { "Reserve", "Capture", "Secure", "Assault", "Airborne", "Commando", "Defend", "Support", "Repair", "Air Defense", "Recon", "Radar" };
        private static readonly string[] MoveTypes = { "NoMove", "Foot", "Wheeled", "Tracked", "LowAir", "Air", "Naval", "Rail" };
        private static readonly string[] DamageTypes = { "NoDamage", "PenetrationDam", "HighExplosiveDam", "HeaveDam", "IncendairyDam", "ProximityDam", "KineticDam", "HydrostaticDam", "ChemicalDam", "NuclearDam", "OtherDam" };

        /// <summary>
        /// Returns the name stored at index code, or the code's own digits when it falls outside
        /// the table: with the 8-entry Domains table, code 9 gives "9" and -1 gives "-1".
        /// </summary>
        private static string Pick(string[] names, int code)
        {
            return code >= 0 && code < names.Length ? names[code] : code.ToString();
        }

        /// <summary>Cuts a fixed-length text at its first NUL and trims the spaces.</summary>
        public string FixName(string name)
        {
            // A null name gives an empty string rather than an exception.
            if (name is null)
            {
                return "";
            }
            // Only the text before the first NUL survives, so "F-16 \0\0xx" becomes "F-16".
            int end = name.IndexOf('\0');
            if (end >= 0)
            {
                name = name.Substring(0, end);
            }
            return name.Trim();
        }

        public string FixName(char[] name)
        {
            // Wraps the char array in a string so the same NUL cut and trim apply.
            return name is null ? "" : FixName(new string(name));
        }

        public string DomainToString(int domain) => Pick(Domains, domain);

        public string ClassToString(int cls) => Pick(Classes, cls);

        /// <summary>Names the type of an entity from its domain, class and type bytes.</summary>
        public string TypeToString(int domain, int cls, int type)
        {
            // The class code picks the table: 5 (Objective) uses objective types, 6 (Unit) picks
            // by domain, and any other class just returns the class name.
            switch (cls)
            {
                case 5:
                    return Pick(ObjectiveTypes, type);
                case 6:
                    // Domain 2 (Air) uses the air unit table and 4 (Sea) the sea table; every
                    // other domain, Land included, falls back to the land table.
                    return domain == 2 ? Pick(AirUnitTypes, type) : domain == 4 ? Pick(SeaUnitTypes, type) : Pick(LandUnitTypes, type);
                default:
                    return ClassToString(cls);
            }
        }

        public string ActionString(int action) => Pick(Actions, action);

        public string FormationString(short formation) => Pick(Formations, formation);

        public string OrdersString(int orders) => Pick(Orders, orders);

        public string MoveTypeToString(int moveType) => Pick(MoveTypes, moveType);

        public string DamageDataTypeToString(int damageType) => Pick(DamageTypes, damageType);

        /// <summary>The English ordinal suffix: 1st, 2nd, 3rd, 4th, 11th, 12th, 21st.</summary>
        public string GetNumExt(int num)
        {
            int n = Math.Abs(num);
            // The 11 to 13 check comes first so 111, 112 and 113 get "th", while 121 still gets
            // "st".
            if (n % 100 >= 11 && n % 100 <= 13)
            {
                return "th";
            }
            switch (n % 10)
            {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }

        /// <summary>Two bits, low first, as a number 0 to 3.</summary>
        public int BitToInt(bool low, bool high)
        {
            // Low counts 1 and high counts 2: (true, false) is 1, (false, true) is 2, and both set
            // is 3.
            return (low ? 1 : 0) + (high ? 2 : 0);
        }

        /// <summary>
        /// Days are counted from 1: 137,100,000 ms divided by 86,400,000 is 1, giving day 2.
        /// </summary>
        public string GetDay(ulong time) => (time / (ulong)CampaignDay + 1).ToString();

        /// <summary>
        /// Takes the remainder within the day, then whole hours, zero-padded: 137,100,000 %
        /// 86,400,000 = 50,700,000, which is 14 whole hours, giving "14".
        /// </summary>
        public string GetHour(ulong time) => (time % (ulong)CampaignDay / (ulong)CampaignHours).ToString("00");

        /// <summary>
        /// The remainder within the hour gives minutes: 137,100,000 % 3,600,000 = 300,000, which is
        /// 5 minutes, giving "05".
        /// </summary>
        public string GetMin(ulong time) => (time % (ulong)CampaignHours / (ulong)CampaignMinutes).ToString("00");

        /// <summary>
        /// The remainder within the minute gives seconds; 137,100,000 % 60,000 = 0 gives "00".
        /// </summary>
        public string GetSec(ulong time) => (time % (ulong)CampaignMinutes / (ulong)CampaignSeconds).ToString("00");

        /// <summary>The time of day as "hh:mm:ss".</summary>
        public string GetTime(ulong time) => GetHour(time) + ":" + GetMin(time) + ":" + GetSec(time);

        /// <summary>The day and the time, comma separated: "2,14:05:00".</summary>
        public string GetTimeDay(ulong time) => GetDay(time) + "," + GetTime(time);

        /// <summary>Distance in grid cells (km) between two grid positions.</summary>
        public double GridDistance(int x1, int y1, int x2, int y2)
        {
            // Straight-line distance in the inputs' units, for example (0,0) to (3,4) gives 5.
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public float GetDistFeet(float x1, float y1, float x2, float y2)
        {
            // Applies no unit conversion, so the result is in whatever unit the inputs use; the
            // sum of squares is taken in double and the result is narrowed back to float.
            double dx = x2 - x1;
            double dy = y2 - y1;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
