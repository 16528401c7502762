/*
 * Holds the client side of a protocol connection to a vision sensor. The partial class keeps
 * connection flags, protocol option masks, caches of sensor-side data, result and image builders,
 * and a set of helper handlers that each get a reference back to this client. A static constructor
 * fills a shared table of cell factories indexed by a numeric cell type code. The instance
 * constructor creates the helpers and then calls InitConnectionVariables. The properties here gate
 * access to cached data with CheckConnected, allow some settings to change only while
 * disconnected, and make TrimForUI changes discard cells and cached tables.
 */
namespace Cognex.InSight.Internal
{
    using Cognex.Telvaren.Communication.Implementation;
    using Cognex.Telvaren.Communication.Provider;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Diagnostics.Implementation;
    using Cognex.Telvaren.Image;
    using Cognex.Telvaren.Image.Implementation;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal.Resources;
    using Cognex.InSight.Sensor;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Threading;

    [
    ComVisible(false),
    Guid("2009F1F4-8BC9-431e-8A07-F4D9B3A12C39")
    ]
    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        private const int FirstCellMessage = 0x92;
        private const int LastCellMessage = 0xfe;
        /// <summary>
        /// Connect items, result items and Connect2 options start from fixed defaults; the Connect2
        /// default combines four flags, and the connect-item mask is filtered further by the
        /// IspConnectItems getter.
        /// </summary>
        private IspConnectItem mIspConnectItems = IspConnectItem.FW3XCompatible;
        private IspResultItem mIspResultItems = IspResultItem.FW3XCompatible;
        private IspConnect2Options mIspConnect2Options = (IspConnect2Options.UI | IspConnect2Options.Read | IspConnect2Options.JobModified | IspConnect2Options.Autosave);
        private SolmetorAdvancedCapabilities mAdvancedCapabilities = new SolmetorAdvancedCapabilities();
        private string mLastFileSaved = "";
        private string mCurrentCellState = "";
        private SolmetorFileCollection mFileList = new SolmetorFileCollection();
        private int mFocusPosition = -1;
        private SolmetorCellRange mLastEmptyCellRange = SolmetorCellRange.Empty;
        private readonly ImageConfig mImageConfig = new ImageConfig();
        private MessageBoxFlags mDefaultMessageBoxAction = MessageBoxFlags.Cancel;
        private SolmetorCellRange mCustomViewCellRange = SolmetorCellRange.Empty;
        private SolmetorCellLocation mJobPassFailCellLoc = new SolmetorCellLocation(0, 0);
        /// <summary>
        /// Size of the cell factory table: 0x6d is 109 slots, indices 0 through 108, and 108 is the
        /// highest index the static constructor fills, so a factory for a higher type code needs a
        /// larger count.
        /// </summary>
        private const int CellConstructorCount = 0x6d;
        /// <summary>
        /// Only the list reference is readonly; its contents can still be added to or cleared.
        /// </summary>
        private readonly List<SolmetorInSightMessageId> mTrappedMessageBoxExMsgIDs = new List<SolmetorInSightMessageId>();
        /// <summary>
        /// Private lock object, so no code outside this class can take the same lock.
        /// </summary>
        private readonly object _lockDisconnect = new object();

