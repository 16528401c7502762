/*
 * Keeps a list of vision targets found on the network by combining devices reported by a CogNamer
 * listener with user-defined addresses that are resolved one by one. Setting Active to true builds
 * a fresh listener, loads manual targets from the settings store, adds active remote subnets,
 * refreshes, and then resolves pending manual targets on a background task. Listener host changes
 * are merged into one list by Identifier, and resolved manual targets go into a second list.
 * DetectedTargets joins the two lists and removes duplicate IP addresses. TargetsChanged fires
 * after host merges, after manual resolution, and when the number of manual targets changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Targets;
using Cognex.Explorer.Utilities;
using Cognex.Dependency;

using NLog;

namespace Cognex.Explorer.CogNamer
{
    /// <summary>
    /// Wrapper around CogNamer listener class.
    /// </summary>
    internal class NetworkDiscoveryService : ITargetLocatorService, INetworkDiscovery, IDisposable
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Attribute key that stores a manual target's configured address, on both unresolved
        /// placeholders and resolved devices, so each entry can be matched back to the user's
        /// setting.
        /// </summary>
        public const string UserTargetIdKey = "__UserTargetId";

        private CogNamerListener mCogNamerListener;
        /// <summary>
        /// The last Hosts instance seen from the listener. UpdateHosts compares against it by
        /// reference to skip updates where nothing changed.
        /// </summary>
        private ICollection<CogNamerDevice> mCogNamerHosts;
        private List<DiscoveredTarget> mDiscoveredTargets;
        /// <summary>
        /// Manual targets after a resolution attempt, whether they resolved or stayed placeholders.
        /// Guarded by mTargetsLock.
        /// </summary>
        private List<IDiscoveredTarget> mBadTargets;
        private readonly ISettingsStore mSettingsStore;
        private readonly ISerializer mSerializer;
        private IEnumerable<RemoteSubnet> mRemoteSubnets;

        /// <summary>
        /// Manual targets loaded but not yet resolved. LoadManualTargets fills it and
        /// QueueManualTargets drains it, both under mTargetsLock.
        /// </summary>
        private List<ManualTarget> mPendingManualTargets;
        /// <summary>
        /// Manual targets keyed by address. When addresses are duplicated, the first entry wins.
        /// </summary>
        private Dictionary<string, IManualTarget> mManualTargets;
        private readonly object mTargetsLock = new object();

        /// <summary>
        /// Event raised when newly discovered hosts are available.
        /// </summary>
        public event TargetsChangedDelegate TargetsChanged;

        /// <summary>
        /// Assigning true again disposes the current listener and builds a new one. The flag is
        /// stored before Activate or Deactivate runs.
        /// </summary>
        public bool Active
        {
            get
            {
                return mActive;
            }

            set
            {
                mActive = value;

                if (value)
                {
                    Activate();
                }
                else
                {
                    Deactivate();
                }
            }
        }

        public IEnumerable<IDiscoveredTarget> DetectedTargets
        {
            get
            {
                lock (this.mTargetsLock)
                {
                    // Discovered targets come first, and Distinct keeps the first of each IP, so a
                    // broadcast-found device hides a manual entry with the same IP. The result is
                    // a copied list, so callers can enumerate it outside the lock.
                    return mDiscoveredTargets.Concat<IDiscoveredTarget>(mBadTargets).Distinct(new IpAddressComparer()).ToList();
                }
            }
        }

        /// <summary>
        /// Passed to the listener only in Activate, so a change made while active takes effect on
        /// the next activation.
        /// </summary>
        public bool DiscoverMisconfiguredTargets { get; set;  }

        public IManualTarget[] ManualTargets
        {
            get { return mManualTargets.Values.ToArray(); }
            set { this.SetManualTargets(value.ToArray()); }
        }

        /// <summary>
        /// Takes no action. Targets arrive through HostsChanged and manual resolution instead.
        /// </summary>
        public void Search()
        {
        }

        protected virtual void OnTargetsChanged()
        {
            this.TargetsChanged?.Invoke();
        }

        private void OnHostsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.UpdateHosts();
        }

        private void UpdateHosts()
        {
            // When Hosts is still the same instance, the list is not rebuilt and no event is
            // raised.
            if (ReferenceEquals(mCogNamerHosts, mCogNamerListener.Hosts))
            {
                return;
            }

            mCogNamerHosts = (ICollection<CogNamerDevice>)mCogNamerListener.Hosts;
            // Fresh conversions come before the old list, so Distinct keeps the new copy of each
            // Identifier. For example, new hosts {id1, id2} merged with old {id2, id3} give new
            // id1, new id2 and old id3, so vanished hosts remain until Deactivate.
            this.mDiscoveredTargets = mCogNamerHosts.Select(this.ConvertCogNamerHostToDiscoveredTargetDefault).Concat(mDiscoveredTargets).Distinct(new IdentifierComparer()).ToList();

            this.OnTargetsChanged();
        }

        private DiscoveredTarget ConvertCogNamerHostToDiscoveredTargetDefault(CogNamerDevice arg)
        {
            return this.ConvertCogNamerHostToDiscoveredTarget(arg, false);
        }

        /// <summary>
        /// fromLocator is true only for devices resolved from manual addresses. The listener's
        /// misconfigured-device flag is copied to each target.
        /// </summary>
        private DiscoveredTarget ConvertCogNamerHostToDiscoveredTarget(CogNamerDevice host, bool fromLocator)
        {
            var discoveredTarget = new DiscoveredTarget(host.MacAddress, host.HostName, (int)host.Type, host.Version, fromLocator);

            discoveredTarget.Attributes.Add(nameof(this.mCogNamerListener.DiscoverMisconfiguredDevices), this.mCogNamerListener.DiscoverMisconfiguredDevices);

            // Only subnets marked active are serialized. The attribute is added only once Activate
            // has loaded subnets.
            if (this.mRemoteSubnets != null)
            {
                discoveredTarget.Attributes.Add(
                    "__RemoteSubnets",
                    this.mSerializer.Serialize(this.mRemoteSubnets.Where(r => r.IsActive).ToArray())
                );
            }

            discoveredTarget.Attributes.Add("__IsCogNamerDevice", true);
            discoveredTarget.Attributes.Add("__CogNamerDevice", host);
            discoveredTarget.Attributes.Add(CogNamerAttributeType.MacAddress.ToString(), host.MacAddress);
            discoveredTarget.Attributes.Add(CogNamerAttributeType.IpAddress.ToString(), host.IPAddress.ToString());
            discoveredTarget.Attributes.Add(CogNamerAttributeType.HostName.ToString(), host.HostName);

            // The connection state is copied only when the device reports one.
            if (host.Attributes.Contains(CogNamerAttributeType.ConnectionState))
            {
                discoveredTarget.Attributes.Add(CogNamerAttributeType.ConnectionState.ToString(), host.Attributes[CogNamerAttributeType.ConnectionState]);
            }

            return discoveredTarget;
        }

        private void Activate()
        {
            this.mCogNamerListener?.Dispose();
            this.mCogNamerListener = null;

            this.mCogNamerListener = new CogNamerListener(null);

            // The flag, the subscription and the remote subnets are all set before Refresh, so the
            // first scan already uses them.
            this.mCogNamerListener.DiscoverMisconfiguredDevices = this.DiscoverMisconfiguredTargets;
            this.mCogNamerListener.HostsChanged += this.OnHostsChanged;

            this.LoadManualTargets();

            this.mRemoteSubnets = this.mSettingsStore.GetRemoteSubnets();

            if (this.mRemoteSubnets != null)
            {
                foreach (var remoteSubnet in this.mRemoteSubnets.Where(r => r.IsActive))
                {
                    Log.Debug(@"Configured to scan subnet for targets ""{0}"". Subnet mask = ""{2}"", ip address = ""{1}"".", remoteSubnet.Name, remoteSubnet.IPAddress, remoteSubnet.Mask);
                    this.mCogNamerListener.RemoteSubnets.Add(remoteSubnet);
                }
            }

            this.mCogNamerListener.Refresh();

            // Fire-and-forget. LoadManualTargets has already filled the pending list this task
            // consumes.
            Task.Run(() => this.QueueManualTargets());
        }

        private void LoadManualTargets()
        {
            // The dictionary and the resolved list are cleared, but the pending list is only
            // appended to.
            this.mManualTargets.Clear();
            lock (this.mTargetsLock)
            {
                this.mBadTargets.Clear();
            }

            var targets = this.mSettingsStore.GetUserDefinedTargets().ToArray();

            foreach (var target in targets)
            {
                if (!this.mManualTargets.ContainsKey(target.Address))
                {
                    this.mManualTargets.Add(target.Address, target);
                    lock (this.mTargetsLock)
                    {
                        this.mPendingManualTargets.Add(target);
                    }
                }
            }
        }

        private void Deactivate()
        {
            // The hosts field is reset to a new empty list, so the next UpdateHosts reference
            // check cannot match a stale collection. Resolved manual targets in mBadTargets are
            // kept, and no event is raised.
            this.mDiscoveredTargets.Clear();
            this.mCogNamerHosts = new List<CogNamerDevice>();

            if (this.mCogNamerListener != null)
            {
                // Unsubscribes before disposing so no host event is handled during teardown.
                this.mCogNamerListener.HostsChanged -= this.OnHostsChanged;
            }

            this.mCogNamerListener?.Dispose();
            this.mCogNamerListener = null;
        }

        private async Task QueueManualTargets()
        {
            Func<ManualTarget, Task<DiscoveredTarget>> createdDiscoveredTarget = async target =>
            {
                var discoveredTarget = new DiscoveredTarget("__Manual_" + target.Address, Strings.UnknownDevice, -1, new Version(0, 0), true);
                discoveredTarget.Attributes.Add("IpAddress", target.Address);
                discoveredTarget.Attributes.Add(UserTargetIdKey, target.Address);

                try
                {
                    // A malformed address, or a listener set to null by Deactivate, throws here
                    // and is caught, leaving the placeholder.
                    var manualTarget = await this.mCogNamerListener.ResolveAsync(IPAddress.Parse(target.Address));

                    // Replace the unknown-address target with the device we discovered.
                    if (manualTarget != null)
                    {
                        discoveredTarget = this.ConvertCogNamerHostToDiscoveredTarget(manualTarget, true);
                        discoveredTarget.Attributes.Add(UserTargetIdKey, target.Address);
                    }

                    // If unable to discover the sensor, use the current one already created.
                }
                catch (Exception)
                {
                }

                return discoveredTarget;
            };

            ManualTarget[] targets;
            // The pending list is copied and cleared atomically, so when Activate and
            // SetManualTargets both queue work, the second call finds it empty and returns.
            lock (this.mTargetsLock)
            {
                if (!this.mPendingManualTargets.Any())
                {
                    return;
                }

                targets = this.mPendingManualTargets.ToArray();
                this.mPendingManualTargets.Clear();
            }

            // All addresses resolve concurrently. The lambda catches every exception, so WhenAll
            // does not fault from resolution.
            var discoveredTargets = await Task.WhenAll(targets.Select(createdDiscoveredTarget));

            lock (this.mTargetsLock)
            {
                foreach (var discoveredTarget in discoveredTargets)
                {
                    // Entries are not deduplicated here. DetectedTargets removes duplicate IPs
                    // when read.
                    this.mBadTargets.Add(discoveredTarget);
                }
            }

            this.OnTargetsChanged();
        }

        private void SetManualTargets(IManualTarget[] value)
        {
            // Only the counts are compared, and this runs before the reload. Swapping one address
            // for another keeps the count, so no event fires here, but QueueManualTargets raises
            // one after resolving.
            var changed = value.Length != this.mManualTargets.Count();
            // Saves first and then reloads from the store, so the dictionary reflects what the
            // store returns.
            this.mSettingsStore.SaveUserDefinedTargets(value);
            this.LoadManualTargets();

            Task.Run(() => this.QueueManualTargets());

            if (changed)
            {
                this.OnTargetsChanged();
            }
        }

        private bool mActive;
        private bool mDisposed;

        /// <summary>
        /// Only the listener is released, and only when disposing. The mDisposed flag makes
        /// repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.mDisposed)
            {
                if (disposing)
                {
                    this.mCogNamerListener?.Dispose();
                }

                this.mDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Hashes the same IP that Equals compares, which keeps Distinct consistent.
        /// </summary>
        private class IpAddressComparer : IEqualityComparer<IDiscoveredTarget>
        {
            public bool Equals(IDiscoveredTarget x, IDiscoveredTarget y)
            {
                return GetIpAddress(x).Equals(GetIpAddress(y));
            }

            public int GetHashCode(IDiscoveredTarget obj)
            {
                return GetIpAddress(obj).GetHashCode();
            }

            private IPAddress GetIpAddress(IDiscoveredTarget target)
            {
                // Targets without an "IpAddress" attribute all map to IPAddress.None and so count
                // as one. A value that is not a valid address throws FormatException.
                if (target.Attributes.ContainsKey("IpAddress"))
                {
                    return IPAddress.Parse((string)target.Attributes["IpAddress"]);
                }

                return IPAddress.None;
            }
        }

        /// <summary>
        /// Matches targets by Identifier only. GetHashCode needs that Identifier to be non-null.
        /// </summary>
        private class IdentifierComparer : IEqualityComparer<DiscoveredTarget>
        {
            public bool Equals(DiscoveredTarget x, DiscoveredTarget y)
            {
                return x.Identifier == y.Identifier;
            }

            public int GetHashCode(DiscoveredTarget obj)
            {
                return obj.Identifier.GetHashCode();
            }
        }
    }
}
