/*
 * Wires the tool's four events to native notifications through EventManager. Each add and remove
 * accessor throws ObjectDisposedException once _interopHandle is null, then passes Handle, a
 * per-event constant and the handler to EventManager; add also names the InteropSupport class that
 * adapts the native callback. Add and remove of each event use the same constant, and each event
 * has its own.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using EventArgs = System.EventArgs;
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The generic arguments pair the managed argument type with the adapter class that
                // turns native callbacks into it.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Ran and Running carry no payload, so their handlers receive EventArgs.Empty from the
        /// adapter.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }

        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// NameChanging handlers get CancelChangingStringEventArgs built from the argument supplied
        /// by the native callback.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
    }
}
