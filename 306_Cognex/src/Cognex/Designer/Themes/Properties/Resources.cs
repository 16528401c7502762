namespace Cognex.Designer.Themes.Properties
{
    /// <summary>
    /// The strings of the designer themes (only the entries that its code reads): the default
    /// captions of the dialog window's OK and Cancel buttons.
    /// </summary>
    public static class Resources
    {
        public static string OK => "OK";
        public static string Cancel => "Cancel";
    }
}
