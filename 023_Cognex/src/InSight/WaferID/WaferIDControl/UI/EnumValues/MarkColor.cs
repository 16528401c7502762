using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible mark color values.
	/// </summary>
	public sealed class MarkColor
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private MarkColor() { }

		/// <summary>
		/// Keep this first so that Black and White are built with this class's type number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The black mark color.
		/// </summary>
		public static readonly EnumerationItem Black = new EnumerationItem(0, R.Strings.ColorBlack(), type);

		/// <summary>
		/// The white mark color.
		/// </summary>
		public static readonly EnumerationItem White = new EnumerationItem(1, R.Strings.ColorWhite(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Black;

		/// <summary>
		/// Must remain the last field, so that both colours are set before the list is gathered.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(MarkColor));
	}
}
