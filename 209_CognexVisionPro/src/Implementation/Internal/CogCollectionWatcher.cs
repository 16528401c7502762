namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A collection watcher will watch each object in a collection for
    /// if any of the properties specified by the path strings changes.
    /// Each object in the collection is given a watcher, which will be
    /// kept synchronized to the contents of the collection using the
    /// ICogCollectionEvents interface.
    /// </summary>
    public class CogCollectionWatcher : ICogChangedEvent, System.IDisposable
    {
        /// <summary>
        /// Distinct powers of two, so these values can be combined or tested as bits. Each is sent
        /// as the state flag of the Changed event raised for that collection operation.
        /// </summary>
        private const long ReplaceFlag = 1L;
        private const long RemoveFlag = 2L;
        private const long AddFlag = 4L;
        private const long MoveFlag = 8L;
        private const long ClearFlag = 16L;

        private ICogCollectionEvents mSubject;
        private string[] mPaths;
        private System.Collections.Generic.List<CogMultiPropertyWatcher> mItemWatchers = 
            new System.Collections.Generic.List<CogMultiPropertyWatcher>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="subject">The collection we want to watch for changes to one of the
        /// properties in each object in the collection.</param>
        /// <param name="paths">The paths to each property we want to watch. Make sure each property
        /// exists in the contents of the collection.</param>
        public CogCollectionWatcher(ICogCollectionEvents subject, params string[] paths)
        {
            mSubject = subject;
            mPaths = paths;
            // If the subject is not IEnumerable, this throws after the collection events have
            // already been hooked.
            HookUpSubject();
        }

        /// <summary>
        /// Get or set the subject, which is the collection we want to watch.
        /// </summary>
        public ICogCollectionEvents Subject
        {
            get
            {
                return mSubject;
            }
            set
            {
                // The old collection's events are detached and its item watchers disposed before
                // switching. Assigning the same collection again rebuilds every item watcher.
                // Assigning null leaves nothing hooked.
                if (mSubject != null)
                    UnHookSubject();
                mSubject = value;
                HookUpSubject();
            }
        }

        #region Subject event handlers
        /// <summary>
        /// Subscribes to Subject's collection ReplacingItem events.
        /// Does nothing.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes to Subject's collection ReplacedItem events.
        /// Replaces the watcher of the old item with one for the new item and
        /// raises the Changed event.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // The old watcher is removed before the new one is added. The new watcher goes to the
            // end of the list, so list order does not follow collection order. Lookups are by
            // item, so order does not matter.
            RemoveItemWatcher(e.OldValue);
            AddWatcher(e.NewValue);
            OnChanged(sender, new CogChangedEventArgs(ReplaceFlag));
        }

        /// <summary>
        /// Subscribes to Subject's collection RemovingItem events.
        /// Does nothing.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes to Subject's collection RemovedItem events.
        /// Removes the watcher of the item and raises the Changed event.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            // If the same item appears twice in the collection it has two watchers. Each removal
            // event disposes only the first match.
            RemoveItemWatcher(e.Value);
            OnChanged(sender, new CogChangedEventArgs(RemoveFlag));
        }

        /// <summary>
        /// Subscribes to Subject's collection InsertedItem events.
        /// Adds a watcher for the item and raises the Changed event.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            AddWatcher(e.Value);
            OnChanged(sender, new CogChangedEventArgs(AddFlag));
            return;
        }


        /// <summary>
        /// Subscribes to Subject's collection InsertingItem events.
        /// Does nothing.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_InsertingItem(object sender, CogCollectionInsertEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes to Subject's collection MovingItem events.
        /// Does nothing.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_MovingItem(object sender, CogCollectionMoveEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes to Subject's collection MovedItem events.
        /// Raises the Changed event.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_MovedItem(object sender, CogCollectionMoveEventArgs e)
        {
            // Watchers are keyed by item, not by index, so a move needs no watcher change.
            OnChanged(sender, new CogChangedEventArgs(MoveFlag));
        }

        /// <summary>
        /// Subscribes to Subject's collection Cleared events.
        /// Removes all item watchers and raises the Changed event.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_Cleared(object sender, System.EventArgs e)
        {
            // No per-item removal events precede this, so every item watcher is dropped here at
            // once.
            UnHookItemWatchers();
            OnChanged(sender, new CogChangedEventArgs(ClearFlag));
        }

        /// <summary>
        /// Subscribes to Subject's collection Clearing events.
        /// Does nothing.
        /// </summary>
        /// <param name="sender">The subject collection that raised the event.</param>
        /// <param name="e">The element information.</param>
        protected virtual void Subject_Clearing(object sender, System.EventArgs e)
        {
        }
        #endregion

        private void HookUpSubject()
        {
            // With no subject, no events are hooked and no item watchers exist.
            if (Subject == null)
                return;
            Subject.Cleared += new System.EventHandler(Subject_Cleared);
            Subject.Clearing += new System.EventHandler(Subject_Clearing);
            Subject.InsertedItem += new CogCollectionInsertEventHandler(Subject_InsertedItem);
            Subject.InsertingItem += new CogCollectionInsertEventHandler(Subject_InsertingItem);
            Subject.MovedItem += new CogCollectionMoveEventHandler(Subject_MovedItem);
            Subject.MovingItem += new CogCollectionMoveEventHandler(Subject_MovingItem);
            Subject.RemovedItem += new CogCollectionRemoveEventHandler(Subject_RemovedItem);
            Subject.RemovingItem += new CogCollectionRemoveEventHandler(Subject_RemovingItem);
            Subject.ReplacedItem += new CogCollectionReplaceEventHandler(Subject_ReplacedItem);
            Subject.ReplacingItem += new CogCollectionReplaceEventHandler(Subject_ReplacingItem);
            // Items already in the collection are watched now. Later ones are added through
            // InsertedItem.
            HookUpItemWatchers();
        }

        private void HookUpItemWatchers()
        {
            if (Subject == null)
                return;
            var ienum = Subject as System.Collections.IEnumerable;
            if (ienum != null)
            {
                foreach (object item in ienum)
                {
                    AddWatcher(item);
                }
            }
            else
                throw new System.Exception("CollectionWatcher assumes that the collection property implements IEnumerable.");
        }

        private void AddWatcher(object obj)
        {
            // With no paths, items are not watched, but collection operations still raise Changed.
            if (mPaths.Length == 0)
                return;
            // Item paths may themselves contain "[].", which produces nested collection watchers.
            CogMultiPropertyWatcher watcher = new CogMultiPropertyWatcher(obj, mPaths);
            watcher.Changed += new CogChangedEventHandler(watcher_Changed);
            mItemWatchers.Add(watcher);
        }

        private void UnHookSubject()
        {
            if (Subject != null)
            {
                Subject.Cleared -= new System.EventHandler(Subject_Cleared);
                Subject.Clearing -= new System.EventHandler(Subject_Clearing);
                Subject.InsertedItem -= new CogCollectionInsertEventHandler(Subject_InsertedItem);
                Subject.InsertingItem -= new CogCollectionInsertEventHandler(Subject_InsertingItem);
                Subject.MovedItem -= new CogCollectionMoveEventHandler(Subject_MovedItem);
                Subject.MovingItem -= new CogCollectionMoveEventHandler(Subject_MovingItem);
                Subject.RemovedItem -= new CogCollectionRemoveEventHandler(Subject_RemovedItem);
                Subject.RemovingItem -= new CogCollectionRemoveEventHandler(Subject_RemovingItem);
                Subject.ReplacedItem -= new CogCollectionReplaceEventHandler(Subject_ReplacedItem);
                Subject.ReplacingItem -= new CogCollectionReplaceEventHandler(Subject_ReplacingItem);
            }
            // This runs even when Subject is null, so leftover item watchers are still disposed.
            UnHookItemWatchers();
        }

        private void UnHookItemWatchers()
        {
            foreach (CogMultiPropertyWatcher watcher in mItemWatchers)
            {
                watcher.Changed -= new CogChangedEventHandler(watcher_Changed);
                watcher.Dispose();
            }
            mItemWatchers.Clear();
        }

        private void RemoveItemWatcher(object obj)
        {
            foreach (CogMultiPropertyWatcher watcher in mItemWatchers)
            {
                // This compares references as object. An equal but distinct instance does not
                // match, and a null item matches a watcher whose subject is null.
                if (watcher.Subject == obj)
                {
                    watcher.Changed -= new CogChangedEventHandler(watcher_Changed);
                    watcher.Dispose();
                    // The break is required. Continuing the foreach after Remove would throw
                    // InvalidOperationException on the next step.
                    mItemWatchers.Remove(watcher);
                    break;
                }
            }
        }

        private void watcher_Changed(object sender, CogChangedEventArgs e)
        {
            // OnChanged ignores sender, so the event always reports this watcher as the source.
            OnChanged(sender, e);
        }

        #region ICogChangedEvent interface methods
        /// <summary>
        /// The event that is raised when the subject collection changes or when a watched
        /// property of one of its items changes.
        /// </summary>
        public event CogChangedEventHandler Changed;

        /// <summary>
        /// Calls the event handlers for the Changed event.
        /// </summary>
        /// <param name="e">The event argument to pass the event handler.</param>
        protected void OnChanged(object sender, CogChangedEventArgs e)
        {
            // The local copy guards against a handler unsubscribing between the check and the
            // call.
            CogChangedEventHandler changed = this.Changed;
            if (changed != null)
                changed(this, e);
        }

        /// <summary>
        /// This function is a no-op.
        /// </summary>
        public void SuspendChangedEvent() { }

        /// <summary>
        /// This function is a no-op.
        /// </summary>
        public void ResumeAndRaiseChangedEvent() { }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int ChangedEventSuspended { get { return 0; } }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public StateFlagsCollection StateFlags { get { return null; } }
        #endregion

        #region IDisposable interface methods
        /// <summary>
        /// Unhooks the subject collection and disposes all item watchers.
        /// </summary>
        public void Dispose()
        {
            // Subject is not cleared here, so a later set or Dispose detaches the same handlers
            // again.
            UnHookSubject();
        }
        #endregion
    }
}
