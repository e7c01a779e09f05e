using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace BridaVex.BmsFile.BMSUtils.Resources
{
    /// <summary>
    /// Reads a resource bundle: the index file (.idx) lists the resources, the data file of the
    /// same name (.rsc) holds their bytes. The index starts with its size and version (uint);
    /// each entry starts with its type (uint, F4ResourceType) and a 32-byte ID. An image entry
    /// goes on with flags (uint), centre x/y, width, height (short), image offset, palette size
    /// and palette offset (uint); a sound entry with flags, channels, sound type (short), offset
    /// and header size; a flat entry with offset and size.
    /// </summary>
    public class F4ResourceBundleReader
    {
        private const uint Rsc8Bit = 0x00000001;
        private const uint Rsc16Bit = 0x00000002;

        private struct Entry
        {
            public F4ResourceType Type;
            public string ID;
            public uint Flags;
            public short Width;
            public short Height;
            public uint ImageOffset;
            public uint PaletteSize;
            public uint PaletteOffset;
        }

        private Entry[] _entries = new Entry[0];
        private byte[] _data = new byte[0];

        public int NumResources => _entries.Length;

        public void Load(string idxPath)
        {
            byte[] idx = File.ReadAllBytes(idxPath);
            string rscPath = Path.ChangeExtension(idxPath, ".rsc");
            _data = File.Exists(rscPath) ? File.ReadAllBytes(rscPath) : new byte[0];
            var list = new System.Collections.Generic.List<Entry>();
            int end = Math.Min(idx.Length, (int)BitConverter.ToUInt32(idx, 0));
            int pos = 8;
            while (pos + 36 <= end)
            {
                var e = new Entry
                {
                    Type = (F4ResourceType)BitConverter.ToUInt32(idx, pos),
                    ID = CString(idx, pos + 4, 32)
                };
                pos += 36;
                switch (e.Type)
                {
                    case F4ResourceType.ImageResource:
                        e.Flags = BitConverter.ToUInt32(idx, pos);
                        e.Width = BitConverter.ToInt16(idx, pos + 8);
                        e.Height = BitConverter.ToInt16(idx, pos + 10);
                        e.ImageOffset = BitConverter.ToUInt32(idx, pos + 12);
                        e.PaletteSize = BitConverter.ToUInt32(idx, pos + 16);
                        e.PaletteOffset = BitConverter.ToUInt32(idx, pos + 20);
                        pos += 24;
                        break;
                    case F4ResourceType.SoundResource:
                        pos += 16;
                        break;
                    case F4ResourceType.FlatResource:
                        pos += 8;
                        break;
                    default:
                        throw new InvalidDataException("Unknown resource type in " + idxPath);
                }
                list.Add(e);
            }
            _entries = list.ToArray();
        }

        public F4ResourceType GetResourceType(int index) => _entries[index].Type;

        public string GetResourceID(int index) => _entries[index].ID;

        /// <summary>The image as a bitmap; 16-bit pixels and palette entries are RGB 5-6-5.</summary>
        public Bitmap GetImageResource(int index) => Decode(_entries[index], false);

        /// <summary>The theater map image; its 16-bit pixels and palette entries are RGB 5-5-5.</summary>
        public Bitmap GetImageResourceTheater(int index) => Decode(_entries[index], true);

        private Bitmap Decode(Entry e, bool rgb555)
        {
            if (e.Type != F4ResourceType.ImageResource)
            {
                return null;
            }
            var bmp = new Bitmap(e.Width, e.Height);
            for (int y = 0; y < e.Height; y++)
            {
                for (int x = 0; x < e.Width; x++)
                {
                    int i = y * e.Width + x;
                    ushort pixel;
                    if ((e.Flags & Rsc8Bit) != 0)
                    {
                        byte p = _data[e.ImageOffset + i];
                        pixel = BitConverter.ToUInt16(_data, (int)e.PaletteOffset + p * 2);
                    }
                    else
                    {
                        pixel = BitConverter.ToUInt16(_data, (int)e.ImageOffset + i * 2);
                    }
                    bmp.SetPixel(x, y, rgb555 ? From555(pixel) : From565(pixel));
                }
            }
            return bmp;
        }

        private static Color From565(ushort p) => Color.FromArgb((p >> 11 & 0x1F) * 255 / 31, (p >> 5 & 0x3F) * 255 / 63, (p & 0x1F) * 255 / 31);

        private static Color From555(ushort p) => Color.FromArgb((p >> 10 & 0x1F) * 255 / 31, (p >> 5 & 0x1F) * 255 / 31, (p & 0x1F) * 255 / 31);

        private static string CString(byte[] bytes, int start, int length)
        {
            string s = Encoding.ASCII.GetString(bytes, start, length);
            int nul = s.IndexOf('\0');
            return nul >= 0 ? s.Substring(0, nul) : s;
        }
    }
}
