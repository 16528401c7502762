/*
 * Decimal limits for light power: 0 to 127, default 2, in steps of 0.05, each built once and
 * exposed read-only.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for LightPower.
	/// </summary>
	public sealed class LightPower
	{
		private static readonly decimal minValue = new decimal(0);
		private static readonly decimal maxValue = new decimal(127);
		private static readonly decimal defaultValue = new decimal(2);
		/// <summary>
		/// The decimal(double) constructor rounds to 15 significant digits, so 0.05 arrives exact;
		/// the range spans 2540 steps.
		/// </summary>
		private static readonly decimal increment = new decimal(0.05);

		public static decimal MinValue
		{
			get { return minValue; }
		}

		public static decimal MaxValue
		{
			get { return maxValue; }
		}

		public static decimal DefaultValue
		{
			get { return defaultValue; }
		}

		public static decimal Increment
		{
			get {return increment;}
		}

		private LightPower()
		{
		}
	}
}
