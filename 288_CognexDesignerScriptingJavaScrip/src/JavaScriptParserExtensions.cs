/*
 * Walks the parser's syntax tree depth-first and calls the callback on each node after all of that
 * node's descendants. The whole walk stops as soon as any call returns false.
 */
using System.Linq;

using QWhale.Syntax;
using QWhale.Syntax.Parsers;

namespace Cognex.Designer.Scripting.JavaScript
{
    public static class JavaScriptParserExtensions
    {
        /// <summary>
        /// The walk starts at the root's children, so the root itself is never passed to the
        /// callback.
        /// </summary>
        public static void WalkTroughSyntaxTree<TArgument>(this JavaScriptParser parser, 
           System.Func<ISyntaxNode, TArgument, bool> callback, TArgument arg)
        {
            Walk(parser.SyntaxTree.Root.Childs, callback, arg, new ISyntaxNode[0]);
        }

        private static bool Walk<TArgument>(ISyntaxNode[] nodes, System.Func<ISyntaxNode, TArgument, bool> action, TArgument arg, ISyntaxNode[] path)
        {
            foreach (var child in nodes.Where(n => !path.Contains(n)))
            {
                // Because of short-circuit evaluation, a false result from a child's subtree skips
                // the action on that child and ends the walk.
                if (!Walk(child.Childs, action, arg, path.Union(new[] { child }).ToArray()) ||
                    !action(child, arg))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
