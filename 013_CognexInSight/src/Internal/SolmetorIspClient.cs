/*
 * Client side of a sensor's binary message protocol: it keeps connection state, builds outgoing
 * option and query messages, and stores the replies. The static constructor fills a table of cell
 * factories and reads a wait-time setting. The instance constructor creates the helper handlers,
 * passing this client to each, and reads the connect-type settings from the application
 * configuration. Most send methods check the connection, compose a message on the shared mWriter,
 * write integer fields and send it. Query methods instead wait for a reply through MsgWaiter and
 * return the field that a matching Handle method fills from mReader. The GUI-ready messages and
 * result-set messages share the _seqNum counter, and the GUI-ready messages also share a lock and
 * a duration check.
 */
using System;
using System.Threading;
using System.Net;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using TelvarenImageQuality = Cognex.Telvaren.Imaging.TelvarenImageQuality;
using Cognex.Telvaren.Services;

using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Sensor;
using Cognex.InSight.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Graphic.Internal;
using System.Configuration;

namespace Cognex.InSight.Internal
{
	[ComVisible(false), Guid("2009F1F4-8BC9-431e-8A07-F4D9B3A12C39")]
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		/// <summary>
		/// Shared by every instance and exposed through the static Switch property.
		/// </summary>
		private static readonly TraceSwitch mSwitch = new TraceSwitch("ISProtocol", "Trace Level");
		/// <summary>
		/// Sequence number written into outgoing option messages. UpdateGuiReadySeq and
		/// SendSetResultItems post-increment it. SendSetCropScale writes its current value without
		/// advancing it.
		/// </summary>
		private int _seqNum;

		/// <summary>
		/// The two limits that CheckNeedGuiReady passes to mGuiReadyDurationCheck. The short one
		/// also seeds that check.
		/// </summary>
		private const int GuiReadyShortTimeout = 2000;
		private const int GuiReadyLongTimeout = 10000;

		/// <summary>
		/// Inclusive range 146..254 covers 254 - 146 + 1 = 109 codes, the same count as
		/// CellConstructorCount.
		/// </summary>
		private const int FirstCellMessage = 146;
		private const int LastCellMessage = 254;
		private const int CellConstructorCount = 109;

		#region public event handlers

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

		public event EventHandler TestRunChanged;
		public event EditGraphicRequestedHandler EditGraphicRequested;
		internal event MsgWaiterProgressRequestedHandler MsgWaiterProgressRequested;

		#endregion

		#region private readonly IP Variables

		[NonSerialized] private IspSocket mSocket;

		[NonSerialized] private readonly SolmetorInSight mInSight;

		[NonSerialized] private IspWriter mWriter;

		[NonSerialized] private IspReader mReader;

		[NonSerialized] private readonly EvMessageHandler mEvMessageHandler;

		[NonSerialized] private readonly UndoHandler mUndoHandler;

		[NonSerialized] private EventManager mEventManager;

		[NonSerialized] private readonly TagHandler mTagHandler;

		#endregion

		#region legecy Reserved fields

		/// <summary>
		/// Read by TryUseConnect2. They are set from the configuration in the constructor, and the
		/// TryUseConnect2 setter overwrites both together.
		/// </summary>
		int m4xConnectType = 1;
		int m5xConnectType = 2;
		#endregion

		/// <summary>
		/// Taken with Monitor.TryEnter in SendGUIReady, so only one thread at a time sends
		/// GUI-ready and resets the duration check.
		/// </summary>
		private readonly object mGuiReadyLock = new object();
		private readonly DurationCheck mGuiReadyDurationCheck = new DurationCheck(GuiReadyShortTimeout);
		#region private IspConnect variables
		private IspConnectItem mIspConnectItems = IspConnectItem.FW3XCompatible;
		private IspResultItem mIspResultItems = IspResultItem.FW3XCompatible;
		/// <summary>
		/// Readonly combination of two flags, fixed for the lifetime of the client.
		/// </summary>
		private readonly IspConnect2Options mIspConnect2Options = IspConnect2Options.GraphicElementArray | IspConnect2Options.ExpandedTrigger;

		private SolmetorAdvancedCapabilities mAdvancedCapabilities = new SolmetorAdvancedCapabilities();
		#endregion

		internal bool FailedToGetResponse = false;

		private static bool mEnableReceiveHeartBeatFailure = false;

		private int[] mCameraIndexes = new int[1];
		private bool[] mLiveAcqList = new bool[1];

		private readonly object mGuiReadySentLock = new object();

