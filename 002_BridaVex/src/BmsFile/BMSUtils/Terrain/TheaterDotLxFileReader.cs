/*
 * Loads one terrain level of detail from the theater's .O and .L file pair into a
 * TheaterDotLxFileInfo. The post record size is worked out from the two file lengths.
 * TerrainHeightCalculator later divides the .O offsets by that size to find each block's posts.
 */
using System;
using System.IO;
using BridaVex.BmsFile.BMSUtils.Terrain.Structs;

namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    public class TheaterDotLxFileReader
    {
        /// <summary>
        /// Reads theater[_tileset].oN (one uint offset per block) and theater[_tileset].lN (256
        /// post records per block). A record holds the texture id (uint, or ushort in 7-byte
        /// records), the elevation (ushort), the palette index and two spare bytes.
        /// </summary>
        public TheaterDotLxFileInfo LoadTheaterDotLxFile(uint lod, string terrainDir, string tileSet)
        {
            // Only the directory part of terrainDir is kept, and with no tile set the file stem is
            // plain "theater".
            string stem = Path.Combine(Path.GetDirectoryName(terrainDir) ?? "", string.IsNullOrEmpty(tileSet) ? "theater" : "theater_" + tileSet);
            byte[] oBytes = File.ReadAllBytes(stem + ".O" + lod);
            byte[] lBytes = File.ReadAllBytes(stem + ".L" + lod);
            var info = new TheaterDotLxFileInfo { LoDLevel = lod };
            // Any bytes past the last whole multiple of 4 are ignored.
            int blocks = oBytes.Length / 4;
            info.O = new TheaterDotOxFileRecord[blocks];
            for (int i = 0; i < blocks; i++)
            {
                info.O[i].LRecordStartingOffset = BitConverter.ToUInt32(oBytes, i * 4);
            }
            int records = blocks * 256;
            // For example, 100 blocks and a 230400-byte .L give 230400 / 25600 = 9 bytes per
            // record; an empty .O file falls back to 9.
            info.LRecordSizeInBytes = records == 0 ? 9 : lBytes.Length / records;
            int size = info.LRecordSizeInBytes;
            // Math.Max avoids dividing by zero when size comes out 0, which happens when the .L
            // file is shorter than the record count.
            info.L = new TheaterDotLxFileRecord[lBytes.Length / Math.Max(size, 1)];
            for (int i = 0; i < info.L.Length; i++)
            {
                int p = i * size;
                // Records of 9 or more bytes have a 4-byte texture id and smaller ones a 2-byte
                // id, so a 7-byte record is 2 + 2 + 3 bytes; bytes past the last spare byte are
                // skipped.
                int texBytes = size >= 9 ? 4 : 2;
                info.L[i].TextureId = texBytes == 4 ? BitConverter.ToUInt32(lBytes, p) : BitConverter.ToUInt16(lBytes, p);
                info.L[i].Elevation = BitConverter.ToUInt16(lBytes, p + texBytes);
                info.L[i].Pallete = lBytes[p + texBytes + 2];
                info.L[i].X1 = lBytes[p + texBytes + 3];
                info.L[i].X2 = lBytes[p + texBytes + 4];
            }
            return info;
        }
    }
}
