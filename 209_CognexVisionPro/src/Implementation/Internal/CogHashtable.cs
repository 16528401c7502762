using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A Hashtable that raises a cancellable "-ing" event before each add, remove, replace or
    /// clear, then an "-ed" event and a Changed event once the change is made.
    /// </summary>
    public class CogHashtable : Hashtable, ICogChangedEvent
    {
        const long Sf0 = 1L;
        /// <summary>
        /// Changed flags: SfItem means the contents changed, SfCount means Count may have changed.
        /// </summary>
        public const long SfItem = Sf0;
        public const long SfCount = 2L;

        /// <summary>
        /// NonSerialized keeps subscribers out of the serialized form of the table.
        /// </summary>
        [NonSerialized]
        private CogChangedEventImpl _ChangedEvent = new CogChangedEventImpl();
        public event CogChangedEventHandler Changed
        {
            add
            {
                _ChangedEvent.Changed += value;
            }
            remove
            {
                _ChangedEvent.Changed -= value;
            }
        }

        /// <summary>
        ///   Suspends the raising of CogChanged events
        /// </summary>
        public void SuspendChangedEvent()
        {
            _ChangedEvent.SuspendChangedEvent();
        }

        /// <summary>
        ///   Resumes the raising of CogChanged events, and raises an event for any changes that occurred
        ///   while the events were suspended.
        /// </summary>
        public void ResumeAndRaiseChangedEvent()
        {
            _ChangedEvent.ResumeAndRaiseChangedEvent(this);
        }

        /// <summary>
        ///   The number of times that SuspendChangedEvent has been called without a matching call to
        ///   ResumeChangedEvent or ResumeAndRaiseChangedEvent.
        /// </summary>
        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get { return _ChangedEvent.ChangedEventSuspended; }
        }

        /// <summary>
        ///   The StateFlags accumulated while the CogChanged event is suspended.
        /// </summary>
        public StateFlagsCollection StateFlags
        {
            get { return _ChangedEvent.StateFlags; }
        }

        /// <summary>
        ///   Raises an CogChanged event.  Derived classes may override this method to intervene before and/or
        ///   after the event is raised.  Overriding methods should call the base class's method instead of
        ///   subscribing to the Changed event.
        /// </summary>
        /// <param name="stateFlags">
        ///   A bit set that describes the nature of the change.
        /// </param>
        protected virtual void OnChanged(long stateFlags)
        {
            _ChangedEvent.OnChanged(this, stateFlags);
        }

        public event CogClearingEventHandler Clearing;
        public event EventHandler Cleared;
        public event CogAddingEventHandler Adding;
        public event CogAddedEventHandler Added;
        public event CogRemovingEventHandler Removing;
        public event CogRemovedEventHandler Removed;
        public event CogReplacingEventHandler Replacing;
        public event CogReplacedEventHandler Replaced;

        public CogHashtable()
        {
        }

        #region Overrides of Collection

        public override void Add(object key, object value)
        {
            CogAddingEventArgs e = new CogAddingEventArgs(key, value);
            // Adding is raised before base.Add, so a handler sees the table as it was and can
            // cancel. A duplicate key still throws from base.Add after Adding has been raised.
            this.OnAdding(e);
            if (!e.Cancel)
            {
                base.Add(key, value);
                this.OnAdded(e);
                this.OnChanged(CogHashtable.SfCount | CogHashtable.SfItem);
            }
        }

        public override void Clear()
        {
            CogClearingEventArgs e = new CogClearingEventArgs();
            this.OnClearing(e);
            // Clearing a table that is already empty raises Clearing but neither Cleared nor
            // Changed.
            if (!e.Cancel && Count > 0)
            {
                base.Clear();
                this.OnCleared(e);
                this.OnChanged(CogHashtable.SfCount | CogHashtable.SfItem);
            }
        }

        public override void Remove(object key)
        {
            // For a missing key, Item is null; Removed and Changed fire only when base.Remove
            // took an entry out.
            CogRemovingEventArgs e = new CogRemovingEventArgs(key, this.ContainsKey(key) ? this[key] : null);
            this.OnRemoving(e);
            if (!e.Cancel)
            {
                int count = Count;
                base.Remove(key);
                if (Count == count)
                    return;
                this.OnRemoved(e);
                this.OnChanged(CogHashtable.SfCount | CogHashtable.SfItem);
            }
        }

        public override object this[object key]
        {
            set
            {
                // An existing key leads to a replace, which raises Changed with only SfItem
                // because Count stays the same. A new key is routed through Add, so the add events
                // fire instead.
                if (this.Contains(key))
                {
                    CogReplacingEventArgs e = new CogReplacingEventArgs(key, value, base[key]);
                    this.OnReplacing(e);
                    if (!e.Cancel)
                    {
                        base[key] = value;
                        this.OnReplaced(e);
                        this.OnChanged(CogHashtable.SfItem);
                    }
                }
                else
                {
                    this.Add(key, value);
                }
            }
            get { return base[key]; }
        }

        #endregion

        protected virtual void OnClearing(CogClearingEventArgs e)
        {
            if (this.Clearing != null)
            {
                this.Clearing(this, e);
            }
        }

        protected virtual void OnCleared(EventArgs e)
        {
            if (this.Cleared != null)
            {
                this.Cleared(this, e);
            }
        }

        protected virtual void OnAdding(CogAddingEventArgs e)
        {
            if (this.Adding != null)
            {
                this.Adding(this, e);
            }
        }

        protected virtual void OnAdded(CogAddedEventArgs e)
        {
            if (this.Added != null)
            {
                this.Added(this, e);
            }
        }

        protected virtual void OnRemoving(CogRemovingEventArgs e)
        {
            if (this.Removing != null)
            {
                this.Removing(this, e);
            }
        }

        protected virtual void OnRemoved(CogRemovedEventArgs e)
        {
            if (this.Removed != null)
            {
                this.Removed(this, e);
            }
        }

        protected virtual void OnReplacing(CogReplacingEventArgs e)
        {
            if (this.Replacing != null)
            {
                this.Replacing(this, e);
            }
        }

        protected virtual void OnReplaced(CogReplacedEventArgs e)
        {
            if (this.Replaced != null)
            {
                this.Replaced(this, e);
            }
        }
    }
}
