namespace BridaVex.BmsFile.BMSUtils
{
    public static class F4Enums
    {
        /// <summary>
        /// Positions in an entity's classInfo_ bytes.
        /// </summary>
        public enum VuClassTable
        {
            Type = 2,
            Stype = 3
        }
    }
}
