/*
 * Exposes two integer input pins, a camera index and an acquisition ID, and on NotifyPlc passes
 * their current values to the device's acquisition-complete notification.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class AcquisitionCompleteMode : IPlcNotificationMode
    {
        private readonly GenericPin<int> _acquisitionId = new GenericPin<int> {Name = "AcquisitionID", Type = typeof(int), IsInput = true, Index = 1};
        private readonly GenericPin<int> _cameraIndex = new GenericPin<int> { Name = "CameraIndex", Type = typeof(int), IsInput = true, Index = 0 };
        
        /// <summary>
        /// Sorting by Index fixes the pin order by the Index values (camera index 0, then
        /// acquisition ID 1), whatever order the array lists them in.
        /// </summary>
        public IEnumerable<Pin> Pins => new Pin[] { _cameraIndex, _acquisitionId }.OrderBy(p=>p.Index);
      
        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            device.NotifyAcquisitionComplete(_cameraIndex.Value, _acquisitionId.Value);
        }
    }
}
