using System.Windows.Forms;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Status code for wizard status.
    /// </summary>
    public enum CogWizardStatusCode
    {
        /// <summary>
        /// Regeneration failed and source could not be generated.
        /// </summary>
        Error = 0,
        
        /// <summary>
        /// Regeneration was an overall success but there are some things to consider.  Possible causes
        /// include missing input files, failure to write files, target machine not present, additional
        /// files required.  Best check the specific messages.
        /// </summary>
        Warning = 1,
        
        /// <summary>
        /// Regeneration was successsful and all requested files were regenerated.
        /// </summary>
        Success = 2,
    }
}