		private string mLastFileSaved = "";

		private string mCurrentCellState = "";

		private SolmetorFileCollection mFileList = new SolmetorFileCollection();

		private bool timeoutInProgress = false;
		private int mFocusPosition = -1;
		private float mFocusMetric;

		private SolmetorCrcResponse mCrcResponse;

		#region private SolmetorCollection variables
		private SolmetorCellRange mLastEmptyCellRange = SolmetorCellRange.Empty;

		private readonly object _lockDisconnect = new object();

		private SolmetorTestRun mTestRun;

		private SolmetorResultsQueueConfig mResultsQueueConfig;

		private SolmetorSeparateResultsQueueInfo mResultsQueueInfo;

		private SolmetorEzToolConfig mEzToolConfig;

		private SolmetorEzToolSettings[] mEzToolSettings = null;

		private Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<SolmetorImage>[] mLastImages = new Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<SolmetorImage>[0];

		// used for FreezeImageAcquisition to avoid stale images
		private Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<SolmetorImage>[] mLastUnqueuedImages = new Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<SolmetorImage>[0];
		#endregion
		private readonly ImageConfig mImageConfig = new ImageConfig();

		private SolmetorGraphicBeadPathTransfer mActivePolylineGraphicTransfer;

		private MessageBoxFlags mDefaultMessageBoxAction = MessageBoxFlags.Cancel;

		private bool mUnsolicitedJobLoad = false;
		private int mConnectionCookie = 0;

		private SolmetorCellRange[] mCustomViewCellRanges = new SolmetorCellRange[0];

		private readonly SolmetorJobInfo mJobInfo;

		private readonly SolmetorResultsQueue mResultsQueue;

		private SolmetorJobInfo mCachedJobInfo; // For easier IP access

		private SolmetorIllumination mSolmetorIllumination;

		private SolmetorFunctionTable mFunctionTable;

		private SolmetorResourceText mResourceText;

		private SolmetorProfile mProfile;

		private SolmetorJobExecutionInfo mJobExecutionInfo;

		private SolmetorJobAvailableCellsInfo mJobAvailableCellsInfo;

		private SolmetorPassFailSettings mPassFailSettings;

		[NonSerialized]
		private readonly SolmetorLineScanManager mLineScanManager;

		[NonSerialized]
		private readonly SolmetorEncoderManager mEncoderManager;

		[NonSerialized]
		private Thread mAsyncThread;

		private bool mSensorSupportsConnect2;
		private bool mForceConnect1;
		private bool mIs4xSensor;
		private bool mRequestEventProgress;
		private bool mGuiReadySent;
		private SolmetorTimeZones mTimeZones;
		private SolmetorDefaultRegion mDefaultRegion;
		private SolmetorSntpCurrentData mSntpCurrentData;
		readonly SolmetorSettings mSettings;
		private SolmetorHostTableCollection mHostTable;

		private TelvarenMultiImageConfigureProvider mImageConfigurationProviders;

		private SolmetorInSightResultsQueue mResultsQueueServiceProvider;

		private SolmetorViewDefinitionProvider mViewDefinitionServiceProvider;

		private SolmetorVisionValidationProvider mVisionValidationProvider;

		private byte[] mCopyData;
		private byte[] mCopyDataInProgress;
 
		/// <summary>
		/// Factories indexed by cell type code. Slots the static constructor does not assign stay
		/// null, for example 4, 5 and 21 through 48.
		/// </summary>
		private static readonly ConstructCell[] __cellConstructors = new ConstructCell[CellConstructorCount];

		private SolmetorKernel mKernel;
		private bool mAbortConnection;

		private SolmetorIOStatus mIoStatus;

		private SolmetorExpressionCollection mExpressions;

		private SolmetorInSightState mState;

		private SolmetorTestRunState mTestRunState;

		private int mGuiCaps;

		// Results
		private TelvarenReferenceHandle<SolmetorResultSet> mResult;

		private TelvarenReferenceHandle<SolmetorResultSet> mPendingResult;
		private TelvarenReferenceHandle<SolmetorResultSet> mPendingQueuedResult;

