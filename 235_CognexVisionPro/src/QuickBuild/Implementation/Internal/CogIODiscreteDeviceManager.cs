/*
 * Drives one job's discrete I/O lines on CogIOMCB and frame grabber devices: it validates and
 * claims lines before a run, then sends result states and pulses while the job runs. The
 * validation methods open devices, set line directions and reject lines already used by other jobs
 * or by the job manager. Run starts up to three worker threads that each wait on a counting
 * semaphore. One dequeues line states queued by Write and frames them with a data-ready pulse; the
 * other two emit a sync pulse for each acquisition-complete or move-part event. Stop and Shutdown
 * post commands to the threads and release their semaphores; Shutdown then joins them, disables
 * lines and clears the job's line settings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>This is a wrapper around the discrete IO device and is an internal class.</summary>
  internal class CogIODiscreteDeviceManager : CogIODeviceHandlerBase, ICogIODeviceHandler
  {
    /// <summary>
    /// Pulse width of the data-ready line, read from the device in Run and passed to Thread.Sleep,
    /// so it acts as milliseconds. It is 1 for devices that are neither CogIOMCB nor frame
    /// grabbers, and 0 when no data-ready line is enabled.
    /// </summary>
    private int _dataReadyPulseWidth;
    /// <summary>
    /// Synchronized list of every device this manager has touched during validation. Run does
    /// nothing while it is empty, so a validation method must add a device first.
    /// </summary>
    ArrayList _deviceList;

    // Sync objects for the IO.
    CogRandomAccessQueue _discreteQueue;
    /// <summary>
    /// Guards _discreteQueue: Write enqueues on the caller's thread while OutputDiscreteSignals
    /// dequeues on its own thread.
    /// </summary>
    readonly object _discreteQueueLock = new object();
    /// <summary>
    /// Worker that sends queued result batches; unlike the other two workers it keeps its field
    /// after exiting.
    /// </summary>
    Thread _discreteIOProcessingThread;
    /// <summary>
    /// Command read by the worker after each wake: Run, Stop or Terminate.
    /// </summary>
    CogThreadCommand _discreteIOProcessingCommand;
    /// <summary>
    /// Released by Write once per queued batch, and by Stop and Shutdown to deliver their commands.
    /// </summary>
    CogCountingSemaphore _discreteIOProcessingSemaphore;

    /// <summary>
    /// The acquisition-complete worker sets this field to null as it exits, so Initialize can
    /// create a new one on a later Run.
    /// </summary>
    Thread _acqCompleteProcessingThread;
    CogThreadCommand _acqCompleteProcessingCommand;
    CogCountingSemaphore _acqCompleteProcessingSemaphore;
    readonly object _acqCompleteCountLock = new object();
    /// <summary>
    /// Device and line pulsed once per acquisition-complete event; built in SubscribeAllEvents.
    /// </summary>
    CogIOPulseData _acqCompleteData;
    /// <summary>
    /// Acquisition-complete events not yet pulsed. AcqFifo_Complete raises it and the worker lowers
    /// it, both under _acqCompleteCountLock.
    /// </summary>
    int _acqCompleteCount;

    /// <summary>
    /// Move-part counterparts of the acquisition-complete fields above: a worker that clears its
    /// field on exit, its command and semaphore, a count lock, the pulse data and the pending event
    /// count.
    /// </summary>
    Thread _movePartProcessingThread;
    CogThreadCommand _movePartProcessingCommand;
    CogCountingSemaphore _movePartProcessingSemaphore;
    readonly object _movePartCountLock = new object();
    CogIOPulseData _movePartData;
    int _movePartCount;

    /// <summary>
    /// Ready-made writes that raise and lower the level job-running line; SubscribeAllEvents builds
    /// them, job_Running writes the first and _job_Stopped the second.
    /// </summary>
    private CogIODiscreteData _jobLevelRunningAssertData;
    private CogIODiscreteData _jobLevelRunningDeAssertData;

    /// <summary>
    /// Device and line of the data-ready pulse. Run sets it to null unless the data-ready line's
    /// device is enabled, and while it is null Write queues nothing.
    /// </summary>
    private CogIOPulseData _dataReadyData;

    /// <summary>
    /// Tracks whether each of the three workers is running, stopped or exited; IsRunning reports
    /// true while any one is running.
    /// </summary>
    CogIODiscreteDeviceManager.CogIOThreadsState _threadState;

    // CTS handling   
    readonly AutoResetEvent _clearToSendSignal = new AutoResetEvent(false);
    const int maxWaitPeriodForCTS = 30000;


    /// <summary>Constructor.</summary>
    /// <param name="job">This is the parent job.</param>
    public CogIODiscreteDeviceManager(CogJob job)
    {  
      // Setup the object state.
      _deviceList = ArrayList.Synchronized(new ArrayList());

      // The Queue and Threads.
      _discreteQueue = new CogRandomAccessQueue();
      _discreteQueue.Capacity = IOQueueCapacity;

      // Each worker has its own command and semaphore, and a worker only leaves its wait when one
      // of this class's methods releases its semaphore.
      _discreteIOProcessingCommand = new CogThreadCommand();
      _discreteIOProcessingSemaphore = new CogCountingSemaphore(0, 1);

      _acqCompleteProcessingCommand = new CogThreadCommand();
      _acqCompleteProcessingSemaphore = new CogCountingSemaphore(0, 1);

      _movePartProcessingCommand = new CogThreadCommand();
      _movePartProcessingSemaphore = new CogCountingSemaphore(0, 1);

      _threadState = new CogIODiscreteDeviceManager.CogIOThreadsState();

      // Attach to the CogParent.
      Subject = job; // this will throw if need be
    }

    /// <summary>
    /// Creates each worker thread at most once: a thread is made only when its configuration exists
    /// and its field is still null, so repeated Run calls reuse live threads. The discrete worker
    /// needs at least one discrete info entry; the other two need an acquisition-complete or
    /// move-part line.
    /// </summary>
    private void Initialize()  
    {
      // Create the IO thread
      if (_job.IOInfoList.DiscreteInfoList.Count > 0 && null == _discreteIOProcessingThread)
      {
        _discreteIOProcessingThread = ObriNorProThread.MakeNewThread(new ThreadStart(OutputDiscreteSignals));
        _discreteIOProcessingThread.Priority = ThreadPriority.AboveNormal;
        _discreteIOProcessingThread.Name = _job.Name + " Discrete I/O Processing Thread"; 
        // The thread starts now but blocks on its semaphore until Write, Stop or Shutdown releases
        // it.
        _discreteIOProcessingThread.Start();
      }
	
	    if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo && null == _acqCompleteProcessingThread)
      {
        _acqCompleteProcessingThread = ObriNorProThread.MakeNewThread(new ThreadStart(AcqCompleteSignals));
        _acqCompleteProcessingThread.Priority = ThreadPriority.AboveNormal;
        _acqCompleteProcessingThread.Name =
          _job.Name + " I/O Acquisition Complete Processing Thread";
        _acqCompleteProcessingThread.Start();
      }

      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo && null == _movePartProcessingThread)
      {
        _movePartProcessingThread = ObriNorProThread.MakeNewThread(new ThreadStart(MovePartSignals));
        _movePartProcessingThread.Priority = ThreadPriority.AboveNormal;
        _movePartProcessingThread.Name = _job.Name + " I/O Move Part Processing Thread";
        _movePartProcessingThread.Start();
      }
    }

    /// <summary>
    /// Claims a line on a CogIOMCB device. An uninitialized port takes the requested direction, and
    /// a port already set the other way rejects the line. A disabled line is then enabled and
    /// accepted. A line that is already enabled is accepted only when asked for as an input, so an
    /// enabled output line reports false and ValidateIOConnections lists it.
    /// </summary>
    bool SetMCBLine(CogIOMCB mcb, int line, bool input)
    {
      // Check port direction
      if (mcb.GetPortDirection(mcb.GetPortFromLine(line)) == CogIOMCBPortDirectionConstants.Uninitialized)
        mcb.SetPortDirection(mcb.GetPortFromLine(line), input ? CogIOMCBPortDirectionConstants.Input : CogIOMCBPortDirectionConstants.Output);
      else if (input && mcb.GetPortDirection(mcb.GetPortFromLine(line)) == CogIOMCBPortDirectionConstants.Output)
        return false;
      else if (!input && mcb.GetPortDirection(mcb.GetPortFromLine(line)) == CogIOMCBPortDirectionConstants.Input)
        return false;
      
      // Enable line if off
      if (!mcb.GetLineEnabled(line))
      {
        mcb.SetLineEnabled(line, true);
        return true;
      }

      // Line already on at specified port direction.
      return input;
    }

    /// <summary>
    /// The CogIO8600 overload also takes the direction; other frame grabbers report status by line
    /// alone.
    /// </summary>
    CogIOLineStatus GetFGLineStatus(CogIOFrameGrabber fg, int line, bool input)
    {
      if (fg is CogIO8600)
        return fg.GetLineStatus(line, input);
      else
        return fg.GetLineStatus(line);
    }

    bool SetFGLine(CogIOFrameGrabber fg, int line, bool input)
    {
      // Make sure this ia valid frame grabber
      if (fg == null)
        return false;

      // If smart mode, disallow first two outputs
      if (fg.IOConfig == CogIOFrameGrabberConfigType.Smart_IO && line < 2)
        return false;

      // Check line status
      CogIOLineStatus status = GetFGLineStatus(fg, line, input);

      // Outputs only on general output or uninitialized lines.
      if (!input && (status != CogIOLineStatus.GeneralOutput && status != CogIOLineStatus.Uninitialized))
        return false;

      // Don't allow inputs on output lines.
      if (input && (status == CogIOLineStatus.GeneralOutput || status == CogIOLineStatus.Strobe || status == CogIOLineStatus.SpecialOutput))
        return false;

      // Set the line directoon. This should only be done once.
      if (status == CogIOLineStatus.Uninitialized)
      {
        if (input)
          fg.SetInputLine(line);
        else
          fg.SetOutputLine(line);
      }
      else
      {
        // CogIO8600 needs the direction when enabling; other frame grabbers do not.
        if (fg is CogIO8600)
          fg.EnableLine(line, true, input);
        else
          fg.EnableLine(line, true);
      }

      // OK, we're done, and the line is on.
      return true;
    }

    /// <summary>
    /// Looks up the device by name and index, registering it if needed, before claiming the line.
    /// </summary>
    bool SetDiscreteLine(string devName, int devIndex, int line, bool input)
    {
      return SetDiscreteLine(CheckDevicePresence(devName, devIndex), line, input);
    }

    /// <summary>
    /// Dispatches on device type. Anything that is not a CogIOMCB reaches SetFGLine as a null frame
    /// grabber and is refused. Any exception from the device becomes false, so callers treat that
    /// line as unusable.
    /// </summary>
    bool SetDiscreteLine(CogIODiscreteDevice device, int line, bool input)
    {
      // Catch exceptions thrown from VTI validation.
      try
      {
        CogIOMCB mcb = device as CogIOMCB;
        CogIOFrameGrabber fg = device as CogIOFrameGrabber;

        if (mcb != null)
          return SetMCBLine(mcb, line, input);
        else
          return SetFGLine(fg, line, input);
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// Returns the manager's device for the name and index. If the manager does not list it yet,
    /// the method asks the manager to add it, then records it once in _deviceList. The result is
    /// null when the manager still has no such device, which ValidateIOConnections reports as
    /// missing.
    /// </summary>
    CogIODiscreteDevice CheckDevicePresence(string deviceName, int boardIndex)
    {
      // Ok, first see if the board is in the CogIOManager device list. If added
      // to the real time queue then its been added... I hope.
      CogIODiscreteDevice dd = 
        _job.Manager.IODeviceList.GetDiscreteDevice(deviceName, boardIndex);
      if(dd == null)
      {
        _job.Manager.IODeviceList.AddDiscreteDevice(deviceName, boardIndex);
        dd = _job.Manager.IODeviceList.GetDiscreteDevice(deviceName, boardIndex);
      }

      // Is it in my device list?
      if(_deviceList.Contains(dd) == false)
        _deviceList.Add(dd);

      return dd;
    }


    /// <summary>
    /// Adds info to list when its output line cannot be claimed; a null info means the line is not
    /// configured and is ignored.
    /// </summary>
    void CheckOutputLineInfoState(CogIOOutputLineInfo info, ArrayList list)
    {
      // First check for valid object and then check state
      if (info != null)
      {
        if( !SetDiscreteLine(info.DeviceName, info.DeviceIndex, info.OutputLine, false))
          list.Add(info);
      }
    }

    /// <summary>
    /// Input counterpart of CheckOutputLineInfoState; the line is claimed as an input.
    /// </summary>
    void CheckInputLineInfoState(CogIOInputLineInfo info, ArrayList list)
    {
      // First check for valid object and then check state
      if (info != null)
      {
        if( !SetDiscreteLine(info.DeviceName, info.DeviceIndex, info.InputLine, true))
          list.Add(info);
      }
    }

    /// <summary>
    /// Tries to claim every configured line and returns text listing the failures, or an empty
    /// string when all succeed. Element lines also fail when another job or the manager uses the
    /// same line. Missing devices are reported first, then failed lines as "name - index, line"
    /// separated by commas. For example, failed outputs 2 and 5 on index 0 of "Dev" give "Dev - 0,
    /// 2, Dev - 0, 5". An exception outside a single element ends the checks and reports what was
    /// gathered.
    /// </summary>
    public string ValidateIOConnections()
    {
      string result = "";
      ArrayList lineList = new ArrayList();

      // Check all output lines for this tool
      try
      {
        foreach (CogIODiscreteInfo info in _job.IOInfoList.DiscreteInfoList)
        {
          // Get physical device.
          CogIODiscreteDevice device = CheckDevicePresence(info.DeviceName, info.DeviceIndex);

          // If no physical device found, report it.
          if (device == null)
          {
            // The message begins with a quote mark and is joined directly to the localized text;
            // that device's element lines are not checked.
            result = result + "\"" + info.DeviceName + " - " + info.DeviceIndex + CogLocalizer.GetString(typeof(CogResourceKeys), "RKIOHandlerMissing");
            continue;
          }

          // Check all the output lines.
          foreach (CogIODiscreteElement de in info.DiscreteElementList)
          {
            // An exception for one element only marks that line, and checking goes on with the
            // next element.
            try
            {
              // Try to turn on line, then make sure IO lines isn't shared by PropertiyWriter... etc.
              if (!SetDiscreteLine(device, de.Line, false) || IsThisOutputLineShared(info.DeviceName, info.DeviceIndex, de.Line))
                lineList.Add(new CogIOOutputLineInfo(info.DeviceName, info.DeviceIndex, de.Line));
            }
            catch
            {
              lineList.Add(new CogIOOutputLineInfo(info.DeviceName, info.DeviceIndex, de.Line));
            }
          }
        }

        // All toolblock specific IO lines
        CheckOutputLineInfoState(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, lineList);
        CheckOutputLineInfoState(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, lineList);
        CheckOutputLineInfoState(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, lineList);
        CheckOutputLineInfoState(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, lineList);
        CheckOutputLineInfoState(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, lineList);


        // Run lines are claimed as inputs; a failure is stored as input info and printed with its
        // input line.
        CheckInputLineInfoState(_job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, lineList);
        CheckInputLineInfoState(_job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, lineList);
      }
      catch
      {
      }

      // Report all errors
      for (int i=0; i<lineList.Count; i++)
      {
        // A separator goes before every entry but the first.
        if (i > 0)
          result = result + ", ";
        // The list holds both output and input infos, and the type test picks which line number to
        // print.
        CogIOOutputLineInfo info = lineList[i] as CogIOOutputLineInfo;
        if (info != null)
          result = result + info.DeviceName + " - " + info.DeviceIndex + ", " + info.OutputLine;
        else
        {
          CogIOInputLineInfo input = lineList[i] as CogIOInputLineInfo;
          result = result + input.DeviceName + " - " + input.DeviceIndex + ", " + input.InputLine;
        }
      }
      return result;
    }

    /// <summary>
    /// True only when info names the same device, index and output line and its device is enabled
    /// and open. A disabled or closed device never counts as a conflict.
    /// </summary>
    bool IsCogIOOutputLineTypeMatching(CogIOOutputLineInfo info, string devName, int bIndex, int line)
    {
      if (info != null)
      {
        // Is device off or closed?
        CogIODiscreteDevice d = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
        if (!d.Enabled || !d.IsDeviceOpen)
          return false;

        if (info.DeviceName == devName &&
          info.DeviceIndex == bIndex && info.OutputLine == line)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Same test for an input line, except that devices whose name begins with "Cognex 86" never
    /// match, so their input lines never count as conflicts.
    /// </summary>
    bool IsCogIOInputLineTypeMatching(CogIOInputLineInfo info, string devName, int bIndex, int line)
    {
      if (info != null)
      {
        // Is device off or closed? Replaced 8600, becuase of discusting
        // issues with Windows 7. There are some issues with enabling
        // input lines in general on this version of Windows.
        CogIODiscreteDevice d = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
        if (!d.Enabled || !d.IsDeviceOpen )
          return false;

        if (info.DeviceName == devName &&
          info.DeviceIndex == bIndex && info.InputLine == line && !devName.StartsWith("Cognex 86"))
          return true;
      }
      return false;
    }

    private bool IsThisOutputLineSharedByCogJob(string devName, int bIndex, int line)
    {
      for (int i = 0; i < _job.Manager.JobCount; i++)
      {
        CogJob job = _job.Manager.Job(i);

        if (job != _job)
        {
          // Is there any Cog job that shares the same output line?
          if (job.IOInfoList != null && job.IOInfoList.DiscreteInfoList != null)
          {
            if (IsCogIOOutputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, devName, bIndex, line))
              return true;

            if (IsCogIOOutputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, devName, bIndex, line))
              return true;

            if (IsCogIOOutputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, devName, bIndex, line))
              return true;

            if (IsCogIOOutputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, bIndex, line))
              return true;
            if (IsCogIOOutputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, devName, bIndex, line))
              return true;

            // Values conflicts.
            foreach (CogIODiscreteInfo di in job.IOInfoList.DiscreteInfoList)
            {
              // Element lines are matched through the manager's device for each entry, and this
              // check does not require that device to be enabled.
              CogIODiscreteDevice cogIOVisionTool =
                _job.Manager.IODeviceList.GetDiscreteDevice(di.DeviceName, di.DeviceIndex);
              if ((cogIOVisionTool.DeviceName == devName) && (cogIOVisionTool.DeviceIndex == bIndex))
              {
                foreach (CogIODiscreteElement de in di.DiscreteElementList)
                {
                  if (de.Line == line)
                    return true;
                }
              }
            }

            // Input line conflicts.
            if (IsCogIOInputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, bIndex, line))
              return true;
            if (IsCogIOInputLineTypeMatching(
              job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, bIndex, line))
              return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Adds the manager-level uses to the per-job scan: the heartbeat line, the manager's level
    /// job-running line, and its EStop, OnLine, RunContinuously and RunOnce inputs. The first match
    /// returns true.
    /// </summary>
    private bool IsThisOutputLineShared(string devName, int bIndex, int line)
    {
      // First check other CogJobs to find whether they have the same output line
      if (IsThisOutputLineSharedByCogJob(devName, bIndex, line))
        return true;

      if (IsCogIOOutputLineTypeMatching(_job.Manager.IOHeartbeat, devName, bIndex, line))
        return true;

      if (IsCogIOOutputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, bIndex, line))
        return true;

      // Values conflicts.
      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, bIndex, line))
        return true;   

      return false;
    }

    /// <summary>
    /// Checks the line's current hardware state before the sharing test. A CogIOMCB line must be
    /// enabled and a frame grabber line must have SpecialOutput or Strobe status. A null device
    /// fails, other device types pass, and any exception from the device counts as failure.
    /// </summary>
    bool CheckDeviceCondition(CogIODiscreteDevice d, string devName, int bIndex, int line)
    {
      CogIOMCB mcb = d as CogIOMCB;

      try
      {
        if (mcb != null)
        {
          // if line is not enabled, then it can't be shared.
          if (!mcb.GetLineEnabled(line))
            return false;
        }
        else
        {
          CogIOFrameGrabber fg = d as CogIOFrameGrabber;

          // Not output lines in certain mode.
          if (fg != null)
          {
            CogIOLineStatus status = GetFGLineStatus(fg, line, false);
            
            if ((status != CogIOLineStatus.SpecialOutput) && (status != CogIOLineStatus.Strobe))
              return false;
          }
          else if (d == null)
            return false;
        }
      }
      catch
      {
        return false;
      }

      return true;
     }
 
    /// <summary>
    /// Vets a line before use. A line on a disabled device passes without checks; otherwise the
    /// line must meet CheckDeviceCondition and must not be shared. ValidateUsedIODevices and
    /// CheckOutputLineAndOpenDevice throw when this returns false.
    /// </summary>
    private bool IsThisOutputLineValid(CogIODiscreteDevice d, string devName, int bIndex, int line)
    {
      // If device isn't enabled, it can't be shared.
      if (!d.Enabled)
        return true;

      if (!CheckDeviceCondition(d, devName, bIndex, line))
        return false;
      
      // If there are conflicts, then its invalid.
      return (!IsThisOutputLineShared(devName, bIndex, line));
    }

    /// <summary>
    /// Registers the device of a configured special output line, opens it when enabled and closed,
    /// and throws CogIOLineCannotEnableException when the line fails IsThisOutputLineValid. A null
    /// info means the line is not configured and is ignored.
    /// </summary>
    private void CheckOutputLineAndOpenDevice(CogIOOutputLineInfo info)
    {
      if (info != null)
      {
        CogIODiscreteDevice device = 
          _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
        
        if(!_deviceList.Contains(device))
          _deviceList.Add(device);

        // Open the device if needed and enabled.
        if (device.IsDeviceOpen == false && device.Enabled)
          device.Open();

        // Check if the line is shared with others or not
        if (!IsThisOutputLineValid(device, info.DeviceName, info.DeviceIndex, info.OutputLine))
          throw new CogIOLineCannotEnableException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerLineSharedException"));
      }
    }

    /// <summary>
    /// Variant of IsThisOutputLineShared for a manager-level line. The manager's heartbeat and
    /// level job-running lines are skipped when they are the very object passed as jmInfo (a
    /// reference comparison), so the line is not reported as clashing with itself.
    /// </summary>
    private bool IsThisJMOutputLineShared(string devName, int bIndex, int line, CogIOOutputLineInfo jmInfo)
    {
      // First check other CogJobs to find whether they have the same output line
      if (IsThisOutputLineSharedByCogJob(devName, bIndex, line))
        return true;

      // Values conflicts.
      if (jmInfo != _job.Manager.IOHeartbeat)
      {
        if (IsCogIOOutputLineTypeMatching(_job.Manager.IOHeartbeat, devName, bIndex, line))
        return true;
      }

      if (jmInfo != _job.Manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo)
      {
        if (IsCogIOOutputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, bIndex, line))
        return true;
      }  

      // Values conflicts.
      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, bIndex, line))
        return true;

      if (IsCogIOInputLineTypeMatching(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, bIndex, line))
        return true;

      return false;
    }

    /// <summary>
    /// Same as IsThisOutputLineValid, but the sharing test leaves out the manager line passed as
    /// jmInfo.
    /// </summary>
    private bool IsThisJMOutputLineValid(CogIODiscreteDevice d, string devName, int bIndex, int line, CogIOOutputLineInfo jmInfo)
    {
      // If device isn't enabled, it can't be shared.
      if (!d.Enabled)
        return true;

      if (!CheckDeviceCondition(d, devName, bIndex, line))
        return false;

      // If there are conflicts, then its invalid.
      return (!IsThisJMOutputLineShared(devName, bIndex, line, jmInfo));
    }

    /// <summary>
    /// Same as CheckOutputLineAndOpenDevice, but the line is checked with itself excluded from the
    /// manager-level matches; ValidateUsedIODevices uses it for the manager's level job-running
    /// line.
    /// </summary>
    private void CheckJMOutputLineAndOpenDevice(CogIOOutputLineInfo info, int check)
    {
      if (info != null)
      {
        CogIODiscreteDevice device =
          _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);

        if (!_deviceList.Contains(device))
          _deviceList.Add(device);

        // Open the device if needed and enabled.
        if (device.IsDeviceOpen == false && device.Enabled)
          device.Open();
        
        // Check if the line is shared with others or not
        if (!IsThisJMOutputLineValid(device, info.DeviceName, info.DeviceIndex, info.OutputLine, info))
          throw new CogIOLineCannotEnableException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerLineSharedException"));
      }
    }

    /// <summary>
    /// Prepares every device and line this job uses before a run and throws on the first conflict.
    /// It opens all enabled devices, validates and registers the devices of element entries, then
    /// checks the special output lines and the manager's level job-running line. It also enforces
    /// the data-ready rule below, which Write relies on because it queues nothing without a
    /// data-ready line.
    /// </summary>
    public void ValidateUsedIODevices()
    {
      // Turn on all the IODevice first
      for (int i = 0; i < _job.Manager.IODeviceList.DiscreteDeviceCount; i++)
      {
        CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(i);

        // try to open the device if enabled.
        if (device.Enabled && device.IsDeviceOpen == false)
        {
          // Open failures are swallowed; the line checks that follow decide whether the
          // configuration is usable.
          try
          {
            device.Open();
          }
          catch
          {
          }
        }
      }

      // Check toolblock specific output lines.
      CogIODiscreteInfoList list = _job.IOInfoList.DiscreteInfoList;
      foreach (CogIODiscreteInfo info in list)
      {
        // Each entry's device is validated line by line, then registered, and in this loop it is
        // opened only if it carries element lines.
        CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
 
        foreach (CogIODiscreteElement de in info.DiscreteElementList)
        {
          // The device's own name and index are used, and the first invalid line throws before the
          // device is registered.
          if (!IsThisOutputLineValid(device, device.DeviceName, device.DeviceIndex, de.Line))
            throw new CogIOLineCannotEnableException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerLineSharedException"));
        }

        // Add to the device list, now that checks are done.
        if(!_deviceList.Contains(device))
          _deviceList.Add(device);
       
        // Open the device and process it.
        if (device.IsDeviceOpen == false && device.Enabled && info.DiscreteElementList.Count > 0)
          device.Open();
      }

      CheckOutputLineAndOpenDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo);
      CheckOutputLineAndOpenDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo);
      CheckOutputLineAndOpenDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo);
      CheckOutputLineAndOpenDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo);

      // Data-ready rule: when the data-ready line's device is disabled, no other enabled, open
      // device may carry element lines. When there is no data-ready line, no enabled device may
      // carry any. For example, a job with two result lines on an enabled device and no data-ready
      // line throws CogNoDataReadySignalException.
      if (_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo != null)
      {
        CheckOutputLineAndOpenDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo);

        // Check that if there are other IO hardwares being used if data ready IO is given. 
        CogIODiscreteDevice dataReadydevice = _job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo.DeviceIndex);
        if (!dataReadydevice.Enabled)
        {
          foreach (CogIODiscreteInfo info in _job.IOInfoList.DiscreteInfoList)
          {
            CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
            // If there is more than one physical device used for output, the output is not valid.
            if (info.DiscreteElementList.Count > 0 && dataReadydevice != device && device.Enabled && device.IsDeviceOpen)
            {
              throw new CogNoDataReadySignalException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkDataReadySignalException"));
            }
          }
        }
      }
      else // If no data ready IO is given, it doesn't allow to use more than one IO hardware.
      {
        foreach (CogIODiscreteInfo info in _job.IOInfoList.DiscreteInfoList)
        {
          CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
          if (device.Enabled && info.DiscreteElementList.Count > 0)
          {
            throw new CogNoDataReadySignalException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkDataReadySignalException"));
          }
        }
      }

      // Checked last, with the manager's own line excluded from the conflict search.
      CheckJMOutputLineAndOpenDevice(_job.Manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, 1);
    }

    /// <summary>
    /// Reads and sets the queue capacity under the queue lock. The setter's call to the getter
    /// re-enters the same lock, which C# lock allows on one thread, and the capacity changes only
    /// when the value differs.
    /// </summary>
    public int IOQueueCapacity
    {
      get
      {
        lock (_discreteQueueLock) 
        {
          return _discreteQueue.Capacity;
        }
      }

      set
      {
        lock (_discreteQueueLock) 
        {
          if (value != IOQueueCapacity)
          {
            // Set the queue capacity.
            _discreteQueue.Capacity = value;
          }
        }
      }
    }

    /// <summary>
    /// True while any worker has been marked Running by job_Running and has not yet set itself to
    /// Stopped or Exited.
    /// </summary>
    public bool IsRunning
    {
      get { return _threadState.IsRunning(); }
    }

    /// <summary>
    /// Drops all queued line states and all pending acquisition-complete and move-part pulses, each
    /// under its own lock; the worker threads are not signalled.
    /// </summary>
    public void Clear()
    {
      // Clear the queues.
      lock (_discreteQueueLock) 
      {
        _discreteQueue.Clear();
      }

      lock (_acqCompleteCountLock)
      {
        _acqCompleteCount = 0;
      }

      lock (_movePartCountLock)
      {
        _movePartCount = 0;
      }
  }

    /// <summary>
    /// Starts output for a run, returning at once when validation added no device. It creates the
    /// workers and subscribes to job and acquisition events. If the job has an acquisition FIFO, it
    /// commands the acquisition-complete and move-part workers to Run when their lines are enabled.
    /// The discrete worker gets Run last, after the data-ready pulse is prepared and its queue and
    /// semaphore are emptied.
    /// </summary>
    public void Run()
    {
      if (_deviceList.Count == 0)
      {
        return;  // Nothing is configured.
      }

      Initialize();
      SubscribeAllEvents();

      // Set states for those ACQfifo dependent events.
      if (null != _job.AcqFifo)
      {
        if (null != _acqCompleteProcessingThread &&
            IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo))
        {
          _acqCompleteProcessingCommand.Command = CogThreadCommand.Commands.Run;
        }

        if (null != _movePartProcessingThread &&
            IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo))
        {
          _movePartProcessingCommand.Command = CogThreadCommand.Commands.Run;
        }
      }

      // [NOTE] Only flush for RealTime mode. Flushing iQueue crashes when using 
      // the 86/98/2080 cards for real time mode.
      if (_job.Manager.OperatingMode == CogOperatingModeConstants.Independent)
        _job.OwnedIndependent.RealTimeQueueFlush(); // Flushing now per-toolblock flushes on CogJob.Run()

      // Check data count.
      if (_job.IOInfoList.DiscreteInfoList.Count == 0)
      {
        return;  // Nothing is configured.
      }

      // Data ready data set up.
      _dataReadyData = null;
      _dataReadyPulseWidth = 0;
      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo))
      {
        _dataReadyData =
          new CogIOPulseData(_job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo.DeviceIndex), _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo.OutputLine);
        // The pulse width comes from the device's own line setting; the frame grabber call asks
        // for the output setting.
        if (_dataReadyData.Device is CogIOMCB)
          _dataReadyPulseWidth = (_dataReadyData.Device as CogIOMCB).GetLinePulseWidth(_dataReadyData.Line);
        else if (_dataReadyData.Device is CogIOFrameGrabber)
          _dataReadyPulseWidth = (_dataReadyData.Device as CogIOFrameGrabber).GetLinePulseWidth(_dataReadyData.Line, false); // False means Output default.
        else
          _dataReadyPulseWidth = 1;
      }

      // Emptied before Run is posted, because a stale signal would make the worker dequeue from an
      // empty queue and report an error.
      _discreteIOProcessingSemaphore.Reset();
      lock (_discreteQueueLock) 
      {
        _discreteQueue.Clear();
      }
      _discreteIOProcessingCommand.Command = CogThreadCommand.Commands.Run;
    }
    
    /// <summary>
    /// Ends the manager. It posts Terminate to each existing worker and releases its semaphore so
    /// the worker wakes and sees the command. It then joins the workers, disables this job's lines,
    /// clears its line configuration and detaches from the job. All commands are posted before any
    /// join, so the workers wind down together.
    /// </summary>
    public void Shutdown()
    {
      UnsubscribeAllEvents();

      if (null != _discreteIOProcessingThread) {
        _discreteIOProcessingCommand.Command = CogThreadCommand.Commands.Terminate;
        _discreteIOProcessingSemaphore.Release();
      }

      if (_acqCompleteProcessingThread != null)
      {
        _acqCompleteProcessingCommand.Command = CogThreadCommand.Commands.Terminate;
        _acqCompleteProcessingSemaphore.Release();
      }

      if (_movePartProcessingThread != null)
      {
        _movePartProcessingCommand.Command = CogThreadCommand.Commands.Terminate;
        _movePartProcessingSemaphore.Release();
      }

      if (_discreteIOProcessingThread != null) {
        _discreteIOProcessingThread.Join();
      }

      // The acquisition-complete worker sets its field to null as it exits, so a local copy is
      // tested and joined.
      Thread acqCompleteThread = _acqCompleteProcessingThread;
      if (acqCompleteThread != null)
      {
        acqCompleteThread.Join();
      }

      Thread movePartThread = _movePartProcessingThread;
      if (movePartThread != null)
      {
        movePartThread.Join();
      }

      // Lines are disabled while the configuration still exists, since the clearing below would
      // leave nothing to disable.
      DisableAllLines();

      // Clean up the IOInfoList      
      if (_job != null)
      {
        CogIOInfoList infoList = _job.IOInfoList;

        // Discrete
        foreach (CogIODiscreteInfo info in infoList.DiscreteInfoList)
        {
          info.DiscreteElementList.Clear();
        }

        // Special lines
        infoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo = null;
        infoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo = null;
        infoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo = null;
        infoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
        infoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo = null;
        infoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
        infoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;
      }
      Subject = null;
    }

    /// <summary>
    /// Asks each existing worker to stop, skipping any whose command is already Stop so repeated
    /// calls post no extra releases. Unlike Shutdown it does not wait. Each worker marks itself
    /// Stopped and calls MaybeFireJobStopped once its pending work is empty or cleared.
    /// </summary>
    public void Stop()
    {
      UnsubscribeAllEvents();

      if (null != _discreteIOProcessingThread &&
        CogThreadCommand.Commands.Stop != _discreteIOProcessingCommand.Command)
      {
        _discreteIOProcessingCommand.Command = CogThreadCommand.Commands.Stop;
        _discreteIOProcessingSemaphore.Release();
      }

      if (_acqCompleteProcessingThread != null &&
        CogThreadCommand.Commands.Stop != _acqCompleteProcessingCommand.Command)
      {
        _acqCompleteProcessingCommand.Command = CogThreadCommand.Commands.Stop;
        _acqCompleteProcessingSemaphore.Release();
      }

      if (_movePartProcessingThread != null &&
        CogThreadCommand.Commands.Stop != _movePartProcessingCommand.Command)
      {
        _movePartProcessingCommand.Command = CogThreadCommand.Commands.Stop;
        _movePartProcessingSemaphore.Release();
      }
    }

    /// <summary>
    /// Disables one line on whatever device the manager lists under the name and index. A CogIOMCB
    /// line is only touched when enabled, and devices of other types are ignored.
    /// </summary>
    void DisableLine(string deviceName, int deviceIndex, int line, bool input)
    {
      CogIODiscreteDevice device =
        _job.Manager.IODeviceList.GetDiscreteDevice(deviceName, deviceIndex);

      if (device is CogIOMCB)
      {
        if ((device as CogIOMCB).GetLineEnabled(line))
          (device as CogIOMCB).SetLineEnabled(line, false);
      }
      else
      {
        CogIOFrameGrabber fg = device as CogIOFrameGrabber;
        if (fg == null)
          return;

        if (fg is CogIO8600)
          fg.EnableLine(line, false, input);
        else
          fg.EnableLine(line, false);
      }
    }
    void DisableCogIOOutputLine(CogIOOutputLineInfo info)
    {
      if (info == null)
        return;

      DisableLine(info.DeviceName, info.DeviceIndex, info.OutputLine, false);
    }

    /// <summary>
    /// Compares device name, index and input line. Only srcInfo may be null, so callers pass a
    /// non-null targetInfo.
    /// </summary>
    bool CogIOInputLineMatch(
      CogIOInputLineInfo srcInfo, 
      CogIOInputLineInfo targetInfo)
    {
      if (srcInfo == null)
        return false;

      return ((srcInfo.DeviceName == targetInfo.DeviceName) &&
        (srcInfo.DeviceIndex == targetInfo.DeviceIndex) &&
        (srcInfo.InputLine == targetInfo.InputLine));
    }

    /// <summary>
    /// True when another job's run inputs, or the manager's EStop, OnLine, RunContinuously or
    /// RunOnce inputs, use the same line; this keeps DisableCogIOInputLine from turning it off.
    /// </summary>
    private bool InputLineStillUsed(CogIOInputLineInfo info)
    {
      // First check other CogJobs to see if any other share the same input line.
      for (int i = 0; i < _job.Manager.JobCount; i++)
      {
        CogJob job = _job.Manager.Job(i);

        if (job != _job) 
        {
          // Is there any Cog job? How about sharing the same output line?
          if (job.IOInfoList != null && job.IOInfoList.DiscreteInfoList != null)
          {
            if (CogIOInputLineMatch(job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, info))
              return true;

            if (CogIOInputLineMatch(job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, info))
              return true;
          }
        }
      }

      // Now Manager's input lines
      if (CogIOInputLineMatch(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, info))
        return true;

      if (CogIOInputLineMatch(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, info))
        return true;

      if (CogIOInputLineMatch(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, info))
        return true;

      if (CogIOInputLineMatch(_job.Manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, info))
        return true;   

      return false;
    }

    void DisableCogIOInputLine(CogIOInputLineInfo info)
    {
      if (info == null)
        return;

      // Get exclusive ownership of this line. Don't touch it if it's use by anyone else.
      if (!InputLineStillUsed(info))
        DisableLine(info.DeviceName, info.DeviceIndex, info.InputLine, true);
    }

    /// <summary>
    /// Turns off this job's lines but leaves alone any line still used elsewhere. Special outputs
    /// and element lines are skipped when IsThisOutputLineShared finds another use, and run inputs
    /// when InputLineStillUsed does. It returns at once when there is no job or manager.
    /// </summary>
    internal void DisableAllLines()
    {
      // we may get here twice, avoid throwing an exception evaluating a null
      if (_job == null || !_job.HasManager)
        return;

      // -----------------
      // Toolblock I/O, non-shared lines

      // Pulsed Output Info
      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo)
        DisableNonToolPropertySharedLine(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo);

      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo)
        DisableNonToolPropertySharedLine(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo);

      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo)
        DisableNonToolPropertySharedLine(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo);

      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo)
        DisableNonToolPropertySharedLine(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo);

      if (null != _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo)
        DisableNonToolPropertySharedLine(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo);

      // Disable only the lines that are NOT shared with anyone else.
      foreach (CogIODiscreteInfo info in _job.IOInfoList.DiscreteInfoList)
      {
        CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
        foreach (CogIODiscreteElement de in info.DiscreteElementList)
        {
          // Keep it open, if it is used by others
          if (IsThisOutputLineShared(info.DeviceName, info.DeviceIndex, de.Line))
            continue;

          // CogIOMCB lines are disabled directly; other devices go through EnableFGLine as frame
          // grabbers.
          if (device is CogIOMCB)
            (device as CogIOMCB).SetLineEnabled(de.Line, false);
          else
            EnableFGLine(device as CogIOFrameGrabber, de.Line, false, false);
        }
      }

      // Get exclusive ownership of this line. Don't touch it if it's use by anyone else.
      DisableCogIOInputLine(_job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously);
      DisableCogIOInputLine(_job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce);
    }

    private void EnableFGLine(CogIOFrameGrabber fg, int line, bool enable, bool input)
    {
      if (fg is CogIO8600)
      {
        if (fg.IOConfig == CogIOFrameGrabberConfigType.Smart_IO && line < 2)
          return;
        fg.EnableLine(line, enable, input);
      }
      else
        fg.EnableLine(line, enable);
    }

    /// <summary>
    /// Disables a special output line unless another job or the manager still uses it; devices that
    /// are neither CogIOMCB nor frame grabbers are left alone.
    /// </summary>
    private void DisableNonToolPropertySharedLine(CogIOOutputLineInfo info)
    {
      CogIODiscreteDevice device = _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);

      // Keep it open, if it is used by others
      if (IsThisOutputLineShared(info.DeviceName, info.DeviceIndex, info.OutputLine))
        return;

      if (device is CogIOMCB)
      {
        (device as CogIOMCB).SetLineEnabled(info.OutputLine, false);
      }
      else if (device is CogIOFrameGrabber)
      {
        EnableFGLine(device as CogIOFrameGrabber, info. OutputLine, false, false);
      }
    }

    /// <summary>
    /// Handler for the job's acquisition FIFO Complete event. Each event adds one owed pulse under
    /// the lock and wakes AcqCompleteSignals, which takes one count per wake.
    /// </summary>
    private void AcqFifo_Complete(object sender, CogCompleteEventArgs e)
    {
      lock (_acqCompleteCountLock)
      {
        _acqCompleteCount++;
      }
      _acqCompleteProcessingSemaphore.Release();
    }

    /// <summary>
    /// Move-part counterpart of AcqFifo_Complete, feeding MovePartSignals.
    /// </summary>
    private void AcqFifo_MovePart(object sender, CogMovePartEventArgs e)
    {
      lock (_movePartCountLock)
      {
        _movePartCount++;
      }
      _movePartProcessingSemaphore.Release();
    }

    /// <summary>
    /// Only a true state sets the event; the AutoResetEvent lets one waiter through and then resets
    /// itself.
    /// </summary>
    private void HandleClearToSend(bool state)
    {
      // Only interested in non-zero events.
      if (!state)
      {
        return;
      }

      // Signal that the device manager can go.
      _clearToSendSignal.Set();
    }

    /// <summary>
    /// Checks an input line without changing it. A frame grabber line must already have
    /// SimpleDigitalInput or ComplexDigitalInput status. Any other device is treated as a CogIOMCB
    /// whose port must be an input and whose line must be enabled.
    /// </summary>
    internal bool IsThisInputLineValid(CogIOInputLineInfo info, CogIODiscreteDevice device)
    {
      // Try to set the line and continue on of there is a valid board.
      CogIOFrameGrabber fg = device as CogIOFrameGrabber;
      if (fg != null)
      {
        CogIOLineStatus status = GetFGLineStatus(fg, info.InputLine, true);
        if ((status == CogIOLineStatus.SimpleDigitalInput) || (status == CogIOLineStatus.ComplexDigitalInput))
          return true;
      }
      else
      {
        CogIOMCB mcb = device as CogIOMCB;
        if ((mcb.GetPortDirection(mcb.GetPortFromLine(info.InputLine)) == CogIOMCBPortDirectionConstants.Input) &&
          mcb.GetLineEnabled(info.InputLine))
          return true;
      }
      return false;
    }

    /// <summary>
    /// False for an unconfigured line or a job without a manager; otherwise the Enabled flag of the
    /// line's device. Subscription, unsubscription and the Run commands all decide through it.
    /// </summary>
    private bool IsDeviceEnabled(CogIOOutputLineInfo info)
    {
      if (info == null || !_job.HasManager)
      {
        return false;
      }

      CogIODiscreteDevice device =
        _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
      
      return device.Enabled;
    }

    /// <summary>
    /// Adds or removes the pulsed job-running line as a heartbeat item of the manager, but only
    /// when that line's device is enabled. SubscribeAllEvents adds it and _job_Stopped removes it.
    /// </summary>
    private void AddCTSAndOtherDelegates(bool add)
    {
      // Is heart beat enabled?
      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo))
      {
        CogIOOutputLineInfo info = _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo;
        CogIODiscreteDevice device =
          _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);

        if (add)
          _job.Manager.HeartbeatProcess.AddHeartbeatItem(device, info.OutputLine);
        else
          _job.Manager.HeartbeatProcess.RemoveHeartbeatItem(device, info.OutputLine);
      }
    }

    // The discrete device manager needs access to a few pieces of VisionTool()
    // specifics in addition to the IOQueue, and more potentially. The event mechanism is used
    // to keep things more loosely coupled.
    private void SubscribeAllEvents()
    {
      // job_Running is always hooked. The other handlers depend on which lines are enabled, and
      // the data they write is rebuilt on every Run.
      _job.Running +=
        new CogJob.CogJobRunningEventHandler(job_Running);

      // Never have job_level_running and heartbeat on the same line.
      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo) &&
        !IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo))
      {
        // With the level-line branch below, _job_Stopped is hooked at most once per call. With
        // only the pulsed line enabled it is hooked here; with the level line enabled it is hooked
        // below; with neither it is not hooked. So whenever a heartbeat item is added, a Stopped
        // handler exists to remove it.
        _job.Stopped += new CogJob.CogJobStoppedEventHandler(_job_Stopped);
      }

      // Check to see if the job level or heartbeat is up.
      _jobLevelRunningAssertData = null;
      // Both are reset on each run, so a disabled level line leaves job_Running and _job_Stopped
      // with nothing to write.
      _jobLevelRunningDeAssertData = null;
      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo))
      {
        // Two single-item writes are prepared for the same line: true to assert it when the job
        // runs, false to clear it when the job stops.
        _jobLevelRunningAssertData = new CogIODiscreteData(
          _job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceIndex));
        _jobLevelRunningAssertData.DataList.Add(
          new CogIODiscreteDataItem(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.OutputLine, true));

        _jobLevelRunningDeAssertData = new CogIODiscreteData(
          _job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceIndex));
        _jobLevelRunningDeAssertData.DataList.Add(
          new CogIODiscreteDataItem(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.OutputLine, false));

        _job.Stopped += new CogJob.CogJobStoppedEventHandler(_job_Stopped);
      }

      // Check ACQFifo dependencies
      if (_job.AcqFifo != null)
      {
        // Precompute acqCompleteData.
        _acqCompleteData = null;
        if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo))
        {
          // The semaphore and count are reset before the Complete handler is attached, so signals
          // and counts left from an earlier run produce no pulses.
          _acqCompleteProcessingSemaphore.Reset();
          _acqCompleteCount = 0;
          _acqCompleteData =
            new CogIOPulseData(_job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo.DeviceIndex), _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo.OutputLine);

          _job.AcqFifo.Complete += new CogCompleteEventHandler(AcqFifo_Complete);
        }

        // Precompute movePartData.
        _movePartData = null;
        if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo))
        {
          _movePartProcessingSemaphore.Reset();
          _movePartCount = 0;
          _movePartData =
            new CogIOPulseData(_job.Manager.IODeviceList.GetDiscreteDevice(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo.DeviceName, _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo.DeviceIndex), _job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo.OutputLine);

          _job.AcqFifo.MovePart += new CogMovePartEventHandler(AcqFifo_MovePart);
        }
      }

      AddCTSAndOtherDelegates(true);
    }

    /// <summary>
    /// Removes the Running, Complete and MovePart handlers; a new delegate instance removes the old
    /// one because C# delegates compare by target and method. Complete and MovePart are removed
    /// only under the same enabled tests used to add them, and _job_Stopped removes itself.
    /// </summary>
    private void UnsubscribeAllEvents()
    {
      if (_job == null)
          return;

      _job.Running -=
            new CogJob.CogJobRunningEventHandler(job_Running);

      if (_job.AcqFifo != null)
      {
        if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo))
        {
          _job.AcqFifo.Complete -= new CogCompleteEventHandler(AcqFifo_Complete);
        }

        if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo))
        {
          _job.AcqFifo.MovePart -= new CogMovePartEventHandler(AcqFifo_MovePart);
        }
      }
    }

    /// <summary>
    /// Marks each worker whose output is configured as Running, which IsRunning reports, then
    /// asserts the level job-running line when I/O is enabled.
    /// </summary>
    private void job_Running(object sender, CogJobActionEventArgs e)
    {
      if (_job.IOInfoList.DiscreteInfoList.Count > 0)
      {
        _threadState.IOProcessingThreadState = CogIOThreadsState.States.Running;
      }

      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo))
      {
        _threadState.AcqCompleteThreadState = CogIOThreadsState.States.Running;
      }

      if (IsDeviceEnabled(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo))
      {
        _threadState.MovePartThreadState = CogIOThreadsState.States.Running;
      }

      // Data set up.        
      if (_jobLevelRunningAssertData != null)
      {
        // Assert the job running line.
        if (_job.Manager.IOEnable)
          _jobLevelRunningAssertData.Device.Write(_jobLevelRunningAssertData);
      }
    }

    /// <summary>
    /// Unhooks itself first, so it handles one stop per SubscribeAllEvents call. It then removes
    /// the heartbeat item and clears the level job-running line when I/O is enabled.
    /// </summary>
    void _job_Stopped(object sender, CogJobActionEventArgs e)
    {
      _job.Stopped -= new CogJob.CogJobStoppedEventHandler(_job_Stopped);

      // Clean up for this level..
      AddCTSAndOtherDelegates(false);
      if (_jobLevelRunningDeAssertData != null)
      {
        // DeAssert line if stop button is pressed.
        if (_job.Manager.IOEnable)
          _jobLevelRunningDeAssertData.Device.Write(_jobLevelRunningDeAssertData);
      }
    }

    /// <summary>
    /// Turns one result record into line states and queues them for OutputDiscreteSignals. Each
    /// enabled device's element lines take their value from the sub-record named by the element's
    /// property; missing or null sub-records leave that line out. Nothing is queued when I/O is
    /// off, no discrete entry exists, no data-ready line is set up, or no line got a value.
    /// </summary>
    public void Write(ICogRecord record)
    {
      ICogRecord subRecord;
      bool overflow = false;
      CogIODiscreteInfoList infoList = _job.IOInfoList.DiscreteInfoList;

      if (infoList.Count == 0 || _job.Manager.IOEnable == false)
      {
        return;
      }

      // Add data is data ready data is set up.
      if (_dataReadyData == null)
        return;

      CogIODiscreteDataList dataList = new CogIODiscreteDataList();
      foreach (CogIODiscreteInfo info in _job.IOInfoList.DiscreteInfoList)
      {
        CogIODiscreteData data =
          new CogIODiscreteData(
          _job.Manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex));

        if (data.Device.Enabled)
        {
          foreach (CogIODiscreteElement de in info.DiscreteElementList)
          {
            try
            {
              subRecord = record.SubRecords[de.Property];
              if (subRecord.Content == null)
              {
                continue;
              }
            }
            catch
            {
              continue;
            }

            // Set IO point states
            if (subRecord.Content.GetType() == typeof(bool))
            {
              // A bool is written as it is. Accept gives true, Warning gives true unless
              // TreatWarningAsReject is set, and any other result gives false. For example, a
              // Warning on an element with TreatWarningAsReject false sets its line high.
              data.DataList.Add(new CogIODiscreteDataItem(de.Line, (bool)subRecord.Content));
            }
            else if (CogToolResultConstants.Accept == (CogToolResultConstants)subRecord.Content)
            {
              data.DataList.Add(new CogIODiscreteDataItem(de.Line, true));
            }
            else if (CogToolResultConstants.Warning == (CogToolResultConstants)subRecord.Content)
            {
              data.DataList.Add(new CogIODiscreteDataItem(de.Line, !de.TreatWarningAsReject));
            }
            else
            {
              data.DataList.Add(new CogIODiscreteDataItem(de.Line, false));
            }
          }
          // Devices with no resolved line are left out of the batch.
          if (data.DataList.Count > 0)
          {
            dataList.DataList.Add(data);
          }
        }
      }

      if (dataList.DataList.Count == 0)
      {
        return;
      }

      // Write to the queue.
      lock (_discreteQueueLock)
      {
        // The batch is enqueued even when the queue then reports overflow; the error is raised
        // after the lock is released.
        _discreteQueue.Enqueue(dataList);

        if (_discreteQueue.IsOverflowing)
        {
          overflow = true;
        }
      }

      if (overflow)
      {
        FireIOError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerDiscreteQueueOverflow"),
          CogIOErrorConstants.IODiscreteQueueOverflowError);
      }

      // Signal the worker thread.
      _discreteIOProcessingSemaphore.Release();
    }

    /// <summary>
    /// Worker loop for result outputs; each wake handles one command. On Stop, when the queue is
    /// empty (or emptied because the manager clears the discrete queue on stop), it marks itself
    /// Stopped, drops surplus signals and calls MaybeFireJobStopped. On Terminate it leaves the
    /// loop; otherwise it dequeues and sends one batch. Errors go through FireIOError and the loop
    /// continues.
    /// </summary>
    [MTAThread]
    void OutputDiscreteSignals()
    {
      while (true)
      {
        try
        {
          _discreteIOProcessingSemaphore.Acquire();  // Wait to be told to do something

          // A Stop with queued work falls through and sends the next batch, unless the manager is
          // set to clear the discrete queue on stop.
          if (CogThreadCommand.Commands.Stop == _discreteIOProcessingCommand.Command)
          {
            bool empty = false;
            lock (_discreteQueueLock)
            {
              empty = (0 == _discreteQueue.Count);
            }

            // Empty queue, but don't rush out if some Acq and move part stuff is pending.
            if (!empty && CogIOClearQueueOnStop.Discrete == _job.Manager.IOClearQueueOnStop)
            {
              lock (_discreteQueueLock)
              {
                _discreteQueue.Clear();
              }
              empty = true;
            }

            if (empty)
            {
              _threadState.IOProcessingThreadState =
                CogIODiscreteDeviceManager.CogIOThreadsState.States.Stopped;

              // Leftover releases are dropped, so the next wake carries a fresh command.
              if (0 < _discreteIOProcessingSemaphore.Count)
              {
                _discreteIOProcessingSemaphore.Reset();
              }

              // Each worker calls MaybeFireJobStopped as it stops.
              _job.JobControl.MaybeFireJobStopped();
              continue;
            }

          }

          // Check for per-thread lifetime control from PellaRioTool
          if (CogThreadCommand.Commands.Terminate == _discreteIOProcessingCommand.Command)
          {
            break;
          }

          // (Get and) Process next data.
          CogIODiscreteDataList dataList;
          lock (_discreteQueueLock)
          {
            // An empty queue raises CogQueueEmptyException, which the catch below handles.
            dataList = (CogIODiscreteDataList)_discreteQueue.Dequeue();
          }
         
          // With I/O disabled, the batch is still removed from the queue but nothing is written.
          if (_job.Manager.IOEnable)
          {
            foreach (CogIODiscreteData data in dataList.DataList)
            {
              data.Device.Write(data);
            }

            // Return the data ready line to the ON position
            ((CogIODiscreteDevice)_dataReadyData.Device).SetValue(_dataReadyData.Line, true);
            // Sequence per batch: lines written, data-ready high for the pulse width, data-ready
            // low, lines driven low, then one more pulse width before the next batch. With a width
            // of 10, one batch takes at least 20 ms.
            Thread.Sleep(_dataReadyPulseWidth);
            ((CogIODiscreteDevice)_dataReadyData.Device).SetValue(_dataReadyData.Line, false);

            // Start going back to zero
            foreach (CogIODiscreteData data in dataList.DataList)
            {
              foreach (CogIODiscreteDataItem item in data.DataList)
              {
                // The dequeued items themselves are set to false and written again, so every line
                // the batch set returns low.
                item.Value = false; // Set Bits back
              }
              data.Device.Write(data);
            }

            // Delay for some more time, before sending next data.
            Thread.Sleep(_dataReadyPulseWidth);
          }
        }
        catch (Cognex.VisionPro.Exceptions.CogQueueEmptyException)
        {
          // A missing batch is reported as an error only while running; after Stop or Terminate it
          // stays silent.
          if (CogThreadCommand.Commands.Run == _discreteIOProcessingCommand.Command)
          {
            FireIOError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerDiscreteQueueEmpty"),
            CogIOErrorConstants.IODiscreteWriteError
            );
          }
        }
        catch (Exception x)
        {
          FireIOError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerSendOutputError") + " " + x.Message,
            CogIOErrorConstants.IODiscreteWriteError
            );
        }
      }

      // Reached only through Terminate.
      _threadState.IOProcessingThreadState =
        CogIODiscreteDeviceManager.CogIOThreadsState.States.Exited;
    }

    /// <summary>
    /// Worker loop for acquisition-complete pulses. It handles Stop and Terminate the same way
    /// OutputDiscreteSignals does, but drains a counter instead of a queue. Each wake takes one
    /// pending count, if there is one, and writes one sync pulse on the configured line when I/O is
    /// enabled.
    /// </summary>
    [MTAThread]
    void AcqCompleteSignals()
    {
      while (true)
      {
        try
        {
          _acqCompleteProcessingSemaphore.Acquire();  // Wait to be told to do something
          if (CogThreadCommand.Commands.Stop == _acqCompleteProcessingCommand.Command)
          {
            bool empty = false;
            lock (_acqCompleteCountLock)
            {
              empty = (0 == _acqCompleteCount);
            }

            // Empty queue, but don't rush out if job manager's discrete IO is pending.
            if (!empty && CogIOClearQueueOnStop.Discrete == _job.Manager.IOClearQueueOnStop)
            {
              lock (_acqCompleteCountLock)
              {
                _acqCompleteCount = 0;
              }
              empty = true;
            }

            if (empty)
            {
              _threadState.AcqCompleteThreadState =
                CogIODiscreteDeviceManager.CogIOThreadsState.States.Stopped;

              if (0 < _acqCompleteProcessingSemaphore.Count)
              {
                _acqCompleteProcessingSemaphore.Reset();
              }

              _job.JobControl.MaybeFireJobStopped();
              continue;
            }

          }

          // Check for per-thread lifetime control from PellaRioTool
          if (CogThreadCommand.Commands.Terminate == _acqCompleteProcessingCommand.Command)
          {
            break;
          }

          // A wake with no pending count, such as a surplus release, does nothing.
          lock (_acqCompleteCountLock)
          {
            if (0 == _acqCompleteCount)
            {
              continue;  // Empty queue.
            }

            _acqCompleteCount--;
          }

          if (_job.Manager.IOEnable)
          {
            ((CogIODiscreteDevice)_acqCompleteData.Device).WriteSyncPulse(_acqCompleteData.Line);
          }
 
        }
        catch (Exception x)
        {
          FireIOError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerAcqCompleteError")
            + " " + x.Message,
            CogIOErrorConstants.IOAcquisitionCompleteError
            );
        }
      }

      // Marked Exited only after Terminate. The thread field is then cleared, so Initialize can
      // create a fresh thread on a later Run.
      _threadState.AcqCompleteThreadState =
        CogIODiscreteDeviceManager.CogIOThreadsState.States.Exited;

      // Destroy here, instead of unsubscribing, as we are being called by iQueue not VisionTool.
      _acqCompleteProcessingThread = null;
    }

    /// <summary>
    /// Move-part counterpart of AcqCompleteSignals, pulsing the move-part line once for each
    /// counted event.
    /// </summary>
    [MTAThread]
    void MovePartSignals()
    {
      while (true)
      {
        try
        {
          _movePartProcessingSemaphore.Acquire();  // Wait to be told to do something
          if (CogThreadCommand.Commands.Stop == _movePartProcessingCommand.Command)
          {
            bool empty = false;
            lock (_movePartCountLock)
            {
              empty = (0 == _movePartCount);
            }

            // Empty queue, but don't rush out if job manager's discrete IO is pending.
            if (!empty && CogIOClearQueueOnStop.Discrete == _job.Manager.IOClearQueueOnStop)
            {
              lock (_movePartCountLock)
              {
                _movePartCount = 0;
              }
              empty = true;
            }
	  
            if (empty)
            {
              _threadState.MovePartThreadState =
                CogIODiscreteDeviceManager.CogIOThreadsState.States.Stopped;

              if (0 < _movePartProcessingSemaphore.Count)
              {
                _movePartProcessingSemaphore.Reset();
              }

              _job.JobControl.MaybeFireJobStopped();
              continue;
            }

          }

          // Check for per-thread lifetime control from PellaRioTool
          if (CogThreadCommand.Commands.Terminate == _movePartProcessingCommand.Command)
          {
            break;
          }

          // Pending move-part events are pulsed one per wake; a wake with a zero count does
          // nothing.
          lock (_movePartCountLock)
          {
            if (0 == _movePartCount)
            {
              continue;  // Empty queue.
            }

            _movePartCount--;
          }

          if (_job.Manager.IOEnable)
          {
            ((CogIODiscreteDevice)_movePartData.Device).WriteSyncPulse(_movePartData.Line);
          }
        }
        catch (Exception x)
        {
          FireIOError(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerMovePartError")
            + " " + x.Message,
            CogIOErrorConstants.IOMovePartError
            );
        }
      }

      // Clearing the thread field afterwards lets Initialize start a new move-part worker on a
      // later Run.
      _threadState.MovePartThreadState =
        CogIODiscreteDeviceManager.CogIOThreadsState.States.Exited;

      // Destroy here, instead of unsubscribing, as we are being called by iQueue not VisionTool.
      _movePartProcessingThread = null;
    }

    /// <summary>
    /// An internal implementation class.
    /// </summary>
    private class CogIOThreadsState : CogIOThreadsStateBase
    {
      /// <summary>
      /// The three worker states, read and written under _statesLock by the workers, job_Running
      /// and IsRunning callers.
      /// </summary>
      CogIOThreadsStateBase.States _ioProcessingState;
      CogIOThreadsStateBase.States _acqCompleteProcessingState;
      CogIOThreadsStateBase.States _movePartProcessingState;
      readonly object _statesLock = new object();

      public CogIOThreadsState()
      {
      }

      /// <summary>
      /// True while any worker is Running; the lock gives one consistent view of all three states.
      /// </summary>
      public override bool IsRunning()
      {

        lock (_statesLock)
        {
          return (CogIOThreadsState.States.Running == _acqCompleteProcessingState ||
            CogIOThreadsState.States.Running == _movePartProcessingState ||
            CogIOThreadsState.States.Running == _ioProcessingState);
        }


      }
      public CogIOThreadsStateBase.States IOProcessingThreadState
      {
        get
        {

          lock (_statesLock)
          {
            return _ioProcessingState;
          }

        }

        set
        {
          lock (_statesLock)
          {
            _ioProcessingState = value;
          }
        }
      }

      public CogIOThreadsStateBase.States AcqCompleteThreadState
      {
        get
        {

          lock (_statesLock)
          {
            return _acqCompleteProcessingState;
          }

        }

        set
        {
          lock (_statesLock)
          {
            _acqCompleteProcessingState = value;
          }
        }
      }

      public CogIOThreadsStateBase.States MovePartThreadState
      {
        get
        {


          lock (_statesLock)
          {
            return _movePartProcessingState;
          }

        }

        set
        {
          lock (_statesLock)
          {
            _movePartProcessingState = value;
          }
        }
      }
    }
  }
}
