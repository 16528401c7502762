/*
 * Defines four region-tolerance choices, Off, Low, Medium and High with values 0 to 3, as
 * EnumerationItem instances that share one type id. DefaultValue refers to Off and carries
 * EnumerationItemExclude. Items is built by EnumerationItem.GetItems from this class.
 */
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	public sealed class RegionTolerance
	{
		// Make sure this constructor is not public. 
		private RegionTolerance() {}
		
		/// <summary>
		/// Static initializers run in textual order, so type must stay above the items; placed
		/// below them, each item would receive type's default of 0.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;
		public static readonly EnumerationItem Off = new EnumerationItem(0,
			Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.RegionToleranceOff(), type);
		public static readonly EnumerationItem Low = new EnumerationItem(1,
			Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.RegionToleranceLow(), type);
		public static readonly EnumerationItem Medium = new EnumerationItem(2,
			Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.RegionToleranceMedium(), type);
		public static readonly EnumerationItem High = new EnumerationItem(3,
			Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.RegionToleranceHigh(), type);

		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Off;

		/// <summary>
		/// This must stay below Off through High, or GetItems would run before those fields are
		/// assigned.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(RegionTolerance));
		public static ROEnumerationItemCollection Items { get { return items; } }
	}
}