		private TelvarenReferenceHandle<SolmetorImage> mImgBuild;
		private ArrayList mFlyoverImgBuild;
		private SolmetorCellCollection mDataBuild;
		private SolmetorGraphicCollection mGraphicsBuild;
		private SolmetorImage mThumbnailBuild;
		private SolmetorAuthorizedValueCollection mAuthorizedValuesBuild;
		private SolmetorCell mLastPropertySheetCell;
		private bool mNewImage;
		private bool mIgnoreResult;
		private bool mSoftOnline;
		private bool mDiscreteOnline;
		private bool mNativeOnline;
		private bool mBusy;
		private bool mMessageBoxOpen;
		private bool mBlockMessageBox;
		private string mLastMessageBoxMessage;
		private int mNeedExpressionsAfterMsgBox;
		private bool mNeedMissingExpressions;
		private SolmetorEasyBuilderConnectionMode mEasyBuilderMode;
		private bool mEditInProgress;
		private bool mFirmwareUpdateOnly;
		private TelvarenHashArray mCellsNeededForUI;

		private int mlastResponseCode;
		private TelvarenUIPropertyView[] mEasyViewItemsToRemove;
		private bool mForceCheckExpressions;
		private bool mLoadExpressionsInProgress;
		private int mID;
		private SolmetorInSightLanguage mLanguage;
		private bool mLastLoadJob;
		private bool mUseAggressiveReferenceCounting;

		private bool mTrimForUI;
		private bool mTrimNeeded;
		private bool mReadyForTrim;

		private SolmetorInSightMessageId mTrappedMessageId;

		private SolmetorCellLocation mJobPassFailCellLoc = new SolmetorCellLocation(0, 0);

		private readonly List<SolmetorInSightMessageId> mTrappedMessageBoxExMsgIDs = new List<SolmetorInSightMessageId>();

		#region Constructor

		/// <summary>
		/// Runs once per type before first use, so the factory table and MsgWaiter.MaxWaitTime are
		/// set before any instance exists.
		/// </summary>
		static SolmetorIspClient()
		{
			// Factories for the cell types that the sensor can send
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
			__cellConstructors[108] = () => new SolmetorCellOcrMaxAutoTune();

			// A missing key leaves MsgWaiter.MaxWaitTime at whatever value it already holds.
			string maxWaitTime = ConfigurationManager.AppSettings["MsgWaiter.MaxWaitTime"];
			if (maxWaitTime != null)
			{
				try
				{
					// Convert.ToInt32 throws on text such as "abc" or on a value beyond Int32
					// range. The catch below keeps the earlier value in those cases.
					MsgWaiter.MaxWaitTime = Convert.ToInt32(maxWaitTime);
				}
				catch (Exception)
				{
					// Keep the default wait time on an invalid setting.
				}
			}
		}

		/// <summary>
		/// Each helper object receives this client, so they can reach back into it.
		/// InitConnectionVariables runs before the settings are read, so the configured values
		/// below override whatever defaults it may set for those fields.
		/// </summary>
		internal SolmetorIspClient(SolmetorInSight insight)
		{
			mInSight = insight;
			mEvMessageHandler = new EvMessageHandler(this);
			mUndoHandler = new UndoHandler(this);
			mTagHandler = new TagHandler(this);
			mJobInfo = new SolmetorJobInfo(this);
			mResultsQueue = new SolmetorResultsQueue(this);
			mLineScanManager = new SolmetorLineScanManager(this);
			mEncoderManager = new SolmetorEncoderManager(this);
			mSettings = new SolmetorSettings(this);

			InitConnectionVariables();

			// For example, a setting of "2" gives 2, while a missing key or "two" gives the
			// default of 1.
			this.m4xConnectType = ReadAppSetting<int>((string val, out int result) => { return int.TryParse(val, out result); }, "SolmetorInSight.4xConnectType", 1);
			this.m5xConnectType = ReadAppSetting<int>((string val, out int result) => { return int.TryParse(val, out result); }, "SolmetorInSight.5xConnectType", 2);
			// Without a valid "true"/"false" setting, event progress stays off.
			this.mRequestEventProgress = ReadAppSetting<bool>((string val, out bool result) => { return bool.TryParse(val, out result); }, "SolmetorIspClient.EventProgress", false);
		}
		/// <summary>
		/// Matches the shape of int.TryParse and bool.TryParse, so ReadAppSetting can take either
		/// one through a lambda.
		/// </summary>
		private delegate bool ParseString<T>(string val, out T result);


		/// <summary>
		/// Returns defaultValue when the key is absent or fails to parse, and the parsed value
		/// otherwise.
		/// </summary>
		private T ReadAppSetting<T>(ParseString<T> parse, String key, T defaultValue)
		{
			var result = defaultValue;
			var existingValue = ConfigurationManager.AppSettings[key];


			if (existingValue != null)
			{
				if (!parse(existingValue, out result))
				{
					// TryParse writes default(T), such as 0 or false, to result when it fails, so
					// the caller's default must be restored here.
					result = defaultValue;
				}
			}
			return result;
		}

