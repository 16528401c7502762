/*
 * Tracks connected clients in a dictionary keyed by random positive ids and guarded by a
 * reader-writer lock. Connect registers a client, KeepAlive refreshes its timestamp, and
 * Disconnect removes it and raises ClientSessionExpired only when an entry was actually removed. A
 * lowest-priority background thread, pinned to the scheduler's CoresToUse, wakes every 5 seconds
 * and disconnects clients silent for over 60 seconds. The thread is rebuilt whenever CoresToUse
 * changes and stopped on Dispose.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	[Shared]
	[Export(typeof(IConnectionService))]
	internal class ConnectionService : IConnectionService, IDisposable
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(ConnectionService).FullName);

		/// <summary>
		/// Static, so every instance draws ids from one random source.
		/// </summary>
		private static readonly RandomNumberGenerator _idGenerator = RandomNumberGenerator.Create();

		/// <summary>
		/// Keyed by connection id; every read and write goes through _connectionLock.
		/// </summary>
		private readonly Dictionary<int, ConnectionInfo> _livingConnections;

		private readonly ICpuScheduler _cpuScheduler;
		private readonly ReaderWriterLockSlim _connectionLock;

		/// <summary>
		/// Cancelled by StopThread and replaced on each restart; the loop stops once it sees
		/// cancellation.
		/// </summary>
		private CancellationTokenSource _cts;

		/// <summary>
		/// Holds the last generated id; only written inside Connect's write lock.
		/// </summary>
		private int _idCounter;

		private ProcessorLockedThread _thread;

		public event EventHandler<int> ClientSessionExpired;

		/// <summary>
		/// Returns a copied array taken under the read lock, so callers can enumerate it without
		/// holding the lock; the ConnectionInfo objects inside are the same ones the service
		/// updates.
		/// </summary>
		public ConnectionInfo[] Connections
		{
			get
			{
				try
				{
					_connectionLock.EnterReadLock();
					return _livingConnections.Values.ToArray();
				}
				finally
				{
					_connectionLock.ExitReadLock();
				}
			}
		}

		[ImportingConstructor]
		public ConnectionService(WebCpuScheduler cpuScheduler)
		{
			_connectionLock = new ReaderWriterLockSlim();

			_cpuScheduler = cpuScheduler;
			_livingConnections = new Dictionary<int, ConnectionInfo>();
			// Starts the expiry thread with the scheduler's current core mask.
			RestartThread();

			// Only a scheduler that raises property changes can trigger a restart; otherwise the
			// affinity set here stays fixed.
			if (_cpuScheduler is INotifyPropertyChanged cpuSchedulerPropertyChanged) {
				cpuSchedulerPropertyChanged.PropertyChanged += OnCpuSchedulerPropertyChanged;
			}
		}

		public int Connect(int clientType, string clientLocation, string ipAddress, string displayVersion)
		{
			try
			{
				_connectionLock.EnterWriteLock();

				if (_livingConnections.Count == int.MaxValue)
				{
					throw new Exception(Constants.Exceptions.TooManyConnections);
				}

				// Runs inside the write lock, so the uniqueness check and the Add below cannot
				// interleave with another Connect.
				var id = FindExistingId();

				_livingConnections.Add(
					id, 
					new ConnectionInfo
						{
							Id = id,
							ClientLocation = clientLocation,
							ClientType = clientType,
							Version = displayVersion,
							IpAddress = ipAddress,
							LastKeepAlive = DateTime.Now
						});

				return id;
			}
			finally
			{
				_connectionLock.ExitWriteLock();
			}
		}

		public void Disconnect(int clientId)
		{
			bool wasRemoved;
			try
			{
				_connectionLock.EnterWriteLock();
				// Removing an unknown or already removed id returns false, so a client disconnect
				// racing the expiry loop raises the event once.
				wasRemoved = _livingConnections.Remove(clientId);
			}
			finally
			{
				_connectionLock.ExitWriteLock();
			}

			if (!wasRemoved)
			{
				return;
			}

			// Raised after the lock is released, so handlers may call back into the service.
			OnClientSessionExpired(clientId);
		}

		public void KeepAlive(int clientId)
		{
			try
			{
				// A read lock is enough because only a field of an existing entry changes, not the
				// dictionary itself; unknown ids are ignored.
				_connectionLock.EnterReadLock();
				if (_livingConnections.ContainsKey(clientId))
				{
					_livingConnections[clientId].LastKeepAlive = DateTime.Now;
				}
			}
			finally
			{
				_connectionLock.ExitReadLock();
			}
		}

		protected virtual void OnClientSessionExpired(int e)
		{
			// Copied to a local so an unsubscribe between the check and the call cannot leave a
			// null handler.
			var handler = ClientSessionExpired;
			if (handler == null)
			{
				return;
			}
			handler(this, e);
		}

		public void Dispose()
		{
			if (_cpuScheduler is INotifyPropertyChanged cpuSchedulerPropertyChanged) {
				cpuSchedulerPropertyChanged.PropertyChanged -= OnCpuSchedulerPropertyChanged;
			}

			StopThread();
		}

		// 60 seconds
		private const int ConnectionAliveTime = 60000;

		// 5 seconds
		private const int SessionCheckInterval = 5000;

		// 5 seconds
		private const int ThreadAbortTimeout = 5000;

		private void SessionKeeperLoop()
		{
			// Ends when the token is cancelled or the source is null.
			while (_cts?.IsCancellationRequested == false)
			{
				try
				{
					RemoveExpiredSessions(_cts.Token);
					// Cancellation during the wait throws OperationCanceledException, which ends
					// the loop below.
					Task.Delay(SessionCheckInterval, _cts.Token).Wait(_cts.Token);
				}
				catch (OperationCanceledException)
				{
					return;
				}
				catch (Exception ex)
				{
					// Any other failure is logged and the loop carries on with the next check.
					_logger.ErrorException(Constants.Logging.KeepAliveFailedToExecute, ex);
				}
			}
		}

		private void RemoveExpiredSessions(CancellationToken token)
		{
			ConnectionInfo[] livingConnections;
			try
			{
				_connectionLock.EnterReadLock();
				// Works on a snapshot because Disconnect takes the write lock, which cannot be
				// entered while this thread still holds the read lock.
				livingConnections = _livingConnections.Values.ToArray();
			}
			finally
			{
				_connectionLock.ExitReadLock();
			}

			foreach (var connection in livingConnections)
			{
				if (token.IsCancellationRequested)
				{
					return;
				}

				// A client last seen 62 seconds ago is removed; with the 5-second interval,
				// removal can come up to about 65 seconds after the last keep-alive.
				if (DateTime.Now - connection.LastKeepAlive > TimeSpan.FromMilliseconds(ConnectionAliveTime))
				{
					_logger.Trace(string.Format(Constants.Logging.RemovingConnection, connection.Id));
					Disconnect(connection.Id);
				}
			}
		}

		private void OnCpuSchedulerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change of CoresToUse needs a new thread, to apply the new affinity mask.
			if (e.PropertyName != nameof(ICpuScheduler.CoresToUse))
			{
				return;
			}
			RestartThread();
		}

		private int FindExistingId()
		{
			var buffer = new byte[sizeof(int)];
			while (true)
			{
				_idGenerator.GetBytes(buffer);
				// Masking clears the sign bit, so any raw value maps into 0..int.MaxValue; a raw
				// -1 becomes int.MaxValue.
				_idCounter = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

				// Zero and ids already in use are rejected and new bytes are drawn.
				if (_idCounter != 0 && _livingConnections.ContainsKey(_idCounter) == false)
				{
					return _idCounter;
				}
			}
		}

		private void RestartThread()
		{
			// Stops any previous loop before a new token and thread replace it.
			StopThread();

			_cts = new CancellationTokenSource();

			_thread = new ProcessorLockedThread(SessionKeeperLoop);
			_thread.Priority = ThreadPriority.Lowest;
			_thread.SetProcessorAffinityMask(_cpuScheduler.CoresToUse);
			_thread.Name = Constants.Logging.SessionExpirationThread;
			_thread.Start(null);
		}
		
		private void StopThread()
		{
			_cts?.Cancel();

			_thread?.AbortSafe(ThreadAbortTimeout);
		}
	}
}
