using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Net;
using Cognex.Telvaren.Core;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Represents the sensor settings for an InSight Sensor.
	/// </summary>
	[Serializable]
	[GuidAttribute("BAABBBB6-5478-46b0-A695-2F790D081F4F")]
	public sealed partial class SolmetorSettings : ICloneable
	{
		#region Private constants

		private const int mMinEthernetIOUpdateRate = 3;

		private const int PROCSET_VFLG_NODIO = 0x0002;
		private const int PROCSET_VFLG_TEXTUPD = 0x0100;
		private const int PROCSET_VFLG_UPDATENOLOSEJOB = 0x0200;
		private const int PROCSET_VFLG_LINE9LIFELINE = 0x0400;
		private const int PROCSET_VFLG_PCPROC = 0x0800;
		private const int ROCSET_VFLG_HWPROC = 0x1000;
		private const int PROCSET_VFLG_HWSTROBE = 0x2000;
		private const int PROCSET_VFLG_IOEXPMOD = 0x00020000;
		private const int PROCSET_VFLG_ETHERNET_IO = 0x00040000;
		private const int PROCSET_VFLG_SER0 = 0x00100000;
		private const int PROCSET_VFLG_SER1 = 0x00200000;
		private const int PROCSET_VFLG_DIN = 0x00400000;
		private const int PROCSET_VFLG_DOUT = 0x00800000;
		private const int PROCSET_VFLG_SNTP = 0x01000000;

		private const int MAX_IOSET_LINES_V46 = 12;

		internal const int IS_IFLG_IOREQ = 0x0001;
		internal const int IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE = 0x0002;
		
		#endregion

		#region Private fields

		private readonly int mVersion;
		private string mStartupJob;
		private bool mStartupOnline;
		private readonly int[] mTimer;
		private int mJobTimeout;
		private SolmetorHostVersion mHostVersion;
		private readonly int[] mVersionMonitor;
		private readonly int[] mSerialNumber;
		private readonly int[] mMacAddress;
		private Int64 mMacAddressLong;
		private readonly int[] mSecurity;
		private short mVersionBuild;
		private byte mBuildMonth;
		private byte mBuildDay;
		private short mBuildYear;
		private byte mBuildHour;
		private byte mBuildMinute;
		private int mSystemTypeIsp;
		private byte mShowFlyover;
		private int mVersionFlags;
		private string mModelNumber = string.Empty;
		private SolmetorHostType mSystemType = SolmetorHostType.Unknown;
		private byte[] mReserved;
		private SolmetorHostSubtype mSystemSubtype;
		private string mFirmwareUpgradeFilename;
		private int mFirmwareUpgradeReconnectDelay;
		private readonly bool mExpansionIOSupported;
		private SolmetorImageResolution mLiveAcquisitionResolution = SolmetorImageResolution.Half;
		private float mLiveAcquisitionMaxImageRate;
		private SolmetorImageResolution mOnlineImageResolution;
		private float mOnlineAcquisitionMaxImageRate;
		private readonly SolmetorSerialSettings[] mSerialSettings;
		private SolmetorLocalIOSettings mLocalIOSettings;
		private SolmetorExpansionIOSettings mExpansionIOSettings;
		private SolmetorUniversalIOSettings mUniversalIOSettings;
		private SolmetorExpansionIOSettings mEthernetIOSettings;

		// Modular I/O

		private SolmetorIOModule mTypeSelected = SolmetorIOModule.CIO_None;

		private SolmetorIOModule mTypeAttached = SolmetorIOModule.CIO_None;

		// For V4.6+ sensors, this is the read-only set of modules actually present.
		private SolmetorIOModule[] mSupportedIOModules;
		private int mNumModules;

		private readonly SolmetorNetworkSettings mNetworkSettings;
		private readonly SolmetorSntpSettings mSntpSettings;
		private int mRamDiskSize;
		private bool mDeEnergizeOutputsWhileOffline;
		private string mEthernetIOAddress;
		private int mEthernetIOPollRate;
		private int mMaxEthernetIOUpdateRate = 1000;
		private int mEthernetIOInactivePollRate;
		private int mMaxStdIoLines;
		private int mMaxExpansionIoLines;
		internal object ReadBinaryLock = new object();

		private readonly SolmetorAuditMessageSettings mAuditMessageSettings;

		private SolmetorColorBitDepth mOnlineImagesBitDepth;
		private SolmetorColorBitDepth mLiveImagesBitDepth;

		private SolmetorFenvavelSettings mFenvavelSettings;
		#endregion

		#region Constructors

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

			mSupportedIOModules = new SolmetorIOModule[]
			{
			};
			
			mAuditMessageSettings = new SolmetorAuditMessageSettings();	
			mFenvavelSettings = null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorSettings(string startupJob, bool online)
		{
			mStartupJob = startupJob;
			mStartupOnline = online;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorSettings(string modelNumber)
		{
			mExpansionIOSupported = true; // default this to true
			mVersionFlags |= PROCSET_VFLG_IOEXPMOD | PROCSET_VFLG_DIN | PROCSET_VFLG_DOUT;

			mModelNumber = modelNumber;

			if (0 == String.Compare(mModelNumber, 0, "PC", 0, 2, true, CultureInfo.InvariantCulture))
			{
				mSystemType = SolmetorHostType.InSightEmulator;
			}
			else
			{
				mSystemType = SolmetorHostType.InSightSensor;
			}

			mSystemSubtype = ParseSystemSubtype(mModelNumber);
			mLocalIOSettings = new SolmetorLocalIOSettings();
			mLocalIOSettings.InputMask = (mModelNumber == "3000") ? 0x3FF : 0xFF;
			mExpansionIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.CIO_1450);
			mUniversalIOSettings = new SolmetorUniversalIOSettings();
			mEthernetIOSettings = new SolmetorExpansionIOSettings(SolmetorIOModule.WAGO_750_341);

			mSupportedIOModules = new SolmetorIOModule[] {
				SolmetorIOModule.CIO_Standard, // Assume that all models support them
				SolmetorIOModule.CIO_1400,
				SolmetorIOModule.CIO_1450,
				SolmetorIOModule.CIO_1460
			};

			// Initialize the layout for the models that come with all of the IO
			// already populated.
			mLocalIOSettings.Initialize(this);
			mExpansionIOSettings.Initialize(this);
			mUniversalIOSettings.Initialize(this);
			mEthernetIOSettings.Initialize(this);

			mAuditMessageSettings = new SolmetorAuditMessageSettings();
			mFenvavelSettings = null;
		}
 
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorSettings(SolmetorHostVersion version)
		{
			mHostVersion = version;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorSettings(SolmetorHostVersion version, string modelNumber)
			: this(modelNumber)
		{
			mHostVersion = version;
		}

		private SolmetorSettings(SolmetorSettings settings)
		{
			mVersion = settings.mVersion;
			mStartupJob = settings.mStartupJob;
			mStartupOnline = settings.mStartupOnline;
			mJobTimeout = settings.mJobTimeout;
			mVersionBuild = settings.mVersionBuild;
			mHostVersion = settings.mHostVersion;
			mBuildMonth = settings.mBuildMonth;
			mBuildDay = settings.mBuildDay;
			mBuildYear = settings.mBuildYear;
			mBuildHour = settings.mBuildHour;
			mBuildMinute = settings.mBuildMinute;
			mSystemTypeIsp = settings.mSystemTypeIsp;
			mShowFlyover = settings.mShowFlyover;
			mVersionFlags = settings.mVersionFlags;
			mModelNumber = settings.mModelNumber;
			mSystemType = settings.mSystemType;
			mSystemSubtype = settings.mSystemSubtype;
			mExpansionIOSupported = settings.mExpansionIOSupported;
			mTimer = settings.mTimer;
			mVersionMonitor = settings.mVersionMonitor;
			mSerialNumber = settings.mSerialNumber;
			mMacAddress = settings.mMacAddress;
			mMacAddressLong =
				(((Int64)mMacAddress[0] << 40)
				| ((Int64)mMacAddress[1] << 32)
				| ((Int64)mMacAddress[2] << 24)
				| ((Int64)mMacAddress[3] << 16)
				| ((Int64)mMacAddress[4] << 8))
				+ mMacAddress[5];
			mSecurity = settings.mSecurity;
			mReserved = settings.mReserved;
			mFirmwareUpgradeFilename = settings.mFirmwareUpgradeFilename;
			mFirmwareUpgradeReconnectDelay = settings.mFirmwareUpgradeReconnectDelay;
			mNetworkSettings = (SolmetorNetworkSettings)settings.mNetworkSettings.Clone();
			mSntpSettings = (SolmetorSntpSettings)settings.mSntpSettings.Clone();
			mLocalIOSettings = (SolmetorLocalIOSettings)settings.mLocalIOSettings.Clone();
			mExpansionIOSettings = (SolmetorExpansionIOSettings)settings.mExpansionIOSettings.Clone();
			mUniversalIOSettings = (SolmetorUniversalIOSettings)settings.mUniversalIOSettings.Clone();
			mEthernetIOSettings = (SolmetorExpansionIOSettings)settings.mEthernetIOSettings.Clone();
			mDeEnergizeOutputsWhileOffline = settings.mDeEnergizeOutputsWhileOffline;
			mEthernetIOAddress = settings.mEthernetIOAddress;
			mEthernetIOPollRate = settings.mEthernetIOPollRate;
			mMaxEthernetIOUpdateRate = settings.mMaxEthernetIOUpdateRate;
			mEthernetIOInactivePollRate = settings.mEthernetIOInactivePollRate;
			mNumModules = settings.mNumModules;
			mMaxStdIoLines = settings.mMaxStdIoLines;
			mMaxExpansionIoLines = settings.mMaxExpansionIoLines;
			mSerialSettings = new SolmetorSerialSettings[2];
			mSerialSettings[0] = (SolmetorSerialSettings)settings.mSerialSettings[0].Clone();
			mSerialSettings[1] = (SolmetorSerialSettings)settings.mSerialSettings[1].Clone();
			mLiveAcquisitionResolution = settings.mLiveAcquisitionResolution;
			mLiveAcquisitionMaxImageRate = settings.mLiveAcquisitionMaxImageRate;
			mOnlineImageResolution = settings.mOnlineImageResolution;
			mOnlineAcquisitionMaxImageRate = settings.mOnlineAcquisitionMaxImageRate;
			mLiveImagesBitDepth = settings.mLiveImagesBitDepth;
			mOnlineImagesBitDepth = settings.mOnlineImagesBitDepth;
			
			if (mLocalIOSettings != null)
				mLocalIOSettings.Initialize(this);
			if (mExpansionIOSettings != null)
				mExpansionIOSettings.Initialize(this);
			if (mUniversalIOSettings != null)
				mUniversalIOSettings.Initialize(this);
			if (mEthernetIOSettings != null)
				mEthernetIOSettings.Initialize(this);

			mRamDiskSize = settings.mRamDiskSize;

			mTypeSelected = settings.mTypeSelected;
			mTypeAttached = settings.mTypeAttached;
			mSupportedIOModules = settings.mSupportedIOModules;

			mAuditMessageSettings = (SolmetorAuditMessageSettings)settings.mAuditMessageSettings.Clone();
			mFenvavelSettings = settings.mFenvavelSettings != null
				? new SolmetorFenvavelSettings(settings.mFenvavelSettings)
				: null;
			CopyNewerSettings(settings);
		}	
		
		#endregion

		#region Public properties
		/// <summary>
		/// Gets and sets the selected type of discrete IO hardware.
		/// </summary>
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
						mExpansionIOSettings.UpdateModule(this);
						mMaxEthernetIOUpdateRate = 1000;
						break;

					case SolmetorIOModule.WAGO_750_341:
					case SolmetorIOModule.CIO_Micro:
					case SolmetorIOModule.CIO_Micro_CC:
						mEthernetIOSettings.UpdateModule(this);
						mMaxEthernetIOUpdateRate = 500;
						break;
				}
			}
		}

		/// <summary>
		/// Gets the IO Lines for the Active Module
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

					default:
						return null;
				}
			}
		}

		public SolmetorIOModule ConnectedIOModule
		{
			get
			{
				return mTypeAttached;
			}
		}

		/// <summary>
		/// Gets and sets the size of RAM Disk on the sensor.
		/// </summary>
		/// <remarks>
		/// The RAM disk is only supported on IS 3000 and later.
		/// </remarks>
		public int RamDiskSize
		{
			get
			{
				return mRamDiskSize;
			}
			set
			{
				mRamDiskSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently saved job that is considered the startup job (loaded at power up).
		/// </summary>
		public string StartupJob
		{
			get
			{
				return mStartupJob;
			}
			set
			{
				mStartupJob = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the sensor is set to start online
		/// </summary>
		public bool StartupOnline
		{
			set
			{
				mStartupOnline = value;
			}
			get
			{
				return mStartupOnline;
			}
		}

		/// <summary>
		/// Gets the serial port 0 settings object
		/// </summary>
		public SolmetorSerialSettings SerialPort0Settings
		{
			get
			{
				return mSerialSettings[0];
			}
		}

		/// <summary>
		/// Gets the serial port 1 settings object
		/// </summary>
		public SolmetorSerialSettings SerialPort1Settings
		{
			get
			{
				return mSerialSettings[1];
			}
		}

		/// <summary>
		/// Returns true if the port 1 UPGR IO is a Universal IO device
		/// </summary>
		public bool UniversalIOSupported
		{
			get
			{
				bool retVal = false;

				if (ExpansionIOSupported && (this.Version != null))
				{
					retVal = this.Version.CompareTo(new SolmetorHostVersion(3, 40, 1, 1, 400)) >= 0;
				}

				return retVal;
			}
		}

		/// <summary>
		/// Gets or sets whether the sensor is to de-energize the IO while offline.
		/// </summary>
		public bool DeEnergizeOutputsWhileOffline
		{
			get
			{
				return mDeEnergizeOutputsWhileOffline;
			}
			set
			{
				mDeEnergizeOutputsWhileOffline = value;
			}
		}

		/// <summary>
		/// Returns whether the sensor de-energize outputs while offline
		/// feature is fully supported
		/// </summary>
		public bool DeEnergizeOutputsWhileOfflineSupported
		{
			get
			{
				bool retVal = false;

				if (this.Version != null)
				{
					retVal = this.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 225)) >= 0;
				}

				return retVal;
			}
		}

		/// <summary>
		/// Gets or sets the DNS name or IP address of the UPGR IO device.
		/// </summary>
		/// <exception cref="ArgumentException">Thrown if the specified address is not a valid hostname or IP address</exception>
		public string EthernetIOAddress
		{
			get { return mEthernetIOAddress; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (SolmetorHost.IsValidHostIPAddress(value) || SolmetorHost.IsValidHostName(value, true))
				{
					mEthernetIOAddress = value;
				}
				else
				{
                    throw new ArgumentException();
				}
			}
		}

		/// <summary>
		/// Gets or sets the rate in ms that the expansion ethernet
		/// module will be polled while it is in use and the device
		/// is online.
		/// </summary>
		public int EthernetIOPollRate
		{
			get
			{
				return mEthernetIOPollRate;
			}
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
				mEthernetIOPollRate = value;
			}
		}

		/// <summary>
		/// Gets the maximum update rate in ms the expansion ethernet
		/// module can be polled at.
		/// </summary>
		public int MaxEthernetIOUpdateRate
		{
			get
			{
				return mMaxEthernetIOUpdateRate;
			}
		}

		/// <summary>
		/// Gets or sets the rate in ms that the expansion ethernet
		/// module will be polled while it is in use and the device
		/// is offline.
		/// </summary>
		public int EthernetIOInactivePollRate
		{
			get
			{
				return mEthernetIOInactivePollRate;
			}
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

		/// <summary>
		/// Returns whether or not the sensor supports the attention required and access control
		/// feature on the InSight Onboard UI
		/// </summary>
		public bool ProtectedUserOnlineOfflineSupported
		{
			get
			{
				return this.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 224)) >= 0;
			}
		}

		/// <summary>
		/// Gets the local io module settings.
		/// </summary>
		/// <value>The local io settings.</value>
		public SolmetorLocalIOSettings LocalIOSettings
		{
			get
			{
				return mLocalIOSettings;
			}
		}

		/// <summary>
		/// Gets the expansion io module settings.
		/// </summary>
		/// <value>The local io settings.</value>
		public SolmetorExpansionIOSettings ExpansionIOSettings
		{
			get
			{
				return mExpansionIOSettings;
			}
		}

		/// <summary>
		/// Gets the settings for the serial port0 io module (Universal IO).
		/// </summary>
		/// <value>The serial port0 io settings.</value>
		public SolmetorUniversalIOSettings UniversalIOSettings
		{
			get
			{
				return mUniversalIOSettings;
			}
		}

		/// <summary>
		/// Gets the ethernet io module settings.
		/// </summary>
		/// <value>The ethernet settings.</value>
		public SolmetorExpansionIOSettings EthernetIOSettings
		{
			get
			{
				return mEthernetIOSettings;
			}
		}

		/// <summary>
		/// Gets the network settings.
		/// </summary>
		/// <value>The network settings.</value>
		public SolmetorNetworkSettings NetworkSettings
		{
			get
			{
				return mNetworkSettings;
			}
		}

		/// <summary>
		/// Contains audit message configuration settings.
		/// </summary>
		public SolmetorAuditMessageSettings AuditMessageSettings
		{
			get
			{
				return mAuditMessageSettings;
			}
		}

		/// <summary>
		/// Gets the FENVAVEL settings.
		/// </summary>
		/// <value>The FENVAVEL settings.</value>
		public SolmetorFenvavelSettings FenvavelSettings
		{
			get
			{
				return mFenvavelSettings;
			}
            internal set
            {
                mFenvavelSettings = value;
            }
		}

		/// <summary>
		/// Gets the SNTP settings.
		/// </summary>
		/// <value>The SNTP settings.</value>
		public SolmetorSntpSettings SntpSettings
		{
			get
			{
				return mSntpSettings;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the program is compatible with SNTP (Simple Network
		/// Time Protocol).
		/// </summary>
		/// <value><c>true</c> if compatible with Cognex SNTP; otherwise, <c>false</c>.</value>
		public bool SntpSupported
		{
			get
			{
				return (mVersionFlags & PROCSET_VFLG_SNTP) != 0;
			}
		}

		/// <summary>
		/// Gets whether discrete IO is supported (IS 2010 only).
		/// </summary>
		public bool DiscreteIOSupported
		{
			get
			{
				return (ExpansionIOSupported ||
					EthernetIOSupported
					|| !(SystemType == SolmetorHostType.InSightEmulator));
			}
		}

		/// <summary>
		/// Gets whether the IO Expansion module messaging is supported by the firmware.
		/// </summary>
		public bool ExpansionIOMessagingSupported
		{
			get
			{
				return (mVersionFlags & PROCSET_VFLG_IOEXPMOD) != 0;
			}
		}

		/// <summary>
		/// Gets whether the ethernet IO expansion module is supported. 
		/// </summary>
		public bool EthernetIOSupported
		{
			get
			{
				return ((mVersionFlags & PROCSET_VFLG_ETHERNET_IO) != 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the serial port on IO_Micro module is supported.
		/// The support will be enabled by default on Rogue 
		/// and the setting will be write  protected.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the sensor allows enabling of this port; otherwise, <c>false</c>.
		/// </value>
		public bool SerialSupportOnIO_1
		{
			get
			{
               return (IsInSight7000Series || IsYaskawaSeries) && (this.Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the serial port on IO_Micro_CC module is supported.
		/// The support will be enabled by default on Rogue 
		/// and the setting will be write protected.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the sensor allows enabling of this port; otherwise, <c>false</c>.
		/// </value>
		public bool SerialSupportOnIO
		{
			get
			{
				return (IsInSight7000Series || IsYaskawaSeries) && (this.Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 19)) >= 0);
			}
		}

		/// <summary> Gets if this settings object supports encoder pairs 2 and 3. </summary>
		/// <value> true if encoder support on i/o 2-3 otherwise, false. </value>
		public bool EncoderSupportOnIO_2and3
		{
			get
			{
				return false;
			}
		}

		/// <summary> Gets support for the encoder output. </summary>
		/// <value> true if supports encoder output, false if not. </value>
		public bool EncoderOutputSupport
		{
			get
			{
				return EncoderSupportOnIO_2and3;
			}
		}

		/// <summary> Gets configuration state for the encoder output. </summary>
		/// <value> true if configured, false if not. </value>
		public bool EncoderOutputConfigured
		{
			get
			{
				return EncoderOutputSupport;
			}
		}

		/// <summary>
		/// Returns an array of type SolmetorIOModule that contains all CComIOExpMod
		/// modules attached currently. This is a readonly array that is populated based
		/// on the actual IO modules connected to the Sensor.
		/// </summary>
		/// <returns>An array of supported IO modules</returns>
		public SolmetorIOModule[] GetSupportedIOModules()
		{
			return mSupportedIOModules;
		}

		/// <summary>
		/// Gets whether the sensor has IO expansion capability.
		/// </summary>
		public bool ExpansionIOSupported
		{
			get 
			{
				// There are three checks here.
				// 1. The version flag for IO_EXP_MOD must be set.
				// 2. Either DIN or DOUT must be set.
				// 3. There must be either one input or one output defined, but not necessarily both.
				return ((this.mVersionFlags & PROCSET_VFLG_IOEXPMOD) != 0 && ((mVersionFlags & (PROCSET_VFLG_DIN | PROCSET_VFLG_DOUT)) != 0) && 
					(ExpansionIOSettings.InputMask != 0 || ExpansionIOSettings.OutputMask != 0 ));
			}
		}

		/// <summary>
		/// Gets whether the sensor supports the hardware strobe.
		/// </summary>
		public bool HardwareStrobeSupported
		{
			get
			{
				return (mVersionFlags & PROCSET_VFLG_HWSTROBE) != 0;
			}
		}

		/// <summary>
		/// Gets whether the specified serial port is supported.
		/// </summary>
		/// <param name="port">Serial port number (between 0 through 1 inclusive).</param>
		/// <returns></returns>
		public bool SerialPortSupported(int port)
		{
			bool retVal = false;

			if (port == 0)
			{
				retVal = ((mVersionFlags & PROCSET_VFLG_SER0) != 0);
			}
			else if (port == 1)
			{
				retVal = ((mVersionFlags & PROCSET_VFLG_SER1) != 0);
			}

			return retVal;
		}

		/// <summary>
		/// Gets whether an InSight 1400, InSight Micro (Host), or a PC is 
		/// slower and less capable in its ability to cope with transmission
		/// at higher communication baud rates and
		/// as a result causes a loss of characters on both transmit and
		/// receive. Also, 1400 PC processor is only consistently left
		/// calculating your job after performing one inspection per second.
		/// Determined empirically.
		/// </summary>
		/// <param name="expansionIOAttached">true if expansion IO is connected.</param>
		/// <param name="allow1200">Set to true if 1200 baud should be allowed.</param>
		/// <param name="allow2400">Set to true if 2400 baud should be allowed.</param>
		public void GetSlowBaudRateSupportedFlags(bool expansionIOAttached, out bool allow1200, out bool allow2400)
		{
			if (ModelNumber.StartsWith(Strings.NL("5")) || ModelNumber.StartsWith(Strings.NL("34")))
			{	// 3000/3400/5000
				// This check is really done up-stream using the expansion IO card. 
				// Not sure why it was done this way.
				if (!expansionIOAttached)
				{	// baud rate does not work with builtin serial ports!
					allow1200 = false;
					allow2400 = false;
					return;
				}
			}

			if (ModelNumber.StartsWith(Strings.NL("ism"))
				|| ModelNumber.StartsWith(Strings.NL("ez"))
				|| IsInSight7000Series
				|| IsYaskawaSeries
				|| IsAT70(ModelNumber))
			{
				allow1200 = false;
				allow2400 = false;
				return;
			}

			if (ActiveIOModule				== SolmetorIOModule.CIO_Micro
				|| ActiveIOModule			== SolmetorIOModule.CIO_Micro_CC)
			{
				allow1200 = false;
				allow2400 = false;
				return;
			}

			if (ActiveIOModule == SolmetorIOModule.CIO_1400)
			{
				allow1200 = false;
				allow2400 = true;
				return;
			}

			// Otherwise, allow all baud rates.
			allow1200 = true;
			allow2400 = true;
		}

		/// <summary>
		/// Gets a value indicating whether the sensor supports licensing.
		/// </summary>
		public bool LicensingSupported
		{
			get
			{
				return this.Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 0, 242)) >= 0;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the program is compatible with a RAM disk. 
		/// </summary>
		/// <value><c>true</c> if supports RAM disk; otherwise, <c>false</c>.</value>
		public bool RamDiskSupported
		{
			get
			{
				return (this.Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 137)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the sensor firmware supports the EIP Watchdog Timeout
		/// action (i.e. supports the EIP Watchdog Action uint8 defined in P13 of the Ethernet IP
		/// for InSight - 1070 specification).
		/// </summary>
		public bool EipWatchdogTimeoutActionSupported
		{
			get
			{
				return (this.Version.CompareTo(new SolmetorHostVersion(3, 10, 0, 1, 0)) >= 0
					&& this.Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 0)) < 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the sensor supports the native EIP protocol service.
		/// </summary>
		public bool ProtocolServiceSupported
		{
			get
			{
				return (this.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 161)) >= 0);
			}
		}

		/// <summary>
		/// Gets whether the sensor supports the Telnet port (NVT).
		/// </summary>
		/// <value><c>true</c> if Telnet port support; otherwise, <c>false</c>.</value>
		public bool TelnetPortSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 171)) >= 0);
			}
		}	
		
		/// <summary>
		/// Gets whether the API supports the import and export of sensor settings.
		/// </summary>
		public bool ImportExportSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0);
			}
		}

		/// <summary>
		/// Gets whether the API is capable of setting the Ethernet IO device address.
		/// </summary>
		public bool EthernetIOAddressSupported
		{
			get
			{
				return (this.Version.CompareTo(new SolmetorHostVersion(4, 2, 0, 1, 290)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether sensor firmware supports audit messages.
		/// </summary>
		public bool AuditMessagesSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 3, 4, 1, 0)) >= 0) && (Version.CompareTo(4, 3, 5) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether sensor firmware supports Modbus settings.
		/// </summary>
		public bool ModbusSettingsSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether sensor firmware supports the Discrete Trigger Delay time.
		/// </summary>
		public bool DiscreteTriggerDelayTimeSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 4, 0, 1, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether sensor firmware supports TCP/IP adapter PTP time synchronization.
		/// </summary>
		public bool PTPTimeSynchSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether sensor firmware supports the MC Protocol scanner.
		/// </summary>
		public bool MCProtocolScannerSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether sensor firmware supports Profinet settings messaging.
		/// </summary>
		public bool ProfinetSettingsSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether sensor firmware supports online save of the job, network and discrete IO settings.
		/// </summary>
		public bool OnlineJobSaveSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether changing the force network link media type setting is supported on the sensor.
		/// </summary>
		public bool ForceNetworkLinkModeSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(4, 9, 1, 0, 0)) >= 0);
			}
		}

		private bool IsInSight7000Series
		{
			get
			{
				bool ret = (SystemSubtype == SolmetorHostSubtype.InSight7000Series)
					|| (SystemSubtype == SolmetorHostSubtype.InSightDRAVEVIOSeries)
					|| (SystemSubtype == SolmetorHostSubtype.InSightEZ700Series);

				if (!ret)
				{
					ret = IsRogueSeriesModel(mModelNumber);
				}

				return ret;
			}
		}

		private bool IsYaskawaSeries
		{
			get
			{
				bool ret = SystemSubtype == SolmetorHostSubtype.InSightMotoSightSeries;

				if (!ret)
				{
					ret = mModelNumber.StartsWith("MS") || mModelNumber.StartsWith("PC-MS");
				}

				return ret;
			}
		}

		/// <summary>
		/// Gets whether the API is compatible with external light settings in Advantage/Micro sensors.
		/// </summary>
		public bool ExternalLightSettingsSupported
		{
			get
			{
				return (IsInSight7000Series || IsYaskawaSeries) 
					&& (this.Version.CompareTo(new SolmetorHostVersion(4, 7, 0, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets whether the API is compatible with Powerlink settings in ISM sensors.
		/// </summary>
		public bool PowerlinkSettingsSupported
		{
			get
			{
				return (IsInSight7000Series || IsYaskawaSeries) 
					&& (this.Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether sensor firmware resource messages are supported.
		/// </summary>
		public bool ResourceMessagesSupported
		{
			get
			{
				return (Version.CompareTo(4, 9, 0) >= 0);
			}
		}

		/// <summary>
		/// Gets or sets the image resolution for live (online) acquired images.
		/// </summary>
		public SolmetorImageResolution LiveAcquisitionResolution
		{
			get
			{
				return mLiveAcquisitionResolution;
			}
			set
			{
				switch (value)
				{
					case SolmetorImageResolution.Default:
					case SolmetorImageResolution.Full:
					case SolmetorImageResolution.Half:
					case SolmetorImageResolution.Quarter:
						if (mLiveAcquisitionResolution != value)
						{
							mTimer[0]++;

							// Treat SolmetorImageResolution.Default as SolmetorImageResolution.Half.
							if (value == SolmetorImageResolution.Default)
							{
								mLiveAcquisitionResolution = SolmetorImageResolution.Half;
							}
							else
							{
								mLiveAcquisitionResolution = value;
							}
						}
						break;

					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum image rate for realtime acquisitions.
		/// </summary>
		public float LiveAcquisitionMaxImageRate
		{
			get
			{
				return mLiveAcquisitionMaxImageRate;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs(mLiveAcquisitionMaxImageRate - value) >= float.Epsilon)
				{
					mTimer[0]++;
					mLiveAcquisitionMaxImageRate = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the program is compatible with specifying the resolution
		/// of images acquired online.
		/// </summary>
		/// <value><c>true</c> if the program can specify the resolution of images acquired online; 
		/// otherwise, <c>false</c>.</value>
		public bool OnlineImageResolutionSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets or sets the resolution of images acquired online.
		/// </summary>
		/// <remarks>
		/// This property is only supported on InSight v2.90 and later.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">The set value is not a valid resolution.</exception>
		public SolmetorImageResolution OnlineImageResolution
		{
			get
			{
				return mOnlineImageResolution;
			}
			set
			{
				switch (value)
				{
					case SolmetorImageResolution.Default:
					case SolmetorImageResolution.Full:
					case SolmetorImageResolution.Half:
					case SolmetorImageResolution.Quarter:
						if (mOnlineImageResolution != value)
						{
							mTimer[0]++;
							mOnlineImageResolution = value;
						}
						break;

					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum image rate for Online acquisitions.
		/// </summary>
		public float OnlineAcquisitionMaxImageRate
		{
			get
			{
				return mOnlineAcquisitionMaxImageRate;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs(mOnlineAcquisitionMaxImageRate - value) >= float.Epsilon)
				{
					mTimer[0]++;
					mOnlineAcquisitionMaxImageRate = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the program is compatible with specifying the maximum image rate at
		/// which images are acquired online.
		/// </summary>
		/// <value><c>true</c> if the program can specify the maximum image rate at
		/// which images are acquired online; otherwise, <c>false</c>.</value>
		public bool OnlineAcquisitionMaxImageRateSupported
		{
			get
			{
				return (Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 0)) >= 0);
			}
		}

		/// <summary>
		/// Gets or sets the color bit depth of images acquired online.
		/// </summary>
		public SolmetorColorBitDepth OnlineImagesBitDepth
		{
			get
			{
				return mOnlineImagesBitDepth;
			}
			set
			{
				mOnlineImagesBitDepth = value;
			}
		}

		/// <summary>
		/// Gets or sets the color bit depth of images acquired live.
		/// </summary>
		public SolmetorColorBitDepth LiveImagesBitDepth
		{
			get
			{
				return mLiveImagesBitDepth;
			}
			set
			{
				mLiveImagesBitDepth = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the sensor supports record mode.
		/// </summary>
		public bool RecordModeOnSensorSupported
		{
			get
			{
				return this.Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 0, 0)) >= 0;
			}
		}

		/// <summary>
		/// Gets/sets the value indicating whether this system supports FENVAVEL.  Setting this value
		/// may change the cached values of other settings.
		/// </summary>
		public bool FenvavelSupported
		{
			get
			{
				return mFenvavelSettings != null;
			}
			set
			{
				mFenvavelSettings = value ? new SolmetorFenvavelSettings() : null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether admin password reset is supported for this sensor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool AdminPasswordResetSupported
		{
			get
			{
				return this.Version.CompareTo(new SolmetorHostVersion(4, 8, 0, 1, 110)) >= 0;
			}
		}

		/// <summary>
		/// <c>true</c> if the file is improved encoded; <c>false</c> if classic encoding is used.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if improved encoding is supported; otherwise, <c>false</c>.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool IsImprovedEncodingSupported
		{
			get { return SolmetorSensor.IsImprovedEncryptionSupported(this.Version); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return new SolmetorSettings(this);
		}

		#endregion

		#region Internal methods
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void SetIOSettings(SolmetorLocalIOSettings local, SolmetorExpansionIOSettings expansion, 
								  SolmetorUniversalIOSettings universal, SolmetorExpansionIOSettings ethernet, 
								  SolmetorIOModule module, bool deenergize)
		{
			mLocalIOSettings = local;
			mExpansionIOSettings = expansion;
			mUniversalIOSettings = universal;
			mEthernetIOSettings = ethernet;
			ActiveIOModule = module;
			DeEnergizeOutputsWhileOffline = deenergize;
		}

		public void SetSerialPort1Settings(SolmetorSerialSettings serialPort1Settings)
		{
			mSerialSettings[1] = serialPort1Settings;
		}

		/// <summary>
		/// Gets the InSight feature family.
		/// </summary>
		/// <returns>The feature family.</returns>
		public SolmetorInSightFeatureFamily GetFeatureFamily()
		{
			int fam0 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily0);
			int fam1 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily1);
			int fam2 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily2);
			int fam3 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily3);
			int fam4 = GetSecurityBit(SolmetorSupportedTools.FeatureFamily4);

			int fam = (fam4 << 4) | (fam3 << 3) | (fam2 << 2) | (fam1 << 1) | fam0;
			return (SolmetorInSightFeatureFamily)fam;
		}
		#endregion

		#region Internal properties
		internal SolmetorHostVersion Version
		{
			get { return mHostVersion; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public string ModelNumber
		{
			get { return mModelNumber; }
		}

		/// <summary>
		/// SystemType.
		/// </summary>
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorHostType SystemType
		{
			get { return mSystemType; }
		}

		/// <summary>
		/// SystemSubtype.
		/// </summary>
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorHostSubtype SystemSubtype
		{
			get { return mSystemSubtype; }
		}

		internal DateTime BuildDateTime
		{
			get
			{
				return new DateTime(mBuildYear, mBuildMonth, mBuildDay, mBuildHour, mBuildMinute, 0);
			}
		}

		internal string MacAddress
		{
			get
			{
				return MacAddressToString((ulong)mMacAddressLong);
			}
		}

		internal Int64 MacAddressLong
		{
			get
			{
				return mMacAddressLong;
			}
		}

		internal string SerialNumber
		{
			get
			{
				return IntArrayToString(mSerialNumber);
			}
		}

		internal string MonitorVersion
		{
            get { return IntArrayToString(mVersionMonitor); }
		}

		internal string FirmwareUpgradeFilename
		{
			get { return mFirmwareUpgradeFilename; }
		}

		internal int FirmwareUpgradeReconnectDelay
		{
			get { return mFirmwareUpgradeReconnectDelay; }
		}
		#endregion

		#region Internal methods

		internal bool SupportsTool(SolmetorSupportedTools tool)
		{
			return 1 == GetSecurityBit(tool);
		}

		private int GetSecurityBit(SolmetorSupportedTools tool)
		{
			int i = (int)tool - 1;
			if (i < 0 || i >= (mSecurity.Length * 8))
				throw new ArgumentOutOfRangeException(Strings.MemberOfSolmetorSupportedTools());
			return 1 & (mSecurity[i >> 3] >> (i & 0x07));
		}

		internal bool LargeUserListSupported
		{
			get
			{
				return this.Version.CompareTo(4, 04, 2) >= 0;
			}
		}

		internal bool IsEqual(SolmetorSettings settings)
		{
			if (!IsEqualWithoutIO(settings))
				return false;

			if (ActiveIOModule != settings.ActiveIOModule
				|| DeEnergizeOutputsWhileOffline != settings.DeEnergizeOutputsWhileOffline)
			{
				return false;
			}

			return mLocalIOSettings.IsEqual(settings.mLocalIOSettings)
				&& mExpansionIOSettings.IsEqual(settings.mExpansionIOSettings)
				&& mUniversalIOSettings.IsEqual(settings.mUniversalIOSettings)
				&& mEthernetIOSettings.IsEqual(settings.mEthernetIOSettings);
		}

		internal bool IsEqualWithoutIO(SolmetorSettings settings)
		{
			if (mVersion != settings.mVersion
				|| mStartupJob != settings.mStartupJob
				|| mStartupOnline != settings.mStartupOnline
				|| mJobTimeout != settings.mJobTimeout
				|| mHostVersion != settings.mHostVersion
				|| mBuildMonth != settings.mBuildMonth
				|| mBuildDay != settings.mBuildDay
				|| mBuildYear != settings.mBuildYear
				|| mBuildHour != settings.mBuildHour
				|| mBuildMinute != settings.mBuildMinute
				|| mSystemTypeIsp != settings.mSystemTypeIsp
				|| mShowFlyover != settings.mShowFlyover
				|| mVersionFlags != settings.mVersionFlags
				|| mModelNumber != settings.mModelNumber
				|| mExpansionIOSupported != settings.mExpansionIOSupported

				|| mLiveAcquisitionResolution != settings.mLiveAcquisitionResolution
				|| Math.Abs(mLiveAcquisitionMaxImageRate - settings.mLiveAcquisitionMaxImageRate) >= float.Epsilon
				|| mOnlineImageResolution != settings.mOnlineImageResolution
				|| Math.Abs(mOnlineAcquisitionMaxImageRate - settings.mOnlineAcquisitionMaxImageRate) >= float.Epsilon
				|| mRamDiskSize != settings.mRamDiskSize

				|| mLiveImagesBitDepth != settings.mLiveImagesBitDepth
				|| mOnlineImagesBitDepth != settings.mOnlineImagesBitDepth)
			{
				return false;
			}

			for (int i = 0; i < mTimer.Length; ++i)
			{
				if (mTimer[i] != settings.mTimer[i])
					return false;
			}
			for (int i = 0; i < mVersionMonitor.Length; ++i)
			{
				if (mVersionMonitor[i] != settings.mVersionMonitor[i])
					return false;
			}
			for (int i = 0; i < mSerialNumber.Length; ++i)
			{
				if (mSerialNumber[i] != settings.mSerialNumber[i])
					return false;
			}
			for (int i = 0; i < mMacAddress.Length; ++i)
			{
				if (mMacAddress[i] != settings.mMacAddress[i])
					return false;
			}
			for (int i = 0; i < mSecurity.Length; ++i)
			{
				if (mSecurity[i] != settings.mSecurity[i])
					return false;
			}
			for (int i = 0; i < mReserved.Length; ++i)
			{
				if (mReserved[i] != settings.mReserved[i])
					return false;
			}

			return mNetworkSettings.IsEqual(settings.mNetworkSettings)
				&& mSntpSettings.IsEqual(settings.mSntpSettings)
				&& mSerialSettings[0].IsEqual(settings.mSerialSettings[0])
				&& mSerialSettings[1].IsEqual(settings.mSerialSettings[1])
				&& mAuditMessageSettings.IsEqual(settings.mAuditMessageSettings)
				&& SolmetorFenvavelSettings.AreEquivalent(settings.mFenvavelSettings, mFenvavelSettings);
		}

		internal void WriteBinary(IspWriter bw)
		{
			bw.Write(mVersion);
			mSerialSettings[0].WriteBinary(bw);
			mSerialSettings[1].WriteBinary(bw);
			mLocalIOSettings.WriteBinary(bw, 10, 10);
			mNetworkSettings.WriteBinary(bw, this.ProtectedUserOnlineOfflineSupported);
			bw.Write(mStartupJob,    32);
			// Note that signed and unsigned ints are OK.
			bw.Write((mStartupOnline ? 1 : 0));
			bw.Write(mTimer, false);
			bw.Write(mJobTimeout);
			bw.Write((byte)mHostVersion.Major);
			bw.Write((byte)mHostVersion.Minor);
			bw.Write((byte)mHostVersion.Revision);
			bw.Write((byte)mHostVersion.ReleaseTypeInt);
			bw.Write(mVersionMonitor, true);
			bw.Write(mSerialNumber, true);
			bw.Write(mMacAddress, true);
			bw.Write(mSecurity, true);
			bw.Write(mVersionBuild);
			bw.Write(mBuildMonth);
			bw.Write(mBuildDay);
			bw.Write(mBuildYear);
			bw.Write(mBuildHour);
			bw.Write(mBuildMinute);
			bw.Write(mSystemTypeIsp);
			bw.Write(mShowFlyover);
			bw.Write((byte)0);
			bw.Write((byte)0);
			bw.Write((byte)0);
			bw.Write(mVersionFlags | PROCSET_VFLG_NODIO);
			if ((mVersionFlags & PROCSET_VFLG_SNTP) != 0)
			{
				mSntpSettings.WriteBinary(bw);
			}	

			if (Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0)
			{
				bw.Write(mReserved);
				bw.Write(mStartupJob,    PROCSET_VFLG_TEXTUPD);
			}
			else
			{
				bw.Write(mReserved, 0, 48);
			}
		}

		internal void WriteBinaryIOSet(IspWriter bw, bool read)
		{
			// There are about a dozen nearly identical versions of these structures;
			// they share the same header flag bits but have different parsers for the content.
			int flags = 0;

			// Only legal for 4.6 and above.
			bool is46 = this.UniversalIOSupported || this.EthernetIOSupported;

			if (is46)
			{
				int IOVersion = 2;
				int num_modules = 0;

				// Cache the 4.6 stuff
				bw.Write((int)mTypeSelected);
				bw.Write((int)mTypeAttached);
				bw.Write(IOVersion);
				bw.Write(num_modules);
			}
			bw.Write(flags);

			bw.Write((mTypeSelected == SolmetorIOModule.CIO_Standard) ? 0 : 1);
			bw.Write(0);

			// For older versions so as not to break comRead_ReadAssign
			if (is46)
			{
				bw.Write(LocalIOSettings.OutputMask);
				bw.Write(ExpansionIOSettings.OutputMask);
				bw.Write(UniversalIOSettings.OutputMask);
				bw.Write(LocalIOSettings.InputMask);
				bw.Write(ExpansionIOSettings.InputMask);
				bw.Write(UniversalIOSettings.InputMask);
			}
			else
			{
				bw.Write(LocalIOSettings.OutputMask);
				bw.Write(ExpansionIOSettings.OutputMask);
				bw.Write(LocalIOSettings.InputMask);
				bw.Write(ExpansionIOSettings.InputMask);
			}
			bw.Write(mEthernetIOAddress, 16);
			bw.Write((short)mEthernetIOPollRate);
			bw.Write((short)mEthernetIOInactivePollRate);
			bw.Write(0); // M_W1
			bw.Write(0); // M_W2
			bw.Write(mNumModules);
			bw.Write(read ? 0 : mMaxStdIoLines);
			bw.Write(read ? 0 : mMaxExpansionIoLines);

			if (!read)
			{
				for (int i = 0; i < mMaxStdIoLines; i++)
				{
					mLocalIOSettings.WriteBinaryParam(bw, i);
				}
				for (int i = 0; i < mMaxExpansionIoLines; i++)
				{
					mExpansionIOSettings.WriteBinaryParam(bw, i);
				}
				if (mNumModules >= 3)
				{
					for (int i = 0; i < mMaxExpansionIoLines; i++)
					{
						mUniversalIOSettings.WriteBinaryParam(bw, i);
					}
				}
				if (mNumModules >= 4)
				{
					for (int i = 0; i < mMaxExpansionIoLines; i++)
					{
						mEthernetIOSettings.WriteBinaryParam(bw, i);
					}
				}
				
				if (mNumModules >= 4)
				{
					bw.Write(LocalIOSettings.OutputMask);
					bw.Write(ExpansionIOSettings.OutputMask);
					bw.Write(UniversalIOSettings.OutputMask);
					bw.Write(EthernetIOSettings.OutputMask);
					
					bw.Write(LocalIOSettings.InputMask);
					bw.Write(ExpansionIOSettings.InputMask);
					bw.Write(UniversalIOSettings.InputMask);
					bw.Write(EthernetIOSettings.InputMask);
				}
			}
			else
			{
				bw.Write((byte)0); // M_B1
				bw.Write((byte)0); // M_B2
				bw.Write((byte)0); // M_B3
				bw.Write((byte)0); // M_B4
			}
		}

		internal void ReadBinary(IspReader br)
		{
			SolmetorLocalIOSettings localIOSave;

			lock (ReadBinaryLock)
			{
				br.ReadInt32();
				mSerialSettings[0].ReadBinary(br);
				mSerialSettings[1].ReadBinary(br);

				localIOSave = new SolmetorLocalIOSettings(mLocalIOSettings);
				localIOSave.ReadBinary(br, 10, 10);

				mNetworkSettings.ReadBinary(br, (this.Version != null) ? this.LargeUserListSupported : false);

				// Note that signed and unsigned ints are OK.
				mStartupJob = br.ReadString(32);
				if (br.ReadInt32() == 1)
				{
					mStartupOnline = true;
				}
				else
				{
					mStartupOnline = false;
				}
				br.FillIntBuff(mTimer, false);
				mJobTimeout = br.ReadInt32();
				{
					int major = br.ReadByte();
					int minor = br.ReadByte();
					int rev = br.ReadByte();
					int relType = br.ReadByte();
					br.FillIntBuff(mVersionMonitor, true);
					br.FillIntBuff(mSerialNumber, true);
					br.FillIntBuff(mMacAddress, true);
					mMacAddressLong =
						(((Int64)mMacAddress[0] << 40)
						| ((Int64)mMacAddress[1] << 32)
						| ((Int64)mMacAddress[2] << 24)
						| ((Int64)mMacAddress[3] << 16)
						| ((Int64)mMacAddress[4] << 8))
						+ mMacAddress[5];
					br.FillIntBuff(mSecurity, true);
					mVersionBuild = br.ReadInt16();
					mHostVersion = new SolmetorHostVersion(major, minor, rev, relType, mVersionBuild);
				}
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

				if (SntpSupported)
				{
					mSntpSettings.ReadBinary(br);
				}	
				mReserved = br.ReadBytes(84);
				ReadReservedData(new IspReader(new MemoryStream(mReserved), br.Language));

				if (!ExpansionIOSupported)
				{
					mLocalIOSettings = localIOSave;
					mLocalIOSettings.Initialize(this);
				}

				if (Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 205)) >= 0 && br.BaseStream.Position + 256 <= br.BaseStream.Length)
				{
					mStartupJob = br.ReadString(256);
				}
			}
		}

        private void ReadReservedData(IspReader br)
        {
            // Skip the first 16 bytes.
            br.BaseStream.Position = 16;
            if (br.BaseStream.Position + 32 <= br.BaseStream.Length)
            {
                mModelNumber = br.ReadString(32);
                mSerialSettings[0].ModelNumber = mModelNumber;
                mSerialSettings[1].ModelNumber = mModelNumber;

                if (0 == String.Compare(mModelNumber, 0, Strings.NL("PC"), 0, 2, true, CultureInfo.InvariantCulture))
                {
                    mSystemType = SolmetorHostType.InSightEmulator;
                }
                else if (0 == String.Compare(mModelNumber, 0, Strings.NL("VV"), 0, 2, true, CultureInfo.InvariantCulture))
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
                mModelNumber = Strings.NL("Unknown");
                mSystemType = SolmetorHostType.Unknown;
            }

            mSystemSubtype = ParseSystemSubtype(mModelNumber);

            if (br.BaseStream.Position + 36 <= br.BaseStream.Length)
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
        }
        
        private string IntArrayToString(int[] buffer)
		{
			//
			// Since C++ uses a sloppy UTF-16 (similar to UTF-8) encoding
			// but C# uses UTF-16, we must create a byte array first,
			// to convert the data to ASCII format.
			//
			byte[] data = new byte[buffer.Length];
			int i = 0;
			for (; i < buffer.Length && 0 != buffer[i]; i++)
			{
				data[i] = (byte)buffer[i];
			}
			return System.Text.Encoding.ASCII.GetString(data, 0, i);
		}

		private string MacAddressToString(ulong mac)
		{
			ulong macTemp = mac;
			StringBuilder sb = new StringBuilder(32);
			for (int b = 0; b < 6; b++)
			{
				if (b > 0)
				{
					sb.Insert(0, Strings.NL("-"));
				}
				sb.Insert(0, string.Format(CultureInfo.InvariantCulture, Strings.NL("{0:x2}"), macTemp & 0xFF));
				macTemp >>= 8;
			}
			return sb.ToString();
		}

		internal void ReadBinaryIOSet(IspReader br)
		{
			br.ReadInt16();

			int flags = br.ReadInt32();
			br.ReadInt32();
			br.ReadInt32();
			int extraFlags = br.ReadInt32();

			bool IsVersionCompatible = (flags & PROCSET_VFLG_TEXTUPD) != 0;
			bool allowMultiModuleIO = (0 != (flags & PROCSET_VFLG_UPDATENOLOSEJOB));

			// Flags differing from standard procset
			bool EnableLine9SensorLifeLine = (flags & PROCSET_VFLG_LINE9LIFELINE) != 0;

            DeEnergizeOutputsWhileOffline = ((extraFlags & IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE) == IS_IFLG_DEENERGIZE_OUTPUTS_WHILE_OFFLINE);

			if (IsVersionCompatible)
			{
				mTypeSelected = (SolmetorIOModule)br.ReadInt32();
				mTypeAttached = (SolmetorIOModule)br.ReadInt32();
				br.ReadInt32();
				br.ReadInt32();
				br.ReadInt32();
				br.ReadInt32(); // throw away legacy IO Status flag, since it's obsolete anyway.
			}
			else
			{
				// Read and check legacy stuff appropriate for 4.6
				br.ReadInt32();
				mTypeSelected = ((br.ReadInt32() & IS_IFLG_IOREQ) != 0) ? SolmetorIOModule.CIO_1400 : SolmetorIOModule.CIO_Standard;
				mTypeAttached = mTypeSelected;
			}

			bool expIOEnabled = (mTypeSelected != SolmetorIOModule.CIO_Standard);

			// Throw away num_modules. It's not set anywhere else.
			br.ReadInt32(); //v4.6 only

			// ### read legacy i/o lines
			int[] out2=new int[3];
			int[] inp2=new int[3];
			if (IsVersionCompatible)
			{	// If version > 3.3, there is room to do the 3rd expansion location correctly.
				out2[0] = br.ReadInt32();
				out2[1] = br.ReadInt32();
				out2[2] = br.ReadInt32();
				inp2[0] = br.ReadInt32();
				inp2[1] = br.ReadInt32();
				inp2[2] = br.ReadInt32();
			}
			else
			{
				out2[0] = br.ReadInt32();
				out2[1] = br.ReadInt32();
				inp2[0] = br.ReadInt32();
				inp2[1] = br.ReadInt32();
			}

			mEthernetIOAddress = br.ReadString(16);
			if (!SolmetorHost.IsValidHostIPAddress(mEthernetIOAddress) && !SolmetorHost.IsValidHostName(mEthernetIOAddress, true))
			{	// After invalid data has been sent to firmware (via SetSettings), it may have an invalid IP address
				// It will not respond to listmodules messages, so we must handle it in UI.
				mEthernetIOAddress = string.Empty;
			}
			EthernetIOPollRate = br.ReadUInt16();
			EthernetIOInactivePollRate = br.ReadUInt16();
			br.BaseStream.Seek(8, SeekOrigin.Current); // Two pad words

			// V4.6 routines:
			mNumModules = br.ReadInt32();

			// Because of versioning confusion surrounding the acquisition of new io hardware and
			// prefirmware update, we need the way we interpret these masks to change.
			
			// Should be no intersect between version 3.3 or later and 4.6 or later.
			if (!IsVersionCompatible)
			{
				// old, pre-3.3 version doesn't have this field.
				mNumModules = 2; // howsoever many it actually was.
			}
			else if (mNumModules == 0 || mNumModules > 255 || !allowMultiModuleIO)
			{
				// 3.3 or later should never hit this condition. This is not because of anything that 3.3 did,
				// but rather the versioning cacophony for multiport IO.
				mNumModules = 3; // legacy and/or garbage value.
			}
			else if (mNumModules > 4)
			{
				mNumModules = 4;
			}

			mMaxStdIoLines = br.ReadInt32();
			mMaxExpansionIoLines = br.ReadInt32();

			// Sensor Client currently does not expect > 12 lines.
			// Note: This is used by many DLLS, such as Ethernet-IP
			if ((mMaxStdIoLines < MAX_IOSET_LINES_V46) || (!allowMultiModuleIO))
			{
				mMaxStdIoLines = MAX_IOSET_LINES_V46;
				mMaxExpansionIoLines = MAX_IOSET_LINES_V46;
			}

			for (int i = 0; i < mMaxStdIoLines; i++)
			{
				mLocalIOSettings.ReadBinaryParam(br, i);
			}
			
			for (int i = 0; i < mMaxExpansionIoLines; i++)
			{
				mExpansionIOSettings.ReadBinaryParam(br, i);
			}

			if (mNumModules >= 3)
			{
				for (int i = 0; i < mMaxExpansionIoLines; i++)
				{
					mUniversalIOSettings.ReadBinaryParam(br, i);
				}
			}

			if (mNumModules >= 4)
			{
				for (int i = 0; i < mMaxExpansionIoLines; i++)
				{
					mEthernetIOSettings.ReadBinaryParam(br, i);
				}
			}
			else
			{
				// Blank Ethernet IO settings, since this module is not present
				mEthernetIOAddress = "";
				mEthernetIOPollRate = 20;
				mEthernetIOInactivePollRate = 20;
			}

			// If additional IO modules are supported past the ethernet module, skip them
			if (mNumModules > 4)
			{
				for (int i = 4; i < mNumModules; i++)
				{
					br.BaseStream.Seek(60, SeekOrigin.Current);
				}
			}

			if (mNumModules >= 4)
			{
				out2 = new int[mNumModules];
				inp2 = new int[mNumModules];
				
				// grab all of the i/o blobs.
				for (int i = 0; i < mNumModules; i++)
				{
					out2[i] = br.ReadInt32();
				}

				for (int i = 0; i < mNumModules; i++)
				{
					inp2[i] = br.ReadInt32();
				}
			}

			mLocalIOSettings.InputMask  = inp2[0];
			mLocalIOSettings.OutputMask = out2[0];

			mExpansionIOSettings.InputMask  = inp2[1];
			mExpansionIOSettings.OutputMask = out2[1];

			if (mNumModules >= 3)
			{
				mUniversalIOSettings.InputMask  = inp2[2];
				mUniversalIOSettings.OutputMask = out2[2];
			}
			
			if (mNumModules >= 4)
			{
				mEthernetIOSettings.InputMask  = inp2[3];
				mEthernetIOSettings.OutputMask = out2[3];
			}

			mSerialSettings[0].ExpansionIOAttached = expIOEnabled;
			mSerialSettings[1].ExpansionIOAttached = expIOEnabled;

			mLocalIOSettings.Initialize(this);
			mExpansionIOSettings.Initialize(this);
			mUniversalIOSettings.Initialize(this);
			mEthernetIOSettings.Initialize(this);

            //////////////////////////////////////////////////////
            //
            // THE ORDER OF SETTING THE SUPPORTED MODULES MATTERS
            //
            ////////////////////////////////////////////////////// 

            if (EnableLine9SensorLifeLine)
            {
                // Reconstitute the universe of potentially supported modules.
                int nummods = br.ReadInt32();

                List<SolmetorIOModule> modules = new List<SolmetorIOModule>();
                for (int i = 0; i < nummods; ++i)
                {
                    byte b = br.ReadByte();

                    if (0xFF != b)
                    {
                        modules.Add((SolmetorIOModule)b);
                    }
                }

                mSupportedIOModules = modules.ToArray();

                // Read the raw masks that were presented. This has to be done seperately from the 
                // IO lines so that the backlight can be polled right.
                long nlines = ((long)mMaxStdIoLines + ((long)mMaxExpansionIoLines * (mNumModules - 1))) * 4;

                // Only read if the buffer holds the data
                if (mMaxExpansionIoLines >= 0 && br.BaseStream.Position + nlines <= br.BaseStream.Length)
                {
                    // Read the standard IO blob.
                    SolmetorDioFlags[] raw20 = new SolmetorDioFlags[mMaxStdIoLines];

                    // Read the carried data rate back from the device in case it is not in range.
                    SolmetorDioFlags rate = (SolmetorDioFlags)br.ReadInt32();

                    for (int i = 0; i < mMaxStdIoLines; ++i)
                    {
                        raw20[i] = (SolmetorDioFlags)br.ReadInt32();
                    }

                    // Return it with the others.
                    SolmetorDioFlags[][] legacy = new SolmetorDioFlags[mNumModules - 1][];
                    for (int i = 0; i < mNumModules - 1; ++i)
                    {
                        legacy[i] = new SolmetorDioFlags[mMaxExpansionIoLines];
                        for (int j = 0; j < mMaxExpansionIoLines; ++j)
                        {
                            legacy[i][j] = (SolmetorDioFlags)br.ReadInt32();
                        }
                    }

                    mLocalIOSettings.SetIOFlags(raw20, rate, this);
                    mExpansionIOSettings.SetIOFlags(legacy[0], rate, this);
                    if (mNumModules >= 3)
                    {
                        mUniversalIOSettings.SetIOFlags(legacy[1], rate, this);
                    }
                    if (mNumModules >= 4)
                    {
                        mEthernetIOSettings.SetIOFlags(legacy[2], rate, this);
                    }
                }                
            }
            else
            {
                BuildLegacySupportedModuleList();
            }
            
            // Set the active IO module LAST.
            ActiveIOModule = mTypeSelected;
		}

		private void BuildLegacySupportedModuleList()
		{
			List<SolmetorIOModule> modules = new List<SolmetorIOModule>();

			if (DiscreteIOSupported)
			{
				modules.Add(SolmetorIOModule.CIO_Standard);
			}
			if (UniversalIOSupported)
			{
				if (((UniversalIOSettings.Inputs.Count > 0) || (UniversalIOSettings.Outputs.Count > 0)))
				{
					modules.Add(SolmetorIOModule.CIO_1400);
				}
			}
			if (ExpansionIOSupported)
			{
				if ((ExpansionIOSettings.Inputs.Count > 0) || (ExpansionIOSettings.Outputs.Count > 0))
				{
					modules.Add(SolmetorIOModule.CIO_1450);
					modules.Add(SolmetorIOModule.CIO_1460);
				}
			}
			if (EthernetIOSupported)
			{
				if ((EthernetIOSettings.Inputs.Count > 0) || (EthernetIOSettings.Outputs.Count > 0))
				{
					modules.Add(SolmetorIOModule.WAGO_750_341);

                    if (mHostVersion.CompareTo(4, 2, 0) >= 0)
                    {
                        modules.Add(SolmetorIOModule.CIO_Micro);
                    }
                    // CIO_Micro_CC is not added; the firmware does not accept it here.
				}
			}

			mSupportedIOModules = modules.ToArray();
		}

		#endregion

		#region Public static methods

		/// <summary>
		/// Gets the supported languages in which the program can display text.
		/// </summary>
		/// <returns>Language codes of supported languages.</returns>
		public static IEnumerable<string> GetSupportedLanguages()
		{
			return supportedLanguages;
		}

		#endregion

		#region Private static members

		private static readonly List<string> supportedLanguages = new List<string>()
		{
			"en",
			"de",
			"fr",
			"it",
			"ja",
			"zh-CHS",
			"pt",
			"es",
			"ko"
		};

		#endregion

        #region Static methods

        /// <summary>
        /// Gets a value indicating whether [is AT70] [the specified model number].
        /// </summary>
        /// <param name="modelNumber">The model number.</param>
        /// <returns>
        /// 	<c>true</c> if [is AT70] [the specified model number]; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings", Justification = "Legacy code")]
        internal static bool IsAT70(string modelNumber)
        {
            string modelToParse = (modelNumber ?? "").ToLower();
            return modelToParse.StartsWith("adv100")
                || modelToParse.StartsWith("advantage")
                || modelToParse.StartsWith("ae");
        }

        /// <summary>
        /// Determines if the model number is a Rogue 7000 series
        /// </summary>
        /// <param name="modelNumber"></param>
        /// <returns></returns>
        internal static bool IsRogueSeriesModel(string modelNumber)
        {
            
            return modelNumber.StartsWith("7") || modelNumber.StartsWith("PC-7")
                || modelNumber.Contains("ez7") || modelNumber.StartsWith("DRAVEVIO");
        }
        
        /// <summary>
        /// Gets a value indicating whether [is an 8405 model number] [the specified model number].
        /// </summary>
        /// <param name="modelNumber">The model number.</param>
        /// <returns><c>true</c> if [is 8405] [the specified model number]; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings", Justification = "Legacy code")]
        internal static bool Is8405(string modelNumber)
        {
            string modelToParse = (modelNumber ?? "").ToLower();
            return modelToParse.StartsWith("ism5g") || modelToParse.StartsWith("pc-ism5g")
                || modelToParse.StartsWith("is84") || modelToParse.StartsWith("pc-is84")
                || modelToParse.StartsWith("84") || modelToParse.StartsWith("pc-84");
        }


        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings", Justification = "Legacy code")]
        internal static SolmetorHostSubtype ParseSystemSubtype(string model)
        {
            SolmetorHostSubtype subtype = SolmetorHostSubtype.InSightGeneric;
            string modelToParse = (model ?? string.Empty).ToLower().Trim();

            if (modelToParse.Equals("ism1000lr"))
            {
                subtype = SolmetorHostSubtype.InSightMicro1000LR;
            }
            else if (modelToParse.StartsWith("7"))
            {
                subtype = SolmetorHostSubtype.InSight7000Series;
            }
            else if (modelToParse.StartsWith("is_ez7"))
            {
                subtype = SolmetorHostSubtype.InSightEZ700Series;
            }
            else if (modelToParse.StartsWith("ms"))
            {
                subtype = SolmetorHostSubtype.InSightMotoSightSeries;
            }
            else if (modelToParse.StartsWith(SolmetorHostSensor.InSightMicroSeriesPrefix))
            {
                subtype = SolmetorHostSubtype.InSightMicroSeries;
            }
            else if (modelToParse.StartsWith(SolmetorHostSensor.InSightEZSeriesPrefix))
            {
                subtype = SolmetorHostSubtype.InSightEZSeries;
            }
            else if (modelToParse.StartsWith(SolmetorHostSensor.InSightAdvantageSeriesPrefix))
            {
                subtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (IsAT70(modelToParse))
            {
                subtype = SolmetorHostSubtype.InSightAdvantageEngineSeries;
            }
            else if (modelToParse.Equals("500"))
            {
                subtype = SolmetorHostSubtype.InSight500Series;
            }
            else if (modelToParse.StartsWith("5"))
            {
                subtype = SolmetorHostSubtype.InSight5000Series;
            }
            else if (modelToParse.StartsWith("34"))
            {
                subtype = SolmetorHostSubtype.InSight3400;
            }
            else if (modelToParse.StartsWith("17"))
            {
                subtype = SolmetorHostSubtype.InSight1700SeriesWaferReader;
            }
            else if (modelToParse.StartsWith("pc"))
            {
                subtype = SolmetorHostSubtype.InSightEmulatorPcHost;
            }
            else if (modelToParse.StartsWith("vv"))
            {
                subtype = SolmetorHostSubtype.VisionViewGeneric;
            }
            else if (modelToParse.StartsWith("dravevio"))
            {
                subtype = SolmetorHostSubtype.InSightDRAVEVIOSeries;
            }
            else if (Is8405(modelToParse))
            {
                subtype = SolmetorHostSubtype.InSight8000Series;
            }
            else if (modelToParse.StartsWith("is2000m-"))
            {
                subtype = SolmetorHostSubtype.InSight2000Series;
            }
            return subtype;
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
