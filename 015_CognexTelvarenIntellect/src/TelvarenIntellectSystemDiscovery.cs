/*
 * Reports the Intellect systems found on the network plus any emulators running on this machine. A
 * network browse client is started at construction, and RefreshDetectedSystems asks it to update
 * its node list. Each GetDetectedSystems call compares that list and a fresh emulator scan against
 * the cached entries. It rebuilds the cache only when something differs, keeping network entries
 * first and emulator entries at the end. Dispose releases the client, after which the checked
 * methods throw.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Intellect {
    /// <summary>
    /// Concrete implementation of <see cref="ITelvarenSystemDiscoveryService" /> for detecting Intellect
    /// CAMs.
    /// </summary>
    internal class TelvarenIntellectSystemDiscovery : ITelvarenSystemDiscoveryService, IDisposable {
        /// <summary>
        /// Set once by Dispose; GetDetectedSystems and RefreshDetectedSystems check it through
        /// ThrowIfDisposed.
        /// </summary>
        private bool _isDisposed;
        private Internal.TelvarenIntellectNetBrowseClient _netBrowseClient = new Internal.TelvarenIntellectNetBrowseClient();
        /// <summary>
        /// Cached result: network entries first, then the entries of _emulators as the last
        /// _emulators.Count elements. Starts empty, so a first call with no nodes and no emulators
        /// returns an empty array.
        /// </summary>
        private ITelvarenSystemInformation[] _systemInfos = new ITelvarenSystemInformation[0];
        /// <summary>
        /// Mirrors the emulator tail of _systemInfos; its count is used to separate the two parts.
        /// </summary>
        private List<TelvarenIntellectSystemInformation> _emulators = new List<TelvarenIntellectSystemInformation>();

        public TelvarenIntellectSystemDiscovery() {
            // Started here so nodes can already be collected before the first GetDetectedSystems
            // call.
            _netBrowseClient.Start();
        }

        protected void ThrowIfDisposed() {
            if (_isDisposed) {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// Returns the MAC of the first loopback interface, or the string for PhysicalAddress.None
        /// when there is none; every emulator entry gets this value.
        /// </summary>
        private static string GetLoopbackMacAddress() {
            foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) {
                if (ni.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback) {
                    return ni.GetPhysicalAddress().ToString();
                }
            }
            return System.Net.NetworkInformation.PhysicalAddress.None.ToString();
        }

        #region ITelvarenSystemDiscoveryService Members

        /// <inheritdoc />
        public ITelvarenSystemInformation[] GetDetectedSystems() {
            ThrowIfDisposed();

            var isChanged = false;
            // Read once so every comparison and the rebuild below use the same snapshot.
            var netNodes = _netBrowseClient.NetNodes;

            //Don't let the systems discovered stomp over emulators
            var detectedSystems = _systemInfos.Length;
            // Only network entries are compared with the node count; for example, 3 cached entries
            // with 1 emulator give 2.
            detectedSystems -= _emulators.Count;

            //Quick check to see if we detect a different # of systems
            if (netNodes.Length == detectedSystems) {
                //Quick to see if the list of systems is different
                foreach (var telvarenSystemInformation in _systemInfos) {
                    var systemInfo = (TelvarenIntellectSystemInformation)telvarenSystemInformation;
                    // Emulators sit after all network entries, so the first one ends the scan.
                    if (systemInfo.IsEmulator) break;
                    Internal.TelvarenIntellectNetNode netNode = null;
                    foreach (var node in netNodes) {
                        // Nodes are matched by MAC, so a node list in a different order alone does
                        // not count as a change.
                        if (systemInfo.MacAddress == node.MacAddress) {
                            netNode = node;
                            break;
                        }
                    }

                    if (netNode == null) {
                        isChanged = true;
                        break;
                    }

                    // Entries built from net nodes get TelvarenEthernetSettings from their
                    // constructor, so the cast is expected to succeed here.
                    var settings = systemInfo.ConnectionSettings as Cognex.Telvaren.Net.Implementation.TelvarenEthernetSettings;

                    // Any differing field causes a full rebuild of the network part.
                    if (settings.IpAddress != netNode.IpAddress ||
                        systemInfo.SoftwareVersion != netNode.ApplicationName ||
                        systemInfo.DisplayName != netNode.DisplayName ||
                        systemInfo.SerialNumber != netNode.SerialNumber ||
                        systemInfo.Model != netNode.HardwareName) {
                        isChanged = true;
                        break;
                    }
                }
            } else {
                isChanged = true;
            }

            //Now look for emulators!
            var emuChanged = false;
            var emuMonitor = new Internal.TelvarenIntellectEmulators();
            // The emulator scan runs on every call, whether or not the network part changed.
            var emuNodes = emuMonitor.FindEnumators();
            if (emuNodes.Count != _emulators.Count) {
                emuChanged = true;
            } else {
                foreach (var emu in _emulators) {
                    var addr = new Uri(emu.Address);
                    // An address without an explicit port is compared as port 3246, matching how
                    // the URIs are built below; an address ending in ":4000" matches only a node
                    // on port 4000.
                    if (!emuNodes.Exists(ne => ne.Port == (addr.IsDefaultPort ? 3246 : addr.Port))) {
                        emuChanged = true;
                        break;
                    }
                }
            }

            if (isChanged) {
                // The new array holds only network entries, so the old emulator tail is dropped
                // and rebuilt below.
                _systemInfos = new ITelvarenSystemInformation[netNodes.Length];

                for (var i = 0; i < netNodes.Length; i++) {
                    var netNode = netNodes[i];
                    string address;

                    // Static-IP nodes are addressed by IP; the others get a named URL built from
                    // the display name.
                    if (netNode.StaticIpAddress) {
                        address = "telvaren-intellect://" + netNode.IpAddress;
                    } else {
                        address = Cognex.Telvaren.ComponentModel.Implementation.TelvarenUrl.CreateNamedSystemUrl(
                            TelvarenIntellectSystemManager.IntellectAddressPrefix,
                            netNode.DisplayName);
                    }

                    _systemInfos[i] = new TelvarenIntellectSystemInformation(
                                                          netNode.MacAddress,
                                                          netNode.IpAddress, address,
                                                          netNode.HardwareName,
                                                          netNode.SerialNumber,
                                                          netNode.ApplicationName,
                                                          netNode.DisplayName);
                }
            }
            if (emuChanged || isChanged) {
                if (!isChanged) {
                    // Only the emulators changed, so the old tail is trimmed first; 4 entries with
                    // 2 emulators become 2.
                    Array.Resize(ref _systemInfos, _systemInfos.Length - _emulators.Count);
                }
                // If the scan found nothing, the list stays empty and the array keeps only network
                // entries.
                _emulators.Clear();
                if (emuNodes.Count != 0) {
                    string hostName = System.Net.Dns.GetHostName();
                    foreach (var node in emuNodes) {
                        var name = hostName;
                        var uri = Cognex.Telvaren.ComponentModel.Implementation.TelvarenUrl.CreateNamedSystemUrl(TelvarenIntellectSystemManager.IntellectEmulatorAddressPrefix, name);
                        // Name and URI get the same ":port" suffix; port 4000 on host "pc" gives
                        // "pc:4000".
                        if (node.Port != 3246) {  //has a port number only if not running on the default port
                            name += string.Format(":{0}", node.Port);
                            uri += string.Format(":{0}", node.Port);
                        }

                        _emulators.Add(new TelvarenIntellectSystemInformation(name,
                                                                         uri,
                                                                         node.Port,
                                                                         GetLoopbackMacAddress()));
                    }
                    Array.Resize(ref _systemInfos, _systemInfos.Length + _emulators.Count);
                    // Copies the new emulators into the tail that the resize just added.
                    Array.Copy(_emulators.ToArray(), 0, _systemInfos, _systemInfos.Length - _emulators.Count, _emulators.Count);
                }
            }

            // The same array is returned on every call until a change replaces it.
            return _systemInfos;
        }

        /// <inheritdoc />
        public bool DetectMisconfiguredDevices {
            get {
                // Always true; the setter ignores the value.
                return true;
            }
            set {
                // no op
            }
        }

        /// <inheritdoc />
        public ITelvarenAsyncMethod BeginResolveSystem(string address) {
            ITelvarenAsyncMethod asyncMethod = null;

            // Addresses starting with "telvaren-intellect", emulator addresses included, get an
            // error result; any other address returns null.
            if (address.StartsWith("telvaren-intellect")) {
                asyncMethod = new Cognex.Telvaren.ComponentModel.Implementation.TelvarenAsyncMethodError(new NotImplementedException());
            }

            return asyncMethod;
        }

        #endregion

        /// <inheritdoc />
        public void RefreshDetectedSystems() {
            ThrowIfDisposed();

            // The nodes it collects are only reported on the next GetDetectedSystems call.
            _netBrowseClient.UpdateNetNodes();
        }

        #region IDisposable Members

        /// <inheritdoc />
        public void Dispose() {
            // A second call does nothing.
            if (_isDisposed) return;

            _isDisposed = true;

            _netBrowseClient.Dispose();

            _systemInfos = null;
        }

        #endregion
    }
}
//end of file
