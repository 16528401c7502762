namespace Cognex.Designer.HMI.IDE
{
    /// <summary>
    /// Texts of the HMI editor's pickers that its resources do not hold.
    /// </summary>
    internal static class Strings
    {
        /// <summary>The effect picker's entry for no effect (the text the other version of the picker shows).</summary>
        internal const string NoneValuePicker = "None";
    }
}
