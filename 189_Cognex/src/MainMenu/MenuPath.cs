namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// The menu paths that the designer's own menu actions name. An action's Path is the name of the
    /// top menu it sits under, as the built actions of part 117 give it ("Tools", "Project", "Help").
    /// </summary>
    public static class MenuPath
    {
        /// <summary>The File menu (part 117's File menu action and part 180's file actions use "File").</summary>
        public const string File = "File";
    }
}
