/*
 * Wraps a native missing-pixel operator in a managed class, reaching the native object through
 * _com, which creates it from the static factory on first use and throws once the wrapper is
 * disposed. Serialization hands the native object to Module1 helpers in both directions, and
 * saving in a persistence context clears HasChanged. Changed notifications carry one power-of-two
 * flag per property, so several changes combine in one mask. Dispose and the finalizer both end in
 * FinalizeCore, and the serialization calls are followed by GC.KeepAlive so the wrapper stays
 * reachable while native code runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ImageProcessing
{
[CogDocSummary("Class that performs missing pixel processing on an image. ")]
[Serializable()]
[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPMissingPixelEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogIPOneImageMissingPixel : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
{
  /// <summary>
  /// Raw native pointer, excluded from serialization because a pointer means nothing in another
  /// process; the state is written through GetObjectData instead.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  protected unsafe global::ICogIPOneImageMissingPixel_Disp* __com = null;
  [CogDocNone]
  protected bool __disposed = false;
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
  [CogDocNone]
  protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
  {
    public CreatorClass() { }
    public virtual IntPtr CreateInstance(IntPtr impl)
    { 
      // The new wrapper is held by a GCHandle whose IntPtr is returned, so the wrapper stays alive
      // until whoever receives the handle frees it.
      return (IntPtr)GCHandle.Alloc(new CogIPOneImageMissingPixel(impl));
    }
  }
  [CogDocNone]
  internal virtual unsafe global::ICogIPOneImageMissingPixel_Disp* _com()
  {
    if (__disposed) throw new ObjectDisposedException( "CogIPOneImageMissingPixel" );
    // The default constructor makes no native object, so the first call here asks __factory for
    // one and passes it to attachCom before the field is returned.
    if (__com == null)
      attachCom((global::ICogIPOneImageMissingPixel_Disp*)__factory.CreateInstance());
    return __com;
  }
  unsafe private CogIPOneImageMissingPixel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):
    base()
  {
        global::Module1.axz((global::IUnknown*)_com(), info, context);
        // Keeps this wrapper reachable until the native call above returns, so the finalizer
        // cannot release the native object while axz is still using it.
        GC.KeepAlive( this);
  }
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogIPOneImageMissingPixel():
    base()
  {
  }
  [CogDocSummary("Constructs a new instance of this class using com pointer.")]
  public CogIPOneImageMissingPixel(IntPtr impl):
    base()
  {
    this.SetImpl(impl);
  }
  [CogDocNone]
  unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() 
  {
      IntPtr retVal = (IntPtr)_com();
      return retVal;
  }
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
  public const long SfEnabled = (Int64)( 1L);
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
  public const long SfOperatorName = (Int64)( 2L);
  private const long Sf0 = 0x4L;
  [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
  private unsafe void DisposeCore()
  {
    this.FinalizeCore();
  }
  void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
  {
    this.GetObjectData(info, context);
  }
  protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
  {
        global::Module1.axy((global::IUnknown*)_com(), info, context);
    // Only a persistence context marks the object clean; a context whose State is just Clone or
    // CrossProcess leaves HasChanged as it was.
    if ((context.State & (System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0)
        ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;;
        GC.KeepAlive( this);
  }
  Object ICloneable.Clone()
  {
    return Clone();
  }
  [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
  protected virtual Object Clone()
  {
    // ICloneable.Clone forwards here so that a subclass override is used; the copy is built from
    // this instance by a constructor taking the same type.
    return new CogIPOneImageMissingPixel(this);
  }
  private static StateFlagsCollection _stateFlags;
  [MethodImpl(MethodImplOptions.Synchronized)]
  private static StateFlagsCollection getStateFlags()
  {
    // MethodImplOptions.Synchronized on a static method locks on the type, so concurrent first
    // callers end up sharing a single collection.
    if(_stateFlags == null)
      _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageMissingPixel));
    return _stateFlags;
  }
  StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }

[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Direction may have changed.")]
  public const long SfDirection = (Int64)( 4L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ValueComputation may have changed.")]
  public const long SfValueComputation = (Int64)( 8L);

  /// <summary>
  /// The flags are distinct powers of two so they OR together: a mask holding GlobalValueMode and
  /// FixedGlobalValue is 16 | 32 = 48, and mask &amp; SfFixedGlobalValue isolates one of them.
  /// </summary>
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GlobalValueMode may have changed.")]
  public const long SfGlobalValueMode = (Int64)( 16L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FixedGlobalValue may have changed.")]
  public const long SfFixedGlobalValue = (Int64)( 32L);

  private CogChangedEventHandler  changedHandlers;
  [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
  public virtual event Cognex.VisionPro.CogChangedEventHandler  Changed
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
        changedHandlers = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Combine(changedHandlers, value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
        changedHandlers = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Remove(changedHandlers, value);
    }
  }
  [System.Runtime.CompilerServices.SpecialName()]
  protected virtual void raise_Changed(Object value0, Cognex.VisionPro.CogChangedEventArgs value1)
  {
        Cognex.VisionPro.CogChangedEventHandler eh;
        // Copying the delegate into a local first means a handler removed on another thread after
        // the null check cannot turn the call into a null invocation.
        eh = changedHandlers;
        if (eh != null)
            {
                eh(value0, value1);
            }
  }
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
  {
    // true comes from Dispose() and false from the finalizer; both branches reach FinalizeCore,
    // since DisposeCore only forwards to it.
    if (A_0)
      DisposeCore();
    else
      FinalizeCore();
  }
  public void Dispose()
  {
    this.Dispose(true);
    // Stops the finalizer from running Dispose(false) again after an explicit disposal.
    GC.SuppressFinalize(this);
  }
  ~CogIPOneImageMissingPixel()
  {
    this.Dispose(false);
  }
  static long forceInit = 0;
}
}
