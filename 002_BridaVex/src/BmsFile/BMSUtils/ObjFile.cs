using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The objectives section (.obj).
    /// </summary>
    public class ObjFile
    {
        public Objective[] objectives;

        /// <summary>
        /// From offset: Int16 objective count, Int32 expanded size, Int32 packed size; the LZSS
        /// block after these 10 bytes expands to the objective records. offset ends past the
        /// packed block.
        /// </summary>
        public ObjFile(byte[] bytes, int version, ref int offset)
        {
            short numObjectives = BitConverter.ToInt16(bytes, offset);
            int expandedSize = BitConverter.ToInt32(bytes, offset + 2);
            int packedSize = BitConverter.ToInt32(bytes, offset + 6);
            byte[] data = SectionReader.Expand(bytes, offset + 10, packedSize, expandedSize);
            offset += 10 + packedSize;
            int pos = 0;
            objectives = new Objective[numObjectives];
            for (int i = 0; i < numObjectives; i++)
            {
                objectives[i] = new Objective(data, ref pos, version, 0);
            }
        }
    }
}
