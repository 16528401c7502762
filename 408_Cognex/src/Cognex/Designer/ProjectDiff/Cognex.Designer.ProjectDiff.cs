/*
 * Declares a two-value enum distinguishing tree diffs from file diffs; TreeDiff is 0, FileDiff is
 * 1.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Designer.ProjectDiff
{
	public enum DiffItemType
	{
		TreeDiff,
		FileDiff
	}
}
