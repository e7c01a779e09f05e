namespace BridaVex.BmsFile.BMSUtils.Terrain.Structs
{
	public struct TheaterDotOxFileRecord
	{
		/// <summary>
		/// Unsigned 32-bit offset, so it can never be negative.
		/// </summary>
		public uint LRecordStartingOffset;
	}
}
