/*
 * Holds the state of one sensor as settable properties, each of which stores its value in a
 * private field and then passes an expression naming that property to NotifyPropertyChanged from
 * the base class. No setter checks whether the value actually changed. Most members are plain
 * storage; UpdateProgress is the exception, because it is forced to 100 once the internal
 * IsCompleted flag is set. GetPassword and GetEncoding derive their results from two stored
 * settings, IsImprovedEncryptionSupported and Language. Copy, which the copy constructor also
 * uses, moves a fixed set of properties one at a time through their setters, so every transfer
 * raises its own notification on the receiving instance.
 */
using System;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Cognex.InSight.FirmwareUpdate.Internal;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate
{
    /// <summary>
    /// The attribute is needed because several public properties (DmccProductId, HwType, SysType,
    /// UpdType) are UInt32, which is not a CLS-compliant type.
    /// </summary>
    [CLSCompliant(false)]
    public class SensorModel : ModelBaseCore<SensorModel>
    {
        /// <summary>
        /// These are backing fields for the public properties below. Reference-typed fields start
        /// as null, numeric ones at 0 and Boolean ones at false. The exceptions are mFlashSize and
        /// mFirmwareUpgradeReconnectDelay, which are declared further down with an initial value of
        /// -1.
        /// </summary>
        private String mHostName;
        private Version mVersion;
        private IPAddress mIPAddress;
        private Boolean mIsEmulator;
        /// <summary>
        /// This field backs the MacAddress property; it has no property of its own name.
        /// </summary>
        private String mMacIdString;
        private Int64 mMacAddressLong;
        private Int32 mTelnetPort;
        private Int32 mDmccPort;
        private Boolean mInFailSafeMode;
        private UInt32 mDmccProductId;
        private Boolean mLocked;
        private Boolean mCancelled;
        private Boolean mSensorOnline;
        private Version mFailSafeVersion;
        private Version mBootVersion;
        private Version mMinVersion;
        private Version mFactoryInstalledVersion;
        private UInt32 mHwType;
        private UInt32 mSysType;
        private UInt32 mUpdType;
        private Boolean mInformationRead;
        private Boolean mUpgradeSupported;
        private Boolean mInvalidLoginToDetermineSupport;
        private String mUpgradeFileFromSensor;
        private CognexLanguage mLanguage;
        private Boolean mUpdating;
        private Boolean mRebooting;
        private Int32 mUpdateProgress;
        private String mUpdateStatus;
        private Boolean mAuthorized;
        private Boolean mManualRebootRequired;
        private Boolean mIsImprovedEncryptionSupported;

        /// <summary>
        /// Every setter in this class follows the same order: store first, then notify. Because
        /// there is no equality check, assigning the current value again still raises a
        /// notification for that property.
        /// </summary>
        public String HostName
        {
            set
            {
                mHostName = value;
                NotifyPropertyChanged(m => m.HostName);
            }
            get
            {
                return mHostName;
            }
        }
        public Version Version
        {
            set
            {
                mVersion = value;
                NotifyPropertyChanged(m => m.Version);
            }
            get
            {
                return mVersion;
            }
        }
        public IPAddress IPAddress
        {
            set
            {
                mIPAddress = value;
                NotifyPropertyChanged(m => m.IPAddress);
            }
            get
            {
                return mIPAddress;
            }
        }
        public Boolean IsEmulator
        {
            set
            {
                mIsEmulator = value;
                NotifyPropertyChanged(m => m.IsEmulator);
            }
            get
            {
                return mIsEmulator;
            }
        }
        /// <summary>
        /// MacAddress (a string) and MacAddressLong are independent of each other. Setting one
        /// neither parses into nor updates the other, so callers must keep the two consistent
        /// themselves.
        /// </summary>
        public String MacAddress
        {
            set
            {
                mMacIdString = value;
                NotifyPropertyChanged(m => m.MacAddress);
            }
            get
            {
                return mMacIdString;
            }
        }
        public Int64 MacAddressLong
        {
            set
            {
                mMacAddressLong = value;
                NotifyPropertyChanged(m => m.MacAddressLong);
            }
            get
            {
                return mMacAddressLong;
            }
        }
        public Int32 TelnetPort
        {
            set
            {
                mTelnetPort = value;
                NotifyPropertyChanged(m => m.TelnetPort);
            }
            get
            {
                return mTelnetPort;
            }
        }
        public Int32 DmccPort
        {
            set
            {
                mDmccPort = value;
                NotifyPropertyChanged(m => m.DmccPort);
            }
            get
            {
                return mDmccPort;
            }
        }
        public Boolean InFailSafeMode
        {
            set
            {
                mInFailSafeMode = value;
                NotifyPropertyChanged(m => m.InFailSafeMode);
            }
            get
            {
                return mInFailSafeMode;
            }
        }
        public UInt32 DmccProductId
        {
            set
            {
                mDmccProductId = value;
                NotifyPropertyChanged(m => m.DmccProductId);
            }
            get
            {
                return mDmccProductId;
            }
        }
        public Boolean Locked
        {
            set
            {
                mLocked = value;
                NotifyPropertyChanged(m => m.Locked);
            }
            get
            {
                return mLocked;
            }
        }
        public Boolean Cancelled
        {
            set
            {
                mCancelled = value;
                NotifyPropertyChanged(m => m.Cancelled);
            }
            get
            {
                return mCancelled;
            }
        }
        public Boolean SensorOnline
        {
            set
            {
                mSensorOnline = value;
                NotifyPropertyChanged(m => m.SensorOnline);
            }
            get
            {
                return mSensorOnline;
            }
        }
        /// <summary>
        /// The backing field mFlashSize is declared later with an initializer of -1. A freshly
        /// constructed instance therefore reads -1 here, not 0, until something assigns a value.
        /// </summary>
        public Int32 FlashSize
        {
            set
            {
                mFlashSize = value;
                NotifyPropertyChanged(m => m.FlashSize);
            }
            get
            {
                return mFlashSize;
            }
        }
        public Version FailSafeVersion
        {
            set
            {
                mFailSafeVersion = value;
                NotifyPropertyChanged(m => m.FailSafeVersion);
            }
            get
            {
                return mFailSafeVersion;
            }
        }
        public Version BootVersion
        {
            set
            {
                mBootVersion = value;
                NotifyPropertyChanged(m => m.BootVersion);
            }
            get
            {
                return mBootVersion;
            }
        }
        public Version MinVersion
        {
            set
            {
                mMinVersion = value;
                NotifyPropertyChanged(m => m.MinVersion);
            }
            get
            {
                return mMinVersion;
            }
        }
        public Version FactoryInstalledVersion
        {
            set
            {
                mFactoryInstalledVersion = value;
                NotifyPropertyChanged(m => m.FactoryInstalledVersion);
            }
            get
            {
                return mFactoryInstalledVersion;
            }
        }
        public UInt32 HwType
        {
            set
            {
                mHwType = value;
                NotifyPropertyChanged(m => m.HwType);
            }
            get
            {
                return mHwType;
            }
        }
        public UInt32 SysType
        {
            set
            {
                mSysType = value;
                NotifyPropertyChanged(m => m.SysType);
            }
            get
            {
                return mSysType;
            }
        }
        public UInt32 UpdType
        {
            set
            {
                mUpdType = value;
                NotifyPropertyChanged(m => m.UpdType);
            }
            get
            {
                return mUpdType;
            }
        }
        public Boolean InformationRead
        {
            set
            {
                mInformationRead = value;
                NotifyPropertyChanged(m => m.InformationRead);
            }
            get
            {
                return mInformationRead;
            }
        }
        public Boolean UpgradeSupported
        {
            set
            {
                mUpgradeSupported = value;
                NotifyPropertyChanged(m => m.UpgradeSupported);
            }
            get
            {
                return mUpgradeSupported;
            }
        }
        public Boolean InvalidLoginToDetermineSupport
        {
            set
            {
                mInvalidLoginToDetermineSupport = value;
                NotifyPropertyChanged(m => m.InvalidLoginToDetermineSupport);
            }
            get
            {
                return mInvalidLoginToDetermineSupport;
            }
        }
        public String UpgradeFileFromSensor
        {
            set
            {
                mUpgradeFileFromSensor = value;
                NotifyPropertyChanged(m => m.UpgradeFileFromSensor);
            }
            get
            {
                return mUpgradeFileFromSensor;
            }
        }
        /// <summary>
        /// As with FlashSize, the backing field starts at -1. A new instance reports -1 until a
        /// value is assigned.
        /// </summary>
        public Int32 FirmwareUpgradeReconnectDelay
        {
            set
            {
                mFirmwareUpgradeReconnectDelay = value;
                NotifyPropertyChanged(m => m.FirmwareUpgradeReconnectDelay);
            }
            get
            {
                return mFirmwareUpgradeReconnectDelay;
            }
        }
        public CognexLanguage Language
        {
            set
            {
                mLanguage = value;
                NotifyPropertyChanged(m => m.Language);
            }
            get
            {
                return mLanguage;
            }
        }
        public Boolean Updating
        {
            set
            {
                mUpdating = value;
                NotifyPropertyChanged(m => m.Updating);
            }
            get
            {
                return mUpdating;
            }
        }
        public Boolean Rebooting
        {
            set
            {
                mRebooting = value;
                NotifyPropertyChanged(m => m.Rebooting);
            }
            get
            {
                return mRebooting;
            }
        }
        /// <summary>
        /// Once IsCompleted is true, any assigned value is replaced by 100 before it is stored and
        /// notified. For example, with IsCompleted set, assigning 40 stores and reports 100. While
        /// IsCompleted is false the value is stored exactly as given, with no range check, so
        /// negative values or values above 100 pass straight through.
        /// </summary>
        public Int32 UpdateProgress
        {
            set
            {
                if (IsCompleted)
                    value = 100;
                mUpdateProgress = value;
                NotifyPropertyChanged(m => m.UpdateProgress);
            }
            get
            {
                return mUpdateProgress;
            }
        }
        public String UpdateStatus
        {
            set
            {
                mUpdateStatus = value;
                NotifyPropertyChanged(m => m.UpdateStatus);
            }
            get
            {
                return mUpdateStatus;
            }
        }
        public Boolean Authorized
        {
            set
            {
                mAuthorized = value;
                NotifyPropertyChanged(m => m.Authorized);
            }
            get
            {
                return mAuthorized;
            }
        }
        public Boolean ManualRebootRequired
        {
            set
            {
                mManualRebootRequired = value;
                NotifyPropertyChanged(m => m.ManualRebootRequired);
            }
            get
            {
                return mManualRebootRequired;
            }
        }
        public Boolean IsImprovedEncryptionSupported
        {
            set
            {
                mIsImprovedEncryptionSupported = value;
                NotifyPropertyChanged(m => m.IsImprovedEncryptionSupported);
            }
            get
            {
                return mIsImprovedEncryptionSupported;
            }
        }
        /// <summary>
        /// Logger is an auto-property. It raises no notification and is not transferred by Copy.
        /// </summary>
        internal Internal.Logger Logger { get; set; }

        /// <summary>
        /// The result depends only on IsImprovedEncryptionSupported. When it is false, the password
        /// comes back unchanged and the encoding argument is ignored. When it is true, both
        /// arguments go to Telephone.CallAndPrefix and its result is returned. Since Copy transfers
        /// IsImprovedEncryptionSupported, a copied model takes the same branch as its source.
        /// </summary>
        internal String GetPassword(String password, Encoding encoding)
        {
            return IsImprovedEncryptionSupported ? Telephone.CallAndPrefix(password, encoding) : password;
        }

        /// <summary>
        /// The encoding is chosen solely from Language. Copy does not transfer Language, so a
        /// copied model's encoding follows its own Language value, not the source's.
        /// </summary>
        internal Encoding GetEncoding()
        {
            return InSightEncoding.GetEncoding(Language);
        }

        /// <summary>
        /// RebootComplete, WasOnline and IsCompleted are internal auto-properties. They raise no
        /// change notification and Copy does not transfer them.
        /// </summary>
        internal TaskCompletionSource<SensorModel> RebootComplete { get; set; }

        internal Boolean WasOnline { get; set; }

        private Int32 mFlashSize = -1;

        private Int32 mFirmwareUpgradeReconnectDelay = -1;

        /// <summary>
        /// Within this class, IsCompleted is read only by the UpdateProgress setter. Setting it
        /// does not alter progress that is already stored; only the next assignment to
        /// UpdateProgress is forced to 100.
        /// </summary>
        internal Boolean IsCompleted { get; set; }

        /// <summary>
        /// The dispatcher is optional and goes to the base constructor unchanged, so when it is
        /// omitted, null is what the base receives.
        /// </summary>
        public SensorModel(IDispatcher dispatcher = null)
            :base(dispatcher)
        {
        }

        /// <summary>
        /// copy.Dispatcher is read before the base constructor runs. A null copy therefore throws
        /// NullReferenceException before anything is transferred. Otherwise the new instance uses
        /// the same dispatcher as its source and is then filled in by Copy.
        /// </summary>
        public SensorModel(SensorModel copy)
            : base(copy.Dispatcher)
        {
           Copy(copy);
        }

        /// <summary>
        /// Each source property is assigned through this instance's setter, one after another, so
        /// thirty-two change notifications are raised in the order listed. Reference-typed values
        /// such as Version and IPAddress are assigned by reference, so both models hold the same
        /// objects rather than clones. Language, Cancelled, Logger, RebootComplete, WasOnline and
        /// IsCompleted are not assigned here and keep this instance's existing values. A null copy
        /// throws on the first line, before anything has changed.
        /// </summary>
        public void Copy(SensorModel copy)
        {
            HostName = copy.HostName;
            IPAddress = copy.IPAddress;
            MacAddress = copy.MacAddress;
            MacAddressLong = copy.MacAddressLong;
            Version = copy.Version;
            IsEmulator = copy.IsEmulator;
            IsImprovedEncryptionSupported = copy.IsImprovedEncryptionSupported;
            SysType = copy.SysType;
            HwType = copy.HwType;
            UpdType = copy.UpdType;
            TelnetPort = copy.TelnetPort;
            Authorized = copy.Authorized;
            UpdateStatus = copy.UpdateStatus;
            // This goes through this instance's UpdateProgress setter, which checks this
            // instance's IsCompleted flag, not the source's. If this model is already completed,
            // it records 100 whatever the source reports. In the copy constructor IsCompleted is
            // still false, so the source value is kept as it is.
            UpdateProgress = copy.UpdateProgress;
            Updating = copy.Updating;
            Rebooting = copy.Rebooting;
            // FirmwareUpgradeReconnectDelay and FlashSize take the source values, including the
            // initial -1 if the source never set them.
            FirmwareUpgradeReconnectDelay = copy.FirmwareUpgradeReconnectDelay;
            FlashSize = copy.FlashSize;
            SensorOnline = copy.SensorOnline;
            UpgradeSupported = copy.UpgradeSupported;
            UpgradeFileFromSensor = copy.UpgradeFileFromSensor;
            ManualRebootRequired = copy.ManualRebootRequired;
            MinVersion = copy.MinVersion;
            FactoryInstalledVersion = copy.FactoryInstalledVersion;
            InformationRead = copy.InformationRead;
            InvalidLoginToDetermineSupport = copy.InvalidLoginToDetermineSupport;
            Locked = copy.Locked;
            InFailSafeMode = copy.InFailSafeMode;
            DmccProductId = copy.DmccProductId;
            DmccPort = copy.DmccPort;
            BootVersion = copy.BootVersion;
            FailSafeVersion = copy.FailSafeVersion;
        }

    }
}
