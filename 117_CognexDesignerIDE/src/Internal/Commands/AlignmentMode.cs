namespace Cognex.Designer.IDE.Internal.Commands
{
	/// <summary>
	/// Modes used to align elements.
	/// </summary>
	public enum AlignmentMode
	{
		/// <summary>
		/// These explicit values fix the numeric value of each mode.
		/// </summary>
		Lefts = 0,
		Tops = 1,
		Rights = 2,
		Bottoms = 3,
		Middles = 4,
		Centers = 5
	}
}
