using System;
using System.IO;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// The units section (.uni). Each record's kind comes from its entity type's class entry:
    /// domain (classInfo_[0]) air 2, land 3 or sea 4 and type (classInfo_[2]): air 1 flight, 2
    /// package, 3 squadron; land 1 battalion, 2 brigade; sea 1 task force. The class byte
    /// (classInfo_[1]) is not checked; the code elsewhere takes 6 for units (GetPlaneUnitSqCT)
    /// and 7 for vehicles (the squadron texture names).
    /// </summary>
    public class UniFile
    {
        public Unit[] units;

        private const int DOMAIN_AIR = 2;
        private const int DOMAIN_LAND = 3;
        private const int DOMAIN_SEA = 4;

        /// <summary>
        /// The section starts with an Int32 packed size, an Int16 unit count and the Int32
        /// expanded size; the LZSS block from byte 10 expands to the unit records. A record whose
        /// entity type has no class entry or names no unit kind throws InvalidDataException.
        /// export is not used when reading.
        /// </summary>
        public UniFile(byte[] bytes, int version, F4Structs.Falcon4EntityClassType[] classTable, bool export)
        {
            int packedSize = BitConverter.ToInt32(bytes, 0);
            short numUnits = BitConverter.ToInt16(bytes, 4);
            int expandedSize = BitConverter.ToInt32(bytes, 6);
            byte[] data = SectionReader.Expand(bytes, 10, packedSize, expandedSize);
            int offset = 0;
            units = new Unit[numUnits];
            for (int i = 0; i < numUnits; i++)
            {
                int classIndex = BitConverter.ToUInt16(data, offset) - 100;
                if (classIndex < 0 || classIndex >= classTable.Length)
                {
                    throw new InvalidDataException("Unit " + i + " has entity type " + (classIndex + 100) + ", which has no class entry.");
                }
                byte[] classInfo = classTable[classIndex].vuClassData.classInfo_;
                units[i] = ReadUnit(data, ref offset, version, classInfo[0], classInfo[2]);
                if (units[i] is null)
                {
                    throw new InvalidDataException("Unit " + i + " has entity type " + (classIndex + 100) + ", which is no unit kind.");
                }
            }
        }

        private static Unit ReadUnit(byte[] data, ref int offset, int version, int domain, int type)
        {
            switch (domain * 16 + type)
            {
                case DOMAIN_AIR * 16 + 1:
                    return new Flight(data, ref offset, version);
                case DOMAIN_AIR * 16 + 2:
                    return new Package(data, ref offset, version);
                case DOMAIN_AIR * 16 + 3:
                    return new Squadron(data, ref offset, version);
                case DOMAIN_LAND * 16 + 1:
                    return new Battalion(data, ref offset, version);
                case DOMAIN_LAND * 16 + 2:
                    return new Brigade(data, ref offset, version);
                case DOMAIN_SEA * 16 + 1:
                    return new TaskForce(data, ref offset, version);
                default:
                    return null;
            }
        }
    }
}
