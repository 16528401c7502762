using System;
using System.Collections.Generic;
using Cognex.Rbbt.Interop;
using Cognex.VisionProUI.Implementation.Internal;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Merges the Changed events of one PropertyWatcher per path into a single Changed event. All
    /// watchers share the same Subject.
    /// </summary>
    internal class MultiPropertyWatcher : Vision.IChangedEvent, Rbbt.IObject, IDisposable
    {
        /// <summary>
        /// Watchers are created with a null subject until Subject is set.
        /// </summary>
        public MultiPropertyWatcher(params string[] propertyPaths)
            : this(null, propertyPaths) { }

        [NonSerialized]
        private ChangedEventImpl _changedEvent =
            new ChangedEventImpl();

        private readonly List<Vision.PropertyWatcher> _mWatchers = new List<Vision.PropertyWatcher>();

        /// <summary>
        /// Duplicate paths are not filtered. Each path gets its own watcher, so one change can
        /// raise Changed more than once.
        /// </summary>
        public MultiPropertyWatcher(object subject, params string[] propertyPaths)
        {
            _mSubject = subject;
            foreach (var path in propertyPaths)
                AddWatcher(path);
        }

        /// <summary>
        /// After Dispose, setting Subject reaches no watchers and no Changed events come from them.
        /// </summary>
        public void Dispose()
        {
            // Loop through all watchers and unhook each watcher's changed event, then
            // clear the list.
            foreach (var watcher in _mWatchers)
            {
                watcher.Changed -= watcher_Changed;
            }
            _mWatchers.Clear();

            // Get rid of the subject too, so folks don't think it's ours.
            _mSubject = null;
        }

        #region IObject Members
        /// <summary>
        /// Returns a new empty handle on every read.
        /// </summary>
        public IInteropHandle Handle
        {
            // ReSharper disable once ReturnTypeCanBeNotNullable
            // ReSharper disable once RedundantNameQualifier
            get { return new EmptyInteropHandle(); }
        }
        #endregion

        #region Public members
        public object Subject
        {
            get { return _mSubject; }
            set
            {
                _mSubject = value;
                // The new subject, including null, is pushed to every watcher.
                foreach (var watcher in _mWatchers)
                    watcher.Subject = _mSubject;
            }
        }
        #endregion

        #region Protected members
        protected virtual void OnChanged(Vision.ChangedEventArgs e)
        {
            _changedEvent.OnChanged(this, e);
        }
        #endregion

        private void AddWatcher(string path)
        {
            var watcher = new Vision.PropertyWatcher(_mSubject, path);
            watcher.Changed += watcher_Changed;
            _mWatchers.Add(watcher);
        }

        private bool IsWatchingPath(string path)
        {
            foreach (var watcher in _mWatchers)
                if (watcher.Path == path)
                    return true;
            return false;
        }

        private void watcher_Changed(object sender, Vision.ChangedEventArgs args)
        {
            // The watcher's args are forwarded unchanged, with this object as sender.
            OnChanged(args);
        }

        // Implement the event.
        public event EventHandler<Vision.ChangedEventArgs> Changed
        {
            add => _changedEvent.Changed += value;
            remove => _changedEvent.Changed -= value;
        }

        // Provide for a thread-safe suspend which ignores child object events.
        public void SuspendChangedEvent()
        {
            _changedEvent.SuspendChangedEvent();
        }

        public void ResumeAndRaiseChangedEvent()
        {
            _changedEvent.ResumeAndRaiseChangedEvent(this);
        }

        // Provide an accessor for our reference count on suspends.
        [System.ComponentModel.Browsable(false)]
        public int ChangedEventSuspended => _changedEvent.ChangedEventSuspended;

        protected virtual void OnChanged(long stateFlags)
        {
            // OnChanged is responsible for implementing the event dispatcher
            // as well as filtering out child object changes when the suspend
            // counter is greater than zero.
            _changedEvent.OnChanged(this, stateFlags);
        }


        private object _mSubject;
    }
}
