namespace Cognex.Designer.Core.Initialization
{
    /// <summary>
    /// The error categories that the C# script searcher reports its findings under.
    /// </summary>
    internal static class UserMessages
    {
        /// <summary>
        /// A script that is not compiled.
        /// </summary>
        public const string InvalidScriptError = "InvalidScriptError";
    }
}
