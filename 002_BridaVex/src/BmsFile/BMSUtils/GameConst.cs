namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>Flag values of the campaign save.</summary>
    public static class GameConst
    {
        public static class UnitFlags
        {
            /// <summary>The unit is lost (bit 17 of unit_flags).</summary>
            public const int Lost = 0x20000;
        }
    }
}
