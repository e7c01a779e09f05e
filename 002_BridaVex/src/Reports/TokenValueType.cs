namespace BridaVex.Reports
{
	public enum TokenValueType
	{
		/// <summary>
		/// Text is 0, so an unset TokenValueType defaults to Text.
		/// </summary>
		Text = 0,
		Number = 1,
		Date = 2
	}
}
