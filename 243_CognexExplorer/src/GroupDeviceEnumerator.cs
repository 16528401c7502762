/*
 * Keeps the list of devices that belong to one saved group. On each Refresh it gathers the sensor
 * lists of all enumerators in the explorer context and matches them by sensor ID against the names
 * stored in GroupOptions. When the setting is on, groups with the auto-subnet prefix also add
 * devices reported by a remote sensor queried over native mode. The result replaces the cached
 * array returned by GetSensorList. Contains, Remove and UpdateName act only on GroupOptions, so
 * the cached list follows them only at the next Refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Xml;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer
{
    internal class GroupDeviceEnumerator : ISolmetorDeviceEnumerator
    {
        private readonly GroupOptions mGroupOptions;
        private ISolmetorDevice[] mSensors;

        /// <summary>
        /// Refresh reads ExplorerContext, so the context is assigned first. The SensorListChanged
        /// raised by this first Refresh reaches no handler, since none can be attached yet.
        /// </summary>
        internal GroupDeviceEnumerator(GroupOptions groupOptions, ISolmetorExplorer context)
        {
            mGroupOptions = groupOptions;
            this.ExplorerContext = context;
            Refresh();
        }

        internal GroupOptions LayoutOptions
        {
            get { return mGroupOptions; }
        }

        internal bool Contains(string deviceId)
        {
            return mGroupOptions.FindSensor(deviceId) != null;
        }

        internal bool Remove(string deviceId)
        {
            return mGroupOptions.Remove(deviceId);
        }

        internal void UpdateName(string name)
        {
            mGroupOptions.Name = name;
        }
        
        #region ISolmetorDeviceEnumerator Members

        /// <summary>
        /// The constructor's Refresh assigns mSensors, so this is true for any instance whose
        /// construction completed.
        /// </summary>
        public bool IsInitialized
        {
            get { return mSensors != null; }
        }

        public Bitmap Image
        {
            get { return ExplorerImageList.GetIcon(ExplorerIcons.ProblemChart, false, true); }
        }

        public event SensorListChangedEventHandler SensorListChanged;

        public ISolmetorExplorer ExplorerContext { get; set; }

        public ISolmetorDevice[] GetSensorList()
        {
            return mSensors;
        }

        public Bitmap LargeImage
        {
            get { return ExplorerImageList.GetIcon(ExplorerIcons.ProblemChart, true, true); }
        }

        public void Refresh()
        {
            Refresh(true);
        }

        /// <summary>
        /// Grouping by SensorID lets one stored name match several discovered devices; two
        /// enumerators reporting the same ID both land in the group.
        /// </summary>
        public void Refresh(bool notify)
        {
            // Get a table of discovered sensors
            Dictionary<string, ISolmetorDevice[]> discoveredSensorTable = ExplorerContext
                .DeviceEnumerators.OfType<ISolmetorDeviceEnumerator>()
                .SelectMany(e => e.GetSensorList())
                .GroupBy(s => s.SensorID) // get devices by ID
                .ToDictionary(g => g.Key, g => g.ToArray());

            var discoveredSensors = new List<ISolmetorDevice>();
            // Devices are appended in the order of the stored sensor options; a stored name with
            // no discovered device contributes nothing.
            foreach (SensorOptions sensorOptions in mGroupOptions.Sensors)
            {
                ISolmetorDevice[] resultSet;
                if (discoveredSensorTable.TryGetValue(sensorOptions.Name, out resultSet))
                    discoveredSensors.AddRange(resultSet); // here we're expanding, if there are multiple discovered sensors with the same id.
            }

            // The text after the 11-character AutoSubnet_ prefix must parse as an IP address;
            // otherwise no remote devices are added.
            if (AppConfigSettings.EnableGroupAutoSubnet && this.GroupName.StartsWith("AutoSubnet_"))
            {
                IPAddress ipAddress;
                if (IPAddress.TryParse(this.GroupName.Substring(11), out ipAddress))
                    discoveredSensors.AddRange(GetRemoteSensorList(ipAddress));
            }

            mSensors = discoveredSensors.ToArray();
            // Passing false rebuilds the list without notifying listeners.
            if (notify) SensorListChanged?.Invoke(this, new SensorListChangedEventArgs(false));
        }

        public string GroupName
        {
            get { return mGroupOptions.Name ?? string.Empty; }
        }

        #endregion
        
        /// <summary>
        /// Returns the devices listed by the sensor at ip, each wrapped with its reported name and
        /// address. A rejected login or SolmetorException leaves whatever was collected so far,
        /// possibly nothing. Other exception types propagate after the finally block runs
        /// Disconnect.
        /// </summary>
        private ISolmetorDevice[] GetRemoteSensorList(IPAddress ip)
        {
            var sensorList = new List<ISolmetorDevice>();

            var client = new SolmetorNativeModeClient();

            try
            {
                // If resolving fails, UsePasswordEncryption keeps its default and the connection
                // is still attempted.
                var deviceInfo = TelvarenCogNamerListener.ResolveDevice(ip);

                client.UsePasswordEncryption = SolmetorSensor.IsImprovedEncryptionSupported(deviceInfo.Version);
            }
            catch
            {
            }

            try
            {
                client.Connect(ip, ExplorerContext.Username, ExplorerContext.Password);

                string xml = client.SendCommand("ev FindLocalDevices(256)");

                
                if (xml != null)
                {
                    var document = new XmlDocument();
                    document.LoadXml(xml);

                    // Entries missing a Name or IPAddress element are skipped. An unparsable
                    // address leaves sensorIp null, but the entry is still added.
                    foreach (XmlNode node in document.SelectNodes("Response/Devices/Device"))
                    {
                        var id = node.SelectSingleNode("Name") as XmlElement;
                        var address = node.SelectSingleNode("IPAddress") as XmlElement;
                        if ((id != null) && (address != null))
                        {
                            IPAddress sensorIp;
                            IPAddress.TryParse(address.InnerText, out sensorIp);

                            sensorList.Add(new SolmetorInSightSensor(new SolmetorHostTableEntry(id.InnerText, sensorIp)));
                        }
                    }
                }
            }
            catch (SolmetorInvalidLogonException)
            {
            }
            catch (SolmetorException)
            {
            }
            finally
            {
                client.Disconnect();
            }
            return sensorList.ToArray();
        }
    }
}
