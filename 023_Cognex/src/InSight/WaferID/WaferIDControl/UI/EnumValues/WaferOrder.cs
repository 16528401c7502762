using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible values for the wafer order.
	/// </summary>
	public sealed class WaferOrder
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private WaferOrder() { }

		/// <summary>
		/// Must precede the items so that they are built with this class's type number and not
		/// zero.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds the three order modes, numbered 0 to 2. DefaultValue is excluded so LastBest
			// is not listed twice.
			get { return items; }
		}

		/// <summary>
		/// The previous match is tried first, then the order continues as it would otherwise.
		/// </summary>
		public static readonly EnumerationItem LastBest = new EnumerationItem(0, R.Strings.WaferOrderLastBest(), type);

		/// <summary>
		/// The stored mark results are tried first, then the next image with 'invisible' marks.
		/// </summary>
		public static readonly EnumerationItem InOrder = new EnumerationItem(1, R.Strings.WaferOrderInOrder(), type);

		/// <summary>
		/// All images within the wafer are considered before any mark improvement rescans.
		/// </summary>
		public static readonly EnumerationItem All = new EnumerationItem(2, R.Strings.WaferOrderAll(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = LastBest;

		/// <summary>
		/// Must stay the last field, so that every item declared above is set before the list is
		/// gathered.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(WaferOrder));
	}
}
