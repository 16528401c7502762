/*
 * Decimal limits for the wafer timeout: 0 to 15000 with a default of 30. They are created once at
 * type load and exposed through read-only properties, and instances are blocked.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for WaferTimeout.
	/// </summary>
	public sealed class WaferTimeout
	{
		private static readonly decimal minValue = new decimal(0);
		private static readonly decimal maxValue = new decimal(15000);
		private static readonly decimal defaultValue = new decimal(30);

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

		private WaferTimeout()
		{
		}
	}
}
