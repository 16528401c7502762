using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    // AsyncSoftEventCompleteMode Class
    internal class AsyncSoftEventCompleteMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get
            {
                // Token (Index 0) lists before result (Index 1). If two Index values were equal,
                // OrderBy is stable and would keep this array order.
                return new Pin[] { this.tokenPin, this.resultPin }.OrderBy(p => p.Index);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the device is not an INDMProvider.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            ((INDMProvider)device).NotifyAsyncSoftEventComplete(this.tokenPin.Value, this.resultPin.Value);
        }

        public AsyncSoftEventCompleteMode()
        {
            // The token is the only long pin here, matching the long passed as the first argument
            // to the device.
            this.tokenPin = new GenericPin<long>
            {
                Name = Strings.PlcBlock_Pin_NameAsyncSoftEventCompleteToken,
                Type = typeof(long),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 0,
            };

            this.resultPin = new GenericPin<int>
            {
                Name = Strings.PlcBlock_Pin_NameOutputValue,

                // Configuring the pin type that is used to determine the type to display in the Plc Panel.
                Type = typeof(int),
                IsInput = true,

                // Configuring the pin index to determine pin printing order.
                Index = 1,
            };
        }

        private readonly GenericPin<long> tokenPin;
        private readonly GenericPin<int> resultPin;
    }
}
