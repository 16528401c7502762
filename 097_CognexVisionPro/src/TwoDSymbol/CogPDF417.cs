namespace Cognex.VisionPro.TwoDSymbol
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;

  /// <summary>
  ///  this class is deprecated. Please use CogIDTool instead.
  /// </summary>
  [Serializable]
  [Obsolete("Please use CogIDTool instead.", false)]
  [CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
  [CogDocSummary("The operator that performs PDF417 decoding. The primary interface provides access to the RegionMode and Timeout parameters, and a method to execute a find and decode operation.")]
  public partial class CogPDF417 : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
# pragma warning restore
  {
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICogPDF417_Disp* __com;

    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    static private StateFlagsCollection _stateFlags;
    /// <summary>
    /// Bit 0 is reserved; the public flags below use bits 1 to 3 (values 2, 4 and 8).
    /// </summary>
    private const long Sf0 = 1L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by RegionMode may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
    public static long SfRegionMode = unchecked(1 << 1);
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by TimeoutEnabled may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
    public static long SfTimeoutEnabled = unchecked(1 << 2);
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by Timeout may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
    public static long SfTimeout = unchecked(1 << 3);
    /// <summary>
    /// Forces the state-flag table for this type to be registered during static initialization.
    /// </summary>
    private static long forceInit = _ForceStateFlagsInitialized(typeof(CogPDF417));
    
#pragma warning disable 67
    // interface _ICogChangedNotifier
    [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
    private CogChangedEventHandler _ChangedEvent;

    [CogDocNone()]
    unsafe internal ICogPDF417_Disp* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("CogPDF417");
      if (__com == null)
      {
        attachCom((ICogPDF417_Disp*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxxx class data</summary>
    unsafe private CogPDF417(SerializationInfo info, StreamingContext context)
    {
      // No subscribers survive deserialization, because the event field is reset before the native
      // state is restored.
      _ChangedEvent = null;
      Module1.qc((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public CogPDF417()
    {
      _ChangedEvent = null;
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogPDF417(IntPtr impl)
    {
      _ChangedEvent = null;
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    void System.IDisposable.Dispose()
    {
      GC.SuppressFinalize(this);
      this.Dispose(true);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(info, context);
    }
    
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Module1.qb((IUnknown*)this._com(), info, context);
      // Only a persistence save (for example, to a file) clears the dirty flag; cloning or
      // remoting contexts leave it unchanged.
      if (0 != (context.State & StreamingContextStates.Persistence))
        ((ICogHasChanged) this).HasChanged = false;
      GC.KeepAlive(this);
    }

    // interface ICloneable
    object ICloneable.Clone()
    {
      return Clone();
    }
    
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
      return new CogPDF417(this);
    }
    
    // interface _ICogChangedNotifier
    /// <summary><para>Get the StateFlagsCollection for this object.  This distinct collection
    /// is specific to this class (or subclass). StateFlags are powers of two (1,2,4,8, 16, ...). </para></summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    static private StateFlagsCollection getStateFlags()
    {
      // The method is synchronized on the type, so concurrent first calls build only one
      // collection.
      if (_stateFlags == null)
      {
        _stateFlags = new StateFlagsCollection(typeof(CogPDF417));
      }
      return _stateFlags;
    }
    StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }
    
    [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
    public override event CogChangedEventHandler Changed
    {
      // Synchronized add and remove keep concurrent subscriptions from losing a handler.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { _ChangedEvent = (CogChangedEventHandler)System.Delegate.Combine(this._ChangedEvent, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { _ChangedEvent = (CogChangedEventHandler)System.Delegate.Remove(this._ChangedEvent, value); }
    }
    [SpecialName]
    protected void raise_Changed(object i1, CogChangedEventArgs i2)
    {
      // Copies the delegate to a local first, so an unsubscribe on another thread between the
      // check and the call cannot cause a null invoke.
      CogChangedEventHandler eh = _ChangedEvent;
      if (eh != null)
        eh(i1, i2);
    }
#pragma warning restore

    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new CogPDF417(impl));
      }
    }
  }
#pragma warning disable 1591
  /// <summary>
  ///  this class is deprecated. Please use CogIDTool instead.
  /// </summary>
  [Serializable]
  [Obsolete("Please use CogIDTool instead.", false)]
  [CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
# pragma warning restore
  [CogDocSummary("The PDF417 Result generated by running the CogPDF417Tool. It includes the decoded string as well as other information about the decoded symbol.")]
  public partial class CogPDF417Result : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
# pragma warning restore
  {
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICogPDF417Result_Disp* __com;

    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    
#pragma warning disable 67
    [CogDocNone()]
    unsafe internal ICogPDF417Result_Disp* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("CogPDF417Result");
      if (__com == null)
      {
        attachCom((ICogPDF417Result_Disp*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxxx class data</summary>
    unsafe private CogPDF417Result(SerializationInfo info, StreamingContext context)
    {
      Module1.qc((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public CogPDF417Result()
    {
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogPDF417Result(IntPtr impl)
    {
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    void System.IDisposable.Dispose()
    {
      GC.SuppressFinalize(this);
      this.Dispose(true);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(info, context);
    }
    
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Module1.qb((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }

    // interface ICloneable
    object ICloneable.Clone()
    {
      return Clone();
    }
    
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
      return new CogPDF417Result(this);
    }

    [CogDocNone()]
    void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new CogPDF417Result(impl));
      }
    }
  }
}
