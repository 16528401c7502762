using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Database.Services.Internal
{
	/// <summary>
	/// The DatabaseRecorderService is singleton service taking care of the 
	/// recording of different accessed databases.
	/// </summary>
	[TypeName("DatabaseRecorderService")]
	[Layer(ApplicationLayer.VisionTool, 0.0d)]
	public class DatabaseRecorderService : ProjectComponentContainerService, ICpuScheduler, IDatabaseRecorderService, IDisposable
	{

		/// <summary>
		/// Disposes all the resources associated with this system.
		/// </summary>
		public void Dispose()
		{
			Stop();
			ParallelRegionScheduler = null;
		}

		#region Bulk Storage Configuration

		private int _bulkBufferPeriod = 500;

		/// <summary>
		/// The time period in ms that the database writer will batch datalogs into one giant transaction.
		/// </summary>
		[Saved()]
		public int BulkBufferPeriod
		{
			get
			{
				return _bulkBufferPeriod;
			}
			set
			{
				// Values below 100 ms are rejected, so a writer thread never polls the queue more
				// often than every 100 ms.
				if (value < 100)
					throw new ArgumentOutOfRangeException(nameof(BulkBufferPeriod), Resources.BulkRecordTimingRangeErrorText);

				_bulkBufferPeriod = value;
			}
		}

		private int _bulkBufferSize = 50;


		/// <summary>
		/// The size that the bulk buffer will grow to before forcing a write.
		/// </summary>
		[Saved()]
		public int BulkBufferSize
		{
			get
			{
				return _bulkBufferSize;
			}
			set
			{
				// Zero or negative would make every item trigger a commit check that could never
				// be satisfied sensibly; 1 means each item is committed on its own.
				if (value < 1)
					throw new ArgumentOutOfRangeException(nameof(BulkBufferSize), "The buffer must be 1 or greater");

				_bulkBufferSize = value;
			}
		}

		/// <summary>
		/// A structure for storing all the information required to execute a command against a database.
		/// </summary>
		private struct bulkActions
		{
			public bulkActions(DbCommand command, object[] values)
			{
				this.command = command;
				this.values = values;
			}

			public DbCommand command;
			public object[] values;
		}

		/// <summary>
		/// A private dictionary of the collections used to sort the requests.
		/// </summary>
		Dictionary<IDatabase, BlockingCollection<bulkActions>> _bulkCollections = new Dictionary<IDatabase, BlockingCollection<bulkActions>>();

		/// <summary>
		/// The object used to synchronise access to the writer tasks.
		/// </summary>
		readonly object _bulkLock = new object();

		/// <summary>
		/// The writer tasks, one per database
		/// </summary>
		Dictionary<IDatabase, Task> bulkTasks = new Dictionary<IDatabase, Task>();

		/// <summary>
		/// A cancellation token to kill the writer threads.
		/// </summary>
		CancellationTokenSource bulkCancellationTokenSource;


		/// <summary>
		/// Adds a command to the bulk execute queue. The command will be executed as part of a transaction within a batch.
		/// Note, the values in the command parameters will be ignored.
		/// </summary>
		/// <param name="database">The database to write the command to</param>
		/// <param name="dbCommand">The command to execute. The parameter names must match the order of the values.</param>
		/// <param name="values">The values to write. Must match the order of the parameter names in the command.</param>
		public void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values)
		{
			if (database == null)
				throw new ArgumentNullException("database");

			if(dbCommand == null)
				throw new ArgumentNullException("dbCommand");

			if (values == null)
				throw new ArgumentNullException("values");

			// Checked here so a mismatched request fails at the caller instead of being skipped
			// later on the writer thread.
			if (dbCommand.Parameters.Count != values.Length)
				throw new ArgumentOutOfRangeException("values", "Expecting to have the same number of values in the command parameter list as in the command value array, however there was a difference of " + dbCommand.Parameters.Count);

			// The collection is looked up or created under _bulkLock together with the writer task.
			BlockingCollection<bulkActions> target;
			lock (_bulkLock)
			{
				if (!_bulkCollections.ContainsKey(database))
				{
					_bulkCollections.Add(database, new BlockingCollection<bulkActions>());
				}
				target = _bulkCollections[database];
				// One writer task per database; the task is started before the first item is added
				// and blocks in TryTake until it arrives.
				if (!bulkTasks.ContainsKey(database))
				{
					var collection = _bulkCollections[database];
					bulkTasks.Add(database,
						Task.Factory.StartNew(() => BulkThread(database, collection, bulkCancellationTokenSource.Token), CancellationToken.None, TaskCreationOptions.None, ParallelRegionScheduler));
				}
			}
			// The add happens after the lock is released, so an item queued during Stop may stay
			// in the collection until a later writer task is started for it.
			target.Add(new bulkActions(dbCommand, values));
		}

		Dictionary<IDatabase, Action<int>> _postBulkCommitAction = new Dictionary<IDatabase, Action<int>>();

		/// <summary>
		/// An action to perform after the database has confirmed that it has written all the bulk records.
		/// The action will be invoked the same thread will would have been if the write had been performed
		/// within a transaction.
		/// </summary>
		/// <param name="database">The database to register the action callback with</param>
		/// <param name="action">The action to invoke</param>
		public void PostBulkCommitAction(IDatabase database, Action<int> action)
		{
			if(database == null)
				throw new ArgumentNullException("database");
			if(action == null)
				throw new ArgumentNullException("action");
			// Only one callback per database is kept; a second registration replaces the first.
			lock (_postBulkCommitAction)
			{
				if (!_postBulkCommitAction.ContainsKey(database))
					_postBulkCommitAction.Add(database, action);
				else
				{
					XLogger.Debug("The same database has already registered a bulk commit action, replacing the old callback in the database.");
					_postBulkCommitAction[database] = action;
				}
			}
		}

		#endregion

		/// <summary>
		/// A static instance of the XLogger system for logging severe errors only within the database processing system
		/// </summary>
		static readonly ILogger XLogger = LogManager.GetLogger<DatabaseRecorderService>();

		#region Overrides of ProjectComponentContainerService

		protected override string GetServiceName()
		{
			return GetType().Name;
		}

		protected override void OnStart()
		{
			base.OnStart();
			// RefreshThreads creates the cancellation source that EnqueueBulk relies on, so
			// enqueuing before start fails.
			RefreshThreads();
		}

		/// <summary>
		/// Called to end the reader objects
		/// </summary>
		protected override void OnStop()
		{
			Stop();
		}

		#endregion


		/// <summary>
		/// Starts a single writer object to process the submissions for a database
		/// </summary>
		/// <param name="database">The database to start a copy for</param>
		/// <param name="collection">Some data collected to process</param>
		/// <param name="cancellationToken">A cancellation token to signal shutdown</param>
		private void BulkThread(IDatabase database, BlockingCollection<bulkActions> collection, CancellationToken cancellationToken)
		{
			if (database == null)
				throw new ArgumentNullException("database");

			if (collection == null)
				throw new ArgumentNullException("collection");

			// Items buffered here and not yet committed are dropped when cancellation ends the
			// loop.
			var bb = new List<bulkActions>();

			var sw = Stopwatch.StartNew();
			while (!cancellationToken.IsCancellationRequested)
			{
				try
				{
					bulkActions sqlobject;
					// Waits at most one BulkBufferPeriod, so a partial batch is still committed
					// once the queue goes idle.
					if (collection.TryTake(out sqlobject, BulkBufferPeriod, cancellationToken))
					{
						bb.Add(sqlobject);

						// See if we need to process the batch of items
						if (sw.ElapsedMilliseconds >= BulkBufferPeriod || bb.Count >= BulkBufferSize)
						{
							ProcessBulkTransaction(database, bb.ToArray(), cancellationToken);
							bb.Clear();
							sw.Restart();
						}
					}
					else
					{
						// Nothing was injected into the concurrent queue for this period
						// Still need to store the bb buffer if we have accumulated items
						if (bb.Any())
						{
							ProcessBulkTransaction(database, bb.ToArray(), cancellationToken);
							bb.Clear();
							sw.Restart();
						}
					}
				}
				catch (OperationCanceledException)
				{
					// Cancellation ends the thread without flushing the buffer.
					return;
				}
				catch (Exception ex)
				{
					// Other errors are logged and the loop continues, so one failing batch does
					// not stop recording for that database.
					XLogger.ErrorException("Database recording thread encountered an error on database : " + database.Name, ex);
				}

			}
		}

		/// <summary>
		/// Processes a block of bulk instructions
		/// </summary>
		/// <param name="database">The database to apply the dbCommands to.</param>
		/// <param name="actions">The set of commands to execute</param>
		/// <param name="cancellationToken">A cancellation token to fully shut down the recording work.</param>
		private void ProcessBulkTransaction(IDatabase database, IEnumerable<bulkActions> actions, CancellationToken cancellationToken)
		{
			int recordsWritten = 0;
			long ticksActionStart = DateTime.Now.Ticks;

			try
			{
				using (DbTransaction dbTransaction = database.BeginTransaction())
				{
					foreach (var s in actions)
					{
						// Returning here disposes the transaction without committing, so the whole
						// batch is rolled back.
						if (cancellationToken.IsCancellationRequested)
							return;

						if (s.values.Length != s.command.Parameters.Count)
						{
							var msg = "Cannot execute the SQL command because the command parameters (" + s.command.Parameters.Count + ") does not match the number of values provided (" + s.values.Length + ")." +
									  "The Sql Command is: " + s.command.CommandText;
							XLogger.Warn(msg);
						}
						else
						{
							// Values are bound by position, not by name, so the parameter order in
							// the command must match the value array.
							for (int n = 0; n < s.values.Length; n++)
								s.command.Parameters[n].Value = s.values[n];

							// Each queued command object is reused across batches, so its
							// transaction is reassigned every time.
							s.command.Transaction = dbTransaction;
							recordsWritten += s.command.ExecuteNonQuery();
						}
					}
					dbTransaction.Commit();
				}

				// Runs only after a successful commit and on the writer thread; an exception from
				// the callback is logged like a write failure.
				Action<int> postAction;
				lock (_postBulkCommitAction)
				{
					_postBulkCommitAction.TryGetValue(database, out postAction);
				}
				if (postAction != null)
					postAction(recordsWritten);
			}
			catch (Exception ex)
			{
				XLogger.ErrorException("Database recording thread encountered an error on database " + database.Name, ex);
			}

			// Measure the processing time
			var ticksActionElapsed = (DateTime.Now.Ticks - ticksActionStart) / TimeSpan.TicksPerMillisecond;
			XLogger.Trace("Write block of " + recordsWritten + " records written on: " + database.Name + " over " + ticksActionElapsed + " ms");
		}

		#region Cpu Dependencies

		/// <summary>
		/// Gets or sets which cpu this dice should be operate on
		/// </summary>
		[Saved()]
		public bool[] CoresToUse { get; set; }


		string ICpuScheduler.Name { get; } = Resources.DatabaseRecording;

		TaskScheduler _parallelRegionScheduler;

		/// <summary>
		/// The Task Scheduler to control the CPU allocation for the threads
		/// </summary>
		public TaskScheduler ParallelRegionScheduler
		{
			get { return _parallelRegionScheduler; }
			private set
			{
				// The old scheduler is disposed only when it is replaced, never when the same
				// instance is assigned again.
				if (_parallelRegionScheduler == value)
					return;
				var s = _parallelRegionScheduler as ProcessorLockedTaskScheduler;
				s?.Dispose();
				_parallelRegionScheduler = value;
			}
		}

		/// <summary>
		/// Refreshes the threads
		/// </summary>
		public void RefreshThreads()
		{
			lock (_bulkLock)
			{
				// Existing writers are cancelled and awaited before the scheduler changes; new
				// tasks start on the next EnqueueBulk.
				Stop();

				// Create the appropriate task schedulers
				bulkCancellationTokenSource = new CancellationTokenSource();

				// If every usable core is selected, pinning gives nothing, so the default pool
				// scheduler is used.
				if (ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse, CpuInfo.PhysicalCoreCount).All(c => c))
				{
					// No core affinity sets needed
					ParallelRegionScheduler = TaskScheduler.Default;
					return;
				}

				// An existing pinned scheduler is reused and only its affinity changes, so no
				// thread set is rebuilt.
				ProcessorLockedTaskScheduler processorLockedTaskScheduler = ParallelRegionScheduler as ProcessorLockedTaskScheduler;
				if (processorLockedTaskScheduler == null)
					processorLockedTaskScheduler = new ProcessorLockedTaskScheduler(this.Name + " WorkerThread", ThreadPriority.BelowNormal);
				processorLockedTaskScheduler.ChangeProcessorAffinity(CoresToUse);
				ParallelRegionScheduler = processorLockedTaskScheduler;
			}
		}

		#endregion

		private void Stop()
		{
			lock (_bulkLock)
			{
				// Cancellation alone does not remove the writers; WaitAll blocks until each
				// BulkThread returns, then the table is cleared so new tasks can be created.
				if (bulkCancellationTokenSource != null)
					bulkCancellationTokenSource.Cancel();
				Task.WaitAll(bulkTasks.Values.Select(t => t).ToArray());

				bulkTasks.Clear();
			}
		}
	}
}
