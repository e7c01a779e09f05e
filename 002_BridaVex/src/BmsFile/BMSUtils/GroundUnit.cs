namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A land unit: the unit part, then its orders, division and assigned objective.
    /// </summary>
    public class GroundUnit : Unit
    {
        public byte orders;
        public short division;
        public F4Structs.VU_ID aobj;

        protected GroundUnit()
        {
        }

        /// <summary>
        /// After the unit part: orders byte, Int16 division, the 8-byte objective id (11 bytes).
        /// </summary>
        public GroundUnit(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            orders = bytes[offset];
            offset += 1;
            division = System.BitConverter.ToInt16(bytes, offset);
            offset += 2;
            aobj = SectionReader.Id(bytes, ref offset);
        }
    }
}
