using System;
 using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;

using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Mimics Gate interface for a collection of collections.
	/// </summary>
	public class SuperGate<T> : IChangedEvent, IObject, IDisposable
		where T : IChangedEvent
    {
    /// <summary>
    /// Initializes this object and detects changes to the passed object.
    /// </summary>
    /// <param name="editControl">The edit control to associate this
    /// object with.</param>
    /// <param name="subject">The subject to observe.</param>
    /// <param name="collectionPath">The path to the collection inside
    /// of which are the collections to monitor.</param>
    /// <param name="subPaths">Relative paths from each subject that
    /// this gate is to monitor.</param>
    public SuperGate(EditControlBase editControl, object subject,
                     string collectionPath, params string[] subPaths)
    {
      // The main gate watches only the collection itself. Changes inside its items come from the
      // sub gate.
      _mainGate = new Gate(editControl, subject, new string[] {
        collectionPath });
      _mainGate.Changed += MainGateChanged;

      // With no subject, the sub gate starts with a null subject.
      ICollectionEvents<T> subGateSubject = null;
      if (_mainGate.Subject != null) {
        // The cast throws if the value at collectionPath is not an ICollectionEvents<T>.
        subGateSubject = (ICollectionEvents<T>)_mainGate.ValueProxy.Value;
      }
      _subGate = new GateCollection<T>(editControl, subGateSubject,
                                       subPaths);
      _subGate.Changed += SubGateChanged;
    }

    /// <summary>
    /// Releases all resources used by this SuperGate.
    /// </summary>
    public void Dispose()
    {
      _mainGate.Dispose();
      _subGate.Dispose();
    }

    /// <summary>
    /// The interop handle. This object doesn't wrap a native object, so
    /// this property returns an empty interop handle.
    /// </summary>
    public IInteropHandle Handle
    {
      get {
        return new EmptyInteropHandle();
      }
    }

    /// <summary>
    /// Gets and sets the object to observe. An exception will be
    /// thrown if the subject is invalid.
    /// </summary>
    public object Subject
    {
      get {
        return _mainGate.Subject;
      }
      set {
        _mainGate.Subject = value;
      }
    }

    protected void OnChanged(object sender, ChangedEventArgs e)
    {
      if (Changed != null) {
        Changed(this, e);
      }
    }

    private void MainGateChanged(object sender, ChangedEventArgs e)
    {
      ICollectionEvents<T> newSub = null;
      // Here the proxy must also be connected; otherwise the sub gate is given null.
      if (_mainGate.Subject != null &&
          _mainGate.ValueProxy.IsConnected) {
        newSub = (ICollectionEvents<T>)_mainGate.ValueProxy.Value;
      }
      // The sub gate is retargeted before listeners hear of the change, so they see the new
      // collection.
      _subGate.Subject = newSub;
      OnChanged(this, new ChangedEventArgs((long)StateFlags.SubjectSet));
    }

		private void SubGateChanged(object sender, ChangedEventArgs e)
		{
			// The sub gate's own flags are dropped, and any item change is reported as Dependent.
			OnChanged(this, new ChangedEventArgs((long)StateFlags.Dependent));
		}


    // The bits this gate raises in its Changed events.
    private enum StateFlags : long { SubjectSet = 1, Dependent = 2 }

    private readonly Gate _mainGate;
		private readonly GateCollection<T> _subGate;


    #region IChangedEvent Members

    /// <summary>
    /// Suspension is not supported: these do nothing, and the count is always 0.
    /// </summary>
    public void SuspendChangedEvent()
    {
    }

    public void ResumeAndRaiseChangedEvent()
    {
    }

    public int ChangedEventSuspended
    {
      get {
        return 0;
      }
    }

    public event EventHandler<ChangedEventArgs> Changed;
    #endregion
  }
}
