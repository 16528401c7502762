namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    /// <summary>
    /// The keys of the IDE's type editors that the IO view models choose.
    /// </summary>
    internal static class TypeEditorConstants
    {
        /// <summary>The check box editor (part 117's BooleanEditor is exported under this key).</summary>
        public const string BoolEditor = "boolean";
    }
}
