using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The persistent objects section (.pst): wrecks and craters left on the map.
    /// </summary>
    public class PstFile
    {
        public F4Structs.PersistantObject[] persistantObjects;

        /// <summary>
        /// Int16 count, then per object Single x and y, the 8-byte id of the campaign object it
        /// belongs to, Int16 visType and Int16 flags (20 bytes).
        /// </summary>
        public PstFile(byte[] bytes, int version)
        {
            int offset = 0;
            short count = SectionReader.Short(bytes, ref offset);
            persistantObjects = new F4Structs.PersistantObject[count];
            for (int i = 0; i < count; i++)
            {
                persistantObjects[i].x = BitConverter.ToSingle(bytes, offset);
                offset += 4;
                persistantObjects[i].y = BitConverter.ToSingle(bytes, offset);
                offset += 4;
                persistantObjects[i].campObject = SectionReader.Id(bytes, ref offset);
                persistantObjects[i].visType = SectionReader.Short(bytes, ref offset);
                persistantObjects[i].flags = SectionReader.Short(bytes, ref offset);
            }
        }
    }
}
