/*
 * Keeps one gate for each item of an observed collection and turns changes in either the
 * collection or its gates into a single Changed event. Gates come from the supplied factory, which
 * is given the edit control, the item and the paths. Ten collection events are subscribed whenever
 * a subject is set. After an insert a gate is added, and after a remove or replace the matching
 * gate is disposed. A clear disposes every gate. Setting Subject unhooks the old collection and
 * disposes its gates before hooking the new one, and Dispose does the same unhooking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public abstract class GateCollectionBase<T> : IChangedEvent
    {
        /// <summary>
        /// Gates are matched back to their items by the reference of each gate's Subject, not by
        /// position.
        /// </summary>
        private readonly List<IGate> _gates = new List<IGate>();
        private readonly EditControlBase _mEditControl;
        /// <summary>
        /// An empty array turns off gate creation altogether, though collection changes are still
        /// re-raised as Changed.
        /// </summary>
        private readonly string[] _mPaths;
        private ICollectionEvents<T> _mSubject;
        /// <summary>
        /// The factory must return a non-null gate, because AddGate subscribes to its Changed event
        /// at once.
        /// </summary>
        private readonly Func<EditControlBase, object, string[], IGate> _gateCreatorFunc;

        protected GateCollectionBase(EditControlBase editControl, ICollectionEvents<T> subject,
            Func<EditControlBase, object, string[], IGate> gateCreatorFunc, params string[] paths)
        {
            _mSubject = subject;
            _gateCreatorFunc = gateCreatorFunc;
            _mEditControl = editControl;
            _mPaths = paths;

            // Hooking in the constructor means gates for items already in the collection exist by
            // the time construction returns.
            HookUpSubject();
        }

        public void Dispose()
        {
            UnHookSubject();
        }

        /// <summary>
        /// Each read creates a new empty handle instead of returning a stored one.
        /// </summary>
        public IInteropHandle Handle => new EmptyInteropHandle();

        public ICollectionEvents<T> Subject
        {
            get
            {
                return _mSubject;
            }
            set
            {
                // Unhooking first stops the old collection's events from reaching this object and
                // disposes its gates before gates are built for the new value.
                if (_mSubject != null)
                {
                    UnHookSubject();
                }

                _mEditControl.AssertSafe();
                _mSubject = value;

                HookUpSubject();
            }
        }

        /// <summary>
        /// Calls from another thread are marshalled with a synchronous Invoke that re-enters this
        /// method on the control's thread, so Changed always fires there.
        /// </summary>
        protected void OnChanged(object sender, ChangedEventArgs e)
        {
            // Cross-thread operation not valid...
            if (_mEditControl.InvokeRequired)
            {
                _mEditControl.Invoke(new EventHandler<ChangedEventArgs>(OnChanged), sender, e);
                return;
            }

            // Listeners receive this collection as sender, not the gate or collection that raised
            // the change.
            Changed?.Invoke(this, e);
        }

        private void AddGate(object obj)
        {
            // Without paths no gate is made, so a later RemoveGate for this item finds nothing and
            // returns.
            if (_mPaths.Length == 0)
            {
                return;
            }

            var graphicGate = _gateCreatorFunc(_mEditControl, obj, _mPaths);
            graphicGate.Changed += gate_Changed;
            _gates.Add(graphicGate);
        }

        private void gate_Changed(object sender, ChangedEventArgs e)
        {
            OnChanged(sender, e);
        }

        private void HookUpGates()
        {
            if (Subject == null)
            {
                return;
            }

            // The subject is enumerated through the non-generic IEnumerable, so the cast throws
            // InvalidCastException if the subject does not implement it.
            foreach (var item in (System.Collections.IEnumerable)Subject)
            {
                AddGate(item);
            }
        }

        private void HookUpSubject()
        {
            if (Subject == null)
            {
                return;
            }

            Subject.Cleared += Subject_Cleared;
            Subject.Clearing += Subject_Clearing;
            Subject.InsertedItem += Subject_InsertedItem;
            Subject.InsertingItem += Subject_InsertingItem;
            Subject.MovedItem += Subject_MovedItem;
            Subject.MovingItem += Subject_MovingItem;
            Subject.RemovedItem += Subject_RemovedItem;
            Subject.RemovingItem += Subject_RemovingItem;
            Subject.ReplacedItem += Subject_ReplacedItem;
            Subject.ReplacingItem += Subject_ReplacingItem;

            HookUpGates();
        }

        private void RemoveGate(object gateSubject)
        {
            // Only the first match is removed. If one item occurs twice, there are two gates, and
            // each removal disposes one of them.
            var gate = _gates.FirstOrDefault(g => StaticUtilities.IsSameReference(g.Subject, gateSubject));
            if (gate == null)
            {
                return;
            }

            // Unsubscribing before Dispose stops anything the gate raises while disposing from
            // being forwarded as Changed.
            gate.Changed -= gate_Changed;
            gate.Dispose();
            _gates.Remove(gate);
        }

        private void UnHookGates()
        {
            // The list is cleared after the loop because items cannot be removed from a List while
            // it is being enumerated.
            foreach (var gate in _gates)
            {
                gate.Changed -= gate_Changed;
                gate.Dispose();
            }

            _gates.Clear();
        }

        private void UnHookSubject()
        {
            if (Subject != null)
            {
                Subject.Cleared -= Subject_Cleared;
                Subject.Clearing -= Subject_Clearing;
                Subject.InsertedItem -= Subject_InsertedItem;
                Subject.InsertingItem -= Subject_InsertingItem;
                Subject.MovedItem -= Subject_MovedItem;
                Subject.MovingItem -= Subject_MovingItem;
                Subject.RemovedItem -= Subject_RemovedItem;
                Subject.RemovingItem -= Subject_RemovingItem;
                Subject.ReplacedItem -= Subject_ReplacedItem;
                Subject.ReplacingItem -= Subject_ReplacingItem;
            }

            // Gates are disposed even when Subject is null, so a null subject still leaves the
            // list empty.
            UnHookGates();
        }

        /// <summary>
        /// The handlers ending in "ing" run before the collection changes and do nothing here. A
        /// subclass can override them to act while the old state still exists.
        /// </summary>
        protected virtual void Subject_ReplacingItem(object sender, CollectionReplaceEventArgs<T> e)
        {
        }

        protected virtual void Subject_ReplacedItem(object sender, CollectionReplaceEventArgs<T> e)
        {
            RemoveGate(e.OldValue);
            AddGate(e.NewValue);

            // Each handler passes a distinct power of two: 1 for replace, 2 for remove, 4 for
            // insert, 8 for move and 16 for clear.
            OnChanged(sender, new ChangedEventArgs(1L));
        }

        protected virtual void Subject_RemovingItem(object sender, CollectionRemoveEventArgs<T> e)
        {
        }

        protected virtual void Subject_RemovedItem(object sender, CollectionRemoveEventArgs<T> e)
        {
            RemoveGate(e.Value);

            OnChanged(sender, new ChangedEventArgs(2L));
        }

        protected virtual void Subject_InsertedItem(object sender, CollectionInsertEventArgs<T> e)
        {
            AddGate(e.Value);

            OnChanged(sender, new ChangedEventArgs(4L));
        }

        protected virtual void Subject_InsertingItem(object sender, CollectionInsertEventArgs<T> e)
        {
        }

        protected virtual void Subject_MovingItem(object sender, CollectionMoveEventArgs e)
        {
        }

        /// <summary>
        /// A move only reorders items and leaves the set of gates unchanged, so this handler only
        /// raises Changed.
        /// </summary>
        protected virtual void Subject_MovedItem(object sender, CollectionMoveEventArgs e)
        {
            OnChanged(sender, new ChangedEventArgs(8L));
        }

        protected virtual void Subject_Cleared(object sender, EventArgs e)
        {
            // All gates are disposed before listeners hear of the clear, so no handler sees stale
            // gates.
            UnHookGates();
            OnChanged(sender, new ChangedEventArgs(16L));
        }

        protected virtual void Subject_Clearing(object sender, EventArgs e)
        { }

        public event EventHandler<ChangedEventArgs> Changed;
        public void SuspendChangedEvent()
        {
        }

        public void ResumeAndRaiseChangedEvent()
        {
        }

        public int ChangedEventSuspended => 0;
    }
}
