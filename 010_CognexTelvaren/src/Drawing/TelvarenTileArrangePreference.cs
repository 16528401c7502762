/*
 * Tiling preferences: 1 to 5 run from ForceHorizontal to ForceVertical, and later names count on
 * from Auto (6) to VerticalOnly (17). Stacked (18) and Rows (19) fill the next values, while
 * Autmatic and Columns alias Auto and Vertical.
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenTileArrangePreference
	{
		ForceHorizontal	= 1,
		FavorHorizontal	= 2,
		Neutral			= 3,
		FavorVertical	= 4,
		ForceVertical	= 5,
		Auto,
		Film,
		Horizontal,
		RectangularOptimized,
		Square,
		TelvarenUIGridCalculated,
		Vertical,
		HorizontalOnly,
		PreferNarrow,
		PreferSquare,
		PreferWide,
		VerticalOnly,
		Autmatic = Auto,
		Rows = 19,
		Columns = Vertical,
		Stacked = 18
	}
}
