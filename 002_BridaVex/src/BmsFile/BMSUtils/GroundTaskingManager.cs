namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// A team's ground tasking manager.
    /// </summary>
    public class GroundTaskingManager : CampaignManager
    {
        public short flags;

        protected GroundTaskingManager()
        {
        }

        /// <summary>
        /// After the manager part: Int16 flags.
        /// </summary>
        public GroundTaskingManager(byte[] bytes, ref int offset, int version) : base(bytes, ref offset, version)
        {
            flags = SectionReader.Short(bytes, ref offset);
        }
    }
}
