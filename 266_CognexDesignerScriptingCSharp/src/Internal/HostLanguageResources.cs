namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// The host's texts that the C# scripts' runtime reads (no file held them; the wording is the one
    /// the other copy of CSharpScriptBase formats its error with).
    /// </summary>
    public abstract partial class Host
    {
        public static class LanguageResources
        {
            /// <summary>{0} script name, {1} line in the editor, {2} the exception's message, {3} when the script started.</summary>
            public static string DesignerRuntimeScriptCallFailed => "Script error in script {0} at line {1}: {2} at {3}";
        }
    }
}
