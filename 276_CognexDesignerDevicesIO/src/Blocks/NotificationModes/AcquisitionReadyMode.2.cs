/*
 * Exposes one integer input pin, the camera index, and passes its value to the device's
 * acquisition-ready notification when NotifyPlc is called.
 */
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Sequences;

    internal class AcquisitionReadyMode : IPlcNotificationMode
    {
        private readonly GenericPin<int> _cameraPin;

        /// <summary>
        /// Each read returns a new one-element sequence, so ordering by Index has nothing to
        /// reorder here.
        /// </summary>
        public IEnumerable<Pin> Pins => new Pin[] { this._cameraPin }.OrderBy(p => p.Index);

        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionReady(this._cameraPin.Value);
        }

        public AcquisitionReadyMode()
        {
            this._cameraPin = new GenericPin<int>
            {
                Name = "CameraIndex",
                Type = typeof(int),
                IsInput = true,
                Index = 0
            };
        }
    }
}
