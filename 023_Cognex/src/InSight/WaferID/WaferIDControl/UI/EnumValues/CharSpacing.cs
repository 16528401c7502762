using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible character spacing values for OCRs and Data Matrix codes.
	/// </summary>
	public sealed class CharSpacing
	{
		/// <summary>
		/// The private constructor means no instances; the items are static.
		/// </summary>
		private CharSpacing() { }

		/// <summary>
		/// Keep this above the items so that they are built with this class's type number rather
		/// than zero.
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
		/// The standard character spacing value.
		/// </summary>
		public static readonly EnumerationItem Standard = new EnumerationItem(1, R.Strings.CharSpacingStandard(), type);

		/// <summary>
		/// The relaxed character spacing value.
		/// </summary>
		public static readonly EnumerationItem Relaxed = new EnumerationItem(2, R.Strings.CharSpacingRelaxed(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Standard;

		/// <summary>
		/// Must remain the last field, so that Standard and Relaxed are already set when the list
		/// is gathered. The numbering starts at 1 here, not 0.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(CharSpacing));
	}
}
