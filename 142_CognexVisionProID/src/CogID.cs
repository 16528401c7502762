/*
 * Holds the settings for reading 1D and 2D codes around a native tool pointer: general options,
 * one settings object per symbology, and trained data for DataMatrix and QR Code. Each property
 * setter checks for disposal, validates the value, stores it, and calls OnChanged with one Sf bit
 * flag, but only when the value actually differs. The DataMatrix and QRCode settings objects are
 * watched through Changed handlers that call Untrain. ValidateTrainedData untrains and throws when
 * the enabled symbologies no longer fit the trained data. Native calls return an integer status
 * that MapStatus turns into exceptions, and disposal goes through Dispose(bool) to DisposeManaged
 * or bih.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ID.Internal;
using Cognex.VisionPro.ID.Resources;
namespace Cognex.VisionPro.ID
{
    [Serializable]
    public partial class CogID : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// Sf0 is private and has the same value, 1, as SfNumToFind.
        /// </summary>
        private const long Sf0 = 1;
        /// <summary>
        /// Each public flag is a distinct power of two, so several can be ORed into one OnChanged
        /// call and tested with a mask. For example, Untrain sends SfTrained | SfTrainedData =
        /// 2097152 | 1048576 = 3145728.
        /// </summary>
        public const long SfNumToFind = 1;
        public const long SfTimeoutEnabled = 2;
        public const long SfTimeout = 4;
        public const long SfI2Of5 = 8;
        public const long SfCode39 = 16;
        public const long SfCode128 = 32;
        public const long SfUpcEan = 64;
        public const long SfFourState = 128;
        public const long SfPostnet = 256;
        public const long SfPlanet = 512;
        public const long SfDataBar = 1024;
        public const long SfCode93 = 2048;
        public const long SfCodabar = 4096;
        public const long SfPharmacode = 8192;
        public const long SfPDF417 = 16384;
        public const long SfDataMatrix = 32768;
        public const long SfQRCode = 65536;
        public const long SfDecodedStringCodePage = 131072;
        public const long SfProcessingMode = 262144;
        public const long SfAllowIdenticalSymbols = 524288;
        public const long SfTrainedData = 1048576;
        public const long SfTrained = 2097152;
        public const long SfShortQuietZone = 4194304;
        public const long SfEANUCCComposite = 8388608;
        public const long SfAllowPartialResults = 16777216;
        /// <summary>
        /// This is the next power of two after the last flag, 2^25. It is protected, so subclasses
        /// can see where the unused bits start.
        /// </summary>
        protected const long SfNextSf = 33554432;
        /// <summary>
        /// The native tool pointer is NonSerialized, so a deserialized instance holds a null
        /// pointer here. Untrain passes this pointer to the native call.
        /// </summary>
        [NonSerialized()]
        unsafe private cid_symbolTool* mSymbolTool;
        private int mScratchpadWidth;
        private int mScratchpadHeight;
        /// <summary>
        /// These are backing fields for the properties below. Setters compare against them to
        /// decide whether a change notification is needed.
        /// </summary>
        private int mNumToFind;
        private double mTimeout;
        private bool mTimeoutEnabled;
        private CogIDCodePageConstants mDecodedStringCodePage;
        private CogIDProcessingModeConstants mProcessingMode;
        private bool mAllowIdenticalSymbols;
        /// <summary>
        /// mTrained is exposed read-only through Trained. Untrain clears it.
        /// </summary>
        private bool mTrained;
        private bool mShortQuietZone;
        private CogIDCode39 mCode39;
        private CogIDCode93 mCode93;
        private CogIDCode128 mCode128;
        private CogIDPharmacode mPharmacode;
        private CogIDCodabar mCodabar;
        private CogIDI2Of5 mI2Of5;
        private CogIDPostnet mPostnet;
        private CogIDPlanet mPlanet;
        private CogIDDataBar mDataBar;
        private CogIDPDF417 mPDF417;
        private CogIDFourState mFourState;
        private CogIDUpcEan mUpcEan;
        private CogIDDataMatrix mDataMatrix;
        private CogIDQRCode mQRCode;
        /// <summary>
        /// mTrainedData is exposed read-only. Untrain sets it to null when DataMatrix or QRCode is
        /// enabled.
        /// </summary>
        private CogIDTrainedData mTrainedData;
        private CogIDEANUCCComposite mEANUCCComposite;
        private bool mAllowPartialResults;
        /// <summary>
        /// mIsDisposed is NonSerialized, so a deserialized object starts with it false. Every
        /// property accessor below checks it first.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        /// <summary>
        /// The static constructor runs once per AppDomain, before the first instance or static
        /// member is used. This way the native install calls happen before any native status can be
        /// mapped. MapStatus has cases for a symbology or 2D code quality not being installed.
        /// </summary>
        unsafe static CogID()
        {
            unsafe {
                Module1.cid_installAll();
                Module1.cid_installCodeQuality2D();
            }
        }
        /// <summary>
        /// DisposeManaged detaches the two Changed handlers, drops all symbology references, and
        /// ends with bih.
        /// </summary>
        private void DisposeManaged()
        {
            // mQRCode doubles as a done marker. After the first run it is null, so a second call
            // returns at once and does not unsubscribe or call bih again.
            if (mQRCode == null)
                return;
            // The handlers must be removed while the fields still point to the subscribed objects.
            // Otherwise those objects would keep references to this instance through its
            // delegates.
            mQRCode.Changed -= new CogChangedEventHandler(OnQRCodeChanged);
            mDataMatrix.Changed -= new CogChangedEventHandler(OnDMChanged);
            mCode39 = null;
            mCode93 = null;
            mCode128 = null;
            mCodabar = null;
            mPharmacode = null;
            mI2Of5 = null;
            mPostnet = null;
            mPlanet = null;
            mDataBar = null;
            mPDF417 = null;
            mFourState = null;
            mUpcEan = null;
            mDataMatrix = null;
            mQRCode = null;
            mTrainedData = null;
            mEANUCCComposite = null;
            bih();
        }
        /// <summary>
        /// Values below 1 throw ArgumentException. Any int also satisfies the upper comparison with
        /// Int64.MaxValue, so only the lower bound ever rejects a value. Assigning the current
        /// value raises no change.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public int NumToFind {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("NumToFind");
                return mNumToFind;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("NumToFind");
                if(value >= 1 && value <= System.Int64.MaxValue) {
                    if(value != mNumToFind) {
                        mNumToFind = value;
                        OnChanged(SfNumToFind);
                    }
                }
                else {
                    throw new System.ArgumentException(String.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkInvalidNumToFind), "NumToFind"), "NumToFind");
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration), DefaultValue(5000d), CogRangeDouble(0, System.Double.MaxValue)]
        public double Timeout {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Timeout");
                return mTimeout;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Timeout");
                // For example, 5000 and 0 are accepted, and -1 throws ArgumentOutOfRangeException.
                // Positive infinity also throws because it compares greater than Double.MaxValue.
                // NaN fails both comparisons, so it passes the check, and since NaN != anything is
                // true, it is stored and reported each time it is set.
                if(!(value < 0) && !(value > System.Double.MaxValue)) {
                    if(value != mTimeout) {
                        mTimeout = value;
                        OnChanged(SfTimeout);
                    }
                }
                else {
                    throw new System.ArgumentOutOfRangeException("newVal", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "newValue", 0d, System.Double.MaxValue));
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon), DefaultValue(false)]
        public bool TimeoutEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("TimeoutEnabled");
                return mTimeoutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("TimeoutEnabled");
                // Booleans need no range check; an unchanged value is simply not reported.
                if(value != mTimeoutEnabled) {
                    mTimeoutEnabled = value;
                    OnChanged(SfTimeoutEnabled);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon)]
        public CogIDCodePageConstants DecodedStringCodePage {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DecodedStringCodePage");
                return mDecodedStringCodePage;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DecodedStringCodePage");
                // The allowed set is the underlying values 1200–1201 and 12000–12001, plus the
                // five named constants. For example, 1201 passes, but 1202 throws
                // ArgumentException unless it equals one of the named members.
                if((int)value >= 1200 && (int)value <= 1201 || value == CogIDCodePageConstants.Japanese || value == CogIDCodePageConstants.SimplifiedChinese || value == CogIDCodePageConstants.Korean || value == CogIDCodePageConstants.ANSILatin1 || (int)value >= 12000 && (int)value <= 12001 || value == CogIDCodePageConstants.UTF8) {
                    if(value != mDecodedStringCodePage) {
                        mDecodedStringCodePage = value;
                        OnChanged(SfDecodedStringCodePage);
                    }
                }
                else {
                    throw new System.ArgumentException(String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "DecodedStringCodePage"), "DecodedStringCodePage");
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon)]
        public CogIDProcessingModeConstants ProcessingMode {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProcessingMode");
                return mProcessingMode;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProcessingMode");
                // Casting to uint keeps only underlying values 0 and 1. A negative value such as
                // -1 wraps to 4294967295 and is rejected like any value above 1.
                if((uint)value <= 1u) {
                    if(value != mProcessingMode) {
                        mProcessingMode = value;
                        OnChanged(SfProcessingMode);
                    }
                }
                else {
                    throw new System.ArgumentException(String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "ProcessingMode"), "ProcessingMode");
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon)]
        public bool AllowPartialResults {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AllowPartialResults");
                return mAllowPartialResults;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AllowPartialResults");
                if(value != mAllowPartialResults) {
                    mAllowPartialResults = value;
                    OnChanged(SfAllowPartialResults);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon)]
        public bool AllowIdenticalSymbols {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AllowIdenticalSymbols");
                return mAllowIdenticalSymbols;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AllowIdenticalSymbols");
                if(value != mAllowIdenticalSymbols) {
                    mAllowIdenticalSymbols = value;
                    OnChanged(SfAllowIdenticalSymbols);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Uncommon)]
        public bool ShortQuietZone {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ShortQuietZone");
                return mShortQuietZone;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ShortQuietZone");
                if(value != mShortQuietZone) {
                    mShortQuietZone = value;
                    OnChanged(SfShortQuietZone);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDCode39 Code39 {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code39");
                return mCode39;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code39");
                // Symbology settings can never be replaced by null. The check throws before
                // anything is stored, so the getters used by DisableAllCodes and the validation
                // methods can rely on a non-null object.
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                // The comparison is by reference, so assigning the same instance raises nothing. A
                // different instance raises SfCode39 even if its settings are equal.
                if (value != mCode39) {
                    mCode39 = value;
                    OnChanged(SfCode39);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDCode93 Code93 {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code93");
                return mCode93;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code93");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mCode93) {
                    mCode93 = value;
                    OnChanged(SfCode93);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDCode128 Code128 {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code128");
                return mCode128;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Code128");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mCode128) {
                    mCode128 = value;
                    OnChanged(SfCode128);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDPharmacode Pharmacode {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Pharmacode");
                return mPharmacode;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Pharmacode");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mPharmacode) {
                    mPharmacode = value;
                    OnChanged(SfPharmacode);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDDataMatrix DataMatrix {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DataMatrix");
                return mDataMatrix;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DataMatrix");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mDataMatrix) {
                    // The handler moves from the old object to the new one before OnChanged runs.
                    // Edits made later through the old object then no longer trigger Untrain, and
                    // edits to the new object do.
                    mDataMatrix.Changed -= new CogChangedEventHandler(OnDMChanged);
                    mDataMatrix = value;
                    mDataMatrix.Changed += new CogChangedEventHandler(OnDMChanged);
                    OnChanged(SfDataMatrix);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDQRCode QRCode {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("QRCode");
                return mQRCode;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("QRCode");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mQRCode) {
                    // Same swap as DataMatrix: detach from the outgoing QR settings and attach to
                    // the incoming ones, so only the current object can cause an Untrain.
                    mQRCode.Changed -= new CogChangedEventHandler(OnQRCodeChanged);
                    mQRCode = value;
                    mQRCode.Changed += new CogChangedEventHandler(OnQRCodeChanged);
                    OnChanged(SfQRCode);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDCodabar Codabar {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Codabar");
                return mCodabar;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Codabar");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mCodabar) {
                    mCodabar = value;
                    OnChanged(SfCodabar);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDI2Of5 I2Of5 {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("I2Of5");
                return mI2Of5;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("I2Of5");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mI2Of5) {
                    mI2Of5 = value;
                    OnChanged(SfI2Of5);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDPostnet Postnet {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Postnet");
                return mPostnet;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Postnet");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mPostnet) {
                    mPostnet = value;
                    OnChanged(SfPostnet);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDPlanet Planet {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Planet");
                return mPlanet;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Planet");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mPlanet) {
                    mPlanet = value;
                    OnChanged(SfPlanet);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDDataBar DataBar {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DataBar");
                return mDataBar;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DataBar");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mDataBar) {
                    mDataBar = value;
                    OnChanged(SfDataBar);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDPDF417 PDF417 {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("PDF417");
                return mPDF417;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("PDF417");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mPDF417) {
                    mPDF417 = value;
                    OnChanged(SfPDF417);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDFourState FourState {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("FourState");
                return mFourState;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("FourState");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mFourState) {
                    mFourState = value;
                    OnChanged(SfFourState);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDUpcEan UpcEan {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UpcEan");
                return mUpcEan;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UpcEan");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mUpcEan) {
                    mUpcEan = value;
                    OnChanged(SfUpcEan);
                }
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.InteractiveConfiguration)]
        public CogIDEANUCCComposite EANUCCComposite {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("EANUCCComposite");
                return mEANUCCComposite;
            }
            set {
                if (mIsDisposed)
                    throw new ObjectDisposedException("EANUCCComposite");
                if(value == null) {
                    throw new System.ArgumentNullException("newValue");
                }
                if (value != mEANUCCComposite) {
                    mEANUCCComposite = value;
                    OnChanged(SfEANUCCComposite);
                }
            }
        }
        /// <summary>
        /// TrainedData has no setter here. It becomes null through Untrain when DataMatrix or
        /// QRCode is enabled.
        /// </summary>
        public CogIDTrainedData TrainedData {
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("TrainedData");
                return mTrainedData;
            }
        }
        /// <summary>
        /// Trained is read-only. Untrain sets it false, and ValidateTrainedData reads the backing
        /// field through Untrain.
        /// </summary>
        public bool Trained {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Trained");
                return mTrained;
            }
        }
        /// <summary>
        /// Disables all codes.
        /// </summary>
        public void DisableAllCodes()
        {
            // This goes through the public getters, so it throws ObjectDisposedException after
            // disposal. It touches fifteen symbology objects, each of which may raise its own
            // Changed event.
            this.Codabar.Enabled = false;
            this.Code128.Enabled = false;
            this.Code39.Enabled = false;
            this.Code93.Enabled = false;
            this.FourState.Enabled = false;
            this.I2Of5.Enabled = false;
            this.PDF417.Enabled = false;
            this.Pharmacode.Enabled = false;
            this.Planet.Enabled = false;
            this.Postnet.Enabled = false;
            this.DataBar.Enabled = false;
            this.UpcEan.Enabled = false;
            this.DataMatrix.Enabled = false;
            this.QRCode.Enabled = false;
            this.EANUCCComposite.Enabled = false;
        }
        /// <summary>
        /// Disables all 1D codes.
        /// </summary>
        public void DisableAll1DCodes()
        {
            // The list is the same as DisableAllCodes minus DataMatrix and QRCode, thirteen
            // objects in all.
            this.Codabar.Enabled = false;
            this.Code128.Enabled = false;
            this.Code39.Enabled = false;
            this.Code93.Enabled = false;
            this.FourState.Enabled = false;
            this.I2Of5.Enabled = false;
            this.PDF417.Enabled = false;
            this.Pharmacode.Enabled = false;
            this.Planet.Enabled = false;
            this.Postnet.Enabled = false;
            this.DataBar.Enabled = false;
            this.UpcEan.Enabled = false;
            this.EANUCCComposite.Enabled = false;
        }
        /// <summary>
        /// Disables all 2D codes.
        /// </summary>
        public void DisableAll2DCodes()
        {
            // Only DataMatrix and QRCode are touched, so changes here can reach OnDMChanged and
            // OnQRCodeChanged.
            this.DataMatrix.Enabled = false;
            this.QRCode.Enabled = false;
        }
        /// <summary>
        /// Untrain is a no-op when not trained. The native call's status goes through MapStatus
        /// first, so on a failure an exception leaves mTrained and mTrainedData unchanged.
        /// </summary>
        unsafe public void Untrain()
        {
            if(!mTrained) {
                return;
            }
            int status = Module1.azv(mSymbolTool);
            MapStatus(status);
            // All changes are collected into one flag word, so listeners get a single OnChanged.
            // If neither DataMatrix nor QRCode is enabled, only SfTrained is sent and mTrainedData
            // is kept.
            long flags = SfTrained;
            if (mDataMatrix.Enabled || mQRCode.Enabled) {
                mTrainedData = null;
                flags |= SfTrainedData;
            }
            mTrained = false;
            OnChanged(flags);
        }
        // CONVERSION FUNCTIONS
        // cf<Vpro object component name>To<Cid object name>
        private cid_mirror cfMirroredToCid(CogIDMirroredConstants eMirrored)
        {
            // Unknown maps to the automatic setting. Any value outside the three listed members
            // falls back to the non-mirrored value, not to automatic.
            cid_mirror ret;
            switch (eMirrored) {
                case CogIDMirroredConstants.False:
                {
                    ret = cid_mirror.CM_MIRROR_FALSE;
                    break;
                }
                case CogIDMirroredConstants.True:
                {
                    ret = cid_mirror.CM_MIRROR_TRUE;
                    break;
                }
                case CogIDMirroredConstants.Unknown:
                {
                    ret = cid_mirror.CM_MIRROR_AUTO;
                    break;
                }
                default:
                {
                    ret = cid_mirror.CM_MIRROR_FALSE;
                    break;
                }
            }
            return ret;
        }
        private cid_polarity cfPolarityToCid(CogIDPolarityConstants ePolarity)
        {
            // Unlike the mirror mapping, anything other than the two explicit polarities,
            // including unlisted values, maps to automatic.
            cid_polarity ret;
            switch (ePolarity) {
                case CogIDPolarityConstants.DarkOnLight:
                {
                    ret = cid_polarity.CP_POLARITY_DARK;
                    break;
                }
                case CogIDPolarityConstants.LightOnDark:
                {
                    ret = cid_polarity.CP_POLARITY_LIGHT;
                    break;
                }
                default:
                {
                    ret = cid_polarity.CP_POLARITY_AUTO;
                    break;
                }
            }
            return ret;
        }
        private UInt32 cfDataBarTypeToCid(CogIDDataBarTypeConstants eType)
        {
            UInt32 ret = 0;
            // The flags enum is converted bit by bit into native bits 1, 2 and 4. For example,
            // GS1DataBar | GS1DataBarExpanded gives 1 | 4 = 5. An empty value gives 0.
            ret = (UInt32)((eType & CogIDDataBarTypeConstants.GS1DataBar) != 0 ? 1 : 0);
            if ((eType & CogIDDataBarTypeConstants.GS1DataBarLimited) != 0) {
                ret |= 2;
            }
            if ((eType & CogIDDataBarTypeConstants.GS1DataBarExpanded) != 0) {
                ret |= 4;
            }
            return ret;
        }
        private UInt32 cfPDFTypeToCid(CogIDPDFTypeConstants eType)
        {
            UInt32 ret = 0;
            // PDF417 sets bit 1 and MicroPDF417 adds bit 2, so both together give 3.
            ret = (UInt32)((eType & CogIDPDFTypeConstants.PDF417) != 0 ? 1 : 0);
            // See if our caller wants MicroPDF417 codes
            if ((eType & CogIDPDFTypeConstants.MicroPDF417) != 0) {
                ret |= 2;
            }
            return ret;
        }
        private cid_type4State cfFourStateTypeToCid(CogIDFourStateTypeConstants eType)
        {
            // Any member other than the three named postal types maps to the user-defined native
            // type.
            cid_type4State ret;
            switch (eType) {
                case CogIDFourStateTypeConstants.AustraliaPost:
                {
                    ret = cid_type4State.CI_TYPE_AUSPOST;
                    break;
                }
                case CogIDFourStateTypeConstants.UPU:
                {
                    ret = cid_type4State.CI_TYPE_UPU;
                    break;
                }
                case CogIDFourStateTypeConstants.JapanPost:
                {
                    ret = cid_type4State.CI_TYPE_JAPAN;
                    break;
                }
                default:
                {
                    ret = cid_type4State.CI_TYPE_USERDEF;
                    break;
                }
            }
            return ret;
        }
        private cid_ecc cfECCLevelToCid(CogIDDataMatrixECCLevelConstants eECCLevel)
        {
            // Level0 and any unlisted value both map to the KEEP setting. The other six levels map
            // one to one.
            cid_ecc ret;
            switch (eECCLevel) {
                case CogIDDataMatrixECCLevelConstants.Level0:
                {
                    ret = cid_ecc.CC_ECC_KEEP;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level50:
                {
                    ret = cid_ecc.CC_ECC_050;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level80:
                {
                    ret = cid_ecc.CC_ECC_080;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level100:
                {
                    ret = cid_ecc.CC_ECC_100;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level120:
                {
                    ret = cid_ecc.CC_ECC_120;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level140:
                {
                    ret = cid_ecc.CC_ECC_140;
                    break;
                }
                case CogIDDataMatrixECCLevelConstants.Level200:
                {
                    ret = cid_ecc.CC_ECC_200;
                    break;
                }
                default:
                {
                    ret = cid_ecc.CC_ECC_KEEP;
                    break;
                }
            }
            return ret;
        }
        private UInt32 cfQRCodeModelToCidModel(CogIDQRCodeModelConstants eType)
        {
            UInt32 ret = 0;
            // QR models combine as native bits: Model1 = 1, Model2 = 2, Micro = 4. For example,
            // Model2 | Micro yields 6.
            ret = (UInt32)((eType & CogIDQRCodeModelConstants.Model1) != 0 ? 1 : 0);
            if ((eType & CogIDQRCodeModelConstants.Model2) != 0) {
                ret |= 2;
            }
            if ((eType & CogIDQRCodeModelConstants.Micro) != 0) {
                ret |= 4;
            }
            return ret;
        }
        private cid_2DSymbolDeformation cfPrintDeformationToCid(CogIDPrintDeformationConstants eType)
        {
            // Only Moderate changes the result. Every other value, including unlisted ones, keeps
            // the initial native value.
            cid_2DSymbolDeformation ret = cid_2DSymbolDeformation.C2D_MIXED_DEFINCE_MIN;
            ret = (eType == CogIDPrintDeformationConstants.Moderate ? cid_2DSymbolDeformation.C2D_MIXED_ILLUMMODER : ret);
            return ret;
        }
        private void OnQRCodeChanged(Object sender,CogChangedEventArgs e)
        { 
            // The mask 4 is tested against flags raised by the QR settings object, so it is read
            // in that object's own flag numbering. When that bit is set, any trained state is
            // discarded.
            if ((e.StateFlags & 4L) != 0)
                Untrain();
        }
        private void OnDMChanged(Object sender,CogChangedEventArgs e)
        { 
            // The SfCode128 constant, value 32, is tested against flags raised by the DataMatrix
            // settings object. When that bit is set, Untrain runs.
            if ((e.StateFlags & SfCode128) != 0)
                Untrain();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        private bool DataMatrixValidate()
        {
            // The result is true when any symbology other than DataMatrix is enabled; fourteen are
            // checked. ValidateTrainedData treats true as a conflict with DataMatrix trained data.
            bool no1Dcode = mFourState.Enabled ||
                            mCodabar.Enabled ||
                            mCode128.Enabled ||
                            mCode39.Enabled ||
                            mCode93.Enabled ||
                            mQRCode.Enabled ||
                            mI2Of5.Enabled ||
                            mPharmacode.Enabled ||
                            mPlanet.Enabled ||
                            mPostnet.Enabled ||
                            mDataBar.Enabled ||
                            mUpcEan.Enabled ||
                            mPDF417.Enabled ||
                            mEANUCCComposite.Enabled;
            if (no1Dcode) {
                return true;
            }
            return false;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        private bool QRCodeValidate()
        {
            // This mirrors DataMatrixValidate, with QRCode excluded and DataMatrix included among
            // the fourteen. True means something besides QRCode is enabled.
            bool no1Dcode = mFourState.Enabled ||
                            mCodabar.Enabled ||
                            mCode128.Enabled ||
                            mCode39.Enabled ||
                            mCode93.Enabled ||
                            mDataMatrix.Enabled ||
                            mI2Of5.Enabled ||
                            mPharmacode.Enabled ||
                            mPlanet.Enabled ||
                            mPostnet.Enabled ||
                            mDataBar.Enabled ||
                            mUpcEan.Enabled ||
                            mPDF417.Enabled ||
                            mEANUCCComposite.Enabled;
            if (no1Dcode) {
                return true;
            }
            return false;
        }
        private void MapStatus(int status)
        {
            // This masks off the low five bits and compares the rest with 0x80. For example, 0x9F
            // & 0xFFE0 = 0x80 throws, while 0xA0 does not match and goes on to the switch.
            if((status & 0xFFE0) == 0x80) {
                throw new CogSecurityViolationException();
            }
            switch (status) {
                case -2147481468:
                {
                    throw new CogSecurityViolationException();
                }
                case -2147483613:
                case -2147481469:
                {
                    throw new System.OutOfMemoryException();
                }
                case -2147481471:
                {
                    throw new System.ArgumentNullException(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkInvalidArg));
                }
                case -2147481470: {
                    throw new System.ArgumentException(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkInvalidArg));
                }
                // These two timeout statuses are swallowed only when both AllowPartialResults and
                // TimeoutEnabled are true. Otherwise CogTimeoutExpiredException is thrown.
                case -2147483551:
                case -2147481467: {
                    if (mAllowPartialResults && mTimeoutEnabled) {
                        break;
                    }
                    throw new CogTimeoutExpiredException();
                }
                // This status is explicitly treated as success and falls through to return.
                case -2147481497:
                {
                    break;
                }
                case -2147481459:
                {
                    throw new CogInternalErrorException(@"2D code quality not installed.");
                }
                case -2147481447:
                {
                    throw new CogInternalErrorException("Symbology not installed.");
                }
                case -2147475668:
                {
                    throw new CogInternalErrorException("cclph not initialized.");
                }
                case -2147475671:
                case -2147475670:
                {
                    throw new System.ArgumentException(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkMultiThreadHotbars));
                }
                default:
                {
                    // Any remaining status with the sign bit set throws ArgumentException with the
                    // numeric status appended. For example, 0 or any positive value returns
                    // normally, and -5 throws.
                    if((status & -2147483648) != 0) {
                        Object[] args = new Object[0];
                        throw new System.ArgumentException(String.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkInternal) + " status:" + status, args));
                    }
                    break;
                }
            }
            return;
        }
        private void ValidateTrainedData()
        {
            // ValidateTrainedData only acts when trained. Each failure first calls Untrain and
            // then throws, so the caller sees an untrained tool along with the exception.
            if(mTrained) {
                // Trained data stays valid only when DataMatrix or QRCode is the only enabled
                // symbology. For example, trained with DataMatrix and Code39 both enabled,
                // DataMatrixValidate returns true, so Untrain runs and ArgumentException is
                // thrown.
                bool reset = (mDataMatrix.Enabled && DataMatrixValidate()) ||
                             (mQRCode.Enabled && QRCodeValidate());
                if (reset) {
                    this.Untrain();
                    throw new System.ArgumentException(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkTrainedDataDoNotMatchEnabledSymbols));
                }
                // Even without a conflict, the enabled 2D code must have matching trained data.
                // For example, only QRCode is enabled but QRCodeTrainedData is null, so it is bad.
                // With neither enabled, both branches are false and bad is true.
                bool bad = !((mDataMatrix.Enabled && mTrainedData != null && mTrainedData.DataMatrixTrainedData != null) ||
                             (mQRCode.Enabled && mTrainedData != null && mTrainedData.QRCodeTrainedData != null));
                if (bad) {
                    this.Untrain();
                    throw new System.ArgumentException(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkTrainedDataDoNotMatchEnabledSymbols));
                }
            }
        }
        /// <summary>
        /// A true argument runs the full managed cleanup, which itself ends with bih. A false
        /// argument, from the finalizer, calls only bih and leaves managed objects and event
        /// subscriptions alone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0) {
                DisposeManaged();
            }
            else {
                bih();
            }
        }
        ~CogID()
        {
            // The finalizer passes false because other managed objects may already be finalized by
            // then.
            Dispose(false);
        }
        public override sealed void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, suppressing finalization keeps the finalizer from running
            // bih a second time.
            System.GC.SuppressFinalize(this);
        }
    }
}
