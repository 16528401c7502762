namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// An object to watch for changes to a list of "paths" of an ICogObject.
    /// By combining multiple watchers together in a parent object we can create an
    /// object that will watch for changes to all these paths of multiple
    /// subjects.
    /// </summary>
    public class CogMultiPropertyWatcher : ICogChangedEvent, System.IDisposable
    {
        private readonly System.Collections.Generic.List<CogPropertyWatcher> mWatchers =
            new System.Collections.Generic.List<CogPropertyWatcher>();
        private readonly System.Collections.Generic.List<CogSuperWatcher> mSuperWatchers =
            new System.Collections.Generic.List<CogSuperWatcher>();

        private object mSubject;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyPaths">One property path for each property you wish to monitor.</param>
        public CogMultiPropertyWatcher(params string[] propertyPaths) : 
            this(null, propertyPaths) {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="subject">The initial subject.</param>
        /// <param name="propertyPaths">One property path for each property you wish to monitor.</param>
        public CogMultiPropertyWatcher(object subject, params string[] propertyPaths)
        {
            // Set before any child watcher is built, because AddWatcher and AddSuperWatcher pass
            // mSubject to each new watcher.
            mSubject = subject;
            // Only paths containing "[]." are ever recorded here. A plain path listed twice
            // therefore gets two watchers and raises Changed twice.
            System.Collections.Generic.List<string> usedWatcherPaths = new System.Collections.Generic.List<string>();

            foreach (string path in propertyPaths)
            {
                // A null entry in propertyPaths throws NullReferenceException here.
                if (path.Contains("[]."))
                {
                    // all paths into the same collection are grouped into a single super watcher,
                    // because multiple observers can't run for the same subject.
                    if (!usedWatcherPaths.Contains(path))
                    {
                        // The root is the text before the first "[].". For example, "Tools[].Name"
                        // gives "Tools", and "A[].B[].C" gives root "A" with sub path "B[].C".
                        string collectionRootPath = path.Substring(0, path.IndexOf("[]."));
                        // peek ahead for any other property strings that reference the same collection
                        System.Collections.Generic.List<string> subPaths = new System.Collections.Generic.List<string>();
                        foreach (string path2 in propertyPaths)
                        {
                            // Every later path under the same root joins this group, so one super
                            // watcher covers each distinct root.
                            if (path2.StartsWith(collectionRootPath + "[].") && (!usedWatcherPaths.Contains(path2)))
                            {
                                // add this super watcher to the list of used paths
                                usedWatcherPaths.Add(path2);
                                // strip the full collection path
                                int fromIndex = path2.IndexOf("[].") + 3;
                                // This is a character count, not an end index. For "Tools[].Name",
                                // fromIndex is 5 + 3 = 8, and the count is 12 - 8 = 4, which gives
                                // "Name".
                                int toIndex = path2.Length - fromIndex;
                                string subPath = path2.Substring(fromIndex, toIndex);
                                subPaths.Add(subPath);
                            }
                        }
                        // Sub paths keep the order in which they appear in propertyPaths.
                        AddSuperWatcher(collectionRootPath, subPaths);
                    }
                }
                else if (!usedWatcherPaths.Contains(path))
                {
                    AddWatcher(path);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ICogObject subject to a list of CogPropertyWatchers.
        /// </summary>
        public object Subject
        {
            get
            {
                return mSubject;
            }
            set
            {
                // Stored first so the field and every child watcher agree. The children are
                // re-pointed, not rebuilt, so the set of watched paths is fixed at construction.
                mSubject = value;
                foreach (CogPropertyWatcher watcher in mWatchers)
                {
                    watcher.Subject = mSubject;
                }
                foreach (CogSuperWatcher watcher in mSuperWatchers)
                {
                    watcher.Subject = mSubject;
                }
            }
        }

        /// <summary>
        /// The event that is raised when a property of the current subject that our list of
        /// CogPropertyWatcher instances is watching changes.
        /// </summary>
        public event CogChangedEventHandler Changed;

        /// <summary>
        /// Calls the event handlers for the Changed event.
        /// </summary>
        /// <param name="e">The event argument to pass the event handler.</param>
        protected virtual void OnChanged(CogChangedEventArgs e)
        {
            // The local copy keeps a handler that unsubscribes between the null check and the call
            // from causing a NullReferenceException.
            CogChangedEventHandler changed = this.Changed;
            if (changed != null)
                changed(this, e);
        }

        private void watcher_Changed(object sender, CogChangedEventArgs e)
        {
            // The child's arguments are forwarded unchanged, but OnChanged reports this object as
            // the sender.
            OnChanged(e);
        }

        private void AddWatcher(string path)
        {
            CogPropertyWatcher temp = new CogPropertyWatcher(mSubject, path);
            temp.Changed += new CogChangedEventHandler(watcher_Changed);
            mWatchers.Add(temp);
        }

        private void AddSuperWatcher(string collectionRootPath, System.Collections.Generic.List<string> subPaths)
        {
            CogSuperWatcher temp = new CogSuperWatcher(mSubject, collectionRootPath, subPaths.ToArray());
            temp.Changed += new CogChangedEventHandler(watcher_Changed);
            mSuperWatchers.Add(temp);
        }

        /// <summary>
        /// Unhooks and disposes all property watchers and releases the subject.
        /// Overrides must call the base class Dispose to free allocated resources correctly.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (CogPropertyWatcher watcher in mWatchers)
            {
                // A new delegate unsubscribes the original one because delegates compare equal by
                // target and method.
                watcher.Changed -= new CogChangedEventHandler(watcher_Changed);
                watcher.Dispose();
            }
            mWatchers.Clear();
            foreach (CogSuperWatcher watcher in mSuperWatchers)
            {
                watcher.Changed -= new CogChangedEventHandler(watcher_Changed);
                watcher.Dispose();
            }
            mSuperWatchers.Clear();
            // A second Dispose finds empty lists and only clears the subject again.
            mSubject = null;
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
    }
}
