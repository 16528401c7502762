/*
 * Exposes one connected vision sensor's identity, capabilities and configuration through a
 * remotable object built around a single SolmetorIspClient. Most identity and capability getters
 * copy one value from the client's shared settings object while holding that object's
 * ReadBinaryLock, and the remaining flags read the same object through ISolmetorSupportedSettings.
 * Configuration moves as text commands sent through the client's EvMessageHandler. The internal
 * Get* methods parse each reply into the cached settings, and the Set* methods send values and, in
 * several cases, write the sent value back into that cache. SetSettings is the main write path: it
 * compares caller settings with the cache, sends only the changed and supported groups, and then
 * requests a processor status refresh when the host is not busy.
 */
namespace Cognex.InSight.Sensor
{
    using System;
    using Cognex.InSight;
    using Cognex.InSight.Internal;
    using System.Xml.Linq;
    using Cognex.Telvaren.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using Cognex.InSight.Extensions;
    using Cognex.InSight.UserAccess.Internal;

    /// <summary>
    /// Remote callers work with this class through a proxy because it derives from
    /// MarshalByRefObject. Its answers come from the client's settings and processor constants, not
    /// from state of its own; the only other field is the legacy model config.
    /// </summary>
    [Guid("CF6C74BF-F418-4989-9E6D-E35019A12989"), Serializable]
    public sealed class SolmetorSensor : MarshalByRefObject, ISolmetorSupportedSettings
    {
        /// <summary>
        /// This text is not a key in the resolution table below, so looking it up finds no match
        /// and the parsers fall back to SolmetorImageResolution.Default.
        /// </summary>
        internal const string DefaultResolutionValue = "0";
        /// <summary>
        /// Maps the resolution text the host uses to the enum. The static constructor fills it with
        /// keys "1" to "4"; GetLiveMode and GetOnlineImage treat any other reply text as Default.
        /// </summary>
        private static readonly Dictionary<string, SolmetorImageResolution> sResolutionFromText;
        /// <summary>
        /// Reverse lookup used when building set commands. It is derived from the forward table, so
        /// new pairs only need to be added there.
        /// </summary>
        private static readonly Dictionary<SolmetorImageResolution, string> sTextFromResolution;
        /// <summary>
        /// Every call goes through this client. It is excluded from serialization, and
        /// GetHttpsEnabled is the only member that checks it for null.
        /// </summary>
        [NonSerialized]
        private readonly SolmetorIspClient mIsp;
        [NonSerialized]
        private readonly SolmetorLegacyModelConfig mModelConfig;

        /// <summary>
        /// Fills both lookup tables once per AppDomain, before any member uses them.
        /// </summary>
        static SolmetorSensor()
        {
            SolmetorSensor.sResolutionFromText = new Dictionary<string, SolmetorImageResolution>();
            SolmetorSensor.sResolutionFromText["1"] = SolmetorImageResolution.Full;
            SolmetorSensor.sResolutionFromText["2"] = SolmetorImageResolution.Half;
            SolmetorSensor.sResolutionFromText["3"] = SolmetorImageResolution.Quarter;
            SolmetorSensor.sResolutionFromText["4"] = SolmetorImageResolution.Eighth;
            // ToDictionary throws on a repeated key, so each resolution may appear only once in
            // the forward table; otherwise the type initializer fails and the class becomes
            // unusable.
            SolmetorSensor.sTextFromResolution = SolmetorSensor.sResolutionFromText.ToDictionary<KeyValuePair<string, SolmetorImageResolution>, SolmetorImageResolution, string>(k => k.Value, v => v.Key);
        }

        /// <summary>
        /// The client is stored before the model config is built, so the sensor passed to that
        /// constructor already has its client.
        /// </summary>
        internal SolmetorSensor(SolmetorIspClient isp)
        {
            this.mIsp = isp;
            this.mModelConfig = new SolmetorLegacyModelConfig(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsYaskawa
        {
            get
            {
                // Each ModelNumber read takes the settings lock separately. StartsWith(string)
                // compares using the current culture. A model number beginning with "PC-MS"
                // matches only the second test.
                return (this.ModelNumber.StartsWith("MS") || this.ModelNumber.StartsWith("PC-MS"));
            }
        }

        public bool Is2000Series
        {
            get
            {
                return SolmetorSettings.Is2000Series(this.ModelNumber);
            }
        }

        public bool Is8000Series
        {
            get
            {
                return SolmetorSettings.Is8000Series(this.ModelNumber);
            }
        }

        internal bool IsSalesModel
        {
            get
            {
                // Emulators never count, whatever SupportsTool reports for the SalesModel entry.
                return (!this.SystemType.IsEmulator() && this.SupportsTool(SolmetorSupportedTools.SalesModel));
            }
        }

        public SolmetorHostVersion Version
        {
            get
            {
                SolmetorHostVersion version;
                // Getters written in this pattern copy one field of the shared settings while
                // holding ReadBinaryLock and return it after the lock is released, so the read
                // cannot interleave with other code holding that lock.
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    version = this.mIsp.Settings.Version;
                }
                return version;
            }
        }

        public string ModelNumber
        {
            get
            {
                // The initial value is always overwritten inside the lock; it only gives the local
                // a definite value.
                string modelNumber = string.Empty;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    modelNumber = this.mIsp.Settings.ModelNumber;
                }
                return modelNumber;
            }
        }

        public SolmetorHostType SystemType
        {
            get
            {
                SolmetorHostType systemType = SolmetorHostType.Unknown;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    systemType = this.mIsp.Settings.SystemType;
                }
                return systemType;
            }
        }

