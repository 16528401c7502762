/*
 * Exposes one integer input pin named "Error" and passes its current value to the device's error
 * notification when NotifyPlc runs.
 */
using Cognex.Designer.Sequences;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class ErrorMode : IPlcNotificationMode
    {
        public IEnumerable<Pin> Pins
        {
            get 
            {
                return new[] { mErrorPin }.OrderBy(p => p.Index);
            }
        }
        private readonly GenericPin<int> mErrorPin;

        public ErrorMode()
        {
            mErrorPin = new GenericPin<int> { Name = "Error", Type = typeof(int), IsInput = true };
            // This is the only pin, so sorting by Index in Pins never changes the order.
            mErrorPin.Index = 0;
        }

        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            device.NotifyError(mErrorPin.Value);
        }
    }
}
