/*
 * Holds process-wide weak references to weak event handlers and prunes them from a timer callback.
 * Registering adds an entry and re-arms the timer (first tick after one second, then every ten);
 * each tick drops collected handlers and those whose Cleanup returns true, then disables the timer
 * once the list is empty. One lock guards the list and the timer changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    internal static class EventHandlerRegistry
    {
        static readonly List<WeakReference<WeakEventHandlerBase>> _EventHandlers;
        static readonly Timer _Timer;
        static readonly object _EventHandlerLock;

        internal static void RegisterWeakEvent(WeakEventHandlerBase weh)
        {
            lock(_EventHandlerLock)
            {
                _EventHandlers.Add(new WeakReference<WeakEventHandlerBase>(weh));
                // Re-arming on each registration resets the due time, so steady registrations
                // postpone the first prune.
                _Timer.Change(/*dueTime*/ 1000, /* period*/ 10000 );
            }
        }


        static void tmrMethod(object state)
        {
            WeakReference<WeakEventHandlerBase> weRef;
            WeakEventHandlerBase eRef = null;

            lock(_EventHandlerLock)
            {
                // Walking backwards lets RemoveAt shift only entries already visited.
                int i = _EventHandlers.Count - 1;

                while(i >= 0)
                {
                    eRef = null;
                    weRef = _EventHandlers[i];
                    // An entry is removed when its handler was already collected, or when its
                    // handler is still alive and reports Cleanup() true.
                    if (weRef != null && (!weRef.TryGetTarget(out eRef) || eRef.Cleanup()))
                    {
                        _EventHandlers.RemoveAt(i);
                    }
                    
                    i--;
                }

                if (_EventHandlers.Count == 0)
                {
                    _Timer.Change(-1, -1);
                }
            }
        }

        static EventHandlerRegistry()
        {
            _EventHandlerLock = new object();
            _EventHandlers = new List<WeakReference<WeakEventHandlerBase>>();
            // Starts disabled; only a registration arms it.
            _Timer = new Timer(tmrMethod, null /*state*/, -1 /*dueTime*/, -1 /*period*/);
        }

    }
}
