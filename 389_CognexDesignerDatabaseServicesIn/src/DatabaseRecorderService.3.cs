/*
 * Batches parameterized database commands per database and writes each batch in one transaction on
 * a background task. Callers queue a command and its parameter values with EnqueueBulk. The first
 * call for a database creates that database's blocking queue and starts a Record loop on the
 * parallel-region scheduler. Record gathers items until the size or period limit is reached.
 * ExecuteRecords then binds the values, runs the commands, commits, and passes the affected-row
 * count to the action registered through PostBulkCommitAction. OnStart and RefreshThreads create
 * the cancellation source and scheduler that EnqueueBulk needs; OnStop, Dispose and RefreshThreads
 * cancel the running loops and wait for them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Data.Common;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// The service is also the ICpuScheduler handed to ProcessorLockedThreadHelper, and every
    /// recording task started in EnqueueBulk runs on the scheduler obtained that way.
    /// </summary>
    [Layer(ApplicationLayer.Services, 0)]
    [TypeName("DatabaseRecorderService")]
    public class DatabaseRecorderService : ProjectComponentContainerService,
        ICpuScheduler, IDatabaseRecorderService, IDisposable
    {
        /// <summary>
        /// One queue per database. CancelAndClear keeps these entries, so records queued meanwhile
        /// are drained by the next task started for that database.
        /// </summary>
        private readonly Dictionary<IDatabase, BlockingCollection<BulkRecord>> m_buffers;
        /// <summary>
        /// Guarded by locking the dictionary itself rather than m_syncRoot, so registering an
        /// action never waits while CancelAndClear holds m_syncRoot and waits on tasks.
        /// </summary>
        private readonly Dictionary<IDatabase, Action<int>> m_postBulkCommitActions;
        /// <summary>
        /// At most one recording task per database. Only CancelAndClear removes entries; after
        /// that, the next EnqueueBulk starts a new task.
        /// </summary>
        private readonly Dictionary<IDatabase, Task> m_tasks;
        /// <summary>
        /// Record uses this both as the TryTake timeout and as the age limit of a batch.
        /// </summary>
        private int m_bulkBufferPeriod;
        private int m_bulkBufferSize;
        /// <summary>
        /// Created in RefreshThreads. EnqueueBulk reads its Token, so RefreshThreads (run by
        /// OnStart) must have run before the first enqueue.
        /// </summary>
        private CancellationTokenSource m_cts;
        private TaskScheduler m_parallelRegionScheduler;
        private readonly object m_syncRoot;
        private bool[] m_coresToUse;
        private readonly string m_cpuSchedulerName;
        private ThreadPriority m_threadPriority;
        private static readonly ILogger s_logger = LogManager.GetLogger<DatabaseRecorderService>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseRecorderService"/> class.
        /// </summary>
        /// <param name="projectSource">The project source.</param>
        /// <param name="projectOverrideConfiguration">The project override configuration.</param>
        public DatabaseRecorderService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration)
            : base(projectSource, projectOverrideConfiguration)
        {
            // With these defaults, a batch is flushed after about 1000 ms or 1000 rows, whichever
            // comes first.
            m_bulkBufferPeriod = 1000;
            m_bulkBufferSize = 1000;
            m_syncRoot = new object();
            m_cpuSchedulerName = Resources.DatabaseRecording;
            m_threadPriority = ThreadPriority.BelowNormal;
            m_buffers = new Dictionary<IDatabase, BlockingCollection<BulkRecord>>();
            m_tasks = new Dictionary<IDatabase, Task>();
            m_postBulkCommitActions = new Dictionary<IDatabase, Action<int>>();
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Tasks are cancelled and awaited first, so the scheduler is disposed only once the
            // recording loops have ended.
            CancelAndClear();
            (m_parallelRegionScheduler as IDisposable)?.Dispose();
            m_parallelRegionScheduler = null;
        }

        /// <summary>
        /// Gets or sets the bulk buffer period (in ms).
        /// </summary>
        /// <returns>The bulk buffer period (in ms).</returns>
        [Saved]
        public int BulkBufferPeriod
        {
            get { return m_bulkBufferPeriod; }

            set
            {
                // This lower limit also bounds how long Record blocks in TryTake before it flushes
                // a partial batch.
                if (value < 100)
                    throw new ArgumentOutOfRangeException("value", "Bulk buffer size must be a positive integer greater than or equals to 100");

                m_bulkBufferPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets the bulk buffer size (in rows).
        /// </summary>
        /// <returns>The bulk buffer size (in rows).</returns>
        [Saved]
        public int BulkBufferSize
        {
            get { return m_bulkBufferSize; }

            set
            {
                // A size of 1 makes every record its own transaction, because the count check in
                // Record passes right after each add.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", "Bulk buffer size must be a positive integer");

                m_bulkBufferSize = value;
            }
        }

        /// <summary>
        /// Enqueues the command to the bulk.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="dbCommand">The command.</param>
        /// <param name="values">The parameters' values.</param>
        public void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (dbCommand == null)
                throw new ArgumentNullException("dbCommand");

            if (values == null)
                throw new ArgumentNullException("values");

            // Checked here so a mismatch fails at the caller. ExecuteRecords checks again because
            // the shared command's parameter list can change before the batch runs.
            if (dbCommand.Parameters.Count != values.Length)
                throw new ArgumentOutOfRangeException("values", string.Format("The number of database command parameters ({0}) is different from the number of arguments sent to the method to update the database", dbCommand.Parameters.Count));

            BlockingCollection<BulkRecord> records;

            lock (m_syncRoot)
            {
                // The buffer and task are created lazily under m_syncRoot, so concurrent callers
                // and CancelAndClear see one queue and one task per database.
                if (!m_buffers.ContainsKey(database))
                {
                    var newBuffer = new BlockingCollection<BulkRecord>();
                    m_buffers.Add(database, newBuffer);
                }

                records = m_buffers[database];

                if (!m_tasks.ContainsKey(database))
                {
                    var buffer = m_buffers[database];
                    // The task is created with the current token, so it never runs Record if the
                    // source is already cancelled. CancelAndClear absorbs the resulting
                    // cancellation.
                    var task = Task.Factory.StartNew(() => Record(database, buffer, m_cts.Token), m_cts.Token, TaskCreationOptions.None, ParallelRegionScheduler);
                    m_tasks.Add(database, task);
                }
            }

            // Added outside the lock, since BlockingCollection is thread-safe; the recording task
            // takes the item on its own thread.
            records.Add(new BulkRecord(dbCommand, values));
        }

        /// <summary>
        /// Posts the bulk commit action.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="action">The actioon to perfoem.</param>
        public void PostBulkCommitAction(IDatabase database, Action<int> action)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (action == null)
                throw new ArgumentNullException("action");

            // A later registration replaces the earlier one, so each database has at most one
            // post-commit action.
            lock (m_postBulkCommitActions)
            {
                if (!m_postBulkCommitActions.ContainsKey(database))
                { m_postBulkCommitActions.Add(database, action); }
                else
                {
                    s_logger.Debug("Post bulk commit action already defined for this database; overriden with new action");
                    m_postBulkCommitActions[database] = action;
                }
            }
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns>The service name.</returns>
        protected override string GetServiceName()
        {
            return "DatabaseRecorderService";
        }

        /// <summary>
        /// This method is called when when the service should be started.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            RefreshThreads();
        }

        /// <summary>
        /// This method is called when when the service should be stopped.
        /// </summary>
        protected override void OnStop()
        {
            // Stopping cancels the recording tasks and waits for them, but keeps the queued
            // records and the scheduler.
            CancelAndClear();
        }

        /// <summary>
        /// Records the database.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="records">All the bulk records.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        private void Record(IDatabase database, BlockingCollection<BulkRecord> records, CancellationToken cancellationToken)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (records == null)
                throw new ArgumentNullException("records");

            // This batch list is owned by this task alone, so it needs no locking.
            var buffer = new List<BulkRecord>();

            // Measures the age of the current batch. It first starts when the task begins, not
            // when the first record arrives, and restarts after every flush.
            var chrono = Stopwatch.StartNew();

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    BulkRecord record;

                    // Blocks for up to BulkBufferPeriod ms. Cancellation during the wait raises
                    // OperationCanceledException, which ends the loop below.
                    if (records.TryTake(out record, BulkBufferPeriod, cancellationToken))
                    {
                        buffer.Add(record);

                        // Example with the defaults: if a record arrives every 300 ms, the fourth,
                        // taken at about 1200 ms, is the first to see the clock past 1000 ms, so
                        // four records are written together. If 1000 records arrive within 200 ms,
                        // the thousandth triggers the write.
                        if (chrono.ElapsedMilliseconds >= BulkBufferPeriod || buffer.Count >= BulkBufferSize)
                        {
                            ExecuteRecords(database, buffer.ToArray(), cancellationToken);

                            buffer.Clear();
                            chrono.Restart();
                        }
                    }
                    else if (buffer.Any())
                    {
                        ExecuteRecords(database, buffer.ToArray(), cancellationToken);

                        buffer.Clear();
                        chrono.Restart();
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    s_logger.ErrorException("Exception recording the database " + database.Name + " will still continue recording", ex);
                }
            }
        }

        private void ExecuteRecords(IDatabase database, IEnumerable<BulkRecord> records, CancellationToken cancellationToken)
        {
            var count = 0;
            // Ticks are 100 ns units and time the whole batch for the trace below.
            var tick = DateTime.Now.Ticks;

            try
            {
                // All records of the batch share one transaction and are committed together by the
                // single Commit below.
                using (var trans = database.BeginTransaction())
                {
                    foreach (var record in records)
                    {
                        // Returning here skips Commit, so the transaction is disposed uncommitted;
                        // the post-commit action and the trace log are skipped too.
                        if (cancellationToken.IsCancellationRequested)
                            return;

                        // A record whose value count no longer matches its command is skipped with
                        // a warning, and the rest of the batch still runs.
                        if (record.Values.Length != record.DbCommand.Parameters.Count)
                        {
                            var message = "DatabaseRecorder2Service.Record() - ERROR - Can't insert record because the number of database command parameters (" +
                                          string.Format("{0}) is different from the number of arguments ({1}) ", record.DbCommand.Parameters.Count, record.Values.Length) +
                                          "sent to the method to update the database. Here is the command text : " + record.DbCommand.CommandText;
                            s_logger.Warn(message);
                        }
                        else
                        {
                            // Values are bound by position just before execution, so one DbCommand
                            // instance can be enqueued many times with different values; parameter
                            // i takes Values[i].
                            for (int i = 0; i < record.Values.Length; i++)
                                record.DbCommand.Parameters[i].Value = record.Values[i];

                            record.DbCommand.Transaction = trans;
                            // Sums the affected-row counts the provider returns. For example,
                            // three single-row inserts add up to 3.
                            count += record.DbCommand.ExecuteNonQuery();
                        }
                    }
                    trans.Commit();
                }

                // The action is looked up under its lock but invoked outside it, so a slow
                // callback does not block PostBulkCommitAction. It runs only after a successful
                // commit.
                Action<int> postAction;
                lock (m_postBulkCommitActions)
                    m_postBulkCommitActions.TryGetValue(database, out postAction);
                if (postAction != null)
                    postAction.Invoke(count);
            }
            catch (Exception ex)
            {
                s_logger.ErrorException("DatabaseRecorderService: exception with database " + database.Name + " will still continue recording", ex);
            }

            // Dividing ticks by 10000 gives milliseconds; for example, 25,000,000 ticks give 2500
            // ms.
            var tickDistance = (DateTime.Now.Ticks - tick) / 10000;
            s_logger.Trace(string.Format("DatabaseRecorderService: has written {0} records on {1} in {2} ms", count, database.Name, tickDistance));
        }

        /// <summary>
        /// Gets or sets the cores to use.
        /// </summary>
        /// <returns>The cores to use.</returns>
        [Saved]
        public bool[] CoresToUse
        {
            get { return m_coresToUse; }
            // The setter only stores the array; it does not call RefreshThreads.
            set { m_coresToUse = value; }
        }

        string ICpuScheduler.Name
        {
            get
            {
                return m_cpuSchedulerName;
            }
        }

        /// <summary>
        /// Gets the parallel region scheduler.
        /// </summary>
        /// <returns>The tasks schuler</returns>
        public TaskScheduler ParallelRegionScheduler
        {
            get { return m_parallelRegionScheduler; }
        }

        /// <summary>
        /// Gets and sets the thread priority.
        /// </summary>
        [Saved]
        public ThreadPriority ThreadPriority
        {
            get { return m_threadPriority; }
            // The setter only stores the value; it does not call RefreshThreads.
            set { m_threadPriority = value; }
        }

        /// <summary>
        /// Refreshes the threads.
        /// </summary>
        public void RefreshThreads()
        {
            // The whole swap runs under m_syncRoot, so EnqueueBulk cannot start a task with the
            // old token or scheduler in between. The same thread re-enters the nested lock in
            // CancelAndClear.
            lock (m_syncRoot)
            {
                CancelAndClear();

                m_cts = new CancellationTokenSource();
                TaskScheduler previous = m_parallelRegionScheduler;
                // The helper receives the current scheduler, and the comparison below handles a
                // result that is that same object.
                m_parallelRegionScheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, "ParallelRegion for " + Name + " database-recorder service", m_parallelRegionScheduler);
                // A core-locked scheduler that was replaced is disposed, so its threads end.
                if (previous != m_parallelRegionScheduler)
                    (previous as IDisposable)?.Dispose();
            }
        }

        private void CancelAndClear()
        {
            lock (m_syncRoot)
            {
                // Null before the first RefreshThreads. The cancelled source is kept here and
                // replaced by RefreshThreads.
                if (m_cts != null)
                    m_cts.Cancel();

                try
                {
                    // Waits while holding m_syncRoot, so EnqueueBulk calls block until every
                    // recording task has left its loop.
                    Task.WaitAll(m_tasks.Values.Select(t => t).ToArray());
                }
                catch (AggregateException ex)
                {
                    // Cancelled tasks are tolerated; Handle throws a new AggregateException if any
                    // other exception is present.
                    ex.Handle(e => e is OperationCanceledException);
                }
                // Only the tasks are dropped; the queues in m_buffers are kept for the next run.
                m_tasks.Clear();
            }
        }

        /// <summary>
        /// Internal container.
        /// </summary>
        private struct BulkRecord
        {
            /// <summary>
            /// The row to record.
            /// </summary>
            public readonly DbCommand DbCommand;

            /// <summary>
            /// The values of db command.
            /// </summary>
            public readonly object[] Values;

            /// <summary>
            /// Initializes a new instance of the <see cref="BulkRecord" /> struct.
            /// </summary>
            /// <param name="dbCommand">The database command.</param>
            /// <param name="values">The database values.</param>
            public BulkRecord(DbCommand dbCommand, object[] values)
            {
                // Stores the shared command reference and the caller's array. ExecuteRecords
                // copies the values into the command's parameters only when the batch runs.
                DbCommand = dbCommand;
                Values = values;
            }
        }
    }
}
