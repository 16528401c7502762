namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for LightMode.
	/// </summary>
	public sealed class LightMode
	{
		/// <summary>
		/// Upper limit for the light mode value.
		/// </summary>
		public const int MaxValue = 11;
	
		private LightMode()
		{
		}
	}
}
