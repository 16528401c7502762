using System.Collections;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Generator of code fragments.  Called by wizard in order to build code for
    /// specific application.
    /// </summary>
    public interface ICogCodeFragmentGenerator
    {
        /// <summary>
        /// This method is called by wizard to build code fragments for the specific
        /// application as described by the context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fragments"></param>
        /// <returns></returns>
        CogWizardStatus GenerateFragments(CogCodeFragmentGeneratorContext context, Hashtable fragments);
    }
}
