/*
 * Publishes one constant string, "JS", as this scripting language's identifier.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;


namespace Cognex.Designer.Scripting.JavaScript
{
    public static class JsLanguage
    {
        /// <summary>
        /// Const values are compiled into every referencing assembly.
        /// </summary>
        public const string LanguageID = "JS";
    }
}
