/*
 * Chooses between DynamicIOBlock keeping exactly one pin pair or any number.
 */
namespace Cognex.Designer.ExampleBlocks
{
	public enum DynamicIOMode
	{
		Single,
		Multiple
	}
}
