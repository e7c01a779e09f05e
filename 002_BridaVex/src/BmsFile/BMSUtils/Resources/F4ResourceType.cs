namespace BridaVex.BmsFile.BMSUtils.Resources
{
	public enum F4ResourceType : uint
	{
		/// <summary>
		/// Unknown is 0, so a zeroed or unset value reads as Unknown.
		/// </summary>
		Unknown = 0,
		ImageResource = 100,
		SoundResource = 101,
		FlatResource = 102
	}
}
