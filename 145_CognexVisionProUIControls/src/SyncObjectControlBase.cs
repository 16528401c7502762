using System.Collections;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using System;
using System.Threading;

namespace Cognex.VisionProUI.Controls
{
/// <summary>
/// Base class for window controls that maintain internal SyncObjects.
/// </summary>
public class SyncObjectControlBase : UserControl
{
    /// <summary>
    /// Constructor
    /// </summary>
    public SyncObjectControlBase()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.Name = "CogSyncObjectControlBase";
        this.Size = new System.Drawing.Size(472, 296);
    }

    /// <summary>
    /// Lock the records objects of this control so that while they are
    /// locked by an instance of this class (which is a IDisposable), 
    /// no other classes can access the subject record objects. This
    /// includes two system components: the worker thread and the main thread.
    /// </summary>
    public class CogSyncObjectLock : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="syncObject">sync object</param>
        public CogSyncObjectLock(SyncObject syncObject)
		{
			// A null sync object is accepted; the constructor and Dispose then do nothing.
			_syncObject = syncObject;
			
			// Meant for a using block, so Dispose releases the lock even when the guarded code
			// throws.
			if(_syncObject != null)
                while (!_syncObject.TryLock())
                    Thread.Sleep(1);
		}
        /// <summary>
        /// Unlock the record object.
        /// </summary>
        public void Dispose()
		{
            if (_syncObject != null)
                _syncObject.Unlock();
		}

		SyncObject		_syncObject;
    }

    /// <summary>
    /// SyncObject associated with record object to be sent
    /// as the display subject.
    /// </summary>
    protected SyncObject SyncObject
    {
        get { return _sync; }
        set
        {
            // Assigning the same reference does nothing, so the hooks run only on a real change.
            // OnSyncObjectChanging still sees the old value and OnSyncObjectChanged sees the new
            // one.
            if (_sync == value)
                return;
            OnSyncObjectChanging();
            _sync = value;
            OnSyncObjectChanged();
        }
    }

    private SyncObject _sync;

    /// <summary>
    /// Called before the SyncObject is replaced.
    /// </summary>
    protected virtual void OnSyncObjectChanging()
    {
    }

    /// <summary>
    /// Called after the SyncObject has been replaced.
    /// </summary>
    protected virtual void OnSyncObjectChanged()
    {
    }

    Queue   _queuedMethods = new Queue();
}
}
