/*
 * Tracks web client sessions in a dictionary keyed by random positive session ids, guarded by a
 * reader/writer lock. Clients register through Connect, refresh their timestamp with KeepAlive and
 * leave with Disconnect. A low-priority background thread sweeps every five seconds and
 * disconnects any client that has been silent for over a minute. Each removal raises
 * ClientSessionExpired once, outside the lock. The sweep thread is pinned to the scheduler's
 * CoresToUse cores and is recreated whenever that property changes; Dispose unsubscribes and stops
 * it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    [Shared]
    [Export(typeof(IConnectionService))]
    internal class ConnectionService : IConnectionService, IDisposable
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(ConnectionService).FullName);
        /// <summary>
        /// Ids come from a cryptographic random source rather than a counter, so consecutive
        /// sessions get unrelated ids.
        /// </summary>
        private static readonly RandomNumberGenerator _sessionIdGenerator = RandomNumberGenerator.Create();

        /// <summary>
        /// Maps session id to connection record; every read and write of the map goes through
        /// _lock.
        /// </summary>
        private readonly Dictionary<int, ConnectionInfo> _connectionMap;
        private readonly ICpuScheduler _cpuScheduler;
        private readonly ReaderWriterLockSlim _lock;
        /// <summary>
        /// Cancelled to stop the current sweep thread, and replaced with a fresh source on each
        /// restart.
        /// </summary>
        private CancellationTokenSource _pollTaskSource;
        private int _sessionIdBase;
        private ProcessorLockedThread _thread;

        /// <summary>
        /// Raised with the session id after a session is removed, whether by an explicit Disconnect
        /// or by the hung-client sweep.
        /// </summary>
        public event EventHandler<int> ClientSessionExpired;

        [ImportingConstructor]
        public ConnectionService(WebCpuScheduler cpuScheduler)
        {
            _lock = new ReaderWriterLockSlim();
            _connectionMap = new Dictionary<int, ConnectionInfo>();
            _cpuScheduler = cpuScheduler;
            // The sweep thread starts before the property subscription, so it runs even when the
            // scheduler never reports changes.
            RestartInitiationThread();
            if (_cpuScheduler is INotifyPropertyChanged notifyingScheduler)
            {
                notifyingScheduler.PropertyChanged += SchedulerPropertyChanged;
            }
        }

        public void Dispose()
        {
            // Unsubscribing first keeps a late CoresToUse change from starting a new thread after
            // this one is stopped.
            if (_cpuScheduler is INotifyPropertyChanged notifyingScheduler)
            {
                notifyingScheduler.PropertyChanged -= SchedulerPropertyChanged;
            }

            StopMonitoringThread();
        }

        public ConnectionInfo[] Connections
        {
            get
            {
                ReaderWriterLockSlim readWriteLock = _lock;
                try
                {
                    readWriteLock.EnterReadLock();
                    // Copies the values under the read lock so callers can enumerate without
                    // holding it; the ConnectionInfo objects themselves are still the ones in the
                    // map.
                    return _connectionMap.Values.ToArray();
                }
                finally
                {
                    readWriteLock.ExitReadLock();
                }
            }
        }

        public int Connect(int clientType, string clientLocation, string ipAddress, string displayVersion)
        {
            int result;
            ReaderWriterLockSlim readWriteLock = _lock;
            try
            {
                readWriteLock.EnterWriteLock();

                // Valid ids are the positive ints 1..int.MaxValue, so a map of int.MaxValue
                // entries leaves no free id and CreateUniqueSessionId would loop forever.
                if (_connectionMap.Count == int.MaxValue)
                {
                    throw new Exception(ConsoleClientRestrictionError.Default);
                }

                // Generated under the write lock, so the uniqueness check against the map cannot
                // race with another Connect.
                int sessionId = CreateUniqueSessionId();

                _connectionMap.Add(sessionId, new ConnectionInfo
                {
                    Id = sessionId,
                    ClientLocation = clientLocation,
                    ClientType = clientType,
                    Version = displayVersion,
                    IpAddress = ipAddress,
                    LastKeepAlive = DateTime.Now
                });
                result = sessionId;
            }
            finally
            {
                readWriteLock.ExitWriteLock();
            }

            return result;
        }

        public void Disconnect(int clientId)
        {
            var readWriteLock = _lock;
            bool removed;

            try
            {
                readWriteLock.EnterWriteLock();
                // Remove returns false for an unknown or already removed id, for example when a
                // client posts disconnect after the sweep has dropped it.
                removed = _connectionMap.Remove(clientId);
            }
            finally
            {
                readWriteLock.ExitWriteLock();
            }

            if (!removed)
            {
                return;
            }

            // Raised after the write lock is released, so handlers run while this service holds no
            // lock.
            OnClientSessionExpired(clientId);
        }

        public void KeepAlive(int clientId)
        {
            try
            {
                _lock.EnterReadLock();
                // Unknown ids are ignored, so a late keep-alive does not revive a dropped session.
                if (!_connectionMap.ContainsKey(clientId))
                {
                    return;
                }

                _connectionMap[clientId].LastKeepAlive = DateTime.Now;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        protected virtual void OnClientSessionExpired(int e)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a NullReferenceException.
            var handler = ClientSessionExpired;
            if (handler == null)
            {
                return;
            }
            handler(this, e);
        }

        private void DropHungClients(CancellationToken cancellationToken)
        {
            ConnectionInfo[] connectionInfos;
            var readWriteLock = _lock;
            try
            {
                readWriteLock.EnterReadLock();
                // The snapshot is taken and the lock released before any Disconnect, because
                // Disconnect needs the write lock, which cannot be taken while this read lock is
                // held.
                connectionInfos = _connectionMap.Values.ToArray();
            }
            finally
            {
                readWriteLock.ExitReadLock();
            }

            foreach (ConnectionInfo ci in connectionInfos)
            {
                // Checked per client so a restart or Dispose stops a long sweep part-way.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Clients idle for at most 60000 ms are kept: a last keep-alive 60 s ago stays,
                // while one 61 s ago is dropped. With the 5 s sweep period, a silent client is
                // removed roughly 60 to 65 s after its last keep-alive.
                if (DateTime.Now - ci.LastKeepAlive <= TimeSpan.FromMilliseconds(1 * 60000))
                {
                    continue;
                }

                _logger.Trace(string.Format(Strings.HungClientDroppedMsg, ci.Id));
                // Going through Disconnect raises the expiry event the same way as a
                // client-initiated disconnect; if the client left meanwhile, Remove fails and no
                // event fires.
                Disconnect(ci.Id);
            }
        }

        private void SchedulerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Strings.CoresToUsePropertyName)
            {
                RestartInitiationThread();
            }
        }

        private int CreateUniqueSessionId()
        {
            var buffer = new byte[sizeof(int)];
            while (true)
            {
                _sessionIdGenerator.GetBytes(buffer);
                // Masking with int.MaxValue clears the sign bit, so bytes reading as -5
                // (0xFFFFFFFB) become 2147483643 and ids are never negative.
                _sessionIdBase = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

                // Zero is rejected along with ids already in use, so the loop retries until it
                // finds a free id in 1..int.MaxValue.
                if (_sessionIdBase != 0 && !_connectionMap.ContainsKey(_sessionIdBase))
                {
                    return _sessionIdBase;
                }
            }
        }

        private void StopMonitoringThread()
        {
            if (_pollTaskSource != null)
            {
                // Cancellation is signaled first so the loop can leave through its
                // OperationCanceledException path before AbortSafe is called with 5000.
                _pollTaskSource.Cancel();
            }

            _thread?.AbortSafe(1 * 5000);
        }

        private void MonitorClientConnections()
        {
            // Reads the field on each pass and exits once the current source is cancelled.
            while (_pollTaskSource != null && !_pollTaskSource.IsCancellationRequested)
            {
                try
                {
                    DropHungClients(_pollTaskSource.Token);
                    // Waits 5000 ms between sweeps; cancelling the token ends the wait early with
                    // OperationCanceledException.
                    Task.Delay(5000, _pollTaskSource.Token).Wait(_pollTaskSource.Token);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and the loop continues, so one bad sweep does
                    // not stop monitoring.
                    _logger.ErrorException(Strings.UnexpectedErrorPullingClientConnections, ex);
                }
            }
        }

        private void RestartInitiationThread()
        {
            // The old thread is stopped before _pollTaskSource is replaced, since it polls that
            // same field.
            StopMonitoringThread();
            _pollTaskSource = new CancellationTokenSource();
            _thread = new ProcessorLockedThread(MonitorClientConnections)
            {
                Name = Strings.ClientConnectionMonitoringThreadDisplayName,
                Priority = ThreadPriority.Lowest
            };
            // Pins the thread to the scheduler's current CoresToUse mask; a later change takes
            // effect only through this restart.
            _thread.SetProcessorAffinityMask(_cpuScheduler.CoresToUse);
            _thread.Start(null);
        }
    }
}
