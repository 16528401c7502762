using System;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible Barcode Type values.
	/// </summary>
	public sealed class BCType
	{
		/// <summary>
		/// The private constructor means no instances can be made; callers only use the static
		/// items.
		/// </summary>
		private BCType() { }

		/// <summary>
		/// Must stay above the items. Static fields are set in declaration order, so moving this
		/// below them would build each item with a type of zero instead of this class's own number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds every public item except DefaultValue. DefaultValue is marked to be left out
			// so the None entry does not appear twice.
			get { return items; }
		}

		/// <summary>
		/// Checks if the EnumerationItem is one of the compression types.
		/// </summary>
		/// <param name="value">EnumerationItem to check type.</param>
		/// <returns>True if the item is a compression type, false otherwise.</returns>
		public static bool IsCompressionType(EnumerationItem value)
		{
			// Only the ten CompressedN items return true; None and Base35 return false. A new
			// compression item must be added here as well as declared below.
			return (value == BCType.Compressed1 ||
				value == BCType.Compressed2 ||
				value == BCType.Compressed3 ||
				value == BCType.Compressed4 ||
				value == BCType.Compressed5 ||
				value == BCType.Compressed6 ||
				value == BCType.Compressed7 ||
				value == BCType.Compressed8 ||
				value == BCType.Compressed10 ||
				value == BCType.Compressed13);
		}

		/// <summary>
		/// No type mark.
		/// </summary>
		public static readonly EnumerationItem None = new EnumerationItem(0, R.Strings.BCTypeNone(), type);

		/// <summary>
		/// Base35 type.
		/// </summary>
		public static readonly EnumerationItem Base35 = new EnumerationItem(1, R.Strings.BCTypeBase35(), type);

		/// <summary>
		/// First compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed1 = new EnumerationItem(2, R.Strings.BCTypeCompressed1(), type);

		/// <summary>
		/// Second compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed2 = new EnumerationItem(3, R.Strings.BCTypeCompressed2(), type);

		/// <summary>
		/// Third compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed3 = new EnumerationItem(4, R.Strings.BCTypeCompressed3(), type);

		/// <summary>
		/// Four compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed4 = new EnumerationItem(5, R.Strings.BCTypeCompressed4(), type);

		/// <summary>
		/// Five compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed5 = new EnumerationItem(6, R.Strings.BCTypeCompressed5(), type);

		/// <summary>
		/// Six compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed6 = new EnumerationItem(7, R.Strings.BCTypeCompressed6(), type);

		/// <summary>
		/// Seven compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed7 = new EnumerationItem(8, R.Strings.BCTypeCompressed7(), type);

		/// <summary>
		/// Eight compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed8 = new EnumerationItem(9, R.Strings.BCTypeCompressed8(), type);

		/// <summary>
		/// Ten compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed10 = new EnumerationItem(11, R.Strings.BCTypeCompressed10(), type);

		/// <summary>
		/// Thirteen compression type.
		/// </summary>
		public static readonly EnumerationItem Compressed13 = new EnumerationItem(14, R.Strings.BCTypeCompressed13(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = None;

		/// <summary>
		/// Must stay the last field. Static initializers run in textual order, so any item declared
		/// after this line would still be null when the list is built.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(BCType));
	}
}
