/*
 * Integer bounds from 40 to 100 with a default of 50; a private constructor blocks instances.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for CharacterAcceptThreshold.
	/// </summary>
	public sealed class CharacterAcceptThreshold
	{
		public const int MinValue = 40;
		public const int MaxValue = 100;
		public const int Default = 50;

		private CharacterAcceptThreshold()
		{
		}
	}
}