        /// <summary>
        /// Shared by every instance; the TraceSwitch named "ISProtocol" takes its level from the
        /// standard .NET diagnostics switch configuration.
        /// </summary>
        private static readonly System.Diagnostics.TraceSwitch mSwitch;
        private static short[] sRequiredFunctionHelpIds;
        private int _seqNum;
        private MessageReceivedHandler mMessageReceivedHandler;
        private bool timeoutInProgress;
        private bool mUnsolicitedJobLoad;
        private int mConnectionCookie;
        private bool mSensorSupportsConnect2;
        private bool mTryUseConnect2;
        private TelvarenImageConfigureProvider mTelvarenImageConfigureProvider;
        private SolmetorInSightResultsQueue mResultsQueueServiceProvider;
        private SolmetorViewDefinitionProvider mViewDefinitionServiceProvider;
        private SolmetorVisionValidationProvider mVisionValidationProvider;
        private byte[] mCopyData;
        private byte[] mCopyDataInProgress;
        private SolmetorKernel mKernel;
        private bool mAbortConnection;
        private bool mLiveAcq;
        private SolmetorIOStatus mIoStatus;
        private SolmetorExpressionCollection mExpressions;
        private SolmetorInSightState mState;
        private int mGuiCaps;
        private int mlastResponseCode;
        private readonly SolmetorJobInfo mJobInfo;
        private readonly SolmetorResultsQueue mResultsQueue;
        private SolmetorJobInfo mCachedJobInfo;
        private Cognex.InSight.Sensor.SolmetorTimeZones mTimeZones;
        private Cognex.InSight.Sensor.SolmetorSntpCurrentData mSntpCurrentData;
        private readonly Cognex.InSight.Sensor.SolmetorSettings mSettings;
        private Cognex.InSight.Sensor.SolmetorHostTableCollection mHostTable;
        private SolmetorFunctionTable mFunctionTable;
        private SolmetorResourceText mResourceText;
        private SolmetorProfile mProfile;
        private SolmetorJobExecutionInfo mJobExecutionInfo;
        private SolmetorJobAvailableCellsInfo mJobAvailableCellsInfo;
        private SolmetorPassFailSettings mPassFailSettings;
        private SolmetorCrcResponse mCrcResponse;
        private SolmetorEasyBuilderMode mEasyBuilderMode;
        public bool mSupportsEasyBuilderOnly;
        private bool mFirmwareUpdateOnly;
        private float mFocusMetric;
        private Cognex.Telvaren.UserInterface.TelvarenUIPropertyView[] mEasyViewItemsToRemove;
        private bool mForceCheckExpressions;
        private bool mLoadExpressionsInProgress;
        private bool mLastLoadJob;
        private bool mUseAggressiveReferenceCounting;
        private TelvarenReferenceHandle<SolmetorResultSet> mResult;
        private TelvarenReferenceHandle<SolmetorResultSet> mPendingResult;
        private TelvarenReferenceHandle<SolmetorResultSet> mPendingQueuedResult;
        private TelvarenReferenceHandle<SolmetorImage> mImgBuild;
        private ArrayList mFlyoverImgBuild;
        private Cognex.InSight.Cell.SolmetorCellCollection mDataBuild;
        private Cognex.InSight.Graphic.SolmetorGraphicCollection mGraphicsBuild;
        private SolmetorImage mThumbnailBuild;
        private SolmetorAuthorizedValueCollection mAuthorizedValuesBuild;
        private Cognex.InSight.Cell.SolmetorCell mLastPropertySheetCell;
        private TelvarenReferenceHandle<SolmetorImage> mLastImage;
        private TelvarenReferenceHandle<SolmetorImage> mLastUnqueuedImage;
        private bool mNewImage;
        private bool mOnlyA0Changed;
        private bool mIgnoreResult;
        private bool mSoftOnline;
        private bool mDiscreteOnline;
        private bool mNativeOnline;
        private int mIState;
        private int mOState;
        private bool mBusy;
        private bool mMessageBoxOpen;
        private bool mBlockMessageBox;
        private string mLastMessageBoxMessage;
        private int mNeedExpressionsAfterMsgBox;
        private bool mNeedMissingExpressions;
        private bool mEditInProgress;
        private TelvarenHashArray mCellsNeededForUI;
        private int mID;
        private SolmetorInSightLanguage mLanguage;
        /// <summary>
        /// NonSerialized keeps this and the other live connection and helper objects out of
        /// field-based serialization.
        /// </summary>
        [NonSerialized]
        private IspSocket mSocket;
        [NonSerialized]
        private readonly SolmetorInSight mInSight;
        [NonSerialized]
        private IspWriter mWriter;
        [NonSerialized]
        private IspReader mReader;
        [NonSerialized]
        private readonly EvMessageHandler mEvMessageHandler;
        [NonSerialized]
        private readonly UndoHandler mUndoHandler;
        [NonSerialized]
        private EventManager mEventManager;
        [NonSerialized]
        private readonly TagHandler mTagHandler;
        [NonSerialized]
        private readonly SolmetorLineScanManager mLineScanManager;
        [NonSerialized]
        private readonly SolmetorEncoderManager mEncoderManager;
        [NonSerialized]
        private System.Threading.Thread mAsyncThread;
        /// <summary>
        /// Static and shared by all clients; indexed by cell type code, with slots the static
        /// constructor does not assign left null.
        /// </summary>
        private static readonly ConstructCell[] __cellConstructors;
        private bool mTrimForUI;
        private bool mTrimNeeded;
        private bool mReadyForTrim;
        private SolmetorInSightMessageId mTrappedMessageId;
        /// <summary>
        /// Set to 0 by the static constructor and readonly, so it cannot change after type
        /// initialization.
        /// </summary>
        private static readonly int __updateSleepTime;

