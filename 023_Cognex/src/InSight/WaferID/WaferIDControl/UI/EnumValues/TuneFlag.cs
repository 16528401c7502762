using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible tune flag values.
	/// </summary>
	public sealed class TuneFlag
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private TuneFlag() { }

		/// <summary>
		/// Must precede the items so that each is built with this class's type number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds all three flags. This class declares no DefaultValue, so callers must choose a
			// flag themselves.
			get { return items; }
		}

		/// <summary>
		/// Undesirable results, retune and wafer leveling.
		/// </summary>
		public static readonly EnumerationItem StartTuning = new EnumerationItem(0, R.Strings.TuneFlagStartTuning(), type);
		/// <summary>
		/// Undesirable results, retune but don't wafer level.
		/// </summary>
		public static readonly EnumerationItem ContinueTuning = new EnumerationItem(1, R.Strings.TuneFlagContinueTuning(), type);
		/// <summary>
		/// Desirable results. Abort tune and stop - nothing changed.
		/// </summary>
		public static readonly EnumerationItem AcceptCurrentParameters = new EnumerationItem(2, R.Strings.TuneFlagAcceptCurrentParameters(), type);

		/// <summary>
		/// Must stay the last field. Static initializers run top to bottom, so later items would
		/// still be null here.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(TuneFlag));
	}
}
