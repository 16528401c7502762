/*
 * Polls one addressable device by gathering its accessors that have reads or writes pending,
 * holding back those that keep failing, and sending the rest to the device as one group write
 * followed by one group read. DoWork and WriteSync both take the device's SyncObject monitor with
 * a five-second timeout. They share the IsBusy flag and a count of synchronous writes in progress,
 * so a polling pass is skipped while a synchronous write holds or awaits the lock. Results of each
 * group call are matched to accessors by index and handed back to them as applied writes, new
 * values or error messages. Event subscriptions are updated without a lock through
 * compare-and-swap loops.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
    internal class DeviceWorkGroup
    {
        /// <summary>
        /// The add accessor builds a combined delegate and publishes it with CompareExchange. If
        /// another thread changed the field between the read and the swap, the returned value
        /// differs from the comparand, so the loop retries on that newer value instead of losing
        /// either subscription.
        /// </summary>
        public event EventHandler DeviceRead
        {
            add
            {
                var oldHandler = m_DeviceRead;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceRead, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }

            // Same retry loop using Delegate.Remove. Removing a handler that is not subscribed
            // yields an unchanged delegate, and the swap still completes on the first pass unless
            // another thread interferes.
            remove
            {
                var oldHandler = m_DeviceRead;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceRead, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove pattern as DeviceRead, applied to its own backing
        /// field.
        /// </summary>
        public event EventHandler DeviceReadError
        {
            add
            {
                var oldHandler = m_DeviceReadError;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceReadError, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }

            remove
            {
                var oldHandler = m_DeviceReadError;
                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceReadError, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, on the value-update backing field.
        /// </summary>
        public event EventHandler DeviceValueUpdate
        {
            add
            {
                var oldHandler = m_DeviceValueUpdate;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceValueUpdate, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }

            remove
            {
                var oldHandler = m_DeviceValueUpdate;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceValueUpdate, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, on the write backing field.
        /// </summary>
        public event EventHandler DeviceWrite
        {
            add
            {
                var oldHandler = m_DeviceWrite;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceWrite, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }

            remove
            {
                var oldHandler = m_DeviceWrite;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceWrite, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, on the write-error backing field.
        /// </summary>
        public event EventHandler DeviceWriteError
        {
            add
            {
                var oldHandler = m_DeviceWriteError;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceWriteError, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }

            remove
            {
                var oldHandler = m_DeviceWriteError;

                while (true)
                {
                    var comparand = oldHandler;
                    var newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref m_DeviceWriteError, newHandler, comparand);

                    if (ReferenceEquals(oldHandler, comparand))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Accessors keyed by string. WriteSync looks entries up by the keys it is given, so each
        /// key passed there must already exist here or the Dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, DeviceAddressAccessor> m_Accessors;
        private readonly ILogger m_Logger;
        /// <summary>
        /// Log throttles for GroupRead and GroupWrite. Starting at 20 makes the first call trace
        /// and reset to 0, and the next 20 calls only count up to 20, so a trace line appears once
        /// every 21 calls.
        /// </summary>
        private int m_ReadingInfoLimiter;
        private int m_WritingInfoLimiter;
        private ISubscribableObject m_Subscription;

        private EventHandler m_DeviceRead;
        private EventHandler m_DeviceReadError;
        private EventHandler m_DeviceValueUpdate;
        private EventHandler m_DeviceWrite;
        private EventHandler m_DeviceWriteError;
        private readonly IAddressableObject m_Device;
        private bool m_IsBusy = false;
        /// <summary>
        /// Number of WriteSync calls that have started and not yet finished. It is changed with
        /// Interlocked and read with Volatile, so DoWork can tell whether to leave IsBusy set when
        /// it finishes.
        /// </summary>
        private int m_SyncWriteCount;

        public DeviceWorkGroup(IAddressableObject device)
        {
            m_Accessors = new Dictionary<string, DeviceAddressAccessor>();
            m_Logger = LogManager.GetLogger(typeof(DeviceWorkGroup).FullName);
            m_ReadingInfoLimiter = 20;
            m_WritingInfoLimiter = 20;

            m_Device = device;
            // Only a device that implements ISubscribableObject gets a value-change handler. For
            // any other device the cast yields null and nothing is attached.
            Subscription = Device as ISubscribableObject;
        }

        public Dictionary<string, DeviceAddressAccessor> Accessors
        {
            get { return m_Accessors; }
        }

        public IAddressableObject Device
        {
            get { return m_Device; }
        }

        /// <summary>
        /// True when any accessor has a read or write pending, without regard to error back-off, so
        /// it can be true even when DoWork would send nothing this pass.
        /// </summary>
        public bool HasWork
        {
            get { return HasReadItems() || HasWriteItems(); }
        }

        public bool IsBusy
        {
            get { return m_IsBusy; }
            internal set
            {
                m_IsBusy = value;
            }
        }

        /// <summary>
        /// The lock belongs to the device, so work done here is serialized with any other code that
        /// locks the same Device.SyncObject.
        /// </summary>
        public object SyncObject
        {
            get { return Device.SyncObject; }
        }

        private ISubscribableObject Subscription
        {
            get { return m_Subscription; }
            // Returns early on the same instance, so reassigning it does not attach OnValueChanged
            // a second time. Otherwise it detaches from the old object before attaching to the new
            // one.
            set
            {
                if (m_Subscription == value)
                {
                    return;
                }

                if (m_Subscription != null)
                {
                    m_Subscription.ValueChanged -= new EventHandler<SubscriptionValueChangeEventArgs>(OnValueChanged);
                }

                m_Subscription = value;

                if (m_Subscription != null)
                {
                    m_Subscription.ValueChanged += new EventHandler<SubscriptionValueChangeEventArgs>(OnValueChanged);
                }
            }
        }

        public void DoWork()
        {
            // The whole pass is skipped while an earlier pass or a synchronous write has IsBusy
            // set.
            if (!IsBusy)
            {
                // Waits at most five seconds for the device lock. On timeout it logs and returns
                // without touching IsBusy.
                if (!Monitor.TryEnter(SyncObject, TimeSpan.FromSeconds(5)))
                {
                    m_Logger.Warn(Device.Handle.Name + ": Failed to enter synchronization object for device.");
                    return;
                }

                try
                {
                    IsBusy = true;
                    List<DeviceAddressAccessor> lstRead = new List<DeviceAddressAccessor>();
                    List<DeviceAddressAccessor> lstWrite = new List<DeviceAddressAccessor>();
                    double currentTime;

                    foreach (var deviceAddressAccessor in Accessors.Values)
                    {
                        if (deviceAddressAccessor.ReadPending)
                        {
                            // After more than one consecutive read error, an accessor is read
                            // again only once the time since its last error exceeds one second per
                            // error. With 3 errors and the last error 2500 ms ago, 2500 > 3000 is
                            // false and it is skipped; at 3001 ms it is read. A single error gets
                            // no delay.
                            if (deviceAddressAccessor.RecurrentReadErrorsCount > 1)
                            {
                                currentTime = SystemClock.GetSystemMilliseconds();
                                if (currentTime - deviceAddressAccessor.LastReadErrorTime > deviceAddressAccessor.RecurrentReadErrorsCount * 1000)
                                {
                                    lstRead.Add(deviceAddressAccessor);
                                }
                            }
                            else
                            {
                                lstRead.Add(deviceAddressAccessor);
                            }
                        }

                        if (deviceAddressAccessor.WritePending)
                        {
                            // Writes are held back by the same rule: more than one consecutive
                            // error delays the retry by one second per error, measured from
                            // LastWriteErrorTime.
                            if (deviceAddressAccessor.RecurrentWriteErrorsCount > 1)
                            {
                                currentTime = SystemClock.GetSystemMilliseconds();
                                if (currentTime - deviceAddressAccessor.LastWriteErrorTime > deviceAddressAccessor.RecurrentWriteErrorsCount * 1000)
                                {
                                    lstWrite.Add(deviceAddressAccessor);
                                }
                            }
                            else
                            {
                                lstWrite.Add(deviceAddressAccessor);
                            }
                        }
                    }

                    // The lists are built even when the device is disconnected, but then nothing
                    // is sent, and nothing in this method clears the pending flags.
                    if (Device != null && Device.IsConnected)
                    {
                        // The group write is issued before the group read, so reads in the same
                        // pass are sent after that pass's writes.
                        if (lstWrite.Count > 0)
                        {
                            GroupWrite(Device, lstWrite);
                        }

                        if (lstRead.Count > 0)
                        {
                            GroupRead(Device, lstRead);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_Logger.WarnException(Device?.Handle.Name + ": Failed to doWork on device.", ex);
                }
                finally
                {
                    // IsBusy is cleared before the lock is released, unless a synchronous write is
                    // still under way, and both happen on every path once the lock has been taken.
                    IsBusy = Volatile.Read(ref m_SyncWriteCount) > 0;
                    Monitor.Exit(SyncObject);
                }
            }
        }

        /// <summary>
        /// Writes the given key/value pairs to the device in one group call and blocks until it
        /// returns. It throws TimeoutException if the lock is not taken within five seconds, and an
        /// unknown key makes the Dictionary indexer throw after the lock is taken. The inner
        /// finally releases the lock in that case.
        /// </summary>
        internal void WriteSync(KeyValuePair<string, object>[] values)
        {
            try
            {
                // IsBusy is set before the lock is requested, so DoWork backs off even while this
                // call waits. The outer finally clears it even when the wait times out and throws,
                // unless another synchronous write is still under way.
                Interlocked.Increment(ref m_SyncWriteCount);
                IsBusy = true;

                if (!Monitor.TryEnter(SyncObject, TimeSpan.FromSeconds(5)))
                {
                    throw new System.TimeoutException("Failed to enter synchronization object.");
                }
                try
                {
                    // One accessor and one write parameter are built per input pair, in input
                    // order, so ProcessWriteResults can match device results back by index. A key
                    // given twice produces two parameters for the same accessor.
                    DeviceAddressAccessor[] accessors = new DeviceAddressAccessor[values.Count()];
                    WriteParameter[] writecoll = new WriteParameter[values.Count()];

                    for (int i = 0; i < values.Count(); i++)
                    {
                        accessors[i] = Accessors[values[i].Key];
                        writecoll[i] = Accessors[values[i].Key].CreateWriteParameter();
                        writecoll[i].Value = values[i].Value;
                    }

                    ReadWriteResult[] res = null;

                    try
                    {
                        // If the device call throws, the exception is logged and res stays null,
                        // so no accessor is told about either success or failure.
                        res = Device.GroupWrite(writecoll);
                    }
                    catch (Exception ex)
                    {
                        m_Logger.WarnException("Failed to write synchronously on device.", ex);
                    }

                    if (res != null)
                    {
                        ProcessWriteResults(writecoll, accessors, res);
                    }
                }
                finally
                {
                    Monitor.Exit(SyncObject);
                }
            }
            finally
            {
                // With two overlapping synchronous writes, the first to finish decrements the
                // count to 1 and keeps IsBusy true. The last one brings it to 0 and clears the
                // flag.
                IsBusy = Interlocked.Decrement(ref m_SyncWriteCount) > 0;
            }
        }

        /// <summary>
        /// Pairs the parameter, accessor and result at each index, so results must have at least as
        /// many entries as writecoll. A null result counts as a failure and passes a null error
        /// message and a null exception along.
        /// </summary>
        private void ProcessWriteResults(WriteParameter[] writecoll, DeviceAddressAccessor[] accessors, ReadWriteResult[] results)
        {
            for (var i = 0; i < writecoll.Length; i++)
            {
                if (results[i] != null && !results[i].HasError)
                {
                    accessors[i].WriteApplied();
                }
                else
                {
                    accessors[i].UpdateWriteError(results[i]?.ErrorMessage);
                    m_Logger.WarnException("Failed to write to device '" + Device.Handle.Name + "' at address " + writecoll[i].Path, results[i]?.Exception);
                }
            }
        }

        /// <summary>
        /// Stops at the first pending read. An empty dictionary gives false.
        /// </summary>
        private bool HasReadItems()
        {
            foreach (var item in Accessors.Values)
            {
                if (item.ReadPending)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stops at the first pending write. An empty dictionary gives false.
        /// </summary>
        private bool HasWriteItems()
        {
            foreach (var item in Accessors.Values)
            {
                if (item.WritePending)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called from DoWork while the device lock is held, with accessors already filtered for
        /// back-off.
        /// </summary>
        private void GroupRead(IAddressableObject device, IList<DeviceAddressAccessor> lstAccessors)
        {
            if (lstAccessors.Count == 0)
            {
                return;
            }

            if (m_ReadingInfoLimiter >= 20)
            {
                m_Logger.Trace("Reading from device: '{0}' with {1} accessors", device.Handle.Name, lstAccessors.Count);
                m_ReadingInfoLimiter = 0;
            }
            else
            {
                m_ReadingInfoLimiter++;
            }

            //Configure Parameter collection for addresses
            var readParameters = new ReadParameter[lstAccessors.Count];

            for (var i = 0; i < lstAccessors.Count; i++)
            {
                readParameters[i] = lstAccessors[i].CreateReadParameter();
                // SetUpdateTime runs for every accessor while the parameters are built, before the
                // device call, so it has already run even when that call then throws.
                lstAccessors[i].SetUpdateTime();
            }

            //Call Read
            ReadWriteResult[] results = null;

            try
            {
                results = device.GroupRead(readParameters);
            }
            catch (Exception ex)
            {
                m_Logger.WarnException("Failed to read from device.", ex);
                // When the group read throws, the method returns without calling UpdateReadError
                // or UpdateValue on any accessor.
                return;
            }

            //Look over address result and build response to control
            for (var i = 0; i < lstAccessors.Count; i++)
            {
                // Results are matched to accessors by index, which relies on the device returning
                // one non-null result per read parameter, in order.
                if (results[i].HasError)
                {
                    lstAccessors[i].UpdateReadError(results[i].ErrorMessage);
                }
                else
                {
                    lstAccessors[i].UpdateValue(results[i].Value);
                }
            }
        }

        /// <summary>
        /// Called from DoWork while the device lock is held. Failed and successful writes are
        /// reported through ProcessWriteResults, the same path WriteSync uses.
        /// </summary>
        private void GroupWrite(IAddressableObject device, IList<DeviceAddressAccessor> accessors)
        {
            if (accessors.Count == 0)
            {
                return;
            }

            if (m_WritingInfoLimiter >= 20)
            {
                m_Logger.Trace("Writing to device '{0}' with {1} accessors", device.Handle.Name, accessors.Count);
                m_WritingInfoLimiter = 0;
            }
            else
            {
                m_WritingInfoLimiter++;
            }

            //order writing by order in which it was activated
            var orderedAccessors = accessors.OrderBy(a => a.LastWriteTime).ToArray();

            //create array of parameters
            var writecoll = orderedAccessors.Select(ta => ta.CreateWriteParameter()).ToArray();

            ReadWriteResult[] results = null;

            try
            {
                results = device.GroupWrite(writecoll);
            }
            catch (Exception ex)
            {
                // A thrown exception is logged and results stays null, so the result loop below is
                // skipped and no accessor is updated.
                m_Logger.WarnException("Failed to write synchronously on device.", ex);
            }

            if (results != null)
            {
                ProcessWriteResults(writecoll, orderedAccessors, results);
            }
        }

        private void OnValueChanged(object sender, SubscriptionValueChangeEventArgs e)
        {
        }
    }
}
