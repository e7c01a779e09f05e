namespace BridaVex.sharedMem
{
    /// <summary>
    /// Callsign and airfield details; AwacsNumber is nullable, so ToString prints nothing after the
    /// AWACS callsign when it is null.
    /// </summary>
    public class CallSignInfo
    {
        public string PlayerCallsign { get; set; }
        public int PlayerSlot { get; set; }
        public string TankerCallsign { get; set; }
        public int TankerNumber { get; set; }
        public string AwacsCallsign { get; set; }
        public int? AwacsNumber { get; set; }
        public string Departure { get; set; }
        public string Arrival { get; set; }
        public string Alternate { get; set; }
        public CallSingSource CallSingSource;

        /// <summary>
        /// Placeholder values with "none" strings and zero numbers, marked with the Default source.
        /// </summary>
        public static CallSignInfo Default()
        {
            return new CallSignInfo()
            {
                PlayerCallsign = "Default",
                PlayerSlot = 1,
                TankerCallsign = "none",
                TankerNumber = 0,
                AwacsCallsign = "none",
                AwacsNumber = 0,
                Departure = "none",
                Arrival = "none",
                Alternate = "none",
                CallSingSource = CallSingSource.Default,
            };
        }

        /// <summary>
        /// Same as Default but with a fixed player callsign and the Debug source.
        /// </summary>
        public static CallSignInfo Debug()
        {
            return new CallSignInfo()
            {
                PlayerCallsign = "Weasel3",
                PlayerSlot = 1,
                TankerCallsign = "none",
                TankerNumber = 0,
                AwacsCallsign = "none",
                AwacsNumber = 0,
                Departure = "none",
                Arrival = "none",
                Alternate = "none",
                CallSingSource = CallSingSource.Debug
            };
        }

        /// <summary>
        /// Numbers are appended straight after callsigns, e.g. tanker "none" and 0 gives "none0".
        /// </summary>
        public override string ToString() => $"{PlayerCallsign} (slot {PlayerSlot}), Tanker: {TankerCallsign}{TankerNumber}, AWACS: {AwacsCallsign}{AwacsNumber}, {Departure}->{Arrival} alt: {Alternate}";
    }
}
