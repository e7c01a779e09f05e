using System;

namespace BridaVex.BmsFile.BMSUtils;

/// <summary>
/// One objective's changed state, read from the expanded block.
/// </summary>
public class ObjectiveDeltas
{
    public F4Structs.VU_ID id;
    public ulong last_repair;
    public byte owner;
    public byte supply;
    public byte fuel;
    public byte losses;
    public byte numFstatus;
    public byte[] fStatus;

    protected ObjectiveDeltas()
    {
    }

    /// <summary>
    /// Reads three 4-byte ids and values, five single bytes, then the status bytes. offset advances
    /// past everything consumed.
    /// </summary>
    public ObjectiveDeltas(byte[] bytes, ref int offset, int version)
    {
        id.num_ = BitConverter.ToUInt32(bytes, offset);
        offset = offset + 4;
        id.creator_ = BitConverter.ToUInt32(bytes, offset);
        offset = offset + 4;
        last_repair = BitConverter.ToUInt32(bytes, offset);
        offset = offset + 4;
        owner = bytes[offset];
        offset = offset + 1;
        supply = bytes[offset];
        offset = offset + 1;
        fuel = bytes[offset];
        offset = offset + 1;
        losses = bytes[offset];
        offset = offset + 1;
        numFstatus = bytes[offset];
        offset = offset + 1;
        Array.Resize(ref fStatus, numFstatus);
        // Before version 64 exactly one status byte is stored, so numFstatus must be at least 1.
        if (version < 64)
        {
            fStatus[0] = bytes[offset];
            offset = offset + 1;
        }
        else
        {
            for (int i = numFstatus - 1, j = 0; !(j > i); j++)
            {
                fStatus[j] = bytes[offset];
                offset = offset + 1;
            }
        }

        // Only versions 83 to 99 carry a trailer. It skips 3 bytes, re-reads owner, skips 3 more,
        // then skips a length byte n plus n bytes (n = 4 skips 5).
        if (version >= 100 || version < 83)
        {
            return;
        }

        offset = offset + 3;
        owner = bytes[offset];
        offset = offset + 1;
        offset = offset + 3;
        int num2 = bytes[offset];
        offset = offset + num2;
        offset = offset + 1;
    }
}
