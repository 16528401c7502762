namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Specifies which level of access the user of the Wizard Configuration tool will have to change the settings of the application parameter.
    /// </summary>
    public enum CogConfigurationModeAccess
    {
        /// <summary>
        /// Operators have access in QuickBuild only
        /// </summary>
        QuickBuild = 0,

        /// <summary>
        /// No operators have access .
        /// </summary>      
        None = 1,
    }
}
