using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible tune retry values.
	/// </summary>
	public sealed class TuneRetry
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private TuneRetry() { }

		/// <summary>
		/// Must precede the items so that each carries this class's type number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds the three tuning modes. DefaultValue is excluded, so Disable is listed once.
			get { return items; }
		}

		/// <summary>
		/// Disables tuning.
		/// </summary>
		public static readonly EnumerationItem Disable = new EnumerationItem(0, R.Strings.TuneRetryDisable(), type);

		/// <summary>
		/// Enables tuning, but does not apply tuned parameters.
		/// </summary>
		public static readonly EnumerationItem Enable = new EnumerationItem(1, R.Strings.TuneRetryEnable(), type);

		/// <summary>
		/// Enables tuning and applies tuned parameters.
		/// </summary>
		public static readonly EnumerationItem EnableAndApply = new EnumerationItem(2, R.Strings.TuneRetryEnableAndApply(), type);

		/// <summary>
		/// The default value.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Disable;

		/// <summary>
		/// Must remain the last field, so that every item is already set when the list is built.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(TuneRetry));
	}
}
