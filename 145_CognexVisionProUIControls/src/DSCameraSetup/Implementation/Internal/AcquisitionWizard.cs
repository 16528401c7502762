/*
 * Exposes an AcqSetup reference and an event passing an object and a string.
 */
using System;

namespace Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal
{
    internal class AcquisitionWizard
    {
        public event Action<object, string> ColorMapChanged;

        public AcqSetup AcqSetup { get; set; }
    }
}
