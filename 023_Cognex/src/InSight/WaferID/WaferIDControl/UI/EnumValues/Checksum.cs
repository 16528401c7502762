using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible checksum values.
	/// </summary>
	public sealed class Checksum
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private Checksum() { }

		/// <summary>
		/// Declared before the items, because static fields are set in order and each item needs
		/// this number when it is built.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds the five checksum items. DefaultValue is excluded, so SemiWithVirtual is
			// listed once.
			get { return items; }
		}

		/// <summary>
		/// Virtual checksum
		/// </summary>
		public static readonly EnumerationItem Virtual = new EnumerationItem(0, R.Strings.ChecksumVirtual(), type);

		/// <summary>
		/// Semi checksum
		/// </summary>
		public static readonly EnumerationItem Semi = new EnumerationItem(1, R.Strings.ChecksumSemi(), type);

		/// <summary>
		/// Semi + Virtual checksum
		/// </summary>
		public static readonly EnumerationItem SemiWithVirtual = new EnumerationItem(2, R.Strings.ChecksumSemiWithVirtual(), type);

		/// <summary>
		/// BC412 + virtual checksum
		/// </summary>
		public static readonly EnumerationItem BC412WithVirtual = new EnumerationItem(3, R.Strings.ChecksumBC412WithVirtual(), type);

		/// <summary>
		/// IBM412 + virtual checksum
		/// </summary>
		public static readonly EnumerationItem IBM412WithVirtual = new EnumerationItem(4, R.Strings.ChecksumIBM412WithVirtual(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = SemiWithVirtual;

		/// <summary>
		/// Must remain the last field. Items declared after it would still be null when the list is
		/// built.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(Checksum));
	}
}
