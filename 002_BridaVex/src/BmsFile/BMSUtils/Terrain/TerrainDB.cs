namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    /// <summary>The theater's terrain: its map header and the loaded levels of detail.</summary>
    public class TerrainDB
    {
        public TheaterDotMapFileInfo TheaterDotMap;
        public TheaterDotLxFileInfo[] TheaterDotLxFiles;
    }
}
