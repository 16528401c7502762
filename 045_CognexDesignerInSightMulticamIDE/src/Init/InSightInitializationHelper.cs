/*
 * Polls the device service until every InSight device among its child components reports
 * connected, checking every 100 ms, and returns whether that happened before Timeout ran out. The
 * public method runs the poll loop under a timed cancellation source and turns the resulting
 * cancellation into false.
 */
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Multicam.Device.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.Init.Interfaces;
using System;
using System.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.IDE.Init
{
    [Export(typeof(IInSightInitializationHelper))]
    internal class InSightInitializationHelper : IInSightInitializationHelper
    {
        private readonly IDeviceService deviceService;
        /// <summary>
        /// Milliseconds, read as each wait starts; -1 means no limit and lower values make the wait
        /// throw.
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
                // Returns false once Timeout passes while a device is still offline; polling is
                // cancelled at that point.
                using (var cts = new CancellationTokenSource(Timeout))
                {
                    try
                    {
                        await WaitForAllDevicesConnectedAsync(cts.Token);
                        return true;
                    }
                    catch (OperationCanceledException)
                    {
                        return false;
                    }
                }
            }
            return await AwaitDevicesInitializedWithTimeout();
        }

        private async Task WaitForAllDevicesConnectedAsync(CancellationToken token)
        {
            // With no InSight devices, All is true at once and the wait returns true without
            // delaying.
            while (!deviceService.ChildComponents.OfType<IInSightDevice>().All(d => d.IsConnected))
            {
                // The delay throws when the token fires, which ends the loop.
                await Task.Delay(100, token);
            }
        }
    }
}
