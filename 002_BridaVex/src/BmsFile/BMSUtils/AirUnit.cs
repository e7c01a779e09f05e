namespace BridaVex.BmsFile.BMSUtils
{
    public class AirUnit : Unit
    {
        /// <summary>
        /// Only subclasses can create an instance without reading bytes.
        /// </summary>
        protected AirUnit()
        {
        }
        /// <summary>
        /// All reading is done by Unit, which also advances offset.
        /// </summary>
        public AirUnit(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
        }
    }
}
