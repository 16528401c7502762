namespace Cognex.InSight.Controls.ViewModels.PropertySheet.Color
{
	/// <summary>
	/// The shape used to train a new color.
	/// </summary>
	public enum MatchColorTrainType
	{
		/// <summary>
		/// These values are numbered explicitly, so reordering the members does not change their
		/// stored numbers.
		/// </summary>
		Region = 0,
		Circle = 1,
		Point = 2,
		Annulus = 3,
		Polygon = 4,
	}
}
