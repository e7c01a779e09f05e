using System;
using System.Text;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Small readers shared by the save-section parsers; each advances offset past what it reads.
    /// </summary>
    internal static class SectionReader
    {
        /// <summary>
        /// An 8-byte id, num before creator.
        /// </summary>
        public static F4Structs.VU_ID Id(byte[] bytes, ref int offset)
        {
            F4Structs.VU_ID id;
            id.num_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            id.creator_ = BitConverter.ToUInt32(bytes, offset);
            offset += 4;
            return id;
        }

        public static short Short(byte[] bytes, ref int offset)
        {
            short value = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            return value;
        }

        public static byte[] Bytes(byte[] bytes, ref int offset, int count)
        {
            var result = new byte[count];
            Array.Copy(bytes, offset, result, 0, count);
            offset += count;
            return result;
        }

        /// <summary>
        /// A fixed-width text run in the default code page, cut at its first NUL.
        /// </summary>
        public static string Text(byte[] bytes, ref int offset, int width)
        {
            string text = Encoding.Default.GetString(bytes, offset, width);
            offset += width;
            int end = text.IndexOf('\0');
            return end >= 0 ? text.Substring(0, end) : text;
        }

        /// <summary>
        /// A section body: an LZSS block of packedSize bytes at offset that expands to
        /// expandedSize bytes.
        /// </summary>
        public static byte[] Expand(byte[] bytes, int offset, int packedSize, int expandedSize)
        {
            var packed = new byte[packedSize + 1];
            Array.Copy(bytes, offset, packed, 0, packedSize);
            return MyLzz.Decompress(packed, expandedSize);
        }
    }
}