        /// <summary>
        /// Runs once per process before first use of the type; it builds the trace switch and the
        /// factory table that every instance shares.
        /// </summary>
        static SolmetorIspClient()
        {
            mSwitch = new System.Diagnostics.TraceSwitch("ISProtocol", "Trace Level");
            __updateSleepTime = 0;
            // All 109 slots start null; only the codes assigned below get a factory, so a lookup
            // of an unassigned code such as 4 or 5 yields null and the caller must deal with that.
            __cellConstructors = new ConstructCell[CellConstructorCount];
            // Each slot holds a lambda rather than an instance, so every lookup builds a fresh
            // cell object.
            __cellConstructors[0] = () => new SolmetorCellEmpty();
            __cellConstructors[2] = () => new SolmetorCellInt();
            __cellConstructors[1] = () => new SolmetorCellFloat();
            __cellConstructors[3] = () => new SolmetorCellString();
            __cellConstructors[6] = () => new SolmetorCellButton();
            __cellConstructors[7] = () => new SolmetorCellChart();
            __cellConstructors[8] = () => new SolmetorCellCheckBox();
            __cellConstructors[9] = () => new SolmetorCellColorLabel();
            __cellConstructors[10] = () => new SolmetorCellEditFloat();
            __cellConstructors[11] = () => new SolmetorCellEditInt();
            __cellConstructors[12] = () => new SolmetorCellEditRegion();
            // Codes are not contiguous or in order; for example code 66 maps to the polygon editor
            // even though it is assigned between codes 12 and 86, and since every index is
            // distinct the order of assignment has no effect.
            __cellConstructors[66] = () => new SolmetorCellEditPolygon();
            __cellConstructors[86] = () => new SolmetorCellEditPolylinePath();
            __cellConstructors[85] = () => new SolmetorCellEditMaskedRegion();
            __cellConstructors[69] = () => new SolmetorCellEditComposite();
            __cellConstructors[13] = () => new SolmetorCellEditString();
            __cellConstructors[14] = () => new SolmetorCellListBox();
            __cellConstructors[15] = () => new SolmetorCellMultiStatus();
            __cellConstructors[16] = () => new SolmetorCellStatus();
            __cellConstructors[17] = () => new SolmetorCellDialog();
            __cellConstructors[18] = () => new SolmetorCellWizard();
            __cellConstructors[19] = () => new SolmetorCellSelect();
            __cellConstructors[20] = () => new SolmetorCellLink();
            __cellConstructors[49] = () => new SolmetorCellEditCircle();
            __cellConstructors[50] = () => new SolmetorCellEditLine();
            __cellConstructors[51] = () => new SolmetorCellEditPoint();
            __cellConstructors[52] = () => new SolmetorCellEditAnnulus();
            __cellConstructors[54] = () => new SolmetorCellStatusLight();
            __cellConstructors[93] = () => new SolmetorCellEditMultiGraphics();
            // 108 is the last valid slot of the 109-entry table.
            __cellConstructors[108] = () => new SolmetorCellOcrMaxAutoTune();
        }

