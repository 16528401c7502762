using System;
using System.Threading;
using System.Collections;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// The class that controls and stores execution data for running a CogJob.
    /// </summary>
    internal sealed class CogJobManagerControl
    {

        #region Internal Parent / Constructor
        /// <summary>
        /// Internal Constructor
        /// </summary>
        /// <param name="parent"></param>
        internal CogJobManagerControl(CogJobManager parent)
        {
            // The parent must be set before anything else, because the thread names and the
            // structure sizing both read it.
            _parentManager = parent;

            // initialize the balanced data structures.
            AdjustBalancedStructures(32);

            #region Manager thread init
            // Create and initialize the thread control for the manager thread.
            _managerThread = ObriNorProThread.MakeNewThread(new ThreadStart(this.ManagerThread));
            _managerThread.SetApartmentState(ApartmentState.MTA);
            _managerThread.Name = _parentManager.Name + " Manager Thread";

            // Reset the thread stopped notification semaphore and then start the thread.
            _managerStoppedSemaphore.Reset();
            // The manager thread starts out in the stop branch, because _threadsState is created
            // with its running flag set. It releases _managerStoppedSemaphore and then blocks on
            // _managerStopSemaphore until Run is called.
            _managerThread.Start();

            // Wait until the thread signals that it is stopped.
            _managerStoppedSemaphore.Acquire();
            #endregion

            #region Balanced thread init
            _balancedThread = ObriNorProThread.MakeNewThread(new ThreadStart(this.BalancedControlThread));
            _balancedThread.SetApartmentState(ApartmentState.MTA);
            _balancedThread.Name = _parentManager.Name + " Balanced Control Thread";
            // this thread is very important.  We need to make sure its not starved....
            _balancedThread.Priority = ThreadPriority.AboveNormal;
            _balancedThread.Start();
            #endregion

            // setup real-time event logging.
            CogRTEventLogger.SetupEvent("Balanced thread sleep", "Balanced_Sleep", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent("Balanced thread wakeup", "Balanced_Wakeup", CogRTEventTypeConstants.Simple);
        }

        private CogJobManagerControl()
        {
        }
        #endregion

        #region Internal Shutdown

        internal void Shutdown()
        {
            // The command is set before any semaphores are released, so whichever wait the manager
            // thread wakes from, it sees Terminate.
            _managerThreadCommand.Command = CogThreadCommand.Commands.Terminate;

            BalancedThreadTerminate = true;

            // 12/30/2005 - The "multiple" releases thing is a hack to deal with issues with the command structure.
            // we would like to be able to set the command to Terminate and then just release the manager
            // thread, however, it is possible that the manager thread is not waiting on the manager semaphore 
            // and in some cases the manager thread might be waiting on either the all jobs stopped semaphore.
            // We will perform multiple releases to handle this problems.
            _managerStopSemaphore.Release();
            _managerWorkSemaphore.Release();
            _allJobsStoppedSemaphore.Release();
            _balancedWorkSemaphore.Release();
            // The manager thread is joined first, so it stops touching the jobs before the
            // scheduler thread is torn down.
            _managerThread.Join();

            // let the balanced thread exit.
            _balancedThread.Join();
        }
        #endregion

        #region ManagerThread
        [MTAThread]
        internal void ManagerThread()
        {
            bool stopAfterThisIteration = false;

            // Forever
            while (true)
            {
                // Check if a command was sent to us.
                if (_managerThreadCommand.Command == CogThreadCommand.Commands.None ||
                    _managerThreadCommand.Command == CogThreadCommand.Commands.Stop ||
                    _managerThreadCommand.Command == CogThreadCommand.Commands.Terminate ||
                    stopAfterThisIteration)
                {
                    // we no longer have locks on anything so we can clear the needToStop flags.
                    _parentManager.ClearNeedToStopList();

                    // Do we need to tell the jobs to stop ?
                    if (_threadsState.ManagerState != CogThreadsState.States.Waiting)
                    {
                        // Tell each job to stop (if we are not waiting)

                        for (int i = 0; i < _parentManager.JobCount; i++)
                        {
                            CogJob job = _parentManager.Job(i);
                            job.Stop();

                            // wait for the job to be stopped.
                            while (job.State != CogJobStateConstants.Stopped)
                            {
                                Thread.Sleep(50);
                            }
                        }
                    }
                }

                // Did we get a command to stop ?
                if (_managerThreadCommand.Command == CogThreadCommand.Commands.Stop || stopAfterThisIteration)
                {
                    stopAfterThisIteration = false;

                    // The Stopped state change and the OnStopped event fire only if a run actually
                    // happened. Stopping from the idle waiting state just records the state
                    // without notifying anyone.
                    if (_threadsState.ManagerState != CogThreadsState.States.Waiting)
                    {
                        // Show that we have stopped.
                        _threadsState.ManagerState = CogThreadsState.States.Stopped;

                        // The publish has already occurred
                        _parentManager.OnStateChanged(CogJobManagerStateConstants.Stopped);

                        // Stopped event.
                        _parentManager.OnStopped(_runContinuous);
                    }
                    else
                    {
                        // Show that we have stopped.
                        _threadsState.ManagerState = CogThreadsState.States.Stopped;
                    }

                    // Tell the RunSingle method that we are stopped.
                    _managerStoppedSemaphore.Release();

                    // Wait until we are told to run again.
                    _managerStopSemaphore.Acquire();

                    // if the command is none or terminate then we has to ClearNeedToStopList
                    if ((_managerThreadCommand.Command == CogThreadCommand.Commands.None) ||
                        (_managerThreadCommand.Command == CogThreadCommand.Commands.Terminate))
                    {
                        // we no longer have locks on anything so we can clear the needToStop flags.
                        _parentManager.ClearNeedToStopList();
                        continue;  // go to top of loop and check the command
                    }
                }

                if (_managerThreadCommand.Command == CogThreadCommand.Commands.Terminate)
                {
                    // we no longer have locks on anything so we can clear the needToStop flags.
                    _parentManager.ClearNeedToStopList();
                    break;
                }


                // Releasing _managerWaitingSemaphore lets Run go on to job setup. The thread then
                // blocks until Run releases the work semaphore.
                _threadsState.ManagerState = CogThreadsState.States.Waiting;
                _managerWaitingSemaphore.Release();
                _managerWorkSemaphore.Acquire();
                _threadsState.ManagerState = CogThreadsState.States.Running;


                // if the command is none or terminate then we has to ClearNeedToStopList
                if ((_managerThreadCommand.Command == CogThreadCommand.Commands.None) ||
                    (_managerThreadCommand.Command == CogThreadCommand.Commands.Terminate))
                {
                    // we no longer have locks on anything so we can clear the needToStop flags.
                    _parentManager.ClearNeedToStopList();
                }
                else
                {   
                    // Since we are executing at least once we need to use semaphores.
                    // If we are using a single run execution we will stop itself.
                    if (_runContinuous == false)
                    {
                        // Reset so we stop after this iteration
                        stopAfterThisIteration = true;
                    }
                    else
                    {
                        // Restore the semaphore for the next time through.
                        _managerWorkSemaphore.Release();
                    }

                    // Get each job going.
                    for (int i = 0; i < _parentManager.JobCount; i++)
                    {
                        CogJob job = _parentManager.Job(i);

                        // Make sure each job will stop at the next chance.
                        job.RunBusy(false);

                        // start the job running.
                        job.RunGo();
                    }


                    // Wait until all of the non-dependent jobs are finished.
                    _allJobsStoppedSemaphore.Acquire();

                    // if a request to stop came out while we were waiting for the
                    // jobs to finish, we will simply continue to the top of the loop
                    // and allow this thread to be shutdown possibly restarted by the user.
                    // if the command is none or terminate then we has to ClearNeedToStopList
                    if ((_managerThreadCommand.Command == CogThreadCommand.Commands.None) ||
                        (_managerThreadCommand.Command == CogThreadCommand.Commands.Terminate))
                    {
                        // we no longer have locks on anything so we can clear the needToStop flags.
                        _parentManager.ClearNeedToStopList();
                        continue;
                    }

                    // Run the garbage collector for the jobs
                    // this should happen only after all the jobs have finished and the image sources have been stopped
                    _parentManager.RunGarbageCollector();

                    //
                    //	publish the real-time stuff.
                    //
                    CogRecord realTimeData;
                    realTimeData = new CogRecord("RealTimeResult", null, CogRecordUsageConstants.Default, false, null, "RealTimeResult");
                    CogRecord visionToolRunStatusRecord = null;


                    //
                    //	add the result to the real time data
                    //
                    if (_parentManager.VisionToolInternal != null)
                    {
                        // Dependent listeners are notified before and after the tool runs. The
                        // lock is held only for Run itself, not while the listeners run.
                        _parentManager.InternalDependent.OnVisionToolRunning(_runContinuous);
                        _parentManager.VisionToolSyncRootInternal.Lock();
                        try
                        {
                            _parentManager.VisionToolInternal.Run();
                        }
                        finally
                        {
                            _parentManager.VisionToolSyncRootInternal.Unlock();
                        }
                        _parentManager.InternalDependent.OnVisionToolRan(_runContinuous);

                        _parentManager.VisionToolSyncRootInternal.Lock();
                        try
                        {
                            // The status is read under its own lock, separately from Run, so it
                            // reflects the tool's state after the OnVisionToolRan callbacks.
                            VisionToolRunStatus = _parentManager.VisionToolInternal.RunStatus;
                        }
                        finally
                        {
                            _parentManager.VisionToolSyncRootInternal.Unlock();
                        }

                        // Each result increments exactly one total; any other result value is left
                        // uncounted. Errors also notify the dependent listeners.
                        switch (VisionToolRunStatus.Result)
                        {
                            case CogToolResultConstants.Error:
                                _parentManager.TotalVisionToolErrorsInternal++;
                                _parentManager.InternalDependent.OnVisionToolError();
                                break;
                            case CogToolResultConstants.Accept:
                                _parentManager.TotalVisionToolAcceptsInternal++;
                                break;
                            case CogToolResultConstants.Warning:
                                _parentManager.TotalVisionToolWarningsInternal++;
                                break;
                            case CogToolResultConstants.Reject:
                                _parentManager.TotalVisionToolRejectsInternal++;
                                break;
                        }
                        visionToolRunStatusRecord = new CogRecord("VisionToolRunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Default, false, VisionToolRunStatus, "VisionToolRunStatus");
                        realTimeData.SubRecords.Add(visionToolRunStatusRecord);

                        // add the tools result to the Failure Queue, must happen on same thread like processing				
                        if (_parentManager.FailureLogModes != CogFailureLogModeConstants.None)
                        {
                            // must keep track of failed parts also
                            bool failure = false;

                            if ((_parentManager.FailureLogModes & CogFailureLogModeConstants.Error) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Error)
                                failure = true;
                            if ((_parentManager.FailureLogModes & CogFailureLogModeConstants.Reject) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Reject)
                                failure = true;
                            if ((_parentManager.FailureLogModes & CogFailureLogModeConstants.Warning) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Warning)
                                failure = true;
                            if ((_parentManager.FailureLogModes & CogFailureLogModeConstants.Accept) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Accept)
                                failure = true;

                            if (failure)
                            {
                                CogRecord failureRec = new CogRecord("FailureItem", null, CogRecordUsageConstants.Default, false, null, "FailureItem");
                                // + managerName - the name of the manager so we can identify the caller.
                                CogRecord mgrName = new CogRecord("ManagerName", typeof(string), CogRecordUsageConstants.Default, false, _parentManager.Name, "ManagerName");
                                failureRec.SubRecords.Add(mgrName);
                                // The same tag goes into both the failure item and the real-time
                                // record, so the two can be cross-referenced. Separate record
                                // instances are used for each.
                                int itemTag = _parentManager.FailureItemTagGenerator;//this is the unique Id
                                CogRecord fit = new CogRecord("FailureItemTag", typeof(int), CogRecordUsageConstants.Default, false, itemTag, "FailureItemTag");
                                failureRec.SubRecords.Add(fit);

                                CogRecord fitRT = new CogRecord("FailureItemTag", typeof(int), CogRecordUsageConstants.Default, false, itemTag, "FailureItemTag");
                                realTimeData.SubRecords.Add(fitRT);

                                CogRecord stsRec = new CogRecord("VisionToolRunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Default, false, VisionToolRunStatus, "VisionToolRunStatus");
                                failureRec.SubRecords.Add(stsRec);

                                _parentManager.FailureQueueEnqueue(failureRec);
                            }
                        }

                    }

                    // This counts every completed iteration, whether or not a vision tool is set.
                    _parentManager.TotalDependentIterationsInternal++;

                    // Get the vision tool data.
                    ICogRecord vtRec = null;

                    _parentManager.VisionToolSyncRootInternal.Lock();
                    try
                    {
                        _vtLinkInternals.CollectResults(realTimeData, _parentManager.VisionToolInternal, null, out vtRec);
                    }
                    finally
                    {
                        _parentManager.VisionToolSyncRootInternal.Unlock();
                    }

                    // write to the external storage (user queue)
                    if (vtRec != null)
                    {
                        CogRecord managerName = new CogRecord("ManagerName", typeof(string), CogRecordUsageConstants.Default, false, _parentManager.Name, "ManagerName");
                        vtRec.SubRecords.Add(managerName);
                        int resultTag = _parentManager.UserResultTagGenerator;//this is the unique Id
                        CogRecord urt = new CogRecord("UserResultTag", typeof(int), CogRecordUsageConstants.Default, false, resultTag, "UserResultTag");
                        vtRec.SubRecords.Add(urt);

                        CogRecord fitRT = new CogRecord("UserResultTag", typeof(int), CogRecordUsageConstants.Default, false, resultTag, "UserResultTag");
                        realTimeData.SubRecords.Add(fitRT);

                        CogRecord vtStsRec = new CogRecord("VisionToolRunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Default, false, VisionToolRunStatus, "VisionToolRunStatus");
                        vtRec.SubRecords.Add(vtStsRec);

                        _parentManager.UserQueueEnqueue(vtRec);
                    }

                    // enqueue the data
                    _parentManager.RealTimeQueueEnqueue(realTimeData);


                    // The needToStop flags are re-armed for the next iteration.
                    _parentManager.PrepNeedToStopList();
                }   // end of if this is the go or the none command.
            }   // end of outer forever while loop

            // This is reached only by the break on Terminate.
            _threadsState.ManagerState = CogThreadsState.States.Terminated;

        }   // End ManagerThread
        #endregion

        #region AllJobsStopped method
        /// <summary>
        /// This is called by the jobs when they are finished
        /// </summary>
        internal void AllJobsStopped()
        {
            // Each call adds one release. Extra releases here, from Stop or Shutdown, can pre-arm
            // the next wait.
            _allJobsStoppedSemaphore.Release();
        }
        #endregion

        #region BalancedControlThread

        /// <summary>
        /// This is the thread that schedules which jobs are ready to run
        /// and then wakes up the jobs. As the jobs become free this thread marshals
        /// the scheduling of ready jobs.  
        /// </summary>
        [MTAThread]
        internal void BalancedControlThread()
        {
            while (!BalancedThreadTerminate)
            {
                // sleep until the Balanced thing wakes us up.
                CogRTEventLogger.LogEvent("Balanced_Sleep");
                // Each of enqueue, finish and purge releases this once. Wakeups that arrive while
                // the thread is busy may collapse into one, so each wakeup fills every free slot
                // it can.
                _balancedWorkSemaphore.Acquire();
                CogRTEventLogger.LogEvent("Balanced_Wakeup");

                // The flag is checked again after waking, because Shutdown sets it and then
                // releases this semaphore.
                if (BalancedThreadTerminate)
                    break;

                lock (_balancedLock)
                {
                    // cleanup any jobs that are already finished so we can add more to the list.
                    CleanupRunningList();

                    // Free slots equal the processor count minus the jobs still running. Finished
                    // jobs must be cleaned up first, or the count is too low.
                    int emptySlots = RunningListEmptySlotsCount;

                    // continue goes back to waiting on the semaphore. The next finish or purge
                    // release will retry.
                    if (emptySlots == 0)
                    {
                        // no empty slots.. we'll need to wait until this notify is postoed
                        // from another method. if we loop around without testing it will just lock up again.
                        continue;
                    }

                    // the idea here is to limit the number of items that the thread is executing.  
                    // don't execute more jobs than there are processors.

                    for (int i = 0; i < emptySlots; i++)
                    {
                        if (_balancedReadyQueue.Count == 0)
                            break;		// get out of this for loop

                        // walk from the head of the ready queue to find the first ready job
                        // this is not optimal, but makes sure that no job gets backlogged.
                        for (int j = 0, readyLength = _balancedReadyQueue.Count; j < readyLength; j++)
                        {
                            CogJob job = (CogJob)_balancedReadyQueue.Peek(j);

                            if ((job.IsSchedulable == true) && (IsCurrentlyRunning(job) == false))
                            {
                                // found a ready to go job. 

                                // add it to the running list.
                                _balancedRunningList.Add(job);
                                // remove it from the ready Queue.
                                _balancedReadyQueue.Dequeue(j);

                                // HasFinished is cleared before the job is released, so a finish
                                // signalled right away isn't lost when CleanupRunningList runs.
                                job.HasFinished = false;
                                // release the job.
                                job.ReleaseIndependentWorkSemaphore();

                                break;		// out of that for loop
                            }
                        }


                    }
                }
            }
        }

        bool BalancedThreadTerminate
        {
            get
            {
                lock (_balancedTerminateLock)
                {
                    return _balancedTerminate;
                }
            }
            set
            {
                lock (_balancedTerminateLock)
                {
                    _balancedTerminate = value;
                }
            }
        }

        // take all the jobs that have finished out of the running list.
        internal void CleanupRunningList()
        {
            lock (_balancedLock)
            {
                for (int i = _balancedRunningList.Count - 1; i >= 0; i--)
                {
                    // remove it from the running list.
                    CogJob job = (CogJob)_balancedRunningList[i];
                    // Purged jobs (not schedulable) are removed even if they never signalled a
                    // finish.
                    if (job.HasFinished || job.IsSchedulable == false)
                    {
                        _balancedRunningList.Remove(job);
                    }
                }
            }
        }

        internal int RunningListEmptySlotsCount
        {
            get
            {
                lock (_balancedLock)
                {
                    // This can be negative if the processor count shrinks while jobs are running.
                    // The scheduling loop then does nothing.
                    return (_parentManager.ProcessorCountInternal - _balancedRunningList.Count);
                }
            }
        }

        internal bool IsCurrentlyRunning(CogJob job)
        {
            lock (_balancedLock)
            {
                return _balancedRunningList.Contains(job);
            }

        }

        internal void ReleaseBalancedWorkSemaphore(CogJob job)
        {
            lock (_balancedLock)
            {
                // HasFinished is set under the scheduling lock, so the scheduler sees it when it
                // wakes.
                job.HasFinished = true;
                _balancedWorkSemaphore.Release();
            }
        }

        internal void AddJobToBalanacedReadyQueue(CogJob job)
        {
            lock (_balancedLock)
            {
                // flag the job as schedulable so that the balanced control thread 
                // can run it.
                job.IsSchedulable = true;

                // put the job in the queue.
                _balancedReadyQueue.Enqueue(job);

                // wake the balance thread to see if there is any work that
                // it should do.
                _balancedWorkSemaphore.Release();
            }
        }


        internal void BalancedPurgeJob(CogJob job)
        {
            lock (_balancedLock)
            {
                // find any jobs in the running list that match and remove them.
                for (int i = _balancedRunningList.Count - 1; i >= 0; i--)
                {
                    CogJob checkJob = (CogJob)_balancedRunningList[i];
                    if (checkJob == job)
                    {
                        // make sure it won't be scheduled again.
                        job.IsSchedulable = false;
                        job.HasFinished = true;
                        _balancedRunningList.Remove(job);
                    }
                }

                // find any jobs on the ready queue that natch and remove them.
                for (int i = _balancedReadyQueue.Count - 1; i >= 0; i--)
                {
                    CogJob checkJob = (CogJob)_balancedReadyQueue.Peek(i);
                    if (checkJob == job)
                    {
                        // make sure it won't be scheduled again.
                        job.IsSchedulable = false;
                        job.HasFinished = true;
                        _balancedReadyQueue.Dequeue(i);
                    }
                }
            }

            // wake the balance thread to see if there are any new empty slots
            _balancedWorkSemaphore.Release();

        }

        /// <summary>
        /// This discards all queued and running jobs. The running list gets room for one more than
        /// the processor count.
        /// </summary>
        internal void AdjustBalancedStructures(int readyQueueSize)
        {
            // Initialize and resize data structure
            _balancedRunningList.Clear();
            _balancedReadyQueue.Clear();

            _balancedRunningList.Capacity = _parentManager.ProcessorCountInternal + 1;
            _balancedReadyQueue.Capacity = readyQueueSize;

        }
        #endregion

        #region Internal Properties
        internal ICogRunStatus VisionToolRunStatus
        {
            get
            {
                lock (_visionToolRunStatusLock)
                {
                    return _visionToolRunStatus;
                }
            }
            set
            {
                bool changed = false;

                lock (_visionToolRunStatusLock)
                {
                    if (value != _visionToolRunStatus)
                    {
                        _visionToolRunStatus = value;
                        changed = true;
                    }

                    // The changed notification fires while _visionToolRunStatusLock is held. It
                    // compares by reference.
                    if (changed)
                    {
                        _parentManager.OnVisionToolRunStatusChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Get the running state.
        /// </summary>
        /// <returns>running state</returns>
        internal bool IsRunning()
        {
            return _threadsState.IsRunning();
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Start the manager
        /// </summary>
        internal void Run(bool runContinuous)
        {
            // Offline mode ignores Run entirely: no state change is made and no threads are woken.
            if (_parentManager.OperatingMode == CogOperatingModeConstants.Offline)
            {
                return;
            }

            // Set the run continuous mode
            _runContinuous = runContinuous;

            // Reset the running notification and synchronization semaphores.
            _managerWaitingSemaphore.Reset();
            _managerWorkSemaphore.Reset();
            _allJobsStoppedSemaphore.Reset();

            // Wake up the manager thread if it is waiting and tell it to run
            _managerThreadCommand.Command = CogThreadCommand.Commands.Run;
            _managerStopSemaphore.Release();

            // Wait until the thread has finished initialization.
            _managerWaitingSemaphore.Acquire();

            // The publishes have already occurred.
            if (_runContinuous)
            {
                _parentManager.OnStateChanged(CogJobManagerStateConstants.RunningContinuous);
            }
            else
            {
                _parentManager.OnStateChanged(CogJobManagerStateConstants.RunningSingle);
            }



            // 07/05/2005 - Let each extension modify the vision tool if needed.  
            // The link list should only contain tools that are available to be modified.

            _vtLinkInternals.ValidatePrepare(_parentManager.VisionToolLinkArrayInternal);

            // let each job prepare their internals for this run.
            for (int i = 0; i < _parentManager.JobCount; i++)
            {
                CogJob job = _parentManager.Job(i);
                job.RunSetup();
            }

            // reset the needToStop flags
            _parentManager.PrepNeedToStopList();

            // release the workSemaphore
            _managerWorkSemaphore.Release();
        }

        /// <summary>
        /// Make the manager stop running by sending the stop command
        /// </summary>
        internal void Stop()
        {
            _managerThreadCommand.Command = CogThreadCommand.Commands.Stop;

            // 12/30/2005 - In some cases the manager thread will be stuck waiting for the allJobsStopped event even 
            // if a stop is received.   by releasing both the workSemahore and the allJobsStoppedSemaphore we
            // will wake up the manager thread if it should become stuck.
            _managerWorkSemaphore.Release();
            _allJobsStoppedSemaphore.Release();
        }

        #endregion

        #region Internal Member Variables

        // The associated CogJobManager that this control is controlling, which it got from the constructor.
        private CogJobManager _parentManager;

        #region Internal Inter-thread communications and control
        // Communications
        private CogThreadsState _threadsState= new CogThreadsState(true);
        private CogThreadCommand _managerThreadCommand = new CogThreadCommand();

        // Synchronization
        private CogCountingSemaphore _managerWaitingSemaphore = new CogCountingSemaphore(0, 1);
        private CogCountingSemaphore _managerStoppedSemaphore = new CogCountingSemaphore(0, 1);
        private CogCountingSemaphore _managerStopSemaphore = new CogCountingSemaphore(0, 1);
        private CogCountingSemaphore _managerWorkSemaphore = new CogCountingSemaphore(0, 1);
        private CogCountingSemaphore _allJobsStoppedSemaphore = new CogCountingSemaphore(0, 1);

        // Used to wake the balanced control thread
        CogCountingSemaphore _balancedWorkSemaphore = new CogCountingSemaphore(0, 1);
        #endregion

        #region Internal thread and thread state control

        // thread for the manager
        private Thread _managerThread;

        // thread for the balanced control
        private Thread _balancedThread;

        #endregion

        #region  Balanced stuff

        private readonly Object _balancedLock = new Object();
        private CogRandomAccessQueue _balancedReadyQueue = new CogRandomAccessQueue();
        private ArrayList _balancedRunningList = new ArrayList();
        private bool _balancedTerminate;
        private readonly Object _balancedTerminateLock = new Object();

        /// <summary>
        /// This is volatile because Run writes it and the manager thread reads it without a lock.
        /// </summary>
        private volatile bool _runContinuous;

        private ICogRunStatus _visionToolRunStatus;
        private readonly Object _visionToolRunStatusLock = new Object();

        private CogVTLinkInternals _vtLinkInternals = new CogVTLinkInternals();

        #endregion
        #endregion

    }   // End CogJobManagerControl
}
