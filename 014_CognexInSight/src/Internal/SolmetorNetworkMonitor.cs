/*
 * Declares a COM event raised when the monitor's host list changes, and an internal contract
 * exposing a host cache that callers read, add to and remove from, plus the monitor's scope and
 * its remote subnets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Net;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Events raised by the network monitor.
    /// </summary>
    [Guid("AE9E35F0-292A-4030-9C5E-8AE5B5C145DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISolmetorNetworkMonitorEvents
    {
        /// <summary>
        /// Occurs when the list of hosts changes.
        /// </summary>
        [DispId(1)]
        void HostsChanged(object sender, EventArgs e);
    }

    internal interface INetworkMonitor
    {
        IEnumerable<SolmetorHostSensor> GetHostCache();
        void AddHostToCache(SolmetorHostSensor host);
        void RemoveHostFromCache(SolmetorHostSensor host);

        SolmetorNetworkMonitorScope Scope
        {
            get;
        }

        IEnumerable<SolmetorNetworkMonitorSubnet> GetRemoteSubnets();
    }
}
