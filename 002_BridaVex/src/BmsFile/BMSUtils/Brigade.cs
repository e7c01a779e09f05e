using System;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Clase que gestiona brigadas
    /// </summary>
    public class Brigade : GroundUnit
    {
        public F4Structs.VU_ID[] element;
        public byte elements;

        protected Brigade()
        {
        }

        public Brigade(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            // A count byte follows, then that many 8-byte VU_IDs, num before creator; 3 elements
            // advance offset by 25.
            this.elements = bytes[offset];
            checked
            {
                offset++;
                // This equals elements, so a count of 0 gives an empty array and skips the loop.
                this.element = new F4Structs.VU_ID[(int)Math.Round(this.elements - 1.0) + 1];
                int num = this.elements - 1;
                for (int i = 0; i <= num; i++)
                {
                    F4Structs.VU_ID element = default(F4Structs.VU_ID);
                    element.num_ = BitConverter.ToUInt32(bytes, offset);
                    offset += 4;
                    element.creator_ = BitConverter.ToUInt32(bytes, offset);
                    offset += 4;
                    this.element[i] = element;
                }
            }
        }
    }
}
