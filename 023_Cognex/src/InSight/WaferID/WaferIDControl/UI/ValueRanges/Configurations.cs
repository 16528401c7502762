namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for Configurations.
	/// </summary>
	public sealed class Configurations
	{
		/// <summary>
		/// Upper limit on the number of configurations.
		/// </summary>
		public const int MaxValue = 50;

		private Configurations()
		{
		}
	}
}
