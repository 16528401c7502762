namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    /// <summary>
    /// Names of the project files that the remote editor's local project list (part 050) opens. (Its caller names it
    /// Cognex.Designer.Project.ProjectArgs: a namespace Cognex.Designer.Project would hide part 423's Project.Save.)
    /// </summary>
    public static class ProjectArgs
    {
        /// <summary>The extension of a job file, as the name gives it (no file spells the value).</summary>
        public const string CjobFileExtension = ".cjob";
    }
}
