/*
 * Holds an AcquisitionWizard and an owner Form reference, and declares a Closed event using
 * standard EventArgs.
 */
using MivaNix.Display;
using System;

namespace Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal
{
    internal class DSCameraSetupForm
    {
        public AcquisitionWizard AcquisitionWizard { get; set; }

        public System.Windows.Forms.Form Owner { get; set; }

        public event EventHandler<System.EventArgs> Closed;
    }
}
