using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.NRefactory.CSharp;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>Contains useful methods regarding the CSharp Script syntax.</summary>
    internal class ScriptAstUtilities 
    {
        /// <summary>Gets the designer component name of the <see cref="AstNode"/>.</summary>
        /// <param name="expression">An <see cref="AstNode"/> to extract a designer component from.</param>
        /// <returns>The name of the designer component, or an empty string if there is none.</returns>
        public static string GetDesignerComponentName(AstNode expression)
        {
            var refText = expression.ToString();
            // Text no longer than the tag plus its one separator character gives an empty string.
            // With a 4-character tag, a 5-character text gives "" and an 8-character text gives
            // its last 3 characters.
            if (refText.Length <= Constants.GLOBAL_VARIABLE_TAG.Length + 1)
            {
                return String.Empty;
            }
            
            return refText.Remove(0,Constants.GLOBAL_VARIABLE_TAG.Length + 1);
        }
    }
}
