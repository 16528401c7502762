namespace Cognex.Designer.Database.Services.Internal
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Diagnostics;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Implementation;
  using Cognex.Designer.Implementation.Threading;
  using Cognex.Diagnostics.Logging;

  [Layer(ApplicationLayer.Services, 0)]
  [TypeName("DatabaseRecorderService")]
  public class DatabaseRecorderService : ProjectComponentContainerService, Core.Internal.Process.ICpuScheduler, IDatabaseRecorderService, IDisposable
  {
    /// <summary>
    /// Instance of the log
    /// </summary>
    private static readonly Cognex.Diagnostics.Logging.Logger Logger = LogManager.GetLogger<DatabaseRecorderService>();

    private readonly object syncRoot = new object();

    private readonly Dictionary<IDatabase, BlockingCollection<DbCommandQueue>> bulkCommandQueues = new Dictionary<IDatabase, BlockingCollection<DbCommandQueue>>();
    private readonly Dictionary<IDatabase, Task> bulkWorkerTasks = new Dictionary<IDatabase, Task>();
    private readonly Dictionary<IDatabase, Action<int>> commitActions = new Dictionary<IDatabase, Action<int>>();

    private CancellationTokenSource poolShutdownHandle;

    private int bulkBufferPeriod;
    private int bulkBufferSize;
    private string schedulerName;

    /// <summary>
    /// Cleans up after a service.
    /// </summary>
    public void Dispose()
    {
      this.Cleanup();
      (this.ParallelRegionScheduler as IDisposable)?.Dispose();
      this.ParallelRegionScheduler = null;
    }

    /// <summary>
    /// Gets or sets the bulk buffer period.
    /// </summary>
    /// <value>The bulk buffer period.</value>
    [Core.Saved]
    public int BulkBufferPeriod
    {
      get
      {
        return this.bulkBufferPeriod;
      }

      set
      {
        // The minimum of 100 ms also bounds the TryTake wait, so the worker checks for work at
        // least this often.
        if (value < 100)
        {
          throw new ArgumentOutOfRangeException("value", "The bulk buffer period must be at least 100 ms.");
        }

        this.bulkBufferPeriod = value;
      }
    }

    /// <summary>
    /// Gets or sets the bulk buffer size.
    /// </summary>
    /// <value>The bulk buffer size in insert commands / database transactions.</value>
    [Core.Saved]
    public int BulkBufferSize
    {
      get
      {
        return this.bulkBufferSize;
      }

      set
      {
        // A size of 1 writes every item in its own transaction.
        if (value < 1)
        {
          throw new ArgumentOutOfRangeException("value", "The bulk buffer must be at least 1 element.");
        }

        this.bulkBufferSize = value;
      }
    }

    /// <summary>
    /// Enqueues a bulk command to be executed as a transaction.
    /// Similar to "Enqueue", this method does NOT support returning values from the database
    /// </summary>
    /// <param name="database">Database to address</param>
    /// <param name="dbCommand">DbCommand instance consisting of all necessary parameters to process (INSERT)</param>
    /// <param name="values">Object[] array of all values to be inserted. Order and size must exactly match the database column composition</param>
    public void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values)
    {
      if (database == null)
      {
        throw new ArgumentNullException("database");
      }

      if (dbCommand == null)
      {
        throw new ArgumentNullException("dbCommand");
      }

      if (values == null)
      {
        throw new ArgumentNullException("values");
      }

      if (dbCommand.Parameters.Count != values.Length)
      {
        throw new ArgumentOutOfRangeException("values", "Values array must have the same size as the number of elements in the command. Parameter count: " + string.Format("{0}", dbCommand.Parameters.Count));
      }

      // The queue is looked up and created under syncRoot, so two first calls for the same
      // database on different threads share one queue.
      BlockingCollection<DbCommandQueue> commandQueue;

      // Create the thread a-priori. Shutdown will still work, even if some or all worker threads had not been created.
      lock (this.syncRoot)
      {
        if (!this.bulkCommandQueues.ContainsKey(database))
        {
          this.bulkCommandQueues.Add(database, new BlockingCollection<DbCommandQueue>());
        }

        commandQueue = this.bulkCommandQueues[database];
        if (!this.bulkWorkerTasks.ContainsKey(database))
        {
          // The worker gets the token of the current poolShutdownHandle, so only a Cleanup cancels
          // it. RefreshThreads must have run first, since the handle and the scheduler are only
          // created there.
          Task bulkWorkerTask = Task.Factory.StartNew(() => this.BulkWork(database, commandQueue, this.poolShutdownHandle.Token), this.poolShutdownHandle.Token, TaskCreationOptions.None, this.ParallelRegionScheduler);
          this.bulkWorkerTasks.Add(database, bulkWorkerTask);
        }
      }

      // The item is added after the worker exists, so the worker reads from the same
      // BlockingCollection that was captured for it under the lock.
      commandQueue.Add(new DbCommandQueue(dbCommand, values));
    }
    
    /// <summary>
    /// Registers a Post bulk commit action. Action will be executed after each successfull bulk processing and passed the number of rows processed in the last execution.
    /// </summary>
    /// <param name="database">The target database</param>
    /// <param name="action">Action that will be executed after every successful bulk transaction commit</param>
    public void PostBulkCommitAction(IDatabase database, Action<int> action)
    {
      if (database == null)
      {
        throw new ArgumentNullException("database");
      }

      if (action == null)
      {
        throw new ArgumentNullException("action");
      }

      // Only one action is kept per database. A second registration replaces the first.
      lock (this.commitActions)
      {
        if (!this.commitActions.ContainsKey(database))
        {
          this.commitActions.Add(database, action);
        }
        else
        {
          Logger.Debug("The action for the database is being overridden!");
          this.commitActions[database] = action;
        }
      }
    }

    /// <summary>
    /// Gets the name of this service.
    /// </summary>
    /// <returns>The name of this service</returns>
    protected override string GetServiceName()
    {
      return "Database Recorder Service";
    }

    /// <summary>
    /// Called when the service is started
    /// </summary>
    protected override void OnStart()
    {
      base.OnStart();
      this.RefreshThreads();
    }

    /// <summary>
    /// Called when the service is stopped.
    /// </summary>
    protected override void OnStop()
    {
      this.Cleanup();
    }

    /// <summary>
    /// The main processing loop for the background bulk writing thread
    /// </summary>
    /// <param name="d">Database connection to work with</param>
    /// <param name="bq">Blocking collection used for queueing work items to the background thread</param>
    /// <param name="abortSignal">Send a cancel to this token to abort this thread</param>
    private void BulkWork(IDatabase d, BlockingCollection<DbCommandQueue> bq, CancellationToken abortSignal)
    {
      if (d == null)
      {
        throw new ArgumentNullException("d");
      }

      if (bq == null)
      {
        throw new ArgumentNullException("bq");
      }

      var bulkList = new List<DbCommandQueue>();
      Stopwatch timeSinceLastBulk = Stopwatch.StartNew();
      while (!abortSignal.IsCancellationRequested)
      {
        try
        {
          /* 
           * This operation will throw OperationCanceledException if the token is canceled 
           * Thus the thread can be aborted and shutdown in a reasonable amount of time
           */
          DbCommandQueue dbCommandQueue;
          // TryTake waits at most BulkBufferPeriod ms, so a partial batch is still flushed about
          // one period after the last item arrived even when no further items come.
          if (bq.TryTake(out dbCommandQueue, this.BulkBufferPeriod, abortSignal))
          {
            bulkList.Add(dbCommandQueue);    // An item was delivered - add it to the bulk collector

            // Check if the time is up and we should execute the bulk. Executes are guaranteed to be at least BulkBufferPeriod apart.
            // Additionally, check if we have already hit the bulk buffer size limit. This prevents overeager bursts of bulk transactions.
            if (timeSinceLastBulk.ElapsedMilliseconds >= this.BulkBufferPeriod || bulkList.Count >= this.BulkBufferSize)
            {
              this.DoBulkInsert(d, bulkList.ToArray(), CancellationToken.None);
              bulkList.Clear(); // Reset the list
              timeSinceLastBulk.Restart();
            }
          }
          else if (bulkList.Any())
          {
            // No new entry delivered - but the time is up and there's still work left. Do a bulk insert!
            // (Code duplication is on purpose)
            this.DoBulkInsert(d, bulkList.ToArray(), CancellationToken.None);
            bulkList.Clear(); // Reset the list
            timeSinceLastBulk.Restart();
          }
        }
        catch (OperationCanceledException)
        {
          // Cancel flag set -> finish operation silently
          break;
        }
        catch (Exception e)
        {
          Logger.ErrorException("Exception in bulk worker thread for database driver " + d.Name + " occurred!", e);
        }
      }

      if (bulkList.Any())
      {
        this.DoBulkInsert(d, bulkList.ToArray(), CancellationToken.None);
      }
    }

    /// <summary>
    /// Core methods of the bulk worker thread, performs the actual bulk DB operation by building a transaction and committing it
    /// </summary>
    /// <param name="d">The database object</param>
    /// <param name="p">The bulk package collected in the worker thread</param>
    /// <param name="abortSignal">The cancel signal to check against from time to time in order to ensure shutting execution and returning aborted transactions</param>
    private void DoBulkInsert(IDatabase d, IEnumerable<DbCommandQueue> p, CancellationToken abortSignal)
    {
      int totalRows = 0;
      var startTime = DateTime.Now.Ticks;
      try
      {
        using (var transaction = d.BeginTransaction())
        {
          foreach (var q in p)
          {
            // A return here drops the batch. Disposing the transaction without Commit rolls back
            // the commands already run, and no commit action is called.
            if (abortSignal.IsCancellationRequested)
            {
              return;
            }

            // Check if parameters have the correct length
            if (q.values.Length != q.dbCommand.Parameters.Count)
            {
              string errorMsg = "Bulk insert to database failed. The number of items don't match. " +
                                string.Format(
                                  "Expected #items in parameter list: {0} received: {1}",
                                  q.dbCommand.Parameters.Count,
                                  q.values.Length) +
                                " / Command: " + q.dbCommand.CommandText;
              Logger.Warn(errorMsg);
              continue;
            }

            // Copy objects to command parameters
            for (int k = 0; k < q.values.Length; k++)
            {
              // Values are copied into the shared command right before it runs. This is why one
              // DbCommand can be enqueued many times with different values.
              q.dbCommand.Parameters[k].Value = q.values[k];
            }

            q.dbCommand.Transaction = transaction;
            totalRows += q.dbCommand.ExecuteNonQuery();
          }

          transaction.Commit(); // All done, patient's on the table.
        }

        // Execute the post commit action
        Action<int> commitAction;
        lock (this.commitActions)
        {
          this.commitActions.TryGetValue(d, out commitAction);
        }

        if (commitAction != null)
        {
          commitAction.Invoke(totalRows);
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException("Bulk insert to database " + d.Name + " failed. Reason:", exception);
      }

      // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. For example,
      // 25,000,000 ticks gives 2500 ms.
      long bulkTime = (DateTime.Now.Ticks - startTime) / 10000;
      Logger.Trace(string.Format("Inserted {0} rows to database {1} in {2} ms", totalRows, d.Name, bulkTime));
    }

    /// <summary>
    /// Gets or sets the cores to use
    /// </summary>
    [Core.Saved]
    public bool[] CoresToUse { get; set; }

    /// <summary>
    /// Gets the name of the cpu-scheduler
    /// </summary>
    string Core.Internal.Process.ICpuScheduler.Name
    {
      get
      {
        return this.schedulerName;
      }
    }

    /// <summary>
    /// Gets the task scheduler for cpu-bound work
    /// </summary>
    public TaskScheduler ParallelRegionScheduler { get; private set; }

    /// <summary>
    /// Gets or sets the priority for threads run by this scheduler
    /// </summary>
    [Core.Saved]
    public ThreadPriority ThreadPriority { get; set; }

    /// <summary>
    /// Refreshes cpu-bound threads after a property change
    /// </summary>
    public void RefreshThreads()
    {
      lock (this.syncRoot)
      {
        // Cleanup cancels and waits for the old workers before the new token and scheduler replace
        // them. Items still queued stay in bulkCommandQueues, and a worker for that database is
        // started again on the next EnqueueBulk.
        this.Cleanup();
        this.poolShutdownHandle = new CancellationTokenSource(); // Prepare pool shutdown.

        TaskScheduler previous = this.ParallelRegionScheduler;
        this.ParallelRegionScheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, "Database Recorder [" + this.Name + "]", this.ParallelRegionScheduler);
        // A core-locked scheduler that was replaced is disposed, so its threads end.
        if (previous != this.ParallelRegionScheduler)
          (previous as IDisposable)?.Dispose();
      }
    }

    /// <summary>
    /// Does cleanup work when the service is disposed or shut down
    /// </summary>
    private void Cleanup()
    {
      lock (this.syncRoot)
      {
        // Clean up service pool - we economize on resources
        if (this.poolShutdownHandle != null)
        {
          this.poolShutdownHandle.Cancel();
        }
        
        // Wait until all workers have finished work
        try
        {
          Task.WaitAll(this.bulkWorkerTasks.Values.Select(t => t).ToArray());  // ToArray necessary because WaitAll wants an array!
        }
        catch (AggregateException)
        {
          // Tasks cancelled before they ran end here; the workers themselves log their errors.
        }

        // The queues are kept, so a later EnqueueBulk starts a fresh worker on the same collection
        // and any items left in it are written.
        this.bulkWorkerTasks.Clear();
      }
    }

    /// <summary>
    /// Internal data structure used to pass bulk commands from the producer to the bulk worker thread
    /// </summary>
    private struct DbCommandQueue
    {
      public readonly DbCommand dbCommand;
      public readonly object[] values;

      public DbCommandQueue(DbCommand d, object[] m)
      {
        this.dbCommand = d;
        this.values = m;
      }
    }
  }
}