        public SolmetorHostSubtype SystemSubtype
        {
            get
            {
                SolmetorHostSubtype systemSubtype = SolmetorHostSubtype.Unknown;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    systemSubtype = this.mIsp.Settings.SystemSubtype;
                }
                return systemSubtype;
            }
        }

        public SolmetorHostSubtype RepresentedSystemSubtype
        {
            get
            {
                SolmetorHostSubtype representedSystemSubtype = SolmetorHostSubtype.Unknown;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    representedSystemSubtype = this.mIsp.Settings.RepresentedSystemSubtype;
                }
                return representedSystemSubtype;
            }
        }

        [ComVisible(false)]
        public DateTime BuildDateTime
        {
            get
            {
                DateTime buildDateTime = DateTime.MinValue;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    buildDateTime = this.mIsp.Settings.BuildDateTime;
                }
                return buildDateTime;
            }
        }

        public string MacAddress
        {
            get
            {
                string macAddress = string.Empty;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    macAddress = this.mIsp.Settings.MacAddress;
                }
                return macAddress;
            }
        }

        [ComVisible(false)]
        public long MacAddressLong
        {
            get
            {
                long macAddressLong = 0L;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    macAddressLong = this.mIsp.Settings.MacAddressLong;
                }
                return macAddressLong;
            }
        }

        public string SerialNumber
        {
            get
            {
                string serialNumber = string.Empty;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    serialNumber = this.mIsp.Settings.SerialNumber;
                }
                return serialNumber;
            }
        }

        public bool RamDiskSupported
        {
            get
            {
                bool ramDiskSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    ramDiskSupport = this.mIsp.Settings.RamDiskSupported;
                }
                return ramDiskSupport;
            }
        }

        public bool ImportExportSupported
        {
            get
            {
                bool importExportSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    importExportSupport = this.mIsp.Settings.ImportExportSupported;
                }
                return importExportSupport;
            }
        }

        public bool DiscreteIOSupported
        {
            get
            {
                bool discreteIOSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    discreteIOSupport = this.mIsp.Settings.DiscreteIOSupported;
                }
                return discreteIOSupport;
            }
        }

        public bool SpreadsheetSupported
        {
            get
            {
                bool spreadsheetSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    // The value is read through the ISolmetorSupportedSettings interface, as
                    // SupportsTool and ExternalLightSettingsSupported also do.
                    spreadsheetSupport = ((ISolmetorSupportedSettings)this.mIsp.Settings).SpreadsheetSupported;
                }
                return spreadsheetSupport;
            }
        }

        public bool LicensingSupported
        {
            get
            {
                bool licensingSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    licensingSupport = this.mIsp.Settings.LicensingSupported;
                }
                return licensingSupport;
            }
        }

        /// <summary>
        /// The range of valid port numbers, and the answer for an out-of-range one, is decided
        /// entirely by the settings object.
        /// </summary>
        public bool SerialPortSupported(int port)
        {
            bool serialPortSupport = false;
            lock (this.mIsp.Settings.ReadBinaryLock)
            {
                serialPortSupport = this.mIsp.Settings.SerialPortSupported(port);
            }
            return serialPortSupport;
        }

        public bool SntpSupported
        {
            get
            {
                bool sntpSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    sntpSupport = this.mIsp.Settings.SntpSupported;
                }
                return sntpSupport;
            }
        }

        public string FirmwareUpgradeFilename
        {
            get
            {
                string fileName = string.Empty;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    fileName = this.mIsp.Settings.FirmwareUpgradeFilename;
                }
                return fileName;
            }
        }

        public int FirmwareUpgradeReconnectDelay
        {
            get
            {
                int delay = 0;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    delay = this.mIsp.Settings.FirmwareUpgradeReconnectDelay;
                }
                return delay;
            }
        }

        public bool IsColor
        {
            get
            {
                // Read from the processor constants without the settings lock, unlike the
                // settings-backed getters around it.
                return this.mIsp.ProcessorConstants.IsColor;
            }
        }

        public bool RecordModeOnSensorSupported
        {
            get
            {
                bool recordModeOnSensor = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    recordModeOnSensor = this.mIsp.Settings.RecordModeOnSensorSupported;
                }
                return recordModeOnSensor;
            }
        }

        public bool ExternalLightSettingsSupported
        {
            get
            {
                bool externallLightSettingsSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    externallLightSettingsSupport = ((ISolmetorSupportedSettings)this.mIsp.Settings).ExternalLightSettingsSupported;
                }
                return externallLightSettingsSupport;
            }
        }

        public bool PowerlinkSettingsSupported
        {
            get
            {
                bool powerlinkSettingsSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    powerlinkSettingsSupport = this.mIsp.Settings.PowerlinkSettingsSupported;
                }
                return powerlinkSettingsSupport;
            }
        }

        public bool AuditMessagesSupported
        {
            get
            {
                bool auditMessagesSupport = false;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    auditMessagesSupport = this.mIsp.Settings.AuditMessagesSupported;
                }
                return auditMessagesSupport;
            }
        }

        public bool SupportsTool(SolmetorSupportedTools tool)
        {
            bool toolSupport = false;
            lock (this.mIsp.Settings.ReadBinaryLock)
            {
                // Every capability test in the class that names a tool funnels through here,
                // including IsSalesModel.
                toolSupport = ((ISolmetorSupportedSettings)this.mIsp.Settings).SupportsTool(tool);
            }
            return toolSupport;
        }

        public bool AllEzToolsEnabled
        {
            get
            {
                // Answered by the client directly rather than from the cached settings.
                return this.mIsp.AllEzToolsEnabled;
            }
        }

        public bool IsEzToolEnabled(Guid guid)
        {
            return this.mIsp.IsEzToolEnabled(guid);
        }

        public SolmetorEzToolSettings GetEzToolSettings(Guid guid)
        {
            return this.mIsp.GetEzToolSettings(guid);
        }

        public bool EncoderOutputSupported
        {
            get
            {
                // This and BufferSize read the settings without taking ReadBinaryLock.
                return this.mIsp.Settings.EncoderOutputSupport;
            }
        }

        public int BufferSize
        {
            get
            {
                return this.mIsp.Settings.BufferSize;
            }
        }

        public string HostName
        {
            get
            {
                string hostName = string.Empty;
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    // The host name comes from the nested network settings, read under the same
                    // lock as the other identity fields.
                    hostName = this.mIsp.Settings.NetworkSettings.HostName;
                }
                return hostName;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsHdrSupported
        {
            get
            {
                // Flags written this way read through the private SupportedSettings property,
                // which is the client's settings typed as ISolmetorSupportedSettings, and take no
                // lock.
                return this.SupportedSettings.IsHdrSupported;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SecureModeSupported
        {
            get
            {
                return this.SupportedSettings.SecureModeSupported;
            }
        }

        public static bool IsImprovedEncryptionSupported(Version v)
        {
            // Version.Build goes into the last field and Revision into the third, with 1 in the
            // fourth slot, to match SolmetorHostVersion's order.
            return IsImprovedEncryptionSupported(new SolmetorHostVersion(v.Major, v.Minor, v.Revision, 1, v.Build));
        }

        public static bool IsImprovedEncryptionSupported(SolmetorHostVersion v)
        {
            // True for the threshold itself and any later version; for example, a host version
            // starting 4.7 compares lower and gives false.
            return v.CompareTo(4, 8, 0, 1, 120) >= 0;
        }

        public bool RemoteJobServerSupported
        {
            get
            {
                // Returning inside the lock is allowed because the lock statement releases the
                // monitor when control leaves the block.
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    return this.mIsp.Settings.RemoteJobServerSupported;
                }
            }
        }

        public bool GuiActionRequestEventSupported
        {
            get
            {
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    return this.mIsp.Settings.GuiActionRequestEventSupported;
                }
            }
        }

        public bool HmiServerSupported
        {
            get
            {
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    return this.mIsp.Settings.HmiServerSupported;
                }
            }
        }

        public bool ImageResolutionSupported
        {
            get
            {
                return this.SupportedSettings.ImageResolutionSupported;
            }
        }

        public int MaxGuiConnections
        {
            get
            {
                lock (this.mIsp.Settings.ReadBinaryLock)
                {
                    return this.mIsp.Settings.MaxGuiConnections;
                }
            }
        }

        /// <summary>
        /// Refreshes the cached HMI settings from the host when HMI is supported. Any exception is
        /// only traced, so a failed read leaves the previous cached value in place and callers see
        /// no error.
        /// </summary>
        internal void UpdateCachedHmiSettings()
        {
            if (this.HmiServerSupported)
            {
                try
                {
                    this.mIsp.Settings.HmiSettings = this.mIsp.GetHmiSettings();
                }
                catch (Exception exception)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("GetHmiSettings failed: {0}", new object[] { exception.Message });
                }
            }
        }

        public bool GetHttpsEnabled()
        {
            // Gives false when the client reference is null or when the client reports false.
            return this.mIsp?.GetHttpsEnabled() ?? false;
        }

        /// <summary>
        /// Returns null when HMI is unsupported. Otherwise it fetches from the host only when
        /// forced or when nothing is cached yet, storing the result; later calls reuse the cache
        /// until forced again.
        /// </summary>
        public SolmetorHmiSettings GetHmiSettings(bool forceUpdate)
        {
            SolmetorHmiSettings settings = null;
            if (this.HmiServerSupported)
            {
                if (forceUpdate || (this.mIsp.Settings.HmiSettings == null))
                {
                    settings = this.mIsp.GetHmiSettings();
                    this.mIsp.Settings.HmiSettings = settings;
                }
                else
                {
                    settings = this.mIsp.Settings.HmiSettings;
                }
            }
            return settings;
        }

        public void SetHmiSettings(SolmetorHmiSettings settings)
        {
            if (this.HmiServerSupported)
            {
                // After sending, the cache is re-read from the host instead of storing the
                // argument, so it holds what the host reports. If that read fails, the old cached
                // value stays.
                this.mIsp.SetHmiSettings(settings);
                this.UpdateCachedHmiSettings();
            }
        }

        public SolmetorSettings GetSettings()
        {
            // Null rather than an exception when disconnected. When connected, the result is
            // whatever Clone returns for the cached settings.
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                return null;
            }
            return (SolmetorSettings)this.mIsp.Settings.Clone();
        }

        /// <summary>
        /// Returns true when non-IO or IO settings differed and were sent. HMI changes are sent but
        /// do not affect the result. SolmetorException passes through unchanged; any other failure
        /// is wrapped in SolmetorNetworkException.
        /// </summary>
        public bool SetSettings(SolmetorSettings settings)
        {
            bool changed = false;
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            try
            {
                // current is the live cached object. Both change flags are computed before
                // anything is sent because helpers such as SetLiveMode, SetDhcpTimeout and
                // SetTelnetPort write new values into this same object.
                SolmetorSettings current = this.mIsp.Settings;
                // Compares the scalar IO fields first. When any of them differs, the detailed
                // per-module comparisons below are skipped.
                bool changedIO = ((((current.ActiveIOModule != settings.ActiveIOModule) || (current.DeEnergizeOutputsWhileOffline != settings.DeEnergizeOutputsWhileOffline)) || (!current.EthernetIOAddress.Equals(settings.EthernetIOAddress) || (current.EthernetIOPollRate != settings.EthernetIOPollRate))) || (current.EthernetIOInactivePollRate != settings.EthernetIOInactivePollRate));
                if (!changedIO)
                {
                    changedIO = !current.LocalIOSettings.IsEqual(settings.LocalIOSettings);
                    // The condition reads as "not yet changed and the new settings support
                    // expansion IO". Each later module is compared only while no difference has
                    // been found and its Supported flag on the incoming settings is set.
                    if (!(changedIO || !settings.ExpansionIOSupported))
                    {
                        changedIO = !current.ExpansionIOSettings.IsEqual(settings.ExpansionIOSettings);
                    }
                    if (!(changedIO || !settings.UniversalIOSupported))
                    {
                        changedIO = !current.UniversalIOSettings.IsEqual(settings.UniversalIOSettings);
                    }
                    if (!(changedIO || !settings.EthernetIOSupported))
                    {
                        changedIO = !current.EthernetIOSettings.IsEqual(settings.EthernetIOSettings);
                    }
                }
                // Everything apart from IO is decided by this single comparison, and the
                // per-feature steps below only run when it reports a difference.
                bool changedWithoutIO = !current.IsEqualWithoutIO(settings);
                if (changedWithoutIO)
                {
                    changed = true;
                    // Live, online image and DHCP timeout commands are sent only when the incoming
                    // settings report version 2.90.0.1.0 or later (0x5a is 90). Older versions
                    // skip these three.
                    if (settings.Version.CompareTo(new SolmetorHostVersion(2, 0x5a, 0, 1, 0)) >= 0)
                    {
                        this.SetLiveMode(settings.LiveAcquisitionResolution, settings.LiveAcquisitionMaxImageRate);
                        this.SetOnlineImage(settings.OnlineImageResolution, settings.OnlineAcquisitionMaxImageRate);
                        this.SetDhcpTimeout(settings.NetworkSettings.DhcpTimeout);
                    }
                    if (settings.TelnetPortSupported)
                    {
                        this.SetTelnetPort(settings.NetworkSettings.TelnetPort);
                    }
                    if (settings.EipWatchdogTimeoutActionSupported)
                    {
                        // AutoDelete is sent as 1 and every other action as 0, matching
                        // GetEipWatchdogTimeoutAction, which reads 1 back as AutoDelete.
                        this.SetEipWatchdogTimeoutAction((settings.NetworkSettings.EipWatchdogTimeoutAction == SolmetorEipWatchdogTimeoutActions.AutoDelete) ? 1 : 0);
                    }
                    if (settings.RamDiskSupported)
                    {
                        this.SetRamDiskSize(settings.RamDiskSize);
                    }
                    if (settings.ProtocolServiceSupported)
                    {
                        this.SetProtocolService(settings.NetworkSettings.ProtocolService);
                    }
                    if (settings.AuditMessagesSupported)
                    {
                        this.SetAuditMessageSettings(settings.AuditMessageSettings);
                    }
                    if (settings.ModbusSettingsSupported)
                    {
                        this.SetModbusSettings(settings.NetworkSettings.ModbusSettings);
                    }
                    // Bit-depth commands depend on the sensor being color, taken from processor
                    // constants, as well as on the record-mode flag of the incoming settings.
                    if (this.mIsp.ProcessorConstants.IsColor && settings.RecordModeOnSensorSupported)
                    {
                        this.SetOnlineImagesBitDepth(settings.OnlineImagesBitDepth);
                        this.SetLiveImagesBitDepth(settings.LiveImagesBitDepth);
                    }
                    if (settings.PowerlinkSettingsSupported)
                    {
                        this.SetPowerlinkSettings(settings.NetworkSettings.PowerlinkSettings);
                    }
                    if (settings.ForceNetworkLinkModeSupported)
                    {
                        this.SetNetworkLinkMode(settings.NetworkSettings.LinkMode);
                    }
                    // The bulk settings message follows the individual configuration commands
                    // above.
                    this.mIsp.SendSetSettings(settings);
                    if (settings.LargeUserListSupported)
                    {
                        // In FENVAVEL mode the user list is only compared and never sent, and the
                        // comparison result is discarded.
                        if (!this.mIsp.AdvancedCapabilities.FenvavelMode)
                        {
                            this.mIsp.SendSetUserList(settings.NetworkSettings.UserList);
                        }
                        else
                        {
                            settings.NetworkSettings.UserList.IsEqual(current.NetworkSettings.UserList);
                        }
                    }
                    if (settings.RemoteJobServerSupported)
                    {
                        this.SetJobServerSettings(settings.JobServerSettings);
                    }
                }
                // Checked whether or not the other settings changed. It requires HMI support, a
                // non-null new value and inequality under the default comparer for the settings
                // type.
                if ((this.HmiServerSupported && (settings.HmiSettings != null)) && !EqualityComparer<SolmetorHmiSettings>.Default.Equals(current.HmiSettings, settings.HmiSettings))
                {
                    this.SetHmiSettings(settings.HmiSettings);
                }
                if (changedIO)
                {
                    changed = true;
                    // The Ethernet IO address command, when supported, precedes the IO parameter
                    // message, and SensorChanged is queued after both.
                    if (settings.EthernetIOAddressSupported)
                    {
                        this.SetEthernetIOAddress(settings.EthernetIOAddress, settings.EthernetIOPollRate);
                    }
                    this.mIsp.SendIOParams(settings);
                    this.mIsp.EventManager.SensorChanged.AddEvent();
                }
                // The non-short-circuit | evaluates both flags. A status request is sent only
                // after a change and only while the client is not busy.
                if ((changedWithoutIO | changedIO) && !this.mIsp.Busy)
                {
                    this.mIsp.SendGetProcStatus(true);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
            return changed;
        }

        public void SetTimeDateData(SolmetorTimeDateData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // Unlike the getters below, which return null when disconnected, this setter throws.
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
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
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Disconnected gives null. Errors during the request follow the same rethrow-or-wrap rule
        /// as SetSettings; GetTimeZones and GetDefaultRegion use the same pattern.
        /// </summary>
        public SolmetorSntpCurrentData GetSntpCurrentData()
        {
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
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
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        public SolmetorTimeZones GetTimeZones()
        {
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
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
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        public SolmetorDefaultRegion GetDefaultRegion()
        {
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                return null;
            }
            try
            {
                return this.mIsp.SendGetDefaultRegion();
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Limit in encoded bytes, chosen by host version. A null version or one below 4.1.0.0.0
        /// gives 31 (0x1f), versions up to but excluding 4.9.1.0.0 give 50, and later versions give
        /// 127 (0x7f). Version takes the lock on each read.
        /// </summary>
        public int MaxCellNameLength
        {
            get
            {
                int ret = 0x1f;
                if ((this.Version != null) && (this.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) >= 0))
                {
                    if (this.Version.CompareTo(new SolmetorHostVersion(4, 9, 1, 0, 0)) >= 0)
                    {
                        ret = 0x7f;
                    }
                    else
                    {
                        ret = 50;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Throws ArgumentException on the first rule broken; returning normally means the name
        /// passed every check. Rules in order: the name is not empty, its encoded length is within
        /// MaxCellNameLength, it uses only allowed characters, it does not start with a digit, and
        /// it is not a letter followed only by digits.
        /// </summary>
        public void ValidateCellName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name is empty.");
            }
            bool braceSupported = false;
            // For versions from 4.1.0.0.0 on, the character check below also accepts an
            // apostrophe.
            if ((this.Version != null) && (this.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) >= 0))
            {
                braceSupported = true;
            }
            // Length is measured in bytes of the host encoding, so a name whose character count is
            // within the limit can still be rejected when characters encode to several bytes.
            byte[] data = IspEncoding.GetEncoding().GetBytes(name);
            if (data.Length > this.MaxCellNameLength)
            {
                throw new ArgumentException("Name is too long.");
            }
            for (int i = 0; i < name.Length; i++)
            {
                if (braceSupported)
                {
                    // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII;
                    // besides those, only underscore and period are allowed, plus the apostrophe
                    // in this branch.
                    if (!(char.IsLetterOrDigit(name[i]) || ((name[i] == '_') || ((name[i] == '.') || (name[i] == '\'')))))
                    {
                        throw new ArgumentException("Name has invalid character.");
                    }
                }
                else if (!(char.IsLetterOrDigit(name[i]) || ((name[i] == '_') || (name[i] == '.'))))
                {
                    throw new ArgumentException("Name has invalid character.");
                }
            }
            if (char.IsDigit(name[0]))
            {
                throw new ArgumentException("Name cannot start with a digit.");
            }
            // Rejects names shaped like a cell reference. For "A12" the loop runs past the end (i
            // reaches 3), so it throws; for "A1B" it stops at 'B' with i = 2 < 3 and the name
            // passes. A single letter such as "A" skips this check.
            if (char.IsLetter(name[0]) && (name.Length > 1))
            {
                int i = 1;
                while (i < name.Length)
                {
                    if (!char.IsDigit(name[i]))
                    {
                        break;
                    }
                    i++;
                }
                if (i >= name.Length)
                {
                    throw new ArgumentException("Name cannot look like a cell location reference.");
                }
            }
        }

        public SolmetorProcessorConstants ProcessorConstants
        {
            get
            {
                return this.mIsp.ProcessorConstants;
            }
        }

        /// <summary>
        /// Throws when disconnected. With large user lists supported it uses the collection's
        /// sensor limit, otherwise 16 (0x10).
        /// </summary>
        public int MaxUserListLength
        {
            get
            {
                if (this.mIsp.State == SolmetorInSightState.NotConnected)
                {
                    throw new SolmetorNotConnectedException();
                }
                if (this.mIsp.Settings.LargeUserListSupported)
                {
                    return SolmetorUserCollection.MaxSensorUserListLength;
                }
                return 0x10;
            }
        }

        internal SolmetorLegacyModelConfig ModelConfig
        {
            get
            {
                return this.mModelConfig;
            }
        }

        /// <summary>
        /// Sends GetSystemConfig with the property text placed inside quotes without escaping, and
        /// returns the host's raw reply string, which can be null or "UNKNOWN".
        /// </summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string GetSystemConfig(string property)
        {
            if (property == null)
            {
                throw new ArgumentException("property");
            }
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            string command = string.Format(CultureInfo.InvariantCulture, "GetSystemConfig(\"{0}\")", new object[] { property });
            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string GetSystemConfig(string property, int index)
        {
            if (property == null)
            {
                throw new ArgumentException("property");
            }
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            // For example, property "LiveImage" with index 2 produces
            // GetSystemConfig("LiveImage",2), using the invariant culture for the number.
            string command = string.Format(CultureInfo.InvariantCulture, "GetSystemConfig(\"{0}\",{1})", new object[] { property, index });
            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        /// <summary>
        /// args is inserted verbatim after the quoted property, so callers must supply commas and
        /// any quoting themselves, for example "2,15.000".
        /// </summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string SetSystemConfig(string property, string args)
        {
            if (property == null)
            {
                throw new ArgumentException("property");
            }
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            string command;
            // With null args the one-argument form is sent; the Get* helpers in this class call it
            // that way and read the reply as the current value.
            if (args != null)
            {
                command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"{0}\",{1})", new object[] { property, args });
            }
            else
            {
                command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"{0}\")", new object[] { property });
            }
            return this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool DhcpTimeoutSupported
        {
            get
            {
                return this.SupportedSettings.DhcpTimeoutSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EipWatchdogTimeoutActionSupported
        {
            get
            {
                return this.SupportedSettings.EipWatchdogTimeoutActionSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EipWatchdogTimeoutSupported
        {
            get
            {
                return this.SupportedSettings.EipWatchdogTimeoutSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EZBuilderSupported
        {
            get
            {
                return this.SupportedSettings.EZBuilderSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EZBuilderLiteSupported
        {
            get
            {
                return this.SupportedSettings.EZBuilderLiteSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool MaxEnabledPowerPercentageChangedEventSupported
        {
            get
            {
                return this.SupportedSettings.MaxEnabledPowerPercentageChangedEventSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool NewMsResultCalculatedEventSupported
        {
            get
            {
                return this.SupportedSettings.NewMsResultCalculatedEventSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EZBuilderToolConfigSupported
        {
            get
            {
                return this.SupportedSettings.EZBuilderToolConfigSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool FocusMetricSupported
        {
            get
            {
                return this.SupportedSettings.FocusMetricSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool FocusWoCalibrationSupported
        {
            get
            {
                return this.SupportedSettings.FocusWoCalibrationSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageBitDepthSupported
        {
            get
            {
                return this.SupportedSettings.ImageBitDepthSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageBuffersSupported
        {
            get
            {
                return this.SupportedSettings.ImageBuffersSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IQSensorSolutionSupported
        {
            get
            {
                return this.SupportedSettings.IQSensorSolutionSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool JobEncryptionSupported
        {
            get
            {
                return this.SupportedSettings.JobEncryptionSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ModbusSettingsSupported
        {
            get
            {
                return this.SupportedSettings.ModbusSettingsSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool MultipleGuisSupported
        {
            get
            {
                return this.SupportedSettings.MultipleGuisSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OcvBentRegionsSupported
        {
            get
            {
                return this.SupportedSettings.OcvBentRegionsSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OcvEditedFontsSupported
        {
            get
            {
                return this.SupportedSettings.OcvEditedFontsSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OcvMultiPacketSupported
        {
            get
            {
                return this.SupportedSettings.OcvMultiPacketSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool OnlineImageResolutionSupported
        {
            get
            {
                return this.SupportedSettings.OnlineImageResolutionSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool PassFailCellSupported
        {
            get
            {
                return this.SupportedSettings.PassFailCellSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool PassFailResultsOnly
        {
            get
            {
                return this.SupportedSettings.PassFailResultsOnly;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ProtocolServiceSupported
        {
            get
            {
                return this.SupportedSettings.ProtocolServiceSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ResultsQueuePassesSupported
        {
            get
            {
                return this.SupportedSettings.ResultsQueuePassesSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool TelnetPortSupported
        {
            get
            {
                return this.SupportedSettings.TelnetPortSupported;
            }
        }

        /// <summary>
        /// Comes from the processor constants rather than the settings object.
        /// </summary>
        public bool FirmwareDrivenTestRunSupported
        {
            get
            {
                return this.ProcessorConstants.FirmwareDrivenTestRunSupported;
            }
        }

        public bool ScriptingSupported
        {
            get
            {
                return this.SupportedSettings.ScriptingSupported;
            }
        }

        public bool MultiSheetSupported
        {
            get
            {
                return this.SupportedSettings.MultiSheetSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorProtocolServicesInfo ProtocolServiceInfo
        {
            get
            {
                return this.SupportedSettings.ProtocolServiceInfo;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsLightSettingsModelSupported
        {
            get
            {
                return this.SupportedSettings.IsLightSettingsModelSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool EthernetIPSettingsSupproted
        {
            get
            {
                return this.SupportedSettings.EthernetIPSettingsSupproted;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool HardwareEncoderSupported
        {
            get
            {
                return this.SupportedSettings.HardwareEncoderSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int MaxImageResolutionReductionFactor
        {
            get
            {
                return this.SupportedSettings.MaxImageResolutionReductionFactor;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool DiscreteIOLineIconsSupported
        {
            get
            {
                return this.SupportedSettings.DiscreteIOLineIconsSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool RobotProtocolsSupported
        {
            get
            {
                return this.SupportedSettings.RobotProtocolsSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsStrobeStartPositionSupported
        {
            get
            {
                // Derived here rather than from settings: strobe start position is reported as
                // supported for every sensor that is not line scan.
                return (!this.ProcessorConstants.IsLineScan);
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsLightTypeSelectionSupported
        {
            get
            {
                return this.SupportedSettings.IsLightTypeSelectionSupported;
            }
        }

        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsOpcUASupported
        {
            get
            {
                return this.SupportedSettings.IsOpcUASupported;
            }
        }

        /// <summary>
        /// Returning null gives the remoting proxy an infinite lease, so the object is not
        /// collected while remote clients still hold it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object InitializeLifetimeService()
        {
            return null;
        }

        internal void GetAuditMessageSettings()
        {
            string command = "GetSystemConfig(\"AuditIPSettings\")";
            string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            string ipAddress = "0.0.0.0";
            int port = 0;
            if (response != null)
            {
                // Splits on spaces into at most three parts, so the first two are the address and
                // port and anything left over stays in the third. Convert.ToInt32 throws on a
                // non-numeric port.
                string[] split = SplitString(response, new char[] { ' ' }, 3);
                if (split.Length >= 2)
                {
                    ipAddress = split[0];
                    port = Convert.ToInt32(split[1], CultureInfo.InvariantCulture);
                }
            }
            command = "GetSystemConfig(\"AuditEnableSettings\")";
            response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            bool auditEnabled = false;
            bool logEventEnabled = false;
            bool logTagsEnabled = false;
            bool logSystemChangesEnabled = false;
            if (response != null)
            {
                // Expects four integers. For example, "1 0 1 1" gives audit enabled, events off,
                // tags on and system changes on.
                string[] split = SplitString(response, new char[] { ' ' }, 5);
                if (split.Length >= 4)
                {
                    auditEnabled = IntToBool(Convert.ToInt32(split[0], CultureInfo.InvariantCulture));
                    logEventEnabled = IntToBool(Convert.ToInt32(split[1], CultureInfo.InvariantCulture));
                    logTagsEnabled = IntToBool(Convert.ToInt32(split[2], CultureInfo.InvariantCulture));
                    logSystemChangesEnabled = IntToBool(Convert.ToInt32(split[3], CultureInfo.InvariantCulture));
                }
            }
            this.mIsp.Settings.AuditMessageSettings.Initialize(ipAddress, port, auditEnabled, logEventEnabled, logTagsEnabled, logSystemChangesEnabled);
        }

        /// <summary>
        /// Sends target and flags as two separate commands, both ending with a trailing 1 argument.
        /// Replies are not examined, so a rejected command goes unnoticed here.
        /// </summary>
        internal void SetAuditMessageSettings(SolmetorAuditMessageSettings settings)
        {
            string command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"AuditIPSettings\",\"{0}\",{1},1)", new object[] { settings.IPAddress, settings.Port });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            int auditEnable = BoolToInt(settings.Enabled);
            int eventEnable = BoolToInt(settings.LogEventsEnabled);
            int tagsEnable = BoolToInt(settings.LogTagsEnabled);
            int changesEnable = BoolToInt(settings.LogSystemChangesEnabled);
            command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"AuditEnableSettings\",{0},{1},{2},{3},1)", new object[] { auditEnable, eventEnable, tagsEnable, changesEnable });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        /// <summary>
        /// Converts flags into the 0 or 1 used by the set commands.
        /// </summary>
        private static int BoolToInt(bool b)
        {
            if (!b)
            {
                return 0;
            }
            return 1;
        }

        private static bool IntToBool(int i)
        {
            // Only exactly 1 counts as true; 2 or -1 read as false.
            return (i == 1);
        }

        internal static bool TryGetResolutionFromText(string text, out SolmetorImageResolution resolution)
        {
            return SolmetorSensor.sResolutionFromText.TryGetValue(text, out resolution);
        }

        internal static bool TryGetTextFromResolution(SolmetorImageResolution resolution, out string text)
        {
            return SolmetorSensor.sTextFromResolution.TryGetValue(resolution, out text);
        }

        /// <summary>
        /// Reads the live resolution and maximum rate by sending the one-argument SetSystemConfig
        /// form. A null reply, "UNKNOWN" or a reply without a space throws
        /// SolmetorNetworkException.
        /// </summary>
        internal void GetLiveMode()
        {
            string result = this.SetSystemConfig("LiveImage", null);
            if ((result == null) || (result == "UNKNOWN"))
            {
                throw new SolmetorNetworkException();
            }
            // For example, reply "2 15.000" splits into "2" and "15.000", giving Half and 15.0.
            // Unknown resolution text becomes Default.
            string[] fields = SplitString(result, new char[] { ' ' }, 2);
            if (fields.Length < 2)
            {
                throw new SolmetorNetworkException();
            }
            SolmetorImageResolution resolution;
            if (!SolmetorSensor.sResolutionFromText.TryGetValue(fields[0], out resolution))
            {
                resolution = SolmetorImageResolution.Default;
            }
            this.mIsp.Settings.LiveAcquisitionResolution = resolution;
            // float.Parse throws FormatException on non-numeric text, and that exception is not
            // wrapped here.
            this.mIsp.Settings.LiveAcquisitionMaxImageRate = float.Parse(fields[1], CultureInfo.InvariantCulture);
        }

        private void SetLiveMode(SolmetorImageResolution liveAcquisitionResolution, float liveAcquisitionMaxImageRate)
        {
            // The settings clamp the resolution before sending. If the clamped value has no text,
            // an empty string is sent, giving an argument such as ",15.000".
            SolmetorImageResolution clampedResolution = this.mIsp.Settings.ClampLiveAcquisitionResolution(liveAcquisitionResolution);
            string resolution;
            if (!SolmetorSensor.sTextFromResolution.TryGetValue(clampedResolution, out resolution))
            {
                resolution = string.Empty;
            }
            this.SetSystemConfig("LiveImage", resolution + "," + string.Format(CultureInfo.InvariantCulture, "{0:F3}", new object[] { liveAcquisitionMaxImageRate }));
            // The cache keeps the requested resolution, not the clamped one that was sent, so a
            // later GetLiveMode may read back a different value.
            this.mIsp.Settings.LiveAcquisitionResolution = liveAcquisitionResolution;
            this.mIsp.Settings.LiveAcquisitionMaxImageRate = liveAcquisitionMaxImageRate;
        }

        internal void GetLiveImagesBitDepth()
        {
            // The callback stores the parsed depth into the live bit-depth field of the cached
            // settings.
            this.Get_GenericBitDepth("ColorBitDepthForLive", delegate(SolmetorColorBitDepth depth)
            {
                this.mIsp.Settings.LiveImagesBitDepth = depth;
            });
        }

        private void SetLiveImagesBitDepth(SolmetorColorBitDepth bitDepth)
        {
            this.Set_GenericBitDepth("ColorBitDepthForLive", bitDepth, delegate(SolmetorColorBitDepth depth)
            {
                this.mIsp.Settings.LiveImagesBitDepth = depth;
            });
        }

        /// <summary>
        /// Same parsing and failure rules as GetLiveMode, applied to the online image fields.
        /// </summary>
        internal void GetOnlineImage()
        {
            string result = this.SetSystemConfig("OnlineImage", null);
            if ((result == null) || (result == "UNKNOWN"))
            {
                throw new SolmetorNetworkException();
            }
            string[] fields = SplitString(result, new char[] { ' ' }, 2);
            if (fields.Length < 2)
            {
                throw new SolmetorNetworkException();
            }
            SolmetorImageResolution resolution;
            if (!SolmetorSensor.sResolutionFromText.TryGetValue(fields[0], out resolution))
            {
                resolution = SolmetorImageResolution.Default;
            }
            this.mIsp.Settings.OnlineImageResolution = resolution;
            this.mIsp.Settings.OnlineAcquisitionMaxImageRate = float.Parse(fields[1], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// No clamping here. A resolution missing from the table is sent as "0". For example,
        /// Quarter at 30 produces the argument "3,30.000".
        /// </summary>
        private void SetOnlineImage(SolmetorImageResolution onlineImageResolution, float onlineAcquisitionMaxImageRate)
        {
            string resolution;
            if (!SolmetorSensor.sTextFromResolution.TryGetValue(onlineImageResolution, out resolution))
            {
                resolution = "0";
            }
            string maxImageRate = string.Format(CultureInfo.InvariantCulture, "{0:F3}", new object[] { onlineAcquisitionMaxImageRate });
            this.SetSystemConfig("OnlineImage", string.Format("{0},{1}", resolution, maxImageRate));
            this.mIsp.Settings.OnlineImageResolution = onlineImageResolution;
            this.mIsp.Settings.OnlineAcquisitionMaxImageRate = onlineAcquisitionMaxImageRate;
        }

        internal void GetOnlineImagesBitDepth()
        {
            this.Get_GenericBitDepth("ColorBitDepthForOnline", delegate(SolmetorColorBitDepth depth)
            {
                this.mIsp.Settings.OnlineImagesBitDepth = depth;
            });
        }

        private void SetOnlineImagesBitDepth(SolmetorColorBitDepth bitDepth)
        {
            this.Set_GenericBitDepth("ColorBitDepthForOnline", bitDepth, delegate(SolmetorColorBitDepth depth)
            {
                this.mIsp.Settings.OnlineImagesBitDepth = depth;
            });
        }

        /// <summary>
        /// Any non-numeric reply other than "UNKNOWN" makes Convert.ToInt32 throw FormatException.
        /// </summary>
        internal void GetDhcpTimeout()
        {
            string result = this.SetSystemConfig("DhcpTimeout", null);
            if ((result == null) || (result == "UNKNOWN"))
            {
                throw new SolmetorNetworkException();
            }
            this.mIsp.Settings.NetworkSettings.DhcpTimeout = Convert.ToInt32(result, CultureInfo.InvariantCulture);
        }

        private void SetDhcpTimeout(int seconds)
        {
            // For example, 30 seconds produces SetSystemConfig("DhcpTimeout",30,1), and the cache
            // is updated without checking the reply.
            this.SetSystemConfig("DhcpTimeout", string.Format("{0},1", seconds.ToString(CultureInfo.InvariantCulture)));
            this.mIsp.Settings.NetworkSettings.DhcpTimeout = seconds;
        }

        internal void GetEipWatchdogTimeoutAction()
        {
            string command = "GetEIPSingleAttribute(A0,5,0,12)";
            string result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            // A reply of 1 maps to AutoDelete and anything else numeric to Unknown. A null reply
            // converts to 0 and so also gives Unknown, while non-numeric text throws.
            this.mIsp.Settings.NetworkSettings.EipWatchdogTimeoutAction = (Convert.ToInt32(result, CultureInfo.InvariantCulture) == 1) ? SolmetorEipWatchdogTimeoutActions.AutoDelete : SolmetorEipWatchdogTimeoutActions.Unknown;
        }

        /// <summary>
        /// val is sent unchecked; SetSettings passes only 1 or 0.
        /// </summary>
        internal void SetEipWatchdogTimeoutAction(int val)
        {
            string command = string.Format(CultureInfo.InvariantCulture, "SetEIPSingleAttribute(5,0,12,{0})", new object[] { val });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        internal void GetEthernetIOAddress()
        {
            string command = "GetEthernetIOAddress()";
            string result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            // A null or "UNKNOWN" reply leaves the cached address untouched rather than clearing
            // it.
            if ((result != null) && !result.Equals("UNKNOWN"))
            {
                this.mIsp.Settings.EthernetIOAddress = result;
            }
        }

        /// <summary>
        /// The poll rate fills both numeric arguments. This uses SendEvCommand, so no reply text is
        /// read.
        /// </summary>
        internal void SetEthernetIOAddress(string address, int pollrate)
        {
            string command = string.Format(CultureInfo.InvariantCulture, "SetEthernetIOParams(\"{0}\",{1},{2})", new object[] { address, pollrate, pollrate });
            this.mIsp.EvMessageHandler.SendEvCommand(command);
        }

        internal void GetProtocolService()
        {
            string command = "SetSystemConfig(\"ServicesEnabled\")";
            string result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            if ((result != null) && !result.Equals("UNKNOWN"))
            {
                // The integer reply is cast straight to the flags enum, so bits the enum does not
                // name are kept in the value.
                SolmetorProtocolServices protocolService = (SolmetorProtocolServices)Convert.ToInt32(result, CultureInfo.InvariantCulture);
                this.mIsp.Settings.NetworkSettings.ProtocolService = protocolService;
            }
        }

        internal void SetProtocolService(SolmetorProtocolServices service)
        {
            // The mask argument is always All, so every service bit is written from service,
            // including clearing the bits that are not set.
            SolmetorProtocolServices mask = SolmetorProtocolServices.All;
            string command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"ServicesEnabled\",{0},{1},1)", new object[] { (int)service, (int)mask });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        internal void GetTelnetPort()
        {
            // A missing or "UNKNOWN" reply falls back to port 23 (0x17) instead of throwing,
            // unlike GetDhcpTimeout.
            string result = this.SetSystemConfig("telnetport", null);
            if ((result == null) || (result == "UNKNOWN"))
            {
                this.mIsp.Settings.NetworkSettings.TelnetPort = 0x17;
            }
            else
            {
                this.mIsp.Settings.NetworkSettings.TelnetPort = Convert.ToInt32(result, CultureInfo.InvariantCulture);
            }
        }

        private void SetTelnetPort(int port)
        {
            this.SetSystemConfig("telnetport", string.Format("{0},1", port.ToString(CultureInfo.InvariantCulture)));
            this.mIsp.Settings.NetworkSettings.TelnetPort = port;
        }

        /// <summary>
        /// Only the first space-separated field is used as the size. Split always returns at least
        /// one element, so the length check passes for any non-null reply; a null reply stores 0.
        /// </summary>
        internal void GetRamDiskSize()
        {
            string command = "SetSystemConfig(\"RAMDISK\")";
            string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            int size = 0;
            if (response != null)
            {
                string[] split = SplitString(response, new char[] { ' ' }, 3);
                if (split.Length >= 1)
                {
                    size = Convert.ToInt32(split[0], CultureInfo.InvariantCulture);
                }
            }
            this.mIsp.Settings.RamDiskSize = size;
        }

        internal void SetRamDiskSize(int val)
        {
            string command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"RAMDISK\",{0},1)", new object[] { val });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        /// <summary>
        /// Reads two groups of three integers, starting from defaults of 120, 0 and 3600 (0xe10),
        /// then 4, 1 and 6. A group is replaced only when its reply has at least three fields.
        /// </summary>
        internal void GetModbusSettings()
        {
            string command;
            string response;
            int idleTimeout = 120;
            int connectionTimeout = 0;
            int responseTimeout = 0xe10;
            command = "GetSystemConfig(\"ModbusIdleTimeout\")";
            response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            if (!(string.IsNullOrEmpty(response) || (response == "UNKNOWN")))
            {
                string[] split = SplitString(response, new char[] { ' ' }, 3);
                if (split.Length >= 3)
                {
                    idleTimeout = Convert.ToInt32(split[0], CultureInfo.InvariantCulture);
                    connectionTimeout = Convert.ToInt32(split[1], CultureInfo.InvariantCulture);
                    responseTimeout = Convert.ToInt32(split[2], CultureInfo.InvariantCulture);
                }
            }
            int maxConnections = 4;
            int tcpPort = 1;
            int idPort = 6;
            command = "GetSystemConfig(\"ModbusMaximumConnections\")";
            response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            if (!string.IsNullOrEmpty(response))
            {
                if (response != "UNKNOWN")
                {
                    string[] split = SplitString(response, new char[] { ' ' }, 3);
                    if (split.Length >= 3)
                    {
                        maxConnections = Convert.ToInt32(split[0], CultureInfo.InvariantCulture);
                        tcpPort = Convert.ToInt32(split[1], CultureInfo.InvariantCulture);
                        idPort = Convert.ToInt32(split[2], CultureInfo.InvariantCulture);
                    }
                }
                // The Modbus settings are initialized only when the second reply is non-empty,
                // even if it was "UNKNOWN". A null or empty second reply leaves the cached Modbus
                // settings unchanged, including any idle timeout parsed above.
                this.mIsp.Settings.NetworkSettings.ModbusSettings.Initialize(idleTimeout, connectionTimeout, responseTimeout, maxConnections, tcpPort, idPort);
            }
        }

        /// <summary>
        /// Only IdleTimeout and MaxConnections are written; the other four values read by
        /// GetModbusSettings are not sent. Replies are ignored.
        /// </summary>
        internal void SetModbusSettings(SolmetorModbusSettings settings)
        {
            string command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"ModbusIdleTimeout\", {0}, 1)", new object[] { settings.IdleTimeout });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"ModbusMaximumConnections\", {0}, 1)", new object[] { settings.MaxConnections });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        [ComVisible(false)]
        internal void GetSupportedNetworkLinkModes()
        {
            string link_mode_names = "GetSystemConfig(\"Network.SupportedLinkModes\")";
            string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(link_mode_names);
            List<SolmetorNetworkLinkModes> list = new List<SolmetorNetworkLinkModes>();
            // AutoNegotiation always heads the list, even when the host reply is missing or
            // invalid.
            list.Add(SolmetorNetworkLinkModes.AutoNegotiation);
            if (IsValidNetworkLinkStatusResponse(response))
            {
                try
                {
                    // Entries are separated by ';' and parsed as integers. AutoNegotiation and
                    // Unknown are skipped so the list has no repeat of its first entry. A
                    // non-numeric entry stops parsing, and the modes added before it are kept.
                    string[] modes = response.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string mode in modes)
                    {
                        SolmetorNetworkLinkModes val = (SolmetorNetworkLinkModes)int.Parse(mode);
                        if ((val != SolmetorNetworkLinkModes.AutoNegotiation) && (val != SolmetorNetworkLinkModes.Unknown))
                        {
                            list.Add(val);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(ex.Message);
                }
            }
            this.mIsp.Settings.NetworkSettings.SupportedLinkModes = list.ToArray();
        }

        [ComVisible(false)]
        internal void GetNetworkLinkModeSetting()
        {
            string link_mode = "GetSystemConfig(\"Network.RequestedLinkMode\")";
            string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(link_mode);
            // A null reply gives Unknown, "UNKNOWN" or "UNDEFINED" give AutoNegotiation, a number
            // is cast to the enum, and other text is traced and leaves Unknown.
            SolmetorNetworkLinkModes mode = SolmetorNetworkLinkModes.Unknown;
            if (response != null)
            {
                if (IsValidNetworkLinkStatusResponse(response))
                {
                    try
                    {
                        mode = (SolmetorNetworkLinkModes)int.Parse(response);
                    }
                    catch (Exception)
                    {
                        string msg = string.Format("Unexpected link mode type: {0}", response);
                        TelvarenTrace.Comm.Isp.Error.TraceMessage(msg);
                    }
                }
                else
                {
                    mode = SolmetorNetworkLinkModes.AutoNegotiation;
                }
            }
            this.mIsp.Settings.NetworkSettings.LinkMode = mode;
        }

        [ComVisible(false)]
        internal void GetActualNetworkLinkMode()
        {
            // Reads the link status text the host reports and caches the parsed mode as
            // CurrentLinkMode. It traces the result at info level.
            string cmd = "GetSystemConfig(\"NetworkLinkStatus\")";
            string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(cmd);
            SolmetorNetworkLinkModes link_status = ParseNetworkLinkStatusResponse(response);
            this.mIsp.Settings.NetworkSettings.CurrentLinkMode = link_status;
            TelvarenTrace.Comm.Isp.Info.TraceMessage(string.Format("Network link status is {0}", link_status));
        }

        [ComVisible(false)]
        internal void SetNetworkLinkMode(SolmetorNetworkLinkModes mode)
        {
            // Unknown is never sent. A rejected reply is only traced, so callers such as
            // SetSettings continue without an exception.
            if (mode != SolmetorNetworkLinkModes.Unknown)
            {
                int mode_val = (int)mode;
                string command = string.Format(CultureInfo.InvariantCulture, "SetSystemConfig(\"Network.RequestedLinkMode\",{0},1)", new object[] { mode_val });
                string response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
                if (!IsValidNetworkLinkStatusResponse(response))
                {
                    string msg = string.Format("{0} returned for :{1}", response ?? "<null>", command);
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(msg);
                }
            }
        }

        /// <summary>
        /// Turns status text into a forced link mode, tracing every result that ends as Unknown.
        /// Duplex words are matched anywhere and in any case, with FULL taking precedence, while
        /// the speed prefix is matched case-sensitively at the start. "100M FULL" gives
        /// Force100Full, "10M half" gives Force10Half and "1000M HALF" gives Unknown.
        /// </summary>
        private static SolmetorNetworkLinkModes ParseNetworkLinkStatusResponse(string response)
        {
            SolmetorNetworkLinkModes ret = SolmetorNetworkLinkModes.Unknown;
            if (IsValidNetworkLinkStatusResponse(response))
            {
                bool? duplex_mode;
                duplex_mode = new bool?();
                if (response.IndexOf("FULL", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    duplex_mode = true;
                }
                else if (response.IndexOf("HALF", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    duplex_mode = false;
                }
                if (duplex_mode.HasValue)
                {
                    // The three prefixes cannot overlap: "1000M" does not start with "100M", and
                    // "100M" does not start with "10M", so at most one branch assigns.
                    if (response.StartsWith("1000M", StringComparison.Ordinal))
                    {
                        ret = duplex_mode.Value ? SolmetorNetworkLinkModes.Force1000Full : SolmetorNetworkLinkModes.Unknown;
                    }
                    if (response.StartsWith("100M", StringComparison.Ordinal))
                    {
                        ret = duplex_mode.Value ? SolmetorNetworkLinkModes.Force100Full : SolmetorNetworkLinkModes.Force100Half;
                    }
                    if (response.StartsWith("10M", StringComparison.Ordinal))
                    {
                        ret = duplex_mode.Value ? SolmetorNetworkLinkModes.Force10Full : SolmetorNetworkLinkModes.Force10Half;
                    }
                }
            }
            if (ret == SolmetorNetworkLinkModes.Unknown)
            {
                string msg = string.Format("Unexpected NetworkLinkStatus response: {0}", response ?? "<null>");
                TelvarenTrace.Comm.Isp.Error.TraceMessage(msg);
            }
            return ret;
        }

        internal static bool IsValidNetworkLinkStatusResponse(string response)
        {
            // Also rejects "UNDEFINED" in any case, on top of the general reply check.
            return (IsValidEvResponse(response) && !response.Equals("UNDEFINED", StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsValidEvResponse(string response)
        {
            // A null reply makes the comparison null, which is not equal to false, so null is
            // invalid; so is "UNKNOWN" in any letter case.
            return (response?.Equals("UNKNOWN", StringComparison.OrdinalIgnoreCase) == false);
        }

        internal void SetRecordResolution(SolmetorImageResolution recordResolution)
        {
            string resolution;
            // Falls back to Half's text, "2", when the resolution is missing from the table.
            if (!SolmetorSensor.sTextFromResolution.TryGetValue(recordResolution, out resolution))
            {
                resolution = SolmetorSensor.sTextFromResolution[SolmetorImageResolution.Half];
            }
            this.SetSystemConfig("RecordResolution", string.Format(CultureInfo.InvariantCulture, "{0}", new object[] { resolution }));
        }

        internal void SetRecordImagesBitDepth(SolmetorColorBitDepth bitDepth)
        {
            this.Set_GenericBitDepth("ColorBitDepthForRecord", bitDepth, null);
        }

        /// <summary>
        /// Reads a depth with the one-argument command. A null or non-integer reply counts as 0.
        /// Any positive integer is passed on as enum value 1 and anything else as 0.
        /// </summary>
        private void Get_GenericBitDepth(string command, Action<SolmetorColorBitDepth> setBitDepth)
        {
            int depth;
            string result = this.SetSystemConfig(command, null);
            if (!int.TryParse(result, out depth))
            {
                depth = 0;
            }
            setBitDepth((SolmetorColorBitDepth)((depth > 0) ? 1 : 0));
        }

        private void Set_GenericBitDepth(string command, SolmetorColorBitDepth bitDepth, Action<SolmetorColorBitDepth> setBitDepth)
        {
            // Only D24 is sent as "1"; every other depth is sent as "0". The callback is optional,
            // and SetRecordImagesBitDepth passes null so no cached field is updated.
            string depth = (bitDepth == SolmetorColorBitDepth.D24) ? "1" : "0";
            this.SetSystemConfig(command, depth);
            if (setBitDepth != null)
            {
                setBitDepth(bitDepth);
            }
        }

        internal void GetPowerlinkSettings()
        {
            int node_id = 0;
            string response = "";
            string command = "SetSystemConfig(\"POWERLINK.NodeId\")";
            response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
            // When the reply does not parse, TryParse sets node_id to 0, and 0 is stored.
            int.TryParse(response, out node_id);
            this.mIsp.Settings.NetworkSettings.PowerlinkSettings.Initialize(node_id);
        }

        internal void SetPowerlinkSettings(SolmetorPowerlinkSettings settings)
        {
            string response = "";
            // The reply is captured but not examined.
            string command = string.Format("SetSystemConfig(\"POWERLINK.NodeId\", {0}, 1)", settings.NodeID);
            response = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        internal void GetJobServerSettings()
        {
            // Does nothing unless job server support is on and a settings object already exists.
            // Enabled is true only for the exact reply "1", and the path is requested separately
            // afterwards.
            if (this.mIsp.Settings.RemoteJobServerSupported)
            {
                if (this.mIsp.Settings.JobServerSettings != null)
                {
                    string command = "GetSystemConfig(\"Network.JobServer.Enabled\")";
                    string result = this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
                    this.mIsp.Settings.JobServerSettings.Enabled = result == "1";
                    this.mIsp.SendJobServerPathReq();
                }
            }
        }

        internal void SetJobServerSettings(SolmetorJobServerSettings settings)
        {
            if (this.mIsp.Settings.RemoteJobServerSupported && (settings != null))
            {
                // Builds an ftp URL with the user name, password, host, port and directory
                // inserted unescaped. The path command ends with 0 and the enable command with 1,
                // and the method then re-reads through GetJobServerSettings.
                string command = string.Format("SetSystemConfig(\"Network.JobServer.Path\", \"ftp://{0}:{1}@{2}:{3}/{4}\",0)", new object[] { settings.Username, settings.Password, settings.HostName, settings.Port, settings.Directory });
                this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
                command = string.Format("SetSystemConfig(\"Network.JobServer.Enabled\",{0},1)", settings.Enabled ? "1" : "0");
                this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
                this.GetJobServerSettings();
            }
        }

        internal void GetFenvavelSettings()
        {
            // Replaces the cached settings object with the one the manager reads using the client.
            this.mIsp.Settings.FenvavelSettings = SolmetorFenvavelSettingsManager.ReadSettings(mIsp);
        }

        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        public string GetFenvavelPhysicalId()
        {
            // Emulators are identified by host name. Any other sensor uses its MAC address with
            // the hyphens removed.
            if (this.SystemType.IsEmulator())
            {
                return this.HostName;
            }
            return this.MacAddress.Replace("-", string.Empty);
        }

        internal void GetMultipleNetworkSettings()
        {
            try
            {
                // A non-zero error code returns quietly before the map is cleared, so the previous
                // per-port entries survive.
                int err = this.mIsp.EvMessageHandler.SendEvCommand("GetNetworkPortList()");
                if (err != 0)
                {
                    return;
                }
                string xmlFile = this.mIsp.EvMessageHandler.LastResponse;
                // The map is cleared before the XML is parsed, so a parse failure leaves it empty
                // and surfaces as SolmetorNetworkException.
                this.mIsp.Settings.ClearNetworkSettingsMap();
                XDocument doc = XDocument.Parse(xmlFile);
                // Collects every element named Name at any depth, in any case. The first match is
                // skipped and each later one is passed to GetNetworkPort as a port name, so a
                // reply with three Name elements reads two ports.
                var ports = from e in doc.Descendants() where e.Name.LocalName.Equals("Name", StringComparison.OrdinalIgnoreCase) select e;
                var portNames = from port in ports.Skip(1) select port.Value;
                foreach (string portName in portNames)
                {
                    this.GetNetworkPort(portName);
                }
            }
            catch (SolmetorNetworkException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        internal void GetNetworkPort(string portName)
        {
            try
            {
                // A null or empty name, or a command error code, returns without adding anything
                // to the map.
                if (string.IsNullOrEmpty(portName))
                {
                    return;
                }
                // The port name is placed inside quotes without escaping.
                string command = string.Format("GetNetworkPort(\"{0}\")", portName);
                int err = this.mIsp.EvMessageHandler.SendEvCommand(command);
                if (err != 0)
                {
                    return;
                }
                string xmlFile = this.mIsp.EvMessageHandler.LastResponse;
                XDocument doc = XDocument.Parse(xmlFile);
                // Only the first Network element is read; when there is none, nothing is added for
                // this port.
                var networkElement = (from e in doc.Descendants() where e.Name.LocalName.Equals("Network", StringComparison.OrdinalIgnoreCase) select e).FirstOrDefault();
                if (networkElement != null)
                {
                    bool isDHCP = false;
                    int timeout = 60;
                    string ip = null;
                    string mask = null;
                    string gateway = null;
                    string dns = null;
                    string domainName = null;
                    foreach (var e in networkElement.Elements())
                    {
                        string name = e.Name.LocalName;
                        if (name.Equals("UseDHCP", StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                // Converting the element to int throws FormatException on
                                // non-integer text. The empty catch keeps the default, false here
                                // and 60 for Timeout.
                                isDHCP = (int)e == 1;
                            }
                            catch
                            {
                            }
                        }
                        else if (name.Equals("Timeout", StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                timeout = (int)e;
                            }
                            catch
                            {
                            }
                        }
                        else if (name.Equals("IPAddress", StringComparison.OrdinalIgnoreCase))
                        {
                            ip = this.ValidateIPAddress(e.Value) ?? "";
                        }
                        else if (name.Equals("SubnetMask", StringComparison.OrdinalIgnoreCase))
                        {
                            mask = this.ValidateIPAddress(e.Value) ?? "";
                        }
                        else if (name.Equals("DefaultGateway", StringComparison.OrdinalIgnoreCase))
                        {
                            gateway = this.ValidateIPAddress(e.Value);
                        }
                        else if (name.Equals("DNSServer", StringComparison.OrdinalIgnoreCase))
                        {
                            dns = this.ValidateIPAddress(e.Value);
                        }
                        else if (name.Equals("DomainName", StringComparison.OrdinalIgnoreCase))
                        {
                            domainName = e.Value;
                        }
                    }
                    // The constructor gets placeholder any-addresses and empty text, and the
                    // initializer then overwrites the static fields with the parsed values.
                    SolmetorNetworkSettings networkSettings = new SolmetorNetworkSettings(IPAddress.Any, IPAddress.Any, null, null, "")
                    {
                        DhcpEnabled = isDHCP,
                        DhcpTimeout = timeout,
                        StaticIPAddressString = ip,
                        StaticSubnetMaskString = mask,
                        StaticDefaultGatewayString = gateway,
                        StaticDnsServerString = dns,
                        StaticDomainName = domainName
                    };
                    this.mIsp.Settings.AddNetworkSettings(portName, networkSettings);
                }
            }
            catch (SolmetorNetworkException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        private string ValidateIPAddress(string ip)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return null;
            }
            try
            {
                IPAddress address = IPAddress.Parse(ip);
                if (address.Equals(IPAddress.Any))
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
            return ip;
        }

        internal void SetNetworkPort(string portName, SolmetorNetworkSettings settings)
        {
            // A missing port name or settings object makes this a no-op.
            if ((string.IsNullOrEmpty(portName) || (settings == null)))
            {
                return;
            }
            int dhcpEnabled = settings.DhcpEnabled ? 1 : 0;
            int dhcpTimeout = settings.DhcpTimeout;
            string ip = settings.StaticIPAddressString;
            string mask = settings.StaticSubnetMaskString;
            string gateway = settings.StaticDefaultGatewayString;
            string dns = settings.StaticDnsServerString;
            string domain = settings.StaticDomainName;
            // Null address strings format as empty text, so a null gateway is sent as "". Strings
            // are inserted unescaped, and the reply is ignored.
            string command = string.Format("SetNetworkPort(\"{0}\",{1},{2},\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\")", new object[] { portName, dhcpEnabled, dhcpTimeout, ip, mask, gateway, dns, domain });
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse(command);
        }

        internal void StoreSettings()
        {
            // The command is sent as bare text without parentheses, and the reply is not examined.
            this.mIsp.EvMessageHandler.SendEvCommandAndGetResponse("StoreSettings");
        }

        private static string[] SplitString(string str, char[] delim, int maxStrs)
        {
            // Splits on single spaces into at most maxStrs parts, with the last part holding the
            // rest of the string. For example, "a b c d" with 3 gives "a", "b", "c d".
            return str.Split(new char[] { ' ' }, maxStrs);
        }

        private ISolmetorSupportedSettings SupportedSettings
        {
            get
            {
                // Gives the client's settings typed as the interface, so the capability flags
                // share one source.
                return this.mIsp.Settings;
            }
        }

        public SolmetorProtocolServices SupportedProtocols
        {
            get
            {
                SolmetorProtocolServices protocols = SolmetorProtocolServices.None;
                try
                {
                    // Any failure, including the exception for a disconnected sensor, is traced
                    // and gives None instead of propagating. Empty or "UNKNOWN" replies also give
                    // None.
                    string reply = this.GetSystemConfig("SupportedServices");
                    if (!(string.IsNullOrEmpty(reply) || string.Equals(reply, "UNKNOWN", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // This conversion uses the current culture, unlike most number parsing in
                        // this class.
                        protocols = (SolmetorProtocolServices)Convert.ToInt32(reply);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("GetSystemConfig(\"SupportedServices\"): " + ex.Message);
                }
                return protocols;
            }
        }

        public static string GetSensorID(SolmetorHost host, string macAddress)
        {
            // Forwards the host's type, name and address string.
            return GetSensorID(host.Type, host.Name, macAddress, host.IPAddressString);
        }

        public static string GetSensorID(SolmetorHostType type, string hostName, string macAddress, string ipAddress)
        {
            string sensorid = string.Empty;
            // A host name equal to the local machine name, compared case-insensitively, wins over
            // any MAC address and gives the emulator ID. Otherwise a non-empty MAC gives the
            // prefix plus the MAC, and the last case joins type, host name and IP with colons.
            if (string.Compare(hostName, Dns.GetHostName(), true, CultureInfo.InvariantCulture) == 0)
            {
                sensorid = "In-Sight:Emulator";
            }
            else if (!string.IsNullOrEmpty(macAddress))
            {
                sensorid = "In-Sight:" + macAddress;
            }
            else
            {
                sensorid = string.Format(CultureInfo.InvariantCulture, "In-Sight:{0}:{1}:{2}", new object[] { type, hostName, ipAddress });
            }
            return sensorid;
        }

        public IDictionary<SolmetorInSightPorts, int> GetPortsInUse()
        {
            // Builds one entry per value that Enum.GetValues returns for the port enum, each
            // number computed from the current cached settings by the port extension.
            return Enum.GetValues(typeof(SolmetorInSightPorts)).Cast<SolmetorInSightPorts>().ToDictionary<SolmetorInSightPorts, SolmetorInSightPorts, int>(port => port, port => port.GetPortNumber(this.mIsp.Settings));
        }

        public SolmetorLocalStorageState GetLocalStorageState()
        {
            var state = SolmetorLocalStorageState.Unknown;
            // Enabled only for the integer 1. Any other integer means Disabled, and a reply that
            // TryParseInvariant cannot parse leaves Unknown.
            var result = SetSystemConfig("SdCard.Enabled", null);
            int enable;
            if (result.TryParseInvariant(out enable))
            {
                if (enable == 1)
                {
                    state = SolmetorLocalStorageState.Enabled;
                }
                else
                {
                    state = SolmetorLocalStorageState.Disabled;
                }
            }
            return state;
        }
    }
}
