/*
 * Tells a connected device that acquisition failed on a camera. It passes the camera index held by
 * its one integer input pin; Pins lists that pin in printing order, and NotifyPlc sends the pin's
 * current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AcquisitionErrorMode Class
    internal class AcquisitionErrorMode : IPlcNotificationMode
    {
        #region Public Methods
        public IEnumerable<Pin> Pins
        {
            get
            {
                return new Pin[] { this.cameraIndexPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException when the device does not implement
        /// INDMProvider, so only such devices can be used with this mode.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAcquisitionError(this.cameraIndexPin.Value);
        }

        public AcquisitionErrorMode()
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
        #endregion
        #region Private Fields

        private readonly GenericPin<int> cameraIndexPin;

        #endregion
    }
}
