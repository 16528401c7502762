/*
 * Reports to a connected device that acquisition started, giving the camera index and the
 * acquisition ID. The constructor builds two integer input pins, and Pins lists them by Index for
 * printing. NotifyPlc passes their current values to the device in camera-then-ID order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AcquisitionStartedMode Class
    internal class AcquisitionStartedMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get
            {
                return new Pin[] { this.cameraIndexPin, this.acquisitionIDPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// The cast requires a device that implements INDMProvider.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionStarted(this.cameraIndexPin.Value, this.acquisitionIDPin.Value);
        }

        public AcquisitionStartedMode()
        {
            // The order in which the pins are created does not matter. Index 1 places the
            // acquisition ID after the camera index wherever Pins is enumerated.
            this.acquisitionIDPin = new GenericPin<int>
            {
                Name = Strings.PlcBlock_Pin_NameAcquisitionID,
                Type = typeof(int),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 1
            };

            this.cameraIndexPin = new GenericPin<int>
            {
                Name = Strings.PlcBlock_Pin_NameCameraIndex,
                Type = typeof(int),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 0
            };
        }

        private readonly GenericPin<int> acquisitionIDPin;
        private readonly GenericPin<int> cameraIndexPin;
    }
}
