namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Enumerates the states of the wizard.
    /// </summary>
    public enum WizardState
    {
        /// <summary>
        /// init state.
        /// </summary>
        Init,
        /// <summary>
        /// Configure job pass Fail.
        /// </summary>
        ConfigureJobPassFail,

        /// <summary>
        /// Edit symbol cells.
        /// </summary>
        EditSymbols,

        /// <summary>
        /// Locate the root directory containing images setups.
        /// </summary>
        LocateImageDirectory,

        /// <summary>
        /// Define the number of variant directories.
        /// </summary>
        DefineNumberOfVariants,

        /// <summary>
        /// Members take implicit values in declaration order, starting from Init as zero. Inserting
        /// or reordering a state shifts every later value, so anything that stores states or
        /// compares them numerically would change.
        /// </summary>
        DefineSetupActions,

        DefineLimitTests,

        SelectFailedImages,

        DefineDefects,

        HardwareSetupActions,

        HardwareTestActions,

        /// <summary>
        /// This must stay the last state before Finished.
        /// </summary>
        CleanupActions,
        
        /// <summary>
        /// Finished.
        /// </summary>
        Finished
    }
}
