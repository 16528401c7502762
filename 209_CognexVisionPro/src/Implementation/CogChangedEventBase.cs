using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Derive your class from this to automatically get implementations of ICogChangedEvent.
	/// </summary>
	[Serializable()]
  public class CogChangedEventBase : CogObjectBase, ICogChangedEvent
  {
		/// <summary>
		/// Not serialized, so handlers are not written out with the object.
		/// </summary>
		[NonSerialized]
    private CogChangedEventImpl _ChangedEvent = new CogChangedEventImpl();

    [OnDeserialized]
    private void CogChangedEventBaseOnDeserialized(StreamingContext context)
    {
      if (_ChangedEvent == null)
        _ChangedEvent = new CogChangedEventImpl();
    }
    
		/// <summary>
    /// Implements <see cref="Cognex.VisionPro.ICogChangedEvent"/> Changed event.
		/// </summary>
    public event CogChangedEventHandler Changed
    {
      add{_ChangedEvent.Changed += value;}
      remove{_ChangedEvent.Changed -= value;}
    }

    /// <summary>
    /// Next state flag available for this object.  Every class has its own state flag space.
    /// </summary>
    protected const long SfNextSf = 1 << 0;
    /// <summary>
    /// Implements <see cref="Cognex.VisionPro.ICogChangedEvent.SuspendChangedEvent"/>.
    /// </summary>
    public void SuspendChangedEvent()
    {
      _ChangedEvent.SuspendChangedEvent();
    }
    /// <summary>
    /// Implements <see cref="Cognex.VisionPro.ICogChangedEvent.ResumeChangedEvent"/>.
    /// </summary>
    public void ResumeAndRaiseChangedEvent()
    {
      // Passes this object as sender so handlers see the derived object, not the helper.
      _ChangedEvent.ResumeAndRaiseChangedEvent(this);
    }
    /// <summary>
    /// Implements <see cref="Cognex.VisionPro.ICogChangedEvent.ChangedEventSuspended"/>.
    /// </summary>
    [Browsable(false)]
    public int ChangedEventSuspended
    {
      get {return _ChangedEvent.ChangedEventSuspended;}
    }
		/// <summary>
    /// Implements <see cref="Cognex.VisionPro.ICogChangedEvent.StateFlags"/>.
    /// </summary>
    [Browsable(false)]
    public StateFlagsCollection StateFlags
    {
      get {return _ChangedEvent.StateFlags;}
    }

		/// <summary>
		/// Raise a Changed event with the given state flags.
		/// </summary>
    protected void OnChanged(long stateFlags)
    {
      OnChanged(new CogChangedEventArgs(stateFlags));
    }

    ///<summary>
    /// This function raises the Changed event if SuspendChangedEvent
    /// has not been called or if ResumeChangedEvent has been called
    /// the same number of times that SuspendChangedEvent has been
    /// called.
    ///</summary>
    protected virtual void OnChanged(CogChangedEventArgs eventArgs)
    {
      // Derived classes may override this but should call the base, or suspension and gathering of
      // flags are bypassed.
      _ChangedEvent.OnChanged(this,eventArgs);
    }
  }
}
