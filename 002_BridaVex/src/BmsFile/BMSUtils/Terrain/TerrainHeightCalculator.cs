using System;

namespace BridaVex.BmsFile.BMSUtils.Terrain
{
    /// <summary>Ground height in feet at a campaign position, from the loaded level of detail.</summary>
    public class TerrainHeightCalculator
    {
        /// <summary>
        /// Finds the post row (north) and column (east) on the most detailed loaded level,
        /// where posts lie FeetBetweenL0Posts * 2^level apart, reads the block that holds it
        /// (blocks of 16 x 16 posts, row by row) and interpolates between the four posts
        /// around the position.
        /// </summary>
        public float CalculateTerrainHeight(float feetNorth, float feetEast, TerrainDB terrainDB)
        {
            var map = terrainDB.TheaterDotMap;
            TheaterDotLxFileInfo level = null;
            foreach (var l in terrainDB.TheaterDotLxFiles ?? new TheaterDotLxFileInfo[0])
            {
                if (l != null)
                {
                    level = l;
                    break;
                }
            }
            if (map is null || level is null)
            {
                return 0f;
            }
            double spacing = map.FeetBetweenL0Posts * Math.Pow(2, level.LoDLevel);
            double row = feetNorth / spacing;
            double col = feetEast / spacing;
            int r0 = (int)Math.Floor(row);
            int c0 = (int)Math.Floor(col);
            double fr = row - r0;
            double fc = col - c0;
            double h00 = Post(map, level, r0, c0);
            double h01 = Post(map, level, r0, c0 + 1);
            double h10 = Post(map, level, r0 + 1, c0);
            double h11 = Post(map, level, r0 + 1, c0 + 1);
            return (float)((h00 * (1 - fc) + h01 * fc) * (1 - fr) + (h10 * (1 - fc) + h11 * fc) * fr);
        }

        private static double Post(TheaterDotMapFileInfo map, TheaterDotLxFileInfo level, int row, int col)
        {
            int widthBlocks = (int)map.LODMapWidths[level.LoDLevel];
            int heightBlocks = (int)map.LODMapHeights[level.LoDLevel];
            row = Math.Max(0, Math.Min(row, heightBlocks * 16 - 1));
            col = Math.Max(0, Math.Min(col, widthBlocks * 16 - 1));
            int block = row / 16 * widthBlocks + col / 16;
            if (block >= level.O.Length)
            {
                return 0;
            }
            int first = (int)(level.O[block].LRecordStartingOffset / (uint)level.LRecordSizeInBytes);
            int index = first + row % 16 * 16 + col % 16;
            return index < level.L.Length ? level.L[index].Elevation : 0;
        }
    }
}