		internal static TraceSwitch Switch
		{
			get { return mSwitch; }
		}

		#endregion

		#region public properties

		/// <summary>
		/// True only when both connect types are 2. With the built-in defaults of 1 and 2 it reads
		/// false. Setting it true makes both 2, and setting it false makes both 1, so no mixed
		/// state survives a set.
		/// </summary>
		public bool TryUseConnect2
		{
			get
			{
				return this.m4xConnectType == 2 && this.m5xConnectType == 2;
			}
			set
			{
				if (value)
				{
					this.m4xConnectType = 2;
					this.m5xConnectType = 2;
				}
				else
				{
					this.m4xConnectType = 1;
					this.m5xConnectType = 1;
				}
			}
		}

		public IspConnectItem IspConnectItems
		{
			get { return mIspConnectItems; }
			set { mIspConnectItems = value; }
		}

		public SolmetorAdvancedCapabilities AdvancedCapabilities
		{
			get { return mAdvancedCapabilities; }
			set
			{
				// The capabilities can only be replaced while not connected. In any other state the
				// setter throws.
				if (State != SolmetorInSightState.NotConnected)
				{
					throw new InvalidOperationException();
				}

				mAdvancedCapabilities = value;
			}
		}

		public IspResultItem IspResultItems
		{
			get { return mIspResultItems; }
			// The new value is stored before any send is attempted. It therefore remains in effect
			// even when the send fails and the error is only traced.
			set
			{
				if (mIspResultItems != value)
				{
					mIspResultItems = value;
					try
					{
						// Any state other than Offline tries the send. SendSetResultItems itself
						// does nothing unless Connect2 is in use.
						if (State != SolmetorInSightState.Offline)
						{
							SendSetResultItems();
						}
					}
					catch (Exception ex)
					{
						TelvarenTrace.Comm.Isp.Error.TraceMessage("IspResultItems: {0}", ex.Message);
						// Swallow exceptions.

					}
				}
			}
		}

		public void SetEasyBuilderConnectionMode(SolmetorEasyBuilderConnectionMode mode)
		{
			mEasyBuilderMode = mode;
		}

		public bool FirmwareUpdateOnly
		{
			get { return mFirmwareUpdateOnly; }
			set { mFirmwareUpdateOnly = value; }
		}

		public SolmetorLineScanManager LineScan { get { return mLineScanManager; } }

		public SolmetorEncoderManager Encoder { get { return mEncoderManager; } }

		public string CurrentCellState
		{
			get { return mCurrentCellState; }
		}

		public SolmetorPassFailSettings PassFailSettings
		{
			get { return mPassFailSettings; }
		}

		/// <summary>
		/// These getters call CheckConnected before returning a cached object, and the cached value
		/// may be null. TrimForUI, for example, clears mResourceText and mFunctionTable.
		/// </summary>
		public SolmetorHostTableCollection HostTable
		{
			get
			{
				CheckConnected();
				return mHostTable;
			}
		}

		public SolmetorFileCollection FileList
		{
			get { return mFileList; }
		}

		public SolmetorFunctionTable FunctionTable
		{
			get
			{
				CheckConnected();
				return mFunctionTable;
			}
		}

		public SolmetorProfile Profile
		{
			get
			{
				CheckConnected();
				return mProfile;
			}
		}

		public SolmetorJobAvailableCellsInfo JobAvailableCells
		{
			get
			{
				CheckConnected();
				return mJobAvailableCellsInfo;
			}
		}

		public SolmetorResourceText ResourceText
		{
			get
			{
				CheckConnected();
				return mResourceText;
			}
		}

		public IPAddress HostAddress
		{
			// Null when no socket has been created yet.
			get { return mSocket == null ? null : mSocket.HostAddress; }
		}

		public EvMessageHandler EvMessageHandler
		{
			get { return mEvMessageHandler; }
		}

		public UndoHandler UndoHandler
		{
			get { return mUndoHandler; }
		}

		public TagHandler TagHandler
		{
			get { return mTagHandler; }
		}

		public bool Busy
		{
			// Reports busy while a message box is open even if mBusy is false. The setter changes
			// only mBusy.
			get { return mBusy || mMessageBoxOpen; }
			set { mBusy = value; }
		}

