using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible Stroke Thickness values.
	/// </summary>
	public sealed class StrokeThickness
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private StrokeThickness() { }

		/// <summary>
		/// Keep this above the items so that each is built with this class's type number rather
		/// than zero.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds Normal, Thick and Thin, numbered 0 to 2. Thin is numbered after Thick, so the
			// numbers do not follow thickness.
			get { return items; }
		}

		/// <summary>
		/// Normal stroke thickness.
		/// </summary>
		public static readonly EnumerationItem Normal = new EnumerationItem(0, R.Strings.StrokeThicknessNormal(), type);

		/// <summary>
		/// Thick stroke thickness.
		/// </summary>
		public static readonly EnumerationItem Thick = new EnumerationItem(1, R.Strings.StrokeThicknessThick(), type);

		/// <summary>
		/// Thin stroke thickness.
		/// </summary>
		public static readonly EnumerationItem Thin = new EnumerationItem(2, R.Strings.StrokeThicknessThin(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Normal;

		/// <summary>
		/// Must stay the last field so that all three items are set before the list is gathered.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(StrokeThickness));
	}
}
