namespace BridaVex.BmsFile.BMSUtils
{
	public enum BattalionType : int
	{
		/// <summary>
		/// All is 0, so default(BattalionType) reads as All; the numbering skips 6.
		/// </summary>
		All = 0,
		AAA = 1,
		Armored = 2,
		Tank = 3,
		TomedGun = 4,
		Missile = 5,
		AirDefense = 7,
	}
}
