namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Names under which the C# script language is known.
    /// </summary>
    public static class CSharpAttributes
    {
        /// <summary>
        /// The contract name of the C# script editor (the editor is exported as "C#").
        /// </summary>
        public const string CSharp = "C#";
    }
}

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Names under which the JavaScript script language is known.
    /// </summary>
    public static class JavaScriptAttributes
    {
        /// <summary>
        /// The contract name of the JavaScript script editor (the editor is exported as "JS").
        /// </summary>
        public const string JavaScript = "JS";
    }

    /// <summary>
    /// The component zones whose scripts are written in a given language.
    /// </summary>
    public static class LanguageAttributes
    {
        /// <summary>
        /// The zone of the web components (ComponentZone("Web")), whose scripts are JavaScript.
        /// </summary>
        public const string JavaScript = "Web";
    }
}
