namespace Cognex.Designer.IDE.Internal.Converters
{
	/// <summary>
	/// Modes used to flatten strings.
	/// </summary>
	public enum StringFlatMode
	{
		/// <summary>
		/// The explicit values keep the numbers of each mode fixed.
		/// </summary>
		Ellipse = 0,
		Combine = 1
	}
}
