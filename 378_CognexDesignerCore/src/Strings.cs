namespace Cognex.Designer.Core
{
    /// <summary>
    /// Texts of the expressions, of the external assembly references check and of the encode block (whose usings sit inside its namespace).
    /// </summary>
    internal static class Strings
    {
        internal const string ApplicationName = "Designer";
        internal const string ComponentIsReadOnly = "The component is read-only.";
        internal const string InternalError = "Internal error.";
        internal const string ExpressionPropertyName = "Text";
        internal const string InvalidExpression = "Invalid expression: ";
        internal const string TagInUse = "$";
        internal const string TagPattern = ".*";
        internal const string ReferencesCount = "{0} external reference(s) could not be loaded:";
        internal const string ListOfMisconfigured = "... (the list holds only the first 10 references)";
        internal const string DialogButtonOption = "Yes: locate each missing file. No: continue without them. Cancel: exit.";
        internal const string PossibleActions = "Possible actions:";
        internal const string PossibleAction1 = "Uninstall the extensions that use the missing assemblies, or restore the files.";
        internal const string UnistallTheSelectedExtensions = "The user locates the missing external references.";
        internal const string ExternalAssembliesMayBeMissing = "Startup continues; external assemblies may be missing.";
        internal const string ExternalAssembliesMayBeMissingExiting = "External assemblies are missing; the application exits.";
        internal const string StartupOfFailedREason = "Startup aborted: {0} external reference(s) could not be loaded.";
        internal const string EncodeBlockCodePageError = "Code page {0} is not available; UTF-8 is used instead.";
        internal const string EncodeBlockTextNull = "The text to encode is null.";
    }
}
