/*
 * Wraps a job result history so that readers see a frozen copy of its state, and that copy changes
 * only when SnapshotNow is called. Events from the wrapped history only set change flags under a
 * shared lock. SnapshotNow copies the current queue, the items, the index, the running state and
 * the queue contents into snapshot fields, then raises this object's own events for the flags that
 * were set, after dropping redundant ones. Most getters return the snapshot. Setters and commands
 * go straight to the wrapped history under the same lock, so their effect shows only after the
 * next snapshot.
 */
using System;
using System.ComponentModel;
using System.Collections;


namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// Names a Windows Forms control type in a separate controls assembly as the design-time editor
    /// for this class.
    /// </summary>
    [Editor("Cognex.VisionPro.QuickBuild.CogJobResultHistoryEdit, Cognex.VisionPro.QuickBuild.Controls, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public class CogJobResultHistoryGated : Cognex.VisionPro.QuickBuild.ICogJobResultHistory
    {
        /// <summary>
        /// The wrapped history: every setter and command forwards to it, and SnapshotNow reads from
        /// it.
        /// </summary>
        private CogJobResultHistory _hist = null;

        /// <summary>
        /// Snapshot fields hold copies of the wrapped history's state taken by SnapshotNow, and the
        /// getters return them until the next snapshot that finds a change.
        /// </summary>
        private CogJobResultHistoryConstants.CogQueueConstants _snap_CurrentQueue;
        private Cognex.VisionPro.ICogRecord _snap_CurrentItem;
        private int _snap_CurrentItemIndex;
        private Cognex.VisionPro.ICogRecord _snap_LatestItem;
        private bool _snap_Running;
        /// <summary>
        /// This stays the same array across snapshots unless the queue length changes, so a caller
        /// holding the reference from CurrentQueueViewer sees its entries overwritten in place.
        /// </summary>
        private object[] _snap_CurrentQueueViewer = null;

        /// <summary>
        /// Any of the wrapped history's events sets this. SnapshotNow returns at once when it is
        /// false, so a snapshot with no change since the last one copies nothing and fires no
        /// events.
        /// </summary>
        private bool _snapshotNeeded = false;
        /// <summary>
        /// Per-event flags: each is set by its handler, then read and cleared by SnapshotNow(true).
        /// </summary>
        private bool _flag_CurrentQueueChanged = false;
        private bool _flag_QueueItemsChanged = false;
        private bool _flag_LatestQueueItemChanged = false;
        private bool _flag_CurrentItemChanged = false;
        private bool _flag_CurrentItemIndexChanged = false;

        public CogJobResultHistoryGated(string name)
            : this(new CogJobResultHistory(name))
        { 
        }
        public CogJobResultHistoryGated(string name, int allMaxLength, int failureMaxLength)
            : this(new CogJobResultHistory(name, allMaxLength, failureMaxLength))
        {
        }

        /// <summary>
        /// Guards the flags, the snapshot fields and every call this class makes into the wrapped
        /// history; the event handlers and SnapshotNow take it too.
        /// </summary>
        private object _sync = new Object();
        /// <summary>
        /// Events are hooked before the first snapshot so no change is missed. The initial snapshot
        /// is forced and raises no events, and it leaves the flags set, so the first public
        /// SnapshotNow copies again.
        /// </summary>
        public CogJobResultHistoryGated(CogJobResultHistory hist)
        { 
            _hist = hist;
            HookEvents();
            _snapshotNeeded = true;
            SnapshotNow(false);
        }
        public CogJobResultHistoryConstants.CogQueueConstants CurrentQueue
        { 
            get
            {
                return _snap_CurrentQueue; 
            }
            set
            {
                // This takes effect in the wrapped history only; the getter keeps returning the
                // old queue until the next SnapshotNow.
                lock(_sync)
                    _hist.CurrentQueue = value;
            }
        }
        public ICogRecord CurrentItem
        { 
            get
            {
                return _snap_CurrentItem; 
            }
            set
            {
                // Callers may pass an item taken from the snapshot array. The setter maps it by
                // position to the record in the wrapped history's live queue viewer, so the
                // wrapped history is handed its own object.
                lock(_sync)
                {
                    if (value == null)
                    {
                        _hist.CurrentItem = value;
                        return;
                    }

                    // This is a reference search. For example, with a snapshot of [A, B, C] and
                    // value B, i ends at 1 and the live record at position 1 becomes current.
                    int i;
                    for (i=0; i < _snap_CurrentQueueViewer.Length; i++)
                    {
                        if (_snap_CurrentQueueViewer[i] == value)
                            break;
                    }

                    // The value is not in the snapshot, so it goes to the wrapped history
                    // unchanged.
                    if (i == _snap_CurrentQueueViewer.Length)
                    {
                        _hist.CurrentItem = value;
                        return;
                    }

                    // Reads the live viewer of the live current queue, which can differ from the
                    // snapshot if SnapshotNow has not run since a change.
                    ICollection c = _hist.GetQueueViewer(_hist.CurrentQueue);
                    Cognex.VisionPro.ICogRecord v = (Cognex.VisionPro.ICogRecord)(c as IList)[i];
                    _hist.CurrentItem = v;
                }
            }
        }
        public int CurrentItemIndex
        {
            get
            {
                return _snap_CurrentItemIndex;
            }
            set
            {
                lock(_sync)
                    _hist.CurrentItemIndex = value;
            }
        }

        public ICogRecord LatestItem
        {
            get
            {
                return _snap_LatestItem;
            }
       }

        public ICollection CurrentQueueViewer
        {
            get
            {
                return _snap_CurrentQueueViewer;
            }
        }

        public bool Running
        {
            get
            {
                return _snap_Running;
            }
        }

        /// <summary>
        /// Read from the wrapped history directly, not from the snapshot.
        /// </summary>
        public int MaxQueueLength
        {
            get
            {
                return _hist.MaxQueueLength;
            }
        }
        /// <summary>
        /// Calls made through this reference don't take _sync, but they still raise the wrapped
        /// history's events and so mark a snapshot as needed.
        /// </summary>
        public CogJobResultHistory InternalQueue
        {
            get 
            {
                return _hist;   
            }
        }

        public event EventHandler CurrentQueueChanged;
        public event EventHandler QueueItemsChanged;
        public event EventHandler LatestQueueItemChanged;
        public event EventHandler CurrentItemChanged;
        public event EventHandler CurrentItemIndexChanged;

        public void AddNewUserResult(Cognex.VisionPro.ICogRecord result)
        {
            lock(_sync)
                _hist.AddNewUserResult(result);
        }

        /// <summary>
        /// Nothing reaches subscribers of this class's events until this is called.
        /// </summary>
        public void SnapshotNow()
        {
            SnapshotNow(true);
        }

        public void Clear()
        {
            lock(_sync)
                _hist.Clear();
        }

        public override string ToString()
        { 
            return _hist.ToString();
        }

        /// <summary>
        /// Resets every change flag and the snapshot request; it runs when events are hooked and
        /// after a snapshot that fires events.
        /// </summary>
        private void ClearEvents()
        { 
            _snapshotNeeded = false;
            _flag_CurrentQueueChanged = false;
            _flag_QueueItemsChanged = false;
            _flag_LatestQueueItemChanged = false;
            _flag_CurrentItemChanged = false;
            _flag_CurrentItemIndexChanged = false;
        }

        #region event hookup
        /// <summary>
        /// Flags are cleared before subscribing so that only changes made after hookup are
        /// recorded.
        /// </summary>
        private void HookEvents()
        {
            ClearEvents();
            _hist.CurrentQueueChanged += new EventHandler(Handle_CurrentQueueChanged);
            _hist.QueueItemsChanged += new EventHandler(Handle_QueueItemsChanged);
            _hist.LatestQueueItemChanged += new EventHandler(Handle_LatestQueueItemChanged);
            _hist.CurrentItemChanged += new EventHandler(Handle_CurrentItemChanged);
            _hist.CurrentItemIndexChanged += new EventHandler(Handle_CurrentItemIndexChanged);
        } 
        #endregion

        #region event handlers
        /// <summary>
        /// Each handler only records the change under the lock; SnapshotNow(true) raises the
        /// matching public event later.
        /// </summary>
        private void Handle_CurrentQueueChanged(object sender, EventArgs e)
        {
            lock(_sync)
            {
                _flag_CurrentQueueChanged = true;
                _snapshotNeeded = true;
            }
        }
        private void Handle_QueueItemsChanged(object sender, EventArgs e)
        {
            lock (_sync)
            {
                _flag_QueueItemsChanged = true;
                _snapshotNeeded = true;
            }
        }
        private void Handle_LatestQueueItemChanged(object sender, EventArgs e)
        {
            lock (_sync)
            {
                _flag_LatestQueueItemChanged = true;
                _snapshotNeeded = true;
            }
        }
        private void Handle_CurrentItemChanged(object sender, EventArgs e)
        {
            lock (_sync)
            {
                _flag_CurrentItemChanged = true;
                _snapshotNeeded = true;
            }
        }
        private void Handle_CurrentItemIndexChanged(object sender, EventArgs e)
        {
            lock (_sync)
            {
                _flag_CurrentItemIndexChanged = true;
                _snapshotNeeded = true;
            }
        } 
        #endregion

        /// <summary>
        /// Only the constructor passes false: the state is copied, but the flags and the snapshot
        /// request stay set.
        /// </summary>
        private void SnapshotNow(bool fireEvents)
        {
            bool flag_CurrentQueueChanged;
            bool flag_QueueItemsChanged;
            bool flag_LatestQueueItemChanged;
            bool flag_CurrentItemChanged;
            bool flag_CurrentItemIndexChanged;
            lock (_sync)
            {
                if (!_snapshotNeeded)
                    return;

                _snap_CurrentQueue = _hist.CurrentQueue;
                _snap_CurrentItem = _hist.CurrentItem;
                _snap_CurrentItemIndex = _hist.CurrentItemIndex;
                _snap_LatestItem = _hist.LatestItem;
                _snap_Running = _hist.Running;
                // The existing array is reused when the count is unchanged, so a steady queue size
                // doesn't allocate on every snapshot.
                int newLength = _hist.CurrentQueueViewer.Count;
                if ((_snap_CurrentQueueViewer == null) || (_snap_CurrentQueueViewer.Length != newLength))
                    _snap_CurrentQueueViewer = new object[_hist.CurrentQueueViewer.Count];

                IEnumerator ie = _hist.CurrentQueueViewer.GetEnumerator();
                // Disposes the enumerator if it implements IDisposable, as a foreach would.
                using (ie as IDisposable)
                {
                    int i = 0;
                    while (ie.MoveNext())
                        _snap_CurrentQueueViewer[i++] = ie.Current;
                }

                // Flags are copied into locals inside the lock so the events below can be raised
                // without holding _sync. Changes that arrive meanwhile set fresh flags for the
                // next snapshot.
                flag_CurrentQueueChanged = _flag_CurrentQueueChanged;
                flag_QueueItemsChanged = _flag_QueueItemsChanged;
                flag_LatestQueueItemChanged = _flag_LatestQueueItemChanged;
                flag_CurrentItemChanged = _flag_CurrentItemChanged;
                flag_CurrentItemIndexChanged = _flag_CurrentItemIndexChanged;
                if (fireEvents)
                    ClearEvents();
            }

            if (fireEvents)
            {
                // A queue change supersedes item changes, and an item change supersedes a
                // latest-item change. For example, if the queue was switched and items were added
                // in one interval, only CurrentQueueChanged is raised, plus any current-item or
                // index events.
                if (flag_CurrentQueueChanged)
                {
                    flag_QueueItemsChanged = false;
                    flag_LatestQueueItemChanged = false;
                }
                if (flag_QueueItemsChanged)
                    flag_LatestQueueItemChanged = false;

                // Events are raised in a fixed order: queue, items, latest item, current item,
                // current index.
                if (flag_CurrentQueueChanged && (CurrentQueueChanged != null)) CurrentQueueChanged(this, new EventArgs());
                if (flag_QueueItemsChanged && (QueueItemsChanged != null)) QueueItemsChanged(this, new EventArgs());
                if (flag_LatestQueueItemChanged && (LatestQueueItemChanged != null)) LatestQueueItemChanged(this, new EventArgs());
                if (flag_CurrentItemChanged && (CurrentItemChanged != null)) CurrentItemChanged(this, new EventArgs());
                if (flag_CurrentItemIndexChanged && (CurrentItemIndexChanged != null)) CurrentItemIndexChanged(this, new EventArgs());
            }
        }
    }
}
