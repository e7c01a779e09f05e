using BridaVex.BmsFile.BMSUtils.Terrain.Structs;

namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    /// <summary>One level of detail: the block offsets (.oN) and the post records (.lN).</summary>
    public class TheaterDotLxFileInfo
    {
        public uint LoDLevel;
        public int LRecordSizeInBytes;
        public TheaterDotOxFileRecord[] O;
        public TheaterDotLxFileRecord[] L;
    }
}