		public MessageBoxFlags DefaultMessageBoxAction
		{
			set { mDefaultMessageBoxAction = value; }
		}

		internal TelvarenMultiImageConfigureProvider ImageConfigurationProviders
		{
			get
			{
				// The sheet count is at least 1. For example, an empty SheetInfo array or a null
				// mJobInfo gives 1.
				int numberOfSheets = mJobInfo == null ? 1 : Math.Max(1, mJobInfo.SheetInfo.Length);

				// Created on first access and then reused. Later changes to the sheet count or to
				// UsingConnect2 do not rebuild it.
				return mImageConfigurationProviders ?? (mImageConfigurationProviders = new TelvarenMultiImageConfigureProvider(mInSight, UsingConnect2, numberOfSheets));
			}
		}

		public bool UsingConnect2
		{
			// Connect2 needs both sensor support and no forced fallback to the first protocol.
			// Nearly every send method below is a no-op or returns false without it.
			get { return mSensorSupportsConnect2 && !mForceConnect1; }
		}

		public bool TrimForUI
		{
			get { return mTrimForUI; }
			set
			{
				// Acts only on an actual change. Setting the same value twice does not delete
				// cells or clear caches again.
				if (mTrimForUI != value)
				{
					mTrimForUI = value;
					DeleteUnneededCells();
					// invalidate resource text and function table cache
					mResourceText = null;
					mFunctionTable = null;
				}
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// For a MarshalByRefObject, returning null gives an infinite remoting lease, so the remote
		/// proxy does not expire.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Decides whether a GUI-ready message is due. The middle test groups as (already sent and
		/// short limit not elapsed) or timer. If the check reports the long limit elapsed, the
		/// answer is true even for timer calls. Otherwise a timer call always returns false. A
		/// non-timer call returns true when nothing has been sent yet or when the short limit has
		/// elapsed.
		/// </summary>
		public bool CheckNeedGuiReady(bool timer)
		{
			if (!UsingConnect2)
			{
				return false;
			}

			if (mGuiReadyDurationCheck.TimeElapsed(GuiReadyLongTimeout))
			{
				return true;
			}

			if (GetGuiReadySent() && !mGuiReadyDurationCheck.TimeElapsed(GuiReadyShortTimeout) || timer) // Limit amount of traffic sent
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the GUI-ready subcode and the next sequence number. A null writer leaves nothing
		/// composed.
		/// </summary>
		private void UpdateGuiReadySeq(IspWriter writer)
		{
			if (writer == null)
			{
				return;
			}

			writer.Compose(IspMsgType.ResultSetOptions, 0, 12);
			writer.Write(1); // set GUI Ready
			writer.Write(_seqNum++); // .NET GUI
		}

		/// <summary>
		/// Public forms use the shared mWriter. This overload forces the send and skips the
		/// CheckNeedGuiReady test.
		/// </summary>
		public bool SendGUIReady()
		{
			return SendGUIReady(true, mWriter);
		}

		public bool SendGUIReady(bool force)
		{
			return SendGUIReady(force, mWriter);
		}

		/// <summary>
		/// Returns false, without throwing, when Connect2 is unused, there is no writer, no send is
		/// needed, or another thread holds the lock. CheckConnected can still throw.
		/// </summary>
		private bool SendGUIReady(bool force, IspWriter writer)
		{
			// handshake is required to disable low battery mode and setting 8 for firmware 4.9.5.
			// see ConnectDone().
			if (!UsingConnect2 || writer == null)
			{
				return false;
			}

			CheckConnected();

			if (!force && !CheckNeedGuiReady(false))
			{
				return false;
			}

			// gui ready duration check cannot be called by 2 threads at the same time
			if (!Monitor.TryEnter(mGuiReadyLock))
			{
				return false;
			}

			try
			{
				UpdateGuiReadySeq(writer);
				TelvarenTrace.Comm.Isp.Sent.TraceMessage("GuiReady(ResultSetOptions)");
				SendBuffer(writer);
				// Resetting the tick and the sent flag after a successful send is what lets
				// CheckNeedGuiReady suppress repeats within the short limit.
				mGuiReadyDurationCheck.SetTickCount();
				SetGuiReadySent(true);
			}
			catch (SolmetorException)
			{
				// Protocol exceptions pass through unchanged, and all others are wrapped as
				// network exceptions. The finally block releases the lock on every path.
				throw;
			}
			catch (Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
			finally
			{
				Monitor.Exit(mGuiReadyLock);
			}

			return true;
		}

		/// <summary>
		/// Sends the current mIspResultItems flags as a one-element result-set list. It does
		/// nothing when Connect2 is not in use.
		/// </summary>
		private void SendSetResultItems()
		{
			if (UsingConnect2)
			{
				CheckConnected();
				try
				{
					mWriter.Compose(IspMsgType.ResultSetOptions, 0, 20);
					mWriter.Write(2); // ResultSetOptions SetResultSet = 2
					mWriter.Write(_seqNum++); // .NET GUI
					mWriter.Write(1); //1 element
					mWriter.Write((int)mIspResultItems);
					TelvarenTrace.Comm.Isp.Sent.TraceMessage("SetResultSet(ResultSetOptions)");
					SendBuffer(mWriter);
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
		}

		private TelvarenRectangleF GetSensorNativeValidBounds(int subSystem)
		{
			// Offline returns an empty rectangle without touching the image configuration
			// providers.
			if (State == SolmetorInSightState.Offline)
			{
				return new TelvarenRectangleF();
			}

			// Adjust pan origin 1/2 pixel right and down to account for offset between UL center of UL pixel
			// and well-behaved pixel center space used by the .Net Gui
			TelvarenRectangleF rect = ((ITelvarenImageConfigureService)mImageConfigurationProviders[subSystem]).NativeImageConfiguration.ValidBounds;
			// For example, a native origin of (0, 0) is returned as (0.5, 0.5).
			rect.Location = rect.Location + new TelvarenVector2F(0.5f, 0.5f);
			return rect;
		}

		internal void SendSetCropScale(TelvarenRectangleF validBounds, TelvarenVector2F size, TelvarenImageQuality imageQuality, bool compress, TelvarenCoordinateOrientation orientation, TelvarenPixelFormat pixelFormat, int subSystem)
		{
			SendSetCropScale(validBounds, size, imageQuality, compress, orientation, pixelFormat, TelvarenInterpolationAlgorithm.Linear, subSystem);
		}

		/// <summary>
		/// Divides the requested size by the quality's scale factor, caps it at the sensor's image
		/// size, and maps orientation and pixel format to protocol codes. It then sends everything
		/// as one image-configuration message for the given subsystem.
		/// </summary>
		internal void SendSetCropScale(TelvarenRectangleF validBounds, TelvarenVector2F size, TelvarenImageQuality imageQuality, bool compress, TelvarenCoordinateOrientation orientation, TelvarenPixelFormat pixelFormat, TelvarenInterpolationAlgorithm interpolationAlgorithm, int subSystem)
		{
			if (UsingConnect2)
			{
				CheckConnected();

				float scaleFactor = 1;
				switch (imageQuality)
				{
					case TelvarenImageQuality.Draft:
						scaleFactor = 8;
						break;
					case TelvarenImageQuality.Low:
						scaleFactor = 4;
						break;
					case TelvarenImageQuality.Normal:
						scaleFactor = 2;
						break;
					default:
						scaleFactor = 1;
						break;
				}

				// For example, Low quality with a 1280 x 960 request gives 320 x 240. Draft would
				// give 160 x 120, and any quality not listed keeps the full size.
				size = new TelvarenVector2F(size.X / scaleFactor, size.Y / scaleFactor);

				// Ensure we don't scale the native view wider than the max caps of the sensor
				size.X = Math.Min(size.X, ProcessorConstants.ImageWidth);
				size.Y = Math.Min(size.Y, ProcessorConstants.ImageHeight);

				if (TelvarenTrace.Comm.Isp.Info.Enabled)
				{
					TelvarenTrace.Comm.Isp.Info.TraceMessage(mInSight.Sensor.HostName + ".ImageConfiguration: ValidBounds=" + validBounds.ToString() + " Size=" + size.ToString());
				}

				// Remove the 0.5 added to int pixel origin in get function
				if (validBounds.X == -0.5)
				{
					validBounds.X = 0;
				}

				if (validBounds.Y == -0.5)
				{
					validBounds.Y = 0;
				}

				try
				{
					mWriter.Compose(IspMsgType.ResultSetOptions, 0, 64);
					mWriter.Write(4); // ImageConfiguration
					mWriter.Write(_seqNum); // .NET GUI
					mWriter.Write(11); // 11 Parameters in output, t, l, b, r, w, h, GetScale, Interpolation (no NumCrops, n, and Future - also no Verbose in Release 3.x)
					mWriter.Write(validBounds.Y);
					mWriter.Write(validBounds.X);
					mWriter.Write(validBounds.SizeY);
					mWriter.Write(validBounds.SizeX);
					// Height is written before width, matching the top, left, bottom, right order
					// used for the bounds above. The float sizes are truncated to int.
					mWriter.Write((int)size.Y);
					mWriter.Write((int)size.X);
					mWriter.Write((int)interpolationAlgorithm);
					compress = false; // JPEG encoding is not supported
					mWriter.Write(compress ? 9 : 8); // 9: IC_MSG_ENCODE_JPG_NO_BASE64
					int imageTransform;
					// Each orientation maps to its own code. Any orientation not listed, including
					// the identity one, falls to the default code.
					switch (orientation)
					{
						case TelvarenCoordinateOrientation.MirrorX:
							imageTransform = 25;
							break;
						case TelvarenCoordinateOrientation.MirrorY:
							imageTransform = 26;
							break;
						case TelvarenCoordinateOrientation.Rotate1:
							imageTransform = 27;
							break;
						case TelvarenCoordinateOrientation.Rotate2:
							imageTransform = 28;
							break;
						case TelvarenCoordinateOrientation.Rotate3:
							imageTransform = 29;
							break;
						case TelvarenCoordinateOrientation.Transpose:  // swap X and Y - a.k.a a vertical flip around the top-left-to-bottom-right diagonal
							imageTransform = 30;
							break;
						case TelvarenCoordinateOrientation.AntiTranspose: // a vertical flip around the bottom-left-to-top-right diagonal
							imageTransform = 31;
							break;
						default:
							imageTransform = 24;
							break;
					}
					mWriter.Write(imageTransform);    // imgxfrm

					int pixFormat;
					// Rgb and Rgbx share one code. A format not listed, such as plain mono, takes
					// the default code, whatever position the default label holds in the switch.
					switch (pixelFormat)
					{
						case TelvarenPixelFormat.Rgb:
						case TelvarenPixelFormat.Rgbx:
							pixFormat = 21;
							break;
						case TelvarenPixelFormat.Rgba:
							pixFormat = 20;
							break;
						default:
							pixFormat = 19;
							break;
						case TelvarenPixelFormat.Bayer:
							pixFormat = 18;
							break;
						case TelvarenPixelFormat.Mono16:
							pixFormat = 16;
							break;

					}

					mWriter.Write(pixFormat);
					mWriter.Write(subSystem);

					TelvarenTrace.Comm.Isp.Sent.TraceMessage("SetCropScale(ResultSetOptions)");
					SendBuffer(mWriter);

					// When the results queue is frozen, the queued image is requested again after
					// the new configuration is sent.
					if (mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen)
					{
						mResultsQueueServiceProvider.RequestQueuedImage();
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
			}
		}

		/// <summary>
		/// Sends the PassFail settings for an InSight sensor.
		/// </summary>
		public void SendSetPassFail(SolmetorPassFailSettings passFailSettings)
		{
			// CheckConnected runs even when the pass/fail cell is unsupported, in which case
			// nothing is sent.
			CheckConnected();
			if (mSettings.PassFailCellSupported)
			{
				try
				{
					mWriter.Compose(IspMsgType.ResultSetOptions, 0, 86);
					mWriter.Write(6); // SetPassFail
					mWriter.Write(0);
					mWriter.Write(7);							// Seven parameters						

					// Casting to short keeps only the low 16 bits of the row and of the combined
					// sheet/column value.
					mWriter.Write((short)passFailSettings.Location.Row); // Drop top bit
					int worldColStatus = SolmetorCellLocation.CombineSheetColumn(passFailSettings.Location.Sheet.Index, passFailSettings.Location.Column);
					mWriter.Write((short)worldColStatus); // Drop top bit

					// The six status interpretations follow the two location fields, for seven
					// parameters in total.
					mWriter.Write((int)passFailSettings.StatusNeg);
					mWriter.Write((int)passFailSettings.StatusZero);
					mWriter.Write((int)passFailSettings.StatusPos);
					mWriter.Write((int)passFailSettings.StatusErr);
					mWriter.Write((int)passFailSettings.StatusString);
					mWriter.Write((int)passFailSettings.StatusStruct);

					TelvarenTrace.Comm.Isp.Sent.TraceMessage("SetPassFail(ResultSetOptions)");
					SendBuffer(mWriter);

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
		}

		/// <summary>
		/// Gets the location and pass fail interpretation of the pass fail cell on the sensor
		/// </summary>
		/// <returns>Current pass fail settings</returns>
		public SolmetorPassFailSettings SendGetPassFail()
		{
			// Sends the request and waits for a PassFail reply. It returns mPassFailSettings, the
			// field that HandlePassFail fills, and returns null when the setting is unsupported.
			CheckConnected();
			if (mSettings.PassFailCellSupported)
			{
				try
				{
					mWriter.Compose(IspMsgType.ResultSetOptions, 0, 12);
					mWriter.Write(10); // GetPassFail
					mWriter.Write(0);	// No paramters

					TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetPassFail(ResultSetOptions)");

					MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.PassFail);
					// Both checks fail only when no reply came and no message box opened. If a
					// message box opened without a reply, the previous mPassFailSettings, possibly
					// null, is returned.
					if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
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
				return mPassFailSettings;
			}
			return null;
		}

		private void HandlePassFail()
		{
			// Read out variables.
			mReader.ReadInt16(); // skip data types
			// A fresh object replaces the old one, so callers holding the earlier settings keep
			// their own copy. The location is then copied into mJobPassFailCellLoc.
			mPassFailSettings = new SolmetorPassFailSettings();
			mPassFailSettings.ReadBinary(mReader, mJobInfo.SheetContext);
			mJobPassFailCellLoc = mPassFailSettings.Location;
		}


		/// <summary>
		/// msgLen counts the 2-byte type field plus the 4-byte metric, which is 6. For example, a
		/// 10-byte message carries a position, while a 6-byte message sets the position to -1.
		/// </summary>
		private void HandleFocusMetric(int msgLen)
		{
			mReader.ReadInt16(); // skip data types
			mFocusMetric = mReader.ReadSingle();
			mFocusPosition = msgLen > 6 ? mReader.ReadInt32() : -1;

		}

		/// <summary>
		/// Returns the last Focus metric since the camera was opened.
		/// </summary>
		public float FocusMetric
		{
			get { return mFocusMetric; }
		}

		/// <summary>
		/// Returns the last Focus position since the camera was opened.
		/// </summary>
		public int FocusPosition
		{
			get { return mFocusPosition; }
		}

		/// <summary>
		/// Sends a message to the sensor requesting CRC information
		/// </summary>
		/// <param name="msgType">The information the sensor will return</param>
		/// <returns>The Response object containing the requested information</returns>
		public SolmetorCrcResponse SendCrcMsg(CrcMsgType msgType)
		{
			return SendCrcMsg(msgType, InSightCrc.None);
		}

		/// <summary>
		/// Sends a message to the sensor requesting CRC information
		/// </summary>
		/// <param name="msgType">The information the sensor will return</param>
		/// <param name="whichCrc">The CRC check type </param>
		/// <returns>The Response object containing the requested information</returns>
		public SolmetorCrcResponse SendCrcMsg(CrcMsgType msgType, InSightCrc whichCrc)
		{
			// Payload is the message type, a zero, and then either a zero count or a count of 1
			// followed by the chosen check. Returns null when the sensor does not support CRC
			// messages.
			CheckConnected();
			if (mSettings.SupportsIspMsgType(IspMsgType.CrcMsg))
			{
				try
				{
					mWriter.Compose(IspMsgType.CrcMsg, 0, 12);
					mWriter.Write((int)msgType);
					mWriter.Write(0); // Reserved for future
					if (whichCrc == InSightCrc.None)
					{
						mWriter.Write(0);
					}
					else
					{
						mWriter.Write((1));
						mWriter.Write((int)whichCrc);
					}
					// MsgWaiter sends the composed buffer and waits for a Crc reply. The returned
					// mCrcResponse is the object that HandleCrc builds.
					MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Crc);
					if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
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

				return mCrcResponse; // return value
			}

			return null;
		}

		private void HandleCrc()
		{
			// Each reply replaces the stored response, so SendCrcMsg returns the most recently
			// received one.
			mCrcResponse = new SolmetorCrcResponse();
			mCrcResponse.ReadBinary(mReader);
		}

		/// <summary>
		/// Resource paths used for sensor queries. The internal ones are visible to other classes
		/// in the assembly.
		/// </summary>
		internal const string HttpsEnabledResourcePath = "/system/info/httpsEnabled";
		internal const string SupportsCustomViewPath = "/system/info/supportsCustomView";
		internal const string HmiSettingsResourcePath = "/system/settings/hmi";
		private const string JobNameResource = "/job/jobName";
		private const string ImageNameResource = "/job/app/imageName";
		#endregion
	}
}
