/*
 * Defines a single public constant holding the language identifier "JS".
 */
namespace Cognex.Designer.Scripting.JavaScript
{
    public static class JsLanguage
    {
        /// <summary>
        /// Being const, this value is compiled into referencing assemblies, so changing it requires
        /// recompiling them.
        /// </summary>
        public const string LanguageID = "JS";
    }
}
