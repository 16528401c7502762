/*
 * Holds one vision job's configuration (acquisition FIFO, vision tool, tool links, script, queue
 * sizes, run statistics) and hands the actual running to a CogJobControl created for each
 * instance. Run, RunContinuous and Stop check their preconditions under the run/stop sync root and
 * then call into that control. The control reports back through the internal On... methods, which
 * update state and raise this class's events. Most configuration setters refuse changes while the
 * job or its IO handler is running, and they report changes through OnChanged with one of the Sf
 * flag values. Processed images and real-time result records pass through two bounded
 * random-access queues, each guarded by its own lock. After binary deserialization,
 * OnDeserialization rebuilds the control, the queue capacities and the script.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core;
using Cognex.VisionPro.QuickBuild.Core.Resources;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.QuickBuild;

/// <summary>
/// Fields marked NonSerialized exist only at run time: the deserialization constructor re-creates
/// the locks, sync objects and queues, and OnDeserialization rebuilds the control. Serialized
/// fields carry the configuration and the statistics.
/// </summary>
[Serializable]
public sealed class CogJob : CogSerializableChangedEventBase, IDeserializationCallback
{
	/// <summary>
	/// Carries the record given to FirePostProcessedEvent to subscribers of
	/// ProcessedIOResultAvailable.
	/// </summary>
	public class CogProcessedIOResultEventArgs : EventArgs
	{
		private readonly ICogRecord _realtimeRecord;

		public ICogRecord Record => _realtimeRecord;

		public CogProcessedIOResultEventArgs(ICogRecord record)
		{
			_realtimeRecord = record;
		}
	}

	/// <summary>
	/// There is one delegate type for each public event declared further down, and every handler
	/// receives this job as its sender.
	/// </summary>
	public delegate void CogIOErrorEventHandler(object sender, CogJobIOErrorEventArgs e);

	public delegate void CogAcquisitionErrorEventHandler(object sender, CogJobErrorEventArgs e);

	public delegate void CogAcquisitionTimeoutEventHandler(object sender, CogJobErrorEventArgs e);

	public delegate void PellaRioToolErrorEventHandler(object sender, CogJobErrorEventArgs e);

	public delegate void CogJobStoppedEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogJobRunningEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogJobRanEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogJobResetCompleteEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogImageRemovedEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogImageQueueFlushedEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogImageQueueOverflowedEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogImageAvailableEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogGCRequestedEventHandler(object sender, CogJobActionEventArgs e);

	public delegate void CogProcessedIOResultAvailableEventHandler(object sender, CogProcessedIOResultEventArgs e);

	public delegate void PellaRioToolLinkAddedEventHandler(object sender, PellaRioToolLinkEventArgs e);

	public delegate void PellaRioToolLinkRemovedEventHandler(object sender, PellaRioToolLinkEventArgs e);

	/// <summary>
	/// The control is created by the public constructors and by OnDeserialization, and it is null
	/// between the deserialization constructor and OnDeserialization. This is why several setters
	/// test it for null before they read IsRunning.
	/// </summary>
	[NonSerialized]
	private CogJobControl _control;

	[NonSerialized]
	private bool _deserialized;

	/// <summary>
	/// Static cache for UseLegacyScriptInitOrder that is shared by every job in the process; it
	/// stays null until the INI setting is first read.
	/// </summary>
	[NonSerialized]
	private static bool? _legacyScriptInitOrder;

	[NonSerialized]
	private readonly object _stateLock = new object();

	/// <summary>
	/// Read under _stateLock and changed only through OnStateChanged.
	/// </summary>
	[NonSerialized]
	private CogJobStateConstants _state = CogJobStateConstants.Stopped;

	private CogIOInfoList _infoList;

	[NonSerialized]
	private CogIOHandler _ioHandler;

	/// <summary>
	/// A one-shot request that OnStopped consumes: OnStopped flushes the queues and then sets this
	/// back to false.
	/// </summary>
	[NonSerialized]
	private bool _clearQueues;

	[NonSerialized]
	private CogJobManager _manager;

	private string _name;

	[NonSerialized]
	private readonly object _isSchedulableLock = new object();

	[NonSerialized]
	private readonly object _hasFinishedLock = new object();

	/// <summary>
	/// These signals are exposed to observers, and the internal methods
	/// OnRunningSyncBooleanToggled, OnVisionToolSyncPulse and OnAcqFifoSyncPulse toggle or fire
	/// them.
	/// </summary>
	[NonSerialized]
	private CogSyncBoolean _runningSyncBoolean = new CogSyncBoolean();

	[NonSerialized]
	private CogSyncPulse _visionToolSyncPulse = new CogSyncPulse();

	[NonSerialized]
	private CogSyncPulse _acqFifoSyncPulse = new CogSyncPulse();

	/// <summary>
	/// The StartCount setter clamps this to at most _startCountMax (16), and OnDeserialization
	/// clamps it again.
	/// </summary>
	private int _startCount = 1;

	/// <summary>
	/// The RunCount setter keeps this at 1 or more.
	/// </summary>
	private long _jobRunCount = 1L;

	private const long Sf0 = 1L;

	/// <summary>
	/// Change flags passed to OnChanged. Each public flag is a distinct power of two, so flags can
	/// be combined into one mask; for example SfName | SfState is 4 + 128 = 132.
	/// </summary>
	public const long SfAcqFifo = 1L;

	public const long SfRunMode = 2L;

	public const long SfName = 4L;

	public const long SfStartMode = 8L;

	public const long SfVisionTool = 16L;

	public const long SfVisionToolLinkAdd = 32L;

	public const long SfVisionToolLinkRemove = 64L;

	public const long SfState = 128L;

	public const long SfStartCount = 256L;

	public const long SfVisionToolRunStatus = 512L;

	public const long SfImageQueueCapacity = 1024L;

	public const long SfRealTimeQueueCapacity = 2048L;

	public const long SfTotalJobIterations = 4096L;

	public const long SfTotalVisionToolAccepts = 8192L;

	public const long SfTotalVisionToolWarnings = 16384L;

	public const long SfTotalVisionToolRejects = 32768L;

	public const long SfTotalVisionToolErrors = 65536L;

	public const long SfTotalAcquisitionErrors = 131072L;

	public const long SfTotalAcquisitionOverruns = 262144L;

	public const long SfTotalAcquisitions = 524288L;

	public const long SfAcquisitionRunStatus = 1048576L;

	public const long SfRunStatus = 2097152L;

	public const long SfStartTriggerRate = 4194304L;

	public const long SfTotalJobThroughput = 8388608L;

	public const long SfTotalJobThroughputMin = 16777216L;

	public const long SfTotalJobThroughputMax = 33554432L;

	public const long SfThroughputAlgorithm = 67108864L;

	public const long SfThroughputSampleSize = 134217728L;

	public const long SfRunCount = 268435456L;

	public const long SfRunCountEnable = 536870912L;

	public const long SfRemainingRuns = 1073741824L;

	/// <summary>
	/// This flag is 2^31, which is larger than int.MaxValue, so the flags are declared long to keep
	/// it a positive value.
	/// </summary>
	public const long SfTotalEnelbeVexruns = 2147483648L;

	private CogJobRunModeConstants _runMode;

	[NonSerialized]
	private bool _isSchedulable;

	[NonSerialized]
	private bool _hasFinished;

	private CogScriptSupport mJobScript;

	[NonSerialized]
	private ICogJobScript mScriptObj;

	[NonSerialized]
	private string mScriptError;

	/// <summary>
	/// Replaced under AcqFifoSyncRoot by the AcqFifo setter and classified by CheckAcqFifo.
	/// </summary>
	private ICogAcqFifo _acqFifo;

	[NonSerialized]
	private readonly object _lastProcessedImageLock = new object();

	[NonSerialized]
	private readonly CogSyncObject _runStopSyncRoot = new CogSyncObject();

	[NonSerialized]
	private readonly CogSyncObject _acqFifoSyncRoot = new CogSyncObject();

	/// <summary>
	/// Holds the outcome of the last CheckAcqFifo call. It is NotSet after deserialization until
	/// the next check.
	/// </summary>
	[NonSerialized]
	private CogJobAcqFifoStateConstants _acqFifoValid;

	[NonSerialized]
	private CogSyncObject _visionToolSyncRoot = new CogSyncObject();

	private bool _jobRunCountEnable;

	/// <summary>
	/// Defaults to 15. The setter rejects 0, and Reset restores 15.
	/// </summary>
	private int _startTriggerRate = 15;

	private CogJobStartModeConstants _startMode = CogJobStartModeConstants.IssuedAfterVisionToolRuns;

	private const int _startCountMax = 16;

	[NonSerialized]
	private readonly object _imageQueueLock = new object();

	[NonSerialized]
	private ICogImage _lastProcessedImage;

	/// <summary>
	/// The queue is bounded by its Capacity. That capacity is mirrored in the serialized
	/// _imageQueueCapacity so it can be reapplied after deserialization.
	/// </summary>
	[NonSerialized]
	private CogRandomAccessQueue _imageQueue = new CogRandomAccessQueue();

	private int _imageQueueCapacity = 32;

	private ICogTool _visionTool;

	/// <summary>
	/// Link names are unique within this list because VisionToolLinkAdd rejects duplicates.
	/// </summary>
	private ArrayList _vtLinks = new ArrayList();

	[NonSerialized]
	private readonly object _realTimeQueueLock = new object();

	/// <summary>
	/// Created on first use by InternalIndependent.
	/// </summary>
	[NonSerialized]
	private CogJobIndependent _independentObj;

	[NonSerialized]
	private CogRandomAccessQueue _realTimeQueue = new CogRandomAccessQueue();

	/// <summary>
	/// Serialized copy of the real-time queue capacity, reapplied to the queue in
	/// OnDeserialization.
	/// </summary>
	private int _realTimeQueueCapacity = 32;

	[NonSerialized]
	private readonly object _statisticsLock = new object();

	private long _totalJobIterations;

	private long _totalVisionToolAccepts;

	private long _totalVisionToolWarnings;

	private long _totalVisionToolRejects;

	private long _totalVisionToolErrors;

	private long _totalAcquisitions;

	private long _totalAcquisitionErrors;

	private long _totalAcquisitionOverruns;

	private long _totalEnelbeVexruns;

	private double _totalJobThroughput;

	/// <summary>
	/// Starts at 10000.0, while the maximum starts at 0; ResetAllStatistics restores the same pair.
	/// </summary>
	private double _totalJobThroughputMin = 10000.0;

	private double _totalJobThroughputMax;

	[NonSerialized]
	private long _remainingJobRuns;

	private CogJobThroughputAlgorithmConstants _throughputAlgorithm = CogJobThroughputAlgorithmConstants.MovingAverage;

	private int _throughputSampleSize = 32;

	/// <summary>
	/// Shutdown sets this, and so does CloneParameters on the copy it creates. While it is set, Run
	/// and RunContinuous throw CogNotRunnableException.
	/// </summary>
	private bool _notRunnable;

	/// <summary>
	/// Makes Shutdown perform its teardown only once.
	/// </summary>
	private bool _shutdown;

	private CogDictionary _userData;

	internal CogJobControl JobControl => _control;

	public CogIOInfoList IOInfoList => _infoList;

	internal CogIOHandler IOHandler => _ioHandler;

	/// <summary>
	/// Write-only setter that gives the real-time queue and the IO handler's queue the same
	/// capacity. Each one is assigned only when it differs, so the real-time setter raises its
	/// change notification only on a real change.
	/// </summary>
	internal int IOQueueCapacity
	{
		set
		{
			if (RealTimeQueueCapacityInternal != value)
			{
				RealTimeQueueCapacityInternal = value;
			}
			if (_ioHandler.IOQueueCapacity != value)
			{
				_ioHandler.IOQueueCapacity = value;
			}
		}
	}

	internal bool ShouldClearQueuesOnStop
	{
		get
		{
			return _clearQueues;
		}
		set
		{
			_clearQueues = value;
		}
	}

	/// <summary>
	/// The getter throws CogJobNoManagerException when no manager is attached, so use HasManager to
	/// test for one. The setter skips the running check while _control is null, because IsRunning
	/// dereferences _control.
	/// </summary>
	public CogJobManager Manager
	{
		get
		{
			if (_manager == null)
			{
				throw new CogJobNoManagerException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkManagerGet"));
			}
			return _manager;
		}
		set
		{
			if (_control != null && IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkManagerSet"));
			}
			_manager = value;
		}
	}

	public bool HasManager => _manager != null;

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public string Name
	{
		get
		{
			return _name;
		}
		// Assigning the current name does nothing. With a manager attached, the new name must be
		// unique among its jobs or ArgumentException is thrown. Without a manager, any value is
		// accepted, including null.
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkNameSet1"));
			}
			if (value != _name)
			{
				if (HasManager)
				{
					if (Manager.IsJobNameUnique(value))
					{
						_name = value;
						OnChanged(4L);
						return;
					}
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkNameSet2"), value));
				}
				_name = value;
				OnChanged(4L);
			}
		}
	}

	public CogJobStateConstants State
	{
		get
		{
			lock (_stateLock)
			{
				return _state;
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public ICogRunStatus RunStatus => _control.RunStatus;

	internal void OnRunStatusChanged()
	{
		OnChanged(2097152L);
	}

	/// <summary>
	/// Compares and stores under _stateLock but raises OnChanged(SfState) only after releasing the
	/// lock, so change handlers never run while the lock is held. Reporting the same state twice
	/// raises nothing.
	/// </summary>
	internal void OnStateChanged(CogJobStateConstants state)
	{
		bool flag = false;
		lock (_stateLock)
		{
			if (state != _state)
			{
				_state = state;
				flag = true;
			}
		}
		if (flag)
		{
			OnChanged(128L);
		}
	}

	/// <summary>
	/// Run, RunContinuous and Stop each hold this for their whole body, so those calls cannot
	/// interleave with one another.
	/// </summary>
	public CogSyncObject JobRunStopSyncRoot => _runStopSyncRoot;

	/// <summary>
	/// These four methods forward directly to the control.
	/// </summary>
	internal void RunBusy(bool runContinuous)
	{
		_control.RunBusy(runContinuous);
	}

	internal void RunSetup()
	{
		_control.RunSetup();
	}

	internal void RunGo()
	{
		_control.RunGo();
	}

	internal void ReleaseIndependentWorkSemaphore()
	{
		_control.ReleaseIndependentWorkSemaphore();
	}

	/// <summary>
	/// IsSchedulable and HasFinished each have their own lock, so they can be read and written from
	/// other threads without contending on the state lock.
	/// </summary>
	internal bool IsSchedulable
	{
		get
		{
			lock (_isSchedulableLock)
			{
				return _isSchedulable;
			}
		}
		set
		{
			lock (_isSchedulableLock)
			{
				_isSchedulable = value;
			}
		}
	}

	internal bool HasFinished
	{
		get
		{
			lock (_hasFinishedLock)
			{
				return _hasFinished;
			}
		}
		set
		{
			lock (_hasFinishedLock)
			{
				_hasFinished = value;
			}
		}
	}

	/// <summary>
	/// True if either the control or the IO handler reports running; the IO handler is asked only
	/// when the control is idle. Because this dereferences _control, callers that may run before
	/// OnDeserialization test _control first.
	/// </summary>
	internal bool IsRunning
	{
		get
		{
			if (!_control.IsRunning())
			{
				return _ioHandler.IsRunning();
			}
			return true;
		}
	}

	public CogJobRunModeConstants RunMode
	{
		get
		{
			return _runMode;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunMode"));
			}
			if (value != _runMode)
			{
				_runMode = value;
				OnChanged(2L);
			}
		}
	}

	public ICogJobScript ScriptObj => mScriptObj;

	public CogScriptSupport JobScript
	{
		get
		{
			return mJobScript;
		}
		// The current script object is always disposed and a garbage collection forced first. A
		// null value, or one whose Source is empty, leaves the job without a script. Otherwise the
		// script is built without a message box, and any load or Initialize failure is recorded in
		// ScriptError.
		set
		{
			CogScriptSupport.DisposeOldScript(mScriptObj);
			mScriptObj = null;
			CogScriptSupport.CollectAndFinalizeGarbage();
			mJobScript = null;
			if (value != null && value.Source != "")
			{
				mJobScript = value;
				BuildScript(displayError: false);
			}
		}
	}

	public string ScriptError => mScriptError;

	public ICogAcqFifo AcqFifo
	{
		get
		{
			return _acqFifo;
		}
		// The FIFO swap and the script's AcqFifoConstruction hook both run under AcqFifoSyncRoot,
		// and exceptions from the hook are ignored. CheckAcqFifo runs even when the value is
		// unchanged, which refreshes AcqFifoState. The change event fires only after the lock is
		// released and only on a real change.
		set
		{
			if (_control != null && IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkAcqFifo"));
			}
			bool flag = false;
			AcqFifoSyncRoot.Lock();
			try
			{
				if (value != _acqFifo)
				{
					_acqFifo = value;
					if (_acqFifo != null && mScriptObj != null)
					{
						try
						{
							mScriptObj.AcqFifoConstruction(_acqFifo);
						}
						catch
						{
						}
					}
					flag = true;
				}
			}
			finally
			{
				AcqFifoSyncRoot.Unlock();
			}
			CheckAcqFifo();
			if (flag)
			{
				OnChanged(1L);
			}
		}
	}

	public CogSyncObject AcqFifoSyncRoot => _acqFifoSyncRoot;

	public CogJobAcqFifoStateConstants AcqFifoState => _acqFifoValid;

	public CogJobStartModeConstants StartMode
	{
		get
		{
			return _startMode;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkStartMode"));
			}
			if (value != _startMode)
			{
				_startMode = value;
				OnChanged(8L);
			}
		}
	}

	public bool RunCountEnable
	{
		get
		{
			return _jobRunCountEnable;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunCountEnable"));
			}
			if (value != _jobRunCountEnable)
			{
				_jobRunCountEnable = value;
				OnChanged(536870912L);
			}
		}
	}

	public long RunCount
	{
		get
		{
			return _jobRunCount;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunCount"));
			}
			if (value != _jobRunCount)
			{
				// Values of 0 or less are stored as 1; for example, setting -5 stores 1.
				_jobRunCount = ((value > 0) ? value : 1);
				OnChanged(268435456L);
			}
		}
	}

	public int StartCount
	{
		get
		{
			return _startCount;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkStartCount"));
			}
			if (value != _startCount)
			{
				// Values above 16 are clamped, so 20 becomes 16. Lower values, including 0 and
				// negatives, are stored as given.
				_startCount = ((value < 16) ? value : 16);
				OnChanged(256L);
			}
		}
	}

	public int StartTriggerRate
	{
		get
		{
			return _startTriggerRate;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkStartTriggerRate1"));
			}
			if (value != _startTriggerRate)
			{
				// Only 0 is rejected here; any other value, including a negative one, is accepted.
				if (value == 0)
				{
					throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkStartTriggerRate2"));
				}
				_startTriggerRate = value;
				OnChanged(4194304L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public ICogRunStatus AcquisitionRunStatus => _control.AcquisitionRunStatus;

	internal void OnAcquisitionRunStatusChanged()
	{
		OnChanged(1048576L);
	}

	internal ICogImage LastProcessedImage
	{
		get
		{
			lock (_lastProcessedImageLock)
			{
				return _lastProcessedImage;
			}
		}
		set
		{
			lock (_lastProcessedImageLock)
			{
				_lastProcessedImage = value;
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public ICogTool VisionTool
	{
		get
		{
			return _visionTool;
		}
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionTool"));
			}
			if (value != _visionTool)
			{
				_visionTool = value;
				OnChanged(16L);
			}
		}
	}

	public CogSyncObject VisionToolSyncRoot => _visionToolSyncRoot;

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public ICogRunStatus VisionToolRunStatus => _control.VisionToolRunStatus;

	internal void OnVisionToolRunStatusChanged()
	{
		OnChanged(512L);
	}

	public int VisionToolLinkCount => _vtLinks.Count;

	internal ArrayList VisionToolLinkArray => _vtLinks;

	/// <summary>
	/// Created on first access and reused after that.
	/// </summary>
	internal CogJobIndependent InternalIndependent
	{
		get
		{
			if (_independentObj != null)
			{
				return _independentObj;
			}
			_independentObj = new CogJobIndependent(this);
			return _independentObj;
		}
	}

	/// <summary>
	/// Every statistics property follows the same pattern: compare and store under _statisticsLock,
	/// then raise its own Sf flag after the lock is released. Setting an unchanged value therefore
	/// raises nothing.
	/// </summary>
	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalJobIterations
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalJobIterations;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalJobIterations)
				{
					_totalJobIterations = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(4096L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalVisionToolAccepts
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalVisionToolAccepts;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalVisionToolAccepts)
				{
					_totalVisionToolAccepts = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(8192L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalVisionToolWarnings
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalVisionToolWarnings;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalVisionToolWarnings)
				{
					_totalVisionToolWarnings = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(16384L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalVisionToolRejects
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalVisionToolRejects;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalVisionToolRejects)
				{
					_totalVisionToolRejects = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(32768L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalVisionToolErrors
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalVisionToolErrors;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalVisionToolErrors)
				{
					_totalVisionToolErrors = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(65536L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public long TotalAcquisitionErrors
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalAcquisitionErrors;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalAcquisitionErrors)
				{
					_totalAcquisitionErrors = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(131072L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public long TotalAcquisitionOverruns
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalAcquisitionOverruns;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalAcquisitionOverruns)
				{
					_totalAcquisitionOverruns = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(262144L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public long TotalEnelbeVexruns
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalEnelbeVexruns;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalEnelbeVexruns)
				{
					_totalEnelbeVexruns = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(2147483648L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Beta)]
	public long TotalAcquisitions
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalAcquisitions;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalAcquisitions)
				{
					_totalAcquisitions = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(524288L);
			}
		}
	}

	/// <summary>
	/// The throughput values are doubles compared with !=, so any difference in value counts as a
	/// change.
	/// </summary>
	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public double TotalJobThroughput
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalJobThroughput;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalJobThroughput)
				{
					_totalJobThroughput = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(8388608L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public double TotalJobThroughputMin
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalJobThroughputMin;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalJobThroughputMin)
				{
					_totalJobThroughputMin = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(16777216L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public double TotalJobThroughputMax
	{
		get
		{
			lock (_statisticsLock)
			{
				return _totalJobThroughputMax;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _totalJobThroughputMax)
				{
					_totalJobThroughputMax = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(33554432L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Alpha)]
	public long RemainingRuns
	{
		get
		{
			lock (_statisticsLock)
			{
				return _remainingJobRuns;
			}
		}
		set
		{
			bool flag = false;
			lock (_statisticsLock)
			{
				if (value != _remainingJobRuns)
				{
					_remainingJobRuns = value;
					flag = true;
				}
			}
			if (flag)
			{
				OnChanged(1073741824L);
			}
		}
	}

	/// <summary>
	/// Unlike most setters, this one throws with a fixed English message rather than a localized
	/// resource string.
	/// </summary>
	public CogJobThroughputAlgorithmConstants ThroughputAlgorithm
	{
		get
		{
			return _throughputAlgorithm;
		}
		set
		{
			if (_control != null && IsRunning)
			{
				throw new CogNotStoppedException(Name, "Cannot set ThroughputAlgorithm: Job is not stopped");
			}
			if (value != _throughputAlgorithm)
			{
				_throughputAlgorithm = value;
				OnChanged(67108864L);
			}
		}
	}

	public int ThroughputSampleSize
	{
		get
		{
			return _throughputSampleSize;
		}
		set
		{
			if (_control != null && IsRunning)
			{
				throw new CogNotStoppedException(Name, "Cannot set ThroughputSampleSize: Job is not stopped");
			}
			if (value != _throughputSampleSize)
			{
				_throughputSampleSize = value;
				OnChanged(134217728L);
			}
		}
	}

	public CogJob()
		: this((string)null)
	{
	}

	/// <summary>
	/// Creates the control, the IO info list and the IO handler. The name may be null, and a null
	/// name selects the alternative exception messages used throughout the class.
	/// </summary>
	public CogJob(string? name)
	{
		_name = name;
		_control = new CogJobControl(this);
		InitializeIOMembers();
	}

	/// <summary>
	/// When withToolGroup is true, this builds a tool group containing one input image tool and
	/// exposes that tool's InputImage as an output terminal. It then installs the group as
	/// VisionTool and adds a link named InputImage that feeds the tool. A fresh job is not running,
	/// so these setters cannot throw CogNotStoppedException.
	/// </summary>
	public CogJob(bool withToolGroup)
		: this((string)null)
	{
		if (!withToolGroup)
		{
			return;
		}
		CogToolGroup cogToolGroup = new CogToolGroup();
		CogInputImageTool cogInputImageTool = new CogInputImageTool();
		cogToolGroup.Tools.Add(cogInputImageTool);
		CogToolTerminals.SetToolOutputTerminals(cogInputImageTool, new string[1] { "|OutputImage|InputImage" });
		VisionTool = cogToolGroup;
		VisionToolLinkAdd(new CogVTLinkInputImage("InputImage", cogInputImageTool, "InputImage"));
	}

	/// <summary>
	/// The base constructor restores the serialized state. This constructor re-creates every
	/// runtime lock, sync object and queue, and leaves _control and _manager null.
	/// OnDeserialization finishes the setup once the whole object graph has been restored.
	/// </summary>
	private CogJob(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		_control = null;
		_manager = null;
		_state = CogJobStateConstants.Stopped;
		_stateLock = new object();
		_visionToolSyncRoot = new CogSyncObject();
		_acqFifoValid = CogJobAcqFifoStateConstants.NotSet;
		_acqFifoSyncRoot = new CogSyncObject();
		_lastProcessedImage = null;
		_lastProcessedImageLock = new object();
		_runStopSyncRoot = new CogSyncObject();
		_runningSyncBoolean = new CogSyncBoolean();
		_visionToolSyncPulse = new CogSyncPulse();
		_acqFifoSyncPulse = new CogSyncPulse();
		_imageQueue = new CogRandomAccessQueue();
		_imageQueueLock = new object();
		_realTimeQueue = new CogRandomAccessQueue();
		_realTimeQueueLock = new object();
		_statisticsLock = new object();
		_isSchedulable = false;
		_isSchedulableLock = new object();
		_hasFinished = false;
		_hasFinishedLock = new object();
		InitializeIOMembers();
	}

	/// <summary>
	/// The Win32 API that reads a string value from a section and key of an INI file, falling back
	/// to the given default.
	/// </summary>
	[DllImport("kernel32.dll")]
	private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPStr)] string AppName, [MarshalAs(UnmanagedType.LPStr)] string KeyName, [MarshalAs(UnmanagedType.LPStr)] string dflt, StringBuilder returned, int size, [MarshalAs(UnmanagedType.LPStr)] string fileName);

	/// <summary>
	/// Reads the SerializationInitOrder key of the CogScript section once per process, with
	/// Standard as the default. It returns true only for Legacy0 or Legacy1, and the answer is
	/// cached in the static field for every job.
	/// </summary>
	private static bool UseLegacyScriptInitOrder()
	{
		if (!_legacyScriptInitOrder.HasValue)
		{
			StringBuilder returned = new StringBuilder(20);
			GetPrivateProfileString("CogScript", "SerializationInitOrder", "Standard", returned, returned.Capacity + 1, "VisionPro.INI");
			_legacyScriptInitOrder = returned.ToString() == "Legacy0" || returned.ToString() == "Legacy1";
		}
		return _legacyScriptInitOrder.Value;
	}

	/// <summary>
	/// The _deserialized flag makes repeated callbacks do the work once. The control and queue
	/// capacities come first, then the FIFO and the user data are completed. The vision tool's
	/// callback is made only when the legacy order is not configured, and the script is built after
	/// those steps, followed by its FIFO hook. A failed script build shows a message box here.
	/// </summary>
	public void OnDeserialization(object sender)
	{
		if (!_deserialized)
		{
			_deserialized = true;
			_control = new CogJobControl(this);
			_imageQueue.Capacity = _imageQueueCapacity;
			_realTimeQueue.Capacity = _realTimeQueueCapacity;
			if (_acqFifo != null)
			{
				(_acqFifo as IDeserializationCallback)?.OnDeserialization(sender);
			}
			(_userData as IDeserializationCallback)?.OnDeserialization(sender);
			if (!UseLegacyScriptInitOrder() && _visionTool != null)
			{
				(_visionTool as IDeserializationCallback)?.OnDeserialization(sender);
			}
			if (mJobScript != null)
			{
				BuildScript(displayError: true);
			}
			if (_acqFifo != null && mScriptObj != null)
			{
				try
				{
					mScriptObj.AcqFifoConstruction(_acqFifo);
				}
				catch
				{
				}
			}
			// Deserialized values bypass the StartCount setter, so the limit of 16 is reapplied
			// here.
			if (_startCount > 16)
			{
				_startCount = 16;
			}
		}
	}

	/// <summary>
	/// Serialization is refused while the job runs, with a message that names the job when it has a
	/// name.
	/// </summary>
	protected override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		if (IsRunning)
		{
			if (Name != null)
			{
				throw new CogNotStoppedException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetObjectDataJob1"), Name));
			}
			throw new CogNotStoppedException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetObjectDataJob3"));
		}
		base.GetObjectData(info, context);
	}

	/// <summary>
	/// Each member is created only if it is missing, so an IO info list restored by deserialization
	/// is kept.
	/// </summary>
	private void InitializeIOMembers()
	{
		if (_infoList == null)
		{
			_infoList = new CogIOInfoList();
		}
		if (_ioHandler == null)
		{
			_ioHandler = new CogIOHandler(this);
		}
	}

	public string IOValidate()
	{
		return IOHandler.ValidateIOConnections();
	}

	/// <summary>
	/// Input-line callback registered by AssignInputDelegates. With IO disabled it only logs an
	/// error. A true signal with a RunOnce line configured runs the job once if it is stopped,
	/// sending any exception to IOError, and logs an error if the job is busy. A false signal does
	/// nothing.
	/// </summary>
	private void HandleJobRunOnce(bool state)
	{
		if (!Manager.IOEnable)
		{
			Manager.IOErrorLog.AddError(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJMApplication"), string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJMOfflineError"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")));
		}
		else if (state && IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce != null)
		{
			if (State == CogJobStateConstants.Stopped)
			{
				try
				{
					Run();
				}
				catch (Exception e)
				{
					OnIOError(e.Message, CogIOErrorConstants.IORunOnceError);
				}
			}
			else
			{
				Manager.IOErrorLog.AddError(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJobRunningError"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")));
			}
		}
	}

	/// <summary>
	/// With IO enabled and a RunContinuously line configured, true starts a continuous run from
	/// Stopped and false stops a running job. A mismatched request, such as true while running or
	/// false while stopped, is logged instead. Start failures go to IOError.
	/// </summary>
	private void HandleJobRunContinuous(bool state)
	{
		if (!Manager.IOEnable)
		{
			Manager.IOErrorLog.AddError(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJMApplication"), string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJMOfflineError"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")));
		}
		else
		{
			if (IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously == null)
			{
				return;
			}
			if (state)
			{
				if (State == CogJobStateConstants.Stopped)
				{
					try
					{
						RunContinuous();
					}
					catch (Exception e)
					{
						OnIOError(e.Message, CogIOErrorConstants.IORunContinuousError);
					}
				}
				else
				{
					Manager.IOErrorLog.AddError(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKJobRunningError"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")));
				}
			}
			else if (State == CogJobStateConstants.Stopped)
			{
				Manager.IOErrorLog.AddError(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RKJMStopError"));
			}
			else
			{
				Stop();
			}
		}
	}

	/// <summary>
	/// When add is true the handlers are registered, and when it is false they are removed. Both
	/// lines are always attempted, and each failure is logged separately against this job's name.
	/// </summary>
	internal void AssignInputDelegates(bool add)
	{
		if (IOInfoList.DiscreteInfoList != null && IOInfoList.DiscreteInfoList.InputLineInfoList != null)
		{
			if (!Manager.AssignInputDelegate(IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, HandleJobRunContinuous, add))
			{
				Manager.IOErrorLog.AddError(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKInputDeviceFailure"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously")));
			}
			if (!Manager.AssignInputDelegate(IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, HandleJobRunOnce, add))
			{
				Manager.IOErrorLog.AddError(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RKInputDeviceFailure"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce")));
			}
		}
	}

	public event CogIOErrorEventHandler? IOError;

	internal void OnIOError(string errorMsg, CogIOErrorConstants errorCode)
	{
		this.IOError?.Invoke(this, new CogJobIOErrorEventArgs(Name, errorMsg, errorCode));
	}

	public event CogProcessedIOResultAvailableEventHandler? ProcessedIOResultAvailable;

	internal void FirePostProcessedEvent(ICogRecord record)
	{
		this.ProcessedIOResultAvailable?.Invoke(this, new CogProcessedIOResultEventArgs(record));
	}

	/// <summary>
	/// Valid means a FIFO with a frame grabber, Invalid means a FIFO whose FrameGrabber is null,
	/// and NotSet means there is no FIFO. The result is stored in _acqFifoValid and returned.
	/// </summary>
	internal CogJobAcqFifoStateConstants CheckAcqFifo()
	{
		AcqFifoSyncRoot.Lock();
		try
		{
			if (_acqFifo != null)
			{
				if (_acqFifo.FrameGrabber == null)
				{
					_acqFifoValid = CogJobAcqFifoStateConstants.Invalid;
				}
				else
				{
					_acqFifoValid = CogJobAcqFifoStateConstants.Valid;
				}
			}
			else
			{
				_acqFifoValid = CogJobAcqFifoStateConstants.NotSet;
			}
		}
		finally
		{
			AcqFifoSyncRoot.Unlock();
		}
		return _acqFifoValid;
	}

	public event CogJobRanEventHandler? Ran;

	internal void OnRan(bool runContinuous)
	{
		this.Ran?.Invoke(this, new CogJobActionEventArgs(runContinuous ? CogActionConstants.RanContinuous : CogActionConstants.RanSingle));
	}

	public event CogJobStoppedEventHandler? Stopped;

	/// <summary>
	/// With IO enabled, both the real-time queue and the IO handler queue are flushed when the
	/// manager's IOClearQueueOnStop is nonzero or a one-time request is pending. Without IO, only
	/// the real-time queue is flushed, and only on request. Flushing finishes before Stopped fires.
	/// </summary>
	internal void OnStopped(bool runContinuous)
	{
		if (Manager.IOEnable)
		{
			if (Manager.IOClearQueueOnStop != 0 || ShouldClearQueuesOnStop)
			{
				RealTimeQueueFlushInternal();
				_ioHandler.IOQueueFlush();
				ShouldClearQueuesOnStop = false;
			}
		}
		else if (ShouldClearQueuesOnStop)
		{
			RealTimeQueueFlushInternal();
			ShouldClearQueuesOnStop = false;
		}
		this.Stopped?.Invoke(this, new CogJobActionEventArgs(runContinuous ? CogActionConstants.StoppedContinuous : CogActionConstants.StoppedSingle));
	}

	public event CogJobRunningEventHandler? Running;

	internal void OnRunning(bool runContinuous)
	{
		this.Running?.Invoke(this, new CogJobActionEventArgs(runContinuous ? CogActionConstants.RunningContinuous : CogActionConstants.RunningSingle));
	}

	public event CogJobResetCompleteEventHandler? ResetComplete;

	internal void OnResetComplete()
	{
		this.ResetComplete?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.Reset));
	}

	public ICogSyncBoolean RunningSyncBoolean => _runningSyncBoolean;

	internal void OnRunningSyncBooleanToggled(bool newValue)
	{
		_runningSyncBoolean.Value = newValue;
	}

	public ICogSyncPulse VisionToolSyncPulse => _visionToolSyncPulse;

	internal void OnVisionToolSyncPulse()
	{
		_visionToolSyncPulse.FireSyncPulse();
	}

	public ICogSyncPulse AcqFifoSyncPulse => _acqFifoSyncPulse;

	internal void OnAcqFifoSyncPulse()
	{
		_acqFifoSyncPulse.FireSyncPulse();
	}

	/// <summary>
	/// Looks up the script interface type by name and builds the script against it, with build
	/// errors written into mScriptError. On failure, ScriptError holds a summary plus the formatted
	/// build errors, while the message box shows only the summary.
	/// </summary>
	private void BuildScript(bool displayError)
	{
		Type type = Type.GetType("Cognex.VisionPro.QuickBuild.ICogJobScript");
		mScriptError = "";
		mScriptObj = mJobScript.Build(type, ref mScriptError) as ICogJobScript;
		if (mScriptObj == null)
		{
			string text = "Unable to load script code" + ((!string.IsNullOrEmpty(Name)) ? (" in " + Name) : "") + "." + Environment.NewLine + "The script will not be used until the error is corrected." + Environment.NewLine + Environment.NewLine;
			mScriptError = text + CogScriptSupport.GetErrors(mScriptError);
			if (displayError)
			{
				MessageBox.Show(text, "Unable to load script");
			}
			return;
		}
		// If the script's Initialize throws, the script object is discarded and only the exception
		// message is kept in ScriptError.
		try
		{
			mScriptObj.Initialize(this);
		}
		catch (Exception ex)
		{
			mScriptObj = null;
			mScriptError = "The Initialize() function of your script encountered an error when run." + Environment.NewLine + "The script will not be used until the error is corrected." + Environment.NewLine + Environment.NewLine + "The error message from Initialize() is:" + Environment.NewLine + ex.Message;
			if (displayError)
			{
				MessageBox.Show(mScriptError, "Invalid Script: Initialization Error");
			}
		}
	}

	/// <summary>
	/// Unlike the AcqFifo setter, this clears the FIFO without taking the lock, disposing it,
	/// refreshing AcqFifoState or raising a change event.
	/// </summary>
	internal void RemoveAcqFifo()
	{
		_acqFifo = null;
	}

	/// <summary>
	/// Refused while running. Change events are suspended during the resets and resumed before
	/// ResetComplete fires. A valid FIFO is flushed before it is dropped. The real-time capacity
	/// returns to the manager's IO queue capacity, or to 32 when there is no manager. The script,
	/// links and user data are discarded.
	/// </summary>
	public void Reset()
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkReset"));
		}
		SuspendChangedEvent();
		VisionTool = null;
		AcqFifoSyncRoot.Lock();
		try
		{
			if (CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid)
			{
				AcqFifo.Flush();
			}
			AcqFifo = null;
		}
		finally
		{
			AcqFifoSyncRoot.Unlock();
		}
		ResetAllStatistics();
		RunMode = CogJobRunModeConstants.AcquisitionAndImageProcessing;
		StartCount = 1;
		StartMode = CogJobStartModeConstants.IssuedAfterVisionToolRuns;
		StartTriggerRate = 15;
		ImageQueueFlush();
		ImageQueueCapacity = 32;
		InternalIndependent.RealTimeQueueFlush();
		InternalIndependent.RealTimeQueueCapacity = (HasManager ? _manager.IOQueueCapacity : 32);
		_ioHandler?.Shutdown();
		LastProcessedImage = null;
		CogScriptSupport.DisposeOldScript(mScriptObj);
		mScriptObj = null;
		mJobScript = null;
		CogScriptSupport.CollectAndFinalizeGarbage();
		_vtLinks.Clear();
		_userData = null;
		ResumeAndRaiseChangedEvent();
		OnResetComplete();
	}

	/// <summary>
	/// Only the two acquisition run modes are checked, and any other mode passes. Both require a
	/// valid FIFO and, when its timeout is enabled, a timeout greater than 0 and at most
	/// int.MaxValue; for example, 0 or -1 fails and 5000 passes. Acquisition-only mode also rejects
	/// start mode IssuedAfterVisionToolRuns.
	/// </summary>
	internal void RunVerify()
	{
		AcqFifoSyncRoot.Lock();
		try
		{
			switch (RunMode)
			{
			case CogJobRunModeConstants.AcquisitionAndImageProcessing:
				if (CheckAcqFifo() != CogJobAcqFifoStateConstants.Valid)
				{
					if (Name != null)
					{
						throw new CogMissingAcqFifoException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify1"), Name));
					}
					throw new CogMissingAcqFifoException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify4"));
				}
				if (AcqFifo.TimeoutEnabled && (AcqFifo.Timeout <= 0.0 || AcqFifo.Timeout > 2147483647.0))
				{
					if (Name != null)
					{
						throw new CogInvalidTimeoutException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify17"), Name));
					}
					throw new CogInvalidTimeoutException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify18"));
				}
				break;
			case CogJobRunModeConstants.AcquisitionOnly:
				if (CheckAcqFifo() != CogJobAcqFifoStateConstants.Valid)
				{
					if (Name != null)
					{
						throw new CogMissingAcqFifoException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify7"), Name));
					}
					throw new CogMissingAcqFifoException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify9") + CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify10"));
				}
				if (AcqFifo.TimeoutEnabled && (AcqFifo.Timeout <= 0.0 || AcqFifo.Timeout > 2147483647.0))
				{
					if (Name != null)
					{
						throw new CogInvalidTimeoutException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify17"), Name));
					}
					throw new CogInvalidTimeoutException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify18"));
				}
				if (StartMode == CogJobStartModeConstants.IssuedAfterVisionToolRuns)
				{
					if (Name != null)
					{
						throw new CogInvalidSetupException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify11"), Name));
					}
					throw new CogInvalidSetupException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunVerify14"));
				}
				break;
			}
		}
		finally
		{
			AcqFifoSyncRoot.Unlock();
		}
	}

	/// <summary>
	/// Checks run in this order: the not-runnable flag, the presence of a manager, the manager's
	/// IsEStopAsserted, whether the job or the manager reports it not stopped, then IO device
	/// validation when IO is enabled, and finally RunVerify. Only after all of these pass does the
	/// control start a single run.
	/// </summary>
	public void Run()
	{
		JobRunStopSyncRoot.Lock();
		try
		{
			if (_notRunnable)
			{
				if (Name != null)
				{
					throw new CogNotRunnableException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRun1"), Name));
				}
				throw new CogNotRunnableException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRun3"));
			}
			if (!HasManager)
			{
				throw new CogJobNoManagerException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRun8"));
			}
			if (Manager.IsEStopAsserted)
			{
				throw new CogNotRunnableException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkJobRunNotRunnable"), (Name == null) ? "" : Name));
			}
			if (IsRunning || Manager.JobNotStopped(this))
			{
				if (Name != null)
				{
					throw new CogNotStoppedException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRun4"), Name));
				}
				throw new CogNotStoppedException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRun6"));
			}
			if (Manager.IOEnable)
			{
				_ioHandler.ValidateUsedIODevices();
			}
			RunVerify();
			_control.Run(runContinuous: false);
		}
		finally
		{
			JobRunStopSyncRoot.Unlock();
		}
	}

	/// <summary>
	/// Applies the same checks in the same order as Run, then starts the control in continuous
	/// mode.
	/// </summary>
	public void RunContinuous()
	{
		JobRunStopSyncRoot.Lock();
		try
		{
			if (_notRunnable)
			{
				if (Name != null)
				{
					throw new CogNotRunnableException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunContinuous1"), Name));
				}
				throw new CogNotRunnableException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunContinuous3"));
			}
			if (!HasManager)
			{
				throw new CogJobNoManagerException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunContinuous8"));
			}
			if (Manager.IsEStopAsserted)
			{
				throw new CogNotRunnableException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkJobRunNotRunnable"), (Name == null) ? "" : Name));
			}
			if (IsRunning || Manager.JobNotStopped(this))
			{
				if (Name != null)
				{
					throw new CogNotStoppedException(Name, string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunContinuous4"), Name));
				}
				throw new CogNotStoppedException(null, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRunContinuous6"));
			}
			if (Manager.IOEnable)
			{
				_ioHandler.ValidateUsedIODevices();
			}
			RunVerify();
			_control.Run(runContinuous: true);
		}
		finally
		{
			JobRunStopSyncRoot.Unlock();
		}
	}

	/// <summary>
	/// The control is called only when the job or its manager reports the job as not stopped, so
	/// stopping a stopped job does nothing. If the job is not running and has no manager, the
	/// Manager getter throws CogJobNoManagerException.
	/// </summary>
	public void Stop()
	{
		JobRunStopSyncRoot.Lock();
		try
		{
			if (IsRunning || Manager.JobNotStopped(this))
			{
				_control.Stop();
			}
		}
		finally
		{
			JobRunStopSyncRoot.Unlock();
		}
	}

	/// <summary>
	/// A one-way teardown after which Run and RunContinuous throw. The order is: shut down the
	/// control, dispose the script, shut down the IO handler, dispose the FIFO under its lock,
	/// dispose any disposable user-data values, then clear the vision tool. A second call returns
	/// immediately.
	/// </summary>
	public void Shutdown()
	{
		if (_shutdown)
		{
			return;
		}
		_shutdown = true;
		_control.Shutdown();
		CogScriptSupport.DisposeOldScript(mScriptObj);
		_ioHandler.Shutdown();
		AcqFifoSyncRoot.Lock();
		try
		{
			if (AcqFifo != null)
			{
				(AcqFifo as IDisposable)?.Dispose();
				_acqFifo = null;
			}
		}
		finally
		{
			AcqFifoSyncRoot.Unlock();
		}
		if (_userData != null)
		{
			foreach (DictionaryEntry datum in _userData)
			{
				if (datum.Value is IDisposable)
				{
					((IDisposable)datum.Value).Dispose();
				}
			}
		}
		VisionTool = null;
		_notRunnable = true;
	}

	public event CogImageAvailableEventHandler? ImageAvailable;

	internal void OnImageAvailable()
	{
		this.ImageAvailable?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.ImageAvailable));
	}

	public event CogImageQueueOverflowedEventHandler? ImageQueueOverflowed;

	internal void OnImageQueueOverflowed()
	{
		this.ImageQueueOverflowed?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.ImageQueueOverflowed));
	}

	public event CogImageQueueFlushedEventHandler? ImageQueueFlushed;

	internal void OnImageQueueFlushed()
	{
		this.ImageQueueFlushed?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.ImageQueueFlushed));
	}

	public event CogImageRemovedEventHandler? ImageRemoved;

	internal void OnImageRemoved()
	{
		this.ImageRemoved?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.ImageRemoved));
	}

	public event PellaRioToolLinkAddedEventHandler? VisionToolLinkAdded;

	internal void OnVisionToolLinkAdded(string linkName)
	{
		this.VisionToolLinkAdded?.Invoke(this, new PellaRioToolLinkEventArgs(linkName));
	}

	public event PellaRioToolLinkRemovedEventHandler? VisionToolLinkRemoved;

	internal void OnVisionToolLinkRemoved(string linkName)
	{
		this.VisionToolLinkRemoved?.Invoke(this, new PellaRioToolLinkEventArgs(linkName));
	}

	public event CogAcquisitionErrorEventHandler? AcquisitionError;

	internal void OnAcquisitionError()
	{
		this.AcquisitionError?.Invoke(this, new CogJobErrorEventArgs(Name));
	}

	public event CogAcquisitionTimeoutEventHandler? AcquisitionTimeout;

	internal void OnAcquisitionTimeout()
	{
		this.AcquisitionTimeout?.Invoke(this, new CogJobErrorEventArgs(Name));
	}

	public event PellaRioToolErrorEventHandler? VisionToolError;

	internal void OnVisionToolError()
	{
		this.VisionToolError?.Invoke(this, new CogJobErrorEventArgs(Name));
	}

	public event CogGCRequestedEventHandler? GarbageCollectionRequested;

	internal void OnGarbageCollectionRequested()
	{
		this.GarbageCollectionRequested?.Invoke(this, new CogJobActionEventArgs(CogActionConstants.GarbageCollectionRequested));
	}

	/// <summary>
	/// Removes and returns the oldest image, or returns null when the queue is empty or the entry
	/// is null. ImageRemoved fires only when an entry was actually removed, and it fires while the
	/// queue lock is still held.
	/// </summary>
	public ICogImage? Image()
	{
		CogImageInfo imageInfo = null;
		lock (_imageQueueLock)
		{
			try
			{
				imageInfo = (CogImageInfo)_imageQueue.Dequeue();
				OnImageRemoved();
				return (imageInfo == null) ? null : imageInfo.Image;
			}
			catch (CogQueueEmptyException)
			{
				imageInfo = null;
				return (imageInfo == null) ? null : imageInfo.Image;
			}
		}
	}

	/// <summary>
	/// Either removes or only peeks at the entry at index. Exceptions from the queue are not caught
	/// here. ImageRemoved fires outside the lock, and only for a removal.
	/// </summary>
	public ICogImage? Image(int index, bool removeImage)
	{
		CogImageInfo imageInfo = null;
		lock (_imageQueueLock)
		{
			if (removeImage)
			{
				imageInfo = (CogImageInfo)_imageQueue.Dequeue(index);
			}
			else
			{
				imageInfo = (CogImageInfo)_imageQueue.Peek(index);
			}
		}
		if (removeImage)
		{
			OnImageRemoved();
		}
		return imageInfo.Image;
	}

	/// <summary>
	/// The public flush refuses while the job runs; ImageQueueFlushInternal below skips that check.
	/// Both raise ImageQueueFlushed after clearing.
	/// </summary>
	public void ImageQueueFlush()
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkImageQueueFlush"));
		}
		lock (_imageQueueLock)
		{
			_imageQueue.Clear();
		}
		OnImageQueueFlushed();
	}

	internal void ImageQueueFlushInternal()
	{
		lock (_imageQueueLock)
		{
			_imageQueue.Clear();
		}
		OnImageQueueFlushed();
	}

	public int ImageQueueCapacity
	{
		get
		{
			lock (_imageQueueLock)
			{
				return _imageQueue.Capacity;
			}
		}
		// Besides the running check, the change is refused while the manager runs in Independent
		// operating mode with the Balanced processing model and its JobsRunningState is nonzero.
		// After a change, the manager's balanced structures are refreshed while the queue lock is
		// still held.
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkImageQueueCapacity1"));
			}
			if (value != ImageQueueCapacity)
			{
				if (HasManager && Manager.OperatingMode == CogOperatingModeConstants.Independent && Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced && Manager.JobsRunningState != 0)
				{
					throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkImageQueueCapacity2"));
				}
				lock (_imageQueueLock)
				{
					_imageQueue.Capacity = value;
					_imageQueueCapacity = value;
					if (HasManager)
					{
						Manager.UpdateBalancedStructures();
					}
				}
				OnChanged(1024L);
			}
		}
	}

	public int ImageQueueCount
	{
		get
		{
			lock (_imageQueueLock)
			{
				return _imageQueue.Count;
			}
		}
	}

	/// <summary>
	/// Enqueues the image, then fires ImageAvailable and, if the queue now reports overflowing,
	/// ImageQueueOverflowed; both events fire outside the lock. The return value tells the caller
	/// whether the queue overflowed.
	/// </summary>
	internal bool ImageQueueEnqueue(CogImageInfo imageInfo)
	{
		bool result = false;
		lock (_imageQueueLock)
		{
			_imageQueue.Enqueue(imageInfo);
			if (_imageQueue.IsOverflowing)
			{
				result = true;
			}
		}
		OnImageAvailable();
		if (result)
		{
			OnImageQueueOverflowed();
		}
		return result;
	}

	/// <summary>
	/// Unlike Image(), this does not catch the empty-queue exception. When Dequeue throws,
	/// ImageRemoved is not raised.
	/// </summary>
	internal CogImageInfo ImageInfo()
	{
		CogImageInfo result = null;
		lock (_imageQueueLock)
		{
			result = (CogImageInfo)_imageQueue.Dequeue();
		}
		OnImageRemoved();
		return result;
	}

	internal bool ImageQueueOverflow
	{
		get
		{
			lock (_imageQueueLock)
			{
				return _imageQueue.IsOverflowing;
			}
		}
	}

	/// <summary>
	/// Available only when the manager is in Independent operating mode; otherwise
	/// CogOperatingModeMismatchException is thrown. This also requires a manager.
	/// </summary>
	public CogJobIndependent OwnedIndependent
	{
		get
		{
			if (Manager.OperatingMode == CogOperatingModeConstants.Independent)
			{
				return InternalIndependent;
			}
			throw new CogOperatingModeMismatchException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkOwnedIndependent"));
		}
	}

	/// <summary>
	/// Link names must be unique, compared as exact case-sensitive strings. The duplicate check
	/// happens before the add, so a rejected link leaves the list unchanged and raises no event.
	/// </summary>
	public void VisionToolLinkAdd(CogVTLink newLink)
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkAdd1"));
		}
		for (int num = _vtLinks.Count - 1; num >= 0; num--)
		{
			CogVTLink cogVTLink = (CogVTLink)_vtLinks[num];
			if (cogVTLink.LinkName == newLink.LinkName)
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkAdd2"));
			}
		}
		_vtLinks.Add(newLink);
		OnVisionToolLinkAdded(newLink.LinkName);
	}

	/// <summary>
	/// A link matches only when all eight of its fields equal those of removeLink. Every matching
	/// entry is removed, and the loop walks backwards so each removal leaves the entries not yet
	/// visited at their indexes. ArgumentException is thrown if nothing matched.
	/// </summary>
	public void VisionToolLinkRemove(CogVTLink removeLink)
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkRemove1"));
		}
		bool flag = false;
		for (int num = _vtLinks.Count - 1; num >= 0; num--)
		{
			CogVTLink cogVTLink = (CogVTLink)_vtLinks[num];
			if (removeLink.LinkName == cogVTLink.LinkName && removeLink.Type == cogVTLink.Type && removeLink.SourceTool == cogVTLink.SourceTool && removeLink.DestinationTool == cogVTLink.DestinationTool && removeLink.SourceJob == cogVTLink.SourceJob && removeLink.SourcePath == cogVTLink.SourcePath && removeLink.DestinationPath == cogVTLink.DestinationPath && removeLink.DestinationQueue == cogVTLink.DestinationQueue)
			{
				_vtLinks.Remove(cogVTLink);
				OnVisionToolLinkRemoved(cogVTLink.LinkName);
				flag = true;
			}
		}
		if (!flag)
		{
			throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkRemove2"), removeLink.LinkName));
		}
	}

	/// <summary>
	/// Removes every link with this name, walking backwards for the same reason as the overload
	/// above, and throws if none was found.
	/// </summary>
	public void VisionToolLinkRemove(string linkName)
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkRemoveLinkName1"));
		}
		bool flag = false;
		for (int num = _vtLinks.Count - 1; num >= 0; num--)
		{
			CogVTLink cogVTLink = (CogVTLink)_vtLinks[num];
			if (cogVTLink.LinkName == linkName)
			{
				_vtLinks.Remove(cogVTLink);
				OnVisionToolLinkRemoved(cogVTLink.LinkName);
				flag = true;
			}
		}
		if (!flag)
		{
			throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLinkRemoveLinkName2"), linkName));
		}
	}

	public CogVTLink VisionToolLink(int index)
	{
		return (CogVTLink)_vtLinks[index];
	}

	public CogVTLink VisionToolLink(string linkName)
	{
		for (int i = 0; i < _vtLinks.Count; i++)
		{
			CogVTLink cogVTLink = (CogVTLink)_vtLinks[i];
			if (cogVTLink.LinkName == linkName)
			{
				return cogVTLink;
			}
		}
		throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLink1"), linkName));
	}

	/// <summary>
	/// destination is treated as bit flags: a link matches when its DestinationQueue contains every
	/// requested bit. For example, a link queued to A|B matches a request for A. A destination of 0
	/// matches the first link with the given name.
	/// </summary>
	public CogVTLink VisionToolLink(string linkName, CogDestinationQueueConstants destination)
	{
		for (int i = 0; i < _vtLinks.Count; i++)
		{
			CogVTLink cogVTLink = (CogVTLink)_vtLinks[i];
			if (cogVTLink.LinkName == linkName && (cogVTLink.DestinationQueue & destination) == destination)
			{
				return cogVTLink;
			}
		}
		throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVisionToolLink1"), linkName));
	}

	/// <summary>
	/// Works like Image(): it returns null on an empty queue and notifies the independent object
	/// only when a record was removed.
	/// </summary>
	internal ICogRecord RealTimeResultInternal()
	{
		ICogRecord result = null;
		lock (_realTimeQueueLock)
		{
			try
			{
				result = (ICogRecord)_realTimeQueue.Dequeue();
				InternalIndependent.OnRealTimeResultRemoved();
				return result;
			}
			catch (CogQueueEmptyException)
			{
				result = null;
				return result;
			}
		}
	}

	internal ICogRecord RealTimeResultInternal(int index, bool removeResult)
	{
		ICogRecord result = null;
		lock (_realTimeQueueLock)
		{
			if (removeResult)
			{
				result = (ICogRecord)_realTimeQueue.Dequeue(index);
			}
			else
			{
				result = (ICogRecord)_realTimeQueue.Peek(index);
			}
		}
		if (removeResult)
		{
			InternalIndependent.OnRealTimeResultRemoved();
		}
		return result;
	}

	/// <summary>
	/// Refuses while the job runs, which also applies when OnStopped calls it. After clearing, the
	/// independent object is notified of the flush.
	/// </summary>
	internal void RealTimeQueueFlushInternal()
	{
		if (IsRunning)
		{
			throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRealTimeQueueFlushInternal"));
		}
		lock (_realTimeQueueLock)
		{
			_realTimeQueue.Clear();
		}
		InternalIndependent.OnRealTimeQueueFlushed();
	}

	internal int RealTimeQueueCountInternal
	{
		get
		{
			lock (_realTimeQueueLock)
			{
				return _realTimeQueue.Count;
			}
		}
	}

	internal int RealTimeQueueCapacityInternal
	{
		get
		{
			lock (_realTimeQueueLock)
			{
				return _realTimeQueue.Capacity;
			}
		}
		// The new capacity is written to both the live queue and the serialized copy, and
		// SfRealTimeQueueCapacity is raised only on a real change.
		set
		{
			if (IsRunning)
			{
				throw new CogNotStoppedException(Name, CogLocalizer.GetString(typeof(CogResourceKeys), "RkRealTimeQueueCapacityInternal"));
			}
			if (value != RealTimeQueueCapacityInternal)
			{
				lock (_realTimeQueueLock)
				{
					_realTimeQueue.Capacity = value;
					_realTimeQueueCapacity = value;
				}
				OnChanged(2048L);
			}
		}
	}

	/// <summary>
	/// The available notification is optional for the caller, but the overflow notification always
	/// follows an enqueue that leaves the queue overflowing. Both happen outside the lock.
	/// </summary>
	internal void RealTimeQueueEnqueue(ICogRecord record, bool fireAvailableEvent)
	{
		bool flag = false;
		lock (_realTimeQueueLock)
		{
			_realTimeQueue.Enqueue(record);
			if (_realTimeQueue.IsOverflowing)
			{
				flag = true;
			}
		}
		if (fireAvailableEvent)
		{
			InternalIndependent.OnRealTimeResultAvailable();
		}
		if (flag)
		{
			InternalIndependent.OnRealTimeQueueOverflowed();
		}
	}

	/// <summary>
	/// Returns every counter to its starting value, with the minimum going back to 10000, but
	/// leaves RemainingRuns untouched. Change events are suspended during the resets and resumed
	/// afterwards.
	/// </summary>
	public void ResetAllStatistics()
	{
		SuspendChangedEvent();
		TotalJobIterations = 0L;
		TotalVisionToolAccepts = 0L;
		TotalVisionToolWarnings = 0L;
		TotalVisionToolRejects = 0L;
		TotalVisionToolErrors = 0L;
		TotalAcquisitionErrors = 0L;
		TotalAcquisitionOverruns = 0L;
		TotalEnelbeVexruns = 0L;
		TotalAcquisitions = 0L;
		TotalJobThroughput = 0.0;
		TotalJobThroughputMin = 10000.0;
		TotalJobThroughputMax = 0.0;
		ResumeAndRaiseChangedEvent();
	}

	public void RestartThroughputCalculation()
	{
		SuspendChangedEvent();
		_control.SetThroughputStartTime();
		ResumeAndRaiseChangedEvent();
	}

	/// <summary>
	/// Copies only the settings, not the FIFO, vision tool, links, script or statistics, and marks
	/// the copy as not runnable. The copy has no manager yet, so its Name setter performs no
	/// uniqueness check.
	/// </summary>
	public CogJob CloneParameters()
	{
		CogJob newJob = new CogJob();
		newJob.Name = Name;
		newJob.RunMode = RunMode;
		newJob.StartCount = StartCount;
		newJob.StartMode = StartMode;
		newJob.StartTriggerRate = StartTriggerRate;
		newJob.ImageQueueCapacity = ImageQueueCapacity;
		newJob.InternalIndependent.RealTimeQueueCapacity = InternalIndependent.RealTimeQueueCapacity;
		newJob.ThroughputAlgorithm = ThroughputAlgorithm;
		newJob.ThroughputSampleSize = ThroughputSampleSize;
		newJob._notRunnable = true;
		return newJob;
	}

	/// <summary>
	/// Applies the settings through this job's setters, so each setter throws if this job is
	/// running. The name must also be unique in this job's manager unless it already matches.
	/// _notRunnable is left as it was.
	/// </summary>
	public void CopyParameters(CogJob originalJob)
	{
		Name = originalJob.Name;
		RunMode = originalJob.RunMode;
		StartCount = originalJob.StartCount;
		StartMode = originalJob.StartMode;
		StartTriggerRate = originalJob.StartTriggerRate;
		ImageQueueCapacity = originalJob.ImageQueueCapacity;
		InternalIndependent.RealTimeQueueCapacity = originalJob.InternalIndependent.RealTimeQueueCapacity;
		ThroughputAlgorithm = originalJob.ThroughputAlgorithm;
		ThroughputSampleSize = originalJob.ThroughputSampleSize;
	}

	/// <summary>
	/// Created empty on first access. Shutdown disposes its disposable values, and Reset discards
	/// it.
	/// </summary>
	public CogDictionary UserData
	{
		get
		{
			if (_userData == null)
			{
				_userData = new CogDictionary();
			}
			return _userData;
		}
	}

	/// <summary>
	/// Both thread properties come straight from the control.
	/// </summary>
	public ProcessThread AcquisitionProcessThread => _control.AcqProcessThread;

	public ProcessThread IndependentProcessThread => _control.IndependentProcessThread;
}
