namespace BridaVex.commands.BmsDb
{
	public struct myTheaterDotLxFileInfo
	{
		/// <summary>
		/// In a default instance both arrays are null and hold no records.
		/// </summary>
		public myTheaterDotLxFileRecord[] L;
		public uint LRecordSizeBytes;
		public uint LoDLevel;
		public ushort MaxElevation;
		public ushort MinElevation;
		public myTheaterDotOxFileRecord[] O;
		public uint maxTexOffset;
		public uint minTexOffset;
	}
}
