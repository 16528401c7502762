using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Multicam.Device.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.Init.Interfaces;
using System;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.IDE.Init
{
    [Export(typeof(IInSightInitializationHelper))]
    internal class InSightInitializationHelper : IInSightInitializationHelper
    {
        private readonly IDeviceService deviceService;
        /// <summary>
        /// Timeout is in milliseconds, so the default of 30 * 1000 waits up to 30 seconds for the
        /// cameras to connect.
        /// </summary>
        private int timeout = 30 * 1000;
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        [ImportingConstructor]
        public InSightInitializationHelper(IDeviceService deviceService)
        {
            this.deviceService = deviceService;
        }

        public async Task<bool> WaitForDevicesInitializedAsync()
        {
            async Task<bool> AwaitDevicesInitializedWithTimeout()
            {                
                // Wait(Timeout) blocks a thread-pool thread rather than the caller, and returns
                // false once Timeout passes while a device is still offline; polling itself is not
                // cancelled.
                return await Task.Run(() => WaitForAllDevicesConnectedAsync().Wait(Timeout));
            }
            return await AwaitDevicesInitializedWithTimeout();
        }

        private async Task WaitForAllDevicesConnectedAsync()
        {
            // With no connected IInSightDevice children, All returns true, so the loop ends at
            // once.
            while (!deviceService.ChildComponents.OfType<IInSightDevice>().All(d => d.IsConnected))
            {
                // Checks again every 100 ms until every device reports it is connected.
                await Task.Delay(100);
            }
        }
    }
}
