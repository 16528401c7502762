/*
 * Raises a Changed event, tagged with a bit flag, when a control value or a property value
 * changes. Suspension is a nesting counter. While it is above zero, flags are OR-merged per sender
 * in a hashtable. When the last resume brings the counter to zero, one event per sender is raised
 * with the combined flags and the queue is cleared. SuspendChangedEvent and
 * ResumeAndRaiseChangedEvent must be called in pairs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;
using IObject = Cognex.Rbbt.IObject;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <remarks>
    /// Exposing events on control value changes and property value changes.
    /// </remarks>
    public class ValuePropagationMonitor : IChangedEvent, IObject
    {
        public event EventHandler<ChangedEventArgs> Changed;
        private const long Sf0 = 1;
        /// <summary>
        /// The flags are successive powers of two (1 and 2) so they can be combined. SfNextSf (4)
        /// is the first free bit for subclasses.
        /// </summary>
        public const long SfControlValue = Sf0 << 0;
        public const long SfPropertyValue = SfControlValue * 2;
        protected const long SfNextSf = SfPropertyValue * 2;

        internal ValuePropagationMonitor() { }

        internal void OnControlValueChanged(Control control)
        {
            OnChanged(control, new ChangedEventArgs(SfControlValue));
        }

        internal void OnPropertyValueChanged(PropertyMeta property)
        {
            OnChanged(property, new ChangedEventArgs(SfPropertyValue));
        }

        protected virtual void OnChanged(object sender, long stateFlags)
        {
            OnChanged(sender, new ChangedEventArgs(stateFlags));
        }

        /// <summary>
        /// Synchronized locks the instance, so raising, queuing, suspending and resuming do not
        /// interleave across threads. Handlers run while the lock is held.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void OnChanged(object sender, ChangedEventArgs eventArgs)
        {
            if (ChangedEventSuspended == 0)
            {
                EventHandler<ChangedEventArgs> handler = Changed;
                if (handler != null)
                    handler(sender, eventArgs);
            }
            else
            {
                // For example, if one sender reports SfControlValue (1) and then SfPropertyValue
                // (2) while suspended, its stored value becomes 3.
                long accumulatedStateFlags = eventArgs.StateFlags;
                if (_queuedChanges.Contains(sender))
                {
                    accumulatedStateFlags |= (long)_queuedChanges[sender];
                }
                _queuedChanges[sender] = accumulatedStateFlags;
            }
        }

        public int ChangedEventSuspended { get; private set; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResumeAndRaiseChangedEvent()
        {
            // A resume without a matching suspend throws, which keeps the counter from going
            // negative.
            if (ChangedEventSuspended <= 0)
            {
                throw new ApplicationException("Cannot call ResumeAndRaiseChangedEvent when events are not suspended");
            }
            if (--ChangedEventSuspended == 0)
            {
                IDictionaryEnumerator dictionaryEnumerator = _queuedChanges.GetEnumerator();
                while (dictionaryEnumerator.MoveNext())
                {
                    // Changed is read again for each queued sender. With no handlers, the queued
                    // flags are simply dropped by Clear.
                    if (Changed != null)
                        Changed(dictionaryEnumerator.Key, new ChangedEventArgs((long)dictionaryEnumerator.Value));
                }
                _queuedChanges.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SuspendChangedEvent()
        {
            ++ChangedEventSuspended;
        }

        #region Rbbt.IObject members

        /// <summary>
        /// Each read creates a new EmptyInteropHandle.
        /// </summary>
        public IInteropHandle Handle => new Cognex.VisionProUI.Implementation.Internal.EmptyInteropHandle();

        #endregion Rbbt.IObject members

        #region Private members

        private Hashtable _queuedChanges = new Hashtable();

        #endregion Private members
    }
}
