namespace BridaVex.setup
{
	public enum IconShape
	{
		/// <summary>
		/// Numbers follow declaration order, so inserting a member shifts every later value.
		/// </summary>
		ArrowDown,
		ArrowLeft,
		ArrowRight,
		ArrowUp,
		Check,
		Circle,
		Diamond,
		Exclamation,
		Info,
		Minus,
		OpenCircle,
		OpenDiamond,
		OpenSquare,
		OpenTriangleDown,
		OpenTriangleLeft,
		OpenTriangleRight,
		OpenTriangle,
		Plus,
		Question,
		Square,
		Star,
		TriangleDown,
		TriangleLeft,
		TriangleRight,
		Triangle,
		Warning,
		X
	}
}
