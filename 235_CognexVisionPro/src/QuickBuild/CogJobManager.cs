/*
 * Keeps a job manager that holds jobs, I/O devices, three record queues (user, failure and
 * real-time) and the settings of two operating modes, plus two wrapper classes that forward each
 * of their calls to the manager's internal members and a heartbeat worker that pulses discrete
 * output lines. The wrappers hold only a reference to the manager. The manager raises the
 * dependent wrapper's events through its internal On... methods, so handlers see that wrapper as
 * sender. Every queue keeps its oldest record at index 0 and drops the oldest first once it passes
 * its capacity. OwnedIndependent and OwnedDependent throw unless OperatingMode matches, so the
 * mode has to be set before either is read. The heartbeat loop runs until Terminate and blocks on
 * an event while it has no items; AddHeartbeatItem wakes it.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Holds no state of its own: both settings read and write the manager's internal properties,
	/// so every wrapper over the same manager sees the same values.
	/// </summary>
	public class CogJobManagerIndependent
	{
		/// <summary>
		/// Set only by the public constructor; it is the single link to the manager that every
		/// member dereferences.
		/// </summary>
		private CogJobManager _parent;

		public CogJobManagerIndependent(CogJobManager parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// Being private, it stops code outside the class from making a wrapper with no manager,
		/// which would throw NullReferenceException on first use.
		/// </summary>
		private CogJobManagerIndependent()
		{
		}

		public CogJobManager ParentManager
		{
			get {return _parent;}
		}

		public CogProcessingModelConstants ProcessingModel
		{
			get {return _parent.ProcessingModelInternal;}
			set {_parent.ProcessingModelInternal = value;}
		}

		/// <summary>
		/// The manager's UpdateBalancedStructures overwrites the same value from the running job
		/// count, so a count set here can be replaced when the balanced model recomputes it.
		/// </summary>
		public int ProcessorCount
		{
			get {return _parent.ProcessorCountInternal;}
			set {_parent.ProcessorCountInternal = value;}
		}
	}

	/// <summary>
	/// Forwards the dependent mode's links, real-time queue, vision tool and counters to the
	/// manager's internal members, and owns the events for them, which the manager raises through
	/// the internal On... methods below.
	/// </summary>
	public class CogJobManagerDependent
	{
		private CogJobManager _parent;

		public CogJobManagerDependent(CogJobManager parent)
		{
			_parent = parent;
		}

		private CogJobManagerDependent()
		{
		}

		public CogJobManager ParentManager
		{
			get {return _parent;}
		}

		/// <summary>
		/// Reads DependentStateInternal, which is separate from the manager's own State that
		/// OnStateChanged keeps.
		/// </summary>
		public CogJobManagerStateConstants State
		{
			get {return _parent.DependentStateInternal;}
		}

		/// <summary>
		/// The manager appends without looking for a duplicate, so adding a link twice lists it
		/// twice; each add raises VisionToolLinkAdded with the link's name after the list has
		/// changed.
		/// </summary>
		public void VisionToolLinkAdd(CogVTLink link)
		{
			_parent.VisionToolLinkAddInternal(link);
		}

		/// <summary>
		/// ArrayList.Remove does nothing when the link is absent, yet VisionToolLinkRemoved is
		/// raised either way.
		/// </summary>
		public void VisionToolLinkRemove(CogVTLink link)
		{
			_parent.VisionToolLinkRemoveInternal(link);
		}

		/// <summary>
		/// Only the first link with that name is removed; when no link has the name nothing is
		/// removed and no event is raised.
		/// </summary>
		public void VisionToolLinkRemove(string linkName)
		{
			_parent.VisionToolLinkRemoveInternal(linkName);
		}

		/// <summary>
		/// Index 0 is the first link added; an index outside 0..VisionToolLinkCount-1 throws
		/// ArgumentOutOfRangeException from the ArrayList.
		/// </summary>
		public CogVTLink VisionToolLink(int index)
		{
			return _parent.VisionToolLinkInternal(index);
		}

		/// <summary>
		/// Returns the first link whose name matches exactly, or null when none does, unlike the
		/// manager's Job(string), which throws.
		/// </summary>
		public CogVTLink VisionToolLink(string name)
		{
			return _parent.VisionToolLinkInternal(name);
		}

		public int VisionToolLinkCount
		{
			get {return _parent.VisionToolLinkCountInternal;}
		}

		public event PellaRioToolLinkAddedEventHandler VisionToolLinkAdded;

		/// <summary>
		/// Called by the manager after the list changed; handlers run synchronously on the thread
		/// that added the link.
		/// </summary>
		internal void OnVisionToolLinkAdded(string name)
		{
			if (VisionToolLinkAdded != null)
			{
				VisionToolLinkAdded(this, new PellaRioToolLinkEventArgs(name));
			}
		}

		public event PellaRioToolLinkRemovedEventHandler VisionToolLinkRemoved;

		internal void OnVisionToolLinkRemoved(string name)
		{
			if (VisionToolLinkRemoved != null)
			{
				VisionToolLinkRemoved(this, new PellaRioToolLinkEventArgs(name));
			}
		}

		/// <summary>
		/// Returns null on an empty queue; otherwise removes the oldest record and raises
		/// RealTimeResultRemoved.
		/// </summary>
		public ICogRecord RealTimeResult()
		{
			return _parent.RealTimeResultInternal();
		}

		/// <summary>
		/// Index 0 is the oldest record; without removeResult the queue and its events are
		/// untouched. A bad index throws from the ArrayList.
		/// </summary>
		public ICogRecord RealTimeResult(int index, bool removeResult)
		{
			return _parent.RealTimeResultInternal(index, removeResult);
		}

		/// <summary>
		/// Raises RealTimeQueueFlushed even when the queue was already empty.
		/// </summary>
		public void RealTimeQueueFlush()
		{
			_parent.RealTimeQueueFlushInternal();
		}

		public int RealTimeQueueCount
		{
			get {return _parent.RealTimeQueueCountInternal;}
		}

		/// <summary>
		/// The manager throws for a value below 1. Shrinking drops the oldest records at once and
		/// raises no event: with 5 queued and capacity set to 3, the two oldest go.
		/// </summary>
		public int RealTimeQueueCapacity
		{
			get {return _parent.RealTimeQueueCapacityInternal;}
			set {_parent.RealTimeQueueCapacityInternal = value;}
		}

		public event CogRealTimeResultAvailableEventHandler RealTimeResultAvailable;

		/// <summary>
		/// Raised by RealTimeQueueEnqueue for every record added, before any overflow event for the
		/// same add; the event arguments carry no job.
		/// </summary>
		internal void OnRealTimeResultAvailable()
		{
			if (RealTimeResultAvailable != null)
			{
				RealTimeResultAvailable(this, new CogJobManagerActionEventArgs(null, CogActionConstants.RealTimeResultAvailable));
			}
		}

		public event CogRealTimeQueueFlushedEventHandler RealTimeQueueFlushed;

		internal void OnRealTimeQueueFlushed()
		{
			if (RealTimeQueueFlushed != null)
			{
				RealTimeQueueFlushed(this, new CogJobManagerActionEventArgs(null, CogActionConstants.RealTimeQueueFlushed));
			}
		}

		public event CogRealTimeQueueOverflowedEventHandler RealTimeQueueOverflowed;

		internal void OnRealTimeQueueOverflowed()
		{
			if (RealTimeQueueOverflowed != null)
			{
				RealTimeQueueOverflowed(this, new CogJobManagerActionEventArgs(null, CogActionConstants.RealTimeQueueOverflowed));
			}
		}

		public event CogRealTimeResultRemovedEventHandler RealTimeResultRemoved;

		internal void OnRealTimeResultRemoved()
		{
			if (RealTimeResultRemoved != null)
			{
				RealTimeResultRemoved(this, new CogJobManagerActionEventArgs(null, CogActionConstants.RealTimeResultRemoved));
			}
		}

		/// <summary>
		/// Setting the tool also changes VisionToolRunStatus, which is read from the tool each
		/// time.
		/// </summary>
		public ICogTool VisionTool
		{
			get {return _parent.VisionToolInternal;}
			set {_parent.VisionToolInternal = value;}
		}

		public CogSyncObject VisionToolSyncRoot
		{
			get {return _parent.VisionToolSyncRootInternal;}
		}

		/// <summary>
		/// Null while no vision tool is set.
		/// </summary>
		public ICogRunStatus VisionToolRunStatus
		{
			get {return _parent.VisionToolRunStatusInternal;}
		}

		public event PellaRioToolErrorEventHandler VisionToolError;

		internal void OnVisionToolError()
		{
			if (VisionToolError != null)
			{
				// The error arguments carry the manager's Name, not a job's.
				VisionToolError(this, new CogJobErrorEventArgs(_parent.Name));
			}
		}

		public event PellaRioToolRunningEventHandler VisionToolRunning;

		/// <summary>
		/// runContinuous picks RunningContinuous over RunningSingle; nothing is built when no
		/// handler is attached.
		/// </summary>
		internal void OnVisionToolRunning(bool runContinuous)
		{
			if (VisionToolRunning != null)
			{
				CogActionConstants action;
				if (runContinuous == true)
				{
					action = CogActionConstants.RunningContinuous;
				}
				else 
				{
					action = CogActionConstants.RunningSingle;
				}
				VisionToolRunning(this, new CogJobManagerActionEventArgs(null, action));
			}
		}

		public event PellaRioToolRanEventHandler VisionToolRan;

		/// <summary>
		/// Same choice as OnVisionToolRunning, with RanContinuous and RanSingle.
		/// </summary>
		internal void OnVisionToolRan(bool runContinuous)
		{
			if (VisionToolRan != null)
			{
				CogActionConstants action;
				if (runContinuous == true) 
				{
					action = CogActionConstants.RanContinuous;
				}
				else 
				{
					action = CogActionConstants.RanSingle;
				}
				VisionToolRan(this, new CogJobManagerActionEventArgs(null, action));
			}
		}

		/// <summary>
		/// The five counters are plain stored values: a setter writes any number, and only
		/// ResetAllStatistics zeroes them together.
		/// </summary>
		public long TotalDependentIterations
		{
			get {return _parent.TotalDependentIterationsInternal;}
			set {_parent.TotalDependentIterationsInternal = value;}
		}

		public long TotalVisionToolAccepts
		{
			get {return _parent.TotalVisionToolAcceptsInternal;}
			set {_parent.TotalVisionToolAcceptsInternal = value;}
		}

		public long TotalVisionToolWarnings
		{
			get {return _parent.TotalVisionToolWarningsInternal;}
			set {_parent.TotalVisionToolWarningsInternal = value;}
		}

		public long TotalVisionToolRejects
		{
			get {return _parent.TotalVisionToolRejectsInternal;}
			set {_parent.TotalVisionToolRejectsInternal = value;}
		}

		public long TotalVisionToolErrors
		{
			get {return _parent.TotalVisionToolErrorsInternal;}
			set {_parent.TotalVisionToolErrorsInternal = value;}
		}

		public void ResetAllStatistics()
		{
			_parent.ResetAllStatisticsInternal();
		}

		/// <summary>
		/// Nested in this class, so outside code names these delegate types through
		/// CogJobManagerDependent.
		/// </summary>
		public delegate void CogRealTimeQueueFlushedEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogRealTimeQueueOverflowedEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogRealTimeResultAvailableEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogRealTimeResultRemovedEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void PellaRioToolErrorEventHandler(object sender, CogJobErrorEventArgs e);
		public delegate void PellaRioToolLinkAddedEventHandler(object sender, PellaRioToolLinkEventArgs e);
		public delegate void PellaRioToolLinkRemovedEventHandler(object sender, PellaRioToolLinkEventArgs e);
		public delegate void PellaRioToolRanEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void PellaRioToolRunningEventHandler(object sender, CogJobManagerActionEventArgs e);
	}

	/// <summary>
	/// The default constructor makes each of the four lists a synchronized ArrayList; the
	/// deserialization constructor leaves them to the base class.
	/// </summary>
	[Serializable]
	internal class CogIOJMDeviceList : CogIODeviceList
	{
		public CogIOJMDeviceList()
		{
			// A synchronized wrapper locks single calls such as Add and Clear; enumerating still
			// needs a lock on SyncRoot.
			discreteList = ArrayList.Synchronized(new ArrayList());
			serialList = ArrayList.Synchronized(new ArrayList());
			ipList = ArrayList.Synchronized(new ArrayList());
			otherList = ArrayList.Synchronized(new ArrayList());
		}

		public CogIOJMDeviceList(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}

		public void FindDevices()
		{
			FindAllDevices();
		}

		/// <summary>
		/// Empties the four lists one after another, so another thread can briefly see some lists
		/// cleared and others not.
		/// </summary>
		public void Clear()
		{
			discreteList.Clear();
			serialList.Clear();
			ipList.Clear();
			otherList.Clear();
		}
	}

	#region CogIO Heartbeat classes

	/// <summary>
	/// One heartbeat line: the device, the line number and two prebuilt writes, one driving the
	/// line high and one low, so the loop builds nothing per pulse.
	/// </summary>
	internal class CogIOHeartbeatData
	{
		private CogIODevice _device;
		private int _line;
		private CogIODiscreteData _upData;
		private CogIODiscreteData _downData;

		public CogIODevice Device
		{
			get { return _device; }
			// The change check only skips an equal assignment and raises nothing, so each setter
			// acts as a plain store.
			set { if (_device != value) _device = value; }
		}

		public int Line
		{
			get { return _line; }
			set { if (_line != value) _line = value; }
		}

		public CogIODiscreteData UpData
		{
			get { return _upData; }
			set { if (_upData != value) _upData = value; }
		}

		public CogIODiscreteData DownData
		{
			get { return _downData; }
			set { if (_downData != value) _downData = value; }
		}
	}

	/// <summary>
	/// Owns the heartbeat list, locked on its SyncRoot by every reader and writer, and an event
	/// that wakes the loop once the list has its first item or Terminate is called.
	/// </summary>
	internal class CogIOHeartbeatProcess
	{
		private bool _isAlive;
		/// <summary>
		/// Checked by the loop after each pulse or wake, so the loop ends at most two pulse widths
		/// after Terminate.
		/// </summary>
		private bool _terminate;
		private ArrayList _heartbeatList;
		/// <summary>
		/// Starts unsignaled; each Set releases one WaitOne and resets itself. A Set that comes
		/// before the loop waits stays pending, so the wake is not lost.
		/// </summary>
		private System.Threading.AutoResetEvent _newHeartbeatData = new System.Threading.AutoResetEvent(false);

		public CogIOHeartbeatProcess()
		{
			_terminate = false;
			_isAlive = false;
			_heartbeatList = new ArrayList();
		}

		public void AddHeartbeatItem(CogIODevice device, int line)
		{
			if (device == null)
				throw new ArgumentNullException("device");

			if (line < 0 || line > 31)
				throw new ArgumentOutOfRangeException("Line", CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkInvalidLineNumber"));

			if (!device.Enabled)
				return;

			int count = 0;
			lock(_heartbeatList.SyncRoot)
			{
				// No duplicate check: the same device and line can be added twice, and each copy
				// is pulsed.
				CogIOHeartbeatData data = new CogIOHeartbeatData();
				data.Device = device;
				data.Line = line;
				data.UpData = new CogIODiscreteData(device);
				data.UpData.DataList.Add(new CogIODiscreteDataItem(line, true));
				data.DownData = new CogIODiscreteData(device);
				data.DownData.DataList.Add(new CogIODiscreteDataItem(line, false));
				_heartbeatList.Add(data);
				count = _heartbeatList.Count;
			}
			// Only the first item needs a wake-up, because only an empty list leaves the loop
			// blocked in WaitOne; with items present it is already pulsing. The count is read
			// inside the lock so the check matches this add.
			if (count == 1)
				_newHeartbeatData.Set();
		}

		/// <summary>
		/// Removes only the first item with that line on that same device object, compared by
		/// reference.
		/// </summary>
		public void RemoveHeartbeatItem(CogIODevice device, int line)
		{
			if (device == null)
				throw new ArgumentNullException("device");

			if (line < 0 || line > 31)
				throw new ArgumentOutOfRangeException("Line", CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkInvalidLineNumber"));

			// A device disabled after its item was added returns here, so that item stays in the
			// list and keeps being pulsed.
			if (!device.Enabled)
				return;

			lock(_heartbeatList.SyncRoot)
			{
				foreach(CogIOHeartbeatData data in _heartbeatList)
				{
					if (data.Line == line && data.Device == device)
					{
						_heartbeatList.Remove(data);
						// Returning right after Remove keeps the foreach from moving on over a
						// list it has just changed, which would throw InvalidOperationException.
						return;
					}
				}
			}
		}

		public bool IsAlive
		{
			get	{return _isAlive;}
		}

		/// <summary>
		/// Setting the flag before Set lets a loop blocked on an empty list wake and see it; a
		/// pulsing loop finishes its current pulse first. Neither step waits for the loop to end.
		/// </summary>
		public void Terminate()
		{
			_terminate = true;
			_newHeartbeatData.Set();
		}

		/// <summary>
		/// Blocks its caller until Terminate, so it belongs on its own thread. Each pass drives
		/// every item high, sleeps one pulse width, drives the same items low and sleeps again. Any
		/// exception ends the loop silently.
		/// </summary>
		public void HeartbeatProcess()
		{
			_isAlive = true;
			try
			{
				// The pulse width is used as milliseconds for Thread.Sleep, and only the first
				// item's device sets it for every item. When that device is neither a frame
				// grabber nor an MCB it is 1. A width of 20 gives a 40 ms period: 20 high, 20 low.
				int pulsewidth = 0;
				int hbCount = 0;
				ArrayList pulsedList = null;
				do 
				{
					lock(_heartbeatList.SyncRoot)
					{
						hbCount = _heartbeatList.Count;
						if (hbCount > 0)
						{
							// Note: We only need to check the first item
							// in the _heartbeatList for the pulsewidth
							CogIOFrameGrabber fgDev = ((CogIOHeartbeatData)_heartbeatList[0]).Device as CogIOFrameGrabber;
							if (fgDev != null)
								pulsewidth = fgDev.GetLinePulseWidth(((CogIOHeartbeatData)_heartbeatList[0]).Line, false);
							else
							{
								CogIOMCB mcbDev = ((CogIOHeartbeatData)_heartbeatList[0]).Device as CogIOMCB;
								if (mcbDev != null)
									pulsewidth = mcbDev.GetLinePulseWidth(((CogIOHeartbeatData)_heartbeatList[0]).Line);
								else
									pulsewidth = 1;
							}
							// A shallow copy taken under the lock. An item removed during the
							// sleep still gets its low write, and one added during the sleep gets
							// none until the next pass.
							pulsedList = (ArrayList)_heartbeatList.Clone();
							foreach(CogIOHeartbeatData data in _heartbeatList)
							{
								data.Device.Write(data.UpData);
							}
						}
					}
					// Sleeps outside the lock so that items can be added or removed during a
					// pulse. The low write goes to every item that was driven high in this pulse.
					if (hbCount > 0)
					{
						// With a width of 0, Sleep(0) only yields, and the line is toggled as fast
						// as the writes go.
						System.Threading.Thread.Sleep(pulsewidth);
						lock (_heartbeatList.SyncRoot)
						{
							foreach(CogIOHeartbeatData data in pulsedList)
							{
								data.Device.Write(data.DownData);
							}
						}
						System.Threading.Thread.Sleep(pulsewidth);
					}
					else
					{
						// Entered only when the list is empty; the loop resumes after the first
						// AddHeartbeatItem or after Terminate.
						_newHeartbeatData.WaitOne();
					}
				} while (!_terminate);
			}
			catch {}
			finally
			{
				// Runs after a normal end and after a swallowed exception, so IsAlive turns false
				// either way.
				_isAlive = false;
			}
		}
	}
	#endregion

	// The job manager itself, which no file held: written from its callers (the facades above and CogJob), with only the members they call.
	/// <summary>Whether the jobs run each on its own (independent) or under the manager's vision tool (dependent).</summary>
	public enum CogJobManagerOperatingModeConstants
	{
		Independent,
		Dependent
	}

	/// <summary>Holds the jobs, the I/O devices and error log, and the dependent mode's vision tool, links and real-time queue.</summary>
	public class CogJobManager
	{
		private readonly ArrayList _jobs = new ArrayList();
		private readonly ArrayList _links = new ArrayList();
		/// <summary>
		/// Appended at the end and trimmed from index 0, so index 0 is always the oldest record.
		/// </summary>
		private readonly ArrayList _realTimeQueue = new ArrayList();
		private readonly ArrayList _ioDevices = new ArrayList();
		/// <summary>
		/// Starts at 32; only RealTimeQueueCapacityInternal, CloneParameters and CopyParameters
		/// change it.
		/// </summary>
		private int _realTimeQueueCapacity = 32;
		private CogJobManagerIndependent _independent;
		private CogJobManagerDependent _dependent;
		private readonly CogSyncObject _visionToolSyncRoot = new CogSyncObject();

		/// <summary>
		/// Both wrappers are made once here, so OwnedIndependent and OwnedDependent return the same
		/// instances every time.
		/// </summary>
		public CogJobManager()
		{
			_independent = new CogJobManagerIndependent(this);
			_dependent = new CogJobManagerDependent(this);
		}

		public string Name { get; set; } = "";
		public CogOperatingModeConstants OperatingMode { get; set; }
		internal CogJobManagerIndependent InternalIndependent => _independent;
		internal CogProcessingModelConstants ProcessingModelInternal { get; set; }
		/// <summary>
		/// Starts at the machine's logical processor count.
		/// </summary>
		internal int ProcessorCountInternal { get; set; } = Environment.ProcessorCount;

		// I/O
		public bool IOEnable { get; set; }
		public CogIOClearQueueOnStop IOClearQueueOnStop { get; set; }
		public int IOQueueCapacity { get; set; } = 32;
		public CogIOErrorLogger IOErrorLog { get; } = new CogIOErrorLogger();
		internal bool IsEStopAsserted { get; set; }

		/// <summary>Attaches (add) or detaches the handler to the input line the info names; false when no discrete device holds it.</summary>
		internal bool AssignInputDelegate(CogIOInputLineInfo info, CogIODiscreteDevice.InputDelegateFn handler, bool add)
		{
			// A null info counts as success and changes nothing.
			if (info == null)
				return true;
			foreach (object o in _ioDevices)
			{
				CogIODiscreteDevice device = o as CogIODiscreteDevice;
				// Non-discrete devices are skipped; a device matches only by both DeviceName and
				// DeviceIndex.
				if (device == null || device.DeviceName != info.DeviceName || device.DeviceIndex != info.DeviceIndex)
					continue;
				CogIODiscreteDevice.InputDelegateFn current = device.InputDelegate[info.InputLine];
				// Delegate combine or remove: removing a handler that was never attached leaves
				// the line's delegate as it was, and removing the last one leaves null. Only the
				// first matching device is changed.
				device.InputDelegate[info.InputLine] = add ? current + handler : current - handler;
				return true;
			}
			return false;
		}

		/// <summary>Sets the I/O up after a load or a change of the input commands: every discrete device watches its
		/// input lines (monitorInputs) or stops watching them.</summary>
		public void IOPostLoadSetup(bool monitorInputs)
		{
			// Non-discrete devices are left as they are.
			foreach (object o in _ioDevices)
			{
				CogIODiscreteDevice device = o as CogIODiscreteDevice;
				if (device != null)
					device.MonitorInputs = monitorInputs;
			}
		}

		// jobs
		internal bool IsJobNameUnique(string name)
		{
			// Uses string ==, which is ordinal and case-sensitive: "Job1" and "job1" count as
			// different names.
			foreach (CogJob job in _jobs)
				if (job.Name == name)
					return false;
			return true;
		}

		internal bool JobNotStopped(CogJob job) => job.IsRunning;

		/// <summary>Whether none, some or all of the jobs run, as the manager's operating mode runs them.</summary>
		public CogJobsRunningStateConstants JobsRunningState
		{
			get
			{
				// With no job running the state is None in either mode, and that covers a manager
				// with no jobs. Three jobs with two running in Dependent mode give
				// SomeDependentJobs; all three give AllDependentJobs.
				int running = JobsRunningCount;
				if (running == 0)
					return CogJobsRunningStateConstants.None;
				bool dependent = OperatingMode == CogOperatingModeConstants.Dependent;
				if (running == _jobs.Count)
					return dependent ? CogJobsRunningStateConstants.AllDependentJobs : CogJobsRunningStateConstants.AllIndependentJobs;
				return dependent ? CogJobsRunningStateConstants.SomeDependentJobs : CogJobsRunningStateConstants.SomeIndependentJobs;
			}
		}

		/// <summary>The number of jobs that are running.</summary>
		internal int JobsRunningCount
		{
			get
			{
				// Counts IsRunning afresh on every read, so two reads can differ while jobs start
				// or stop.
				int n = 0;
				foreach (CogJob job in _jobs)
					if (job.IsRunning)
						n++;
				return n;
			}
		}

		/// <summary>Shares the processors among the running jobs when the processing model is Balanced.</summary>
		internal void UpdateBalancedStructures()
		{
			// Each running job gets an equal share of processors, never less than one. With 8
			// processors and 3 running, 8/3 gives 2; with none running the divisor is 1 and all 8
			// are kept; with 2 processors and 4 running, 2/4 gives 0, which becomes 1.
			int running = Math.Max(1, JobsRunningCount);
			ProcessorCountInternal = Math.Max(1, Environment.ProcessorCount / running);
		}

		// What the jobs' control and I/O handlers and the manager's control call: the I/O devices and lines, the
		// jobs by index, the user, failure and real-time queues, the stop bookkeeping and the balanced scheduling
		// (which CogJobManagerControl keeps).
		private readonly CogIOJMDeviceList _ioDeviceList = new CogIOJMDeviceList();
		private readonly CogIOInfoList _ioInfoList = new CogIOInfoList();
		private readonly CogIOHeartbeatProcess _heartbeatProcess = new CogIOHeartbeatProcess();
		private readonly ArrayList _userQueue = new ArrayList();
		private readonly ArrayList _failureQueue = new ArrayList();
		private readonly ArrayList _needToStop = new ArrayList();
		/// <summary>
		/// Both tags start at 0, so the first tag handed out is 1. Interlocked.Increment keeps
		/// concurrent reads from repeating a tag.
		/// </summary>
		private int _userResultTag;
		private int _failureItemTag;
		/// <summary>
		/// Created on first use by the Control property.
		/// </summary>
		private CogJobManagerControl _control;

		public CogIODeviceList IODeviceList => _ioDeviceList;
		public CogIOInfoList IOInfoList => _ioInfoList;
		public CogIOOutputLineInfo IOHeartbeat { get; set; }
		internal CogIOHeartbeatProcess HeartbeatProcess => _heartbeatProcess;
		public CogFailureLogModeConstants FailureLogModes { get; set; }
		public CogUserQueueResultCreationConstants UserQueueResultCreation { get; set; }
		public int UserQueueCapacity { get; set; } = 32;
		public int FailureQueueCapacity { get; set; } = 32;
		public int JobCount => _jobs.Count;
		/// <summary>
		/// Index 0 is the first job added; a bad index throws ArgumentOutOfRangeException.
		/// </summary>
		public CogJob Job(int index) => (CogJob)_jobs[index];

		/// <summary>The manager's job of that name.</summary>
		public CogJob Job(string name)
		{
			// First exact match wins; unlike VisionToolLinkInternal, an unknown name throws
			// instead of returning null.
			foreach (CogJob job in _jobs)
				if (job.Name == name)
					return job;
			throw new ArgumentException("The manager holds no job named " + name + ".", "name");
		}

		public delegate void CogJobAddedEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogJobRemovedEventHandler(object sender, CogJobManagerActionEventArgs e);

		/// <summary>Raised after a job joined the manager (the tree and the floating results follow it).</summary>
		public event CogJobAddedEventHandler JobAdded;
		/// <summary>Raised after a job left the manager.</summary>
		public event CogJobRemovedEventHandler JobRemoved;

		/// <summary>Adds a job (its name unique among the manager's jobs) and makes this its manager.</summary>
		public void JobAdd(CogJob job)
		{
			// Checks run before anything changes, so a failed add leaves the manager untouched.
			// Adding the same job twice fails the name check. JobAdded is raised last, so handlers
			// find the job in the list with its Manager set.
			if (job == null)
				throw new ArgumentNullException("job");
			if (!IsJobNameUnique(job.Name))
				throw new ArgumentException("A job of this name is in the manager already: " + job.Name, "job");
			_jobs.Add(job);
			job.Manager = this;
			JobAdded?.Invoke(this, new CogJobManagerActionEventArgs(job, CogActionConstants.JobAdded));
		}

		/// <summary>Removes a job of the manager (nothing when it holds no such job).</summary>
		public void JobRemove(CogJob job)
		{
			// A null job or one this manager does not hold is ignored and raises no event.
			if (job == null || !_jobs.Contains(job))
				return;
			_jobs.Remove(job);
			job.Manager = null;
			JobRemoved?.Invoke(this, new CogJobManagerActionEventArgs(job, CogActionConstants.JobRemoved));
		}
		/// <summary>Stops and shuts down every job and ends the heartbeat loop (236's analyzer and 240's I/O explorer call it).</summary>
		public void Shutdown()
		{
			// Loops over a copy, so the loop holds even if stopping or shutting down a job changes
			// _jobs. Each job is stopped before it is shut down.
			foreach (CogJob job in _jobs.ToArray())
			{
				job.Stop();
				job.Shutdown();
			}
			// Only signals the heartbeat loop and does not wait for it to end; check
			// HeartbeatProcess.IsAlive for that.
			_heartbeatProcess.Terminate();
		}
		internal CogJobManagerDependent InternalDependent => _dependent;
		internal ArrayList VisionToolLinkArrayInternal => _links;
		public int UserQueueCount => _userQueue.Count;
		public int FailureQueueCount => _failureQueue.Count;

		/// <summary>Each read gives the next tag (1, 2, ...).</summary>
		internal int UserResultTagGenerator => Interlocked.Increment(ref _userResultTag);
		/// <summary>
		/// A separate counter from the user tag. Interlocked.Increment wraps to int.MinValue after
		/// int.MaxValue.
		/// </summary>
		internal int FailureItemTagGenerator => Interlocked.Increment(ref _failureItemTag);

		/// <summary>
		/// Oldest results are dropped beyond UserQueueCapacity without an overflow event, and
		/// UserResultAvailable is raised after the lock is released. With capacity 0 the new result
		/// is dropped at once, yet the event is still raised.
		/// </summary>
		internal void UserQueueEnqueue(ICogRecord result)
		{
			Enqueue(_userQueue, result, UserQueueCapacity);
			UserResultAvailable?.Invoke(this, new CogJobManagerActionEventArgs(null, CogActionConstants.UserResultAvailable));
		}

		public delegate void CogUserResultAvailableEventHandler(object sender, CogJobManagerActionEventArgs e);

		/// <summary>Raised after a result was put on the user queue (read it with <see cref="UserResult"/>).</summary>
		public event CogUserResultAvailableEventHandler UserResultAvailable;
		/// <summary>
		/// Same as UserQueueEnqueue, using FailureQueueCapacity and FailureItemAvailable.
		/// </summary>
		internal void FailureQueueEnqueue(ICogRecord item)
		{
			Enqueue(_failureQueue, item, FailureQueueCapacity);
			FailureItemAvailable?.Invoke(this, new CogJobManagerActionEventArgs(null, CogActionConstants.FailureItemAvailable));
		}

		public delegate void CogFailureItemAvailableEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogUserQueueFlushedEventHandler(object sender, CogJobManagerActionEventArgs e);
		public delegate void CogFailureQueueFlushedEventHandler(object sender, CogJobManagerActionEventArgs e);

		/// <summary>Raised after an item was put on the failure queue (read it with <see cref="FailureItem"/>).</summary>
		public event CogFailureItemAvailableEventHandler FailureItemAvailable;
		public event CogUserQueueFlushedEventHandler UserQueueFlushed;
		public event CogFailureQueueFlushedEventHandler FailureQueueFlushed;

		/// <summary>Empties the user queue.</summary>
		public void UserQueueFlush()
		{
			// The event is raised after the lock is released, so a handler can read or enqueue
			// without blocking.
			lock (_userQueue.SyncRoot)
				_userQueue.Clear();
			UserQueueFlushed?.Invoke(this, new CogJobManagerActionEventArgs(null, CogActionConstants.UserQueueFlushed));
		}

		/// <summary>Empties the failure queue.</summary>
		public void FailureQueueFlush()
		{
			lock (_failureQueue.SyncRoot)
				_failureQueue.Clear();
			FailureQueueFlushed?.Invoke(this, new CogJobManagerActionEventArgs(null, CogActionConstants.FailureQueueFlushed));
		}

		/// <summary>Raised after the manager's state or one of its settings changed.</summary>
		public event CogChangedEventHandler Changed;

		/// <summary>
		/// Raised by the three setters below and by OnStateChanged.
		/// </summary>
		private void OnChanged() => Changed?.Invoke(this, new CogChangedEventArgs(0));

		private CogImageQueueOverflowActionConstants _imageQueueOverflowAction;
		private CogIOErrorActionConstants _ioErrorAction;
		private bool _ioClientAutoReconnect;

		/// <summary>What a job's full image queue does.</summary>
		public CogImageQueueOverflowActionConstants ImageQueueOverflowAction
		{
			get => _imageQueueOverflowAction;
			// Raises Changed even when the new value equals the old one.
			set { _imageQueueOverflowAction = value; OnChanged(); }
		}

		/// <summary>What an I/O error does (a discrete and a TCP/IP action, as bits).</summary>
		public CogIOErrorActionConstants IOErrorAction
		{
			get => _ioErrorAction;
			set { _ioErrorAction = value; OnChanged(); }
		}

		/// <summary>Whether a TCP/IP client device reconnects by itself after its connection dropped.</summary>
		public bool IOClientAutoReconnect
		{
			get => _ioClientAutoReconnect;
			set { _ioClientAutoReconnect = value; OnChanged(); }
		}

		/// <summary>The independent mode's settings (only in that mode, as CogJob.OwnedIndependent).</summary>
		public CogJobManagerIndependent OwnedIndependent
		{
			get
			{
				// Throws unless OperatingMode is Independent, so the mode has to be set before
				// this is read.
				if (OperatingMode != CogOperatingModeConstants.Independent)
					throw new Cognex.VisionPro.Exceptions.CogOperatingModeMismatchException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkOwnedIndependent"));
				return _independent;
			}
		}

		/// <summary>The dependent mode's vision tool, links and real-time queue (only in that mode).</summary>
		public CogJobManagerDependent OwnedDependent
		{
			get
			{
				// Throws unless OperatingMode is Dependent.
				if (OperatingMode != CogOperatingModeConstants.Dependent)
					throw new Cognex.VisionPro.Exceptions.CogOperatingModeMismatchException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkOwnedDependent"));
				return _dependent;
			}
		}

		/// <summary>A manager with this one's settings and none of its jobs, devices or queued results.</summary>
		public CogJobManager CloneParameters()
		{
			// The copy gets its own wrappers and empty lists. Jobs, devices, queued records,
			// links, the vision tool, counters, IOHeartbeat and event handlers are not copied.
			// Private fields are written directly, so the capacity check in
			// RealTimeQueueCapacityInternal is bypassed.
			CogJobManager copy = new CogJobManager();
			copy.Name = Name;
			copy.OperatingMode = OperatingMode;
			copy.ProcessingModelInternal = ProcessingModelInternal;
			copy.ProcessorCountInternal = ProcessorCountInternal;
			copy.IOEnable = IOEnable;
			copy.IOClearQueueOnStop = IOClearQueueOnStop;
			copy.IOQueueCapacity = IOQueueCapacity;
			copy.FailureLogModes = FailureLogModes;
			copy.UserQueueResultCreation = UserQueueResultCreation;
			copy.UserQueueCapacity = UserQueueCapacity;
			copy.FailureQueueCapacity = FailureQueueCapacity;
			copy.GarbageCollection = GarbageCollection;
			copy.GarbageCollectionInterval = GarbageCollectionInterval;
			copy._realTimeQueueCapacity = _realTimeQueueCapacity;
			copy._imageQueueOverflowAction = _imageQueueOverflowAction;
			copy._ioErrorAction = _ioErrorAction;
			copy._ioClientAutoReconnect = _ioClientAutoReconnect;
			return copy;
		}

		/// <summary>Takes over the parameters CloneParameters copies (a configuration dialog's edited copy).</summary>
		public void CopyParameters(CogJobManager original)
		{
			// Writes the same set of values as CloneParameters, mostly as fields, so Changed is
			// not raised and queued records are not trimmed to the new real-time capacity. A
			// setting added to one method must be added to the other for an edited copy to come
			// back whole.
			if (original == null) throw new ArgumentNullException(nameof(original));
			Name = original.Name;
			OperatingMode = original.OperatingMode;
			ProcessingModelInternal = original.ProcessingModelInternal;
			ProcessorCountInternal = original.ProcessorCountInternal;
			IOEnable = original.IOEnable;
			IOClearQueueOnStop = original.IOClearQueueOnStop;
			IOQueueCapacity = original.IOQueueCapacity;
			FailureLogModes = original.FailureLogModes;
			UserQueueResultCreation = original.UserQueueResultCreation;
			UserQueueCapacity = original.UserQueueCapacity;
			FailureQueueCapacity = original.FailureQueueCapacity;
			GarbageCollection = original.GarbageCollection;
			GarbageCollectionInterval = original.GarbageCollectionInterval;
			_realTimeQueueCapacity = original._realTimeQueueCapacity;
			_imageQueueOverflowAction = original._imageQueueOverflowAction;
			_ioErrorAction = original._ioErrorAction;
			_ioClientAutoReconnect = original._ioClientAutoReconnect;
		}

		/// <summary>Takes the oldest user result off its queue (null when empty).</summary>
		public ICogRecord UserResult() => Dequeue(_userQueue);

		/// <summary>The user result at index (0 the oldest); with removeResult it also leaves the queue.</summary>
		public ICogRecord UserResult(int index, bool removeResult)
		{
			// Under the queue's lock; a bad index throws from the ArrayList. Removing raises no
			// event here.
			lock (_userQueue.SyncRoot)
			{
				ICogRecord record = (ICogRecord)_userQueue[index];
				if (removeResult)
					_userQueue.RemoveAt(index);
				return record;
			}
		}
		public ICogRecord FailureItem() => Dequeue(_failureQueue);

		/// <summary>The failure record at index (0 the oldest); with removeResult it also leaves the queue.</summary>
		public ICogRecord FailureItem(int index, bool removeResult)
		{
			// Same as UserResult(int, bool), on the failure queue.
			lock (_failureQueue.SyncRoot)
			{
				ICogRecord record = (ICogRecord)_failureQueue[index];
				if (removeResult)
					_failureQueue.RemoveAt(index);
				return record;
			}
		}

		/// <summary>
		/// RealTimeResultAvailable comes before RealTimeQueueOverflowed, and both are raised after
		/// Enqueue has released the lock.
		/// </summary>
		internal void RealTimeQueueEnqueue(ICogRecord result)
		{
			bool overflowed = Enqueue(_realTimeQueue, result, _realTimeQueueCapacity);
			_dependent.OnRealTimeResultAvailable();
			if (overflowed)
				_dependent.OnRealTimeQueueOverflowed();
		}

		// A full queue drops its oldest entries; true when it did.
		private static bool Enqueue(ArrayList queue, ICogRecord record, int capacity)
		{
			// Capacity 3 holding 3 records: the add makes 4, which is more than 3, so overflowed
			// is true and index 0 is dropped, leaving 3. With capacity 0 or less, every record,
			// the new one too, is removed.
			lock (queue.SyncRoot)
			{
				queue.Add(record);
				bool overflowed = queue.Count > capacity;
				while (queue.Count > capacity)
					queue.RemoveAt(0);
				return overflowed;
			}
		}

		/// <summary>
		/// Returns null on an empty queue; otherwise it takes index 0, the oldest record.
		/// </summary>
		private static ICogRecord Dequeue(ArrayList queue)
		{
			lock (queue.SyncRoot)
			{
				if (queue.Count == 0)
					return null;
				ICogRecord record = (ICogRecord)queue[0];
				queue.RemoveAt(0);
				return record;
			}
		}

		// The jobs the manager still has to see stop in this iteration: all of them while it runs.
		internal void PrepNeedToStopList()
		{
			// Refills the list from the current jobs, so jobs added after this call are not in it.
			lock (_needToStop.SyncRoot)
			{
				_needToStop.Clear();
				_needToStop.AddRange(_jobs);
			}
		}

		internal void ClearNeedToStopList()
		{
			lock (_needToStop.SyncRoot)
				_needToStop.Clear();
		}

		/// <summary>Collects every GarbageCollectionInterval-th call, when GarbageCollection is on (CogGarbageCollector counts).</summary>
		public bool GarbageCollection { get; set; } = true;
		public int GarbageCollectionInterval { get; set; } = 1;
		private CogGarbageCollector _garbageCollector;
		/// <summary>
		/// The collector is made on first call and reused, so it keeps its own count across calls.
		/// </summary>
		internal void RunGarbageCollector() => (_garbageCollector ?? (_garbageCollector = new CogGarbageCollector(this))).RunGarbageCollector();

		public CogJobManagerStateConstants State { get; private set; }
		public event EventHandler StateChanged;
		public event EventHandler Stopped;
		public event EventHandler VisionToolRunStatusChanged;

		/// <summary>
		/// A repeated state is ignored. Otherwise State is stored first, so StateChanged and
		/// Changed handlers read the new value.
		/// </summary>
		internal void OnStateChanged(CogJobManagerStateConstants state)
		{
			if (state == State)
				return;
			State = state;
			StateChanged?.Invoke(this, EventArgs.Empty);
			OnChanged();
		}

		internal void OnStopped(bool runContinuous) => Stopped?.Invoke(this, EventArgs.Empty);
		internal void OnVisionToolRunStatusChanged() => VisionToolRunStatusChanged?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// Made on first use by any of the three balanced helpers below, which all share this one
		/// instance.
		/// </summary>
		private CogJobManagerControl Control => _control ?? (_control = new CogJobManagerControl(this));
		internal void AddJobToBalanacedReadyQueue(CogJob job) => Control.AddJobToBalanacedReadyQueue(job);
		internal void ReleaseBalancedWorkSemaphore(CogJob job) => Control.ReleaseBalancedWorkSemaphore(job);
		internal void BalancedPurgeJob(CogJob job) => Control.BalancedPurgeJob(job);

		// dependent mode
		internal CogJobManagerStateConstants DependentStateInternal { get; set; }
		internal ICogTool VisionToolInternal { get; set; }
		internal CogSyncObject VisionToolSyncRootInternal => _visionToolSyncRoot;
		/// <summary>
		/// Null while no vision tool is set.
		/// </summary>
		internal ICogRunStatus VisionToolRunStatusInternal => VisionToolInternal?.RunStatus;

		internal void VisionToolLinkAddInternal(CogVTLink link)
		{
			_links.Add(link);
			_dependent.OnVisionToolLinkAdded(link.LinkName);
		}

		internal void VisionToolLinkRemoveInternal(CogVTLink link)
		{
			_links.Remove(link);
			_dependent.OnVisionToolLinkRemoved(link.LinkName);
		}

		internal void VisionToolLinkRemoveInternal(string linkName)
		{
			// Looks up the first link of that name and removes only that one; an unknown name does
			// nothing and raises no event.
			CogVTLink link = VisionToolLinkInternal(linkName);
			if (link != null)
				VisionToolLinkRemoveInternal(link);
		}

		internal CogVTLink VisionToolLinkInternal(int index) => (CogVTLink)_links[index];

		internal CogVTLink VisionToolLinkInternal(string name)
		{
			foreach (CogVTLink link in _links)
				if (link.LinkName == name)
					return link;
			return null;
		}

		internal int VisionToolLinkCountInternal => _links.Count;

		/// <summary>Takes the oldest real-time result off the queue (null when empty).</summary>
		internal ICogRecord RealTimeResultInternal() => _realTimeQueue.Count == 0 ? null : RealTimeResultInternal(0, true);

		internal ICogRecord RealTimeResultInternal(int index, bool removeResult)
		{
			// Index 0 is the oldest record. Removing raises RealTimeResultRemoved; a read alone
			// changes nothing.
			ICogRecord record = (ICogRecord)_realTimeQueue[index];
			if (removeResult)
			{
				_realTimeQueue.RemoveAt(index);
				_dependent.OnRealTimeResultRemoved();
			}
			return record;
		}

		internal void RealTimeQueueFlushInternal()
		{
			// RealTimeQueueFlushed is raised even when the queue was already empty.
			_realTimeQueue.Clear();
			_dependent.OnRealTimeQueueFlushed();
		}

		internal int RealTimeQueueCountInternal => _realTimeQueue.Count;

		internal int RealTimeQueueCapacityInternal
		{
			get => _realTimeQueueCapacity;
			set
			{
				// Below 1 throws, so 0 is rejected here although CloneParameters and
				// CopyParameters can store any value.
				if (value < 1)
					throw new ArgumentOutOfRangeException(nameof(value));
				_realTimeQueueCapacity = value;
				// Trims the oldest records first and raises no event: with capacity 10 holding 7
				// and a new value of 4, the 3 oldest go.
				while (_realTimeQueue.Count > value)
					_realTimeQueue.RemoveAt(0);
			}
		}

		internal long TotalDependentIterationsInternal { get; set; }
		internal long TotalVisionToolAcceptsInternal { get; set; }
		internal long TotalVisionToolWarningsInternal { get; set; }
		internal long TotalVisionToolRejectsInternal { get; set; }
		internal long TotalVisionToolErrorsInternal { get; set; }

		internal void ResetAllStatisticsInternal()
		{
			// Chained assignment: each statement stores 0 into every property named in it.
			TotalDependentIterationsInternal = TotalVisionToolAcceptsInternal = TotalVisionToolWarningsInternal = 0;
			TotalVisionToolRejectsInternal = TotalVisionToolErrorsInternal = 0;
		}
	}
}
