namespace Cognex.Designer.HMI.IDE.Commands
{
    /// <summary>
    /// Names of the HMI editor's undoable commands that its resources do not hold.
    /// </summary>
    internal static class ResourceStrings
    {
        /// <summary>The name the z-order command shows in the undo history.</summary>
        internal const string SetZOrderCommandName = "Set Z-Order";
    }
}
