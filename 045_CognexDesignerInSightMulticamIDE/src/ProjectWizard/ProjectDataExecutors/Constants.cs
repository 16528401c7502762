namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectDataExecutors
{
    /// <summary>
    /// Register names the project data executors look components up by.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The sequence service's register name, as CameraProjectDataExecutorBase looks it up.
        /// </summary>
        public const string Sequences = "Sequences.Default";
    }
}
