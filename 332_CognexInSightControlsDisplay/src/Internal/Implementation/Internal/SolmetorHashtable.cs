/*
 * Defines event-argument types and a Hashtable subclass that raises events around every mutation.
 * Each mutating override builds one args object and raises a cancellable "before" event. If no
 * handler set Cancel, it calls the base Hashtable and then raises the matching "after" event with
 * that same object. It then reports a Changed notification with state flags through a shared
 * SolmetorChangedEventImpl. Add, Remove and Clear report SfItem|SfCount, and replacing an existing
 * key reports only SfItem. SuspendChangedEvent and ResumeAndRaiseChangedEvent forward to that same
 * helper.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal.Implementation.Internal
{
    /// <summary>
    /// Base for all key-carrying args; the key is stored exactly as given, null included.
    /// </summary>
    public abstract class SolmetorKeyEventArgs : EventArgs
    {
        private readonly object _key;

        protected SolmetorKeyEventArgs (object key)
        {
            _key = key;
        }

        public object Key { get { return _key; } }
    }

    /// <summary>
    /// For removal events, Item is the value found under the key before removal, or null when the
    /// key was absent.
    /// </summary>
    public abstract class SolmetorKeyValuePairEventArgs : SolmetorKeyEventArgs
    {
        private readonly object _item;

        protected SolmetorKeyValuePairEventArgs (object key, object item)
            : base (key)
        {
            _item = item;
        }

        public object Item { get { return _item; } }
    }

    /// <summary>
    /// Item is the new value and OldItem the value it replaces.
    /// </summary>
    public abstract class SolmetorKeyValueValueSetEventArgs : SolmetorKeyValuePairEventArgs
    {
        private readonly object _oldItem;

        protected SolmetorKeyValueValueSetEventArgs (object key, object newItem, object oldItem)
            : base (key, newItem)
        {
            _oldItem = oldItem;
        }

        public object OldItem { get { return _oldItem; } }
    }

    /// <summary>
    /// Carries no key; a handler that sets Cancel to true stops Clear before the base table is
    /// touched.
    /// </summary>
    public class SolmetorClearingEventArgs : EventArgs, ISolmetorCancelEventArgs
    {
        private bool _cancel;

        public SolmetorClearingEventArgs ()
            : this (false)
        {}

        public SolmetorClearingEventArgs (bool cancel)
        {
            _cancel = cancel;
        }

        public bool Cancel { get { return _cancel; } set { _cancel = value; } }
    }

    public class SolmetorAddedEventArgs : SolmetorKeyValuePairEventArgs
    {
        public SolmetorAddedEventArgs (object key, object item) : base (key, item)
        {}
    }

    /// <summary>
    /// Derives from the Added args so that Add can pass the same instance to Adding and then Added
    /// handlers. Added handlers therefore always see Cancel as false.
    /// </summary>
    public class SolmetorAddingEventArgs : SolmetorAddedEventArgs, ISolmetorCancelEventArgs
    {
        private bool _cancel;

        public SolmetorAddingEventArgs (object key, object item)
            : this (key, item, false)
        {}

        public SolmetorAddingEventArgs (object key, object item, bool cancel)
            : base (key, item)
        {
            _cancel = cancel;
        }

        public bool Cancel { get { return _cancel; } set { _cancel = value; } }
    }

    public class SolmetorRemovedEventArgs : SolmetorKeyValuePairEventArgs
    {
        public SolmetorRemovedEventArgs (object key, object item) : base (key, item)
        {}
    }

    /// <summary>
    /// Same pattern as adding: Remove passes this instance to Removing handlers and, after a real
    /// removal, to Removed handlers.
    /// </summary>
    public class SolmetorRemovingEventArgs : SolmetorRemovedEventArgs, ISolmetorCancelEventArgs
    {
        private bool _cancel;

        public SolmetorRemovingEventArgs (object key, object item)
            : this (key, item, false)
        {}

        public SolmetorRemovingEventArgs (object key, object item, bool cancel)
            : base (key, item)
        {
            _cancel = cancel;
        }

        public bool Cancel { get { return _cancel; } set { _cancel = value; } }
    }

    public class SolmetorReplacedEventArgs : SolmetorKeyValueValueSetEventArgs
    {
        public SolmetorReplacedEventArgs (object key, object newItem, object oldItem) : base (key, newItem, oldItem)
        {}
    }

    /// <summary>
    /// Replacing handlers see both the incoming value (Item) and the current value (OldItem) before
    /// the table changes.
    /// </summary>
    public class SolmetorReplacingEventArgs : SolmetorReplacedEventArgs, ISolmetorCancelEventArgs
    {
        private bool _cancel;

        public SolmetorReplacingEventArgs (object key, object newItem, object oldItem)
            : this (key, newItem, oldItem, false)
        {}

        public SolmetorReplacingEventArgs (object key, object newItem, object oldItem, bool cancel)
            : base (key, newItem, oldItem)
        {
            _cancel = cancel;
        }

        public bool Cancel { get { return _cancel; } set { _cancel = value; } }
    }

    public class SolmetorHashtable: Hashtable, ISolmetorChangedEvent
    {
        // State flags:
        //   the bits of this variable are defined as follows:
        //		index	flag	description
        //			0	1	item changed
        //			1	2	count changed

        private const long Sf0 = 1L;

        /// <summary>
        /// Bit 1 marks item changes and bit 2 count changes; an Add reports 3 (both), and a
        /// replacement reports 1.
        /// </summary>
        public const long SfItem = 1L;
        public const long SfCount = 2L;

        #region ISolmetorChangedEvent Members

        /// <summary>
        /// NonSerialized keeps the event helper and its subscribers out of serialization.
        /// </summary>
        [NonSerialized]
        private readonly SolmetorChangedEventImpl _ChangedEvent = new SolmetorChangedEventImpl ();

        /// <summary>
        /// Subscriptions are stored in the helper, so the helper decides when handlers run.
        /// </summary>
        public event SolmetorChangedEventHandler Changed
        {
            add { _ChangedEvent.Changed += value; }
            remove { _ChangedEvent.Changed -= value; }
        }

        public void SuspendChangedEvent ()
        {
            _ChangedEvent.SuspendChangedEvent ();
        }

        public void ResumeAndRaiseChangedEvent ()
        {
            // Passes this table as the source of the raised notification.
            _ChangedEvent.ResumeAndRaiseChangedEvent (this);
        }

        [Browsable (false)]
        public int ChangedEventSuspended { get { return _ChangedEvent.ChangedEventSuspended; } }

        public StateFlagsCollection StateFlags { get { return _ChangedEvent.StateFlags; } }

        #endregion

        /// <summary>
        /// Virtual so a derived table can intercept or extend the flags; every mutation path below
        /// funnels through here.
        /// </summary>
        protected virtual void OnChanged (long stateFlags)
        {
            _ChangedEvent.OnChanged (this, stateFlags);
        }


        #region Events

        public event SolmetorClearingEventHandler Clearing;

        public event EventHandler Cleared;

        public event SolmetorAddingEventHandler Adding;

        public event SolmetorAddedEventHandler Added;

        public event SolmetorRemovingEventHandler Removing;

        public event SolmetorRemovedEventHandler Removed;

        public event SolmetorReplacingEventHandler Replacing;

        public event SolmetorReplacedEventHandler Replaced;

        #endregion


        /// <summary>
        /// Uses the default Hashtable capacity and key comparer.
        /// </summary>
        public SolmetorHashtable ()
        {}


        #region Hashtable Members

        /// <summary>
        /// If base.Add throws (a null key or a duplicate key), Adding has already fired but Added
        /// and Changed have not.
        /// </summary>
        public override void Add (object key, object value)
        {
            var e = new SolmetorAddingEventArgs (key, value);
            OnAdding (e);
            if (e.Cancel)
                return;

            base.Add (key, value);

            OnAdded (e);
            OnChanged (SfItem | SfCount);
        }

        /// <summary>
        /// Clearing fires even on an empty table, but Cleared and Changed fire only when there were
        /// entries; for example, clearing 0 entries raises just Clearing.
        /// </summary>
        public override void Clear ()
        {
            var e = new SolmetorClearingEventArgs ();
            OnClearing (e);
            if (e.Cancel)
                return;

            if (Count > 0)
            {
                base.Clear ();

                OnCleared (e);
                OnChanged (SfItem | SfCount);
            }
        }

        public override void Remove (object key)
        {
            // The current value is captured before removal so handlers can see it. A missing key
            // still raises Removing with Item null, and then the count check below returns early.
            // A null key makes ContainsKey throw before any event fires.
            var e = new SolmetorRemovingEventArgs (key, ContainsKey (key) ? this [key] : null);
            OnRemoving (e);
            if (e.Cancel)
                return;

            // Removed and Changed fire only when base.Remove took an entry out.
            int count = Count;
            base.Remove (key);
            if (Count == count)
                return;

            OnRemoved (e);
            OnChanged (SfItem | SfCount);
        }

        public override object this [object key]
        {
            get { return base [key]; }

            set
            {
                // A new key is routed through Add, so assigning to it raises Adding/Added and
                // reports SfItem|SfCount rather than a replacement.
                if (ContainsKey (key))
                {
                    // this[key] here reads through the overridden getter, which returns the base
                    // value.
                    var e = new SolmetorReplacingEventArgs (key, value, this [key]);
                    OnReplacing (e);
                    if (e.Cancel)
                        return;

                    base [key] = value;

                    OnReplaced (e);
                    // Only SfItem is reported because replacing a value leaves Count unchanged.
                    OnChanged (SfItem);
                }
                else
                {
                    Add (key, value);
                }
            }
        }
        #endregion


        #region Events dispatch

        /// <summary>
        /// Handlers run synchronously on the mutating call. An exception thrown by a "before"
        /// handler propagates out of the mutation before the base table changes.
        /// </summary>
        protected virtual void OnClearing (SolmetorClearingEventArgs e)
        {
            if (Clearing != null)
                Clearing (this, e);
        }

        /// <summary>
        /// Receives the SolmetorClearingEventArgs instance typed as plain EventArgs.
        /// </summary>
        protected virtual void OnCleared (EventArgs e)
        {
            if (Cleared != null)
                Cleared (this, e);
        }

        protected virtual void OnAdding (SolmetorAddingEventArgs e)
        {
            if (Adding != null)
                Adding (this, e);
        }

        /// <summary>
        /// Raised only after the base insert succeeded.
        /// </summary>
        protected virtual void OnAdded (SolmetorAddedEventArgs e)
        {
            if (Added != null)
                Added (this, e);
        }

        protected virtual void OnRemoving (SolmetorRemovingEventArgs e)
        {
            if (Removing != null)
                Removing (this, e);
        }

        /// <summary>
        /// Raised only when the count check in Remove confirmed that an entry left the table.
        /// </summary>
        protected virtual void OnRemoved (SolmetorRemovedEventArgs e)
        {
            if (Removed != null)
                Removed (this, e);
        }

        protected virtual void OnReplacing (SolmetorReplacingEventArgs e)
        {
            if (Replacing != null)
                Replacing (this, e);
        }

        /// <summary>
        /// Handlers get the same object passed to Replacing, so OldItem still holds the displaced
        /// value.
        /// </summary>
        protected virtual void OnReplaced (SolmetorReplacedEventArgs e)
        {
            if (Replaced != null)
                Replaced (this, e);
        }

        #endregion
    }
}
