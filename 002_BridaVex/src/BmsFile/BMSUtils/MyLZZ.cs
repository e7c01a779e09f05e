namespace BridaVex.BmsFile.BMSUtils;

/// <summary>
/// LZSS decoder with a 4096-byte ring buffer.
/// </summary>
public class MyLzz
{
    public static byte[] Decompress(byte[] compressedData, int outputSize)
    {
        var output = new byte[outputSize];
        LZSS_Expand(compressedData, output, outputSize);
        return output;
    }

    /// <summary>
    /// Each flag byte is read least-significant bit first. A set bit means a literal byte. A clear
    /// bit means a two-byte reference: a 12-bit ring position, and a high nibble n that copies n +
    /// 2 bytes (2..17). A reference that would exceed remainingLength stops decoding early, leaving
    /// the rest of output zero.
    /// </summary>
    public static int LZSS_Expand(byte[] input, byte[] output, int remainingLength)
    {
        var slideMask = 1;
        var inPos = 1;
        var code = input[0];
        var outPos = 0;
        var ringBuff = new byte[4095 + 18];
        // References are absolute ring positions, so this start position fixes where the first
        // output byte lands. Unwritten ring bytes read as zero.
        var ringPos = 1;
        while (remainingLength > 0)
        {
            var newcode = 0;
            // All eight flag bits have been used, so the byte at inPos becomes the next flag byte
            // and is skipped before the data.
            if (slideMask == 256)
            {
                slideMask = 1;
                code = input[inPos];
                newcode = 1;
            }

            var oldmask = slideMask;
            slideMask *= 2;
            if ((oldmask & code) != 0)
            {
                if (newcode == 1)
                {
                    inPos++;
                }
                // Not compressed...
                var b = input[inPos];
                remainingLength--;
                ringBuff[ringPos] = b;
                output[outPos++] = b;
                inPos++;
                ringPos = (ringPos + 1) & 0xFFF;
            }
            else
            {
                if (newcode == 1)
                {
                    inPos++;
                }
                // We have a compressed byte...
                // read the source position
                // read the length
                var u = ((input[inPos] & 0xF) << 8) | input[inPos + 1];
                var i = (input[inPos] >> 4) + 1;
                inPos += 2;
                if (i >= remainingLength)
                {
                    return inPos - 1;
                }
                remainingLength -= i + 1;
                if (i >= 0)
                {
                    // We must *not* just copy from ringBuff[u] to ringBuff[ringPos].
                    // Since ringBuff[ringPos, ringPos+i] may overlap with ringBuff[u, u+i], there may be dependencies in execution order.
                    // Copy from bottom to top just works if ringBuff[ringPos, ringPos+i] is placed above or equal to ringBuff[u, u+i].
                    // Copy from top to bottom just works if ringBuff[ringPos, ringPos+i] is placed below or equal to ringBuff[u, u+i].
                    // We don't know what the situation is here. Just be safe...
                    var bufferOffset = u - outPos;
                    var numChars = i + 1;
                    do
                    {
                        var chr = ringBuff[(bufferOffset + outPos) & 0xFFF];
                        ringBuff[ringPos] = chr;
                        output[outPos++] = chr;
                        ringPos = (ringPos + 1) & 0xFFF;
                        numChars--;
                    } while (numChars > 0);
                }
            }

            slideMask = oldmask * 2;
        }

        return inPos - 1;
    }
}
