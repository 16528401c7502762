/*
 * Batches parameterised database commands per database and writes them in background transactions.
 * EnqueueBulk puts each command with its values into a buffer kept for that database, starting one
 * consumer task per database on ParallelRegionScheduler. Each consumer commits a batch when it
 * fills up or a time period passes, then runs the post-commit action registered for that database.
 * OnStart and RefreshThreads create a new cancellation source and scheduler, and
 * ShutdownBulkBuffers cancels and waits for all consumers; EnqueueBulk reads that cancellation
 * source, so OnStart or RefreshThreads must run before the first enqueue.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Serialization;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Database.Services.Properties;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Contract for queuing rows to be written in bulk and for being told how many rows each
    /// committed batch affected.
    /// </summary>
    public interface IDatabaseRecorderService
    {
        /// <summary>
        /// Milliseconds the consumer waits for a new entry, and also the age at which a partial
        /// batch is flushed.
        /// </summary>
        int BulkBufferPeriod { get; set; }
        /// <summary>
        /// Number of entries after which a batch is committed without waiting for the period.
        /// </summary>
        int BulkBufferSize { get; set; }

        void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values);
        void PostBulkCommitAction(IDatabase database, Action<int> action);
    }

    [TypeName("DatabaseRecorderService")]
    [Layer(ApplicationLayer.SystemVariables, 0.0)]
    public class DatabaseRecorderService : ProjectComponentContainerService, ICpuScheduler, IDatabaseRecorderService, IDisposable
    {
        static DatabaseRecorderService()
        {
            Logger = LogManager.GetLogger<DatabaseRecorderService>();
        }
        
        public void Dispose()
        {
            ShutdownBulkBuffers();
            ParallelRegionScheduler = null;
        }
        
        [Saved]
        public int BulkBufferPeriod
        {
            get => _bulkBufferPeriod;
            set
            {
                // Values under 100 ms are rejected, so the consumer's wait and flush period is
                // never shorter than 100 ms.
                if (value < 100)
                {
                    throw new ArgumentOutOfRangeException("value", "Wert muss >= 100 sein");
                }
                _bulkBufferPeriod = value;
            }
        }
        [Saved]
        public int BulkBufferSize
        {
            get => _bulkBufferSize;
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", "BulkBufferSize muss >= 1 sein");
                _bulkBufferSize = value;
            }
        }
        [Saved]
        public bool[] CoresToUse
        {
            get => _coresToUse;
            set => _coresToUse = value;
        }
        string ICpuScheduler.Name => _cpuSchedulerName;
        
        public TaskScheduler ParallelRegionScheduler
        {
            get => _parallelRegionScheduler;
            private set
            {
                // Returning on an equal value keeps the current scheduler from disposing itself
                // when RefreshThreads gets the same instance back.
                if (_parallelRegionScheduler == value)
                    return;
                // A replaced processor-locked scheduler is disposed here, so setting null in
                // Dispose also releases it.
                if (_parallelRegionScheduler is ProcessorLockedTaskScheduler processorLockedTaskScheduler)
                    processorLockedTaskScheduler.Dispose();
                _parallelRegionScheduler = value;
            }
        }
        
        [Saved]
        public ThreadPriority ThreadPriority
        {
            get => _threadPriority;
            set => _threadPriority = value;
        }

        public void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (dbCommand == null)
                throw new ArgumentNullException("dbCommand");

            if (values == null)
                throw new ArgumentNullException("values");

            // Each value maps by position to one command parameter, so the counts must match
            // before the entry is queued.
            if (dbCommand.Parameters.Count != values.Length)
            {
                throw new ArgumentOutOfRangeException("values", "Anzahl der Spalten im INSERT Befehl stimmt nicht mit übergebenen Werten überein "
                                                                                 + string.Format("| ({0})", dbCommand.Parameters.Count));
            }
            BlockingCollection<BulkEntry> bulkBuffer;

            #region BEGIN LOCK

            lock (_bulkBufferSyncRoot)
            {
                // Prüfen ob ein Buffer für diese Datenbank existiert. Falls nicht, wird
                // ein neuer Buffer angelegt
                if (!_databaseToBulkBufferDictionary.ContainsKey(database))
                {
                    _databaseToBulkBufferDictionary.Add(database, new BlockingCollection<BulkEntry>());
                }
                bulkBuffer = _databaseToBulkBufferDictionary[database];

                // Sicheres Starten des Bulk - Tasks für diese Datenbank
                if (!_dbRecordingBufferTasks.ContainsKey(database))
                {
                    var buffer = _databaseToBulkBufferDictionary[database];
                    // The consumer is bound to the token current at start time; a later
                    // RefreshThreads cancels it through that token.
                    var task = Task.Factory.StartNew(() => BulkRecordingTask(database,
                        buffer, _bulkBufferTaskAccessCancellationToken.Token),
                        _bulkBufferTaskAccessCancellationToken.Token, TaskCreationOptions.None, ParallelRegionScheduler);

                    _dbRecordingBufferTasks.Add(database, task);
                }
            }

            #endregion

            // Nun existiert der Buffer und wird mit neuen Daten gefüllt
            bulkBuffer.Add(new BulkEntry(dbCommand, values));
        }

        public void PostBulkCommitAction(IDatabase database, Action<int> action)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (action == null)
                throw new ArgumentNullException("action");

            // One action is kept per database and a later registration replaces it; CommitBulk
            // takes the same lock before calling it.
            lock (_postBulkCommitActionByDatabaseDictionary)
            {
                if (!_postBulkCommitActionByDatabaseDictionary.ContainsKey(database))
                {
                    _postBulkCommitActionByDatabaseDictionary.Add(database, action);
                }
                else // schon vorhanden, es wird das Delegate getauscht
                {
                    Logger.Debug("Mehrere Aufrufe von der gleichen Datenbank für !Bulk!-Aktion. Ersetze letzen Aufruf mit aktuellem Aufruf");
                    _postBulkCommitActionByDatabaseDictionary[database] = action;
                }
            }
        }

        protected override string GetServiceName() => "CognexDesignerDatabaseRecordingService";
        
        protected override void OnStart()
        {
            base.OnStart();

            // Task für BulkBuffering starten
            RefreshThreads();
        }
        protected override void OnStop()
        {
            ShutdownBulkBuffers();
        }
        /// <summary>
        /// Example with a period of 500 ms and a size of 100: the 100th queued entry triggers a
        /// commit at once. Entries arriving slowly are committed with the first entry taken once
        /// 500 ms have passed since the last commit. A 500 ms gap with nothing to take flushes
        /// whatever is pending.
        /// </summary>
        private void BulkRecordingTask(IDatabase database, BlockingCollection<BulkEntry> buffer, CancellationToken cancellationToken) // Takes entries from {buffer} and inserts them into db
        {
            if (database == null)
                throw new ArgumentNullException("database");
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            var entries = new List<BulkEntry>();
            var timer = Stopwatch.StartNew();

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // TryTake blocks up to BulkBufferPeriod milliseconds and throws
                    // OperationCanceledException when the token is cancelled, which ends the loop
                    // below.
                    if (buffer.TryTake(out BulkEntry entry, BulkBufferPeriod, cancellationToken))
                    {
                        entries.Add(entry);

                        // The period and size are read again on every pass, so changes to these
                        // properties take effect without a restart.
                        if (timer.ElapsedMilliseconds >= BulkBufferPeriod || entries.Count >= BulkBufferSize)
                        {
                            // ToArray passes a copy, because the list is cleared right after the
                            // commit.
                            CommitBulk(database, entries.ToArray(), cancellationToken);
                            entries.Clear();
                            timer.Restart();
                        }
                    }
                    else if (entries.Any())
                    {
                        CommitBulk(database, entries.ToArray(), cancellationToken);
                        entries.Clear();
                        timer.Restart();
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Other exceptions are only logged and the loop keeps running; entries in this
                    // batch that were not committed stay in the list for the next commit.
                    Logger.ErrorException("Unerwartete Ausnahme im Datenbank-Buffering-Task bei der Datenbank " + ((IProjectComponent)database).Name + ".", ex);
                }
            }
        }
        /// <summary>
        /// All entries are executed in one transaction and committed together. The post-commit
        /// action receives the total of ExecuteNonQuery results. Errors are logged and not
        /// rethrown, so the consumer loop continues.
        /// </summary>
        private void CommitBulk(IDatabase database, IEnumerable<BulkEntry> entries, CancellationToken cancellationToken) // Inserts the rows contained in {entries} into the database {database}
        {
            var rowsAffected = 0;

            var startTime = DateTime.Now.Ticks;

            try
            {
                using (var transaction = database.BeginTransaction())
                {
                    foreach (var entry in entries)
                    {
                        // On cancellation the method returns inside the using block. The
                        // transaction is disposed without Commit, and the post-commit action and
                        // trace line are skipped.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }
                        // Mismatched entries are logged and skipped; the rest of the batch is
                        // still executed and committed.
                        if (entry.Values.Length != entry.Command.Parameters.Count)
                        {
                            string msg = "Ein Record konnte aufgrund einer Inkonsistenz zwischen DbCommand und den DbParameters nicht aufgezeichnet werden: " +
                                                 string.Format("Mögliche Anzahl an Parametern {0} != Anzahl der übergebenen Parameter {1}", entry.Command.Parameters.Count
                                                     , entry.Values.Length) + ", Befehl " + entry.Command.CommandText;
                            Logger.Warn(msg);
                        }
                        else
                        {
                            for (var i = 0; i < entry.Values.Length; i++)
                            {
                                // Parameters are filled by position, and the DbCommand instance is
                                // shared, so entries that use the same command overwrite its
                                // values one after another within this loop.
                                entry.Command.Parameters[i].Value = entry.Values[i];
                            }

                            // The command is bound to the current batch's transaction before it
                            // runs.
                            entry.Command.Transaction = transaction;

                            rowsAffected += entry.Command.ExecuteNonQuery();
                        }

                    }
                    transaction.Commit();
                }

                lock (_postBulkCommitActionByDatabaseDictionary)
                {
                    if (_postBulkCommitActionByDatabaseDictionary.ContainsKey(database))
                    {
                        _postBulkCommitActionByDatabaseDictionary[database](rowsAffected);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Unerwartete Ausnahme bei der Datenbank " + ((IProjectComponent)database).Name + ".", ex);
            }

            // Ticks are 100 ns units, so dividing by 10000 gives milliseconds; for example
            // 25,000,000 ticks become 2500 ms.
            var duration = (DateTime.Now.Ticks - startTime) / 10000; // convert ticks to milliseconds

            Logger.Trace(string.Format("Aufgezeichnet: {0} nach {1} in {2} msec", rowsAffected, ((IProjectComponent)database).Name, duration));
        }

        /// <summary>
        /// Pairs a command with the values for one execution of it.
        /// </summary>
        private struct BulkEntry
        {
            public BulkEntry(DbCommand command, object[] values)
            {
                Command = command;
                Values = values;
            }

            public DbCommand Command;
            public object[] Values;
        }

        /// <summary>
        /// Stops all consumers and then prepares a new token and scheduler. Consumers are started
        /// again lazily by EnqueueBulk.
        /// </summary>
        public void RefreshThreads()
        {
            lock (_bulkBufferSyncRoot)
            {
                // Monitor locks are reentrant, so the nested lock in ShutdownBulkBuffers on the
                // same object does not deadlock.
                ShutdownBulkBuffers(); // brute force restart of all buffer threads

                _bulkBufferTaskAccessCancellationToken = new CancellationTokenSource();

                // The current scheduler is passed in, so the helper can return it again; the
                // property setter disposes the old one only when a different instance comes back.
                ParallelRegionScheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, "DatabaseRecorder (" + base.Name + ")", ParallelRegionScheduler);
            }
        }

        private void ShutdownBulkBuffers() // Beendet die Backgroundtasks
        {
            lock (_bulkBufferSyncRoot)
            {
                _bulkBufferTaskAccessCancellationToken?.Cancel();

                // Waiting on continuations instead of the tasks themselves keeps WaitAll from
                // throwing when a consumer ended cancelled or faulted.
                Task.WaitAll(_dbRecordingBufferTasks.Values.Select(t => t.ContinueWith(_ => { }, TaskScheduler.Default)).ToArray()); // Warte Aktionen der Einzelnen Buffer - Tasks ab
                _dbRecordingBufferTasks.Clear();
            }
        }

        private static readonly ILogger Logger;

        /// <summary>
        /// Guards the buffer and task dictionaries and the cancellation source while consumers are
        /// started, shut down or restarted.
        /// </summary>
        private readonly object _bulkBufferSyncRoot = new object();
        private readonly Dictionary<IDatabase, BlockingCollection<BulkEntry>> _databaseToBulkBufferDictionary = new Dictionary<IDatabase, BlockingCollection<BulkEntry>>();
        private readonly Dictionary<IDatabase, Task> _dbRecordingBufferTasks = new Dictionary<IDatabase, Task>();
        /// <summary>
        /// Guarded by locking the dictionary itself, both when an action is registered and when it
        /// is invoked after a commit.
        /// </summary>
        private readonly Dictionary<IDatabase, Action<int>> _postBulkCommitActionByDatabaseDictionary = new Dictionary<IDatabase, Action<int>>();
        private CancellationTokenSource _bulkBufferTaskAccessCancellationToken;

        private int _bulkBufferPeriod;
        private int _bulkBufferSize;
        private bool[] _coresToUse;
        private string _cpuSchedulerName;
        private TaskScheduler _parallelRegionScheduler;
        private ThreadPriority _threadPriority;
    }
}