        /// <summary>
        /// Each helper receives this client while it is still being constructed. They are all
        /// created before InitConnectionVariables is called, so they are non-null when it runs.
        /// </summary>
        internal SolmetorIspClient(SolmetorInSight insight)
        {
            this.mInSight = insight;
            this.mEvMessageHandler = new EvMessageHandler(this);
            this.mUndoHandler = new UndoHandler(this);
            this.mTagHandler = new TagHandler(this);
            this.mJobInfo = new SolmetorJobInfo(this);
            this.mResultsQueue = new SolmetorResultsQueue(this);
            this.mLineScanManager = new SolmetorLineScanManager(this);
            this.mEncoderManager = new SolmetorEncoderManager(this);
            this.mSettings = new Cognex.InSight.Sensor.SolmetorSettings();
            this.InitConnectionVariables();
        }

        /// <summary>
        /// The events below are plain field-like events; a subscriber gets nothing until code in
        /// this class raises them.
        /// </summary>
        public event ArgIntegerEventHandler ArgInteger;

        public event ArgFloatEventHandler ArgFloat;

        public event ArgStringEventHandler ArgString;

        public event IspMessageEventHandler ArgProperties;

        public event LinkEventHandler LinkEvent;

        public event ExpressionEventHandler Expression;

        public event CellErrorEventHandler CellError;

        public event IspMessageEventHandler IspMessage;

        public event MessageSentEventHandler MessageSent;

        public event UndoEventHandler PreUndoChanged;

        public event UndoEventHandler UndoChanged;

        public event IspMessageEventHandler ResultsQueueStatusChanged;

        public event EventHandler UpdateReceived;

        /// <summary>
        /// Internal access to the process-wide trace switch, so every instance traces at the same
        /// level.
        /// </summary>
        internal static System.Diagnostics.TraceSwitch Switch => 
            mSwitch;

        /// <summary>
        /// Only records a request; UsingConnect2 reports true only when this flag and the sensor's
        /// own Connect2 support are both set.
        /// </summary>
        public bool TryUseConnect2
        {
            get => 
                this.mTryUseConnect2;
            set
            {
                this.mTryUseConnect2 = value;
            }
        }

        /// <summary>
        /// When TrimForUI is on, the getter removes the Time flag. For example, a stored mask with
        /// Time set reads back without Time, but the stored value itself is untouched, so turning
        /// TrimForUI off brings Time back.
        /// </summary>
        public IspConnectItem IspConnectItems
        {
            get => 
                (this.TrimForUI ? (this.mIspConnectItems & ~IspConnectItem.Time) : this.mIspConnectItems);
            set
            {
                this.mIspConnectItems = value;
            }
        }

        /// <summary>
        /// Can change only while the state is NotConnected; any other state throws
        /// InvalidOperationException, so capabilities stay fixed for the life of a connection.
        /// </summary>
        public SolmetorAdvancedCapabilities AdvancedCapabilities
        {
            get => 
                this.mAdvancedCapabilities;
            set
            {
                if (this.State != SolmetorInSightState.NotConnected)
                {
                    throw new InvalidOperationException();
                }
                this.mAdvancedCapabilities = value;
            }
        }

        /// <summary>
        /// Setting the current value again does nothing. A new value is stored before anything is
        /// sent, and SendSetResultItems runs only when connected.
        /// </summary>
        public IspResultItem IspResultItems
        {
            get => 
                this.mIspResultItems;
            set
            {
                if (this.mIspResultItems != value)
                {
                    this.mIspResultItems = value;
                    // An exception from sending is traced and swallowed, so the property keeps the
                    // new value even if the sensor was not updated.
                    try
                    {
                        if (this.State != SolmetorInSightState.NotConnected)
                        {
                            this.SendSetResultItems();
                        }
                    }
                    catch (Exception exception)
                    {
                        Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceMessage(Cognex.InSight.Internal.Resources.Strings.NL("IspResultItems: {0}"), new object[] { exception.Message });
                    }
                }
            }
        }

