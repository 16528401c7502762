namespace Cognex.InSight.Runtime.ViewModels.EdgeIntelligence
{
    /// <summary>
    /// The Edge Intelligence settings view model that the applications share; an application's
    /// subclass says which application shows it (no part holds the rest of it).
    /// </summary>
    public class EdgeIntelligenceSettingsViewModel
    {
        /// <summary>
        /// True when the settings are shown by the EasyBuilder application.
        /// </summary>
        public virtual bool IsEasyBuilder
        {
            get { return false; }
        }
    }
}
