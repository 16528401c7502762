// Stands in for WeakEventSource<T> of the weak event library that part 118's InteropEventHandler<T> uses: an event
// source that holds its handlers' targets weakly, so a subscriber that is no longer referenced is collected and
// dropped instead of being kept alive by the event.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WeakEvent
{
    public class WeakEventSource<TEventArgs>
    {
        private sealed class Entry
        {
            private readonly WeakReference _target;   // null for a static method
            private readonly MethodInfo _method;

            public Entry(EventHandler<TEventArgs> handler)
            {
                _target = handler.Target == null ? null : new WeakReference(handler.Target);
                _method = handler.Method;
            }

            public bool IsAlive => _target == null || _target.IsAlive;

            public bool Matches(EventHandler<TEventArgs> handler)
            {
                return _method == handler.Method && (_target == null ? handler.Target == null : ReferenceEquals(_target.Target, handler.Target));
            }

            /// <summary> Calls the handler; false when its target has been collected. </summary>
            public bool Invoke(object sender, TEventArgs args)
            {
                object target = null;
                if (_target != null)
                {
                    target = _target.Target;
                    if (target == null)
                        return false;
                }
                try
                {
                    _method.Invoke(target, new object[] { sender, args });
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
        }

        private readonly List<Entry> _entries = new List<Entry>();

        public void Subscribe(EventHandler<TEventArgs> handler)
        {
            if (handler == null)
                return;
            lock (_entries)
            {
                _entries.RemoveAll(e => !e.IsAlive);
                foreach (EventHandler<TEventArgs> single in handler.GetInvocationList())
                    _entries.Add(new Entry(single));
            }
        }

        public void Unsubscribe(EventHandler<TEventArgs> handler)
        {
            if (handler == null)
                return;
            lock (_entries)
            {
                foreach (EventHandler<TEventArgs> single in handler.GetInvocationList())
                {
                    // The last subscription of the handler goes first, as with a plain event.
                    int i = _entries.FindLastIndex(e => e.Matches(single));
                    if (i >= 0)
                        _entries.RemoveAt(i);
                }
                _entries.RemoveAll(e => !e.IsAlive);
            }
        }

        public void Raise(object sender, TEventArgs args)
        {
            Entry[] entries;
            lock (_entries)
                entries = _entries.ToArray();
            bool collected = false;
            foreach (var entry in entries)
                collected |= !entry.Invoke(sender, args);
            if (collected)
                lock (_entries)
                    _entries.RemoveAll(e => !e.IsAlive);
        }
    }
}
