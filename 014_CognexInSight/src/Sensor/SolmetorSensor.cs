namespace Cognex.InSight.Sensor
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Cognex.InSight.Internal;
    using Cognex.InSight.Internal.Resources;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    /// <summary>
    /// Provides information about, and control of, the connected In-Sight vision system.
    /// </summary>
    [Serializable]
    [Guid("CF6C74BF-F418-4989-9E6D-E35019A12989")]
    public sealed class SolmetorSensor : MarshalByRefObject
    {
        /// <summary>
        /// The client is marked NonSerialized, so a deserialized instance has no client, and every
        /// member that reaches through mIsp fails.
        /// </summary>
        [NonSerialized]
        private readonly SolmetorIspClient mIsp;

        /// <summary>
        /// The client passed in is shared and not owned. Every member reads its state and settings
        /// on each call rather than keeping copies.
        /// </summary>
        internal SolmetorSensor(SolmetorIspClient isp)
        {
            this.mIsp = isp;
        }

        /// <summary>
        /// Gets a flag specifying if the sensor is a Yaskawa sensor
        /// </summary>
        /// <remarks>
        /// All functionality is the same across sensor types. This is the only piece
        /// of functionality that is specific to a single sensor type.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsYaskawa
        {
            // Both prefixes are matched case-sensitively against the model number read under the
            // lock.
            get { return this.ModelNumber.StartsWith("MS") || this.ModelNumber.StartsWith("PC-MS"); }
        }

        /// <summary>
        /// Gets the version, including build number, of software running on the connected sensor.
        /// </summary>
        public SolmetorHostVersion Version
        {
            get
            {
                SolmetorHostVersion version;
                var gotLock = false;

                try
                {
                    // Every settings getter holds ReadBinaryLock while it reads, so it does not
                    // observe the cached settings partway through an update. The Monitor.Enter
                    // overload with ref gotLock lets the finally block release the lock only if it
                    // was actually taken.
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    version = this.mIsp.Settings.Version;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return version;
            }
        }

        /// <summary>
        /// Gets the model number of the connected sensor.
        /// </summary>
        public string ModelNumber
        {
            get
            {
                string modelNumber = string.Empty;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    modelNumber = this.mIsp.Settings.ModelNumber;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return modelNumber;
            }
        }

        /// <summary>
        /// Gets the type of connected sensor.
        /// </summary>
        public SolmetorHostType SystemType
        {
            get
            {
                SolmetorHostType systemType = SolmetorHostType.Unknown;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    systemType = this.mIsp.Settings.SystemType;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return systemType;
            }
        }

        /// <summary>
        /// Gets the subtype of the connected sensor.
        /// </summary>
        public SolmetorHostSubtype SystemSubtype
        {
            get
            {
                SolmetorHostSubtype systemSubtype = SolmetorHostSubtype.Unknown;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    systemSubtype = this.mIsp.Settings.SystemSubtype;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return systemSubtype;
            }
        }

        /// <summary>
        /// Gets the build date time of the software running on the connected sensor.
        /// </summary>
        /// <returns>
        /// The build date time of the software running on the connected sensor.
        /// </returns>
        [ComVisible(false)]
        public DateTime BuildDateTime
        {
            get
            {
                DateTime dt = DateTime.MinValue;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    dt = this.mIsp.Settings.BuildDateTime;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// Gets the MAC address of the connected sensor.
        /// </summary>
        public string MacAddress
        {
            get
            {
                string macAddress = string.Empty;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    macAddress = this.mIsp.Settings.MacAddress;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return macAddress;
            }
        }

        /// <summary>
        /// Gets the MAC address of the connected sensor represented as a long.
        /// </summary>
        /// <returns>
        /// The MAC address of the connected sensor as a long.
        /// </returns>
        [ComVisible(false)]
        public long MacAddressLong
        {
            get
            {
                long macAddress = 0;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    macAddress = this.mIsp.Settings.MacAddressLong;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return macAddress;
            }
        }

        /// <summary>
        /// Gets the serial number of the connected sensor.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                string serialNumber = string.Empty;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    serialNumber = this.mIsp.Settings.SerialNumber;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return serialNumber;
            }
        }

        /// <summary>
        /// Gets a flag specifying if the image file RamDisk is supported by the connected sensor.
        /// </summary>
        public bool RamDiskSupported
        {
            get
            {
                bool ramDiskSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    ramDiskSupported = this.mIsp.Settings.RamDiskSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return ramDiskSupported;
            }
        }

        /// <summary>
        /// Gets a flag specifying if the sensor supports import export
        /// </summary>
        public bool ImportExportSupported
        {
            get
            {
                bool importExportSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    importExportSupported = this.mIsp.Settings.ImportExportSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return importExportSupported;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports discrete I/O.
        /// </summary>
        public bool DiscreteIOSupported
        {
            get
            {
                bool discreteIOSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    discreteIOSupported = this.mIsp.Settings.DiscreteIOSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return discreteIOSupported;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports the Spreadsheet tool.
        /// </summary>
        public bool SpreadsheetSupported
        {
            get
            {
                bool supported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    // The Spreadsheet tool is treated as supported unless the sensor reports
                    // EasyBuilderOnly, so this flag is the inverse of that one.
                    supported = !this.mIsp.Settings.SupportsTool(SolmetorSupportedTools.EasyBuilderOnly);
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return supported;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports feature licensing.
        /// </summary>
        public bool LicensingSupported
        {
            get
            {
                bool supported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    supported = this.mIsp.Settings.LicensingSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return supported;
            }
        }

        /// <summary>
        /// Tests whether a specific serial port is supported by the connected sensor.
        /// </summary>
        /// <param name="port">The port number.</param>
        /// <returns>True if the serial port is supported. False otherwise.</returns>
        public bool SerialPortSupported(int port)
        {
            bool supported = false;
            var gotLock = false;

            try
            {
                Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                supported = this.mIsp.Settings.SerialPortSupported(port);
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                }
            }

            return supported;
        }

        /// <summary>
        /// Gets a Boolean value indicating whether or not the connected sensor supports SNTP.
        /// </summary>
        public bool SntpSupported
        {
            get
            {
                bool sntpSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    sntpSupported = this.mIsp.Settings.SntpSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return sntpSupported;
            }
        }

        /// <summary>
        /// Gets name of the data storage file to be written before firmware update.
        /// </summary>
        public string FirmwareUpgradeFilename
        {
            get
            {
                string firmwareUpgradeFilename = string.Empty;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    firmwareUpgradeFilename = this.mIsp.Settings.FirmwareUpgradeFilename;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return firmwareUpgradeFilename;
            }
        }

        /// <summary>
        /// Gets the delay in seconds to wait after firmware is updated on the sensor before attempting to reconnect to the host software.
        /// </summary>
        public int FirmwareUpgradeReconnectDelay
        {
            get
            {
                int option = 0;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    option = this.mIsp.Settings.FirmwareUpgradeReconnectDelay;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return option;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the connected sensor has a color sensor.
        /// </summary>
        public bool IsColor
        {
            // IsColor and ProcessorConstants read ProcessorConstants without taking
            // ReadBinaryLock.
            get { return this.mIsp.ProcessorConstants.IsColor; }
        }

        /// <summary>
        /// Gets a flag specifying if record mode runs on the sensor or client depending on the
        /// firmware version of the sensor.
        /// </summary>
        public bool RecordModeOnSensorSupported
        {
            get
            {
                bool recordModeOnSensorSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    recordModeOnSensorSupported = this.mIsp.Settings.RecordModeOnSensorSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return recordModeOnSensorSupported;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports external
        /// light settings.
        /// </summary>
        /// <value>True if the connected sensor supports external light settings.</value>
        public bool ExternalLightSettingsSupported
        {
            get
            {
                bool externalLightSettingsSupported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    externalLightSettingsSupported = this.mIsp.Settings.ExternalLightSettingsSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return externalLightSettingsSupported;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports powerlink settings.
        /// </summary>
        public bool PowerlinkSettingsSupported
        {
            get
            {
                bool option = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    option = this.mIsp.Settings.PowerlinkSettingsSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return option;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether or not the connected sensor supports
        /// sensor settings auditing via IP.
        /// </summary>
        public bool AuditMessagesSupported
        {
            get
            {
                bool supported = false;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    supported = this.mIsp.Settings.AuditMessagesSupported;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return supported;
            }
        }

        /// <summary>
        /// Tests whether a specific feature is supported by the connected sensor.
        /// </summary>
        /// <param name="tool">The tool to test.</param>
        /// <returns>True if the tool is supported. False otherwise.</returns>
        public bool SupportsTool(SolmetorSupportedTools tool)
        {
            bool supported = false;
            var gotLock = false;

            try
            {
                Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                supported = this.mIsp.Settings.SupportsTool(tool);
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                }
            }

            return supported;
        }

        /// <summary>
        /// Gets the host name of the connected sensor.
        /// </summary>
        public string HostName
        {
            get
            {
                string hostName = string.Empty;
                var gotLock = false;

                try
                {
                    Monitor.Enter(this.mIsp.Settings.ReadBinaryLock, ref gotLock);
                    hostName = this.mIsp.Settings.NetworkSettings.HostName;
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(this.mIsp.Settings.ReadBinaryLock);
                    }
                }

                return hostName;
            }
        }

        /// <summary>
        /// Tests whether Improved Encryption current data is supported
        /// </summary>
        /// <param name="v">The test version.</param>
        /// <returns>True if Improved Encryption current data is supported. False otherwise.</returns>
        public static bool IsImprovedEncryptionSupported(Version v)
        {
            return IsImprovedEncryptionSupported(new SolmetorHostVersion(v.Major, v.Minor, v.Revision, 1, v.Build));
        }

        /// <summary>
        /// Tests whether Improved Encryption current data is supported
        /// </summary>
        /// <param name="v">The test version.</param>
        /// <returns>True if Improved Encryption current data is supported. False otherwise.</returns>
        public static bool IsImprovedEncryptionSupported(SolmetorHostVersion v)
        {
            // Versions at or above (4, 8, 0, 1, 120), as ordered by SolmetorHostVersion.CompareTo, are
            // treated as supporting improved encryption.
            return v.CompareTo(new SolmetorHostVersion(4, 8, 0, 1, 120)) >= 0;
        }

        /// <summary>
        /// Retrieves the current settings from the connected sensor.
        /// </summary>
        /// <returns>A SolmetorSettings object containing the sensor's current settings.</returns>
        /// <exception cref="SolmetorCancelException">Thrown when cancelByEvent is set to periodic, and the user cancels via key press.</exception>
        /// <exception cref="SolmetorTimeoutException">Thrown when retrieving the settings from the sensor times out.</exception>
        /// <exception cref="SolmetorNetworkException">Thrown when there is a connection error retrieving the sensor settings.</exception>
        public SolmetorSettings GetSettings()
        {
            // Don't throw SolmetorNotConnectedException here because some old projects created
            // their own object of this class (not a clone) and called this method expecting
            // a null for Sensor.GetSettings(). So we'll leave that behavior intact.
            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                return null;
            }

            // The clone is taken without ReadBinaryLock, unlike the property getters in this
            // class.
            return (SolmetorSettings)this.mIsp.Settings.Clone();
        }

        /// <summary>
        /// Sends settings to the connected sensor.
        /// </summary>
        /// <param name="settings">The new sensor settings.</param>
        /// <returns>True if the sensor was physically updated; false if settings are unchanged.</returns>
        /// <exception cref="SolmetorTimeoutException">Thrown when sending the settings to the sensor times out.</exception>
        /// <exception cref="SolmetorNetworkException">Thrown when there is a connection error sending the sensor settings.</exception>
        public bool SetSettings(SolmetorSettings settings)
        {
            bool settingsWritten = false;

            // The null argument is checked before the connection state, so a null argument throws
            // even when offline.
            if (settings == null)
            {
                throw new ArgumentNullException(Strings.NL("settings"));
            }

            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                throw new SolmetorNotConnectedException();
            }

            try
            {
                using (SolmetorCommunicationCounters.TimeSetSettings.Timing())
                {
                    // The current settings object is read directly and only used for comparison
                    // here. The caller's settings object is what gets sent.
                    SolmetorSettings settingsOld = this.mIsp.Settings;

                    // The top-level I/O fields are compared first. The per-module I/O settings are
                    // compared only while no difference has been found yet, and expansion,
                    // universal and Ethernet I/O are compared only when the new settings report
                    // that module as supported.
                    bool ioChanged = settingsOld.ActiveIOModule != settings.ActiveIOModule ||
                        settingsOld.DeEnergizeOutputsWhileOffline != settings.DeEnergizeOutputsWhileOffline ||
                        !settingsOld.EthernetIOAddress.Equals(settings.EthernetIOAddress) ||
                        settingsOld.EthernetIOPollRate != settings.EthernetIOPollRate ||
                        settingsOld.EthernetIOInactivePollRate != settings.EthernetIOInactivePollRate;

                    if (!ioChanged)
                    {
                        ioChanged = !settingsOld.LocalIOSettings.IsEqual(settings.LocalIOSettings);

                        if (!ioChanged && settings.ExpansionIOSupported)
                        {
                            ioChanged = !settingsOld.ExpansionIOSettings.IsEqual(settings.ExpansionIOSettings);
                        }

                        if (!ioChanged && settings.UniversalIOSupported)
                        {
                            ioChanged = !settingsOld.UniversalIOSettings.IsEqual(settings.UniversalIOSettings);
                        }

                        if (!ioChanged && settings.EthernetIOSupported)
                        {
                            ioChanged = !settingsOld.EthernetIOSettings.IsEqual(settings.EthernetIOSettings);
                        }
                    }

                    // Non-I/O settings are compared separately, so a change touching only I/O
                    // sends only the I/O parameters, and a change touching only other settings
                    // sends only SendSetSettings.
                    bool otherSettingsChanged = !settingsOld.IsEqualWithoutIO(settings);

                    if (otherSettingsChanged)
                    {
                        settingsWritten = true;
                        // Other settings are sent before the I/O parameters. When both have
                        // changed, two separate messages go out in this order.
                        this.mIsp.SendSetSettings(settings);
                    }

                    if (ioChanged)
                    {
                        settingsWritten = true;
                        this.mIsp.SendIOParams(settings);

                        // I/O settings may change the available tools list, make sure we fire the event
                        this.mIsp.EventManager.SensorChanged.AddEvent();
                    }

                    // When nothing differs, no message is sent and the method returns false.
                    if (otherSettingsChanged || ioChanged)
                    {
                        settingsWritten = true;

                        // Calling this refreshed the processing status so the flashing state can
                        // update immediately. When writing an image we turn off processing, and
                        // then we commit the new image and turn processing back on. This technique
                        // allows the first set of date/time information for fast future timestamps
                        // to work.
                        if (!this.mIsp.Busy)
                        {
                            this.mIsp.SendGetProcStatus(true);
                        }
                    }
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }

            return settingsWritten;
        }

        /// <summary>
        /// Sets the local date and time formatting behavior.
        /// </summary>
        /// <param name="data">Data to specify the date and time formatting behaviors.</param>
        public void SetTimeDateData(SolmetorTimeDateData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(Strings.NL("data"));
            }

            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                throw new SolmetorNotConnectedException();
            }

            try
            {
                this.mIsp.SendTimeDateData(data);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }

        /// <summary>
        /// Gets the Simple Network Time Protocol (SNTP) status on the connected sensor.
        /// </summary>
        /// <returns>An instance of <see cref="SolmetorSntpCurrentData">SolmetorSntpCurrentData</see>.</returns>
        public SolmetorSntpCurrentData GetSntpCurrentData()
        {
            // Don't throw SolmetorNotConnectedException here because some old projects created
            // their own object of this class (not a clone) and called this method expecting
            // a null for Sensor.GetSntpCurrentData(). So we'll leave that behavior intact.
            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                // Offline returns null here as well. Callers must handle null, not only
                // SolmetorNotConnectedException.
                return null;
            }

            try
            {
                return this.mIsp.SendGetSntpCurrentData();
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }

        /// <summary>
        /// Gets a set of time zone data indexed by time zone code.
        /// </summary>
        /// <returns>An instance of <see cref="SolmetorTimeZones">SolmetorTimeZones</see>.</returns>
        public SolmetorTimeZones GetTimeZones()
        {
            // Don't throw SolmetorNotConnectedException here because some old projects created
            // their own object of this class (not a clone) and called this method expecting
            // a null for Sensor.GetTimeZones(). So we'll leave that behavior intact.
            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                return null;
            }

            try
            {
                return this.mIsp.SendGetTimeZones();
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }

        /// <summary>
        /// Gets the maximum length for a cell name.
        /// </summary>
        public int MaxCellNameLength
        {
            get
            {
                // cell name limit (longer names must be truncated by the sensor) is exactly 31 chars
                int maxCellNameLength = 31;
                // The limit depends on the connected firmware. Below 4.1.0, or when Version is
                // null, it is 31. From 4.1.0 up to but not including 4.9.1 it is 50, and from
                // 4.9.1 onward it is 127. For example, version 4.5.0 gives 50.
                if (this.Version != null && this.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) >= 0)
                {
                    if (this.Version.CompareTo(new SolmetorHostVersion(4, 9, 1, 0, 0)) >= 0)
                    {
                        maxCellNameLength = 127;
                    }
                    else
                    {
                        maxCellNameLength = 50;
                    }
                }

                return maxCellNameLength;
            }
        }

        /// <summary>
        /// Validates a cell name.
        /// </summary>
        /// <param name="name">Cell name.</param>
        /// <exception cref="ArgumentException">If the cell name will be rejected by the sensor.</exception>
        public void ValidateCellName(string name)
        {
            // Both null and "" fail here, which also keeps name[0] below from indexing an empty
            // string.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Strings.NL("Name is empty."));
            }

            // From version 4.1.0 onward the apostrophe is accepted in names in addition to
            // letters, digits, '_' and '.'. Earlier versions accept only the shorter set.
            bool processorIs410 = false;

            if (this.Version != null && this.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) >= 0)
            {
                processorIs410 = true;
            }

            // The length limit is measured in encoded bytes from IspEncoding, not in characters,
            // so a name whose character count is within MaxCellNameLength can still be rejected if
            // its characters take more than one byte each.
            var cellNameBytes = IspEncoding.GetEncoding().GetBytes(name);
            if (cellNameBytes.Length > this.MaxCellNameLength)
            {
                throw new ArgumentException(Strings.NL("Name is too long."));
            }

            // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII, so the
            // byte-length check above is what limits multibyte names.
            for (int i = 0; i < name.Length; i++)
            {
                if (processorIs410)
                {
                    if (!char.IsLetterOrDigit(name[i]) && name[i] != '_' && name[i] != '.' && name[i] != '\'')
                    {
                        throw new ArgumentException(Strings.NL("Name has invalid character."));
                    }
                }
                else
                {
                    if (!char.IsLetterOrDigit(name[i]) && name[i] != '_' && name[i] != '.')
                    {
                        throw new ArgumentException(Strings.NL("Name has invalid character."));
                    }
                }
            }

            // This check runs only after every character has passed the character loop, so a name
            // such as "1?" reports an invalid character rather than a leading digit.
            if (char.IsDigit(name[0]))
            {
                throw new ArgumentException(Strings.NL("Name cannot start with a digit."));
            }

            // A letter followed only by digits, such as "A12", has the shape of a cell reference
            // and is rejected. A single letter such as "A", or a name such as "A1B", passes
            // because the loop stops at the first non-digit.
            if (char.IsLetter(name[0]) && name.Length > 1)
            {
                int j;
                for (j = 1; j < name.Length; j++)
                {
                    if (!char.IsDigit(name[j]))
                    {
                        break;
                    }
                }

                // j reaches name.Length only when no non-digit was found after the first
                // character.
                if (j >= name.Length)
                {
                    throw new ArgumentException(Strings.NL("Name cannot look like a cell location reference."));
                }
            }
        }

        /// <summary>
        /// Gets firmware-defined processor constants.
        /// </summary>
        /// <returns>An instance of <see cref="SolmetorProcessorConstants">SolmetorProcessorConstants</see>.</returns>
        public SolmetorProcessorConstants ProcessorConstants
        {
            get { return this.mIsp.ProcessorConstants; }
        }

        /// <summary>
        /// Gets the maximum user list length.
        /// </summary>
        public int MaxUserListLength
        {
            get
            {
                // The connection state is checked first, because the Settings flag is read only
                // while connected.
                if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
                {
                    throw new SolmetorNotConnectedException();
                }

                if (this.mIsp.Settings.LargeUserListSupported)
                {
                    return SolmetorUserCollection.MaxSensorUserListLength;
                }

                // Sensors without large user list support allow 16 users.
                return 16;
            }
        }

        /// <summary>
        /// Gets the specified system setting.
        ///
        /// SystemSubtype = The sensor hardware type (for example, "IS 4100").
        /// Temperature = The current sensor temperature in Celsius (for example, "35.25").
        /// ResetReason = The reason for the last sensor reset (for example, "Power On");
        /// EciConnected = Whether the ECI cable is connected to an expansion I/O (for example, "1").
        /// ExcConnected = Whether the EXC cable is connected to an external camera (for example, "1").
        /// ExlConnected = Whether the EXL cable is connected to external lighting 'for example, "1").
        /// </summary>
        /// <param name="property">The property name.</param>
        /// <returns>The property value.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public string GetSystemConfig(string property)
        {
            // A null property throws ArgumentException rather than ArgumentNullException. An empty
            // string is allowed through and sent as given.
            if (property == null)
            {
                throw new ArgumentException(Strings.NL("property"));
            }

            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                throw new SolmetorNotConnectedException();
            }

            // The property name is placed inside double quotes without escaping, so a name
            // containing a quote changes the command text. The invariant culture keeps number
            // formatting culture-neutral.
            string commandString = string.Format(
                CultureInfo.InvariantCulture,
                Strings.NL("GetSystemConfig(\"{0}\")"),
                property);

            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);
        }

        /// <summary>
        /// Gets the specified system setting.
        /// </summary>
        /// <param name="property">The property name.</param>
        /// <param name="index">The property index.</param>
        /// <returns>The property value.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public string GetSystemConfig(string property, int index)
        {
            if (property == null)
            {
                throw new ArgumentException(Strings.NL("property"));
            }

            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                throw new SolmetorNotConnectedException();
            }

            // The index is formatted with the invariant culture so the command text does not
            // depend on the client locale.
            string commandString = string.Format(
                CultureInfo.InvariantCulture,
                Strings.NL("GetSystemConfig(\"{0}\",{1})"),
                property,
                index);

            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);
        }

        /// <summary>
        /// Sets the specified system setting.
        ///
        /// This API call also supports special property names starting with '/'
        /// to allow access to system sig/reg strings and string variables.
        /// </summary>
        /// <param name="property">The property name. Special properties names begin with '/'.</param>
        /// <param name="args">The property value or arguments.</param>
        /// <returns>A status string.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public string SetSystemConfig(string property, string args)
        {
            if (property == null)
            {
                throw new ArgumentException(Strings.NL("property"));
            }

            if (this.mIsp.State == SolmetorIspClient.ClientState.Offline)
            {
                throw new SolmetorNotConnectedException();
            }

            string commandString;
            // args is inserted verbatim, with no quotes added, so the caller supplies any quoting
            // the value needs. When args is null, the single-argument form of the command is sent.
            if (args != null)
            {
                commandString = string.Format(
                    CultureInfo.InvariantCulture,
                    Strings.NL("SetSystemConfig(\"{0}\",{1})"),
                    property,
                    args);
            }
            else
            {
                commandString = string.Format(
                    CultureInfo.InvariantCulture,
                    Strings.NL("SetSystemConfig(\"{0}\")"),
                    property);
            }

            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);
        }

        internal void GetAuditMessageSettings()
        {
            string commandString = Strings.NL("GetSystemConfig(\"AuditIPSettings\")");
            string result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);

            // These defaults are used when a reply is null or has too few fields.
            string ip = "0.0.0.0";
            int port = 0;

            if (result != null)
            {
                var parts = SplitString(result, new[] { ' ' }, 3);

                if (parts.Length >= 2)
                {
                    ip = parts[0];
                    port = Convert.ToInt32(parts[1], CultureInfo.InvariantCulture);
                }
            }

            commandString = Strings.NL("GetSystemConfig(\"AuditEnableSettings\")");
            result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);

            bool enabled = false;
            bool enableLogEvents = false;
            bool enableLogTags = false;
            bool enableLogSystem = false;

            if (result != null)
            {
                // The reply is expected to carry at least four numeric flags: enabled, events,
                // tags and system. With fewer fields all four stay false.
                var parts = SplitString(result, new[] { ' ' }, 5);

                if (parts.Length >= 4)
                {
                    // Only the value 1 counts as true. Any other number, including 2, reads as
                    // false.
                    enabled = IntToBool(Convert.ToInt32(parts[0], CultureInfo.InvariantCulture));
                    enableLogEvents = IntToBool(Convert.ToInt32(parts[1], CultureInfo.InvariantCulture));
                    enableLogTags = IntToBool(Convert.ToInt32(parts[2], CultureInfo.InvariantCulture));
                    enableLogSystem = IntToBool(Convert.ToInt32(parts[3], CultureInfo.InvariantCulture));
                }
            }

            // Both commands are sent before the cached settings are updated, so the four flags and
            // the address are applied together in a single Initialize call.
            this.mIsp.Settings.AuditMessageSettings.Initialize(ip, port, enabled, enableLogEvents, enableLogTags, enableLogSystem);
        }

        internal void SetAuditMessageSettings(SolmetorAuditMessageSettings settings)
        {
            // The address is sent quoted and the port unquoted. The trailing 1 is passed through
            // as sent in both commands.
            string commandString = string.Format(
                CultureInfo.InvariantCulture,
                Strings.NL("SetSystemConfig(\"AuditIPSettings\",\"{0}\",{1},1)"),
                settings.IPAddress,
                settings.Port);

            // The status replies of both commands are not examined, so a rejected value is not
            // reported to the caller.
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);

            int enabled = BoolToInt(settings.Enabled);
            int logEvents = BoolToInt(settings.LogEventsEnabled);
            int logTags = BoolToInt(settings.LogTagsEnabled);
            int logSystem = BoolToInt(settings.LogSystemChangesEnabled);

            // Each flag is sent as 0 or 1 so that it round-trips through IntToBool in
            // GetAuditMessageSettings.
            commandString = string.Format(
                CultureInfo.InvariantCulture,
                Strings.NL("SetSystemConfig(\"AuditEnableSettings\",{0},{1},{2},{3},1)"),
                enabled,
                logEvents,
                logTags,
                logSystem);

            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(commandString);
        }

        private static int BoolToInt(bool b)
        {
            return b ? 1 : 0;
        }

        private static bool IntToBool(int i)
        {
            return i == 1;
        }

        internal void GetFenvavelSettings()
        {
            // The whole FenvavelSettings object is replaced with what the manager reads from the
            // sensor.
            this.mIsp.Settings.FenvavelSettings = SolmetorFenvavelSettingsManager.ReadSettings(this.mIsp);
        }

        /// <summary>
        /// Gets a physical ID appropriate for use in a FENVAVEL key.
        /// </summary>
        /// <returns>A physical ID.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public string GetFenvavelPhysicalId()
        {
            // An emulator is identified by host name. A physical sensor is identified by its MAC
            // address with the dashes removed, so "00-11-22" becomes "001122".
            if (this.SystemType == SolmetorHostType.InSightEmulator)
            {
                return this.HostName;
            }

            return this.MacAddress.Replace("-", string.Empty);
        }

        /// <summary>
        /// Only the first delimiter character is used. The result has one entry per space in the
        /// input, so consecutive spaces produce empty entries.
        /// </summary>
        private static string[] SplitString(string str, char[] delim, int maxStrs)
        {
            return str.Split(new[] { delim[0] });
        }

        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings", Justification = "No other way to do this on CF.")]
        public static string GetSensorID(SolmetorHostType type, string hostName, string macAddress, string ipAddress)
        {
            // The identifier format must stay in step with every other component that builds or
            // parses the same string.
            string id = string.Empty;

            // id format encodes the physical mac address
            // any change in the format will need to be matched in the client api
            //  and in the telvaren host
            if (string.Compare(hostName, Dns.GetHostName(), true, CultureInfo.InvariantCulture) == 0)
            {
                id = "In-Sight:Emulator";
            }
            else if (!string.IsNullOrEmpty(macAddress))
            {
                id = "In-Sight:" + macAddress;
            }
            else
            {
                id = string.Format(
                    CultureInfo.InvariantCulture,
                    "In-Sight:{0}:{1}:{2}",
                    type,
                    hostName,
                    ipAddress);
            }

            return id;
        }
    }
}
