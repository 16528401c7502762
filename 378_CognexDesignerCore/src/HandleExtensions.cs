using System.Collections.Generic;

namespace Cognex.Designer.Core
{
	/// <summary>
	/// Extension methods for the <see cref="Handle"/> object.
	/// </summary>
	public static class HandleExtensions
	{
		/// <summary>
		/// Retrieves the ancestor collection of the current handle by recursively retrieving the
		/// handle's parent, moving up the parent chain.
		/// </summary>
		/// <param name="handle">The current <see cref="Handle"/>.</param>
		/// <returns>An <see cref="IEnumerable{T}"/> containing all the ancestor <see cref="Handle"/>s of the current handle.</returns>
		public static IEnumerable<Handle> GetAncestors(this Handle handle)
		{
			// Starts from the parent, so the handle itself is never yielded and a root handle
			// gives an empty sequence.
			var descendent = handle.Parent;
			while (descendent != null)
			{
				yield return descendent;
				// Order is nearest ancestor first and root last. The walk is lazy and advances
				// only as the caller enumerates.
				descendent = descendent.Parent;
			}
		}

		/// <summary>
		/// Retrieves the descendent collection of the current handle by recursively retrieving the
		/// handle's child collection.
		/// </summary>
		/// <param name="handle">The current <see cref="Handle"/>.</param>
		/// <returns>An <see cref="IEnumerable{T}"/> containing all the descendent <see cref="Handle"/>s of the current handle.</returns>
		public static IEnumerable<Handle> GetDescendents(this Handle handle)
		{
			// Depth-first pre-order: each child is yielded just before its own subtree. Each level
			// adds a nested iterator, so cost grows with tree depth.
			foreach (var child in handle.Children)
			{
				yield return child;
				foreach (var handleDescendent in child.GetDescendents())
				{
					yield return handleDescendent;
				}
			}
		}
	}
}
