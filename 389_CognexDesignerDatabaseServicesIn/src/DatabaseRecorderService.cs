using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.Database.Services.Internal
{
    using Resources = Cognex.Designer.Database.Services.Properties.Resources;
    using Stopwatch = System.Diagnostics.Stopwatch;
    /// <summary>
    /// Service for recording values to all databases.
    /// Implements a dedicated thread for each database and bulk buffer queue for commands.
    /// </summary>
    [Layer(ApplicationLayer.SoftLogic, 0)]
    [TypeName("DatabaseRecorderService")]
    public class DatabaseRecorderService : ProjectComponentContainerService, ICpuScheduler, IDatabaseRecorderService, IDisposable
    {
        #region Attributes
        private static readonly ILogger Log = LogManager.GetLogger<DatabaseRecorderService>();

        /// <summary>
        /// One queue per database. It is created on the first EnqueueBulk and never removed, so a
        /// worker started after a restart reads the same queue, including items added while no
        /// worker was running.
        /// </summary>
        private readonly Dictionary<IDatabase, BlockingCollection<BulkValues>> bulkCommandDictionary = new Dictionary<IDatabase, BlockingCollection<BulkValues>>();
        /// <summary>
        /// Holds at most one post-commit action per database.
        /// </summary>
        private readonly Dictionary<IDatabase, Action<int>> bulkActionDictionary = new Dictionary<IDatabase, Action<int>>();
        /// <summary>
        /// Holds one worker task per database. DisposeTasks clears it, so the next EnqueueBulk for
        /// that database starts a new worker.
        /// </summary>
        private readonly Dictionary<IDatabase, Task> threadDictionary = new Dictionary<IDatabase, Task>();

        /// <summary>
        /// Default of 1000 ms. The setter rejects anything below 100.
        /// </summary>
        private int bulkBufferPeriod = 1000;
        /// <summary>
        /// Default of 1000 commands. The setter rejects anything below 1.
        /// </summary>
        private int bulkBufferSize = 1000;

        private CancellationTokenSource cancellationTokenSource;
        private TaskScheduler parallelRegionScheduler;
        private readonly object lockObj = new object();
        private bool[] coresToUse;
        private readonly string name = Resources.DatabaseRecording;
        private ThreadPriority threadPriority = ThreadPriority.BelowNormal;
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseRecorderService"/> class
        /// </summary>
        /// <param name="projectSource">A project source from which to load project settings.</param>
        /// <param name="projectOverrideConfiguration">Project configuration.</param>
        public DatabaseRecorderService(
            IProjectSource projectSource,
            IProjectOverrideConfiguration projectOverrideConfiguration)
            : base(projectSource, projectOverrideConfiguration)
        {
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            DisposeTasks();
            (ParallelRegionScheduler as IDisposable)?.Dispose();
            ParallelRegionScheduler = null;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the maximum time in milliseconds values are buffered before recording to database.
        /// </summary>
        [Saved]
        public int BulkBufferPeriod
        {
            get
            {
                return bulkBufferPeriod;
            }

            set
            {
                // The period is also the TryTake timeout in RecordTask, so it sets both how long
                // commands may wait and how long a worker waits for new data.
                if (value >= 100)
                {
                    bulkBufferPeriod = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException(
                                        Resources.ParamBulkBufferPeriod,
                                        Resources.BulkBufferPeriodExceptionMessage);
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum number of values stored in buffer before recording to database.
        /// </summary>
        [Saved]
        public int BulkBufferSize
        {
            get
            {
                return bulkBufferSize;
            }

            set
            {
                // A size of 1 commits every command in its own transaction.
                if (value >= 1)
                {
                    bulkBufferSize = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException(
                                        Resources.ParamBulkBufferSize,
                                        Resources.BulkBufferSizeException);
                }
            }
        }

        #endregion

        #region Enqueue Bulk Command
        /// <summary>
        ///  Adds bulk command for given connection to bulk command queue.
        /// </summary>
        /// <param name="database">Destination database connection to use.</param>
        /// <param name="dbCommand">Prepared command with parameters.</param>
        /// <param name="values">Parameter values for command. Note that values must be in correct order (in time)</param>
        public void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values)
        {
            if (database == null)
            {
                throw new System.ArgumentNullException(Resources.ParamDatabase);
            }

            if (dbCommand == null)
            {
                throw new System.ArgumentNullException(Resources.ParamDbCommand);
            }

            if (values == null)
            {
                throw new System.ArgumentNullException(Resources.ParamValues);
            }

            // Values are assigned to parameters by position, so the counts must match here.
            // RecordSet checks again and skips mismatches.
            if (dbCommand.Parameters.Count != values.Length)
            {
                throw new System.ArgumentOutOfRangeException(
                                    Resources.ParamValues,
                                    Resources.ValuesCntExceptionMessage + string.Format(Resources.ValuesCntExceptionMessage2, dbCommand.Parameters.Count));
            }

            BlockingCollection<BulkValues> bulkQueue;

            // Lock down thread creation pipe
            lock (lockObj)
            {
                // Check if we have existing queue
                if (!bulkCommandDictionary.ContainsKey(database))
                {
                    // The queue is unbounded, so Add never blocks the caller.
                    var newQueue = new BlockingCollection<BulkValues>();
                    bulkCommandDictionary.Add(database, newQueue);
                }

                bulkQueue = bulkCommandDictionary[database];

                // Solely thread for this database
                if (!threadDictionary.ContainsKey(database))
                {
                    var queue = bulkCommandDictionary[database];
                    // The worker runs on the scheduler set by RefreshThreads and can be cancelled
                    // through the current token source, so the next DisposeTasks stops it.
                    var task = Task.Factory.StartNew(() => { RecordTask(database, queue, cancellationTokenSource.Token); }, cancellationTokenSource.Token, TaskCreationOptions.None, ParallelRegionScheduler);
                    threadDictionary.Add(database, task);
                }
            }

            // The queue takes items in FIFO order, so each database receives commands in the order
            // the caller enqueued them.
            bulkQueue.Add(new BulkValues(dbCommand, values));
        }
        #endregion

        #region Action After Commit

        /// <summary>
        /// Registers Post commit action for given database. Can contain dynamic information from current time and place.
        ///  Database number of committed record is available as input
        /// </summary>
        /// <param name="database">Database connection.</param>
        /// <param name="action">Method to call after after database commit.</param>
        public void PostBulkCommitAction(IDatabase database, Action<int> action)
        {
            if (database == null)
            {
                throw new ArgumentNullException(Resources.ParamDatabase);
            }

            if (action == null)
            {
                throw new ArgumentNullException(Resources.ParamAction);
            }

            lock (bulkActionDictionary)
            {
                if (!bulkActionDictionary.ContainsKey(database))
                {
                    bulkActionDictionary.Add(database, action);
                }
                else
                {
                    // A second registration for the same database replaces the first.
                    Log.Debug(Resources.DbActionReplace);
                    bulkActionDictionary[database] = action; // Replace
                }
            }
        }
        #endregion

        #region ProjectComponentContainerService

        /// <summary>
        /// Gets the name of the service in Project components collection
        /// </summary>
        /// <returns> Service name </returns>
        protected override string GetServiceName()
        {
            return "DatabaseRecorderService";
        }

        /// <summary>
        /// Invoked during project start. Start all threads.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // Any workers left over are stopped and a fresh token and scheduler are created. New
            // workers start only on the next EnqueueBulk.
            RefreshThreads();
        }

        /// <summary>
        /// Invoked during project stop. Stops all threads.
        /// </summary>
        protected override void OnStop()
        {
            // On cancel, commands already taken into a worker's buffer are dropped. Commands not
            // yet taken stay in the queue.
            DisposeTasks();
        }
        #endregion

        #region Record Task
        private void RecordTask(IDatabase database, BlockingCollection<BulkValues> queue, CancellationToken token)
        {
            if (database == null)
            {
                throw new System.ArgumentNullException(Resources.ParamDatabase);
            }

            if (queue == null)
            {
                throw new System.ArgumentNullException(Resources.ParamQueue);
            }

            // Holds commands taken from the queue but not yet committed.
            List<BulkValues> buffer = new List<BulkValues>();
            // Measures the time since the last commit or since the worker started.
            var sw = Stopwatch.StartNew();

            // Start worker thread
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Wait given time
                    BulkValues data;
                    // Waits at most BulkBufferPeriod. If the token is cancelled, this throws
                    // OperationCanceledException, which ends the loop.
                    if (queue.TryTake(out data, BulkBufferPeriod, token))
                    {
                        // Get data
                        buffer.Add(data);

                        // Wait till enough time passed or enough data buffered
                        if (sw.ElapsedMilliseconds >= BulkBufferPeriod || buffer.Count >= BulkBufferSize)
                        {
                            // Commits when the period has elapsed or the buffer is full. With
                            // 1000/1000, 1000 commands arriving within 200 ms commit at once,
                            // while 5 commands spread over 1.2 s commit when a command is taken
                            // after 1000 ms. ToArray copies the buffer so Clear does not affect
                            // the batch.
                            RecordSet(database, buffer.ToArray(), token);
                            buffer.Clear();
                            sw.Restart();
                        }
                    }
                    else
                    {
                        // No more data and something left in buffer. Record.
                        if (buffer.Any())
                        {
                            // A full period with no new command flushes a partial buffer, so a
                            // quiet queue does not hold data indefinitely.
                            RecordSet(database, buffer.ToArray(), token);
                            buffer.Clear();
                            sw.Restart();
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    break; // Exit the loop; we're done.
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and the worker keeps running.
                    Log.ErrorException(Resources.DbCommitFailed + database.Name, ex);
                }
            }
        }
        #endregion

        #region RecordSet
        private void RecordSet(IDatabase database, IEnumerable<BulkValues> buffer, CancellationToken token)
        {
            // Sums the affected-row counts reported by ExecuteNonQuery across the batch.
            int count = 0;

            long startTime = System.DateTime.Now.Ticks;
            try
            {
                // Start transation
                using (var transaction = ((IDatabaseComponent)database).BeginTransaction())
                {
                    // Start all commands
                    foreach (BulkValues data in buffer)
                    {
                        if (token.IsCancellationRequested)
                        {
                            // Leaves without Commit, so disposing the transaction discards the
                            // batch. The post-commit action and the trace are skipped.
                            return; // No communit
                        }

                        // Check paremeter counts
                        if (data.Values.Length != data.DbCommand.Parameters.Count)
                        {
                            // The mismatched command is skipped, and the rest of the batch is
                            // still committed.
                            string str = Resources.ParameterCountNotMatch + string.Format(Resources.ParameterCountNotMatch2, data.DbCommand.Parameters.Count, data.Values.Length);
                            str += Resources.ParameterCountNotMatch3 + data.DbCommand.CommandText;
                            Log.Warn(str);
                            continue;
                        }

                        // Set values
                        for (int i = 0; i < data.Values.Length; i++)
                        {
                            // Several queued entries may share one DbCommand, so values are
                            // written immediately before each execute.
                            data.DbCommand.Parameters[i].Value = data.Values[i];
                        }

                        // Assoctiate transation with command
                        data.DbCommand.Transaction = transaction;

                        // Execute
                        count += data.DbCommand.ExecuteNonQuery();
                    }

                    // Commit
                    transaction.Commit();
                }

                // Commit
                Action<int> postAction;
                lock (bulkActionDictionary)
                {
                    bulkActionDictionary.TryGetValue(database, out postAction);
                }

                if (postAction != null)
                {
                    // Runs on the worker thread only after a successful commit, and receives the
                    // total affected rows.
                    postAction.Invoke(count);
                }
            }
            catch (Exception ex)
            {
                // A failed batch is logged and not retried. The caller clears the buffer
                // afterwards, so those commands are lost.
                Log.ErrorException(Resources.DbCommitFailed + database.Name, ex);
            }

            // Converts DateTime ticks to milliseconds: 10,000 ticks are 1 ms, so 25,000,000 ticks
            // become 2500 ms. The value is logged even when the batch failed.
            long elapsed = (System.DateTime.Now.Ticks - startTime) / TimeSpan.TicksPerMillisecond;
            Log.Trace(String.Format(Resources.CommitOut, count, database.Name, elapsed));
        }
        #endregion

        #region Refresh Database Threads

        /// <summary>
        /// Stops and starts threads.
        /// </summary>
        public void RefreshThreads()
        {
            // Holding the lock keeps EnqueueBulk from starting a worker while the token and
            // scheduler are being replaced. DisposeTasks takes the same lock again, which Monitor
            // allows.
            lock (lockObj)
            {
                // Stop all threads
                DisposeTasks();

                // Create new cancellation token
                cancellationTokenSource = new CancellationTokenSource();

                // Create new scheduler
                TaskScheduler previous = ParallelRegionScheduler;
                ParallelRegionScheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, Resources.StateMachineIO + Name + Resources.RecordingThread, ParallelRegionScheduler);
                // A core-locked scheduler that was replaced is disposed, so its threads end.
                if (previous != ParallelRegionScheduler)
                    (previous as IDisposable)?.Dispose();
            }
        }
        #endregion

        #region Dispose Tasks
        /// <summary>
        /// Blocks the caller until every worker has exited. A worker inside RecordSet stops at its
        /// next command check. The token source is left cancelled, and RefreshThreads replaces it.
        /// </summary>
        private void DisposeTasks()
        {
            // Lock disposing cycle
            lock (lockObj)
            {
                // Cancel tasks
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();
                }

                // Wait for tasks
                try
                {
                    Task.WaitAll(threadDictionary.Values.Select(t => t).ToArray());
                }
                catch (AggregateException ex)
                {
                    if (!ex.InnerExceptions.All(e => e is OperationCanceledException))
                    {
                        throw;
                    }
                }

                // Clear thread dictionary
                threadDictionary.Clear();
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the processor cores the recording threads may use.
        /// </summary>
        [Saved]
        public bool[] CoresToUse
        {
            get
            {
                return coresToUse;
            }
            set
            {
                coresToUse = value;
            }
        }

        /// <summary>
        /// Gets Name of the processor.
        /// </summary>
        string ICpuScheduler.Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets the TaskScheduler corresponding to this processor.
        /// </summary>
        public TaskScheduler ParallelRegionScheduler
        {
            get
            {
                return parallelRegionScheduler;
            }
            internal set
            {
                parallelRegionScheduler = value;
            }
        }

        /// <summary>
        /// Gets or sets priority of the thread.
        /// </summary>
        [Saved]
        public ThreadPriority ThreadPriority
        {
            get
            {
                return threadPriority;
            }
            set
            {
                threadPriority = value;
            }
        }
        #endregion

        #region Bulk Record

        /// <summary>
        /// Values keeps a reference to the caller's array rather than a copy, so later changes the
        /// caller makes to it show up when the command executes.
        /// </summary>
        private struct BulkValues
        {
            public readonly DbCommand DbCommand;
            public readonly object[] Values;
            public BulkValues(DbCommand dbCommand, object[] values)
            {
                this.DbCommand = dbCommand;
                this.Values = values;
            }
        }

        #endregion
    }
}
