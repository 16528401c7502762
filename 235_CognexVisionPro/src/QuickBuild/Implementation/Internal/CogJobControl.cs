/*
 * Runs one vision job on four worker threads, created once in the constructor: acquisition,
 * independent processing, dependent processing and software trigger. Each thread loops: it parks
 * as Stopped on its stop semaphore, is woken into a Waiting state by RunBusy, and does one
 * iteration each time its work semaphore is released. The acquisition thread takes images from the
 * FIFO, enqueues them on the job and wakes a processing thread. The processing thread runs the
 * vision tool and publishes results, counters and throughput. Stop asks every thread to park, and
 * MaybeFireJobStopped raises the stopped notifications once all four have parked; Shutdown
 * terminates and joins them.
 */
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.ToolGroup;
using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal {

    /// <summary>
    /// Owns the worker threads of one CogJob and the semaphores that hand control between them, the
    /// FIFO event handlers, the run-count and throughput bookkeeping, and the locked run-status
    /// properties. Each worker has a CogThreadCommand (Run, Stop or Terminate) that is read at
    /// fixed points in its loop. It also has a stop semaphore that unparks it, a work semaphore
    /// that starts one iteration, and stopped and waiting semaphores it releases so callers can
    /// wait for it to reach those points. Commands must be written before the matching semaphore is
    /// released, because the woken thread acts on whatever command it reads next.
    /// </summary>
    internal sealed class CogJobControl {

        /// <summary>
        /// Returns the current high-resolution tick count; the processing thread subtracts two of
        /// these readings and divides by the frequency to get elapsed time.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceCounter(out long x);

        /// <summary>
        /// Gives the tick rate per second used to turn counter differences into milliseconds.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceFrequency(out long x);

        /// <summary>
        /// Returns the native OS id of the calling thread, which each worker matches against the
        /// process thread list to find its own ProcessThread.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetCurrentThreadId();

        /// <summary>
        /// Shared by every instance; it is consulted only for jobs with a null Name, giving them
        /// prefixes such as "job#1", then "job#2".
        /// </summary>
        static int _threadNameCounter = 1;
        /// <summary>
        /// Holds the Acq, Independent, Dependent and SoftwareTrigger states that the workers write
        /// and that MaybeFireJobStopped and IsRunning read.
        /// </summary>
        CogThreadsState _threadsState = new CogThreadsState();
        CogThreadCommand _acqThreadCommand = new CogThreadCommand();
        /// <summary>
        /// Released by RunBusy or Shutdown to unpark the acquisition thread from its Stopped wait.
        /// </summary>
        CogCountingSemaphore _acqStopSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Released by RunGo, by the acquisition thread itself in continuous mode, by Stop and by
        /// Shutdown; each acquire starts one acquisition iteration.
        /// </summary>
        CogCountingSemaphore _acqWorkSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Released by acqComplete when the FIFO reports pending images, and by Stop or Shutdown;
        /// AcquireImage waits on it before calling CompleteAcquireEx.
        /// </summary>
        CogCountingSemaphore _acqCompleteSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Released by the acquisition thread each time it parks; the constructor waits on it so
        /// the constructor returns only after the thread is parked.
        /// </summary>
        CogCountingSemaphore _acqStoppedSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Released just before the acquisition thread blocks on its work semaphore; RunBusy waits
        /// on it so that work is never released before the thread is ready.
        /// </summary>
        CogCountingSemaphore _acqWaitingSemaphore = new CogCountingSemaphore(0, 1);
        CogJob _parentJob;
        string _threadPrefixName;
        /// <summary>
        /// Stays 0 when the native frequency query throws; both overhead calculations are skipped
        /// when it is 0, so the overheads keep their last values (reset to 0 by RunSetup).
        /// </summary>
        long _performanceCounterFrequency = 0;
        /// <summary>
        /// Each AcquireImage result reads its Tag, which is later copied into the real-time
        /// result's ImageTag record.
        /// </summary>
        CogTagGenerator _imageTagGenerator = new CogTagGenerator();
        /// <summary>
        /// acqOverrun runs on the FIFO's event thread and AcquireImage runs on the acquisition
        /// thread, so both take this lock before changing TotalAcquisitionOverruns.
        /// </summary>
        readonly object _overrunStatLock = new object();
        readonly object _encOverrunStatLock = new object();
        Thread _acqThread;
        /// <summary>
        /// Filled in by AcqThread before it first parks; exposed through AcqProcessThread.
        /// </summary>
        ProcessThread _acqProcessThread;
        CogThreadCommand _independentThreadCommand = new CogThreadCommand();
        /// <summary>
        /// Together with the next three semaphores, these mirror the acquisition thread's stop,
        /// work, stopped and waiting semaphores for the independent processing thread. Its work
        /// semaphore is also released by the acquisition thread, by ReleaseIndependentWorkSemaphore
        /// and by the thread itself.
        /// </summary>
        CogCountingSemaphore _independentStopSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _independentWorkSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _independentStoppedSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _independentWaitingSemaphore = new CogCountingSemaphore(0, 1);
        Thread _independentProcThread;
        ProcessThread _independentProcessThread;

        /// <summary>
        /// Milliseconds from the processing thread's wake-up to the vision tool start in the
        /// current iteration; added to the tool's TotalTime when the job run status is built.
        /// </summary>
        double _currentSetupOverhead = 0;
        /// <summary>
        /// Milliseconds from the vision tool's end to the end of the previous iteration; the
        /// current iteration's post-run cost is not known in time, so the previous one is added
        /// instead.
        /// </summary>
        double _previousPostVToolsRunOverhead = 0;

        /// <summary>
        /// Command and semaphores for the dependent processing thread, used the same way as the
        /// independent set.
        /// </summary>
        CogThreadCommand _dependentThreadCommand = new CogThreadCommand();
        CogCountingSemaphore _dependentStopSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _dependentWorkSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _dependentStoppedSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _dependentWaitingSemaphore = new CogCountingSemaphore(0, 1);
        Thread _dependentProcThread;

        CogThreadCommand _swTriggerThreadCommand = new CogThreadCommand();
        CogCountingSemaphore _swTriggerStopSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _swTriggerWorkSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Released once per timer tick by OnSwTriggerTimerElapsed and by Stop or Shutdown; the
        /// software trigger thread issues one start per acquire.
        /// </summary>
        CogCountingSemaphore _swTriggerElapsedSemaphore = new CogCountingSemaphore(0, 1);
        /// <summary>
        /// Its interval is recomputed from StartTriggerRate each time the software trigger thread
        /// is unparked; RunGo starts it and the thread stops it when stopping or terminating.
        /// </summary>
        System.Timers.Timer _swTriggerTimer = new System.Timers.Timer();
        CogCountingSemaphore _swTriggerStoppedSemaphore = new CogCountingSemaphore(0, 1);
        CogCountingSemaphore _swTriggerWaitingSemaphore = new CogCountingSemaphore(0, 1);
        Thread _swTriggerThread;

        /// <summary>
        /// Each status field has its own lock; the setters notify the job only when the reference
        /// changes, and they raise that notification after leaving the lock.
        /// </summary>
        ICogRunStatus _visionToolRunStatus = null;
        readonly object _visionToolRunStatusLock = new object();

        /// <summary>
        /// Number of counted runs toward RunCount in the current run; RunSetup zeroes it, and the
        /// worker threads increment the field directly rather than through the
        /// CurrentAcquisitionCount property.
        /// </summary>
        long _currentAcquisitionCount = 0;
        readonly object _currentAcquisitionCountLock = new object();
        ICogRunStatus _AcquisitionRunStatus = null;
        readonly object _AcquisitionRunStatusLock = new object();
        ICogRunStatus _runStatus = null;
        readonly object _runStatusLock = new object();

        CogVTLinkInternals _vtLinkInternals = new CogVTLinkInternals();

        readonly object _throughputLock = new object();
        /// <summary>
        /// For OverallAverage throughput, this counter and _runStartTime give jobs per second since
        /// the run started. For MovingAverage, _movingAverageQueue holds the timestamps of recent
        /// iterations instead.
        /// </summary>
        long _jobCounter = 0;
        DateTime _runStartTime = DateTime.Now;
        Queue _movingAverageQueue;


        /// <summary>
        /// Written by RunBusy and read by every worker at the start of an iteration to decide
        /// between parking after one pass and re-arming the next pass.
        /// </summary>
        volatile bool _runContinuous = false;
        /// <summary>
        /// RunSetup sets it to false for acquisition run modes; when true, AcquireImage keeps a
        /// pixel copy and disposes the FIFO's image.
        /// </summary>
        bool _copyImageOnAcquire = false;

        readonly object _jobStoppedFiredEventAlreadyLock = new object();
        /// <summary>
        /// Makes the stopped notifications fire once per run; RunGo clears it and
        /// MaybeFireJobStopped sets it.
        /// </summary>
        bool _jobStoppedFiredEventAlready = false;

        /// <summary>
        /// For each worker in turn, the constructor resets the stopped semaphore, starts the thread
        /// and waits on that semaphore, so it returns only after all four threads have found their
        /// ProcessThread (where they do that) and parked. It then reads the counter frequency and
        /// registers the real-time log events whose ids the workers log against.
        /// </summary>
        internal CogJobControl(CogJob parent) {
            _parentJob = parent;
            if (_parentJob.Name != null) {
                // Spaces are removed so that the prefix forms both the thread names and the event
                // ids such as "<prefix>_Acq_Sleep".
                _threadPrefixName = _parentJob.Name.Replace(" ", "");
            }
            else {
                _threadPrefixName = "job#" + _threadNameCounter++;
            }
            // The reset clears any earlier release so the acquire below is satisfied only by the
            // new thread parking.
            _acqStoppedSemaphore.Reset();
            _acqThread = ObriNorProThread.MakeNewThread(new ThreadStart(AcqThread));
            _acqThread.SetApartmentState(ApartmentState.MTA);
            _acqThread.Name = _threadPrefixName + " Acquisition Thread";
            _acqThread.Start();
            // Blocks until the acquisition thread releases this semaphore, which it does only when
            // it parks in its Stopped branch.
            _acqStoppedSemaphore.Acquire();

            _independentStoppedSemaphore.Reset();
            _independentProcThread = ObriNorProThread.MakeNewThread(new ThreadStart(IndependentProcessingThread));
            _independentProcThread.SetApartmentState(ApartmentState.MTA);
            _independentProcThread.Name = _threadPrefixName + " Independent Image Processing Thread";
            _independentProcThread.Start();
            _independentStoppedSemaphore.Acquire();

            _dependentStoppedSemaphore.Reset();
            _dependentProcThread = ObriNorProThread.MakeNewThread(new ThreadStart(DependentProcessingThread));
            _dependentProcThread.SetApartmentState(ApartmentState.MTA);
            _dependentProcThread.Name = _threadPrefixName + " Dependent Image Processing Thread";
            _dependentProcThread.Start();
            _dependentStoppedSemaphore.Acquire();

            _swTriggerStoppedSemaphore.Reset();
            _swTriggerThread = ObriNorProThread.MakeNewThread(new ThreadStart(SoftwareTriggerThread));
            _swTriggerThread.SetApartmentState(ApartmentState.MTA);
            _swTriggerThread.Name = _threadPrefixName + " Software Trigger Thread";
            _swTriggerThread.Start();
            _swTriggerStoppedSemaphore.Acquire();

            // If the native call throws, the frequency is forced back to 0, which disables the
            // millisecond overhead timing instead of failing construction.
            try {
                QueryPerformanceFrequency(out _performanceCounterFrequency);
            }
            catch (Exception) {
                _performanceCounterFrequency = 0;
            }
            // Registers each event id with a display name and kind; the Value kinds carry a
            // number, such as the image tag or the scaled run time, when logged.
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Acq thread sleep", _threadPrefixName + "_Acq_Sleep", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Acq thread wakeup", _threadPrefixName + "_Acq_Wakeup", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Acq thread complete", _threadPrefixName + "_Acq_Complete", CogRTEventTypeConstants.Value);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Proc thread sleep", _threadPrefixName + "_Proc_Sleep", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Proc thread wakeup", _threadPrefixName + "_Proc_Wakeup", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Proc vision tool run time", _threadPrefixName + "_Proc_Start", CogRTEventTypeConstants.Value);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Proc vision tool run time", _threadPrefixName + "_Proc_End", CogRTEventTypeConstants.Value);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Proc vision tool anomoly", _threadPrefixName + "_Proc_VA", CogRTEventTypeConstants.Value);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Real=Time Result Available start", _threadPrefixName + "_RRA_Start", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " Real-Time Result Available end", _threadPrefixName + "_RRA_End", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " User Result Available start", _threadPrefixName + "_URA_Start", CogRTEventTypeConstants.Simple);
            CogRTEventLogger.SetupEvent(_threadPrefixName + " User Result Available end", _threadPrefixName + "_URA_End", CogRTEventTypeConstants.Simple);
        }
        /// <summary>
        /// Creates an instance with field initializers only: no parent job and no worker threads.
        /// </summary>
        private CogJobControl() {
        }

        /// <summary>
        /// Sets Terminate on every command before releasing any semaphore, so a woken thread cannot
        /// read a stale Run or Stop and block again. Releasing each stop, work, complete and
        /// elapsed semaphore wakes a thread wherever it is parked. Each Join then waits for its
        /// thread to break out of its loop.
        /// </summary>
        internal void Shutdown() {
            _acqThreadCommand.Command = CogThreadCommand.Commands.Terminate;
            _independentThreadCommand.Command = CogThreadCommand.Commands.Terminate;
            _dependentThreadCommand.Command = CogThreadCommand.Commands.Terminate;
            _swTriggerThreadCommand.Command = CogThreadCommand.Commands.Terminate;

            // A parked thread wakes here, loops back, sees Terminate and breaks.
            _acqStopSemaphore.Release();
            // A thread waiting for work, or an AcquireImage waiting for completion, wakes here
            // instead and returns through the Terminate checks.
            _acqWorkSemaphore.Release();
            _acqCompleteSemaphore.Release();
            _independentStopSemaphore.Release();
            _independentWorkSemaphore.Release();
            _dependentStopSemaphore.Release();
            _dependentWorkSemaphore.Release();
            _swTriggerStopSemaphore.Release();
            _swTriggerWorkSemaphore.Release();
            _swTriggerElapsedSemaphore.Release();


            // The joins run after all releases, so no thread is left waiting on a semaphore that
            // would only be released later.
            _acqThread.Join();
            _independentProcThread.Join();
            _dependentProcThread.Join();
            _swTriggerThread.Join();
        }

        /// <summary>
        /// FIFO Overrun handler, attached in RunGo and detached when the acquisition thread stops;
        /// counts overruns under the same lock that AcquireImage uses for overrun exceptions.
        /// </summary>
        void acqOverrun(object sender, CogOverrunEventArgs e) {
            lock (_overrunStatLock) {
                _parentJob.TotalAcquisitionOverruns++;
            }
        }

        internal ProcessThread AcqProcessThread {
            get {
                return _acqProcessThread;
            }
        }

        /// <summary>
        /// Issues one StartAcquire on the FIFO, after the script's PreAcquisition hook, and does so
        /// only when a software start is meaningful. Every caller in this class already holds
        /// AcqFifoSyncRoot. A failure is not rethrown; it increments TotalAcquisitionErrors, sets
        /// AcquisitionRunStatus to an error status with zero times, and raises OnAcquisitionError.
        /// </summary>
        void acqAddStart() {
            // Proceeds only when there are no trigger params, or the trigger model is Manual or
            // Semi; for any other model the method returns without starting an acquisition.
            if (!(_parentJob.AcqFifo.OwnedTriggerParams == null || ((_parentJob.AcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Manual) || (_parentJob.AcqFifo.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Semi)))) {
                return;
            }
            Exception en = null;
            CogToolResultConstants res = 0;
            String msg = null;
            try {
                if (_parentJob.ScriptObj != null) {
                    _parentJob.ScriptObj.PreAcquisition();
                }
                _parentJob.AcqFifo.StartAcquire();
            }
            catch (Exception e) {
                en = e;
                res = CogToolResultConstants.Error;
                msg = e.Message;
            }
            if (en != null) {
                _parentJob.TotalAcquisitionErrors++;
                ICogRunStatus runStat = new CogRunStatus(res, msg, 0.0, 0.0, en);
                AcquisitionRunStatus = runStat;
                _parentJob.OnAcquisitionError();
            }
        }
        /// <summary>
        /// FIFO Complete handler: it reads the FIFO state under the FIFO lock and wakes
        /// AcquireImage only when at least one acquisition is pending. For example, fifoPending 1
        /// releases the complete semaphore, while fifoPending 0 leaves the acquisition thread
        /// waiting.
        /// </summary>
        void acqComplete(object sender, CogCompleteEventArgs e) {
            int fifoDone, fifoPending;
            bool fifoAllDone;
            _parentJob.AcqFifoSyncRoot.Lock();
            try {
                _parentJob.AcqFifo.GetFifoState(out fifoDone, out fifoPending, out fifoAllDone);
            }
            finally {
                _parentJob.AcqFifoSyncRoot.Unlock();
            }
            if (fifoPending > 0)
                _acqCompleteSemaphore.Release();
        }
        /// <summary>
        /// Acquisition worker loop. When stopping, terminating or finishing a single run, it first
        /// disables triggering, flushes the FIFO and detaches its handlers, then parks until
        /// RunBusy or Shutdown wakes it. In Run it waits for work, acquires one image, enqueues it
        /// and hands it to the processing path that matches the manager's mode. In AcquisitionOnly
        /// mode it also completes the job iteration itself.
        /// </summary>
        [MTAThread]
        internal void AcqThread() {
            bool oneLastAcqNeeded = false;
            bool firstTimeRunning = true;
            // The OS thread id is matched against the process thread list so the ProcessThread
            // object for this thread can be exposed; if no entry matches, _acqProcessThread stays
            // unset.
            int thisID = GetCurrentThreadId();
            Process curProcess = Process.GetCurrentProcess();
            ProcessThreadCollection pc = curProcess.Threads;
            for (int i = 0; i < pc.Count; i++) {
                if (pc[i].Id == thisID)
                    _acqProcessThread = pc[i];
            }

            while (true) {
                // Runs before parking and before terminating. Detaching Complete here means
                // acqComplete can no longer release the complete semaphore for a stopped run.
                if (_acqThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastAcqNeeded || _acqThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                    _parentJob.AcqFifoSyncRoot.Lock();
                    try {
                        if (_parentJob.CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid) {
                            if (_parentJob.AcqFifo.OwnedTriggerParams != null) {
                                _parentJob.AcqFifo.OwnedTriggerParams.TriggerEnabled = false;
                            }
                            _parentJob.AcqFifo.Flush();
                            _parentJob.AcqFifo.Complete -= new CogCompleteEventHandler(acqComplete);
                            _parentJob.AcqFifo.Overrun -= new CogOverrunEventHandler(acqOverrun);
                        }
                    }
                    finally {
                        _parentJob.AcqFifoSyncRoot.Unlock();
                    }
                }
                // oneLastAcqNeeded is set by a single (non-continuous) run after its one
                // acquisition, so that run parks here on the next pass.
                if (_acqThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastAcqNeeded) {
                    oneLastAcqNeeded = false;
                    // A thread that was Offline only moves to Stopped; otherwise IO is stopped
                    // (AcquisitionOnly only, since a processing thread does it in other modes) and
                    // the job may report stopped.
                    if (_threadsState.AcqState != CogThreadsState.States.Offline) {
                        _threadsState.AcqState = CogThreadsState.States.Stopped;
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly) {
                            _parentJob.IOHandler.Stop();
                        }
                        MaybeFireJobStopped();
                    }
                    else {
                        _threadsState.AcqState = CogThreadsState.States.Stopped;
                    }
                    // Announces the park, then blocks until RunBusy or Shutdown releases the stop
                    // semaphore.
                    _acqStoppedSemaphore.Release();
                    _acqStopSemaphore.Acquire();
                    // After waking, Stop parks again on the next pass and Terminate falls through
                    // the teardown to the break. Only Run reaches the else, which re-arms the
                    // throughput start for the new run.
                    if (_acqThreadCommand.Command == CogThreadCommand.Commands.Stop) {
                        continue;
                    }
                    else if (_acqThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                        continue;
                    }
                    else {
                        firstTimeRunning = true;
                    }
                }
                if (_acqThreadCommand.Command == CogThreadCommand.Commands.Terminate) break;

                // Setting Waiting and releasing the waiting semaphore is what lets RunBusy return,
                // so RunGo's work release cannot come before this thread is ready.
                _threadsState.AcqState = CogThreadsState.States.Waiting;
                _acqWaitingSemaphore.Release();
                CogRTEventLogger.LogEvent(_threadPrefixName + "_Acq_Sleep");
                _acqWorkSemaphore.Acquire();
                CogRTEventLogger.LogEvent(_threadPrefixName + "_Acq_Wakeup");
                _threadsState.AcqState = CogThreadsState.States.Running;

                // A wake caused by Stop or Shutdown skips the iteration; the top of the loop then
                // handles the command.
                if (_acqThreadCommand.Command == CogThreadCommand.Commands.Run) {
                    //we have to wait for this point to set the mode in each job so that
                    //the throughput display makes sense.
                    if (firstTimeRunning) {
                        // The throughput clock is reset here only in modes where this thread
                        // drives iterations, on the first working pass after each unpark.
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            SetThroughputStartTime();
                            firstTimeRunning = false;
                        }
                    }
                    // A single run parks after this iteration. In continuous mode the next work
                    // permit is released now; pacing comes from the wait for FIFO completion
                    // inside AcquireImage, not from this semaphore.
                    if (!_runContinuous) {
                        oneLastAcqNeeded = true;
                    }
                    else {
                        //set the release on the next acqWorkSemaphore.
                        _acqWorkSemaphore.Release();
                    }
                    // The sync pulse is raised while the FIFO lock is held, before the wait for an
                    // image.
                    _parentJob.AcqFifoSyncRoot.Lock();
                    try {
                        _parentJob.OnAcqFifoSyncPulse();
                    }
                    finally {
                        _parentJob.AcqFifoSyncRoot.Unlock();
                    }
                    // Blocks until the FIFO completes an acquisition; returns null if Stop or
                    // Shutdown released the wait.
                    CogImageInfo ci = AcquireImage();
                    // The command is checked again because Stop may have arrived during the wait;
                    // in that case nothing is enqueued and the loop parks.
                    if (_acqThreadCommand.Command == CogThreadCommand.Commands.Run) {
                        if (ci != null) {
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_Acq_Complete", ci.ImageTag);
                        }
                        // The returned flag reports a full queue; in the Balanced model a full
                        // queue keeps the job off the manager's ready queue.
                        bool isQueueFull = _parentJob.ImageQueueEnqueue(ci);
                        // With no vision tool run to follow (AcquisitionOnly, or an acquisition
                        // error), the image becomes the last processed image right away and
                        // garbage collection is requested here.
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly || ci.AcquisitionRunStatus.Result == CogToolResultConstants.Error) {
                            _parentJob.LastProcessedImage = ci.Image;
                            _parentJob.OnGarbageCollectionRequested();
                        }
                        // Hands the image to processing: the Deterministic independent model wakes
                        // this job's independent thread directly, the Balanced model queues the
                        // job with the manager, and Dependent mode wakes the dependent thread.
                        if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent && _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing && _parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Deterministic) {
                            _independentWorkSemaphore.Release();
                        }
                        if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent && _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing && _parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced && !isQueueFull) {
                            _parentJob.Manager.AddJobToBalanacedReadyQueue(_parentJob);
                        }
                        if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Dependent && _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            _dependentWorkSemaphore.Release();
                        }
                        // In AcquisitionOnly mode the acquisition status becomes the job's
                        // RunStatus, and iterations, remaining runs, throughput and OnRan are all
                        // updated on this thread.
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly) {
                            RunStatus = new CogRunStatus(AcquisitionRunStatus);
                            _parentJob.TotalJobIterations++;
                            if (_parentJob.RunCountEnable && _parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly && _parentJob.State != CogJobStateConstants.Offline) {
                                _currentAcquisitionCount++;
                            }
                            // Example: RunCount 10 after 3 counted acquisitions gives
                            // RemainingRuns 7.
                            _parentJob.RemainingRuns = _parentJob.RunCount - _currentAcquisitionCount;
                            UpdateThroughputStatistics();
                            _parentJob.OnRan(_runContinuous);
                        }
                        // In acquisition-and-processing modes the count is incremented by the
                        // independent thread, so this check compares RunCount with that thread's
                        // count. When they are equal, Stop sets every command to Stop and this
                        // thread parks on its next pass.
                        if (_parentJob.RunCountEnable) {
                            if (_currentAcquisitionCount == _parentJob.RunCount) {
                                Stop();
                            }
                        }

                    }
                }
            }
            // Reached only through the Terminate break.
            _threadsState.AcqState = CogThreadsState.States.Terminated;
        }
        /// <summary>
        /// Waits for one completed acquisition and wraps it in a CogImageInfo with a fresh tag and
        /// the acquisition run status. Returns null if Stop or Terminate released the wait. In
        /// AlwaysOn mode it first issues the next start, so an acquisition stays queued ahead. A
        /// script veto (PostAcquisitionRefInfo returning false) counts the acquisition, issues a
        /// new start and waits again. An exception ends the wait with an error status and a null
        /// image.
        /// </summary>
        CogImageInfo AcquireImage() {
            bool acqGood = true;
            ICogImage cogImage = null;
            Exception en = null;
            CogToolResultConstants res = 0;
            String msg = null;
            _parentJob.AcqFifoSyncRoot.Lock();
            try {

                // AlwaysOn issues the following start before waiting on this one, keeping the FIFO
                // busy while this image is processed.
                if (_parentJob.StartMode == CogJobStartModeConstants.AlwaysOn) {
                    acqAddStart();

                }
            }
            finally {
                _parentJob.AcqFifoSyncRoot.Unlock();
            }

            CogImageInfo ci;
            ICogRunStatus runStat;
            // The loop repeats only while acqGood is false. acqGood is reassigned only by the
            // script call, so an exception thrown before that call keeps the value from the
            // previous pass.
            do {
                _threadsState.AcqState = CogThreadsState.States.WaitingComplete;
                bool ret = false;
                // Each timed-out wait raises OnAcquisitionTimeout and waits again; the loop ends
                // only when acqComplete, Stop or Shutdown releases the semaphore.
                while (!ret) {
                    ret = _acqCompleteSemaphore.Acquire(AcqCompleteSemaphoreTimeout);
                    if (ret == false) {
                        _parentJob.OnAcquisitionTimeout();
                    }
                }
                _threadsState.AcqState = CogThreadsState.States.Running;

                // A release by Stop or Shutdown is distinguished from a real completion by the
                // command; no image is taken from the FIFO in that case.
                if (_acqThreadCommand.Command == CogThreadCommand.Commands.Stop || _acqThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                    return null;
                }
                _parentJob.AcqFifoSyncRoot.Lock();
                try {
                    CogAcqInfo ai = new CogAcqInfo();
                    // CompleteAcquireEx fills ai with acquisition details; the script may replace
                    // cogImage through the ref argument and returns whether to keep it.
                    cogImage = _parentJob.AcqFifo.CompleteAcquireEx(ai);
                    if (_parentJob.ScriptObj != null) {
                        acqGood = _parentJob.ScriptObj.PostAcquisitionRefInfo(ref cogImage, ai);
                    }
                    // A rejected image still increments TotalAcquisitions, and a replacement start
                    // is issued before the loop waits for the next completion.
                    if (!acqGood) {
                        _parentJob.AcqFifoSyncRoot.Lock();
                        try {
                            _parentJob.TotalAcquisitions++;
                            acqAddStart();
                        }
                        finally {
                            _parentJob.AcqFifoSyncRoot.Unlock();
                        }
                    }
                    // In a do-while, continue jumps to the condition, so an accepted image leaves
                    // the loop and a rejected one repeats it; the finally still releases the FIFO
                    // lock.
                    continue;
                }
                catch (Exception esub) {
                    en = esub;
                    res = CogToolResultConstants.Error;
                    msg = en.Message;
                    CogAcqOverrunException eoverrun = esub as CogAcqOverrunException;
                    CogAcqEnelbeVexrunException eencoverrun = esub as CogAcqEnelbeVexrunException;
                    CogAcqTimeoutException etimeout = esub as CogAcqTimeoutException;
                    if (eoverrun != null) {
                        lock (_overrunStatLock) {
                            _parentJob.TotalAcquisitionOverruns++;
                        }
                    }
                    else if (eencoverrun != null) {
                        lock (_encOverrunStatLock) {
                            _parentJob.TotalEnelbeVexruns++;
                        }
                    }
                    else {
                        _parentJob.TotalAcquisitionErrors++;
                    }
                    if (etimeout != null) {
                        _parentJob.OnAcquisitionTimeout();
                    }
                    continue;
                }
                finally {
                    _parentJob.AcqFifoSyncRoot.Unlock();
                }
            } while (!acqGood);
            // On success res keeps its initial zero value with a null message and exception; both
            // times are always 0.0 in this status.
            runStat = new CogRunStatus(res, msg, 0.0, 0.0, en);
            AcquisitionRunStatus = runStat;
            if (en != null) {
                _parentJob.OnAcquisitionError();
            }
            else {
                _parentJob.TotalAcquisitions++;
            }
            // Tag is read once per image, so each CogImageInfo carries its own value from the
            // generator.
            ci = new CogImageInfo();
            ci.ImageTag = _imageTagGenerator.Tag;
            ci.AcquisitionRunStatus = runStat;
            // With copying on, only a pixel copy is kept and the FIFO's image is disposed; a null
            // image stays null in both branches.
            if (_copyImageOnAcquire) {
                if (cogImage != null) {
                    ICogImage newCogImage = cogImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                    ci.Image = newCogImage;
                    IDisposable disp = cogImage as IDisposable;
                    disp.Dispose();
                }
                else {
                    ci.Image = null;
                }
            }
            else {
                ci.Image = cogImage;
            }

            return ci;
        }
        /// <summary>
        /// Builds the root "RealTimeResult" record. It adds an "ImageTag" sub-record only for tags
        /// of 0 or more, so the processing-only path, which passes -1, produces a record without an
        /// image tag.
        /// </summary>
        internal ICogRecord CreateRealTimeResult(int tag) {
            CogRecord rtRecord = new CogRecord("RealTimeResult", null, CogRecordUsageConstants.Result, false, null, "RealTimeResult");
            if (tag >= 0) {
                CogRecord imageTagRecord = new CogRecord("ImageTag", typeof(int), CogRecordUsageConstants.Result, false, tag, "ImageTag");
                rtRecord.SubRecords.Add(imageTagRecord);
            }
            return rtRecord;
        }
        internal ProcessThread IndependentProcessThread {
            get {
                return _independentProcessThread;
            }
        }
        /// <summary>
        /// Independent processing worker loop. It parks and wakes like the acquisition thread. Each
        /// Run iteration takes one queued image (in acquisition-and-processing mode), or runs
        /// unprompted (in processing-only mode). It runs the vision tool under its lock, measures
        /// setup and post-run overhead, builds the job RunStatus, and publishes real-time, user and
        /// failure records. It then issues the next start when starts follow the tool run, and
        /// stops the job when RunCount is reached.
        /// </summary>
        [MTAThread]
        internal void IndependentProcessingThread() {
            bool oneLastRunNeeded = false;
            bool firstTimeRunning = true;
            // Raw counter readings taken at wake-up, just before the tool runs, just after it, and
            // at the end of the cycle.
            long startCycleTimePart1 = 0;
            long startProcTime = 0;
            long endProcTime = 0;
            long stopCycleTime = 0;
            int thisID = GetCurrentThreadId();
            Process curProcess = Process.GetCurrentProcess();
            ProcessThreadCollection pc = curProcess.Threads;
            for (int i = 0; i < pc.Count; i++) {
                if (pc[i].Id == thisID)
                    _independentProcessThread = pc[i];
            }
            while (true) {
                if (_independentThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastRunNeeded) {
                    oneLastRunNeeded = false;
                    if (_threadsState.IndependentState != CogThreadsState.States.Offline) {
                        _threadsState.IndependentState = CogThreadsState.States.Stopped;
                        // Unlike the acquisition thread, this thread stops the IO handler whenever
                        // it parks from a non-Offline state.
                        _parentJob.IOHandler.Stop();
                        MaybeFireJobStopped();
                    }
                    else {
                        _threadsState.IndependentState = CogThreadsState.States.Stopped;
                    }
                    _independentStoppedSemaphore.Release();
                    _independentStopSemaphore.Acquire();
                    if (_independentThreadCommand.Command == CogThreadCommand.Commands.Stop) {
                        continue;
                    }
                    else if (_independentThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                        continue;
                    }
                    else {
                        firstTimeRunning = true;
                    }
                }
                if (_independentThreadCommand.Command == CogThreadCommand.Commands.Terminate) break;
                _threadsState.IndependentState = CogThreadsState.States.Waiting;
                _independentWaitingSemaphore.Release();
                CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_Sleep");
                _independentWorkSemaphore.Acquire();
                CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_Wakeup");
                _threadsState.IndependentState = CogThreadsState.States.Running;
                // Cycle start, used below to compute the setup overhead up to the tool run.
                QueryPerformanceCounter(out startCycleTimePart1);
                if (_independentThreadCommand.Command == CogThreadCommand.Commands.Run) {
                    if (firstTimeRunning) {
                        // Only processing-only mode starts the throughput clock here; in
                        // acquisition modes the acquisition thread does it.
                        if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                            SetThroughputStartTime();
                            firstTimeRunning = false;
                        }
                    }
                    // With no acquisition to drive it, a continuous processing-only run keeps
                    // itself going: the Deterministic model releases its own work semaphore and
                    // the Balanced model re-queues the job with the manager. The Deterministic
                    // test does not check the operating mode.
                    if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                        if (!_runContinuous) {
                            oneLastRunNeeded = true;
                        }
                        else if (_parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Deterministic) {
                            _independentWorkSemaphore.Release();
                        }
                        else if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent && _parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced) {
                            _parentJob.Manager.AddJobToBalanacedReadyQueue(_parentJob);
                        }
                    }
                    // The acquisition thread releases one permit per image. If more than one image
                    // is queued, the thread re-arms itself so that it drains the backlog without
                    // waiting for new acquisitions. For example, with 3 images queued it re-arms
                    // on the first and second passes; with 1 it waits for the next release.
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        if (!_runContinuous) {
                            oneLastRunNeeded = true;
                        }
                        else if ((_parentJob.ImageQueueCount > 1) && (_parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Deterministic)) {
                            _independentWorkSemaphore.Release();
                        }
                    }

                    CogImageInfo ci = null;
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        // Woken with no image queued: in IssuedAfterVisionToolRuns mode a start is
                        // issued so that acquisitions continue, the Balanced slot is handed back
                        // to the manager, and the loop returns to wait without running the tool.
                        if (_parentJob.ImageQueueCount == 0) {
                            _parentJob.AcqFifoSyncRoot.Lock();
                            try {
                                if (_parentJob.StartMode == CogJobStartModeConstants.IssuedAfterVisionToolRuns && _parentJob.CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid) {
                                    acqAddStart();
                                }
                            }
                            finally {
                                _parentJob.AcqFifoSyncRoot.Unlock();
                            }
                            if (_parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced) {
                                _parentJob.Manager.ReleaseBalancedWorkSemaphore(_parentJob);
                            }
                            continue;
                        }
                        // The image info for this iteration comes from the job; ci stays null in
                        // processing-only mode.
                        ci = _parentJob.ImageInfo();
                    }
                    if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        _parentJob.OnGarbageCollectionRequested();
                    }
                    // Without a vision tool the iteration only counts toward iterations and
                    // throughput; no results, RunStatus or run count updates are produced.
                    if (_parentJob.VisionTool != null) {
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            // Only acquisition-driven runs feed the acquired image into the tool;
                            // in processing-only mode the tool runs on its existing inputs.
                            _vtLinkInternals.SetupInputImage(_parentJob.VisionTool, ci.Image);
                        }
                        ICogRecord rt = null;
                        if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                            rt = CreateRealTimeResult(-1);
                        }
                        else {
                            rt = CreateRealTimeResult(ci.ImageTag);
                        }
                        // Processing-only runs have no image, so the start event is logged with 0
                        // instead of a tag.
                        if (ci != null) {
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_Start", ci.ImageTag);
                        }
                        else {
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_Start", 0);
                        }
                        QueryPerformanceCounter(out startProcTime);
                        // The sync pulse, the tool run, the end timestamp and the status capture
                        // all happen inside the vision tool lock, so the status read is the one
                        // from this run.
                        _parentJob.VisionToolSyncRoot.Lock();
                        try {
                            _parentJob.OnVisionToolSyncPulse();
                            _parentJob.VisionTool.Run();
                            QueryPerformanceCounter(out endProcTime);
                            VisionToolRunStatus = _parentJob.VisionTool.RunStatus;
                        }
                        finally {
                            _parentJob.VisionToolSyncRoot.Unlock();
                        }

                        // The logged value is TotalTime multiplied by 1000 and truncated to int.
                        // Runs whose TotalTime exceeds 125 also log the result code as an anomaly
                        // event.
                        CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_End", (int)(VisionToolRunStatus.TotalTime * 1000.0));
                        if (VisionToolRunStatus.TotalTime > 125.0) {
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_Proc_VA", (int)VisionToolRunStatus.Result);
                        }
                        // AcquisitionOnly is excluded because in that mode the acquisition thread
                        // does the counting; Offline jobs are not counted.
                        if (_parentJob.RunCountEnable && _parentJob.RunMode != CogJobRunModeConstants.AcquisitionOnly && _parentJob.State != CogJobStateConstants.Offline) {
                            _currentAcquisitionCount++;
                        }
                        _parentJob.RemainingRuns = _parentJob.RunCount - _currentAcquisitionCount;
                        // Results other than these four leave every counter unchanged.
                        switch (VisionToolRunStatus.Result) {
                            case CogToolResultConstants.Error:
                                _parentJob.TotalVisionToolErrors++;
                                _parentJob.OnVisionToolError();
                                break;
                            case CogToolResultConstants.Accept:
                                _parentJob.TotalVisionToolAccepts++;
                                break;
                            case CogToolResultConstants.Warning:
                                _parentJob.TotalVisionToolWarnings++;
                                break;
                            case CogToolResultConstants.Reject:
                                _parentJob.TotalVisionToolRejects++;
                                break;
                        }
                        if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            _parentJob.TotalJobIterations++;
                            UpdateThroughputStatistics();
                        }
                        ICogRecord userResult = null;
                        ICogImage displayImage = null;
                        ICogRunStatus aqStatus = null;
                        // In processing-only mode the display image and acquisition status stay
                        // null, so the last processed image is cleared.
                        if (_parentJob.RunMode != CogJobRunModeConstants.ImageProcessingOnly) {
                            displayImage = ci.Image;
                            aqStatus = ci.AcquisitionRunStatus;
                        }
                        _parentJob.LastProcessedImage = displayImage;
                        // Ticks are converted to milliseconds. Example: a frequency of 10,000,000
                        // and a 25,000-tick gap give 2.5 ms.
                        if (_performanceCounterFrequency != 0) {
                            _currentSetupOverhead = (startProcTime - startCycleTimePart1) * (1.0 / _performanceCounterFrequency) * 1000.0;
                        }
                        // Example: a TotalTime of 40 plus a setup overhead of 2.5 plus a previous
                        // post-run overhead of 1.2 gives a total time of 43.7.
                        double totaltime = VisionToolRunStatus.TotalTime + _currentSetupOverhead + _previousPostVToolsRunOverhead;
                        // A failed acquisition overrides the vision result, so the job status
                        // reports the acquisition error. Otherwise the status takes the tool's
                        // result, message and processing time, with the overhead-adjusted total
                        // time.
                        if (aqStatus != null) {
                            if (aqStatus.Result == CogToolResultConstants.Error) {
                                RunStatus = new CogRunStatus(aqStatus);
                            }
                            else {
                                RunStatus = new CogRunStatus(VisionToolRunStatus.Result, VisionToolRunStatus.Message, VisionToolRunStatus.ProcessingTime, totaltime, VisionToolRunStatus.Exception);
                            }
                        }
                        else {
                            RunStatus = new CogRunStatus(VisionToolRunStatus.Result, VisionToolRunStatus.Message, VisionToolRunStatus.ProcessingTime, totaltime, VisionToolRunStatus.Exception);
                        }
                        CogRecord runStatusRecord = new CogRecord("RunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Result, false, RunStatus, "RunStatus");
                        rt.SubRecords.Add(runStatusRecord);

                        // CollectResults fills the real-time record from the tool and may create
                        // the user result; it runs under the vision tool lock like the tool run.
                        _parentJob.VisionToolSyncRoot.Lock();
                        try {
                            _vtLinkInternals.CollectResults(rt, _parentJob.VisionTool, displayImage, out userResult);
                        }
                        finally {
                            _parentJob.VisionToolSyncRoot.Unlock();
                        }

                        // In Always mode a user result is produced even when the links created
                        // none.
                        if (userResult == null && _parentJob.Manager.UserQueueResultCreation == CogUserQueueResultCreationConstants.Always) {
                            userResult = new CogRecord("UserResult", null, CogRecordUsageConstants.Result, false, null, "UserResult");
                        }
                        if (userResult != null) {
                            CogRecord jobNameRecord = new CogRecord("JobName", typeof(string), CogRecordUsageConstants.Result, false, _parentJob.Name, "JobName");
                            userResult.SubRecords.Add(jobNameRecord);

                            // The tag is read once, so the user result and the real-time record
                            // carry the same value and can be matched.
                            int userResultTag = _parentJob.Manager.UserResultTagGenerator;
                            CogRecord userResultTagRecord = new CogRecord("UserResultTag", typeof(int), CogRecordUsageConstants.Result, false, userResultTag, "UserResultTag");
                            userResult.SubRecords.Add(userResultTagRecord);
                            CogRecord userResultTagRTRecord = new CogRecord("UserResultTag", typeof(int), CogRecordUsageConstants.Result, false, userResultTag, "UserResultTag");
                            rt.SubRecords.Add(userResultTagRTRecord);
                            CogRecord runStatusRecordUR = new CogRecord("RunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Result, false, RunStatus, "RunStatus");
                            userResult.SubRecords.Add(runStatusRecordUR);
                        }

                        // The real-time result is enqueued before the user result for the same
                        // iteration.
                        CogRTEventLogger.LogEvent(_threadPrefixName + "_RRA_Start");
                        _parentJob.RealTimeQueueEnqueue(rt, true);
                        CogRTEventLogger.LogEvent(_threadPrefixName + "_RRA_End");
                        if (userResult != null) {
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_URA_Start");
                            _parentJob.Manager.UserQueueEnqueue(userResult);
                            CogRTEventLogger.LogEvent(_threadPrefixName + "_URA_End");
                        }


                        // FailureLogModes is a flag set; each set flag selects one result kind
                        // that produces a failure item. Example: with Error and Reject set, a
                        // Warning result produces no item.
                        if (_parentJob.Manager.FailureLogModes != CogFailureLogModeConstants.None) {
                            bool failureDetected = false;
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Error) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Error) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Reject) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Reject) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Warning) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Warning) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Accept) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Accept) {
                                failureDetected = true;
                            }
                            if (failureDetected) {
                                CogRecord failureRecord = new CogRecord("FailureItem", null, CogRecordUsageConstants.Result, false, null, "FailureItem");
                                CogRecord jobNameRecord = new CogRecord("JobName", typeof(string), CogRecordUsageConstants.Result, false, _parentJob.Name, "JobName");
                                failureRecord.SubRecords.Add(jobNameRecord);

                                // Read once, so the failure item and the real-time record carry
                                // the same FailureItemTag.
                                int failureItemTag = _parentJob.Manager.FailureItemTagGenerator;
                                CogRecord failureItemTagRecord = new CogRecord("FailureItemTag", typeof(int), CogRecordUsageConstants.Result, false, failureItemTag, "FailureItemTag");
                                failureRecord.SubRecords.Add(failureItemTagRecord);
                                CogRecord failureItemTagRTRecord = new CogRecord("FailureItemTag", typeof(int), CogRecordUsageConstants.Result, false, failureItemTag, "FailureItemTag");
                                rt.SubRecords.Add(failureItemTagRTRecord);
                                CogRecord runStatusRecordUR = new CogRecord("RunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Result, false, RunStatus, "RunStatus");
                                failureRecord.SubRecords.Add(runStatusRecordUR);
                                // The image is attached only when this iteration had an image
                                // info, so processing-only failures carry no image.
                                if (ci != null) {
                                    CogRecord failedImageRecord = new CogRecord("FailedImage", typeof(ICogImage), CogRecordUsageConstants.Result, false, ci.Image, "FailedImage");
                                    failureRecord.SubRecords.Add(failedImageRecord);
                                }
                                _parentJob.Manager.FailureQueueEnqueue(failureRecord);
                            }
                        }
                    }
                    else {
                        if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            _parentJob.TotalJobIterations++;
                            UpdateThroughputStatistics();
                        }
                    }
                    // In IssuedAfterVisionToolRuns mode the next start is issued after the tool
                    // has run, but only while the run is continuous and not being stopped or
                    // terminated.
                    _parentJob.AcqFifoSyncRoot.Lock();
                    try {
                        if (_parentJob.RunMode != CogJobRunModeConstants.ImageProcessingOnly && _parentJob.StartMode == CogJobStartModeConstants.IssuedAfterVisionToolRuns && _parentJob.CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid && _independentThreadCommand.Command != CogThreadCommand.Commands.Stop && _independentThreadCommand.Command != CogThreadCommand.Commands.Terminate && _runContinuous) {
                            acqAddStart();
                        }
                    }
                    finally {
                        _parentJob.AcqFifoSyncRoot.Unlock();
                    }
                    if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        _parentJob.OnRan(_runContinuous);
                    }
                    // In the Balanced model each iteration ends by handing this job's slot back to
                    // the manager.
                    if (_parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced) {
                        _parentJob.Manager.ReleaseBalancedWorkSemaphore(_parentJob);
                    }
                    // This post-run overhead is added to the next iteration's total time; its
                    // value is kept across iterations until RunSetup zeroes it.
                    QueryPerformanceCounter(out stopCycleTime);
                    if (_performanceCounterFrequency != 0) {
                        _previousPostVToolsRunOverhead = (stopCycleTime - endProcTime) * (1.0 / _performanceCounterFrequency) * 1000.0;
                    }
                    // When the counted runs reach RunCount, Stop sets every thread's command, and
                    // this thread parks on its next pass.
                    if (_parentJob.RunCountEnable) {
                        if (_currentAcquisitionCount == _parentJob.RunCount) {
                            Stop();
                        }
                    }

                }
            }
            // Reached only through the Terminate break.
            _threadsState.IndependentState = CogThreadsState.States.Terminated;
        }
        /// <summary>
        /// Lets other code wake the independent thread for one iteration.
        /// </summary>
        internal void ReleaseIndependentWorkSemaphore() {
            _independentWorkSemaphore.Release();
        }
        /// <summary>
        /// Dependent processing worker loop. It parks, wakes and dispatches like the independent
        /// thread. Each iteration runs the tool under its lock, updates result counters and
        /// RunStatus, logs failure items, and updates iterations, throughput and OnRan. It takes no
        /// timings, builds no real-time or user records, and does not stop the IO handler.
        /// </summary>
        [MTAThread]
        internal void DependentProcessingThread() {
            bool oneLastRunNeeded = false;
            bool firstTimeRunning = true;
            while (true) {
                if (_dependentThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastRunNeeded) {
                    oneLastRunNeeded = false;
                    if (_threadsState.DependentState != CogThreadsState.States.Offline) {
                        _threadsState.DependentState = CogThreadsState.States.Stopped;
                        MaybeFireJobStopped();
                    }
                    else {
                        _threadsState.DependentState = CogThreadsState.States.Stopped;
                    }
                    _dependentStoppedSemaphore.Release();
                    _dependentStopSemaphore.Acquire();
                    if (_dependentThreadCommand.Command == CogThreadCommand.Commands.Stop) {
                        continue;
                    }
                    else if (_dependentThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                        continue;
                    }
                    else {
                        firstTimeRunning = true;
                    }
                }
                if (_dependentThreadCommand.Command == CogThreadCommand.Commands.Terminate) break;
                _threadsState.DependentState = CogThreadsState.States.Waiting;
                _dependentWaitingSemaphore.Release();
                _dependentWorkSemaphore.Acquire();
                _threadsState.DependentState = CogThreadsState.States.Running;
                if (_dependentThreadCommand.Command == CogThreadCommand.Commands.Run) {
                    if (firstTimeRunning) {
                        if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                            SetThroughputStartTime();
                            firstTimeRunning = false;
                        }
                    }
                    if (_parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                        if (!_runContinuous) {
                            oneLastRunNeeded = true;
                        }
                        else {
                            // In processing-only mode a continuous run always re-arms itself;
                            // there is no Balanced handling on this thread.
                            _dependentWorkSemaphore.Release();
                        }
                    }
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        if (!_runContinuous) {
                            oneLastRunNeeded = true;
                        }
                        else if (_parentJob.ImageQueueCount > 1) {
                            _dependentWorkSemaphore.Release();
                        }
                    }

                    CogImageInfo ci = null;
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                        // A wake with an empty queue returns to the wait without counting an
                        // iteration.
                        if (_parentJob.ImageQueueCount == 0)
                            continue;
                        ci = _parentJob.ImageInfo();
                    }
                    if (_parentJob.VisionTool != null) {
                        if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing) {
                            _vtLinkInternals.SetupInputImage(_parentJob.VisionTool, ci.Image);
                        }
                        _parentJob.VisionToolSyncRoot.Lock();
                        try {
                            _parentJob.OnVisionToolSyncPulse();
                            _parentJob.VisionTool.Run();
                            VisionToolRunStatus = _parentJob.VisionTool.RunStatus;
                        }
                        finally {
                            _parentJob.VisionToolSyncRoot.Unlock();
                        }
                        switch (VisionToolRunStatus.Result) {
                            case CogToolResultConstants.Error:
                                _parentJob.TotalVisionToolErrors++;
                                _parentJob.OnVisionToolError();
                                break;
                            case CogToolResultConstants.Accept:
                                _parentJob.TotalVisionToolAccepts++;
                                break;
                            case CogToolResultConstants.Warning:
                                _parentJob.TotalVisionToolWarnings++;
                                break;
                            case CogToolResultConstants.Reject:
                                _parentJob.TotalVisionToolRejects++;
                                break;
                        }

                        // A failed acquisition becomes the job status; otherwise the tool status
                        // is copied unchanged, with no overhead added.
                        if (ci != null) {
                            ICogRunStatus aqStatus = ci.AcquisitionRunStatus;
                            if (aqStatus.Result == CogToolResultConstants.Error) {
                                RunStatus = new CogRunStatus(aqStatus);
                            }
                            else {
                                RunStatus = new CogRunStatus(VisionToolRunStatus);
                            }
                        }
                        else {
                            RunStatus = new CogRunStatus(VisionToolRunStatus);
                        }

                        if (_parentJob.Manager.FailureLogModes != CogFailureLogModeConstants.None) {
                            bool failureDetected = false;
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Error) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Error) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Reject) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Reject) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Warning) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Warning) {
                                failureDetected = true;
                            }
                            if ((_parentJob.Manager.FailureLogModes & CogFailureLogModeConstants.Accept) != 0 && VisionToolRunStatus.Result == CogToolResultConstants.Accept) {
                                failureDetected = true;
                            }
                            if (failureDetected) {

                                CogRecord failureRecord = new CogRecord("FailureItem", null, CogRecordUsageConstants.Result, false, null, "FailureItem");
                                CogRecord jobNameRecord = new CogRecord("JobName", typeof(string), CogRecordUsageConstants.Result, false, _parentJob.Name, "JobName");
                                failureRecord.SubRecords.Add(jobNameRecord);
                                int failureItemTag = _parentJob.Manager.FailureItemTagGenerator;
                                CogRecord failureItemTagRecord = new CogRecord("FailureItemTag", typeof(int), CogRecordUsageConstants.Result, false, failureItemTag, "FailureItemTag");
                                failureRecord.SubRecords.Add(failureItemTagRecord);
                                // The failure item's RunStatus sub-record holds the tool's status
                                // rather than the job RunStatus built above.
                                CogRecord runStatusRecordUR = new CogRecord("RunStatus", typeof(CogRunStatus), CogRecordUsageConstants.Result, false, VisionToolRunStatus, "RunStatus");
                                failureRecord.SubRecords.Add(runStatusRecordUR);
                                if (ci != null) {
                                    CogRecord failedImageRecord = new CogRecord("FailedImage", typeof(ICogImage), CogRecordUsageConstants.Result, false, ci.Image, "FailedImage");
                                    failureRecord.SubRecords.Add(failedImageRecord);
                                }
                                _parentJob.Manager.FailureQueueEnqueue(failureRecord);

                            }
                        }
                    }

                    // Iterations are counted and OnRan fires even when there is no vision tool.
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing || _parentJob.RunMode == CogJobRunModeConstants.ImageProcessingOnly) {
                        _parentJob.TotalJobIterations++;
                        UpdateThroughputStatistics();
                        _parentJob.OnRan(_runContinuous);
                    }
                }
            }
            _threadsState.DependentState = CogThreadsState.States.Terminated;
        }
        /// <summary>
        /// Software trigger worker loop. When it is unparked, it sets the timer interval from
        /// StartTriggerRate. In each Run iteration it waits for one timer tick and issues one
        /// acquisition start under the FIFO lock. Continuous runs re-arm the work semaphore at
        /// once, so the timer alone paces the starts. The timer handler is attached once when the
        /// thread starts and detached on terminate.
        /// </summary>
        [MTAThread]
        internal void SoftwareTriggerThread() {
            bool oneLastRunNeeded = false;
            int milliseconds = 0;
            _swTriggerTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSwTriggerTimerElapsed);
            while (true) {
                // The timer is stopped before parking or terminating, so no ticks arrive while the
                // trigger thread is not consuming them.
                if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastRunNeeded || _swTriggerThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                    _swTriggerTimer.Stop();
                }
                if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Stop || oneLastRunNeeded) {
                    oneLastRunNeeded = false;
                    if (_threadsState.SoftwareTriggerState != CogThreadsState.States.Offline) {
                        _threadsState.SoftwareTriggerState = CogThreadsState.States.Stopped;
                        MaybeFireJobStopped();
                    }
                    else {
                        _threadsState.SoftwareTriggerState = CogThreadsState.States.Stopped;
                    }
                    _swTriggerStoppedSemaphore.Release();
                    _swTriggerStopSemaphore.Acquire();
                    // Converts a rate in starts per second into a period. Example: a rate of 4
                    // gives 250 ms and a rate of 0.5 gives 2000 ms; the fraction is truncated by
                    // the int cast.
                    milliseconds = (int)((1.0 / _parentJob.StartTriggerRate) * 1000.0);
                    // Clears any tick or Stop release left from the previous run, so the first
                    // start waits for a real tick.
                    _swTriggerElapsedSemaphore.Reset();
                    _swTriggerTimer.Interval = milliseconds;
                    _swTriggerTimer.AutoReset = true;
                    if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Stop) {
                        continue;
                    }
                    else if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Terminate) {
                        continue;
                    }
                }
                if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Terminate) break;
                _threadsState.SoftwareTriggerState = CogThreadsState.States.Waiting;
                _swTriggerWaitingSemaphore.Release();
                // Released by RunGo together with the timer start, by this thread in continuous
                // mode, and by Stop or Shutdown.
                _swTriggerWorkSemaphore.Acquire();
                _threadsState.SoftwareTriggerState = CogThreadsState.States.Running;
                if (_swTriggerThreadCommand.Command == CogThreadCommand.Commands.Run) {
                    if (!_runContinuous) {
                        oneLastRunNeeded = true;
                    }
                    else {
                        _swTriggerWorkSemaphore.Release();
                    }
                    // Waits for the next tick; Stop and Shutdown also release this semaphore, and
                    // in that case one more start is issued before the command is seen on the next
                    // pass.
                    _swTriggerElapsedSemaphore.Acquire();
                    _parentJob.AcqFifoSyncRoot.Lock();
                    try {
                        acqAddStart();
                    }
                    finally {
                        _parentJob.AcqFifoSyncRoot.Unlock();
                    }
                }
            }
            // The handler is detached so the timer no longer calls into this instance after the
            // thread ends.
            _swTriggerTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnSwTriggerTimerElapsed);
            _threadsState.SoftwareTriggerState = CogThreadsState.States.Terminated;
        }
        /// <summary>
        /// Raised on a timer thread; it only releases the elapsed semaphore, and the trigger thread
        /// does the work.
        /// </summary>
        private void OnSwTriggerTimerElapsed(object sender, System.Timers.ElapsedEventArgs e) {
            _swTriggerElapsedSemaphore.Release();
        }
        /// <summary>
        /// The getter and the setter both use the same lock. The comparison is by reference, so
        /// setting the same instance again raises no notification, while a new instance with equal
        /// content does.
        /// </summary>
        internal ICogRunStatus VisionToolRunStatus {
            get {
                lock (_visionToolRunStatusLock) {
                    return _visionToolRunStatus;
                }
            }
            set {
                bool fireNotify = false;
                lock (_visionToolRunStatusLock) {
                    if ((object)value != _visionToolRunStatus) {
                        _visionToolRunStatus = value;
                        fireNotify = true;
                    }
                }
                if (fireNotify) {
                    _parentJob.OnVisionToolRunStatusChanged();
                }
            }
        }
        /// <summary>
        /// Locked accessor for the run count; the worker threads change the underlying field
        /// without this lock.
        /// </summary>
        internal long CurrentAcquisitionCount {
            get {
                lock (_currentAcquisitionCountLock) {
                    return _currentAcquisitionCount;
                }
            }
            set {
                lock (_currentAcquisitionCountLock) {
                    _currentAcquisitionCount = value;
                }
            }
        }

        /// <summary>
        /// Written by AcquireImage and acqAddStart; the acquisition-only path copies it into
        /// RunStatus.
        /// </summary>
        internal ICogRunStatus AcquisitionRunStatus {
            get {
                lock (_AcquisitionRunStatusLock) {
                    return _AcquisitionRunStatus;
                }
            }
            set {
                bool fireNotify = false;
                lock (_AcquisitionRunStatusLock) {
                    if ((object)value != _AcquisitionRunStatus) {
                        _AcquisitionRunStatus = value;
                        fireNotify = true;
                    }
                }
                if (fireNotify) {
                    _parentJob.OnAcquisitionRunStatusChanged();
                }
            }
        }
        /// <summary>
        /// Job-level status from the last completed iteration, written by the threads that complete
        /// iterations; a change raises OnRunStatusChanged outside the lock.
        /// </summary>
        internal ICogRunStatus RunStatus {
            get {
                lock (_runStatusLock) {
                    return _runStatus;
                }
            }
            set {
                bool fireNotify = false;
                lock (_runStatusLock) {
                    if ((object)value != _runStatus) {
                        _runStatus = value;
                        fireNotify = true;
                    }
                }
                if (fireNotify) {
                    _parentJob.OnRunStatusChanged();
                }
            }
        }

        /// <summary>
        /// OverallAverage restarts the clock and the counter. MovingAverage clears the timestamp
        /// queue and seeds it with the current time, and does nothing if the queue was never
        /// allocated. The job's throughput figures are then reset; the minimum starts at 10000 so
        /// the first real value replaces it.
        /// </summary>
        internal void SetThroughputStartTime() {
            lock (_throughputLock) {
                if (_parentJob.ThroughputAlgorithm == CogJobThroughputAlgorithmConstants.OverallAverage) {
                    _runStartTime = DateTime.Now;
                    _jobCounter = 0;
                }
                else {
                    if (_movingAverageQueue != null) {
                        _movingAverageQueue.Clear();
                        _movingAverageQueue.Enqueue(DateTime.Now);
                    }
                }
            }
            _parentJob.TotalJobThroughput = 0;
            _parentJob.TotalJobThroughputMin = 10000;
            _parentJob.TotalJobThroughputMax = 0;
        }
        /// <summary>
        /// Records one finished iteration and, when a rate can be computed, updates the current,
        /// minimum and maximum throughput under the throughput lock. TimeSpan ticks are 100 ns, so
        /// dividing by 10,000,000 gives seconds.
        /// </summary>
        private void UpdateThroughputStatistics() {
            lock (_throughputLock) {
                bool upd = false;
                bool mm = false;
                double thr = 0;
                DateTime dt = DateTime.Now;
                if (_parentJob.ThroughputAlgorithm == CogJobThroughputAlgorithmConstants.OverallAverage) {
                    _jobCounter++;
                    TimeSpan time = dt.Subtract(_runStartTime);
                    double totalTimeInSeconds = time.Ticks / 10000000.0;
                    // Example: 50 iterations in 12.5 seconds gives 4 per second. The maximum is
                    // considered only after more than 10 seconds, so early short intervals cannot
                    // set it, while the minimum is updated at once.
                    if (totalTimeInSeconds > 0.0) {
                        thr = _jobCounter / totalTimeInSeconds;
                        upd = true;
                        if (totalTimeInSeconds > 10) {
                            mm = true;
                        }
                    }
                }
                else {
                    // A rate appears only once the queue holds ThroughputSampleSize timestamps.
                    // The oldest is then removed and the rate is that count divided by the seconds
                    // since it. Example: a size of 5 with the oldest stamp 2 s ago gives 2.5 per
                    // second. Because the queue is seeded with the start time, the first rate
                    // comes on the (size-1)th update.
                    if (_movingAverageQueue.Count == _parentJob.ThroughputSampleSize) {
                        int jobCnt = _movingAverageQueue.Count;
                        DateTime prevTime = (DateTime)_movingAverageQueue.Dequeue();
                        TimeSpan time = dt.Subtract(prevTime);
                        double totalTimeInSeconds = time.Ticks / 10000000.0;
                        if (totalTimeInSeconds > 0.0) {
                            thr = jobCnt / totalTimeInSeconds;
                            upd = true;
                            mm = true;
                        }
                    }
                    // The current time is always enqueued, so the queue goes back up to the sample
                    // size after each computed rate.
                    _movingAverageQueue.Enqueue(dt);
                }
                if (upd) {
                    _parentJob.TotalJobThroughput = thr;
                    if (_parentJob.TotalJobThroughput < _parentJob.TotalJobThroughputMin) {
                        _parentJob.TotalJobThroughputMin = _parentJob.TotalJobThroughput;
                    }
                    if (mm && _parentJob.TotalJobThroughput > _parentJob.TotalJobThroughputMax) {
                        _parentJob.TotalJobThroughputMax = _parentJob.TotalJobThroughput;
                    }
                }
            }
        }
        /// <summary>
        /// Allocates a fresh timestamp queue only for MovingAverage, sized one above the sample
        /// size; RunSetup calls it before the threads call SetThroughputStartTime.
        /// </summary>
        private void SetupThroughput() {
            if (_parentJob.ThroughputAlgorithm == CogJobThroughputAlgorithmConstants.MovingAverage) {
                _movingAverageQueue = null;
                _movingAverageQueue = new Queue(_parentJob.ThroughputSampleSize + 1);
            }
        }
        /// <summary>
        /// Starts a run in a fixed order. RunBusy unparks the needed threads and waits until each
        /// one is waiting for work. RunSetup flushes the FIFO and resets counters and the image
        /// queue. RunGo attaches the FIFO handlers, issues starts and releases the first work.
        /// Changing this order could release work before the threads are ready, or start
        /// acquisitions before the FIFO is flushed.
        /// </summary>
        internal void Run(bool runContinuous) {
            _parentJob.OnRunningSyncBooleanToggled(true);
            if (_parentJob.Manager.IOEnable) {
                _parentJob.IOHandler.Run();
            }
            RunBusy(runContinuous);
            RunSetup();
            RunGo();
        }
        /// <summary>
        /// Wakes the threads this run mode needs. For each one it resets that thread's waiting and
        /// work semaphores, so stale releases are discarded, sets Run, releases the stop semaphore
        /// and blocks until the thread reports Waiting. The processing thread is readied before the
        /// acquisition thread, so it is waiting before any image can arrive. The continuous flag
        /// and the running state are set only after all threads are waiting.
        /// </summary>
        internal void RunBusy(bool runContinuous) {
            switch (_parentJob.RunMode) {
                case CogJobRunModeConstants.AcquisitionAndImageProcessing:
                    if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent) {
                        _independentWaitingSemaphore.Reset();
                        _independentWorkSemaphore.Reset();
                        _independentThreadCommand.Command = CogThreadCommand.Commands.Run;
                        _independentStopSemaphore.Release();
                        _independentWaitingSemaphore.Acquire();
                    }
                    else {
                        _dependentWaitingSemaphore.Reset();
                        _dependentWorkSemaphore.Reset();
                        _dependentThreadCommand.Command = CogThreadCommand.Commands.Run;
                        _dependentStopSemaphore.Release();
                        _dependentWaitingSemaphore.Acquire();
                    }
                    // The complete semaphore is also reset, so a completion or Stop release from
                    // the previous run cannot satisfy the first AcquireImage wait.
                    _acqWaitingSemaphore.Reset();
                    _acqWorkSemaphore.Reset();
                    _acqCompleteSemaphore.Reset();
                    _acqThreadCommand.Command = CogThreadCommand.Commands.Run;
                    _acqStopSemaphore.Release();
                    _acqWaitingSemaphore.Acquire();
                    break;
                case CogJobRunModeConstants.AcquisitionOnly:
                    _acqWaitingSemaphore.Reset();
                    _acqWorkSemaphore.Reset();
                    _acqCompleteSemaphore.Reset();
                    _acqThreadCommand.Command = CogThreadCommand.Commands.Run;
                    _acqStopSemaphore.Release();
                    _acqWaitingSemaphore.Acquire();
                    break;
                case CogJobRunModeConstants.ImageProcessingOnly:
                    if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent) {
                        _independentWaitingSemaphore.Reset();
                        _independentWorkSemaphore.Reset();
                        _independentThreadCommand.Command = CogThreadCommand.Commands.Run;
                        _independentStopSemaphore.Release();
                        _independentWaitingSemaphore.Acquire();
                    }
                    else {
                        _dependentWaitingSemaphore.Reset();
                        _dependentWorkSemaphore.Reset();
                        _dependentThreadCommand.Command = CogThreadCommand.Commands.Run;
                        _dependentStopSemaphore.Release();
                        _dependentWaitingSemaphore.Acquire();
                    }
                    break;
            }

            _parentJob.AcqFifoSyncRoot.Lock();
            try {
                // The software trigger thread is woken only for IssuedAtFixedRate runs that
                // acquire, and only if the FIFO has trigger params whose model is not Auto.
                if (_parentJob.StartMode == CogJobStartModeConstants.IssuedAtFixedRate && _parentJob.RunMode != CogJobRunModeConstants.ImageProcessingOnly) {
                    //if the FIFO is there then start the software trigger thread, otherwise
                    //don't acquire or start the thread (this can happen for AcqVPD attached to this job.)
                    if (_parentJob.AcqFifo != null && _parentJob.AcqFifo.OwnedTriggerParams != null && _parentJob.AcqFifo.OwnedTriggerParams.TriggerModel != CogAcqTriggerModelConstants.Auto) {
                        _swTriggerWaitingSemaphore.Reset();
                        _swTriggerWorkSemaphore.Reset();
                        _swTriggerThreadCommand.Command = CogThreadCommand.Commands.Run;
                        _swTriggerStopSemaphore.Release();
                        _swTriggerWaitingSemaphore.Acquire();
                    }
                }
            }
            finally {
                _parentJob.AcqFifoSyncRoot.Unlock();
            }

            // Written after the threads are already waiting on their work semaphores, and they
            // read it only after RunGo releases them, so they see this value.
            _runContinuous = runContinuous;
            if (_runContinuous) {
                _parentJob.OnStateChanged(CogJobStateConstants.RunningContinuous);
            }
            else {
                _parentJob.OnStateChanged(CogJobStateConstants.RunningSingle);
            }
            _parentJob.OnRunning(_runContinuous);
        }
        /// <summary>
        /// Prepares state for a new run. It validates the vision tool links, flushes the FIFO and
        /// turns image copying off for acquisition modes, allocates the throughput queue, zeroes
        /// both overheads and the run count, restores RemainingRuns to RunCount and flushes the
        /// job's image queue.
        /// </summary>
        internal void RunSetup() {
            _vtLinkInternals.ValidatePrepare(_parentJob.VisionToolLinkArray);
            _parentJob.AcqFifoSyncRoot.Lock();
            try {
                if (_parentJob.CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid) {
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly) {
                        _copyImageOnAcquire = false;
                        _parentJob.AcqFifo.Flush();
                    }
                }
            }
            finally {
                _parentJob.AcqFifoSyncRoot.Unlock();
            }
            SetupThroughput();
            _currentSetupOverhead = 0;
            _previousPostVToolsRunOverhead = 0;
            _currentAcquisitionCount = 0;
            _parentJob.RemainingRuns = _parentJob.RunCount;
            _parentJob.ImageQueueFlushInternal();
        }
        /// <summary>
        /// Passes the FIFO's Timeout, truncated to int, when timeouts are enabled, and -1
        /// otherwise.
        /// </summary>
        internal int AcqCompleteSemaphoreTimeout {
            get {
                if (_parentJob.AcqFifo.TimeoutEnabled) {
                    return (int)_parentJob.AcqFifo.Timeout;
                }
                else {
                    return -1;
                }
            }
        }
        /// <summary>
        /// Starts the work. Under the FIFO lock it attaches Complete and Overrun before issuing
        /// starts, so no completion is missed. In AlwaysOn and IssuedAfterVisionToolRuns modes it
        /// issues StartCount starts up front; for example, a StartCount of 2 leaves two
        /// acquisitions outstanding. It then enables triggering, re-arms the stopped notification,
        /// releases the thread that drives this run mode, and starts the timer and trigger thread
        /// for fixed-rate runs.
        /// </summary>
        internal void RunGo() {
            _parentJob.AcqFifoSyncRoot.Lock();
            try {
                if (_parentJob.CheckAcqFifo() == CogJobAcqFifoStateConstants.Valid) {
                    if (_parentJob.RunMode == CogJobRunModeConstants.AcquisitionAndImageProcessing || _parentJob.RunMode == CogJobRunModeConstants.AcquisitionOnly) {
                        _parentJob.AcqFifo.Complete += new CogCompleteEventHandler(acqComplete);
                        _parentJob.AcqFifo.Overrun += new CogOverrunEventHandler(acqOverrun);
                        if (_parentJob.StartMode == CogJobStartModeConstants.AlwaysOn || _parentJob.StartMode == CogJobStartModeConstants.IssuedAfterVisionToolRuns) {
                            #region relax semaphore
                            int fifoDone, fifoPending;
                            bool fifoAllDone;
                            _parentJob.AcqFifo.GetFifoState(out fifoDone, out fifoPending, out fifoAllDone);
                            #endregion

                            for (int i = 0; i < _parentJob.StartCount; ++i) {
                                acqAddStart();
                            }
                        }
                        if (_parentJob.AcqFifo.OwnedTriggerParams != null) {
                            _parentJob.AcqFifo.OwnedTriggerParams.TriggerEnabled = true;
                        }
                    }
                }
            }
            finally {
                _parentJob.AcqFifoSyncRoot.Unlock();
            }
            // Cleared before any work is released, so the first time all threads park in this run
            // the stopped notification can fire again.
            lock(_jobStoppedFiredEventAlreadyLock) {
                _jobStoppedFiredEventAlready = false;
            }

            // Acquisition modes are driven by the acquisition thread; processing-only mode wakes
            // the processing thread that matches the operating mode.
            switch (_parentJob.RunMode) {
                case CogJobRunModeConstants.AcquisitionAndImageProcessing:
                    _acqWorkSemaphore.Release();
                    break;
                case CogJobRunModeConstants.AcquisitionOnly:
                    _acqWorkSemaphore.Release();
                    break;
                case CogJobRunModeConstants.ImageProcessingOnly:
                    //we can run a non-acq-driven image processing thread
                    if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent) {
                        _independentWorkSemaphore.Release();
                    }
                    else {
                        _dependentWorkSemaphore.Release();
                    }
                    break;
            }
            if (_parentJob.StartMode == CogJobStartModeConstants.IssuedAtFixedRate && _parentJob.RunMode != CogJobRunModeConstants.ImageProcessingOnly) {
                //need to check if there is a FIFO - calibration job may not have FIFO
                if (_parentJob.AcqFifo != null && _parentJob.AcqFifo.OwnedTriggerParams != null && _parentJob.AcqFifo.OwnedTriggerParams.TriggerModel != CogAcqTriggerModelConstants.Auto) {
                    // The timer starts before the trigger thread is released; the thread then
                    // waits for the first tick before issuing a start.
                    _swTriggerTimer.Start();
                    _swTriggerWorkSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Requests a stop without waiting for it. All four commands are set to Stop first. The
        /// work semaphores of the threads used by this run mode are then released, plus the
        /// complete semaphore for acquisition modes and the trigger semaphores for fixed-rate runs.
        /// Each blocked thread wakes, sees Stop and parks, and the last one to park fires the
        /// stopped notification.
        /// </summary>
        internal void Stop() {
            _acqThreadCommand.Command = CogThreadCommand.Commands.Stop;
            _independentThreadCommand.Command = CogThreadCommand.Commands.Stop;
            _dependentThreadCommand.Command = CogThreadCommand.Commands.Stop;
            _swTriggerThreadCommand.Command = CogThreadCommand.Commands.Stop;
            switch (_parentJob.RunMode) {
                case CogJobRunModeConstants.AcquisitionAndImageProcessing:
                    if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent) {
                        _independentWorkSemaphore.Release();
                    }
                    else {
                        _dependentWorkSemaphore.Release();
                    }
                    _acqWorkSemaphore.Release();
                    _acqCompleteSemaphore.Release(); //the fifo may be AcqDriven - so we need to release on this in case we will be waiting on it.
                    break;
                case CogJobRunModeConstants.AcquisitionOnly:
                    _acqWorkSemaphore.Release();
                    _acqCompleteSemaphore.Release(); //the fifo may be AcqDriven - so we need to release on this in case we will be waiting on it.
                    break;
                case CogJobRunModeConstants.ImageProcessingOnly:
                    if (_parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent) {
                        _independentWorkSemaphore.Release();
                    }
                    else {
                        _dependentWorkSemaphore.Release();
                    }
                    break;
            }
            if (_parentJob.StartMode == CogJobStartModeConstants.IssuedAtFixedRate && _parentJob.RunMode != CogJobRunModeConstants.ImageProcessingOnly) {
                //need to check if there is a FIFO - calibration job may not have FIFO
                if (_parentJob.AcqFifo != null && _parentJob.AcqFifo.OwnedTriggerParams != null && _parentJob.AcqFifo.OwnedTriggerParams.TriggerModel != CogAcqTriggerModelConstants.Auto) {
                    _swTriggerElapsedSemaphore.Release();
                    _swTriggerWorkSemaphore.Release();
                }
            }
            // RemainingRuns goes back to the full RunCount after a stop when run counting is
            // enabled.
            if (_parentJob.RunCountEnable) {
                _parentJob.RemainingRuns = _parentJob.RunCount; //reset
            }
        }
        /// <summary>
        /// Delegates to the shared thread-state object.
        /// </summary>
        internal bool IsRunning() {
            return _threadsState.IsRunning();
        }
        /// <summary>
        /// Called by each worker as it parks. The notification fires only once all four states are
        /// Stopped, so the last thread to park fires it; threads not used in this run mode are
        /// still parked as Stopped. The check runs under a lock so two threads cannot both fire it.
        /// If the IO handler is still running it returns without setting the flag, so a later
        /// caller can fire it.
        /// </summary>
        internal void MaybeFireJobStopped() {
            lock (_jobStoppedFiredEventAlreadyLock) {
                if (!_jobStoppedFiredEventAlready && _threadsState.AcqState == CogThreadsState.States.Stopped && _threadsState.IndependentState == CogThreadsState.States.Stopped && _threadsState.DependentState == CogThreadsState.States.Stopped && _threadsState.SoftwareTriggerState == CogThreadsState.States.Stopped) {
                    // In the Balanced model the job is purged from the manager before the stop is
                    // reported.
                    if (_parentJob.HasManager && _parentJob.Manager.OperatingMode == CogOperatingModeConstants.Independent && _parentJob.Manager.InternalIndependent.ProcessingModel == CogProcessingModelConstants.Balanced) {
                        _parentJob.Manager.BalancedPurgeJob(_parentJob);
                    }
                    if (_parentJob.IOHandler.IsRunning()) {
                        // wait for it to be stopped
                        return;
                    }
                    // The flag is set before the notifications are raised, and the whole sequence
                    // runs inside the lock, so a concurrent caller sees the flag and skips.
                    _jobStoppedFiredEventAlready = true;
                    _parentJob.OnRunningSyncBooleanToggled(false);
                    _parentJob.OnStateChanged(CogJobStateConstants.Stopped);
                    _parentJob.OnStopped(_runContinuous);
                }
            }
        }

    }
}
