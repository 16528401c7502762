using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// This class provides an implementation of <see cref="TaskScheduler"/> allowing for Processor
    /// affinity, as well as thread priority configuration.
    /// </summary>
    /// <remarks>
    /// Lifted from this MSDN article on the topic of custom scheduling:
    /// http://msdn.microsoft.com/en-us/library/ee789351.aspx
    /// </remarks>
    public class ProcessorLockedDynamicTaskScheduler : TaskScheduler, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetLogger<ProcessorLockedDynamicTaskScheduler>();
        private static readonly ThreadLocal<bool> IsThreadPoolThread = new ThreadLocal<bool>();
        private readonly BlockingCollection<Task> _pendingTasks;
        private readonly int _startingPoolSize;
        private readonly List<ProcessorLockedThread> _threadPool;
        private readonly bool _autoAddThreads;
        private int _scheduledTaskCount;
        private bool[] _coresToUse;
        private CancellationTokenSource _threadTokenSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessorLockedDynamicTaskScheduler"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessorLockedDynamicTaskScheduler(
            string name,
            ThreadPriority threadPriority = ThreadPriority.Normal,
            bool autoAddThreads = false,
            int startingPoolSize = 16)
        {
            // verifying parameters
            Name = name ?? throw new ArgumentNullException(nameof(name));
            ThreadPriority = threadPriority;
            _autoAddThreads = autoAddThreads;
            _startingPoolSize = startingPoolSize;

            // Register everything
            _pendingTasks = new BlockingCollection<Task>();
            _threadPool = new List<ProcessorLockedThread>();

            Logger.Debug($"{nameof(ProcessorLockedDynamicTaskScheduler)} constructor finished, returning. Id: " + Id);
        }

        /// <summary>
        /// Disposes of our threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Cancel our main loop that currently dispatches the tasks,
            // _threadTokenSource will be null if we've never been initialized.
            _threadTokenSource?.Cancel();

            // Force everything to shut down.
            if (_threadPool != null)
            {
                ProcessorLockedThread[] threads;
                lock (_threadPool)
                {
                    threads = _threadPool.ToArray();
                }

                // Each thread gets only one second here, shorter than during a core change, so
                // disposal returns quickly.
                foreach (var thread in threads)
                {
                    thread.AbortSafe(1000);
                }
            }
        }

        /// <summary>
        /// Gets the name of this scheduler.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the thread processor affinity mask. This will only update once
        /// the Scheduler is restarted.
        /// </summary>
        public int ProcessorAffinityMask { get; private set; }

        /// <summary>
        /// Gets the desired thread priority.
        /// </summary>
        public ThreadPriority ThreadPriority { get; }

        /// <summary>
        /// Changes what cores to utilize.
        /// </summary>
        /// <param name="coresToUse">Boolean array where true means use that core.</param>
        /// <param name="physicalCoreCount">Number of physical cores detected.</param>
        /// <param name="isHyperThreadingEnabled">Is hyper threading enabled?</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeProcessorAffinity(bool[] coresToUse, int physicalCoreCount, bool isHyperThreadingEnabled)
        {
            // Save this for later.
            var newCoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(coresToUse, physicalCoreCount);

            // If the CoresToUse didn't change, we're done.
            if (ProcessorLockedThreadHelper.CompareArray(newCoresToUse, _coresToUse))
            {
                // An unchanged core selection keeps the running threads, avoiding a shutdown that
                // can block for up to 30 seconds per thread.
                return;
            }

            // Recalculate our mask
            ProcessorAffinityMask = ProcessorLockedThreadHelper.ToProcessorAffinityMask(
                newCoresToUse,
                isHyperThreadingEnabled);
            // The mask is computed before the restart because CreateThread reads
            // ProcessorAffinityMask for every new thread.
            Logger.Debug($"{nameof(ProcessorLockedDynamicTaskScheduler)} ({Id}) new ProcessorAffinityMask = {ProcessorAffinityMask}");

            // Stop all of the threads, this will bring everything to a halt.
            ShutdownThreads();

            // Now we can restart with the threads.
            InitializeThreads(newCoresToUse);
        }

        /// <summary>
        /// Gets a list of the scheduled task impossible as this is not a queuing threadpool.
        /// </summary>
        /// <returns>Enumreation of tasks we are currently scheduled with.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _pendingTasks.ToList();
        }

        /// <summary>
        /// Schedules tasks to a thread pool of available threads.
        /// </summary>
        /// <remarks>
        /// If there are no ready threads and we have the <see cref="_autoAddThreads"/> flag set,
        /// then add a thread and assign to that thread. This might be a thread number two if the
        /// starting pool size was one, in which case, just add the task to the queue and wait for
        /// the first thread to execute and finish.
        ///
        /// If there are no doThreadReady threads, just add the task to the queue.
        /// </remarks>
        /// <param name="task">Task to schedule.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void QueueTask(Task task)
        {
            // The token source is created only by InitializeThreads, so before the first
            // ChangeProcessorAffinity call there is no token and the task is simply queued.
            if (_threadTokenSource?.Token.IsCancellationRequested == true)
            {
                throw new ObjectDisposedException("TaskScheduler was Disposed");
            }

            // A new thread is added only when every existing thread is busy running a task; the
            // check and the add run under the pool lock.
            lock (_threadPool)
            {
                if (_autoAddThreads && _scheduledTaskCount == _threadPool.Count)
                {
                    _threadPool.Add(CreateThread());
                }
            }

            // The task waits in the blocking queue until a worker's consuming enumerable takes it;
            // tasks still queued when the scheduler is cancelled stay in the queue.
            _pendingTasks.Add(task);
        }

        /// <summary>
        /// Executes tasks on queued threads.
        /// </summary>
        /// <param name="task">Task to execute.</param>
        /// <param name="taskWasPreviouslyQueued">Flag indicating if this was previously queued.</param>
        /// <returns>Was the thread executed successfully?</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Inlining is allowed only on this scheduler's own workers, so a task never runs on a
            // caller thread outside the pinned and prioritized set.
            return IsThreadPoolThread.Value && TryExecuteTask(task);
        }

        /// <summary>
        /// Shuts down our internal thread collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShutdownThreads()
        {
            _threadTokenSource?.Cancel();

            if (_threadPool == null)
            {
                return;
            }

            ProcessorLockedThread[] threads;
            lock (_threadPool)
            {
                threads = _threadPool.ToArray();

                // Clearing keeps thread names and the busy-count comparison in QueueTask starting
                // again from zero after a restart.
                _threadPool.Clear();
            }

            foreach (var thread in threads)
            {
                // Each thread gets up to 30 seconds to stop, so a restart with 16 busy threads can
                // block the caller for several minutes.
                thread.AbortSafe(30000);
            }
        }

        /// <summary>
        /// Initializes the queue threads.
        /// </summary>
        /// <param name="coresToUse">Flag indicating the cores to use.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeThreads(bool[] coresToUse)
        {
            // Use this later.
            _coresToUse = coresToUse;

            // Set up the cancellation source.
            _threadTokenSource = new CancellationTokenSource();

            // Start the booted number of threads to get things going.
            for (var i = 0; i < _startingPoolSize; i++)
            {
                // The pool always starts at the configured size regardless of how many cores are
                // selected; the affinity mask, not the thread count, limits which cores run them.
                lock (_threadPool)
                {
                    _threadPool.Add(CreateThread());
                }
            }
        }

        /// <summary>
        /// Creates a thread and attaches it up to the threadpool.
        /// </summary>
        /// <returns>Newly created thread.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProcessorLockedThread CreateThread()
        {
            var newThread = new ProcessorLockedThread(new ThreadStart(Execute));
            // The index is the pool count before this thread is added, so names run from 0 upward
            // within one start.
            newThread.Name = string.Format("Task Scheduler \"{0}\" thread {1}", Name, _threadPool.Count);
            newThread.Priority = ThreadPriority;
            newThread.ProcessorAffinityMask = ProcessorAffinityMask;

            // Start the thread.
            newThread.Start(null);
            return newThread;
        }

        /// <summary>
        /// Executes threads on CPUs that are as specified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Execute()
        {
            IsThreadPoolThread.Value = true;

            try
            {
                while (_threadTokenSource != null && !_threadTokenSource.Token.IsCancellationRequested)
                {
                    try
                    {
                        // Cancelling the token ends this enumeration with
                        // OperationCanceledException, which stops the worker.
                        foreach (var task in _pendingTasks.GetConsumingEnumerable(_threadTokenSource.Token))
                        {
                            // The busy count brackets the task so QueueTask can tell when every
                            // thread is occupied.
                            Interlocked.Increment(ref _scheduledTaskCount);
                            TryExecuteTask(task);
                            Interlocked.Decrement(ref _scheduledTaskCount);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (ThreadAbortException)
                    {
                        // Resetting the abort keeps the worker looping unless cancellation was
                        // also requested.
                        Thread.ResetAbort();
                    }
                }
            }
            finally
            {
                // The flag is thread-local, so clearing it affects only this worker and stops
                // later inlining on it.
                IsThreadPoolThread.Value = false;
            }
        }
    }
}
