/*
 * Reports how the control template is built: a fresh ControlTemplateFragmentGenerator on each
 * FragmentGenerator read, a fixed release output folder and a fixed strings subfolder.
 */
using Cognex.VisionPro.ApplicationWizard;
using System.IO;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    public class ControlTemplatePlugin : ICogTemplatePlugin
    {
        public ICogCodeFragmentGenerator FragmentGenerator
        {
            get
            {
                return new ControlTemplateFragmentGenerator();
            }
        }

        public string GetBinDirForLanguage(CogSourceLanguage lang)
        {
            // lang is ignored, so every language gets VisionApplication, bin and Release joined
            // with the platform's directory separator.
            return "VisionApplication" + Path.DirectorySeparatorChar +
                "bin" + Path.DirectorySeparatorChar + "Release";
        }

        public string StringsDestSubDir
        {
            get
            {
                return "VisionControl";
            }
        }
    }
}
