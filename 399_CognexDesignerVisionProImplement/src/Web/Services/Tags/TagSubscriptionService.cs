/*
 * Keeps a table of tag-group subscriptions keyed by integer ID and removes any that stop receiving
 * keep-alives. Create, Delete, Get, KeepAlive and Connections all share the dictionary, guarded by
 * one reader-writer lock. A low-priority background thread pinned to the scheduler's cores wakes
 * every 5 seconds and deletes subscriptions idle for more than 60 seconds, through the same Delete
 * path. TagGroupAdded and TagGroupRemoved are raised after the lock is released. The thread is
 * rebuilt whenever the scheduler reports a change to CoresToUse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core.IO.Tag;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Threading;
using Cognex.Designer.Core.Threading.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags {
  /// <summary>
  /// Marked Shared, so the composition container hands out one instance, and its constructor starts
  /// the cleanup thread straight away.
  /// </summary>
  [Export(typeof(ITagSubscriptionService))]
  [Shared]
  internal sealed class TagSubscriptionService : ITagSubscriptionService, IDisposable {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(TagSubscriptionService).FullName);
    private readonly ICpuScheduler _cpuScheduler;
    /// <summary>
    /// Read mode covers lookups and snapshots, and write mode covers adds and removals; the lock is
    /// created without recursion support, so code that holds it must not re-enter it.
    /// </summary>
    private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
    private readonly Dictionary<int, ITagGroupSubscription> _subscriptions = new Dictionary<int, ITagGroupSubscription>();
    private readonly ITagManager _tagManager;
    private readonly ITagToWebHelper _tagWebHelper;
    private CancellationTokenSource _cancellation;
    /// <summary>
    /// Last ID handed out; it starts at 0, so the first subscription gets 1, and it changes only
    /// under the write lock.
    /// </summary>
    private int _subscriptionID;
    private ProcessorLockedThread _thread;
    #region events

    public event EventHandler<ITagGroupSubscription> TagGroupAdded;
    public event EventHandler<ITagGroupSubscription> TagGroupRemoved;

    #endregion
    [ImportingConstructor]
    public TagSubscriptionService(ITagManager tagManager, ITagToWebHelper tagToWebHelper, WebCpuScheduler cpuScheduler) {
      this._tagManager = tagManager;
      this._tagWebHelper = tagToWebHelper;
      this._cpuScheduler = cpuScheduler;
      // The thread is rebuilt on core changes only when the scheduler raises PropertyChanged;
      // otherwise its affinity stays as set here.
      if (this._cpuScheduler is INotifyPropertyChanged c) {
        c.PropertyChanged += CpuScheduler_PropertyChanged;
      }
      this.RefreshThread();
    }
    #region ITagSubscriptionService Members

    /// <summary>
    /// Gets a list of tag group connections.
    /// </summary>
    public ITagGroupSubscription[] Connections {
      get {
        try {
          this._lock.EnterReadLock();
          // Returns a copy, so callers can enumerate it after the lock is gone, as Dispose does
          // while deleting entries.
          return this._subscriptions.Values.ToArray();
        }
        finally {
          this._lock.ExitReadLock();
        }
      }
    }

    /// <summary>
    /// Creates a tag group connection.
    /// </summary>
    /// <param name="tagNames">An array of tag names.</param>
    /// <returns>A tag group connection.</returns>
    public ITagGroupSubscription Create(string[] tagNames) {
      ITagGroupSubscription subscription = null;
      try {
        this._lock.EnterWriteLock();
        if (this._subscriptions.Count == int.MaxValue) {
          throw new Exception(@"Maximum number of Subscriptions exceeded");
        }
        int subscriptionID = this.GetNextSubscriptionID();
        // Stamping LastKeepAlive now gives a new subscription the full 60 seconds before the sweep
        // in Check can remove it.
        subscription = new TagGroupSubscription(this._tagManager, subscriptionID, tagNames, this._tagWebHelper, this._cpuScheduler) {
                                                                                                                                        LastKeepAlive = DateTime.Now
                                                                                                                                      };
        this._subscriptions.Add(subscriptionID, subscription);
      }
      finally {
        this._lock.ExitWriteLock();
      }
      // Raised outside the write lock, so a handler that calls back into this service does not hit
      // a lock-recursion exception.
      this.OnTagGroupAdded(subscription);
      return subscription;
    }

    /// <summary>
    /// Deletes a tag group connection.
    /// </summary>
    /// <param name="id">The id of the group to delete.</param>
    public void Delete(int id) {
      ITagGroupSubscription subscription = null;
      try {
        this._lock.EnterWriteLock();
        if (this._subscriptions.ContainsKey(id)) {
          Logger.Trace(string.Format("Deleting: {0}", id));
          // The subscription is disposed before it leaves the table, and the disposed object is
          // what TagGroupRemoved receives.
          this._subscriptions[id].Dispose();
          subscription = this._subscriptions[id];
          this._subscriptions.Remove(id);
        }
      }
      finally {
        this._lock.ExitWriteLock();
      }
      if (subscription != null) {
        this.OnTagGroupRemoved(subscription);
      }
    }
    /// <summary>
    /// Gets a tag group connection.
    /// </summary>
    /// <param name="id">The id of the group to get.</param>
    /// <returns>A tag group connection.</returns>
    public ITagGroupSubscription Get(int id) {
      try {
        this._lock.EnterReadLock();
        // For an unknown ID the dictionary indexer throws KeyNotFoundException, whereas Delete and
        // KeepAlive silently ignore unknown IDs.
        return this._subscriptions[id];
      }
      finally {
        this._lock.ExitReadLock();
      }
    }

    /// <summary>
    /// Updates the last keep alive date.
    /// </summary>
    /// <param name="id">The id of the group to update.</param>
    public void KeepAlive(int id) {
      try {
        this._lock.EnterReadLock();
        if (this._subscriptions.ContainsKey(id)) {
          // Each call pushes back the 60-second expiry that Check tests against.
          this._subscriptions[id].LastKeepAlive = DateTime.Now;
        }
      }
      finally {
        this._lock.ExitReadLock();
      }
    }
    #endregion

    public void Dispose() {
      if (this._cpuScheduler is INotifyPropertyChanged c) {
        c.PropertyChanged -= CpuScheduler_PropertyChanged;
      }
      // The sweep thread is stopped before the table is emptied, and each Delete raises
      // TagGroupRemoved.
      this.StopThread();
      foreach (var subscription in this.Connections) {
        this.Delete(subscription.ID);
      }
    }
    /// <summary>
    /// Cancelling the token during the 5-second wait throws OperationCanceledException and ends the
    /// loop. Any other failure is logged and the loop continues, so a subscription is removed
    /// roughly 60 to 65 seconds after its last keep-alive.
    /// </summary>
    private void ThreadRun() {
      do {
        try {
          this.Check(this._cancellation.Token);
          Task.Delay(5000, this._cancellation.Token).Wait(this._cancellation.Token);
        }
        catch (OperationCanceledException ) {
          break;
        }
        catch (Exception ex) {
          Logger.ErrorException("Failed to check for inactive connections", ex);
        }
      }
      while (this._cancellation?.IsCancellationRequested == false);
    }
    private void Check(CancellationToken token) {
      ITagGroupSubscription[] subscriptions;
      try {
        this._lock.EnterReadLock();
        // The snapshot is taken under the read lock, which is released before Delete needs the
        // write lock on this same thread.
        subscriptions = this._subscriptions.Values.ToArray();
      }
      finally {
        this._lock.ExitReadLock();
      }
      for (int i = 0; i < subscriptions.Length; i++) {
        ITagGroupSubscription subscription = subscriptions[i];
        if (token.IsCancellationRequested) {
          break;
        }
        // For example, a keep-alive 61 seconds ago gives 61 s > 60 s, so the subscription is
        // deleted, while one 59 seconds ago survives until a later pass.
        if (DateTime.Now - subscription.LastKeepAlive > TimeSpan.FromMilliseconds(60000)) {
          this.Delete(subscription.ID);
        }
      }
    }
    /// <summary>
    /// Called only from Create under the write lock. The ID wraps from int.MaxValue back to 1 and
    /// skips IDs still in use by advancing the field recursively; with the field at int.MaxValue
    /// and IDs 1 and 2 taken, it returns 3.
    /// </summary>
    private int GetNextSubscriptionID() {
      if (this._subscriptionID == int.MaxValue) {
        this._subscriptionID = 1;
      }
      else {
        this._subscriptionID++;
      }
      while (this._subscriptions.ContainsKey(this._subscriptionID)) {
        this.GetNextSubscriptionID();
      }
      return this._subscriptionID;
    }
    private void OnTagGroupAdded(ITagGroupSubscription subscription) {
      // Copying the handler to a local stops it becoming null between the check and the call.
      EventHandler<ITagGroupSubscription> handler = this.TagGroupAdded;
      if (handler == null) {
        return;
      }
      handler(this, subscription);
    }
    private void OnTagGroupRemoved(ITagGroupSubscription subscription) {
      EventHandler<ITagGroupSubscription> handler = this.TagGroupRemoved;
      if (handler == null) {
        return;
      }
      handler(this, subscription);
    }
    private void StopThread() {
      // Cancelling first makes ThreadRun's wait and loop end; the old thread is then passed to
      // AbortSafe with 5000.
      this._cancellation?.Cancel();
      this._thread?.AbortSafe(5000);
    }
    /// <summary>
    /// A fresh CancellationTokenSource is needed because the previous one has already been
    /// cancelled. The affinity mask comes from CoresToUse at the moment of the call.
    /// </summary>
    private void RefreshThread() {
      this.StopThread();
      this._cancellation = new CancellationTokenSource();
      this._thread = new ProcessorLockedThread(this.ThreadRun) {
        Name = @"Tag Web Service Thread",
        Priority = ThreadPriority.Lowest
      };
      this._thread.SetProcessorAffinityMask(this._cpuScheduler.CoresToUse);
      this._thread.Start();
    }
    private void CpuScheduler_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e) {
      // Only changes to CoresToUse rebuild the thread; every other property is ignored.
      if (e.PropertyName != nameof(ICpuScheduler.CoresToUse)) {
        return;
      }
      this.RefreshThread();
    }
  }
}
