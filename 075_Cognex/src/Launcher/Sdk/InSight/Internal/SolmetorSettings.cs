using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Resources;
using System.ComponentModel;
using Cognex.Launcher.Sdk.Properties;
using SolmetorHostVersion = Cognex.InSight.FirmwareUpdate.Internal.SolmetorHostVersion;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Contains information about the host system.
    /// </summary>
    [Serializable()]
    internal sealed class SolmetorSettings
    {
        #region Supporting Types

        /// <summary>
        /// List of possible host types.
        /// </summary>
        /// <note>This list will get extended with newer models.</note>
        private enum SolmetorIspHostType : int
        {
            /// <summary>remote GUI connection (early version)</summary>
            RGUI,
            /// <summary>IS1xxx System</summary>
            IS1000,
            /// <summary>IS3xxx/InSight7000 System</summary>
            IS3000E,
            /// <summary>PC emulator</summary>
            IS3000PC,
            /// <summary>IS17xx reader</summary>
            IS1700,
            /// <summary>IS1Kxx 1024x768 B&amp;W visible light</summary>
            IS1K_1024_BW,
            /// <summary>IS1Kxx 640x480 Color visible light</summary>
            IS1K_640_COLOR,
            /// <summary>IS1701 reader</summary>
            IS1701,
            /// <summary>IS4xxx systems</summary>
            IS4000,
            /// <summary>UNUSED</summary>
            UNUSED1,
            /// <summary>IS4001 reader</summary>
            IS4001,
            /// <summary>IS4100 systems</summary>
            IS4100
        }

        internal object ReadBinaryLock = new object();

        private const int mMinEthernetIOUpdateRate = 3;

        // Version Flags - Process
        private const int PROCSET_VFLG_NODIO = 0x0002;      // diable digital i/o on this system
        private const int PROCSET_VFLG_TEXTUPD = 0x0100;      // Support for bigger idle job name
        private const int PROCSET_VFLG_UPDATENOLOSEJOB = 0x0200;      // Support for saving job to same name
        private const int PROCSET_VFLG_LINE9LIFELINE = 0x400;       // Support for line 9 life line signal
        private const int PROCSET_VFLG_PCPROC = 0x0800;      // Got PCPROC code compiled in for this release

        // Version Flags - Hardware
        private const int ROCSET_VFLG_HWPROC = 0x1000;      // Got control code for hardware process
        private const int PROCSET_VFLG_HWSTROBE = 0x2000;      // Got control code for hardware strobe

        // Digital Inputs Control Info
        private const int PROCSET_VFLG_IOEXPMOD = 0x20000;    // Host has i/o expander module capability

        // Version Flags - Abstraction for special code brances. more compatibility supported when hosted on IS1000.
        private const int PROCSET_VFLG_ETHERNET_IO = 0x00040000;
        private const int PROCSET_VFLG_SER0 = 0x00100000;
        private const int PROCSET_VFLG_SER1 = 0x00200000;
        private const int PROCSET_VFLG_DIN = 0x400000;
        private const int PROCSET_VFLG_DOUT = 0x800000;
        private const int PROCSET_VFLG_SNTP = 0x1000000;

        // Max supported 12 lines total of any type
        private const int MAX_IOSET_LINES_V46 = 12;

        internal const int IS_IFLG_IOREQ = 0x0001;

        internal const int IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE = 0x0002;


        // external state
        string mModelNumber = string.Empty;

        private SolmetorHostType mSystemType = SolmetorHostType.Unknown;
        private string mStartupJob;                       // OnFixed64
        private bool mStartupOnline;                    // Fixed4
        private readonly int[] mTimer;                             // Fixed8
        private int mJobTimeout;                        // Fixed4
        private SolmetorHostVersion mHostVersion;            // Fixed12


        private readonly int[] mVersionMonitor;        // Fixed80
        private readonly int[] mSerialNumber;          // Fixed40
        private readonly int[] mMacAddress;            // Fixed24
        private long mMacAddressLong;
        private readonly int[] mSecurity;              // Fixed64
        private short mVersionBuild;
        private byte mBuildMonth;
        private byte mBuildDay;
        private short mBuildYear;
        private byte mBuildHour;
        private byte mBuildMinute;
        private int mSystemTypeIsp;
        private byte mShowFlyover;
        private int mVersionFlags;
        private byte[] mReserved;       // Fixed84

        private SolmetorHostSubtype mSystemSubtype;

        private string mFirmwareUpgradeFilename;
        private int mFirmwareUpgradeReconnectDelay;

        private SolmetorImageResolution mLiveAcquisitionResolution = SolmetorImageResolution.Half;
        private float mLiveAcquisitionMaxImageRate;

        private SolmetorImageResolution mOnlineImageResolution;

        private float mOnlineAcquisitionMaxImageRate;

        #region Structure

        private readonly SolmetorSerialSettings[] mSerialSettings;
        private SolmetorLocalIOSettings mLocalIOSettings;
        private readonly SolmetorExpansionIOSettings mExpansionIOSettings;
        private readonly SolmetorUniversalIOSettings mUniversalIOSettings;
        private readonly SolmetorExpansionIOSettings mEthernetIOSettings;
        private SolmetorIOModule mTypeSelected = SolmetorIOModule.CIO_None;
        private SolmetorIOModule mTypeAttached = SolmetorIOModule.CIO_None;
        private SolmetorIOModule[] mSupportedIOModules;
        private int mNumModules;
        private readonly SolmetorNetworkSettings mNetworkSettings;
        private readonly SolmetorSntpSettings mSntpSettings;
        private int mRamDiskSize;
        private bool mDeEnergizeOutputsWhileOffline;
        private string mEthernetIOAddress;
        private int mEthernetIOPollRate;
        private int mEthernetIOInactivePollRate;
        private int mMaxEthernetIOUpdateRate = 1000;

        private int mMaxStdIoLines;
        private int mMaxExpansionIoLines;
        private SolmetorColorBitDepth mOnlineImagesBitDepth;
        private SolmetorColorBitDepth mLiveImagesBitDepth;
        #endregion

        #endregion

        #region Public Constructors

        internal SolmetorSettings()
        {
            mTimer = new int[2];
            mVersionMonitor = new int[20];
            mSerialNumber = new int[10];
            mMacAddress = new int[6];
            mSecurity = new int[16];
            mReserved = new byte[84];
            mSerialSettings = new SolmetorSerialSettings[2];
            mLocalIOSettings = new SolmetorLocalIOSettings();
            mExpansionIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.CIO_1450);
            mUniversalIOSettings = new SolmetorUniversalIOSettings();
            mEthernetIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.WAGO_750_341);


            mNetworkSettings = new SolmetorNetworkSettings();
            mSntpSettings = new SolmetorSntpSettings();
            mSerialSettings[0] = new SolmetorSerialSettings(0);
            mSerialSettings[1] = new SolmetorSerialSettings(1);
            mSupportedIOModules = new SolmetorIOModule[] { };
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(string startupJob, bool online)
        {
            mStartupJob = startupJob;
            mStartupOnline = online;
        }

        /// <summary>
        /// Constructor used by internal test app.
        /// </summary>
        /// <param name="modelNumber">The model number of the camera.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(string modelNumber)
        {
            // minimum versions for IO requests: all had all these forced on
            mVersionFlags |= PROCSET_VFLG_IOEXPMOD | PROCSET_VFLG_DIN | PROCSET_VFLG_DOUT;

            mModelNumber = modelNumber;
            if (mModelNumber.ToUpper().StartsWith("PC"))
            {
                mSystemType = SolmetorHostType.InSightEmulator;
            }
            else
            {
                mSystemType = SolmetorHostType.InSightSensor;
            }

            mSystemSubtype = ParseSystemSubtype(mModelNumber);

            mLocalIOSettings = new SolmetorLocalIOSettings();
            // Model "3000" gets 10 input lines (0x3FF) and every other model gets 8 (0xFF).
            mLocalIOSettings.InputMask = mModelNumber == "3000" ? 0x3FF : 0xFF; // limit to 8 lines or 10 lines.
            mExpansionIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.CIO_1450);
            mUniversalIOSettings = new SolmetorUniversalIOSettings();
            mEthernetIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.WAGO_750_341);

            mSupportedIOModules = new SolmetorIOModule[] { SolmetorIOModule.CIO_Standard, SolmetorIOModule.CIO_1400, SolmetorIOModule.CIO_1450, SolmetorIOModule.CIO_1460 };

            mLocalIOSettings.Initialize(this);
            mExpansionIOSettings.Initialize(this);
            mUniversalIOSettings.Initialize(this);
            mEthernetIOSettings.Initialize(this);
        }

        /// <summary>
        /// Constructor used by QA scripts.
        /// </summary>
        /// <param name="version">The Version object to use.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(SolmetorHostVersion version)
        {
            mHostVersion = version;
        }

        /// <summary>
        /// Constructor used by QA scripts.
        /// </summary>
        /// <param name="version">The Version object to use.</param>
        /// <param name="modelNumber">The model number of the camera.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(SolmetorHostVersion version, string modelNumber)
            : this(modelNumber)
        {
            mHostVersion = version;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the active digital I/O module on the host.
        /// </summary>
        /// <returns>The active discrete I/O module on the host.</returns>
        public SolmetorIOModule ActiveIOModule
        {
            get { return mTypeSelected; }
            // Setting the module also sets the upper bound for the Ethernet IO poll rates: 1000
            // for expansion modules and 500 for Ethernet modules. Other values leave the bound
            // unchanged, and values already stored are not re-clamped.
            set
            {
                mTypeSelected = value;
                switch (mTypeSelected)
                {

                    case SolmetorIOModule.CIO_Expansion:
                    case SolmetorIOModule.CIO_1450:
                    case SolmetorIOModule.CIO_1460:
                        mExpansionIOSettings.UpdateModule(mTypeSelected, this);
                        mMaxEthernetIOUpdateRate = 1000;
                        break;

                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        mEthernetIOSettings.UpdateModule(mTypeSelected, this);
                        mMaxEthernetIOUpdateRate = 500;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the line set for the selected module, or null for CIO_None and any unlisted
        /// module.
        /// </summary>
        public SolmetorDiscreteIOLines ActiveIOModuleLines
        {
            get
            {
                switch (mTypeSelected)
                {
                    case SolmetorIOModule.CIO_Standard:
                        return mLocalIOSettings;
                    case SolmetorIOModule.CIO_Expansion:
                    case SolmetorIOModule.CIO_1450:
                    case SolmetorIOModule.CIO_1460:
                        return mExpansionIOSettings;
                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        return mEthernetIOSettings;
                    case SolmetorIOModule.CIO_1400:
                        return mUniversalIOSettings;
                }
                return null;
            }
        }


        /// <summary>
        /// Gets the IO module attached physically to the host.
        /// </summary>
        /// <returns>The attached discrete I/O module on the host.</returns>
        public SolmetorIOModule ConnectedIOModule
        {
            get { return mTypeAttached; }
        }

        /// <summary>
        /// Gets and sets the size of the RAM Disk in bytes.
        /// </summary>
        /// <returns>The size of the RAM Disk.</returns>
        public int RamDiskSize
        {
            get { return mRamDiskSize; }
            set { mRamDiskSize = value; }
        }


        /// <summary>
        /// Gets the job that will be loaded at host startup.
        /// </summary>
        /// <returns>The name of the job that will be loaded at host startup.</returns>
        public string StartupJob
        {
            get { return mStartupJob; }
            set { mStartupJob = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating if the host should start online.
        /// </summary>
        /// <returns><code>true</code> if the host should start online. <code>false</code> if the host should start with the default job.</returns>
        public bool StartupOnline
        {
            get { return mStartupOnline; }
            set { mStartupOnline = value; }
        }


        /// <summary>
        /// Gets the settings for the first serial port in the host.
        /// </summary>
        /// <returns>The settings for the first serial port in the host.</returns>
        public SolmetorSerialSettings SerialPort0Settings
        {
            get { return mSerialSettings[0]; }
        }

        /// <summary>
        /// Gets the settings for the second serial port in the host.
        /// </summary>
        /// <returns>The settings for the second serial port in the host.</returns>
        public SolmetorSerialSettings SerialPort1Settings
        {
            get { return mSerialSettings[1]; }
        }

        /// <summary>
        /// Gets a value indicating if the host supports universal I/O.
        /// </summary>
        public bool UniversalIOSupported
        {
            get
            {
                bool supported = false;
                if (ExpansionIOSupported && (Version != null))
                {
                    supported = Version.CompareTo(new SolmetorHostVersion(3, 40, 1, 1, 400)) >= 0;
                }
                return supported;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the camera will de-energize outputs when in offline mode.
        /// </summary>
        public bool DeEnergizeOutputsWhileOffline
        {
            get { return mDeEnergizeOutputsWhileOffline; }
            set { mDeEnergizeOutputsWhileOffline = value; }
        }

        /// <summary>
        /// Gets a value indicating if the host supports DeEnergizeOutputsWhileOffline.
        /// </summary>
        public bool DeEnergizeOutputsWhileOfflineSupported
        {
            get
            {
                var supported = false;
                if (Version != null)
                {
                    supported = Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 225)) >= 0;
                }

                return supported;
            }
        }

        #region Ethernet IO

        /// <summary>
        /// Gets the IP address of the Ethernet IO module.
        /// </summary>
        public string EthernetIOAddress
        {
            get { return mEthernetIOAddress; }
        }


        /// <summary>
        /// Gets and sets the current rate the Ethernet IO module is polled.
        /// </summary>
        public int EthernetIOPollRate
        {
            get { return mEthernetIOPollRate; }
            set
            {
                // Values are clamped into 3..mMaxEthernetIOUpdateRate. The bound depends on the
                // module currently selected.
                if (value < mMinEthernetIOUpdateRate)
                {
                    value = mMinEthernetIOUpdateRate;
                }
                if (value > mMaxEthernetIOUpdateRate)
                {
                    value = mMaxEthernetIOUpdateRate;
                }
                mEthernetIOPollRate = value;
            }
        }


        /// <summary>
        /// Gets the current maximum polling rate the camera will attempt on the Ethernet IO.
        /// </summary>
        public int MaxEthernetIOUpdateRate { get { return mMaxEthernetIOUpdateRate; } }


        /// <summary>
        /// Gets and sets the current rate the Ethernet IO module is polled when the InSight is offline.
        /// </summary>
        public int EthernetIOInactivePollRate
        {
            get { return mEthernetIOInactivePollRate; }
            set
            {
                if (value < mMinEthernetIOUpdateRate)
                {
                    value = mMinEthernetIOUpdateRate;
                }
                if (value > mMaxEthernetIOUpdateRate)
                {
                    value = mMaxEthernetIOUpdateRate;
                }
                mEthernetIOInactivePollRate = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating if the host's firmware supports protected user online/offline status.
        /// </summary>
        public bool ProtectedUserOnlineOfflineSupported
        {
            // This throws when no version has been read yet, because Version is null. The same
            // holds for the other Version comparisons that do not check for null.
            get { return Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 224)) >= 0; }
        }

        /// <summary>
        /// Gets the local I/O administration settings.
        /// </summary>
        /// <returns>The local I/O administration settings.</returns>
        public SolmetorLocalIOSettings LocalIOSettings
        {
            get { return mLocalIOSettings; }
        }

        /// <summary>
        /// Gets the expansion I/O administration settings.
        /// </summary>
        /// <returns>The expansion I/O administration settings.</returns>
        public SolmetorExpansionIOSettings ExpansionIOSettings
        {
            get { return mExpansionIOSettings; }
        }

        /// <summary>
        /// Gets the universal I/O administration settings.
        /// </summary>
        /// <returns>The universal I/O administration settings.</returns>
        public SolmetorUniversalIOSettings UniversalIOSettings
        {
            get { return mUniversalIOSettings; }
        }

        /// <summary>
        /// Gets the ethernet I/O administration settings.
        /// <returns>The ethernet I/O administration settings.</returns>
        /// </summary>
        public SolmetorExpansionIOSettings EthernetIOSettings
        {
            get { return mEthernetIOSettings; }
        }


        /// <summary>
        /// Gets the network settings.
        /// </summary>
        /// <returns>The network settings.</returns>
        public SolmetorNetworkSettings NetworkSettings
        {
            get { return mNetworkSettings; }
        }

        /// <summary>
        /// Gets the SNTP settings.
        /// </summary>
        /// <returns>The SNTP settings.</returns>
        public SolmetorSntpSettings SntpSettings
        {
            get { return mSntpSettings; }
        }

        #region Feature Support Properties

        /// <summary>
        /// Gets a value indicating if the host has support for SNTP (enable/disable Time Server as NTP client, SNTP settings).
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public bool SntpSupported { get { return ((mVersionFlags & PROCSET_VFLG_SNTP) != 0); } }

        /// <summary>
        /// Gets a value indicating if the host has support for Discrete I/O.
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public bool DiscreteIOSupported
        {
            // The emulator reports discrete IO only when expansion or Ethernet IO is advertised.
            // Every other host type always counts as supported.
            get { return (ExpansionIOSupported || EthernetIOSupported || SystemType != SolmetorHostType.InSightEmulator); }
        }

        /// <summary>
        /// Gets a value indicating if the host firmware has IO messaging buffers.
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public bool ExpansionIOMessagingSupported { get { return ((mVersionFlags & PROCSET_VFLG_IOEXPMOD) != 0); } }

        /// <summary>
        /// Gets a value indicating if the host supports Ethernet I/O
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public bool EthernetIOSupported { get { return ((mVersionFlags & PROCSET_VFLG_ETHERNET_IO) != 0); } }

        /// <summary>
        /// Gets a value indicating if the host supports serial on IO1.
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public bool SerialSupportOnIO_1
        {
            get
            {
                return (IsInSight7000Series || IsYaskawaSeries)
                    && (Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) >= 0);
            }
        }

        /// <summary>
        /// Gets a value indicating if the host supports serial on IO.
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        /// <remarks>
        /// -Supported on sensors version 4.7.1 and goingforward.
        /// </remarks>
        public bool SerialSupportOnIO
        {
            get
            {
                return (IsInSight7000Series || IsYaskawaSeries) 
                    && (Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) >= 0); 
            }
        }

        /// <summary>
        /// Get whether encoder output is supported on I/O 2 and 3.
        /// </summary>
        public bool EncoderSupportOnIO_2and3
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets whether encoder output is supported on the host system. 
        /// </summary>
        public bool EncoderOutputSupport
        {
            get
            {
                return EncoderSupportOnIO_2and3;
            }
        }

        /// <summary>
        /// Gets whether an encoder output is configured in the system. An encoder is configured
        /// if there is an output of type Encoder or an input of type Encoder
        /// 
        /// </summary>
        public bool EncoderOutputConfigured
        {
            get
            {
                if (EncoderOutputSupport)
                {
                    // ActiveIOModuleLines is null when no module is selected. This branch is
                    // currently unreachable because EncoderOutputSupport always returns false.
                    return Array.Exists(ActiveIOModuleLines.Outputs.Items, o => o.Type == SolmetorOutputType.Encoder) || 
                        Array.Exists(ActiveIOModuleLines.Inputs.Items, i => i.Type == SolmetorInputType.Encoder);
                }

                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gets a list of IO modules supported by the camera.
        /// </summary>
        public SolmetorIOModule[] GetSupportedIOModules()
        {
            return mSupportedIOModules;
        }

        /// <summary>
        /// Gets a value indicating if the sensor supports the InSight 1400/1460 Expansion I/O module.
        /// </summary>
        public bool ExpansionIOSupported
        {
            get
            {
                // This needs the expander capability bit, at least one of the input or output
                // bits, and a non-zero expansion mask.
                return (((mVersionFlags & PROCSET_VFLG_IOEXPMOD) != 0) &&
                    (mVersionFlags & (PROCSET_VFLG_DIN | PROCSET_VFLG_DOUT)) != 0) &&
                    ((ExpansionIOSettings.InputMask != 0) || (ExpansionIOSettings.OutputMask != 0));
            }
        }

        /// <summary>
        /// Gets a value indicating if the sensor supports a hardware strobe.
        /// </summary>
        public bool HardwareStrobeSupported { get { return ((mVersionFlags & PROCSET_VFLG_HWSTROBE) != 0); } }


        /// <summary>
        /// Gets a value indicating if the host has support for the given serial port.
        /// </summary>
        /// <param name="port">The serial port to check.</param>
        /// <returns>True if supported, otherwise false.</returns>
        public bool SerialPortSupported(int port)
        {
            bool supported = false;
            if (port == 0)
            {
                supported = ((mVersionFlags & PROCSET_VFLG_SER0) != 0);
            }
            else if (port == 1)
            {
                supported = ((mVersionFlags & PROCSET_VFLG_SER1) != 0);
            }
            return supported;
        }

        /// <summary>
        /// Gets flags indicating if the host's serial port hardware supports 1200 or 2400 baud rates.
        /// </summary>
        /// <param name="expansionIOAttached">True if an expansion IO module is connected to the host.</param>
        /// <param name="allow1200">Host's support for 1200 baud rate.</param>
        /// <param name="allow2400">Host's support for 2400 baud rate.</param>
        public void GetSlowBaudRateSupportedFlags(bool expansionIOAttached, out bool allow1200, out bool allow2400)
        {
            // InSight 5000 and 3400 series systems don't support any slow baud rates unless expansion IO module is attached.
            if (ModelNumber.StartsWith("5") || ModelNumber.StartsWith("34"))
            {
                if (!expansionIOAttached)
                {
                    allow1200 = false;
                    allow2400 = false;

                    return;
                }
            }

            // InSight 3000, Rogue, or Yaskawa systems don't support slow baud rates.
            if (ModelNumber.StartsWith("ism") || ModelNumber.StartsWith("ez") || IsInSight7000Series || IsYaskawaSeries || IsAT70(ModelNumber))
            {
                allow1200 = false;
                allow2400 = false;

                return;
            }

            // Legacy IO modules don't support slow baud rates.
            if ((ActiveIOModule == SolmetorIOModule.CIO_Micro) || (ActiveIOModule == SolmetorIOModule.CIO_Micro_CC))
            {
                allow1200 = false;
                allow2400 = false;

                return;
            }

            // IS1400 IO module only supports 2400 baud rate.
            if (ActiveIOModule == SolmetorIOModule.CIO_1400)
            {
                allow1200 = false;
                allow2400 = true;

                return;
            }

            // for all other system/IO module configurations, allow both slow baud rates.
            allow1200 = true;
            allow2400 = true;
        }

        /// <summary>
        /// Gets a value indicating if the host has support for licensing.
        /// </summary>
        public bool LicensingSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 0, 242)) >= 0; } }


        /// <summary>
        /// Gets a value indicating if the host has support for a RAM Disk.
        /// </summary>
        public bool RamDiskSupported { get { return Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 137)) >= 0; } }

        /// <summary>
        /// Gets a value indicating if the host has support for the EtherNet/IP trigger watchdog timeout action.
        /// </summary>
        public bool EipWatchdogTimeoutActionSupported
        {
            get
            {
                // The lower bound is inclusive and the upper bound is exclusive.
                return Version.CompareTo(new SolmetorHostVersion(3, 10, 0, 1, 0)) >= 0 &&
                       Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 0)) < 0;
            }
        }

        /// <summary>
        /// Gets a value indicating if the host has support for protocol service level.
        /// </summary>
        public bool ProtocolServiceSupported { get { return Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 161)) >= 0; } }

        /// <summary>
        /// Gets a value indicating if the host has support for configuring the telnet port.
        /// </summary>
        public bool TelnetPortSupported { get { return Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 171)) >= 0; } }

        /// <summary>
        /// Gets a value indicating if the host has support for setup import and export.
        /// </summary>
        public bool ImportExportSupported { get { return Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0; } }

        /// <summary>
        /// Gets a value indicating if the host has support for Ethernet I/O Addresses.
        /// </summary>
        public bool EthernetIOAddressSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 1, 290)) >= 0; } }
        /// <summary>
        /// Gets a value indicating if the host has the ability to log and deliver audit trail message
        /// </summary>
        public bool AuditMessagesSupported
        {
            get { return 
                Version.CompareTo(new SolmetorHostVersion(4, 3, 4, 1, 0)) >= 0 &&
                Version.CompareTo(4,3,5) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating if the camera has ModbusTCP slave settings.
        /// </summary>
        public bool ModbusSettingsSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) >= 0; } }

        /// <summary>
        /// Gets a value indicating if the host supports setting and reading the discrete trigger delay time.
        /// </summary>
        public bool DiscreteTriggerDelayTimeSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 4, 0, 1, 0)) >= 0; } }

        /// <summary>
        /// Returns true if the port timer synchronization is supported
        /// </summary>
        public bool PTPTimeSynchSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0; } }

        /// <summary>
        /// Returns true if setting of the MCProtocol Scanner string is supported
        /// </summary>
        public bool MCProtocolScannerSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0; } }

        /// <summary>
        /// Returns true is the ProfiNet settings are supported.
        /// </summary>
        public bool ProfinetSettingsSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0; } }

        /// <summary>
        /// Returns true if the online job can be saved
        /// </summary>
        public bool OnlineJobSaveSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) >= 0; } }


        /// <summary>
        /// Returns true is the host supports force setting of the network speed/duplex
        /// </summary>
        public bool ForceNetworkLinkModeSupported { get { return Version.CompareTo(new SolmetorHostVersion(4, 9, 1, 0, 0)) >= 0; } }
        
        private bool IsInSight7000Series
        {
            get
            {
                var result = (SystemSubtype == SolmetorHostSubtype.InSight7000Series) || 
                    (SystemSubtype == SolmetorHostSubtype.InSightDRAVEVIOSeries) ||
                    (SystemSubtype == SolmetorHostSubtype.InSight7000EZSeries);


                // The model-number test also catches hosts whose subtype did not resolve to a 7000
                // variant.
                if (!result)
                {
                    // backwards compatible test
                    result = IsRogueSeriesModel(mModelNumber);
                }

                return result;
            }
        }

        private bool IsYaskawaSeries
        {
            get
            {
                var result = (SystemSubtype == SolmetorHostSubtype.InSightMotoSightSeries);
                if (!result)
                {
                    result = mModelNumber.StartsWith("MS") ||
                                mModelNumber.StartsWith("PC-MS");
                }
                return result;
            }
        }

        /// <summary>
        ///  True if the external light settings are supported.
        /// </summary>
        public bool ExternalLightSettingsSupported
        {
            get
            {
                return (IsInSight7000Series || IsYaskawaSeries)
                    && (Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) >= 0);
            }
        }

        /// <summary>
        ///  True if the Powerlink settings are supported.
        /// </summary>
        public bool PowerlinkSettingsSupported
        {
            get 
            {
                return (IsInSight7000Series || IsYaskawaSeries)
                    && (Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0);
            }
        }
        /// <summary>
        ///  True if the Resource messages are supported. Supported on 4.9.0 and above.
        /// </summary>
        public bool ResourceMessagesSupported { get { return Version.CompareTo(4, 9, 0) >= 0; } }

        /// <summary>
        /// Gets the live image image resolutions supported.
        /// </summary>
        public SolmetorImageResolution LiveAcquisitionResolution
        {
            get { return mLiveAcquisitionResolution; }
        }

        /// <summary>
        /// Gets the maximum live image rate the camera will attempt.
        /// </summary>
        public float LiveAcquisitionMaxImageRate
        {
            get { return mLiveAcquisitionMaxImageRate; }
        }

        /// <summary>
        /// Gets a value indicating if the host has support for modifying the online image resolution.
        /// </summary>
        public bool OnlineImageResolutionSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(2, 90, 00, 01, 0)) >= 0; }
        }

        /// <summary>
        /// Gets the online image resolution setting.
        /// </summary>
        public SolmetorImageResolution OnlineImageResolution
        {
            get { return mOnlineImageResolution; }
        }

        /// <summary>
        /// Gets the maximum online image rate the camera will attempt.
        /// </summary>
        public float OnlineAcquisitionMaxImageRate
        {
            get { return mOnlineAcquisitionMaxImageRate; }
        }

        /// <summary>
        /// Gets a value indicating if the host has support for modifying the maximum online image rate.
        /// </summary>
        public bool OnlineAcquisitionMaxImageRateSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 0)) >= 0; }
        }

        /// <summary>
        /// Gets the online image bit depth setting.
        /// </summary>
        public SolmetorColorBitDepth OnlineImagesBitDepth
        {
            get { return mOnlineImagesBitDepth; }
        }

        /// <summary>
        /// Gets the live image bit depth setting.
        /// </summary>
        public SolmetorColorBitDepth LiveImagesBitDepth
        {
            get { return mLiveImagesBitDepth; }
        }

        /// <summary>
        /// Gets a value indicating if the host firmware supports record mode on sensor.
        /// </summary>
        public bool RecordModeOnSensorSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0; }
        }

        /// <summary>
        /// Gets a value indicating if the host has support to reset the Admin's password.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool AdminPasswordResetSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 8, 00, 1, 110)) >= 0; }
        }

        /// <summary>
        /// Gets a value indicating if the host has support for stronger encryption.
        /// </summary>
        /// <returns>True if supported, otherwise false.</returns>
        public static bool IsImprovedEncryptionSupported(SolmetorHostVersion v)
        {
            return v.CompareTo(new SolmetorHostVersion(4, 8, 00, 1, 120)) >= 0;
        }

        public SolmetorInSightFeatureFamily GetFeatureFamily()
        {
            var b1 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily4);
            var b2 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily3);
            var b3 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily2);
            var b4 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily1);
            var b5 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily0);
            // This packs five security bits into an enum value, with FeatureFamily4 as the most
            // significant bit. For example, bits 0,1,0,1,1 give 0b01011 = 11.
            return (SolmetorInSightFeatureFamily)((((((b1 << 1 | b2) << 1 | b3) << 1 | b4) << 1 | b5)));
        }
        #endregion

        #region Public Non-Browsable Properties

        internal SolmetorHostVersion Version
        {
            get { return mHostVersion; }
        }

        /// <summary>
        /// Gets the model number of the host.
        /// </summary>
        /// <returns>The model number of the host.</returns>
        [EditorBrowsable(EditorBrowsableState.Never), System.Runtime.InteropServices.ComVisible(false)]
        public string ModelNumber
        {
            get { return mModelNumber; }
        }

        /// <summary>
        /// Gets the host type.
        /// </summary>
        /// <returns>The host type.</returns>
        [EditorBrowsable(EditorBrowsableState.Never), System.Runtime.InteropServices.ComVisible(false)]
        public SolmetorHostType SystemType
        {
            get { return mSystemType; }
        }

        /// <summary>
        /// Gets the subtype of the currently connected host.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), System.Runtime.InteropServices.ComVisible(false)]
        public SolmetorHostSubtype SystemSubtype
        {
            get { return mSystemSubtype; }
        }


        /// <summary>
        /// Gets the build date of the host.
        /// </summary>
        /// <returns>The build date of the host.</returns>
        internal DateTime BuildDateTime
        {
            get
            {
                // This throws if the build fields do not form a valid date, for example before any
                // data has been read, when all of them are zero.
                return new DateTime(mBuildYear,
                    mBuildMonth, mBuildDay, mBuildHour, mBuildMinute, 0);
            }
        }

        /// <summary>
        /// Gets the MAC address of the host.
        /// </summary>
        /// <returns>The MAC address of the host.</returns>
        internal string MacAddress { get { return MacAddressToString((ulong)mMacAddressLong); } }

        /// <summary>
        /// Gets the MAC address of the host as a long integer.
        /// </summary>
        /// <returns>The MAC address of the host as a long integer.</returns>
        internal long MacAddressLong { get { return mMacAddressLong; } }


        /// <summary>
        /// Gets the serial number of the host.
        /// </summary>
        /// <returns>The serial number of the host.</returns>
        internal string SerialNumber { get { return IntArrayToString(mSerialNumber); } }


        /// <summary>
        /// Gets the monitor version of the host.
        /// </summary>
        /// <returns>The monitor version of the host.</returns>
        internal string MonitorVersion { get { return IntArrayToString(mVersionMonitor); } }


        /// <summary>
        /// Gets the file name of the firmware upgrade for the current model of the host.
        /// </summary>
        /// <returns>The file name of the firmware upgrade.</returns>
        internal string FirmwareUpgradeFilename { get { return mFirmwareUpgradeFilename; } }


        /// <summary>
        /// The amount of time the host will be off line when upgrading firmware.
        /// </summary>
        internal int FirmwareUpgradeReconnectDelay { get { return mFirmwareUpgradeReconnectDelay; } }

        #endregion

        #region Internal Methods

        internal bool SupportsTool(SolmetorSupportedTools tool)
        {
            return GetSecurityBit(tool) == 1;
        }

        int GetSecurityBit(SolmetorSupportedTools tool)
        {
            // Tool enum values are 1-based, so the value minus 1 is a bit index into mSecurity.
            // Each int holds 8 usable bits, so 16 ints cover indexes 0..127. For example, tool 10
            // gives index 9, which is bit 1 of mSecurity[1].
            int index = (int)tool - 1;

            if ((index < 0) || (index >= (mSecurity.Length * 8)))
            {
                throw new ArgumentOutOfRangeException("tool", tool, "MemberOfSolmetorSupportedTools");
            }

            // collect bits together

            return (mSecurity[index >> 3] >> (index & 0x7)) & 1;
        }

        /// <summary>
        /// Gets a value indicating if the host firmware supports large user name lists.
        /// </summary>
        internal bool LargeUserListSupported
        {
            get { return Version.CompareTo(4, 4, 2) >= 0; }
        }

        #endregion

        #region Private Methods

        internal void ReadBinary(IspReader br)
        {
            // Parsing replaces many fields, including through ReadReservedData. Holding the lock
            // keeps two concurrent reads from interleaving those writes.
            lock(ReadBinaryLock)
            {
                // ReadBinary is thread safe as ReadReservedData modifies non-local variables

                // Fixed 232
                // Fixed 32
                br.ReadInt32();

                // Fixed 728
                mSerialSettings[0].ReadBinary(br);

                // Fixed 728
                mSerialSettings[1].ReadBinary(br);

                // Fixed 68
                SolmetorLocalIOSettings localIOsettings = new SolmetorLocalIOSettings(mLocalIOSettings);
                localIOsettings.ReadBinary(br);

                // Fixed 400
                mNetworkSettings.ReadBinary(br, (Version != null) ? LargeUserListSupported : false);

                // OnFixed 64
                mStartupJob = br.ReadString(32);

                if (br.ReadInt32() == 1)
                {
                    mStartupOnline = true;
                }
                else
                {
                    mStartupOnline = false;
                }

                // Fixed 8
                br.FillIntBuff(mTimer, false);

                // Fixed 4
                mJobTimeout = br.ReadInt32();

                // Fixed 80
                int major = br.ReadByte();
                int minor = br.ReadByte();
                int maint = br.ReadByte();
                int bnum = br.ReadByte();
                br.FillIntBuff(mVersionMonitor, true);

                // Fixed 40
                br.FillIntBuff(mSerialNumber, true);

                // Fixed 24
                br.FillIntBuff(mMacAddress, true);

                // The six MAC bytes pack big-endian into 48 bits, with byte 0 highest. For
                // example, 00-0A-1B-2C-3D-4E becomes 0x000A1B2C3D4E. The last term uses + rather
                // than |, which gives the same result only while each entry stays within 0..255.
                mMacAddressLong = ((long)mMacAddress[0] << 5 * 8) |
                     ((long)mMacAddress[1] << 4 * 8) |
                     ((long)mMacAddress[2] << 3 * 8) |
                     ((long)mMacAddress[3] << 2 * 8) |
                     ((long)mMacAddress[4] << 1 * 8) +
                        mMacAddress[5];

                // Fixed 64
                br.FillIntBuff(mSecurity, true);

                // Fixed 12
                mVersionBuild = br.ReadInt16();
                // The version is only assembled here, from bytes read earlier plus the build
                // number. Anything before this point that consults Version still sees the previous
                // value.
                mHostVersion = new SolmetorHostVersion(major, minor, maint, bnum, mVersionBuild);

                mBuildMonth = br.ReadByte();
                mBuildDay = br.ReadByte();
                mBuildYear = br.ReadInt16();
                mBuildHour = br.ReadByte();
                mBuildMinute = br.ReadByte();
                mSystemTypeIsp = br.ReadInt32();
                mShowFlyover = br.ReadByte();
                br.ReadByte();
                br.ReadByte();
                br.ReadByte();

                mVersionFlags = br.ReadInt32();

                // Fixed 16
                if (SntpSupported)
                {
                    mSntpSettings.ReadBinary(br);
                }
                
                // Fixed 84
                // remainder of file up to 448 bytes reserved
                mReserved = br.ReadBytes(84);

                // NOTE: reserve data should always be at the same position from the beginning of the file.
                ReadReservedData(new IspReader(new System.IO.MemoryStream(mReserved), br.Language));

                // The local IO read earlier is adopted only when expansion IO is not supported.
                // Otherwise the existing instance is kept.
                if (!ExpansionIOSupported)
                {
                    // update local IO values, reserved data is not a valid.
                    mLocalIOSettings = localIOsettings;
                    mLocalIOSettings.Initialize(this);
                }

                // The longer startup job name is read only from firmware that sends it and only
                // when at least 256 bytes remain. Otherwise the 32-byte name read earlier stands.
                if ((Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0) && ((br.BaseStream.Position + 256) <= br.BaseStream.Length))
                {
                    // Variable 256
                    mStartupJob = br.ReadString(256);
                }
            }
        }

        private void ReadReservedData(IspReader br)
        {
            // The first 16 bytes of the reserved block are skipped. The model number starts at
            // offset 16.
            br.BaseStream.Position = 16;

            // Fixed 32
            if ((br.BaseStream.Position + 32) <= br.BaseStream.Length)
            {
                mModelNumber = br.ReadString(32);

                mSerialSettings[0].ModelNumber = mModelNumber;
                mSerialSettings[1].ModelNumber = mModelNumber;

                if (mModelNumber.ToUpper().StartsWith("PC"))
                {
                    mSystemType = SolmetorHostType.InSightEmulator;
                }
                else if (mModelNumber.ToUpper().StartsWith("VV"))
                {
                    mSystemType = SolmetorHostType.Browser;
                }
                else
                {
                    mSystemType = SolmetorHostType.InSightSensor;
                }
            }
            else
            {
                // The block is too short to hold a model number, so the host is treated as
                // unknown. The subtype below is parsed from the Unknown resource string.
                mModelNumber = Resources.Unknown;
                mSystemType = SolmetorHostType.Unknown;
            }

            mSystemSubtype = ParseSystemSubtype(mModelNumber);

            // Fixed 36
            if ((br.BaseStream.Position + 36) <= br.BaseStream.Length)
            {
                // When the reserved block carries the upgrade data, it takes precedence over the
                // per-type table below.
                mFirmwareUpgradeReconnectDelay = br.ReadInt32();
                mFirmwareUpgradeFilename = br.ReadString(32);
                return;
            }

            //not supported in earlier versions - need to determine by system type
            switch ((SolmetorIspHostType)mSystemTypeIsp)
            {
                case SolmetorIspHostType.IS1000:
                case SolmetorIspHostType.IS1K_1024_BW:
                case SolmetorIspHostType.IS1K_640_COLOR:
                    mFirmwareUpgradeReconnectDelay = 75;
                    mFirmwareUpgradeFilename = "is1000.upd";
                    break;

                case SolmetorIspHostType.IS1700:
                    mFirmwareUpgradeReconnectDelay = 75;
                    mFirmwareUpgradeFilename = "is1700.upd";
                    break;

                case SolmetorIspHostType.IS3000E:
                    mFirmwareUpgradeReconnectDelay = 25;
                    mFirmwareUpgradeFilename = "is3000.upd";
                    break;

                case SolmetorIspHostType.IS4000:
                case SolmetorIspHostType.IS4001:
                case SolmetorIspHostType.IS4100:
                    mFirmwareUpgradeReconnectDelay = 25;
                    mFirmwareUpgradeFilename = "is4000.upd";
                    break;

                case SolmetorIspHostType.IS1701:
                    mFirmwareUpgradeReconnectDelay = 25;
                    mFirmwareUpgradeFilename = "is1701.upd";
                    break;

                default:
                    mFirmwareUpgradeReconnectDelay = 0;
                    mFirmwareUpgradeFilename = "";
                    break;
            }

        }

        /// <summary>
        /// Converts a integer array into a string.
        /// </summary>
        /// <param name="buffer">The interger array to convert.</param>
        /// <returns>The parsed string.</returns>
        /// <remarks>
        /// All characters in the integer array will be combined in the string 
        /// until the first 0x00 value is reached.
        /// </remarks>
        string IntArrayToString(int[] buffer)
        {
            // Entries are truncated to their low byte, and the copy stops at the first zero. If
            // there is no zero, the whole array is used.
            byte[] buffer2 = new byte[buffer.Length];

            int i;
            for (i = 0; ((i < buffer.Length) && (buffer[i] != 0)); i++)
            {
                buffer2[i] = (byte)buffer[i];
            }

            return Encoding.ASCII.GetString(buffer2, 0, i);
        }

        /// <summary>
        /// Converts a 48-bit MAC address into a string. 
        /// </summary>
        /// <param name="mac">The MAC address.</param>
        /// <returns>The parsed string.</returns>
        string MacAddressToString(ulong mac)
        {
            ulong macCopy = mac;
            StringBuilder sb = new StringBuilder(32);
            for (int n = 0; n < 6; n++)
            {
                if (n > 0)
                {
                    sb.Insert(0, "-");
                }
                // Each byte is inserted at the front because the loop takes the lowest byte first.
                // The result reads from the most significant byte, e.g. 0x000A1B2C3D4E gives
                // "00-0a-1b-2c-3d-4e".
                sb.Insert(0, string.Format(CultureInfo.InvariantCulture, "{0:x2}", macCopy & 0xFF));
                macCopy >>= 8;
            }
            return sb.ToString();
        }

        #endregion

        #region IO Set Extended Protocol 5.2 Support

        /// <summary>
        /// Some example data.
        /// 
        ///   |SET,23     |i          |i        |i       |i         |   
        ///   |         VERSION       FLAGS   TIMESTAMP     STATUS 
        ///   |1000500    |33422849   |8761019  |0       |5         |
        ///   
        ///   I |GET,47     |i          |i        |i       |i         |i         |i   
        ///   I |         VERSION       FLAGS   TIMESTAMP     STATUS    SELECTED    CONNECTED
        ///   E |1000500    |33422849   |8761019  |0       |5         |21        |21     
        ///   
        ///   
        ///   |0000-2fb9:GET,179    |i      |i  |i  |i          |i            |i            |i            |i                |i                 |ish      |i                   |i                  |i               |i     |i    |ish                  |b    |b    |b    |b    |b    |b    |ish                 |i            |i            |b    |b    |b    |b    |b    |b    |1   |
        ///   |                                     VERSION/FLAGS/TIMESTAMP/STATUS/SELECTED-MODE/CONNECTED-MODE/LOCAL-OUT-MASK/EXPANDER-OUT-MASK/LOCAL-INPUT-BITMAP/EXPANDER-INPUT-BITMAP/PORT/POLL_FLOOR_INTERVAL/POLL_CEILING_INTERVAL/PLC5_MODE/    
        /// E    |                                     33423426  |21     |21     |0  |0          |0            |0            |0            |0                 |0                 |0        |0 00000252           |0                  |0               |0x0006|7   |0x01f6               |0|0|0|0|0|0|78               |0            |0            |0|0|0|0|0|0|
        /// </summary>
        /// <param name="br"></param>
        internal void ReadBinaryIOSet(IspReader br)
        {
            br.ReadInt16();

            //pFLAGS for IO control por .. as of v4.1
            int wIOFlags = br.ReadInt32();//FLAGS
            br.ReadInt32();//TIMESTAMP
            br.ReadInt32();//OnlineStatus

            int iFlags = br.ReadInt32(); // $256 - IO system capability flags.

            // These flag bits select which layout of the IO-set message follows. They must be
            // tested before any further reads.
            var moreInfoInMessage = (wIOFlags & PROCSET_VFLG_TEXTUPD) != 0;
            var protectedOnlineOffline = (wIOFlags & PROCSET_VFLG_UPDATENOLOSEJOB) != 0;
            var lifeLineActive = (wIOFlags & PROCSET_VFLG_LINE9LIFELINE) != 0;

            this.DeEnergizeOutputsWhileOffline = ((iFlags & SolmetorSettings.IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE) == SolmetorSettings.IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE);
            if (moreInfoInMessage)
            {
                //Connected/Selected module - as of v4.1
                mTypeSelected = (SolmetorIOModule)br.ReadInt32();//pSelectedIOModType
                mTypeAttached = (SolmetorIOModule)br.ReadInt32();//pConnectedIOModType
                br.ReadInt32();//pCombinedIOModType
                br.ReadInt32();//pIOSpecialModeDwordWas
                br.ReadInt32();//pIOSpecialModeDword
                br.ReadInt32();//pSerialIOPortOffset;
            }
            else
            {
                // no need to read ReadGetIOExtended() data
                br.ReadInt32(); //Connected Changed-Inputs Bitmap

                // In the legacy layout, only the IO-request bit decides between CIO_1450 and no
                // module.
                mTypeSelected = ((br.ReadInt32() & IS_IFLG_IOREQ) != 0) ? SolmetorIOModule.CIO_1450 : SolmetorIOModule.CIO_None;
                mTypeAttached = mTypeSelected; //if no msg, using legacy io - must equal
            }

            // Any selected module other than the zero value counts as attached expansion IO for
            // the serial ports.
            bool ioExpActive = (int)mTypeSelected != 0;

            // OutputLine2 - AS OF V4.0
            br.ReadInt32();//pLegacyIOOLineOnTime

            //$400 - Standard IO
            //$404 - Expansion IO

            /** Info on IO request unit settings (When this is a IS3000PC, this info is treated differently and need to know the spec) **/
            int[] oMask = new int[3];//Output mask for each unit, oMask[0]:Local IO, oMask[1]:Expansion IO, oMask[2]:(Reserved)
            int[] iMask = new int[3];//Input mask for each unit, iMask[0]:Local IO, iMask[1]:ExpansionIO, iMask[2]:(Reserved)
            if (moreInfoInMessage)
            {
                //pIOModCapOutputMaskStd
                oMask[0] = br.ReadInt32();
                //'pIOModCapOutputMaskExp:
                oMask[1] = br.ReadInt32();
                //pIOModCapOutputMaskEth:Ethernet IO 
                oMask[2] = br.ReadInt32();

                //pIOModCapInputMaskStd
                iMask[0] = br.ReadInt32();
                //pIOModCapInputMaskExp:
                iMask[1] = br.ReadInt32();
                //pIOModCapInputMaskEth:Ethernet IO
                iMask[2] = br.ReadInt32();
            }
            else
            {
                //'pIOModCapOutputMaskStd
                oMask[0] = br.ReadInt32();
                //'pIOModCapOutputMaskExp:
                oMask[1] = br.ReadInt32();

                //pIOModCapInputMaskStd)
                iMask[0] = br.ReadInt32();
                //'pIOModCapInputMaskExp:
                iMask[1] = br.ReadInt32();
            }

            //pEtherNetAddress:Mask 16
            mEthernetIOAddress = br.ReadString(16);
            // A value that is neither a valid IP address nor a valid host name is cleared rather
            // than kept.
            if (!SolmetorNetworkSettings.IsValidHostIPAddress(mEthernetIOAddress) && !SolmetorNetworkSettings.IsValidHostName(mEthernetIOAddress, true))
            {
                mEthernetIOAddress = string.Empty; //Clear invalid Ip Address is not valid.
            }

            // These go through the property setters, so they are clamped to
            // 3..mMaxEthernetIOUpdateRate.
            EthernetIOPollRate = br.ReadUInt16();
            EthernetIOInactivePollRate = br.ReadUInt16();

            // Skips 8 bytes that this method does not use.
            br.BaseStream.Seek(8, System.IO.SeekOrigin.Current);

            mNumModules = br.ReadInt32(); //CChanged as of v4.5

            // The reported module count is trusted only in the extended layout with protected
            // online/offline. Legacy messages use 2, while out-of-range or older extended messages
            // use 3. The blocks of modules past the fourth are skipped below.
            if (!moreInfoInMessage) // not wIOFlags & PROCSET_VFLG_TEXTUPD
            {
                mNumModules = 2; //using legacy 1400 or reserved value
            }
            else if ((mNumModules == 0) || (mNumModules > 255) || !protectedOnlineOffline)
            {
                mNumModules = 3; //3 or 4
            }

            mMaxStdIoLines = br.ReadInt32();
            mMaxExpansionIoLines = br.ReadInt32();

            // Supported dual mode version: AS OF V4.5

            if ((mMaxStdIoLines < MAX_IOSET_LINES_V46) || !protectedOnlineOffline)
            {
                mMaxStdIoLines = MAX_IOSET_LINES_V46;
                mMaxExpansionIoLines = MAX_IOSET_LINES_V46;
            }

            // every line parameter occupies message data, so the line counts cannot exceed what is left
            long remainingLength = br.BaseStream.Length - br.BaseStream.Position;
            // This bounds the line loops by the remaining length before any per-line reads, so a
            // corrupt count fails early instead of reading past the data.
            if ((mMaxStdIoLines > remainingLength) || (mMaxExpansionIoLines > remainingLength))
            {
                throw new System.IO.InvalidDataException();
            }

            for (var n = 0; n < mMaxStdIoLines; n++)
            {
                mLocalIOSettings.ReadBinaryParam(br, n);
            }

            for (var n = 0; n < mMaxExpansionIoLines; n++)
            {
                mExpansionIOSettings.ReadBinaryParam(br, n);
            }

            if (mNumModules >= 3)
            {
                for (var n = 0; n < mMaxExpansionIoLines; n++)
                {
                    mUniversalIOSettings.ReadBinaryParam(br, n);
                }
            }

            if (mNumModules >= 4)
            {
                for (var n = 0; n < mMaxExpansionIoLines; n++)
                {
                    //$B74 is still used as of this expectation
                    mEthernetIOSettings.ReadBinaryParam(br, n);
                }
            }
            else
            {
                // must null these out and $B74 is not added on. Ethernet IO is not available.
                mEthernetIOAddress = "";
                // With fewer than 4 modules there is no Ethernet IO data. These fields are written
                // directly, which bypasses the clamping setters.
                mEthernetIOPollRate = 20;
                mEthernetIOInactivePollRate = 20;
            }

            // If future modules have been added, then skip them.
            if (mNumModules > 4)
            {
                for (var n = 4; n < mNumModules; n++)
                {
                    br.BaseStream.Seek(15 * 4, System.IO.SeekOrigin.Current); // 15 IOMod_Param_t
                }
            }

            // With 4 or more modules, a second mask table replaces the masks read earlier. It has
            // one output mask and one input mask per module.
            if (mNumModules >= 4)
            {
                // Over write the configuration data with the updated values.

                oMask = new int[mNumModules];
                iMask = new int[mNumModules];

                // #define REQEXPROT_MAX_IOMODULES 4
                for (var n = 0; n < mNumModules; n++)
                {
                    oMask[n] = br.ReadInt32();
                }

                for (var n = 0; n < mNumModules; n++)
                {
                    iMask[n] = br.ReadInt32();
                }

            }
            // Continue with legacy 2 module support.

            // stdioSettings.InputMask/OutputMask are already initialized.
            mLocalIOSettings.InputMask = iMask[0];
            mLocalIOSettings.OutputMask = oMask[0];

            mExpansionIOSettings.InputMask = iMask[1];
            mExpansionIOSettings.OutputMask = oMask[1];

            if (mNumModules >= 3)
            {
                mUniversalIOSettings.InputMask = iMask[2];
                mUniversalIOSettings.OutputMask = oMask[2];
            }

            if (mNumModules >= 4)
            {
                mEthernetIOSettings.InputMask = iMask[3];
                mEthernetIOSettings.OutputMask = oMask[3];
            }

            mSerialSettings[0].ExpansionIOAttached = ioExpActive;
            mSerialSettings[1].ExpansionIOAttached = ioExpActive;

            mLocalIOSettings.Initialize(this);
            mExpansionIOSettings.Initialize(this);
            mUniversalIOSettings.Initialize(this);
            mEthernetIOSettings.Initialize(this);



            // Supported IO Modules support
            if (lifeLineActive)
            {
                int supportedIOModuleCount = br.ReadInt32();//_MOD_CAPABIL_IOL_LIFE_LINE9

                // Each supported-module entry is one byte, so the count cannot exceed the
                // remaining length.
                if (supportedIOModuleCount > br.BaseStream.Length - br.BaseStream.Position)
                {
                    throw new System.IO.InvalidDataException();
                }

                List<SolmetorIOModule> outputList = new List<SolmetorIOModule>();
                for (int i = 0; i < supportedIOModuleCount; i++)
                {
                    byte value = br.ReadByte();
                    // 0xFF entries are skipped and never added as modules.
                    if (value != 0xff)
                    {
                        outputList.Add((SolmetorIOModule)(int)value);
                    }
                }
                mSupportedIOModules = outputList.ToArray();

                // This is the size of the per-line flag block. It holds one int per standard line
                // plus one int per expansion line for every module after the first. For example,
                // 12 + 12 * 3 = 48 ints is 192 bytes. The selection-mode int that comes before the
                // block is not counted.
                long parameterSize = ((long)mMaxStdIoLines + (long)mMaxExpansionIoLines * (mNumModules - 1)) * 4;

                if (br.BaseStream.Position + parameterSize <= br.BaseStream.Length)
                {
                    int[] locals = new int[mMaxStdIoLines];
                    // This makes mNumModules - 1 arrays. The SetIOFlags calls below index entries
                    // 1 and 2 only when the module count provides them.
                    int[][] expansions = new int[mNumModules - 1][];

                    int selectionMode = br.ReadInt32();

                    // std-io locals
                    for (var n = 0; n < mMaxStdIoLines; n++)
                    {
                        locals[n] = br.ReadInt32(); // home order//$B60
                    }

                    // expansion io, std, eth
                    for (var n = 0; n < mNumModules - 1; n++)
                    {
                        expansions[n] = new int[mMaxExpansionIoLines];

                        for (var l = 0; l < mMaxExpansionIoLines; l++)
                        {
                            expansions[n][l] = br.ReadInt32(); // home order.//$B64 $B68
                        }
                    }

                    mLocalIOSettings.SetIOFlags(locals, selectionMode, this);
                    mExpansionIOSettings.SetIOFlags(expansions[0], selectionMode, this);
                    if (mNumModules >= 3)
                    {
                        mUniversalIOSettings.SetIOFlags(expansions[1], selectionMode, this);
                    }
                    if (mNumModules >= 4)
                    {
                        mEthernetIOSettings.SetIOFlags(expansions[2], selectionMode, this);
                    }

                }
            }
            else
            {
                BuildLegacySupportedModuleList();
            }

            // This goes through the setter so that the chosen module's settings and the maximum
            // Ethernet IO rate are refreshed from the selection just read.
            ActiveIOModule = mTypeSelected;
        }

        void BuildLegacySupportedModuleList()
        {
            //no explicit version numbers. generate list from IO capabilities.
            List<SolmetorIOModule> li = new List<SolmetorIOModule>();
            // Legacy firmware lists no modules, so the list is inferred from capability flags and
            // from which line sets are non-empty.
            if (DiscreteIOSupported)
            {
                li.Add(SolmetorIOModule.CIO_Standard);
            }
            if (UniversalIOSupported)
            {
                if (UniversalIOSettings.Inputs.Count > 0 ||
                    UniversalIOSettings.Outputs.Count > 0)
                {
                    li.Add(SolmetorIOModule.CIO_1400);
                }
            }
            if (ExpansionIOSupported)
            {
                if (ExpansionIOSettings.Inputs.Count > 0 ||
                    ExpansionIOSettings.Outputs.Count > 0)
                {
                    li.Add(SolmetorIOModule.CIO_1450);
                    li.Add(SolmetorIOModule.CIO_1460);
                }
            }
            if (EthernetIOSupported)
            {
                if (EthernetIOSettings.Inputs.Count > 0 ||
                    EthernetIOSettings.Outputs.Count > 0)
                {
                    li.Add(SolmetorIOModule.WAGO_750_341);
                    if (mHostVersion.CompareTo(4, 2, 0) >= 0)
                    {
                        li.Add(SolmetorIOModule.CIO_Micro);
                    }
                }
            }
            mSupportedIOModules = li.ToArray();
        }

        private static readonly List<string> supportedLanguages =
            new List<string> { "en", "de", "fr", "it", "ja", "zh-CHS", "pt", "es", "ko" };

        public static IEnumerable<string> GetSupportedLanguages()
        {
            return supportedLanguages;
        }


        internal static bool IsAT70(string modelNumber)
        {
            var modelStr = (modelNumber ?? "").ToLower();
            return modelStr.StartsWith("adv100") || modelStr.StartsWith("advantage") || modelStr.StartsWith("ae");
        }

        internal static bool IsRogueSeriesModel(string modelNumber)
        {
            return modelNumber.StartsWith("7") ||
                    modelNumber.StartsWith("PC-7") ||
                    modelNumber.Contains("ez7") ||
                    modelNumber.StartsWith("DRAVEVIO");
        }

        internal static SolmetorHostSubtype ParseSystemSubtype(string model)
        {
            var _subtype = SolmetorHostSubtype.InSightGeneric;
            // The model is lowercased and trimmed before matching, and null is treated as empty.
            // Order matters: "500" must be tested before the broader "5" prefix.
            var tempStr = (model ?? string.Empty).ToLower().Trim();
            if (tempStr.Equals("ism1000lr"))
            {
                _subtype = SolmetorHostSubtype.InSightMicro1000LR;
            }
            else if (tempStr.StartsWith("7"))
            {
                _subtype = SolmetorHostSubtype.InSight7000Series;
            }
            else if (tempStr.StartsWith("is_ez7"))
            {
                _subtype = SolmetorHostSubtype.InSight7000EZSeries;
            }
            else if (tempStr.StartsWith("ms"))
            {
                _subtype = SolmetorHostSubtype.InSightMotoSightSeries;
            }
            else if (tempStr.StartsWith(SolmetorNetworkSettings.InSightMicroSeriesPrefix))
            {
                _subtype = SolmetorHostSubtype.InSightMicroSeries;
            }
            else if (tempStr.StartsWith(SolmetorNetworkSettings.InSightEZSeriesPrefix))
            {
                _subtype = SolmetorHostSubtype.InSightEZSeries;
            }
            else if (tempStr.StartsWith(SolmetorNetworkSettings.InSightAdvantageSeriesPrefix))
            {
                _subtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (IsAT70(tempStr))
            {
                _subtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (tempStr.Equals("500"))
            {
                _subtype = SolmetorHostSubtype.InSight500Series;
            }
            else if (tempStr.StartsWith("5"))
            {
                _subtype = SolmetorHostSubtype.InSight5000Series;
            }
            else if (tempStr.StartsWith("34"))
            {
                _subtype = SolmetorHostSubtype.InSight3400;
            }
            else if (tempStr.StartsWith("17"))
            {
                _subtype = SolmetorHostSubtype.InSight1700SeriesWaferReader;
            }
            else if (tempStr.StartsWith("pc"))
            {
                _subtype = SolmetorHostSubtype.InSightEmulatorPcHost;
            }
            else if (tempStr.StartsWith("vv"))
            {
                _subtype = SolmetorHostSubtype.VisionViewGeneric;
            }
            else if (tempStr.StartsWith("dravevio"))
            {
                _subtype = SolmetorHostSubtype.InSightDRAVEVIOSeries;
            }
            return _subtype;
        }

        #endregion
    }
}
