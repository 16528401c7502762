/*
 * Groups the addressable values of one device and moves them between accessors and the device in
 * batches. A poller calls DoWork, which locks the device's SyncObject and picks the accessors with
 * pending writes or reads, skipping those still backing off after repeated errors. It sends one
 * group write, then one group read, and passes each result back to its accessor by index.
 * WriteSync pushes caller-supplied values under the same lock. A shared counter of synchronous
 * writers keeps IsBusy raised, so DoWork returns at once while such a write is running.
 */
namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Scripting.Designer;
    using Cognex.Designer.Core.Internal.Process;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    internal class DeviceWorkGroup
    {
        #region Private Fields

        /// <summary>
        /// Accessors keyed by the same string that WriteSync looks up; unknown keys there throw
        /// from the dictionary.
        /// </summary>
        private readonly Dictionary<string, DeviceAddressAccessor> accessors;

        private readonly ILogger logger;

        private readonly IAddressableObject device;
        private ISubscribableObject client;
        /// <summary>
        /// Trace throttles for Read and WriteRead. Starting at 20 makes the first call log at once.
        /// </summary>
        private int logCycles = 20;
        private int writeLogCycles = 20;
        private EventHandler deviceRead;
        private EventHandler deviceReadError;
        private EventHandler deviceValueUpdate;
        private EventHandler deviceWrite;
        private EventHandler deviceWriteError;
        private bool busy;
        /// <summary>
        /// Count of WriteSync calls in progress, changed only through Interlocked so that DoWork's
        /// finally can read it from another thread.
        /// </summary>
        private int syncWriters;
        #endregion

        #region CTOR & Facade Level

        public DeviceWorkGroup(IAddressableObject device)
        {
            this.accessors = new Dictionary<string, DeviceAddressAccessor>();
            this.logger = LogManager.GetLogger(typeof(DeviceWorkGroup).FullName);
            this.device = device;
            // When the device does not implement ISubscribableObject, the cast yields null and the
            // setter subscribes nothing.
            this.Client = this.Device as ISubscribableObject;
        }

        private ISubscribableObject Client
        {
            get => this.client;

            set
            {
                // Same-instance assignment returns early, so the handler is never attached twice
                // to one client.
                if (this.client == value)
                {
                    return;
                }

                if (this.client != null)
                {
                    // Detaching from the old client before swapping stops the replaced client from
                    // still calling into this group.
                    this.client.ValueChanged -= this.OnClientValueChanged;
                }

                this.client = value;

                if (this.client == null)
                {
                    return;
                }

                this.client.ValueChanged += this.OnClientValueChanged;
            }
        }

        #region Events

        public event EventHandler DeviceRead
        {
            add
            {
                EventHandler handler2;

                // Lock-free add: combine against a snapshot and publish it with CompareExchange.
                // If another thread changed the field in between, the returned value differs from
                // the snapshot and the loop retries on the newer list. The other four events
                // follow the same pattern.
                EventHandler handler = this.deviceRead;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceRead, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                // Lock-free remove, mirroring add; the retry makes sure a concurrent add or remove
                // is never lost.
                EventHandler handler = this.deviceRead;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceRead, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public event EventHandler DeviceReadError
        {
            add
            {
                EventHandler handler2;

                EventHandler handler = this.deviceReadError;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceReadError, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = this.deviceReadError;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceReadError, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public event EventHandler DeviceValueUpdate
        {
            add
            {
                EventHandler handler2;

                EventHandler handler = this.deviceValueUpdate;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceValueUpdate, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = this.deviceValueUpdate;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceValueUpdate, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public event EventHandler DeviceWrite
        {
            add
            {
                EventHandler handler2;

                EventHandler handler = this.deviceWrite;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceWrite, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = this.deviceWrite;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceWrite, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        public event EventHandler DeviceWriteError
        {
            add
            {
                EventHandler handler2;

                EventHandler handler = this.deviceWriteError;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceWriteError, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = this.deviceWriteError;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref this.deviceWriteError, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        #endregion

        public Dictionary<string, DeviceAddressAccessor> Accessors => this.accessors;

        public IAddressableObject Device => this.device;

        /// <summary>
        /// Counts every pending accessor, ignoring the error back-off, so this can be true while a
        /// DoWork pass picks nothing.
        /// </summary>
        public bool HasWork => this.UpdateNeeded();

        /// <summary>
        /// No locking here; DoWork and WriteSync set it around their own locking and counter
        /// updates.
        /// </summary>
        public bool IsBusy
        {
            get => this.busy;

            internal set
            {
                if (this.busy == value)
                {
                    return;
                }

                this.busy = value;
            }
        }

        public object SyncObject => this.Device.SyncObject;
        #endregion

        public void DoWork()
        {
            // A WriteSync in progress or an overlapping DoWork keeps this flag raised, so the call
            // gives up instead of queueing behind the lock.
            if (this.IsBusy)
            {
                return;
            }

            // Waits at most five seconds for the device lock; on timeout only a warning is logged
            // and this poll is skipped.
            if (!Monitor.TryEnter(this.SyncObject, TimeSpan.FromSeconds(5)))
            {
                this.logger.Warn($"{this.Device.Handle.Name}{StringResource.DeviceAccessTimeoutDiagnosticMessage}");
                return;
            }

            try
            {
                this.IsBusy = true;
                var readItems = new List<DeviceAddressAccessor>();
                var errors = new List<DeviceAddressAccessor>();
                // Despite its name, errors holds the accessors with pending writes to send in this
                // pass.
                foreach (var accessor in this.Accessors.Values)
                {
                    var now = SystemClock.GetSystemMilliseconds();
                    if (accessor.WritePending)
                    {
                        // Back-off for failing writes: with zero or one recurrent error the write
                        // is retried at once, otherwise only after errorCount seconds have passed.
                        // Example: 3 errors, last at 10000 ms; at 12500 ms the 2500 ms gap is not
                        // above 3000, so it waits; at 13001 ms it is sent.
                        if (accessor.RecurrentWriteErrorsCount <= 1 || now - accessor.LastWriteErrorTime > (accessor.RecurrentWriteErrorsCount * 1000))
                        {
                            errors.Add(accessor);
                        }
                    }

                    if (accessor.ReadPending)
                    {
                        // Reads use the same back-off. An accessor still waiting is skipped for
                        // this pass only and stays pending.
                        if (accessor.RecurrentReadErrorsCount > 1)
                        {
                            if (now - accessor.LastReadErrorTime > (accessor.RecurrentReadErrorsCount * 1000))
                            {
                                readItems.Add(accessor);
                            }

                            continue;
                        }

                        readItems.Add(accessor);
                    }
                }

                if (this.Device == null)
                {
                    return;
                }

                // Selection happens before this check, but nothing is sent to a disconnected
                // device; pending flags stay set for a later pass.
                if (!this.Device.IsConnected)
                {
                    return;
                }

                // Writes go before reads, so a value written in this pass is on the device before
                // the group read that follows.
                if (errors.Count > 0)
                {
                    this.WriteRead(this.Device, errors);
                }

                if (readItems.Count > 0)
                {
                    this.Read(this.Device, readItems);
                }
            }
            catch (Exception error)
            {
                this.logger.WarnException(this.Device?.Handle.Name + global::StringResource.HandleDoWorkException, error);
            }
            finally
            {
                // Clears the busy flag only when no WriteSync is running. A writer that raised the
                // flag while this pass held the lock keeps it raised.
                this.IsBusy = Volatile.Read(ref this.syncWriters) > 0;
                Monitor.Exit(this.SyncObject);
            }
        }

        internal void WriteSync(KeyValuePair<string, object>[] values)
        {
            // The counter is raised before the lock is taken, so a DoWork pass that is finishing
            // leaves IsBusy true and new passes skip while this write waits.
            Interlocked.Increment(ref this.syncWriters);
            this.IsBusy = true;

            try
            {
                // A timeout throws to the caller, unlike DoWork. The outer finally still lowers
                // the counter.
                if (!Monitor.TryEnter(this.SyncObject, TimeSpan.FromSeconds(5)))
                {
                    throw new TimeoutException(global::StringResource.DeviceAccessTimeoutDiagnosticMessage);
                }

                try
                {
                    // Parameters and accessors are filled at the same indexes, which lets
                    // ProcessWriteResult pair each result with the accessor it belongs to.
                    var parameters = new WriteParameter[values.Count()];
                    var accessors = new DeviceAddressAccessor[values.Count()];
                    for (var index = 0; index < values.Count(); index++)
                    {
                        accessors[index] = this.accessors[values[index].Key];

                        parameters[index] = this.accessors[values[index].Key].CreateWriteParameter();
                        parameters[index].Value = values[index].Value;
                    }

                    ReadWriteResult[] groupWriteResult = null;

                    try
                    {
                        groupWriteResult = this.Device.GroupWrite(parameters);
                    }
                    catch (Exception error)
                    {
                        // A failed group write is only logged and not rethrown. No accessor gets
                        // an error or an applied state, because no results came back.
                        this.logger.WarnException($"{(global::StringResource.HandleGroupWriteException)}{error.Message}", error);
                    }

                    if (groupWriteResult != null)
                    {
                        this.ProcessWriteResult(parameters, accessors, groupWriteResult);
                    }
                }
                finally
                {
                    Monitor.Exit(this.SyncObject);
                }
            }
            finally
            {
                // IsBusy stays true while other synchronous writers still hold the counter above
                // zero.
                this.IsBusy = Interlocked.Decrement(ref this.syncWriters) > 0;
            }
        }

        private bool UpdateNeeded()
        {
            foreach (var accessor in this.Accessors.Values)
            {
                if (accessor.ReadPending || accessor.WritePending)
                {
                    return true;
                }
            }

            return false;
        }

        #region Private Methods

        /// <summary>
        /// Builds one read parameter per accessor, issues a single GroupRead, and gives each
        /// accessor either its value or its error, matched by position.
        /// </summary>
        private void Read(IAddressableObject device, IList<DeviceAddressAccessor> items)
        {
            if (items.Count == 0)
            {
                return;
            }

            // Logs one trace line every 21 calls: the count resets to 0 after logging and climbs
            // back to 20 over the next 20 calls, so logs fall on calls 1, 22, 43.
            if (this.logCycles >= 20)
            {
                this.logger.Trace(StringResource.DeviceWorkGroupReadCyclesDiagnostic, device.Handle.Name, items.Count);
                this.logCycles = 0;
            }
            else
            {
                this.logCycles++;
            }

            var parameters = new ReadParameter[items.Count];

            for (var index = 0; index < items.Count; index++)
            {
                parameters[index] = items[index].CreateReadParameter();
                // The update time is stamped before the read is sent, so it is set even when
                // GroupRead throws.
                items[index].SetUpdateTime();
            }

            ReadWriteResult[] groupReadResult = null;
            try
            {
                groupReadResult = device.GroupRead(parameters);
            }
            catch (Exception error)
            {
                this.logger.WarnException(StringResource.DeviceWorkGroupGroupReadException + error.Message, error);
                // A thrown group read leaves every item without a value or an error update, and
                // their read flags stay as they were.
                return;
            }

            for (var index = 0; index < items.Count; index++)
            {
                // Assumes the result array is as long as the parameter array and in the same
                // order.
                if (groupReadResult[index].HasError)
                {
                    items[index].UpdateReadError(groupReadResult[index].ErrorMessage);
                    continue;
                }

                items[index].UpdateValue(groupReadResult[index].Value);
            }
        }

        /// <summary>
        /// Sends the pending writes in one GroupWrite and passes the results to ProcessWriteResult.
        /// Its trace log is throttled the same way as Read.
        /// </summary>
        private void WriteRead(IAddressableObject device, IList<DeviceAddressAccessor> items)
        {
            if (items.Count == 0)
            {
                return;
            }

            if (this.writeLogCycles >= 20)
            {
                this.logger.Trace(StringResource.DeviceWorkGroupWriteCyclesDiagnostic, device.Handle.Name, items.Count);
                this.writeLogCycles = 0;
            }
            else
            {
                this.writeLogCycles++;
            }

            // Sorting by LastWriteTime sends the oldest pending writes first. Parameters are built
            // from this sorted array, so index i refers to the same accessor in both.
            var orderedItems = items.OrderBy(a => a.LastWriteTime).ToArray();

            var parameters = orderedItems.Select(ta => ta.CreateWriteParameter()).ToArray();

            ReadWriteResult[] groupWriteResult = null;

            try
            {
                groupWriteResult = device.GroupWrite(parameters);
            }
            catch (Exception error)
            {
                // Exceptions are logged and swallowed, so DoWork goes on to the read batch.
                this.logger.WarnException(global::StringResource.HandleGroupWriteException + error.Message, error);
            }

            if (groupWriteResult != null)
            {
                this.ProcessWriteResult(parameters, orderedItems, groupWriteResult);
            }
        }

        /// <summary>
        /// Walks the parameters by index and either records a write error on the matching accessor
        /// or marks its write as applied.
        /// </summary>
        private void ProcessWriteResult(WriteParameter[] parameters, DeviceAddressAccessor[] accessors, ReadWriteResult[] groupWriteResult)
        {
            for (var index = 0; index < parameters.Length; index++)
            {
                // A null entry counts as a failure, and the null-conditional reads below pass a
                // null message and exception for it.
                if (groupWriteResult[index] == null || groupWriteResult[index].HasError)
                {
                    accessors[index].UpdateWriteError(groupWriteResult[index]?.ErrorMessage);

                    this.logger.WarnException(StringResource.HandleWriteException + this.Device.Handle.Name + StringResource.DeviceWorkGroupGroupWriteException + parameters[index].Path, groupWriteResult[index]?.Exception);
                    continue;
                }

                // Reached only when the result exists and has no error.
                accessors[index].WriteApplied();
            }
        }

        private void OnClientValueChanged(object sender, SubscriptionValueChangeEventArgs e)
        {
        }
        #endregion Private Methods
    }
}
