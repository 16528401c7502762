/*
 * Bridges events raised in native code to .NET handlers. EventManager keeps one proxy per native
 * source address and event id. The first Subscribe for a key creates and connects a proxy, later
 * ones only add handlers, and Unsubscribe drops the proxy once it has no subscribers. A proxy
 * forwards raises to a weak event source and pins itself with a GCHandle while native code holds
 * its release callback. That callback unpins the proxy either directly or through
 * EventManager.Release.
 */
using System.Collections.Concurrent;

namespace Cognex.Rbbt.Interop
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using WeakEvent;

    public static class EventManager
    {
        /// <summary>
        /// Key for the proxy map: the same id on two source addresses gives two separate proxies.
        /// </summary>
        private struct EventId {
            public EventId(IntPtr address, long id)
            {
                Address = address;
                Id = id;
            }
            public IntPtr Address { get; }
            public long Id { get; }
        }

        private static readonly ConcurrentDictionary<EventId, IInteropEventHandler> _eventHandlers =
            new ConcurrentDictionary<EventId, IInteropEventHandler>();

        // Lock to synchronize access to the event registration.
        private static readonly object _objectLock = new object();

        public static void Subscribe<TArgs, TProxy>(IInteropHandle handle, long id, EventHandler<TArgs> handler)
            where TArgs : EventArgs
            where TProxy : InteropEventHandler<TArgs>, new()
        {
            // Holding _objectLock around GetOrAdd makes the factory, and so the native Connect,
            // run once per key even with concurrent subscribers. The cast assumes every subscriber
            // of a key passes the same TProxy.
            lock (_objectLock)
            {
                var key = new EventId(handle.Address, id);
                ((TProxy)_eventHandlers.GetOrAdd(key, eventId =>
                {
                    var eventHandler = new TProxy();
                    eventHandler.Connect(handle, eventId.Id);
                    return eventHandler;
                })).AddHandler(handler);
            }
        }

        public static void Unsubscribe<TArgs>(
            IInteropHandle eventSourceHandle,
            long id,
            EventHandler<TArgs> handler)
            where TArgs : EventArgs
        {
            lock (_objectLock)
            {
                var eventId = new EventId(eventSourceHandle.Address, id);
                if (_eventHandlers.TryGetValue(eventId, out var eventHandler))
                {
                    ((InteropEventHandler<TArgs>) eventHandler).RemoveHandler(eventSourceHandle, handler);
                    // A proxy left without handlers is dropped, so a later subscriber gets a freshly
                    // connected one.
                    if (!((InteropEventHandler<TArgs>) eventHandler).HasSubscribers)
                    {
                        _eventHandlers.TryRemove(eventId, out _);
                    }
                }
            }
        }


        /// <summary>
        /// Release a particular event using the event owner and native event GUID
        /// </summary>
        /// <param name="address"></param>
        /// <param name="id"></param>
        public static void Release<TArgs>(IntPtr address, long id) where TArgs : EventArgs
        {
            // There is no lock here; TryRemove hands the proxy to at most one caller, which then
            // unpins it.
            var eventId = new EventId(address, id);
            if (_eventHandlers.TryRemove(eventId, out var handler))
            {
                ((InteropEventHandler<TArgs>) handler).Release();
            }
        }
    }

    class EventInteropUtils
    {
        private static int GlobalInteropEventId;

        /// <summary>
        /// Interlocked.Increment gives each call a distinct id, the first being 1.
        /// </summary>
        public static int GetEventId()
        {
            return Interlocked.Increment(ref GlobalInteropEventId);
        }


        /// <summary>
        /// Hashes the target and the method, so a fresh delegate for the same method on the same
        /// object matches the one that was added. Example: a null handler gives (527 + 0) * 31 + 0
        /// = 16337.
        /// </summary>
        public static int GetDelegateHashCode<T>(EventHandler<T> handler)
        {
            int hash = unchecked(17*31);

            hash = (hash + (handler?.Target?.GetHashCode() ?? 0))*31;

            hash = hash + (handler?.GetMethodInfo()?.GetHashCode() ?? 0);

            return hash;
        }
    }

    /// <summary>
    /// Base class for events exported from the native side. Proxies the .NET weak event sources
    /// </summary>
    public abstract class InteropEventHandler<T> : IInteropEventHandler
        where T : EventArgs
    {
        private readonly WeakEventSource<T> _eventSource = new WeakEventSource<T>();
        private readonly object _objectLock = new object();
        private IntPtr _address = IntPtr.Zero;
        private InteropMethods.ReleaseGCHandle _unpinDelegate;
        /// <summary>
        /// Holds one hash per AddHandler call, so a handler added twice needs two removals before
        /// the count reaches zero.
        /// </summary>
        private List<int> _subscribers = new List<int>();
        private GCHandle _gcHandle;
        private long _eventId;

        protected InteropEventHandler()
        {
            // Connect later replaces this id with the one from EventManager.
            _eventId = EventInteropUtils.GetEventId();
        }

        public void AddHandler(EventHandler<T> handler)
        {
            int hash = EventInteropUtils.GetDelegateHashCode<T>(handler);
            _subscribers.Add(hash);
            _eventSource.Subscribe(handler);
        }

        public void RemoveHandler(IInteropHandle eventSourceHandle, EventHandler<T> handler)
        {
            int hash = EventInteropUtils.GetDelegateHashCode<T>(handler);
            // An unknown handler returns here without touching the weak source.
            if (!_subscribers.Remove(hash))
                return;

            _eventSource.Unsubscribe(handler);

            // The last removal calls the native Unsubscribe with this proxy's id.
            if (_subscribers.Count == 0)
            {
                Unsubscribe(eventSourceHandle.SharedPtr, _eventId);
            }

        }

        public void Connect(IInteropHandle handle, long eventId)
        {
            _address = handle.Address;
            _eventId = eventId;
            // Kept in a field so the delegate is not collected while native code holds its
            // function pointer.
            _unpinDelegate = () =>
            {
                // A proxy left by its last handler is no longer held by the manager, so it unpins
                // itself.
                if (_subscribers.Count == 0)
                    Release();
                else
                    EventManager.Release<T>(_address, _eventId);
            };
            Subscribe(handle.SharedPtr, _eventId,
                Marshal.GetFunctionPointerForDelegate(_unpinDelegate));
            
            // Pinning comes after the native subscription; the GCHandle keeps the proxy alive even
            // if no managed code refers to it.
            Pin();
        }

        /// <summary>
        /// Subscribe to a native event
        /// </summary>
        /// <param name="eventSource"></param>
        protected abstract void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGcHandleFp);

        protected abstract void Unsubscribe(IntPtr eventOwner, long subscriberId);

        protected void Raise(object sender, T args)
        {
            _eventSource.Raise(sender, args);
        }

        private void Pin()
        {
            // A second Pin throws, so Connect can succeed only once per proxy.
            if (!Pinned)
            {
                _gcHandle = GCHandle.Alloc(this);
            }
            else
            {
                throw new System.InvalidOperationException("InteropEvent already pinned");
            }
        }

        public void Release()
        {
            if (Pinned)
            {
                _gcHandle.Free();
            }
            else
            {
                throw new System.InvalidOperationException("InteropEvent already unpinned");
            }
        }

        /// <summary>
        /// IsAllocated is false after Free, so Pinned follows the last Pin or Release.
        /// </summary>
        private bool Pinned => _gcHandle.IsAllocated;

        internal bool HasSubscribers => _subscribers.Count != 0;
    }
}
