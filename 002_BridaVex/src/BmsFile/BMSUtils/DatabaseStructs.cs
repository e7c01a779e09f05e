namespace DatabaseStructs
{
    /// <summary>An airport of the theater with its runways.</summary>
    public struct Airport
    {
        public int id;
        public AirportRunway[] runway;
    }

    /// <summary>A runway: course in degrees, its number as text and the ILS frequency (MHz x 100).</summary>
    public struct AirportRunway
    {
        public float coarse;
        public char[] nr;
        public int ilsFreq;
    }
}
