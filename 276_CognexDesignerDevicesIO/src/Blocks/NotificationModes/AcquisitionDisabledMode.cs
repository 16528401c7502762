/*
 * Reports to a connected device that acquisition is disabled for one camera. A single integer
 * input pin holds the camera index, Pins exposes it, and NotifyPlc sends the value that pin holds
 * at call time to the device.
 */
using Cognex.Designer.Sequences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AcquisitionDisabledMode Class
    internal class AcquisitionDisabledMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get
            {
                // Builds a new array on every read and sorts it by Index; with one pin the
                // ordering is trivial.
                return new Pin[] { this.cameraIndexPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException when the device does not implement
        /// INDMProvider.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionDisabled(this.cameraIndexPin.Value);
        }

        public AcquisitionDisabledMode()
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
