using System.IO;

namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    public class TheaterDotMapFileReader
    {
        /// <summary>
        /// Reads theater.map: post spacing (float), MEA width and height (uint), MEA factor
        /// (float), level count and the last near/far tiled levels (uint), two 256-entry
        /// palettes, per level its width and height in blocks, then flags and the origin
        /// longitude and latitude (float) where the file has them.
        /// </summary>
        public TheaterDotMapFileInfo ReadTheaterDotMapFile(string fileName)
        {
            var info = new TheaterDotMapFileInfo();
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                info.FeetBetweenL0Posts = reader.ReadSingle();
                info.MEAMapWidth = reader.ReadUInt32();
                info.MEAMapHeight = reader.ReadUInt32();
                info.FeetToMeaCellConversionFactor = reader.ReadSingle();
                info.NumLODs = reader.ReadUInt32();
                info.LastNearTiledLOD = reader.ReadUInt32();
                info.LastFarTiledLOD = reader.ReadUInt32();
                info.Pallete = ReadUInts(reader, 256);
                info.GreenPallete = ReadUInts(reader, 256);
                info.LODMapWidths = new uint[info.NumLODs];
                info.LODMapHeights = new uint[info.NumLODs];
                for (int i = 0; i < info.NumLODs; i++)
                {
                    info.LODMapWidths[i] = reader.ReadUInt32();
                    info.LODMapHeights[i] = reader.ReadUInt32();
                }
                if (reader.BaseStream.Length - reader.BaseStream.Position >= 12)
                {
                    info.flags = reader.ReadUInt32();
                    info.baseLong = reader.ReadSingle();
                    info.baseLat = reader.ReadSingle();
                }
            }
            return info;
        }

        private static uint[] ReadUInts(BinaryReader reader, int count)
        {
            var values = new uint[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadUInt32();
            }
            return values;
        }
    }
}
