using System;
using System.IO;
using System.Text;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// Writes the binary files of the simulator stand-in's Korea theater (stubs/FalconBMS):
    /// the campaign cell map (.thr), the terrain header, level-2 posts and texture list, the
    /// patch resource bundle, the object header and the theater's campaign (QuickSave.StandIn).
    /// The output is the same on every run.
    /// </summary>
    public static class InstallData
    {
        public const int ThrSize = 64;
        public const int Lod2Blocks = 4;
        public const float FeetBetweenL0Posts = 13120f;
        public const float BaseLat = 33.5f;
        public const float BaseLong = 124f;

        public static void Write(string root)
        {
            string data = Path.Combine(root, "Data");
            string korea = Path.Combine(data, "Terrdata", "korea");

            // .thr: i16 width, i16 height, a spare byte, one byte per cell.
            var thr = new byte[5 + ThrSize * ThrSize];
            BitConverter.GetBytes((short)ThrSize).CopyTo(thr, 0);
            BitConverter.GetBytes((short)ThrSize).CopyTo(thr, 2);
            for (int i = 0; i < ThrSize * ThrSize; i++)
            {
                thr[5 + i] = (byte)(i % 7);
            }
            Save(Path.Combine(data, "Campaign", "Save", "Korea.thr"), thr);

            Save(Path.Combine(korea, "terrain", "theater.map"), TheaterMap());
            WriteLevel2(Path.Combine(korea, "terrain"));
            Save(Path.Combine(korea, "texture", "texture.bin"), TextureBin());

            // An empty patch bundle: index of size 8 (size and version only), empty data file.
            var idx = new MemoryStream();
            var w = new BinaryWriter(idx);
            w.Write(8u);
            w.Write(1u);
            Save(Path.Combine(data, "art", "resource", "patches.idx"), idx.ToArray());
            Save(Path.Combine(data, "art", "resource", "patches.rsc"), new byte[8]);

            // Object header: version, two colours, no dark colours, no palettes.
            var hdr = new MemoryStream();
            w = new BinaryWriter(hdr);
            w.Write(2);
            w.Write(2);
            for (int i = 0; i < 8; i++)
            {
                w.Write(1f);
            }
            w.Write(0);
            w.Write(0);
            Save(Path.Combine(data, "Terrdata", "objects", "KoreaObj.hdr"), hdr.ToArray());

            // The theater's campaign under both names (BmsFile reads TE_NEW_NT.TAC for 4.38, TE_NEW.TAC otherwise).
            byte[] tac = QuickSave.StandIn();
            Save(Path.Combine(data, "Campaign", "TE_NEW.TAC"), tac);
            Save(Path.Combine(data, "Campaign", "TE_NEW_NT.TAC"), tac);
        }

        /// <summary>The height of a level-2 post: rising 10 ft per post north and 1 ft per post east.</summary>
        public static ushort PostHeight(int row, int col) => (ushort)(row * 10 + col);

        private static byte[] TheaterMap()
        {
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(FeetBetweenL0Posts);
            w.Write(64u);
            w.Write(64u);
            w.Write(1f / 52480f);
            w.Write(3u);
            w.Write(2u);
            w.Write(2u);
            w.Write(new byte[256 * 4 * 2]);
            for (uint lod = 0; lod < 3; lod++)
            {
                w.Write((uint)Lod2Blocks << (int)(2 - lod));
                w.Write((uint)Lod2Blocks << (int)(2 - lod));
            }
            w.Write(0u);
            w.Write(BaseLong);
            w.Write(BaseLat);
            return s.ToArray();
        }

        /// <summary>theater.O2 / theater.L2: blocks row by row, 256 nine-byte posts each.</summary>
        private static void WriteLevel2(string dir)
        {
            var o = new BinaryWriter(new MemoryStream());
            var l = new BinaryWriter(new MemoryStream());
            for (int block = 0; block < Lod2Blocks * Lod2Blocks; block++)
            {
                o.Write((uint)l.BaseStream.Position);
                for (int p = 0; p < 256; p++)
                {
                    int row = block / Lod2Blocks * 16 + p / 16;
                    int col = block % Lod2Blocks * 16 + p % 16;
                    l.Write(1u);
                    l.Write(PostHeight(row, col));
                    l.Write((byte)0);
                    l.Write((byte)0);
                    l.Write((byte)0);
                }
            }
            Save(Path.Combine(dir, "theater.O2"), ((MemoryStream)o.BaseStream).ToArray());
            Save(Path.Combine(dir, "theater.L2"), ((MemoryStream)l.BaseStream).ToArray());
        }

        /// <summary>One texture set of one tile with no areas or paths.</summary>
        private static byte[] TextureBin()
        {
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(1);
            w.Write(1);
            w.Write(1);
            w.Write((byte)0);
            w.Write(Encoding.ASCII.GetBytes("H00000C.PCX".PadRight(20, '\0')));
            w.Write(0);
            w.Write(0);
            return s.ToArray();
        }

        private static void Save(string path, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }
    }
}
