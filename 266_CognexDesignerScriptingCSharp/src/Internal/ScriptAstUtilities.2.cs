/*
 * Gets a component name from an AST node's text by dropping as many leading characters as
 * Constants.TagsDesignerName has, plus one.
 */
using ICSharpCode.NRefactory.CSharp;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    internal class ScriptAstUtilities
    {
        public static string GetDesignerComponentName(AstNode expression)
        {
            var value = expression.ToString();
            
            // If nothing would remain after that cut, an empty string is returned instead of
            // calling Remove.
            if (value.Length <= Constants.TagsDesignerName.Length + 1)
            {
                return string.Empty;
            }

            return value.Remove(0, Constants.TagsDesignerName.Length + 1);
        }
    }
}
