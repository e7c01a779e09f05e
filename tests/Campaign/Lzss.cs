using System.Collections.Generic;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// LZSS encoder for test saves, the counterpart of the plug-in's decoder: a flag byte per
    /// eight items, least significant bit first, 1 = literal; a reference is
    /// ((length - 2) &lt;&lt; 4 | position &gt;&gt; 8, position &amp; 0xFF), position absolute in a
    /// 4096-byte ring whose first output byte sits at 1. Matches of 3 to 17 bytes.
    /// </summary>
    public static class Lzss
    {
        public static byte[] Compress(byte[] data)
        {
            var output = new List<byte>();
            int flagAt = -1;
            int bit = 8;
            int i = 0;
            while (i < data.Length)
            {
                if (bit == 8)
                {
                    flagAt = output.Count;
                    output.Add(0);
                    bit = 0;
                }
                int bestLength = 0;
                int bestFrom = 0;
                for (int from = System.Math.Max(0, i - 4000); from < i; from++)
                {
                    int length = 0;
                    while (length < 17 && i + length < data.Length && data[from + length] == data[i + length])
                    {
                        length++;
                    }
                    if (length > bestLength)
                    {
                        bestLength = length;
                        bestFrom = from;
                    }
                }
                if (bestLength >= 3)
                {
                    int position = (bestFrom + 1) & 0xFFF;
                    output.Add((byte)(((bestLength - 2) << 4) | (position >> 8)));
                    output.Add((byte)(position & 0xFF));
                    i += bestLength;
                }
                else
                {
                    output[flagAt] |= (byte)(1 << bit);
                    output.Add(data[i]);
                    i++;
                }
                bit++;
            }
            return output.ToArray();
        }
    }
}
