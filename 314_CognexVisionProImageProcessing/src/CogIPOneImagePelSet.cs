/*
 * Exposes a native pixel-set operator as a managed object whose native instance is created lazily
 * by _com from a static factory, or bound to a given pointer by the IntPtr constructor.
 * Serializing passes that native object with the SerializationInfo to Module1 helpers, restoring
 * through the private constructor and saving through GetObjectData, and a persistence save resets
 * HasChanged. Property changes are announced through the Changed event with power-of-two flags
 * that combine into one mask. Explicit disposal and finalization share the FinalizeCore path, and
 * once disposed, any call through _com throws ObjectDisposedException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ImageProcessing
{
[CogDocSummary("Class that performs the Pixel Set processing on an image. ")]
[CogDocRemarks("The input image pixels and the output image pixels are classified as care-pixels and don't-care pixels as follows: <list type=\"bullet\"><item>First start with the full image as care-pixels </item><item>Next write-in the don't care pixel from the user specified mask</item><item>Next If the region mode is set to Pixel Aligned Bounding Box Adjust Mask, write-in the don't care pixels found outside the region but within the bounding box of the region, </item></list><para>Now all input image pixels have been classified, the output image will be limited to the bounding box of the region - only pixels within the bounding box of the region will be operated on. </para><para>The execute method will either write the care-pixels or the don't-care pixels based on the Opertion selected by the user.</para>")]
[Serializable()]
[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPPelSetEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogIPOneImagePelSet : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
{
  [NonSerialized]
  [CogDocNone]
  protected unsafe global::ICogIPOneImagePelSet_Disp* __com = null;
  // Checked by _com; once true, GetImpl and both serialization paths throw ObjectDisposedException
  // there.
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
    /// <summary>
    /// Builds a wrapper bound to impl and returns a GCHandle to it as an IntPtr; the wrapper stays
    /// alive until the holder of that handle frees it.
    /// </summary>
    public virtual IntPtr CreateInstance(IntPtr impl)
    { 
      return (IntPtr)GCHandle.Alloc(new CogIPOneImagePelSet(impl));
    }
  }
  [CogDocNone]
  internal virtual unsafe global::ICogIPOneImagePelSet_Disp* _com()
  {
    if (__disposed) throw new ObjectDisposedException( "CogIPOneImagePelSet" );
    if (__com == null)
      attachCom((global::ICogIPOneImagePelSet_Disp*)__factory.CreateInstance());
    return __com;
  }
  unsafe private CogIPOneImagePelSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):
    base()
  {
        // _com runs first, so axz receives a freshly created native object together with info and
        // context.
        global::Module1.axz((global::IUnknown*)_com(), info, context);
        GC.KeepAlive( this);
  }
  // Creates no native object; one appears on the first _com call.
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogIPOneImagePelSet():
    base()
  {
  }
  [CogDocSummary("Constructs a new instance of this class using com pointer.")]
  public CogIPOneImagePelSet(IntPtr impl):
    base()
  {
    // The given pointer goes to the base class's SetImpl rather than being created through the
    // factory in _com.
    this.SetImpl(impl);
  }
  [CogDocNone]
  unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() 
  {
      // Goes through _com, so asking for the pointer creates the native object if needed and
      // throws after disposal.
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
    // With context.State of Persistence | File the masked value is non-zero and HasChanged is
    // reset; with Clone alone it is zero and the flag is left alone.
    if ((context.State & (System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0)
        ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;;
        // Holds this wrapper alive past the native serialization call so finalization cannot
        // overlap it.
        GC.KeepAlive( this);
  }
  Object ICloneable.Clone()
  {
    // Forwards to the protected virtual Clone so that derived classes control the copy.
    return Clone();
  }
  [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
  protected virtual Object Clone()
  {
    return new CogIPOneImagePelSet(this);
  }
  private static StateFlagsCollection _stateFlags;
  [MethodImpl(MethodImplOptions.Synchronized)]
  private static StateFlagsCollection getStateFlags()
  {
    // Runs under the type lock taken by Synchronized, so concurrent first callers share one
    // collection built for this class's type.
    if(_stateFlags == null)
      _stateFlags = new StateFlagsCollection(typeof(CogIPOneImagePelSet));
    return _stateFlags;
  }
  StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }

[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Operation may have changed.")]
  public const long SfOperation = (Int64)( 4L);

  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PelValue may have changed.")]
  public const long SfPelValue = (Int64)( 8L);

  [CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed.")]
  public const long SfInputImageMask = (Int64)( 16L);

  [CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed.")]
  public const long SfInputImageMaskOffsetX = (Int64)( 32L);

  // After the shared Enabled (1) and OperatorName (2), the flags continue at 4 and double: a mask
  // covering InputImageMask and both offsets is 16 | 32 | 64 = 112.
  [CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed.")]
  public const long SfInputImageMaskOffsetY = (Int64)( 64L);

  private CogChangedEventHandler  changedHandlers;
  [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
  public virtual event Cognex.VisionPro.CogChangedEventHandler  Changed
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
        // Delegate.Combine returns a new delegate rather than changing the old one, and the
        // instance lock from Synchronized keeps a concurrent add and remove from losing each
        // other's update.
        changedHandlers = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Combine(changedHandlers, value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
        // Removing the last handler makes Delegate.Remove return null, which raise_Changed tests
        // for.
        changedHandlers = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Remove(changedHandlers, value);
    }
  }
  [System.Runtime.CompilerServices.SpecialName()]
  protected virtual void raise_Changed(Object value0, Cognex.VisionPro.CogChangedEventArgs value1)
  {
        Cognex.VisionPro.CogChangedEventHandler eh;
        eh = changedHandlers;
        // Tests the local copy, so a removal on another thread between the check and the call
        // cannot cause a null invocation.
        if (eh != null)
            {
                eh(value0, value1);
            }
  }
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
  {
    if (A_0)
      DisposeCore();
    else
      FinalizeCore();
  }
  public void Dispose()
  {
    this.Dispose(true);
    // Skips finalization after an explicit Dispose, since the FinalizeCore path has already run.
    GC.SuppressFinalize(this);
  }
  ~CogIPOneImagePelSet()
  {
    this.Dispose(false);
  }
  static long forceInit = 0;
}
}
