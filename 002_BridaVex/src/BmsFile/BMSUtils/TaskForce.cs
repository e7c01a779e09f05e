namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A naval unit: the unit part, then its orders and supply bytes.
    /// </summary>
    public class TaskForce : Unit
    {
        public byte orders;
        public byte supply;

        protected TaskForce()
        {
        }

        public TaskForce(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            orders = bytes[offset++];
            supply = bytes[offset++];
        }
    }
}
