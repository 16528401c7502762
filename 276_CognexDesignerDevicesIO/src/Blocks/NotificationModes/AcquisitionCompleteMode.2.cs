/*
 * Exposes camera index and acquisition ID as integer input pins and passes their values to the
 * device's acquisition-complete notification. Pins are created once in the constructor and read
 * only when NotifyPlc runs.
 */
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Sequences;

    internal class AcquisitionCompleteMode : IPlcNotificationMode
    {
        private readonly GenericPin<int> _acquisitionIDPin;
        private readonly GenericPin<int> _cameraIndexPin;

        /// <summary>
        /// A fresh sequence is built on each read and sorted by Index, so CameraIndex (0) comes
        /// before AcquisitionID (1).
        /// </summary>
        public IEnumerable<Pin> Pins => new Pin[] { this._cameraIndexPin, this._acquisitionIDPin }.OrderBy(p => p.Index);

        /// <summary>
        /// Throws InvalidCastException when the device is not an INDMProvider.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionComplete(this._cameraIndexPin.Value, this._acquisitionIDPin.Value);
        }

        public AcquisitionCompleteMode()
        {
            this._acquisitionIDPin = new GenericPin<int>
            {
                Name = "AcquisitionID", // as its other copy names the pin
                Type = typeof(int),
                IsInput = true,
                Index = 1
            };

            this._cameraIndexPin = new GenericPin<int>
            {
                Name = "CameraIndex",
                Type = typeof(int),
                IsInput = true,
                Index = 0
            };
        }
    }
}