        public SolmetorEasyBuilderMode EasyBuilderMode
        {
            get => 
                this.mEasyBuilderMode;
            set
            {
                this.mEasyBuilderMode = value;
            }
        }

        public bool FirmwareUpdateOnly
        {
            get => 
                this.mFirmwareUpdateOnly;
            set
            {
                this.mFirmwareUpdateOnly = value;
            }
        }

        public SolmetorLineScanManager LineScan =>
            this.mLineScanManager;

        public SolmetorEncoderManager Encoder =>
            this.mEncoderManager;

        public string CurrentCellState =>
            this.mCurrentCellState;

        public SolmetorPassFailSettings PassFailSettings =>
            this.mPassFailSettings;

        /// <summary>
        /// HostTable, FunctionTable, Profile, JobAvailableCells and ResourceText all call
        /// CheckConnected before returning their cached field.
        /// </summary>
        public Cognex.InSight.Sensor.SolmetorHostTableCollection HostTable
        {
            get
            {
                this.CheckConnected();
                return this.mHostTable;
            }
        }

        public SolmetorFileCollection FileList =>
            this.mFileList;

        public SolmetorFunctionTable FunctionTable
        {
            get
            {
                this.CheckConnected();
                return this.mFunctionTable;
            }
        }

        public SolmetorProfile Profile
        {
            get
            {
                this.CheckConnected();
                return this.mProfile;
            }
        }

        public SolmetorJobAvailableCellsInfo JobAvailableCells
        {
            get
            {
                this.CheckConnected();
                return this.mJobAvailableCellsInfo;
            }
        }

        public SolmetorResourceText ResourceText
        {
            get
            {
                this.CheckConnected();
                return this.mResourceText;
            }
        }

        /// <summary>
        /// Null when no socket exists, so callers must check before using the address.
        /// </summary>
        public IPAddress HostAddress =>
            ((this.mSocket != null) ? this.mSocket.HostAddress : null);

        public EvMessageHandler EvMessageHandler =>
            this.mEvMessageHandler;

        public UndoHandler UndoHandler =>
            this.mUndoHandler;

        public TagHandler TagHandler =>
            this.mTagHandler;

        /// <summary>
        /// Busy reads true while a message box is open even if mBusy is false. For example, setting
        /// Busy to false while a box is open still reads true, because the setter changes only
        /// mBusy.
        /// </summary>
        public bool Busy
        {
            get => 
                (this.mBusy || this.mMessageBoxOpen);
            set
            {
                this.mBusy = value;
            }
        }

        /// <summary>
        /// Write-only; the value starts as Cancel from the field initializer.
        /// </summary>
        public MessageBoxFlags DefaultMessageBoxAction
        {
            set
            {
                this.mDefaultMessageBoxAction = value;
            }
        }

        public void SetGCCollectCount(int value)
        {
            // This sets a static value on SolmetorImageBuffer, so it affects every client in the
            // process, not only this one.
            SolmetorImageBuffer.AllocateGcCount = value;
        }

        /// <summary>
        /// Both conditions are needed: a sensor that supports Connect2 with TryUseConnect2 off, or
        /// the reverse, gives false.
        /// </summary>
        public bool UsingConnect2 =>
            (this.mSensorSupportsConnect2 && this.mTryUseConnect2);

        /// <summary>
        /// A change discards cells and cached tables. Setting the same value again does nothing, so
        /// it causes no extra cleanup.
        /// </summary>
        public bool TrimForUI
        {
            get => 
                this.mTrimForUI;
            set
            {
                if (this.mTrimForUI != value)
                {
                    this.mTrimForUI = value;
                    // The field is already updated when DeleteUnneededCells runs.
                    this.DeleteUnneededCells();
                    // Clearing these caches makes the ResourceText and FunctionTable getters
                    // return null until the fields are assigned again.
                    this.mResourceText = null;
                    this.mFunctionTable = null;
                }
            }
        }
    }
}
