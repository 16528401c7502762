/*
 * Signals a connected device to move a part after acquisition, passing a camera index and an
 * acquisition ID. Two integer input pins carry these values. Pins returns them in Index order, and
 * NotifyPlc reads both at call time and forwards them to the device in camera-then-ID order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AcquisitionMovePartMode Class
    internal class AcquisitionMovePartMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get
            {
                // The array already lists Index 0 before Index 1. Sorting only changes the result
                // if the indexes set in the constructor are changed.
                return new Pin[] { this.cameraIndexPin, this.acquisitionIDPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// The cast requires the device to implement INDMProvider; otherwise it throws
        /// InvalidCastException.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionMovePart(this.cameraIndexPin.Value, this.acquisitionIDPin.Value);
        }

        public AcquisitionMovePartMode()
        {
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
