using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // ErrorMode Class
    internal class ErrorMode : IPlcNotificationMode
    {
        #region Public Methods

        // Public Methods
        #region IPlcNotificationMode Members

        public IEnumerable<Pin> Pins
        {
            // With a single pin the sort changes nothing. Index only starts to decide the order
            // once more pins are added.
            get
            {
                return new Pin[] { this.errorCodePin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// Forwards the error code value current at call time. The cast throws InvalidCastException
        /// if the device does not implement INDMProvider.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyError(this.errorCodePin.Value);
        }
        #endregion
        public ErrorMode()
        {
            this.errorCodePin = new GenericPin<int>
            {
                Name = Strings.PlcBlock_Pin_NameErrorCode,

                // Configuring the pin type that is used to determine the type to display in the Plc Panel.
                Type = typeof(int),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 0
            };
        }
        #endregion

        #region Private Fields

        private readonly GenericPin<int> errorCodePin;
        #endregion

    }
}
