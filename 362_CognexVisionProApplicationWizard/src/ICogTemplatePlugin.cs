using System.Resources;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Plugin for use by Application Wizard.  This interface is  implemented by 
    /// code templates that are to be loaded in Application Wizard.
    /// </summary>
    public interface ICogTemplatePlugin
    {
        /// <summary>
        /// Return a ICogCodeFragmentGenetator for the current template
        /// </summary>
        ICogCodeFragmentGenerator FragmentGenerator {get;}

        /// <summary>
        /// Return the relative path for binaries to load in application. 
        /// </summary>
        /// <returns></returns>
        string GetBinDirForLanguage(CogSourceLanguage lang);

        /// <summary>
        /// Return the relative path for strings table to load in application.  
        /// </summary>
        /// <returns></returns>
        string StringsDestSubDir { get; }
    }
}
