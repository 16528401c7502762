namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// The texts the C# scripting's code generation puts into a script's code (not in the sources).
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The prefix of a script's references to designer tags and functions, as ScriptAst.Namespace names it.
        /// </summary>
        public const string GLOBAL_VARIABLE_TAG = "CD__";

        // value not in the sources: a read-only tag's value through TagRoAccess (type {0}, tag name {1})
        public const string ReferenceExpressionToIoObjectReadOnly = "new global::Cognex.Designer.Scripting.CSharp.TagRoAccess<{0}>(\"{1}\")";

        // value not in the sources: a tag's value through TagAccess (type {0}, tag name {1})
        public const string ReferenceExpressionToIoObjectReadWrite = "new global::Cognex.Designer.Scripting.CSharp.TagAccess<{0}>(\"{1}\")";
    }

    /// <summary>
    /// The names of the arguments the generated code passes to a designer function (not in the sources).
    /// </summary>
    internal static class RequiredFunctionArgumentNames
    {
        // value not in the sources: the script object argument of a designer function
        public const string ScriptObject = "scriptObject";
    }
}
