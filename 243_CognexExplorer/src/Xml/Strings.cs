namespace Cognex.Explorer.Xml
{
    /// <summary>
    /// Texts of the action host's errors (the entries that are read).
    /// </summary>
    internal static class Strings
    {
        internal const string TargetAlreadyInUse = "{0} is in use by another action.";

        internal const string ReplaceTargetTypeNotSupported = "This action replaces the target's content and runs on one target only.";
    }
}
