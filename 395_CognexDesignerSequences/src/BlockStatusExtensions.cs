/*
 * Searches a tree of block statuses, root and all descendants, for the first status whose name
 * matches, else null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences
{
    public static class BlockStatusExtensions
    {
        /// <summary>
        /// A stack makes this depth-first: root with children A, B yields root, B and its
        /// descendants, then A.
        /// </summary>
        private static IEnumerable<BlockStatus> TraverseBreadthFirst(this BlockStatus b)
        {
            var stack = new Stack<BlockStatus>();
            stack.Push(b);
            while (stack.Any())
            {
                var current = stack.Pop();
                yield return current;
                foreach (var el in current.Children)
                    stack.Push(el);
            }
        }

        public static BlockStatus GetBlockResultFor(this BlockStatus results, string name)
        {
            if (results is null)
                return null;

            return results.TraverseBreadthFirst().FirstOrDefault(status => status.BlockName == name);
        }
    }
}
