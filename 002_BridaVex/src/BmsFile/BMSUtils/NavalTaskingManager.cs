using System;

namespace BridaVex.BmsFile.BMSUtils;

public class NavalTaskingManager : CampaignManager
{
    public short flags;

    protected NavalTaskingManager()
    {
    }

    /// <summary>
    /// The base CampaignManager fields are read first, then a 2-byte flags value. offset ends past
    /// both.
    /// </summary>
    public NavalTaskingManager(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
    {
        flags = BitConverter.ToInt16(bytes, offset);
        offset = checked(offset + 2);
    }
}
