using System;

namespace BridaVex.BmsFile.BMSUtils;

/// <summary>
/// Objective change records read from a compressed block.
/// </summary>
public class ObdFile
{
    public ObjectiveDeltas[] deltas;
    protected int _version;

    protected ObdFile()
    {
        _version = 0;
    }

    /// <summary>
    /// deltas stays null when the header's expanded length is zero or implausible.
    /// </summary>
    public ObdFile(byte[] compressed, int version) : this()
    {
        _version = version;
        short numObjectiveDeltas = 0;
        var bytes = Expand(compressed, ref numObjectiveDeltas);
        if (bytes != null)
        {
            Decode(bytes, version, numObjectiveDeltas);
        }
    }

    protected void Decode(byte[] bytes, int version, short numObjectiveDeltas)
    {
        deltas = new ObjectiveDeltas[checked(numObjectiveDeltas - 1 + 1)];
        var offset = 0;
        for (var i = 0; i < numObjectiveDeltas; i = checked(i + 1))
        {
            var t = new ObjectiveDeltas(bytes, ref offset, version);
            deltas[i] = t;
        }
    }

    /// <summary>
    /// Header: an Int32 that is not used, an Int16 record count, and the Int32 expanded length. The
    /// packed data starts at byte 10.
    /// </summary>
    protected static byte[] Expand(byte[] compressed, ref short numObjectiveDeltas)
    {
        var offset = 0;
        BitConverter.ToInt32(compressed, offset);
        offset = checked(offset + 4);
        numObjectiveDeltas = BitConverter.ToInt16(compressed, offset);
        offset = checked(offset + 2);
        var decompressedLength = BitConverter.ToInt32(compressed, offset);
        offset = checked(offset + 4);
        byte[] decompressedBytes;
        if (decompressedLength == 0 || !IsPlausibleExpandedLength(decompressedLength, compressed.Length - 10))
        {
            decompressedBytes = null;
        }
        else
        {
            var data = new byte[checked(unchecked(compressed.Length) - 11 + 1)];
            Array.Copy(compressed, 10, data, 0, data.Length);
            decompressedBytes = MyLzz.Decompress(data, decompressedLength);
        }

        return decompressedBytes;
    }

    /// <summary>
    /// Example: 100 packed bytes allow at most 900 expanded bytes.
    /// </summary>
    private static bool IsPlausibleExpandedLength(int expandedLength, int packedLength)
    {
        // An LZSS reference of two input bytes expands to at most 17 output bytes.
        return expandedLength > 0 && packedLength > 0 && expandedLength <= (long)packedLength * 9;
    }
}
