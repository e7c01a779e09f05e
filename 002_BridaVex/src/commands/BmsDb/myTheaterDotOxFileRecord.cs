namespace BridaVex.commands.BmsDb
{
	public struct myTheaterDotOxFileRecord
	{
		/// <summary>
		/// Same single unsigned 32-bit offset as TheaterDotOxFileRecord.
		/// </summary>
		public uint LRecordStartingOffset;
	}
}
