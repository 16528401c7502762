using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    ///   Watches properties and sub-properties of sub-objects within another object.  Notifies main watching 
    ///   object with an changed event when any of those properties are changed.
    /// </summary>
    public class CogSuperWatcher : ICogChangedEvent, IDisposable
    {
        /// <summary>
        ///   Constructs an object watcher, and subscribes to the watched object's Changed event.
        /// </summary>		
        public CogSuperWatcher(object subject, String collectionPath, params String[] subPaths)
        {
            mMainWatcher = new CogPropertyWatcher(subject, collectionPath);
            mMainWatcher.Changed += new CogChangedEventHandler(mMainWatcher_Changed);

            ICogCollectionEvents ice = null;
            if (mMainWatcher.Subject != null)
                ice = (ICogCollectionEvents)mMainWatcher.Value;
            mSubWatcher = new CogCollectionWatcher(ice, subPaths);
            mSubWatcher.Changed += new CogChangedEventHandler(mSubWatcher_Changed);
        }

        void mSubWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            // A change inside an element is reported with flag 1; a change to the collection
            // itself is reported with flag 2.
            OnChanged(this, new CogChangedEventArgs(1L));
        }

        void mMainWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            ICogCollectionEvents ice = null;
            if (mMainWatcher.Subject != null)
                ice = (ICogCollectionEvents)mMainWatcher.Value;

            // When the collection reference changes, the sub-watcher is moved onto the new
            // collection before listeners are told, so they never see it still watching the old
            // one.
            mSubWatcher.Subject = ice;

            OnChanged(this, new CogChangedEventArgs(2L));
        }
        
        /// <summary>
        ///   The main object being watched, or null.
        /// </summary>
        public object Subject
        {
            get { return mMainWatcher.Subject; }
            set { mMainWatcher.Subject = value; }
        }

        /// <summary>
        ///   Called when any watched property is changed.  Raises the changed event.
        /// </summary>
        protected void OnChanged(object sender, CogChangedEventArgs e)
        {
            // Copying to a local guards against the last handler being removed between the null
            // check and the call.
            CogChangedEventHandler d = Changed;

            if (d != null)
                d(this, e);
        }

        /// <summary>
        ///   Occurs when the subject's state or any watched sub sub-objects Changed event is raised. 
        /// </summary>
        public event CogChangedEventHandler Changed;

        private CogPropertyWatcher mMainWatcher;
        private CogCollectionWatcher mSubWatcher;

        /// <summary>
        /// Suspending is not supported; these members do nothing and report no suspension and no
        /// flags.
        /// </summary>
        public void SuspendChangedEvent()
        {
        }

        public void ResumeAndRaiseChangedEvent()
        {
        }

        public int ChangedEventSuspended
        {
            get { return 0; }
        }

        public StateFlagsCollection StateFlags
        {
            get { return null; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            mMainWatcher.Dispose();
            mSubWatcher.Dispose();
        }

        #endregion
    }
}
