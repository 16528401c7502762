/*
 * Keeps a registry of tag group subscriptions keyed by integer handles, guarded by a reader/writer
 * lock so web requests and a background thread can share it. Create and Delete change the registry
 * under the write lock and then raise TagGroupAdded or TagGroupRemoved after the lock is released.
 * Clients must call KeepAlive to refresh a group's timestamp. A low-priority background thread,
 * started in the constructor and restarted whenever the scheduler's CoresToUse changes, scans the
 * groups every five seconds and deletes those idle longer than sixty seconds.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
	[global::System.Composition.Export(typeof(ITagSubscriptionService))]
	[global::System.Composition.Shared]
	internal sealed class TagSubscriptionService : ITagSubscriptionService, IDisposable
	{
		public event EventHandler<ITagGroupSubscription> TagGroupAdded;
		public event EventHandler<ITagGroupSubscription> TagGroupRemoved;

		/// <summary>
		/// Returns a snapshot array, so callers can delete groups while iterating it without
		/// touching the live dictionary.
		/// </summary>
		public ITagGroupSubscription[] Connections
		{
			get
			{
				try
				{
					_tagGroupsLock.EnterReadLock();

					return _activeTagGroups.Values.ToArray();
				}
				finally
				{
					_tagGroupsLock.ExitReadLock();
				}
			}
		}

		[global::System.Composition.ImportingConstructor]
		public TagSubscriptionService(ITagManager tagManager, ITagToWebHelper tagToWebHelper, WebCpuScheduler cpuScheduler)
		{
			_tagGroupsLock = new ReaderWriterLockSlim();
			_tagManager = tagManager;
			_tagToWebHelper = tagToWebHelper;
			_scheduler = cpuScheduler;
			_activeTagGroups = new Dictionary<int, ITagGroupSubscription>();
			// The keep-alive thread starts here, so idle expiry runs from construction onward.
			InitializeKeepAliveThread();
			if (_scheduler is global::System.ComponentModel.INotifyPropertyChanged propertyChangedObject)
				propertyChangedObject.PropertyChanged += OnPropertyChanged;
		}

		public void Dispose()
		{
			// Unsubscribing before stopping the thread keeps a late CoresToUse change from
			// starting a new keep-alive thread during disposal.
			if (_scheduler is global::System.ComponentModel.INotifyPropertyChanged propertyChangedObject)
				propertyChangedObject.PropertyChanged -= OnPropertyChanged;
			StopKeepAliveThread();
			foreach (var tagGroup in Connections)
				Delete(tagGroup.ID);
		}

		public ITagGroupSubscription Create(string[] tagNames)
		{
			ITagGroupSubscription tagGroup = null;

			try
			{
				_tagGroupsLock.EnterWriteLock();

				// The handle space is the positive ints, so a full dictionary leaves
				// GetUnusedHandle no free handle.
				if (_activeTagGroups.Count == int.MaxValue)
					throw new Exception("The service has reached it's maximum tag group capacity.");

				int handle = GetUnusedHandle();
				tagGroup = new TagGroupSubscription(_tagManager, handle, tagNames, _tagToWebHelper, _scheduler) { LastKeepAlive = DateTime.Now };
				_activeTagGroups.Add(handle, tagGroup);
			}
			finally
			{
				_tagGroupsLock.ExitWriteLock();
			}

			// Raised outside the lock: a handler that re-enters the service (for example reading
			// Connections) would otherwise hit the non-recursive ReaderWriterLockSlim.
			RaiseTagGroupAdded(tagGroup);

			return tagGroup;
		}

		public void Delete(int id)
		{
			ITagGroupSubscription tagGroup = null;

			try
			{
				_tagGroupsLock.EnterWriteLock();

				// An unknown or already removed id is ignored, so deleting twice raises
				// TagGroupRemoved only once.
				if (_activeTagGroups.ContainsKey(id))
				{
					_logger.Trace($"Delete tagGroup {id}");
					_activeTagGroups[id].Dispose();
					tagGroup = _activeTagGroups[id];
					_activeTagGroups.Remove(id);
				}
			}
			finally
			{
				_tagGroupsLock.ExitWriteLock();
			}

			if (tagGroup != null)
				RaiseTagGroupRemoved(tagGroup);
		}

		public ITagGroupSubscription Get(int id)
		{
			try
			{
				_tagGroupsLock.EnterReadLock();

				// An unknown id makes the dictionary indexer throw KeyNotFoundException.
				return _activeTagGroups[id];
			}
			finally
			{
				_tagGroupsLock.ExitReadLock();
			}
		}

		public void KeepAlive(int id)
		{
			try
			{
				_tagGroupsLock.EnterReadLock();

				// Expired or deleted ids are ignored, so a late keep-alive does not fail.
				if (!_activeTagGroups.ContainsKey(id))
					return;

				_activeTagGroups[id].LastKeepAlive = DateTime.Now;
			}
			finally
			{
				_tagGroupsLock.ExitReadLock();
			}
		}

		private void PerformKeepAliveCheck()
		{
			while (_keepAliveCancelationTokenSource != null && !_keepAliveCancelationTokenSource.IsCancellationRequested)
			{
				try
				{
					CheckForIdleTagGroups(_keepAliveCancelationTokenSource.Token);

					// Waiting on the token lets cancellation end the five-second pause at once,
					// and the catch below then exits the loop.
					Task.Delay(5000, _keepAliveCancelationTokenSource.Token).Wait(_keepAliveCancelationTokenSource.Token);
				}
				catch (OperationCanceledException)
				{
					return;
				}
				catch (Exception e)
				{
					_logger.ErrorException("Encountered unexpected exception when performing tag group keep alive.", e);
				}
			}
		}

		private void CheckForIdleTagGroups(CancellationToken token)
		{
			ITagGroupSubscription[] allTagGroups;
			try
			{
				_tagGroupsLock.EnterReadLock();
				// The groups are copied so that Delete, which takes the write lock, can run inside
				// the loop without holding the read lock.
				allTagGroups = _activeTagGroups.Values.ToArray();
			}
			finally
			{
				_tagGroupsLock.ExitReadLock();
			}

			foreach (var tagGroup in allTagGroups)
			{
				if (token.IsCancellationRequested)
					return;
				// For example, a group last kept alive 61 seconds ago is deleted on this pass, and
				// one kept alive 59 seconds ago survives until a later pass.
				if (DateTime.Now - tagGroup.LastKeepAlive > TimeSpan.FromMilliseconds(60000))
					Delete(tagGroup.ID);
			}
		}

		private void StopKeepAliveThread()
		{
			_keepAliveCancelationTokenSource?.Cancel();
			_keepAliveThread?.AbortSafe(5000);
		}

		private void OnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The thread's affinity mask is set only when it starts, so a new CoresToUse value
			// needs a fresh thread.
			if (e.PropertyName == "CoresToUse")
				InitializeKeepAliveThread();
		}

		private int GetUnusedHandle()
		{
			// Handles rise from 1 and wrap from int.MaxValue back to 1, so 0 and negative handles
			// are never issued; a handle still in use is skipped by trying the next one. Callers
			// hold the write lock.
			if (_handleCounter != int.MaxValue)
				++_handleCounter;
			else
				_handleCounter = 1;

			if (!_activeTagGroups.ContainsKey(_handleCounter))
				return _handleCounter;

			return GetUnusedHandle();
		}

		private void RaiseTagGroupAdded(ITagGroupSubscription tagGroup) => TagGroupAdded?.Invoke(this, tagGroup);

		private void RaiseTagGroupRemoved(ITagGroupSubscription tagGroup) => TagGroupRemoved?.Invoke(this, tagGroup);

		private void InitializeKeepAliveThread()
		{
			StopKeepAliveThread();

			_keepAliveCancelationTokenSource = new CancellationTokenSource();
			_keepAliveThread = new ProcessorLockedThread(PerformKeepAliveCheck);
			_keepAliveThread.Name = "TagSubscriptionService: KeepAlive";
			_keepAliveThread.Priority = ThreadPriority.Lowest;
			_keepAliveThread.SetProcessorAffinityMask(_scheduler.CoresToUse);
			_keepAliveThread.Start(null);
		}

		private static readonly Cognex.Diagnostics.Logging.ILogger _logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.TagSubscriptionService");

		private readonly ICpuScheduler _scheduler;
		private readonly ReaderWriterLockSlim _tagGroupsLock;
		private readonly Dictionary<int, ITagGroupSubscription> _activeTagGroups;
		private readonly ITagManager _tagManager;
		private readonly ITagToWebHelper _tagToWebHelper;
		private CancellationTokenSource _keepAliveCancelationTokenSource;
		/// <summary>
		/// The last handle issued; it starts at 0, so the first group gets handle 1.
		/// </summary>
		private int _handleCounter;
		private ProcessorLockedThread _keepAliveThread;
	}
}
