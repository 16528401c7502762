using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>Our discrete IO settings class</summary>
    [Serializable]
    internal sealed class SolmetorSettings
    {
        /// <summary>Minimum pollrate for Ethernet IO</summary>
        private const int mMinEthernetIOUpdateRate = 3;

        /// <summary>
        /// These flags must match host definitions
        /// </summary>
        [Flags]
        private enum PROC_SET_VERSION_FLAGS
        {
            PROCSET_VFLG_NODIO = 0x0002,				// no discrete IO
            PROCSET_VFLG_TEXTUPD = 0x0100,			// new TEXT updates -- bit added in 2.5
            PROCSET_VFLG_UPDATENOLOSEJOB = 0x0200,	// new IOSET updates -- bit added in 3.10
            PROCSET_VFLG_LINE9LIFELINE = 0x0400,	// new 'life line' on line 9 of discrete IO -- added in 3.10
            PROCSET_VFLG_PCPROC = 0x0800,			// the running procset is for the PC emulator
            PROCSET_VFLG_HWPROC = 0x1000,			// the running procset is for real hardware
            PROCSET_VFLG_HWSTROBE = 0x2000,		// this system supports hardware strobe
            PROCSET_VFLG_IOEXPMOD = 0x20000,		// use the IO expansion module registers
            PROCSET_VFLG_ETHERNET_IO = 0x40000,	// system supports Ethernet I/O (added in 3.30)
            PROCSET_VFLG_SER0 = 0x100000,				// this is a valid serial port
            PROCSET_VFLG_SER1 = 0x200000,				// this is a valid serial port
            PROCSET_VFLG_DIN = 0x400000,				// this is a valid input
            PROCSET_VFLG_DOUT = 0x800000,				// this is a valid output
			PROCSET_VFLG_SNTP = 0x1000000,			// SNTP server is supported (added in 3.40)
        }

        private const int MAX_IOSET_LINES_V46 = 12;
        internal const int IS_IFLG_IOREQ = 1;
        internal const int IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE = 2;

        private String mStartupJob;
        private Boolean mStartupOnline;
        private readonly int[] mTimer;
        private int mJobTimeout;

        private SolmetorHostVersion mHostVersion;
        private readonly int[] mVersionMonitor;
        private readonly int[] mSerialNumber;
        private readonly int[] mMacAddress;
        private long mMacAddressLong;
        private readonly int[] mSecurity;
        private Int16 mVersionBuild;
        private Byte mBuildMonth;
        private Byte mBuildDay;
        private Int16 mBuildYear;
        private Byte mBuildHour;
        private Byte mBuildMinute;
        private Int32 mSystemTypeIsp;
        private Byte mShowFlyover;
        private Int32 mVersionFlags;
        private Byte[] mReserved;

        private SolmetorHostSubtype mSystemSubtype;   // derived from ModelNumber
        private String mFirmwareUpgradeFilename;
        private int mFirmwareUpgradeReconnectDelay;

        private float mLiveAcquisitionMaxImageRate;
        private SolmetorImageResolution mOnlineImageResolution;

        private float mOnlineAcquisitionMaxImageRate;

        private SolmetorImageResolution mLiveAcquisitionResolution = SolmetorImageResolution.Half;

        private readonly SolmetorSerialSettings[] mSerialSettings;

        private SolmetorLocalIOSettings mLocalIOSettings;
        private readonly SolmetorExpansionIOSettings mExpansionIOSettings;
        private readonly SolmetorUniversalIOSettings mUniversalIOSettings;
        private readonly SolmetorExpansionIOSettings mEthernetIOSettings;
        private int mMaxEthernetIOUpdateRate = 1000;

        private SolmetorIOModule[] mSupportedIOModules;
        private int mNumModules;
        private readonly SolmetorNetworkSettings mNetworkSettings;

        private readonly SolmetorSntpSettings mSntpSettings;

        private int mRamDiskSize;
        private Boolean mDeEnergizeOutputsWhileOffline = false;

        private String mEthernetIOAddress;
        private int mEthernetIOPollRate;
        private int mEthernetIOInactivePollRate;

        private int mMaxStdIoLines;
        private int mMaxExpansionIoLines;

        private SolmetorColorBitDepth mOnlineImagesBitDepth;
        private SolmetorColorBitDepth mLiveImagesBitDepth;

        private SolmetorIOModule mTypeSelected = SolmetorIOModule.CIO_None;
        private SolmetorIOModule mTypeAttached = SolmetorIOModule.CIO_None;
        private String mModelNumber = string.Empty;
        private SolmetorHostType mSystemType = SolmetorHostType.Unknown;

        internal object ReadBinaryLock = new object();

        /// <summary>Creates a new instance of the SolmetorSettings class.</summary>
        internal SolmetorSettings()
        {
            mTimer = new Int32[2];
            mVersionMonitor = new Int32[20];
            mSerialNumber = new Int32[10];
            mMacAddress = new Int32[6];
            mSecurity = new Int32[16];
            mReserved = new Byte[84];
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

        /// <summary>Constructor for internal use only.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(String startupJob, Boolean online)
        {
            mStartupJob = startupJob;
            mStartupOnline = online;
        }

        /// <summary>Constructor for internal use only.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(String modelNumber)
        {
            mVersionFlags |= (int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_IOEXPMOD;
            mVersionFlags |= (int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_DIN | (int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_DOUT;
            mModelNumber = modelNumber;

            if (mModelNumber.ToUpper().StartsWith("PC"))
                mSystemType = SolmetorHostType.InSightEmulator;
            else
                mSystemType = SolmetorHostType.InSightSensor;

            mSystemSubtype = ParseSystemSubtype(mModelNumber);

            mLocalIOSettings = new SolmetorLocalIOSettings();
            mLocalIOSettings.InputMask = (mModelNumber == "3000") ? 0x3FF : 0xFF;
            mExpansionIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.CIO_1450);
            mUniversalIOSettings = new SolmetorUniversalIOSettings();
            mEthernetIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.WAGO_750_341);

            mSupportedIOModules = new SolmetorIOModule[]
            {
                SolmetorIOModule.CIO_Standard,
                SolmetorIOModule.CIO_1400,
                SolmetorIOModule.CIO_1450,
                SolmetorIOModule.CIO_1460,
            };

            mLocalIOSettings.Initialize(this);
            mExpansionIOSettings.Initialize(this);
            mUniversalIOSettings.Initialize(this);
            mEthernetIOSettings.Initialize(this);
        }

        /// <summary>Constructor for internal use only.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(SolmetorHostVersion version)
        {
            mHostVersion = version;
        }

        /// <summary>Constructor for internal use only.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSettings(SolmetorHostVersion version, String modelNumber)
            : this(modelNumber)
        {
            mHostVersion = version;
        }

        /// <summary>
        /// If the user has selected an IO Module, ActiveIOModule will return the selected module.
        /// Otherwise, it will return the type of module detected. The setter allows user to change which IO Module is
        /// active (CIO_Micro, CIO_Micro_CC, CIO_Standard, CIO_Expansion, CIO_1400, CIO_1450, CIO_1460, or WAGO_750_341) </summary>
        /// <see cref="ConnectedIOModule"/>
        public SolmetorIOModule ActiveIOModule
        {
            get
            {
                return mTypeSelected;
            }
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

        /// <summary>Accessor for the collection of discrete input/output ports for the currently
        /// active IOModule. </summary>
        /// <see cref="ActiveIOModule"/>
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

        /// <summary>Gets the type of the IO module attached to the sensor.</summary>
        public SolmetorIOModule ConnectedIOModule { get { return mTypeAttached; } }

        /// <summary>Gets or sets the size of the sensor's memory disk in megabytes.</summary>
        public int RamDiskSize
        {
            get { return mRamDiskSize; }
            set { mRamDiskSize = value; }
        }

        /// <summary>Gets or sets the job that loads when the sensor powers up.</summary>
        public String StartupJob
        {
            get { return mStartupJob; }
            set { mStartupJob = value; }
        }

        /// <summary>Gets or sets a value that determines whether the sensor goes "ONLINE" when it starts.</summary>
        public bool StartupOnline
        {
            get { return mStartupOnline; }
            set { mStartupOnline = value; }
        }

        /// <summary>Gets the serial port 0 settings.</summary>
        public SolmetorSerialSettings SerialPort0Settings
        {
            get { return mSerialSettings[0]; }
        }

        /// <summary>Gets the serial port 1 settings.</summary>
        public SolmetorSerialSettings SerialPort1Settings
        {
            get { return mSerialSettings[1]; }
        }

        /// <summary>Determines if the connected In-Sight sensor supports the Universal IO Module.</summary>
        public bool UniversalIOSupported
        {
            get
            {
                Boolean universalIOSupported = false;

                if (ExpansionIOSupported)
                    if (Version != null)
                        universalIOSupported = Version.CompareTo(new SolmetorHostVersion(3, 40, 1, 1, 400)) >= 0;

                return universalIOSupported;
            }
        }

        /// <summary>Gets or sets the option to de-energize outputs while offline.</summary>
        public Boolean DeEnergizeOutputsWhileOffline
        {
            get { return mDeEnergizeOutputsWhileOffline; }
            set { mDeEnergizeOutputsWhileOffline = value; }
        }

        /// <summary>Determines if the connected In-Sight sensor supports option to de-energize outputs while offline.</summary>
        public bool DeEnergizeOutputsWhileOfflineSupported
        {
            get
            {
                Boolean deEnergizeOutputsWhileOfflineSupported = false;
                if (Version != null)
                    deEnergizeOutputsWhileOfflineSupported = Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 225)) >= 0;
                return deEnergizeOutputsWhileOfflineSupported;
            }
        }

        /// <summary>Gets the Ethernet I/O module's IP address.</summary>
        public string EthernetIOAddress
        {
            get { return mEthernetIOAddress; }
        }

        /// <summary>Gets or sets the Ethernet I/O module's poll rate.</summary>
        public int EthernetIOPollRate
        {
            get { return mEthernetIOPollRate; }
            set
            {
                if (value < mMinEthernetIOUpdateRate)
                    value = mMinEthernetIOUpdateRate;
                if (value > mMaxEthernetIOUpdateRate)
                    value = mMaxEthernetIOUpdateRate;

                mEthernetIOPollRate = value;
            }
        }

        /// <summary>Gets the Ethernet I/O module's maximum update rate.</summary>
        public int MaxEthernetIOUpdateRate
        {
            get
            {
                return mMaxEthernetIOUpdateRate;
            }
        }

        /// <summary>Gets or sets the Ethernet I/O module's inactive poll rate.</summary>
        public int EthernetIOInactivePollRate
        {
            get { return mEthernetIOInactivePollRate; }
            set
            {
                if (value < mMinEthernetIOUpdateRate)
                    value = mMinEthernetIOUpdateRate;
                if (value > mMaxEthernetIOUpdateRate)
                    value = mMaxEthernetIOUpdateRate;

                mEthernetIOInactivePollRate = value;
            }
        }

        /// <summary>Determines whether or not the protected user can switch between online and offline</summary>
        /// <returns>true if the protected user can switch In-Sight sensor between online and offline</returns>
        public bool ProtectedUserOnlineOfflineSupported
        {
            get
            {
                return (Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 224)) >= 0);
            }
        }


        /// <summary>Gets the local IO settings.</summary>
        public SolmetorLocalIOSettings LocalIOSettings
        {
            get { return mLocalIOSettings; }
        }

        /// <summary>Gets the expansion IO settings.</summary>
        public SolmetorExpansionIOSettings ExpansionIOSettings
        {
            get { return mExpansionIOSettings; }
        }

        /// <summary>Gets the universal expansion IO settings.</summary>
        public SolmetorUniversalIOSettings UniversalIOSettings
        {
            get { return mUniversalIOSettings; }
        }

        /// <summary>Gets Ethernet IO settings.</summary>
        public SolmetorExpansionIOSettings EthernetIOSettings
        {
            get { return mEthernetIOSettings; }
        }

        /// <summary>Gets the network settings.</summary>
        public SolmetorNetworkSettings NetworkSettings
        {
            get { return mNetworkSettings; }
        }

        /// <summary>Gets the sntp settings.</summary>
        public SolmetorSntpSettings SntpSettings
        {
            get { return mSntpSettings; }
        }

        /// <summary>Determines whether or not the SNTP server is supported.</summary>
        /// <returns>true if the SNTP server is supported</returns>
        public bool SntpSupported
        {
            get { return (((PROC_SET_VERSION_FLAGS)mVersionFlags & PROC_SET_VERSION_FLAGS.PROCSET_VFLG_SNTP) != 0); }
        }

        /// <summary>Determines if the connected In-Sight sensor supports discrete IO lines</summary>
        public bool DiscreteIOSupported
        {
            get
            {
                return (ExpansionIOSupported || EthernetIOSupported
                    || (SystemType != SolmetorHostType.InSightEmulator));
            }
        }

        /// <summary>Determines whether or not the Comm. object can send expansion IO module messages to the connected In-Sight sensor.</summary>
        /// <returns>true if the recent In-Sight sensor can send IO expansion module messages</returns>
        public bool ExpansionIOMessagingSupported
        {
            get { return ((PROC_SET_VERSION_FLAGS)mVersionFlags & PROC_SET_VERSION_FLAGS.PROCSET_VFLG_IOEXPMOD) != 0; }
        }

        /// <summary>Determines whether or not the  Comm. object can send Ethernet IO module messages to the connected In-Sight sensor.</summary>
        /// <returns>true if the The  Comm. object can send Ethernet IO module messages to the connected In-Sight sensor</returns>
        public bool EthernetIOSupported
        {
            get { return ((PROC_SET_VERSION_FLAGS)mVersionFlags & PROC_SET_VERSION_FLAGS.PROCSET_VFLG_ETHERNET_IO) != 0; }
        }

        /// <summary>Determines if the active IO module supports the serial port 1</summary>
        public bool SerialSupportOnIO_1
        {
            get
            {
                return (this.IsInSight7000Series || this.IsYaskawaSeries) &&
                    !(Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) < 0);
            }
        }

        /// <summary>Determines if the active IO module supports the serial port.
        /// Used to determine if the Connection to MFC button on Light Source Settings pane is enabled or not.</summary>
        public bool SerialSupportOnIO
        {
            get
            {
                return (IsInSight7000Series || IsYaskawaSeries) &&
                    !(Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) < 0);
            }
        }

        /// <summary>Determines if the active IO module supports encoder on IO2 and 3 lines</summary>
        public bool EncoderSupportOnIO_2and3
        {
            get { return false; }
        }

        /// <summary>Determines if the active IO module supports encoder on IO1, 2and 3 lines</summary>
        public bool EncoderOutputSupport
        {
            get
            {
                return EncoderSupportOnIO_2and3;
            }
        }

        /// <summary>When an IO module is specified, this property confirms if the IO module is
        /// configured with any encoder I/O settings.</summary>
        public bool EncoderOutputConfigured
        {
            get
            {
                if (EncoderOutputSupport)
                {
                    return (Array.Exists(ActiveIOModuleLines.Outputs.Items, o => o.Type == SolmetorOutputType.Encoder) ||
                              Array.Exists(ActiveIOModuleLines.Inputs.Items, i => i.Type == SolmetorInputType.Encoder));
                }

                return false;
            }
        }

        /// <summary>Gets the valid IO modules that can be attached to the sensor.</summary>
        /// <returns>An array of IO modules.</returns>
        public SolmetorIOModule[] GetSupportedIOModules()
        {
            return mSupportedIOModules;
        }

        /// <summary>Determines if the connected In-Sight sensor supports the IO Expansion Module</summary>
        public bool ExpansionIOSupported
        {
            get
            {
                return ((PROC_SET_VERSION_FLAGS)mVersionFlags & PROC_SET_VERSION_FLAGS.PROCSET_VFLG_IOEXPMOD) != 0 &&
                    ((PROC_SET_VERSION_FLAGS)mVersionFlags & (PROC_SET_VERSION_FLAGS.PROCSET_VFLG_DIN | PROC_SET_VERSION_FLAGS.PROCSET_VFLG_DOUT)) != 0 &&
                    (ExpansionIOSettings.InputMask != 0 || ExpansionIOSettings.OutputMask != 0);
            }
        }

        /// <summary>Determines if the connected In-Sight sensor supports hardware strobes for Discrete I/O control</summary>
        public bool HardwareStrobeSupported
        {
            get { return ((PROC_SET_VERSION_FLAGS)mVersionFlags & PROC_SET_VERSION_FLAGS.PROCSET_VFLG_HWSTROBE) != 0; }
        }

        /// <summary>Determines if the connected In-Sight sensor supports the specified serial port</summary>
        /// <param name="port">serial port number</param>
        /// <returns>true if the specified port is supported</returns>
        public bool SerialPortSupported(int port)
        {
            Boolean serialPortSupported = false;

            if (port == 0)
                serialPortSupported = ((PROC_SET_VERSION_FLAGS)mVersionFlags &
                                       PROC_SET_VERSION_FLAGS.PROCSET_VFLG_SER0) != 0;
            else if (port == 1)
                serialPortSupported = ((PROC_SET_VERSION_FLAGS)mVersionFlags &
                                       PROC_SET_VERSION_FLAGS.PROCSET_VFLG_SER1) != 0;

            return serialPortSupported;
        }

        /// <summary>Determines if 1200 and/or 2400 baud rates are supported based on expansion IO and the sensor model.</summary>
        /// <param name="expansionIOAttached">true if the expansion IO module is physically connected to the sensor</param>
        /// <param name="allow1200">indicates that the 1200 baud rate is supported</param>
        /// <param name="allow2400">indicates that the 2400 baud rate is supported</param>
        public void GetSlowBaudRateSupportedFlags(Boolean expansionIOAttached, out Boolean allow1200, out Boolean allow2400)
        {
            if ((ModelNumber.StartsWith("5") || ModelNumber.StartsWith("34")) && (expansionIOAttached == false))
            {
                allow1200 = false;
                allow2400 = false;
            }
            else if (ModelNumber.StartsWith("ism") || ModelNumber.StartsWith("ez") || IsInSight7000Series || IsYaskawaSeries || IsAT70(ModelNumber))
            {
                allow1200 = false;
                allow2400 = false;
            }
            else if (ActiveIOModule == SolmetorIOModule.CIO_Micro || ActiveIOModule == SolmetorIOModule.CIO_Micro_CC)
            {
                allow1200 = false;
                allow2400 = false;
            }
            else if (ActiveIOModule == SolmetorIOModule.CIO_1400)
            {
                allow1200 = false;
                allow2400 = true;
            }
            else
            {
                allow1200 = true;
                allow2400 = true;
            }
        }

        /// <summary>Determines if the licensing section is supported.</summary>
        /// <returns>true if licensing is supported</returns>
        public Boolean LicensingSupported
        {
            get
            {
                return Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 0, 242)) >= 0;
            }
        }

        /// <summary>Determines if the Ram Disk feature is supported.</summary>
        /// <returns>true if Ram Disk feature is supported</returns>
        public bool RamDiskSupported
        {
            get
            {
                return Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 137)) >= 0;
            }
        }

        /// <summary>Determines if the sensor supports EIP packet timeout action.</summary>
        /// <remarks>
        /// This feature is dropped in v3.3.
        /// </remarks>
        public Boolean EipWatchdogTimeoutActionSupported
        {
            get { return (Version.CompareTo(new SolmetorHostVersion(3, 10, 0, 1, 0)) >= 0) && (Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 0)) < 0); }
        }

        /// <summary>Determines if communication protocol support is available for this sensor.</summary>
        /// <remarks>
        /// Support was first available in v3.4
        /// </remarks>
        public Boolean ProtocolServiceSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 161)) >= 0; }
        }

        /// <summary>Determines if Telnet port support is available for this sensor.</summary>
        /// <remarks>
        /// Support was first available in v3.3
        /// </remarks>
        public Boolean TelnetPortSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 171)) >= 0; }
        }

        /// <summary>Determines if import/export is available for this sensor</summary>
        public Boolean ImportExportSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0; }
        }

        /// <summary>Determines if the running version of the Ethernet IO supports the IP address configuration.</summary>
        public Boolean EthernetIOAddressSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 1, 290)) >= 0; }
        }

        /// <summary>Determines if Audit Message support is available for this sensor</summary>
        public Boolean AuditMessagesSupported
        {
            get { return (Version.CompareTo(new SolmetorHostVersion(4, 3, 4, 1, 0)) >= 0 && Version.CompareTo(4, 3, 5) != 0); }
        }

        /// <summary>Determines if Modbus message support is available for this connected sensor.</summary>
        public Boolean ModbusSettingsSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) >= 0; }
        }

        /// <summary>Determines if Discrete trigger delay is available for this sensor</summary>
        public Boolean DiscreteTriggerDelayTimeSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 4, 0, 1, 0)) >= 0; }
        }

        /// <summary>Determines if PTP time synch messages available for this sensor</summary>
        public bool PTPTimeSynchSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4,5,0,0,0)) >= 0; }
        }

        /// <summary>Determines if MC protocol scanner message support is available for this sensor</summary>
        public bool MCProtocolScannerSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4,5,0,0,0)) >= 0; }
        }

        /// <summary>Determines if the Profinet settings are supported</summary>
        public bool ProfinetSettingsSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4,5,0,0,0)) >= 0; }
        }

        /// <summary> Determines if online job saving is supported. Online job saving was introduced in version 4.7.0 .</summary>
        public Boolean OnlineJobSaveSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) >= 0; }
        }

        /// <summary>Determines if force network link mode configuration is supported by the firmware.</summary>
        public Boolean ForceNetworkLinkModeSupported
        {
            get { return Version.CompareTo(new SolmetorHostVersion(4, 9, 1, 0, 0)) >= 0; }
        }

        private Boolean IsInSight7000Series
        {
            get
            {
                var series7000 = (SystemSubtype == SolmetorHostSubtype.InSight7000Series ||
                                  SystemSubtype == SolmetorHostSubtype.InSightDRAVEVIOSeries ||
                                  SystemSubtype == SolmetorHostSubtype.InSight7000EZSeries);

                if (!series7000)
                    series7000 = IsRogueSeriesModel(mModelNumber);

                return series7000;
            }
        }

        private Boolean IsYaskawaSeries
        {
            get
            {
                var yaskawa = SystemSubtype == SolmetorHostSubtype.InSightMotoSightSeries;

                if (!yaskawa)
                    yaskawa = (mModelNumber.StartsWith("MS") || mModelNumber.StartsWith("PC-MS"));

                return yaskawa;
            }
        }

        /// <summary>Determines if there is support for SL-150-LED and LNP-XXX-XX light source models for this sensor</summary>
        public Boolean ExternalLightSettingsSupported
        {
            get
            {
                return ((IsInSight7000Series || IsYaskawaSeries) &&
                        !(Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) < 0));
            }
        }

        /// <summary>Determines if there is support for PowerLink IO for this sensor</summary>
        public Boolean PowerlinkSettingsSupported
        {
            get
            {
                return ((IsInSight7000Series || IsYaskawaSeries) &&
                    !(Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) < 0));
            }
        }

        /// <summary>Determines if resource messages support is available for this sensor</summary>
        public bool ResourceMessagesSupported
        {
            get
            {
                return (Version.CompareTo(4, 9, 0) >= 0);
            }
        }

        /// <summary>
        /// Gets the CviImageResolution value for the specified mode.
        /// </summary>
        public SolmetorImageResolution LiveAcquisitionResolution
        {
            get
            {
                return mLiveAcquisitionResolution;
            }
        }

        /// <summary>Gets the The max image rate allowed in live mode (without FrameGrabberViewer).</summary>
        public float LiveAcquisitionMaxImageRate
        {
            get { return mLiveAcquisitionMaxImageRate; }
        }

        /// <summary>Determines if the OnlineImageResolution setting is supported by checking the version</summary>
        public Boolean OnlineImageResolutionSupported
        {
            get
            {
                return (Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) >= 0);
            }
        }

        /// <summary>
        /// Gets the CviImageResolution value for the specified mode.
        /// </summary>
        public SolmetorImageResolution OnlineImageResolution
        {
            get
            {
                return mOnlineImageResolution;
            }
        }

        /// <summary>
        /// Gets the maximum online acquisition image rate for the given circumstances.
        /// </summary>
        public float OnlineAcquisitionMaxImageRate
        {
            get
            {
                return mOnlineAcquisitionMaxImageRate;
            }
        }

        /// <summary>Determines if the OnlineAcquisitionMaxImageRate setting is supported by checking the version</summary>
        public Boolean OnlineAcquisitionMaxImageRateSupported
        {
            get
            {
                return (Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 0)) >= 0);
            }
        }

        /// <summary>
        /// Gets the color bit depth of online images.
        /// </summary>
        public SolmetorColorBitDepth OnlineImagesBitDepth
        {
            get
            {
                return mOnlineImagesBitDepth;
            }
        }

        /// <summary>
        /// Gets the color bit depth of live images.
        /// </summary>
        public SolmetorColorBitDepth LiveImagesBitDepth
        {
            get
            {
                return mLiveImagesBitDepth;
            }
        }

        /// <summary>Determines if the RecordModeOnSensor property is supported by this sensor</summary>
        public bool RecordModeOnSensorSupported
        {
            get
            {
                return Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0;
            }
        }

        /// <summary>
        /// Determines if AdminPasswordReset is supported.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public Boolean AdminPasswordResetSupported
        {
            get
            {
                return Version.CompareTo(new SolmetorHostVersion(4, 8, 0, 1, 110)) >= 0;
            }
        }

        /// <summary>
        /// Determines if improved encryption is supported.
        /// </summary>
        public static Boolean IsImprovedEncryptionSupported(SolmetorHostVersion v)
        {
            return v.CompareTo(new SolmetorHostVersion(4, 8, 0, 1, 120)) >= 0;
        }
        /// <summary>
        /// Determines if any feature in this family is supported
        /// </summary>
        /// <returns>one or more feature families, described as SolmetorInSightFeature flagged with Flag</returns>
        /// <remarks>Not all features have been defined yet as we have not started this new license pattern for all features</remarks>
        public SolmetorInSightFeatureFamily GetFeatureFamily()
        {
            var f0 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily0);
            var f1 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily1);
            var f2 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily2);
            var f3 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily3);
            var f4 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily4);
            return (SolmetorInSightFeatureFamily)(f4 << 4 | f3 << 3 | f2 << 2 | f1 << 1 | f0);
        }
        #region Internal Properties
        ///<summary>Gets the version of the connected InSight sensor.</summary>
        /// <remarks>Used by the MS.NET code. Not supported in the core product.</remarks>
        internal SolmetorHostVersion Version
        {
            get { return mHostVersion; }
        }

        ///<summary>Gets the model number of the connected InSight sensor.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public String ModelNumber
        {
            get { return mModelNumber; }
        }

        ///<summary>Gets the type of the connected InSight sensor.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public SolmetorHostType SystemType
        {
            get { return mSystemType; }
        }

        ///<summary>Gets the subtype of the connected InSight sensor.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public SolmetorHostSubtype SystemSubtype
        {
            get { return mSystemSubtype; }
        }

        /// <summary>Get the build date/time</summary>
        /// <remarks>Unused. Available as internal for diagnostic purposes</remarks>
        internal DateTime BuildDateTime
        {
            get
            {
                return new DateTime(mBuildYear, mBuildMonth, mBuildDay, mBuildHour, mBuildMinute, 0);
            }
        }

        /// <summary>Gets the MAC Address.</summary>
        internal String MacAddress
        {
            get { return MacAddressToString((ulong)mMacAddressLong); }
        }

        /// <summary>Gets the MAC Address as a long.</summary>
        internal long MacAddressLong
        {
            get { return mMacAddressLong; }
        }

        /// <summary>Gets the serial number.</summary>
        internal String SerialNumber
        {
            get
            {
                return IntArrayToString(mSerialNumber);
            }
        }

        /// <summary>Gets the InSight sensor's monitor firmware version and date of the build.</summary>
        internal String MonitorVersion
        {
            get
            {
                return IntArrayToString(mVersionMonitor);
            }
        }

        /// <summary>Gets the firmware upgrade file name for middle layer use</summary>
        internal String FirmwareUpgradeFilename
        {
            get { return mFirmwareUpgradeFilename; }
        }

        /// <summary>Gets the firmware upgrade reconnect delay for middle layer use</summary>
        internal int FirmwareUpgradeReconnectDelay
        {
            get { return mFirmwareUpgradeReconnectDelay; }
        }

        /// <summary>Checks a single bit in the tool security bitmap</summary>
        /// <param name="tool">Tool to check</param>
        /// <returns>True if the tool is unlocked</returns>
        internal Boolean SupportsTool(SolmetorSupportedTools tool)
        {
            return GetSecurityBit(tool) == 1;
        }

        private int GetSecurityBit(SolmetorSupportedTools tool)
        {
            int index = (int)tool - 1;
            // check for valid range of tools
            if (index < 0 || index >= mSecurity.Length * 8)
                throw new ArgumentOutOfRangeException("tool", tool, "MemberOfSolmetorSupportedTools");
            return (mSecurity[index >> 3] >> (index & 0x7)) & 0x1;
        }

        /// <summary>
        /// Determines if the connected In-Sight sensor supports the large user list</summary>
        /// <remarks>
        /// Used by the MS.NET code. Not supported in the core product.</remarks>
        internal Boolean LargeUserListSupported
        {
            get { return Version.CompareTo(4, 4, 2) >= 0; }
        }

        #endregion

        #region Internal Methods

        ///<summary>Reads this instance's fields from the given binary reader.</summary>
        /// <remarks>
        /// This calls the following methods of <tt>IspReader</tt>:
        /// <list type="table">
        /// <item><description> ReadInt16, FillIntBuff, ReadInt32, ReadString </description></item>
        /// </list>
        /// </remarks>
        internal void ReadBinary(IspReader br)
        {
            // don't let multiple connections change settings behind our back
            bool lockTaken = false;
            try
            {
                Monitor.Enter(ReadBinaryLock, ref lockTaken);

                br.ReadInt32(); // don't need structure size
                mSerialSettings[0].ReadBinary(br);
                mSerialSettings[1].ReadBinary(br);

                SolmetorLocalIOSettings stdIOSettings = new SolmetorLocalIOSettings(mLocalIOSettings);

                stdIOSettings.ReadBinary(br);

                mNetworkSettings.ReadBinary(br,
                    Version != null ? LargeUserListSupported : false);

                mStartupJob = br.ReadString(32); // startup job
                if (br.ReadInt32() == 1)  // startup mode
                    mStartupOnline = true;
                else
                    mStartupOnline = false;

                br.FillIntBuff(mTimer, false);
                mJobTimeout = br.ReadInt32();
                int version1 = br.ReadByte();
                int version2 = br.ReadByte();
                int version3 = br.ReadByte();
                int version4 = br.ReadByte();

                br.FillIntBuff(mVersionMonitor, true);

                br.FillIntBuff(mSerialNumber, true);
                br.FillIntBuff(mMacAddress, true);
                mMacAddressLong = (((Int64)mMacAddress[0] << 40) |
                    ((Int64)mMacAddress[1] << 32) |
                    ((Int64)mMacAddress[2] << 24) |
                    ((Int64)mMacAddress[3] << 16) |
                    ((Int64)mMacAddress[4] << 8)) + mMacAddress[5];

                br.FillIntBuff(mSecurity, true);

                mVersionBuild = br.ReadInt16();
                mHostVersion = new SolmetorHostVersion(version1, version2, version3, version4, mVersionBuild);

                mBuildMonth = br.ReadByte();
                mBuildDay = br.ReadByte();
                mBuildYear = br.ReadInt16();
                mBuildHour = br.ReadByte();
                mBuildMinute = br.ReadByte();
                mSystemTypeIsp = br.ReadInt32();
                mShowFlyover = br.ReadByte();
                br.ReadByte(); // reserved
                br.ReadByte(); // reserved
                br.ReadByte(); // reserved
                mVersionFlags = br.ReadInt32();

                if (SntpSupported)
                    mSntpSettings.ReadBinary(br);

                mReserved = br.ReadBytes(84);		// Get 84 bytes

                ReadReservedData(new IspReader(new MemoryStream(mReserved), br.Language));

                if (!ExpansionIOSupported)
                {
                    // manually work around the new Standard IO Expansion because hdw, does not support it
                    mLocalIOSettings = stdIOSettings;
                    mLocalIOSettings.Initialize(this);
                }

                if ((Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0)
                    && (br.BaseStream.Position + 256 <= br.BaseStream.Length))
                {
                    mStartupJob = br.ReadString(256);
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(ReadBinaryLock);
            }
        }

        private void ReadReservedData(IspReader br)
        {
            br.BaseStream.Position = 16;	// we only read the model number

            if (br.BaseStream.Position + 32 <= br.BaseStream.Length)
            {
                mModelNumber = br.ReadString(32);
                mSerialSettings[0].ModelNumber = mModelNumber;
                mSerialSettings[1].ModelNumber = mModelNumber;

                if (mModelNumber.ToUpper().StartsWith("PC"))
                    mSystemType = SolmetorHostType.InSightEmulator;
                else if (mModelNumber.ToUpper().StartsWith("VV"))
                    mSystemType = SolmetorHostType.Browser;
                else
                    mSystemType = SolmetorHostType.InSightSensor;
            }
            else
            {
                mModelNumber = "Unknown";
                mSystemType = SolmetorHostType.Unknown;
            }

            mSystemSubtype = ParseSystemSubtype(mModelNumber);

            if (br.BaseStream.Position + 32 + 4 <= br.BaseStream.Length)
            {
                mFirmwareUpgradeReconnectDelay = br.ReadInt32();
                mFirmwareUpgradeFilename = br.ReadString(32);
            }
            else
            {
                switch ((SolmetorIspHostType)mSystemTypeIsp)
                {
                    case SolmetorIspHostType.IS1000:
                    case SolmetorIspHostType.IS1K_1024_BW:
                    case SolmetorIspHostType.IS1K_640_COLOR:
                        mFirmwareUpgradeReconnectDelay = 75;
                        mFirmwareUpgradeFilename = "is1000.upd";
                        break;
                    case SolmetorIspHostType.IS1700: // IS1700,eof
                        mFirmwareUpgradeReconnectDelay = 75;
                        mFirmwareUpgradeFilename = "is1700.upd";
                        break;
                    case SolmetorIspHostType.IS3000E:
                        mFirmwareUpgradeReconnectDelay = (int)25;
                        mFirmwareUpgradeFilename = "is3000.upd";
                        break;
                    case SolmetorIspHostType.IS4000:
                    case SolmetorIspHostType.IS4001:
                    case SolmetorIspHostType.IS4100:
                        mFirmwareUpgradeReconnectDelay = (int)25;
                        mFirmwareUpgradeFilename = "is4000.upd";
                        break;
                    case SolmetorIspHostType.IS1701: // IS1701
                        mFirmwareUpgradeReconnectDelay = (int)25;
                        mFirmwareUpgradeFilename = "is1701.upd";
                        break;
                    default:
                        mFirmwareUpgradeReconnectDelay = (int)0;
                        mFirmwareUpgradeFilename = "";
                        break; // set in reserved buffer
                }
            }

            return;
        }

        //convert zero terminated arrays of ints to strings
        private String IntArrayToString(Int32[] buffer)
        {
            Byte[] chars = new Byte[buffer.Length];
            int i = 0;
            for (; i < buffer.Length && buffer[i] != 0; ++i)
                chars[i] = (Byte)buffer[i];
            return System.Text.Encoding.ASCII.GetString(chars, 0, i);
        }

        // converts MAC addresses to strings
        private String MacAddressToString(ulong mac)
        {
            ulong temp = mac;
            StringBuilder macBuf = new StringBuilder(32);
            for (int i = 0; i < 6; ++i)
            {
                if (i > 0)
                    macBuf.Insert(0, "-");
                macBuf.Insert(0, String.Format(CultureInfo.InvariantCulture, "{0:x2}", temp & 0xffu));
                temp = temp >> 8;
            }

            return macBuf.ToString();
        }

        ///<summary>Reads this instance's fields from the given binary reader.</summary>
        internal void ReadBinaryIOSet(IspReader br)
        {
            br.ReadInt16();	// Size
            Int32 flags = br.ReadInt32();

            br.ReadInt32();	// junk fields (220)
            br.ReadInt32(); // 3.10 junk
            var tmpFlags = br.ReadInt32();
            DeEnergizeOutputsWhileOffline = (tmpFlags & IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE) == IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE;

            Boolean textImagePresent = ((flags & ((int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_TEXTUPD)) != 0);
            Boolean updateHasNoStartJob = ((flags & ((int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_UPDATENOLOSEJOB)) != 0);
            Boolean line9HasLifeLine = ((flags & ((int)PROC_SET_VERSION_FLAGS.PROCSET_VFLG_LINE9LIFELINE)) != 0);

            if (textImagePresent)
            {
                mTypeSelected = (SolmetorIOModule)br.ReadInt32();
                mTypeAttached = (SolmetorIOModule)br.ReadInt32();
                br.ReadInt32();
                br.ReadInt32();
                br.ReadInt32();
                br.ReadInt32();
            }
            else
            {
                br.ReadInt32();
                mTypeSelected = (((br.ReadInt32() & 0x01) != 0) ? SolmetorIOModule.CIO_1450 : SolmetorIOModule.CIO_Standard);
                mTypeAttached = mTypeSelected;
            }

            bool expansionIoPresent = mTypeSelected != SolmetorIOModule.CIO_Standard;
            br.ReadInt32();

            Int32[] outputMask = new Int32[3];
            Int32[] inputMask = new Int32[3];
            if (textImagePresent)
            {
                outputMask[0] = br.ReadInt32();		// OutputMask standard I/O
                outputMask[1] = br.ReadInt32();		// OutputMask I/O Expansion
                outputMask[2] = br.ReadInt32();		// OutputMask Universal I/O
                inputMask[0] = br.ReadInt32();		// InputMask standard I/O
                inputMask[1] = br.ReadInt32();		// InputMask I/O Expansion
                inputMask[2] = br.ReadInt32();		// InputMask Universal I/O
            }
            else
            {
                outputMask[0] = br.ReadInt32();		// OutputMask standard I/O
                outputMask[1] = br.ReadInt32();		// OutputMask I/O Expansion
                inputMask[0] = br.ReadInt32();		// InputMask standard I/O
                inputMask[1] = br.ReadInt32();		// InputMask I/O Expansion
            }

            mEthernetIOAddress = br.ReadString(16);
            if (!SolmetorNetworkSettings.IsValidHostIPAddress(mEthernetIOAddress) &&
                !SolmetorNetworkSettings.IsValidHostName(mEthernetIOAddress, true))
            {
                mEthernetIOAddress = string.Empty;
            }

            EthernetIOPollRate = br.ReadUInt16();
            EthernetIOInactivePollRate = br.ReadUInt16();

            // skip DIO structure bytes that historically are meaningless/reserved
            br.BaseStream.Seek(sizeof(Int32) + sizeof(Int32), SeekOrigin.Current);

            mNumModules = br.ReadInt32();

            // Account for older firmware
            if (!textImagePresent)
            {
                mNumModules = 2;
            }
            else if (mNumModules == 0 || mNumModules > 255 || !updateHasNoStartJob)
            {
                mNumModules = 3;
            }

            mMaxStdIoLines = br.ReadInt32();
            mMaxExpansionIoLines = br.ReadInt32();
            if (mMaxStdIoLines < MAX_IOSET_LINES_V46 || !updateHasNoStartJob)
            {
                mMaxStdIoLines = MAX_IOSET_LINES_V46;
                mMaxExpansionIoLines = MAX_IOSET_LINES_V46;
            }

            for (Int32 i = 0; i < mMaxStdIoLines; ++i)
                mLocalIOSettings.ReadBinaryParam(br, i);

            for (Int32 i = 0; i < mMaxExpansionIoLines; ++i)
                mExpansionIOSettings.ReadBinaryParam(br, i);

            if (mNumModules >= 3)
                for (Int32 i = 0; i < mMaxExpansionIoLines; ++i)
                    mUniversalIOSettings.ReadBinaryParam(br, i);

            if (mNumModules >= 4)
                for (Int32 i = 0; i < mMaxExpansionIoLines; ++i)
                    mEthernetIOSettings.ReadBinaryParam(br, i);
            else
            {
                // Ignore legacy ethernet IO configuration (4120p5 or earlier firmware)
                mEthernetIOAddress = "";
                mEthernetIOPollRate = 20;
                mEthernetIOInactivePollRate = 20;
            }

            // Skip over the counters stored in the ethernet IO expansion structures
            if (mNumModules > 4)
                for (int i = 4; i < mNumModules; i++)
                    br.BaseStream.Seek(60, SeekOrigin.Current);

            if (mNumModules >= 4)
            {
                outputMask = new int[mNumModules];
                inputMask = new int[mNumModules];
                for (int i = 0; i < mNumModules; i++)
                    outputMask[i] = br.ReadInt32();
                for (int i = 0; i < mNumModules; i++)
                    inputMask[i] = br.ReadInt32();
            }

            // Assign the masks to IO Expansion
            mLocalIOSettings.InputMask = inputMask[0];
            mLocalIOSettings.OutputMask = outputMask[0];
            mExpansionIOSettings.InputMask = inputMask[1];
            mExpansionIOSettings.OutputMask = outputMask[1];
            if (mNumModules >= 3)
            {
                mUniversalIOSettings.InputMask = inputMask[2];
                mUniversalIOSettings.OutputMask = outputMask[2];
            }
            if (mNumModules >= 4)
            {
                mEthernetIOSettings.InputMask = inputMask[3];
                mEthernetIOSettings.OutputMask = outputMask[3];
            }

            mSerialSettings[0].ExpansionIOAttached = expansionIoPresent;
            mSerialSettings[1].ExpansionIOAttached = expansionIoPresent;

            mLocalIOSettings.Initialize(this);
            mExpansionIOSettings.Initialize(this);
            mUniversalIOSettings.Initialize(this);
            mEthernetIOSettings.Initialize(this);

            if (line9HasLifeLine)
            {
                Int32 numTypes = br.ReadInt32();
                List<SolmetorIOModule> types = new List<SolmetorIOModule>();
                for (int i = 0; i < numTypes; ++i)
                {
                    byte type = br.ReadByte();
                    if (type != 255)
                    {
                        types.Add((SolmetorIOModule)(int)type);
                    }
                }
                mSupportedIOModules = types.ToArray();

                long remaining = ((long)mMaxStdIoLines + (long)mMaxExpansionIoLines
                    * (mNumModules - 1))
                    * sizeof(Int32);

                // Early firmware added line types but not line masks
                if (mMaxExpansionIoLines >= 0 && mNumModules >= 1 && remaining >= 0
                    && br.BaseStream.Position + remaining <= br.BaseStream.Length)
                {
                    Int32[] standardLineMasks = new Int32[mMaxStdIoLines];
                    Int32[][] lineMasks = new Int32[mNumModules - 1][];
                    for (int i = 0; i < mNumModules - 1; i++)
                    {
                        lineMasks[i] = new Int32[mMaxExpansionIoLines];
                    }

                    int legacyTriggerLine = br.ReadInt32();
                    for (Int32 i = 0; i < mMaxStdIoLines; ++i)
                    {
                        standardLineMasks[i] = br.ReadInt32();
                    }

                    for (Int32 module = 0; module < mNumModules - 1; ++module)
                        for (Int32 i = 0; i < mMaxExpansionIoLines; ++i)
                        {
                            lineMasks[module][i] = br.ReadInt32();
                        }

                    // Store the per-line and module masks
                    mLocalIOSettings.SetIOFlags(standardLineMasks, legacyTriggerLine, this);
                    if (lineMasks.Length > 0)
                        mExpansionIOSettings.SetIOFlags(lineMasks[0], legacyTriggerLine, this);
                    if (lineMasks.Length > 1)
                        mUniversalIOSettings.SetIOFlags(lineMasks[1], legacyTriggerLine, this);
                    if (lineMasks.Length > 2)
                        mEthernetIOSettings.SetIOFlags(lineMasks[2], legacyTriggerLine, this);
                }
            }
            else
            {
                BuildLegacySupportedModuleList();
            }
            ActiveIOModule = mTypeSelected;
        }

        private void BuildLegacySupportedModuleList()
        {
            List<SolmetorIOModule> validTypes = new List<SolmetorIOModule>();
            if (DiscreteIOSupported)
            {
                validTypes.Add(SolmetorIOModule.CIO_Standard);
            }
            if (UniversalIOSupported)
            {
                if (UniversalIOSettings.Inputs.Count > 0
                    || UniversalIOSettings.Outputs.Count > 0)
                {
                    validTypes.Add(SolmetorIOModule.CIO_1400);
                }
            }
            if (ExpansionIOSupported)
            {
                if (ExpansionIOSettings.Inputs.Count > 0
                    || ExpansionIOSettings.Outputs.Count > 0)
                {
                    validTypes.Add(SolmetorIOModule.CIO_1450);
                    validTypes.Add(SolmetorIOModule.CIO_1460);
                }
            }
            if (EthernetIOSupported)
            {
                if (EthernetIOSettings.Inputs.Count > 0
                    || EthernetIOSettings.Outputs.Count > 0)
                {
                    validTypes.Add(SolmetorIOModule.WAGO_750_341);
                    if (mHostVersion.CompareTo(4, 2, 0) >= 0)
                    {
                        validTypes.Add(SolmetorIOModule.CIO_Micro);
                    }
                }
            }
            mSupportedIOModules = validTypes.ToArray();
        }

        private static readonly List<string> supportedLanguages = new List<string>()
        {
            "en", //default
            "de",
            "fr",
            "it",
            "ja",
            @"zh-CHS",
            "pt",
            "es",
            "ko",
        };

        ///<summary>Returns the current list of supported languages.</summary>
        public static System.Collections.Generic.IEnumerable<String> GetSupportedLanguages()
        {
            return supportedLanguages;
        }

        internal static Boolean IsAT70(String modelNumber)
        {
            String m = (modelNumber ?? "").ToLower();
            return (m.StartsWith("adv100") || m.StartsWith("advantage") || m.StartsWith("ae"));
        }

        internal static Boolean IsRogueSeriesModel(String modelNumber)
        {
            return (modelNumber.StartsWith("7") ||
                    modelNumber.StartsWith("PC-7") ||
                    modelNumber.Contains("ez7") ||
                    modelNumber.StartsWith("DRAVEVIO"));
        }

        /// <summary>
        /// Parses a model number into a subtype.
        /// For consistency, this method accepts a static string, not a host parameter.
        /// </summary>
        /// <param name="model">the model identifier</param>
        /// <returns>the subtype for the specified model</returns>
        internal static SolmetorHostSubtype ParseSystemSubtype(string model)
        {
            SolmetorHostSubtype systemSubtype = SolmetorHostSubtype.InSightGeneric;
            string modelName = (model ?? String.Empty).ToLower().Trim();
            if (modelName.Equals("ism1000lr"))
            {
                systemSubtype = SolmetorHostSubtype.InSightMicro1000LR;
            }
            else if (modelName.StartsWith("7"))
            {
                systemSubtype = SolmetorHostSubtype.InSight7000Series;
            }
            else if (modelName.StartsWith("is_ez7"))
            {
                systemSubtype = SolmetorHostSubtype.InSight7000EZSeries;
            }
            else if (modelName.StartsWith("ms"))
            {
                systemSubtype = SolmetorHostSubtype.InSightMotoSightSeries;
            }
            else if (modelName.StartsWith(SolmetorNetworkSettings.InSightMicroSeriesPrefix))
            {
                systemSubtype = SolmetorHostSubtype.InSightMicroSeries;
            }
            else if (modelName.StartsWith(SolmetorNetworkSettings.InSightEZSeriesPrefix))
            {
                systemSubtype = SolmetorHostSubtype.InSightEZSeries;
            }
            else if (modelName.StartsWith(SolmetorNetworkSettings.InSightAdvantageSeriesPrefix))
            {
                systemSubtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (IsAT70(modelName))
            {
                systemSubtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (modelName.Equals("500"))
            {
                systemSubtype = SolmetorHostSubtype.InSight500Series;
            }
            else if (modelName.StartsWith("5"))
            {
                systemSubtype = SolmetorHostSubtype.InSight5000Series;
            }
            else if (modelName.StartsWith("34"))
            {
                systemSubtype = SolmetorHostSubtype.InSight3400;
            }
            else if (modelName.StartsWith("17"))
            {
                systemSubtype = SolmetorHostSubtype.InSight1700SeriesWaferReader;
            }
            else if (modelName.StartsWith("pc"))
            {
                systemSubtype = SolmetorHostSubtype.InSightEmulatorPcHost;
            }
            else if (modelName.StartsWith("vv"))
            {
                systemSubtype = SolmetorHostSubtype.VisionViewGeneric;
            }
            else if (modelName.StartsWith("dravevio"))
            {
                systemSubtype = SolmetorHostSubtype.InSightDRAVEVIOSeries;
            }
            return systemSubtype;
        }

        #endregion

        private enum SolmetorIspHostType
        {
            RGUI = 0,
            IS1000 = 1,
            IS3000E = 2,
            IS3000PC = 3,
            IS1700 = 4,
            IS1K_1024_BW = 5,
            IS1K_640_COLOR = 6,
            IS1701 = 7,
            IS4000 = 8,
            UNUSED1 = 9,
            IS4001 = 10,
            IS4100 = 11,
        }
    }
}
