namespace Cognex.Designer.EZ
{
	/// <summary>
	/// The color sets a display palette offers: White, and Other for the rest.
	/// </summary>
	public enum PaletteKind
	{
		White = 0,
		Other = 1
	}
}
