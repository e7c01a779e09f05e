/*
 * A plain value type that gathers everything the briefing shows for one flight of a package: the
 * flight object and its id parts, callsign and task text, aircraft type and count, takeoff time,
 * key steerpoint numbers and radio settings.
 */
namespace BridaVex.BmsFile.BMSUtils.Briefing_WDP
{
    /// <summary>One flight of the player's package, as the briefing lists it.</summary>
    public struct Package_WDP
    {
        public Flight Flight;
        public int FltNr;
        public uint Flt_Id_Num;
        public uint Flt_Id_Creator;
        public string Callsign;
        public string Task;
        public string AC_Type;
        public int AC_Nr;
        public bool F16;
        public uint TakeOffTime;
        public byte PushStpt;
        public byte TargetStpt;
        public string UHF;
        public string VHF;
        public string UhfBackup;
        public string TCN;
        public string IDM;
    }
}
