using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using static Cognex.VisionPro.Implementation.Internal.CogToolTerminals;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Base control that is bound to a CogSyncObject.
    /// </summary>
    [Obsolete("This class is obsolete.")]
    [ToolboxItem(false)]
    public class CogSyncObjectControlBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds CogMethodInfo entries, which SyncObject_Unlocked drains on the GUI thread.
        /// </summary>
        private Queue _queuedMethods = new Queue();

        private CogSyncObject _sync;

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public CogSyncObjectControlBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // 
            // CogSyncObjectControlBase
            // 
            this.Name = "CogSyncObjectControlBase";
            this.Size = new System.Drawing.Size(472, 296);
        }

        /// <summary>
        /// Locks a CogSyncObject object
        /// </summary>
        public class CogSyncObjectLock : IDisposable
        {
            private CogSyncObject _syncObject;

            /// <summary>
            /// Locks the specified CogSyncObject object
            /// </summary>
            /// <param name="syncObject">
            /// A reference to a CogSyncObject object
            /// </param>
            public CogSyncObjectLock(CogSyncObject syncObject)
            {
                // A null sync object makes both locking and unlocking no-ops. Dispose must run
                // exactly once per lock, which is why the type is meant for a using block.
                _syncObject = syncObject;
                if(_syncObject != null) _syncObject.Lock();
            }
            /// <summary>
            /// Releases the lock held on the CogSyncObject
            /// </summary>
            public void Dispose()
            {
                if(_syncObject != null) _syncObject.Unlock();
            }
        }
        /// <summary>
        /// Gets or sets a CogSyncObject
        /// </summary>
        protected CogSyncObject SyncObject
        {
            get { return _sync; }
            set
            {
                // Reference equality is used, so assigning the same object again skips both hooks.
                if(_sync == value)
                {
                    return;
                }
                OnSyncObjectChanging();
                _sync = value;
                OnSyncObjectChanged();
            }
        }
        /// <summary>
        /// Called before the sync object changes
        /// </summary>
        protected virtual void OnSyncObjectChanging() { }
        /// <summary>
        /// Called when the sync object changes
        /// </summary>	
        protected virtual void OnSyncObjectChanged() { }

        /// <summary>
        /// Adds a new method to the command queue
        /// </summary>
        /// <param name="command">Method information</param>
        protected void EnqueueSyncObjectBlockedCommand(CogMethodInfo command)
        {
            // Both checks enforce that calls come from the GUI thread and only while a sync object
            // is set.
            if (InvokeRequired)
            {
                throw new ApplicationException("EnqueueSyncObjectBlockedCommand called from outside GUI thread");
            }
            if (SyncObject == null)
            {
                throw new ApplicationException("Cannot queue commands with a null sync object");
            }
        }

        private void SyncObject_Unlocked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Runs this handler on the GUI thread and blocks the raising thread until it
                // finishes. The wait is checked every 300 ms, and EndInvoke rethrows any exception
                // the handler raised.
                IAsyncResult asyncResult = BeginInvoke(new CogSyncObject.CogUnlockedEventHandler(SyncObject_Unlocked), new object[] { sender, e });
                // Loop, waking up every now and then, until the invocation has completed
                while (!asyncResult.IsCompleted && !asyncResult.AsyncWaitHandle.WaitOne(300, false))
                {
                    ;	// nothing
                }
                EndInvoke(asyncResult);
                return;
            }
            int prevThreadID = 0;
            
            if(_sync != null)
            {
                // The sync object reports the GUI thread as its owner while the queued methods
                // run. The finally block restores the previous owner even if a method throws.
                prevThreadID = _sync.ThreadID;            
                _sync.ThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            try
            {
                // Methods queued during the drain run in the same loop. If one throws, the rest
                // stay queued.
                while (_queuedMethods.Count > 0)
                {
                    CogMethodInfo thisMethod = (CogMethodInfo)_queuedMethods.Dequeue();
                    thisMethod.Invoke(this, thisMethod.GetArguments());
                }
            }
            finally
            {
                if(_sync != null)
                {
                    _sync.ThreadID = prevThreadID;
                    // The handler detaches itself, so each subscription drains the queue only
                    // once.
                    SyncObject.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(SyncObject_Unlocked);
                }
            }
        }
    }
}
