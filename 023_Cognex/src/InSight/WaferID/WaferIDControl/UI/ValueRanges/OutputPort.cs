namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for OutputPort.
	/// </summary>
	public sealed class OutputPort
	{
		/// <summary>
		/// Output port runs from 1 to 65535, default 2000.
		/// </summary>
		private static readonly decimal minValue = new decimal(1);
		private static readonly decimal maxValue = new decimal(65535);
		private static readonly decimal defaultValue = new decimal(2000);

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

		private OutputPort()
		{
		}
	}
}
