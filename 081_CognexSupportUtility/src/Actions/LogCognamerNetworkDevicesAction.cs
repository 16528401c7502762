/*
 * Discovers Cognex devices on the network with a CogNamer listener and writes them to
 * network_devices.json. PerformAction creates a CogNamerDeviceRetriever and waits up to the
 * responder's DesiredTimeInterval for discovery to settle. It then disposes the listener and wraps
 * each found device in DeviceInfoToSerialize for output. The retriever's event handler and its
 * wait loop share one stopwatch: every HostsChanged event restarts it, and the loop ends once that
 * clock passes the quiet interval or the overall limit is reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.ViewModels;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs all the Cognex devices visible on the network.
    /// </summary>
    internal class LogCognamerNetworkDevicesAction : ActionToPerformBase
    {
        /// <summary>
        /// Logs information on CogNamer Devices visible on the network
        /// </summary>
        public class CogNamerDeviceRetriever : IDisposable
        {
            private readonly CogNamerListener _listener;
            private Stopwatch _timeBetweenHostChanged;

            /// <summary>
            /// Initializes a new instance of the <see cref="CogNamerDeviceRetriever"/> class.
            /// </summary>
            public CogNamerDeviceRetriever() {
                _listener = new CogNamerListener {
                    DiscoverMisconfiguredDevices = true
                };
                _listener.HostsChanged += HandleHostChanged;
                _timeBetweenHostChanged = Stopwatch.StartNew();
            }


            /// <summary>
            /// Wait for devices to be discoverable
            /// </summary>
            /// <param name="maxWaitTime"></param>
            /// <param name="intervalBetweenDiscoveries"></param>
            /// <returns></returns>
            public async Task<ICollection<CogNamerDevice>> WaitForDevices(System.TimeSpan maxWaitTime, System.TimeSpan intervalBetweenDiscoveries) {
                _listener.Refresh();
                var totalTimeTaken = Stopwatch.StartNew();
                // Polls every 100 ms. With a 1 second quiet interval and devices reported at 0.3 s
                // and 0.8 s, the loop exits about 1.8 s in; if hosts keep changing, it stops at
                // maxWaitTime instead. The quiet clock starts in the constructor, not at Refresh.
                while (_timeBetweenHostChanged.Elapsed <= intervalBetweenDiscoveries && totalTimeTaken.Elapsed < maxWaitTime ) {
                    await Task.Delay(System.TimeSpan.FromMilliseconds(100));
                }

                // Copies the current hosts into a new list, so the result does not depend on the
                // listener once it is disposed.
                return _listener.Hosts.ToList();
            }

            private void HandleHostChanged(object sender, PropertyChangedEventArgs e) {
                _timeBetweenHostChanged = Stopwatch.StartNew();
            }

            /// <inheritdoc cref="IDisposable.Dispose"/>
            public void Dispose() {
                _listener.Dispose();
            }
        }


        private static readonly System.TimeSpan TimeSinceLastDiscovery = System.TimeSpan.FromSeconds(1);


        public override async Task<ActionResults> PerformAction(ActionsResponder responder) {
            ICollection<CogNamerDevice> devices; 
            using (var retreiver = new CogNamerDeviceRetriever())
            {
                var computedInterval = responder.DesiredTimeInterval;
                devices = await retreiver.WaitForDevices(computedInterval, TimeSinceLastDiscovery);
            }

            // The query is deferred, so the wrapping happens when the responder enumerates it for
            // serialization.
            var outputArray = from d in devices select new DeviceInfoToSerialize(d);
            await responder.WriteToJsonString("network_devices.json", outputArray);
            return ActionResults.Empty;
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Cognamer Network",
            Description = "Logs all Cognex devices on the network"
        };
    }
}
