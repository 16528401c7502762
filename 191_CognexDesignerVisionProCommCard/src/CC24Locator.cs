/*
 * Enumerates the communication cards visible through one shared CogCommCards instance. Each card
 * whose index is not a key in CC24.DisabledCardIndexList becomes a DeviceAddress.
 * GetDefaultConnections returns the rebuilt list, while InternalScan pushes it through
 * NotifyDevicesFound.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.VisionPro.Comm;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard {
    [Export(typeof(IDeviceScanner))]
    [Shared]
    public class CC24Locator : DeviceScanner  {
        private readonly List<DeviceAddress> deviceAddresses = new List<DeviceAddress>();
        /// <summary>
        /// Static, so every locator instance reads the same card collection.
        /// </summary>
        internal static CogCommCards CommCards { get; } = new CogCommCards();

        public override DeviceAddress[] GetDefaultConnections() {
            LocateDevices();
            return deviceAddresses.ToArray();
        }

        protected override string GetCategory() => "CC24";

        protected override void InternalScan()
        {
            LocateDevices();
            NotifyDevicesFound(deviceAddresses.ToArray());
        }

        /// <summary>
        /// Clears first, so repeated scans never accumulate stale entries.
        /// </summary>
        private void LocateDevices() {
            deviceAddresses.Clear();
            for (int i = 0; i < CommCards.Count; i++) {
                if (CC24.DisabledCardIndexList.ContainsKey(i)) {
                    continue;
                }
                CogCommCard commCard = CommCards[i];
                DeviceAddress device = CreateNewDeviceAddress();
                device.DisplayName = $"CC24 {commCard.SerialNumber}";
                // Uniqueness is checked only against names added earlier in this same pass.
                device.AutoConnectName = ObjectRegister.GenerateUniqueName("CC24", deviceAddresses.Select(d => d.AutoConnectName), true);
                // The UID and the Index parameter both come from the loop position, so a card's
                // identity follows its index, not its serial number.
                device.UID = $"{"CC24"}-{i}";
                device.DeviceCategory = "CC24";
                device.DefaultDriverName = Constants.DEFAULT_DRIVER_NAME;
                device.ExtendedParameters.Add("Index", i);
                deviceAddresses.Add(device);
            }
        }

    }
}
