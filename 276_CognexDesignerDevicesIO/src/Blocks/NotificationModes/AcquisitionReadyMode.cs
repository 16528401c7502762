/*
 * Notifies a connected device that acquisition is ready on a camera. One integer input pin holds
 * the camera index, Pins exposes it, and NotifyPlc sends its current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AcquisitionReadyMode Class
    internal class AcquisitionReadyMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get
            {
                return new Pin[] { this.cameraIndexPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the device is not an INDMProvider; a null device fails
        /// when the method is called on it.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionReady(this.cameraIndexPin.Value);
        }

        public AcquisitionReadyMode()
        {
            this.cameraIndexPin = new GenericPin<int>
            {
                Name = Strings.PlcBlock_Pin_NameCameraIndex,
                Type = typeof(int),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 0
            };
        }

        private readonly GenericPin<int> cameraIndexPin;
    }
}
