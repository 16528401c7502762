namespace Cognex.Designer.InSight.Multicam.IDE.Utility.Strings
{
    /// <summary>
    /// Property names that the option lists of the combo-box type editors bind to (their options' Text and Value).
    /// </summary>
    internal static class LocalizedStrings
    {
        public const string KeyText = "Text";
        public const string ValueText = "Value";
    }
}
