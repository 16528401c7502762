/*
 * Carries a message ID and a soft event number on two input pins, and forwards both values to the
 * device's async soft event completion call. Pins returns the two pins sorted by Index, so the
 * message ID comes first.
 */
using Cognex.Designer.Sequences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class AsyncSoftEventCompleteMode : IPlcNotificationMode
    {

        public IEnumerable<Pin> Pins
        {
            get
            {
                return new Pin[] { mMessageIDPin, mSoftEventNmbrPin }.OrderBy(p => p.Index);
            }
        }

        private readonly GenericPin<long> mMessageIDPin;
        private readonly GenericPin<int> mSoftEventNmbrPin;

        public AsyncSoftEventCompleteMode()
        {
            mMessageIDPin = new GenericPin<long> { Name = "Message ID" , Type = typeof(long) , IsInput = true, Index = 0 };
            mSoftEventNmbrPin = new GenericPin<int> { Name = "Soft Event Number", Type = typeof(int), IsInput = true, Index = 1 };
        }

        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            // The call reads the values the pins hold at this moment, so the pins must be filled
            // before NotifyPlc runs.
            device.NotifyAsyncSoftEventComplete(mMessageIDPin.Value, mSoftEventNmbrPin.Value);
        }
    }
}
