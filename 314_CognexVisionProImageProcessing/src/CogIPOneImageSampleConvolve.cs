/*
 * Wraps a native operator for combined separable convolution and sampling in a managed class.
 * Operations reach the native object through _com, which creates it from the static factory the
 * first time, unless the IntPtr constructor has already supplied one. Serialization hands that
 * object to Module1 helpers, and a save in a persistence context marks the wrapper unchanged. The
 * Changed event reports power-of-two flags for the sampling steps, kernel sizes and kernel values.
 * Dispose(true) and the finalizer both end in FinalizeCore.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ImageProcessing
{
[CogDocSummary("Class that performs a simultaneous separable convlution and sampling. A common use of this is downsampling with Gaussian smoothing.")]
[Serializable()]
[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPSampleConvolveEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogIPOneImageSampleConvolve : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
{
  /// <summary>
  /// Starts null and is filled on the first _com call; it is left out of serialization because
  /// GetObjectData writes the operator's state instead.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  protected unsafe global::ICogIPOneImageSampleConvolve_Disp* __com = null;
  [CogDocNone]
  protected bool __disposed = false;
  /// <summary>
  /// Shared by all instances; _com uses it to create a native object when none is attached yet.
  /// </summary>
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
      // Wraps impl in a new managed instance and returns a GCHandle to it as an IntPtr, which
      // keeps that instance alive until the handle is freed.
      return (IntPtr)GCHandle.Alloc(new CogIPOneImageSampleConvolve(impl));
    }
  }
  [CogDocNone]
  internal virtual unsafe global::ICogIPOneImageSampleConvolve_Disp* _com()
  {
    if (__disposed) throw new ObjectDisposedException( "CogIPOneImageSampleConvolve" );
    // Only reached when nothing is attached, so repeated calls reuse the same native object
    // instead of creating new ones.
    if (__com == null)
      attachCom((global::ICogIPOneImageSampleConvolve_Disp*)__factory.CreateInstance());
    return __com;
  }
  unsafe private CogIPOneImageSampleConvolve(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):
    base()
  {
        // Keeps the wrapper reachable until axz returns, so the finalizer cannot release the
        // native object mid-call.
        global::Module1.axz((global::IUnknown*)_com(), info, context);
        GC.KeepAlive( this);
  }
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogIPOneImageSampleConvolve():
    base()
  {
  }
  [CogDocSummary("Constructs a new instance of this class using com pointer.")]
  public CogIPOneImageSampleConvolve(IntPtr impl):
    base()
  {
    // Binds to an existing native object through the base class, bypassing the factory path in
    // _com.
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
        // Creates the native object first if none exists, then hands it to Module1.axy together
        // with info and context.
        global::Module1.axy((global::IUnknown*)_com(), info, context);
    // A persistence save clears HasChanged; for example, a context of CrossProcess alone masks to
    // zero and leaves the flag set.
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
    // The copy is built from this instance; ICloneable.Clone reaches it through the virtual call,
    // so subclass overrides apply.
    return new CogIPOneImageSampleConvolve(this);
  }
  private static StateFlagsCollection _stateFlags;
  [MethodImpl(MethodImplOptions.Synchronized)]
  private static StateFlagsCollection getStateFlags()
  {
    // The static Synchronized method locks on the type, so only one collection is built even when
    // first callers race.
    if(_stateFlags == null)
      _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageSampleConvolve));
    return _stateFlags;
  }
  StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }

[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleX may have changed.")]
  public const long SfSampleX = (Int64)( 4L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleY may have changed.")]
  public const long SfSampleY = (Int64)( 8L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by KernelXSize may have changed.")]
  public const long SfKernelXSize = (Int64)( 16L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by KernelYSize may have changed.")]
  public const long SfKernelYSize = (Int64)( 32L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetKernelXValue may have changed.")]
  public const long SfGetKernelXValue = (Int64)( 64L);

  /// <summary>
  /// Each flag is its own bit: a change to both sampling steps is 4 | 8 = 12, and a change to both
  /// kernel sizes is 16 | 32 = 48.
  /// </summary>
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetKernelYValue may have changed.")]
  public const long SfGetKernelYValue = (Int64)( 128L);

  private CogChangedEventHandler  changedHandlers;
  [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
  public virtual event Cognex.VisionPro.CogChangedEventHandler  Changed
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
        // The Synchronized accessors lock on the instance, so concurrent subscriptions cannot
        // overwrite each other's Combine result.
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
        // The handler list is read once into a local, so an unsubscribe on another thread cannot
        // null it between the test and the call.
        eh = changedHandlers;
        if (eh != null)
            {
                eh(value0, value1);
            }
  }
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
  {
    // Both branches end in FinalizeCore: DisposeCore forwards to it, and the finalizer passes
    // false.
    if (A_0)
      DisposeCore();
    else
      FinalizeCore();
  }
  public void Dispose()
  {
    this.Dispose(true);
    // Without this call, the finalizer would run Dispose(false) again after explicit disposal.
    GC.SuppressFinalize(this);
  }
  ~CogIPOneImageSampleConvolve()
  {
    this.Dispose(false);
  }
  static long forceInit = 0;
}
}
