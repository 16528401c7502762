/*
 * Runs one job's I/O output. It owns a discrete-device manager, a TCP/IP stream manager and a
 * background thread that turns real-time results into device writes. In independent mode, Run
 * flushes the job's real-time queue, subscribes to its result and overflow events, and starts both
 * managers and, the first time, the thread. Each result event releases a semaphore that lets the
 * thread fetch one record, write it to both managers and fire the post-processed event. Stop and
 * Shutdown set a command and release the same semaphore so the thread sees the command, and
 * Shutdown then joins the thread.
 */
using System;
using System.Text;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using System.Threading;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOHandler
    {

        private CogJob _job;
        /// <summary>
        /// Starts at zero with a maximum of one, so the processing thread blocks until a result
        /// event, Stop or Shutdown calls Release.
        /// </summary>
        private CogCountingSemaphore _processResultSemaphore = new CogCountingSemaphore(0, 1);
        private CogIODiscreteDeviceManager _discreteManager;
        private CogIOStreamTCPIPManager _tcpManager;

        private Thread _resultProcessingThread;
        private CogThreadCommand _resultProcessingCommand;

        CogIOThreadsState _threadState;

        // Public Interface

        public CogIOHandler(CogJob job)
        {
            if (job == null)
                throw new ArgumentNullException("job");
            _job = job;
            _discreteManager = new CogIODiscreteDeviceManager(job);
            _tcpManager = new CogIOStreamTCPIPManager(job);
            _resultProcessingCommand = new CogThreadCommand();
            _threadState = new CogIOThreadsState();
        }

        public int IOQueueCapacity
        {
            get
            {
                return _discreteManager.IOQueueCapacity;
            }
            // The capacity may change only while the job is stopped, and both managers get the
            // same value; the getter reports the discrete manager's value.
            set
            {
                if (_job.State != CogJobStateConstants.Stopped)
                    throw new CogNotStoppedException(_job.Name, CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkDiscreteQueueCapacity1));
                _discreteManager.IOQueueCapacity = value;
                _tcpManager.IOQueueCapacity = value;
            }
        }

        public void IOQueueFlush()
        {
            if (_job.State != CogJobStateConstants.Stopped)
                throw new CogNotStoppedException(_job.Name, CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkDiscreteQueueCapacity1));  // use the same resource as SetQueueSize to minimize translatiion work.
            _discreteManager.Clear();
            _tcpManager.Clear();
        }

        public void Run()
        {
            // In independent mode the job's real-time queue is flushed before events are
            // subscribed and before the managers run.
            if (_job.Manager.OperatingMode == CogOperatingModeConstants.Independent)
                _job.OwnedIndependent.RealTimeQueueFlush();
            SubscribeAllEvents();
            _discreteManager.Run();
            _tcpManager.Run();
            // The thread is created once and reused across Run and Stop cycles; later runs only
            // switch the command back to Run.
            if (_resultProcessingThread == null)
            {
                _resultProcessingThread = ObriNorProThread.MakeNewThread(new ThreadStart(ProcessResult));
                _resultProcessingThread.Priority = ThreadPriority.AboveNormal;
                _resultProcessingThread.Name = _job.Name + " I/O Results Processing Thread";
                _resultProcessingThread.Start();
            }
            _resultProcessingCommand.Command = CogThreadCommand.Commands.Run;
            _threadState.ResultProcessingThreadState = CogIOThreadsState.States.Running;
        }

        public void Stop()
        {
            // Releases only when the command actually changes to Stop, so repeated Stop calls do
            // not add extra permits.
            if (_resultProcessingCommand.Command != CogThreadCommand.Commands.Stop)
            {
                _resultProcessingCommand.Command = CogThreadCommand.Commands.Stop;
                _processResultSemaphore.Release();
            }
            UnsubscribeAllEvents();
            _discreteManager.Stop();
            _tcpManager.Stop();
        }

        public void Shutdown()
        {
            UnsubscribeAllEvents();
            if (_resultProcessingThread != null)
            {
                // The command is set before Release so that the woken thread reads Terminate and
                // leaves its loop.
                _resultProcessingCommand.Command = CogThreadCommand.Commands.Terminate;
                _processResultSemaphore.Release();
            }
            _discreteManager.Shutdown();
            _tcpManager.Shutdown();
            // Join blocks until ProcessResult has recorded the Terminated state and returned,
            // which happens after both managers have been shut down.
            if (_resultProcessingThread != null)
                _resultProcessingThread.Join();
            if (_job.HasManager)
            {
                // When the manager's JobsRunningState is nonzero, MaybeFireJobStopped is called
                // once the thread has ended.
                if (_job.Manager.JobsRunningState != 0)
                    _job.JobControl.MaybeFireJobStopped();
            }
        }

        /// <summary>
        /// Tracks the processing thread's state under its own lock. IsRunning is true only in the
        /// Running state, so both Stopped and Terminated count as not running.
        /// </summary>
        private class CogIOThreadsState : CogIOThreadsStateBase
        {
            private CogIOThreadsStateBase.States _resultProcessingState;
            private readonly object _statesLock = new object();

            public override bool IsRunning()
            {
                lock (_statesLock)
                    return _resultProcessingState == CogIOThreadsStateBase.States.Running;
            }

            public CogIOThreadsStateBase.States ResultProcessingThreadState
            {
                get { lock (_statesLock) { return _resultProcessingState; } }
                set { lock (_statesLock) { _resultProcessingState = value; } }
            }
        }

        /// <summary>
        /// True if either manager or the processing thread still reports running.
        /// </summary>
        public bool IsRunning()
        {
            return _discreteManager.IsRunning || _tcpManager.IsRunning || _threadState.IsRunning();
        }

        public void ValidateUsedIODevices()
        {
            _discreteManager.ValidateUsedIODevices();
            _tcpManager.ValidateUsedIODevices();
        }

        internal string ValidateIOConnections()
        {
            // Concatenates the two managers' messages; the TCP/IP handler always contributes an
            // empty string.
            return _discreteManager.ValidateIOConnections() + _tcpManager.ValidateIOConnections();
        }

        #region Private Member Functions
        internal void DisableAllLines()
        {
            _discreteManager.DisableAllLines();
        }

        private void SubscribeAllEvents()
        {
            // Events are wired only for a job whose manager is in independent mode; otherwise no
            // result event releases the thread.
            if (_job.HasManager)
            {
                if (_job.Manager.OperatingMode == CogOperatingModeConstants.Independent)
                {
                    _job.OwnedIndependent.RealTimeQueueOverflowed += new CogJobIndependent.CogRealTimeQueueOverflowedEventHandler(OwnedIndependent_RealTimeQueueOverflowed);
                    _job.OwnedIndependent.RealTimeResultAvailable += new CogJobIndependent.CogRealTimeResultAvailableEventHandler(OwnedIndependent_RealTimeResultAvailable);
                }
            }
        }

        private void UnsubscribeAllEvents()
        {
            if (_job.HasManager)
            {
                if (_job.Manager.OperatingMode == CogOperatingModeConstants.Independent)
                {
                    _job.OwnedIndependent.RealTimeQueueOverflowed -= new CogJobIndependent.CogRealTimeQueueOverflowedEventHandler(OwnedIndependent_RealTimeQueueOverflowed);
                    _job.OwnedIndependent.RealTimeResultAvailable -= new CogJobIndependent.CogRealTimeResultAvailableEventHandler(OwnedIndependent_RealTimeResultAvailable);
                }
            }
        }

        private void FireIOError(String msg, CogIOErrorConstants errCode)
        {
            if (_job != null)
            {
                if (_job.HasManager)
                {
                    if (!_job.Manager.IOEnable)
                        return;
                }
                _job.OnIOError(msg, errCode);
            }
        }

        private void OwnedIndependent_RealTimeQueueOverflowed(object sender, CogJobActionEventArgs e)
        {
            FireIOError(CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkIOHandlerIOQueueOverflowError), CogIOErrorConstants.IOQueueOverflowError);
        }

        private void OwnedIndependent_RealTimeResultAvailable(object sender, CogJobActionEventArgs e)
        {
            _processResultSemaphore.Release();
        }

        [MTAThread]
        private void ProcessResult()
        {
            ICogRecord record = null;
            while (true)
            {
                try
                {
                    // Each permit lets the thread handle at most one record before it waits again.
                    _processResultSemaphore.Acquire();
                    if (_resultProcessingCommand.Command == CogThreadCommand.Commands.Stop)
                    {
                        if (_job.Manager.OperatingMode == CogOperatingModeConstants.Independent)
                        {
                            // On Stop, the thread settles only when the queue is empty or the
                            // manager clears queues on stop; otherwise it falls through and keeps
                            // writing queued results. Reset returns the semaphore to zero,
                            // discarding any extra permits, and the thread then waits for the next
                            // command.
                            if (_job.OwnedIndependent.RealTimeQueueCount == 0 || _job.Manager.IOClearQueueOnStop == CogIOClearQueueOnStop.Discrete)
                            {
                                _threadState.ResultProcessingThreadState = CogIOThreadsState.States.Stopped;
                                _processResultSemaphore.Reset();
                                _job.JobControl.MaybeFireJobStopped();
                                continue;
                            }
                        }
                    }
                    if (_resultProcessingCommand.Command == CogThreadCommand.Commands.Terminate)
                        break;
                    // In dependent mode the permit is consumed without fetching a record.
                    if (_job.Manager.OperatingMode == CogOperatingModeConstants.Dependent)
                        continue;
                    // A null record means nothing was fetched for this permit, so nothing is
                    // written or fired.
                    record = _job.OwnedIndependent.RealTimeResult();
                    if (record == null)
                        continue;
                }
                catch (Exception ex)
                {
                    // After a fetch error, the write and the post-processed event are skipped for
                    // this pass.
                    FireIOError(CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkIOHandlerRecordProcessingError) + " " + ex.Message, CogIOErrorConstants.IOResultProcessingError);
                    continue;
                }

                // Each destination has its own try block, so a failed discrete write still lets
                // the TCP/IP write and the post-processed event happen. Each failure is reported
                // with its own error code.
                try
                {
                    _discreteManager.Write(record);
                }
                catch (Exception ex)
                {
                    FireIOError(CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkIOHandlerRecordProcessingError) + " " + ex.Message, CogIOErrorConstants.IODiscreteWriteError);
                }

                try
                {
                    _tcpManager.Write(record);
                }
                catch (Exception ex)
                {
                    FireIOError(CogLocalizer.GetString(typeof(Core.Resources.CogResourceKeys), Core.Resources.CogResourceKeys.RkIOHandlerRecordProcessingError) + " " + ex.Message, CogIOErrorConstants.IOStreamDeviceWriteError);
                }

                _job.FirePostProcessedEvent(record);
            }
            // Reached only through the Terminate command.
            _threadState.ResultProcessingThreadState = CogIOThreadsState.States.Terminated;
        }
        #endregion
    }
}
