/*
 * Integer bounds from 25 to 100 whose default equals the minimum; instances cannot be created.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges
{
	/// <summary>
	/// Summary description for CharacterThreshold.
	/// </summary>
	public sealed class CharacterThreshold
	{
		public const int MinValue = 25;
		public const int MaxValue = 100;
		public const int Default = 25;

		private CharacterThreshold()
		{
		}
	}
}
