/*
 * Declares a two-value enum that separates tree diff items from file diff items.
 */
namespace Cognex.Designer.ProjectDiff
{
	public enum DiffItemType
	{
		TreeDiff,
		FileDiff
	}
}
