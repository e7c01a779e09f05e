namespace BridaVex.BmsFile.BMSUtils
{
	/// <summary>
	/// Numbers are explicit with gaps, and default(SelUnit) is 0, which names no member.
	/// </summary>
	public enum SelUnit : int
	{
		SQuad = 2,
		Package = 3,
		Flight = 4,
		Brigade = 6,
		Battalion = 7,
		TaskForce = 9
	}
}
