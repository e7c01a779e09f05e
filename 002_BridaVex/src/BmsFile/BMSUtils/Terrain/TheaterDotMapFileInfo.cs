namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    /// <summary>The header of theater.map: post spacing, levels of detail and the origin.</summary>
    public class TheaterDotMapFileInfo
    {
        public float FeetBetweenL0Posts;
        public uint MEAMapWidth;
        public uint MEAMapHeight;
        public float FeetToMeaCellConversionFactor;
        public uint NumLODs;
        public uint LastNearTiledLOD;
        public uint LastFarTiledLOD;
        public uint[] Pallete;
        public uint[] GreenPallete;
        /// <summary>Width and height of each level in blocks of 16 x 16 posts.</summary>
        public uint[] LODMapWidths;
        public uint[] LODMapHeights;
        public uint flags;
        public float baseLong;
        public float baseLat;
    }
}
