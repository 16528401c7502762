using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// The custom task scheduler
    /// </summary>
    public class ProcessorLockedTaskScheduler : TaskScheduler, IDisposable
    {
        private static readonly ILogger Logger;
        private static readonly ThreadLocal<bool> IsSchedulerThread;

        private readonly ManualResetEventSlim workDoneEvent = new ManualResetEventSlim();
        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();

        private readonly object syncRoot = new object();
        private bool[] availableThreads;
        private BlockingCollection<Task>[] threadQueues;
        private bool[] coresInUse;
        private CancellationTokenSource cancellationTokenSource;
        private int[] threadOrder;
        private ProcessorLockedThread commanderThread;
        private ProcessorLockedThread[] workerThreads;

        private readonly string name;
        private int processorAffinityMask;
        private readonly ThreadPriority threadPriority;

        /// <summary>
        /// Initializes static members of the <see cref="ProcessorLockedTaskScheduler"/> class.
        /// </summary>
        static ProcessorLockedTaskScheduler()
        {
            Logger = LogManager.GetLogger<ProcessorLockedTaskScheduler>();
            IsSchedulerThread = new ThreadLocal<bool>();
        }

        /// <summary>
        /// Creates a scheduler whose threads carry the name and run at the priority given.
        /// </summary>
        public ProcessorLockedTaskScheduler(string name, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            this.name = name;
            this.threadPriority = threadPriority;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            CloseThreads();
            tasks.Dispose();

            // The per-worker queues exist only after a start with more than one core, so the array
            // may be null here.
            var array = threadQueues;
            if (array != null)
            {
                for (var i = 0; i < array.Length; i++)
                {
                    var blockingCollection = array[i];
                    blockingCollection?.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the processor affinity mask.
        /// </summary>
        public int ProcessorAffinityMask
        {
            get
            {
                return processorAffinityMask;
            }

            private set
            {
                processorAffinityMask = value;
            }
        }

        /// <summary>
        /// Gets the priority of the thread.
        /// </summary>
        public ThreadPriority ThreadPriority
        {
            get { return threadPriority; }
        }

        /// <summary>
        /// Changes the processor affinity.
        /// </summary>
        /// <param name="coresToUse">The cores to use.</param>
        public void ChangeProcessorAffinity(bool[] coresToUse)
        {
            // Cleans the requested core flags against the physical core count before they are
            // compared with the cores in use or used to start threads.
            var array = (bool[])ProcessorLockedThreadHelper.SanitizeCoresToUse(coresToUse, CpuInfo.PhysicalCoreCount);

            // Leaves the threads alone when the selection has not changed, so running workers are
            // not torn down for nothing.
            if (ProcessorLockedThreadHelper.CompareArray(array, coresInUse))
            {
                return;
            }

            // The old threads must be stopped before new ones start, because StartNewThreads
            // replaces the token source and queues that the running threads read.
            CloseThreads();
            StartNewThreads(array);
        }

        /// <summary>
        /// Generates an enumerable of <see cref="T:System.Threading.Tasks.Task" /> instances currently queued to the scheduler waiting to be executed.
        /// </summary>
        /// <returns>A snapshot of the tasks currently queued to this scheduler.</returns>
        protected override IEnumerable<Task> GetScheduledTasks()
        { // Serialize the contents of the blocking collection of tasks for the debugger
            // Returns a snapshot, so changes made to the queue later do not affect a debugger that
            // is enumerating it.
            return tasks.ToList();
        }

        /// <summary>
        /// Queues a <see cref="T:System.Threading.Tasks.Task" /> to the scheduler.
        /// </summary>
        /// <param name="task">The <see cref="T:System.Threading.Tasks.Task" /> to be queued.</param>
        /// <exception cref="ObjectDisposedException"></exception>
        protected override void QueueTask(Task task)
        { // Add the task to the blocking queue if not shutting down
            // A scheduler stopped by CloseThreads rejects new work instead of letting it sit in a
            // queue that nothing drains. This assumes StartNewThreads has already run, because
            // cancellationTokenSource is still null before then.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                throw new ObjectDisposedException("ProcessorLockedTaskScheduler");
            }

            tasks.Add(task);
        }

        /// <summary>
        /// Determines whether the provided <see cref="T:System.Threading.Tasks.Task" /> can be executed synchronously in this call, and if it can, executes it.
        /// </summary>
        /// <param name="task">The <see cref="T:System.Threading.Tasks.Task" /> to be executed.</param>
        /// <param name="taskWasPreviouslyQueued">A Boolean denoting whether or not task has previously been
        /// queued. If this parameter is True, then the task may have been previously queued (scheduled); if
        /// False, then the task is known not to have been queued, and this call is being made in order to
        /// execute the task inline without queueing it.</param>
        /// <returns>
        /// A Boolean value indicating whether the task was executed inline.
        /// </returns>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        { // Try to inline if the current thread is one of this scheduler's threads
            // Inlining happens only on threads that set IsSchedulerThread, so a task never runs on
            // a caller thread outside this scheduler's pinned cores.
            return (IsSchedulerThread.Value) && TaskScheduler.Current == this && TryExecuteTask(task);
        }

        /// <summary>
        /// Stops the threads.
        /// </summary>
        private void CloseThreads()
        {
            if (cancellationTokenSource != null)
            {
                // Cancelling first lets the blocking consumer loops leave on their own before the
                // abort with a 30 second limit is tried.
                cancellationTokenSource.Cancel();
            }

            if (commanderThread != null)
            {
                commanderThread.AbortSafe(30000);
                commanderThread = null;
            }

            var array = workerThreads;
            if (array != null)
            {
                for (var i = 0; i < array.Length; i++)
                {
                    array[i].AbortSafe(30000);
                }
            }

            workerThreads = null;
        }

        /// <summary>
        /// Initializes the threads.
        /// </summary>
        /// <param name="coresToUse">The cores to use.</param>
        private void StartNewThreads(bool[] coresToUse)
        {
            coresInUse = coresToUse;

            cancellationTokenSource = new CancellationTokenSource();

            ProcessorAffinityMask = 0;

            var num3 = 0;
            var num = coresToUse.Count(a => a);
            var array = new ProcessorLockedThread[Math.Max(num, 1)];
            if (threadQueues != null)
            {
                foreach (var oldQueue in threadQueues)
                {
                    Task pending;
                    while (oldQueue != null && oldQueue.TryTake(out pending))
                    {
                        tasks.Add(pending);
                    }

                    oldQueue?.Dispose();
                }

                threadQueues = null;
            }

            // With zero or one core chosen, a single thread drains the shared queue directly and
            // no commander is created. When no core is set, num2 is -1 and that value goes to
            // GetProcessorAffinityMask.
            if (num <= 1)
            {
                var num2 = coresToUse.ToList().FindIndex(delegate (bool a)
                {
                    return a;
                });
                array[num3] = new ProcessorLockedThread(ExecuteQueuedTasks)
                {
                    Name = $"{Name}:{num3}",
                    Priority = ThreadPriority,
                    ProcessorAffinityMask = ProcessorLockedThreadHelper.GetProcessorAffinityMask(num2, CpuInfo.IsHyperThreadingEnabled)
                };
                array[num3].Start(null);
                ProcessorAffinityMask |= array[num3].ProcessorAffinityMask;
            }
            else
            {
                // Builds the per-worker queues and flags under the lock that the workers and the
                // dispatcher also take, so none of them sees half-built arrays.
                lock (syncRoot)
                {
                    threadQueues = new BlockingCollection<Task>[num];
                    threadOrder = new int[num];
                    availableThreads = new bool[num];

                    for (var j = 0; j < coresToUse.Length; j++)
                    {
                        if (!coresToUse[j])
                        {
                            continue;
                        }

                        threadQueues[num3] = new BlockingCollection<Task>();
                        threadOrder[num3] = num3;
                        availableThreads[num3] = true;

                        array[num3] = new ProcessorLockedThread(ScheduleWork)
                        {
                            Name = $"{Name}[{num3}]",
                            Priority = ThreadPriority,
                            ProcessorAffinityMask = ProcessorLockedThreadHelper.GetProcessorAffinityMask(j, CpuInfo.IsHyperThreadingEnabled)
                        };
                        array[num3].Start(null);
                        // The combined mask is the union of every worker's mask, and the commander
                        // is pinned to that same union.
                        ProcessorAffinityMask |= array[num3].ProcessorAffinityMask;
                        num3++;
                    }

                    commanderThread = new ProcessorLockedThread(DelegateToQueuedThreadPool)
                    {
                        Name = $"{Name}:Commander",
                        Priority = ThreadPriority,
                        ProcessorAffinityMask = ProcessorAffinityMask
                    };
                    commanderThread.Start(null);
                }
            }

            Logger.Debug("[" + Id + ":" + ProcessorAffinityMask);
            workerThreads = array;
        }

        /// <summary>
        /// Delegates the queued tasks to the worker threads.
        /// </summary>
        private void DelegateToQueuedThreadPool()
        {
            while (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // The commander alone drains the shared queue in multi-core mode and moves
                    // each task into the private queue of one idle worker.
                    foreach (var task in tasks.GetConsumingEnumerable(cancellationTokenSource.Token))
                    {
                        threadQueues[GetNextThreadIndex()].Add(task);
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (ThreadAbortException)
                {
                    // Cancels the abort so the loop checks the token again; it exits only once
                    // cancellation is requested.
                    Thread.ResetAbort();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Schedules the work.
        /// </summary>
        private void ScheduleWork()
        {
            IsSchedulerThread.Value = true;

            try
            {
                var name = Thread.CurrentThread.Name;
                var num = name.LastIndexOf('[');
                // Takes the digits between the last '[' and the final character of the thread name
                // as this worker's queue index, so the name set when the thread is created must
                // end in "[n]" with n matching the slot in threadQueues; "{Name}:{n}" alone does
                // not fit that shape.
                var index = int.Parse(name.Substring(num + 1, name.Length - num - 2));
                var blockingCollection = threadQueues[index];

                while (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        foreach (var task in blockingCollection.GetConsumingEnumerable(cancellationTokenSource.Token))
                        {
                            // The worker is marked free again only after its task has finished,
                            // which keeps dispatch at one job per worker.
                            TryExecuteTask(task);
                            lock (syncRoot)
                            {
                                availableThreads[index] = true;
                                // Signalled inside the lock so a commander waiting in
                                // GetAvailableThreads reads the updated flag.
                                workDoneEvent.Set();
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                    catch (ThreadAbortException)
                    {
                        Thread.ResetAbort();
                    }
                }

                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                IsSchedulerThread.Value = false;
            }
        }

        /// <summary>
        /// Executes the queued tasks on a single thread.
        /// </summary>
        private void ExecuteQueuedTasks()
        {
            IsSchedulerThread.Value = true;
            try
            {
                while (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        foreach (var task in tasks.GetConsumingEnumerable(cancellationTokenSource.Token))
                        {
                            TryExecuteTask(task);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (ThreadAbortException)
                    {
                        Thread.ResetAbort();
                    }
                }
            }
            finally
            {
                IsSchedulerThread.Value = false;
            }
        }

        /// <summary>
        /// Gets the thread to pass on the task.
        /// </summary>
        /// <returns></returns>
        private int GetNextThreadIndex()
        {
            var array = GetAvailableThreads();
            var entry = SelectThread(array);
            lock (syncRoot)
            {
                // Marks the worker busy before its job is handed over; ScheduleWork sets the flag
                // back to true after each job, so a worker holds at most one dispatched job that
                // has not finished.
                availableThreads[entry] = false;
            }

            return entry;
        }

        /// <summary>
        /// Gets the available cores.
        /// </summary>
        /// <returns></returns>
        private bool[] GetAvailableThreads()
        {
            bool[] array;
            lock (syncRoot)
            {
                array = availableThreads.ToArray();
            }

            // Blocks until some worker reports done. workDoneEvent is never reset here, so after
            // one Set the loop can spin, re-reading the flags, until a flag turns true.
            while (!array.Any(a => a))
            {
                // Cancelling the token ends this wait with OperationCanceledException, which
                // leaves the commander loop through its cancel handler.
                workDoneEvent.Wait(cancellationTokenSource.Token);
                lock (syncRoot)
                {
                    array = availableThreads.ToArray();
                }
            }

            return array;
        }

        /// <summary>
        /// Gets the thread to pass on the work.
        /// </summary>
        /// <param name="availableCores">The available cores.</param>
        /// <returns></returns>
        private int SelectThread(bool[] availableCores)
        {
            // Stays -1 only if no flag in availableCores is true; callers pass an array that
            // GetAvailableThreads has already checked has at least one true entry.
            var result = -1;

            for (var index = 0; index < threadOrder.Length; index++)
            {
                var num = threadOrder[index];
                if (availableCores[num])
                {
                    result = num;
                    // Rotates the chosen entry to the back of threadOrder, so the next search
                    // starts from threads used least recently and idle workers take turns.
                    // Example: order [0,1,2] with 0 free becomes [1,2,0].
                    ProcessorLockedTaskScheduler.MoveToEnd(index, ref threadOrder);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Splices an item from an array and moves it to the last position.
        /// </summary>
        /// <param name="index">The index to start at.</param>
        /// <param name="array">The array.</param>
        internal static void MoveToEnd(int index, ref int[] array)
        {
            var num = array[index];
            // Shifts the entries after index left by one, then stores the removed value last; an
            // index equal to the last position leaves the array unchanged.
            for (var i = index; i < array.Length - 1; i++)
            {
                array[i] = array[i + 1];
            }

            array[array.Length - 1] = num;
        }
    }
}
