/*
 * Holds a lazily created native object behind the __com pointer and exposes it to serialization,
 * cloning, change notification and disposal. Every route to the native object goes through
 * GetComPointer. That method throws after disposal and otherwise creates the object through a
 * static factory when none is attached. Deserialization builds a fresh native object this way and
 * then loads saved state into it, while GetObjectData writes that state out and clears HasChanged
 * for persistent saves. Change notification uses the Changed event with the Sf bit constants,
 * backed by a StateFlagsCollection that the whole type shares.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ImageProcessing {
[Serializable()]
[CogDocSummaryAttribute("Class that subtracts an image from another and produces a new image.  Specifically, InputImageB is subtracted from InputImageA to produce the new image.")]
[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPTwoImageSubtract\"]/CONTENT' />")]
public partial class CogIPTwoImageSubtract : CogObjectBase, IDaltaVanInternal, System.IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent {
  /// <summary>
  /// One factory for the whole type; GetComPointer calls it only while __com is null.
  /// </summary>
  [CogDocNone]
  protected static ccComFactory __factory;
  /// <summary>
  /// Left out of serialized data because the pointer is process-specific; after deserialization
  /// GetComPointer supplies a new one.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  protected unsafe ICogIPTwoImageSubtract_Disp* __com;
  /// <summary>
  /// Once true, GetComPointer throws ObjectDisposedException instead of returning or creating a
  /// pointer.
  /// </summary>
  [CogDocNone]
  protected bool __disposed;
  /// <summary>
  /// Checks disposal first, then creates and attaches a native object through the factory if __com
  /// is still null, and returns __com. Repeated calls reuse the same pointer.
  /// </summary>
  [CogDocNone]
  internal virtual unsafe ICogIPTwoImageSubtract_Disp* GetComPointer() { if (__disposed) throw new ObjectDisposedException("CogIPTwoImageSubtract"); if (__com == null) attachCom(((ICogIPTwoImageSubtract_Disp*)__factory.CreateInstance())); return __com; }
  [CogDocNone]
  protected static ICogComanagedCreator Creator;
  /// <summary>
  /// Created on the first getStateFlags call and reused afterwards by every instance.
  /// </summary>
  private static StateFlagsCollection _stateFlags;
  private const Int64 Sf0 = 1;
  /// <summary>
  /// The flags are distinct powers of two from 1 to 1024, so they can be combined. For example,
  /// SpaceTreeMode plus OverflowMode gives 128 | 512 = 640. Sf0 equals the first bit, 1.
  /// </summary>
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeA may have changed.")]
  public const Int64 SfRegionModeA = 1;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionModeB may have changed.")]
  public const Int64 SfRegionModeB = 2;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAlignmentEnabled may have changed.")]
  public const Int64 SfImageAlignmentEnabled = 4;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentX may have changed.")]
  public const Int64 SfImageAAlignmentX = 8;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageAAlignmentY may have changed.")]
  public const Int64 SfImageAAlignmentY = 16;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentX may have changed.")]
  public const Int64 SfImageBAlignmentX = 32;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageBAlignmentY may have changed.")]
  public const Int64 SfImageBAlignmentY = 64;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceTreeMode may have changed.")]
  public const Int64 SfSpaceTreeMode = 128;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MergedSpaceTreeName may have changed.")]
  public const Int64 SfMergedSpaceTreeName = 256;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OverflowMode may have changed.")]
  public const Int64 SfOverflowMode = 512;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.")]
  public const Int64 SfOutputImageFormat = 1024;
  private static Int64 forceInit;
  /// <summary>
  /// Storage for the Changed event's handlers; additions and removals happen under the accessors'
  /// lock.
  /// </summary>
  private CogChangedEventHandler _Changed;
#region Constructors
[CogDocSummaryAttribute("Constructs a new instance of this class.")]
public CogIPTwoImageSubtract() {}
/// <summary>
/// Adopts the native object given by impl rather than waiting for GetComPointer to create one.
/// </summary>
[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
public CogIPTwoImageSubtract(IntPtr impl) {SetImpl(impl);}
/// <summary>
/// Uses GetComPointer, so it creates the native object if none exists and throws after disposal.
/// </summary>
[CogDocNone]
unsafe IntPtr IDaltaVanInternal.GetImpl() {return (IntPtr)GetComPointer();}
/// <summary>
/// Forwards to ReleaseUnmanaged; Dispose(true) reaches the release through here.
/// </summary>
[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
private void DisposeObject() {ReleaseUnmanaged();}
#endregion // Constructors
#region Serialization support
/// <summary>
/// GetComPointer makes a new native object for this fresh instance, and it is then populated from
/// info. GC.KeepAlive keeps the wrapper reachable until that native call ends.
/// </summary>
unsafe private CogIPTwoImageSubtract(SerializationInfo info, StreamingContext context) {Module1.ConstructFromSerializationInfo((IUnknown*)GetComPointer(), info, context); GC.KeepAlive(this);}
void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { GetObjectData(info, context); }
/// <summary>
/// Writes the native state into info. Only a context with the Persistence bit marks the object as
/// unchanged afterwards; for instance, a Clone context keeps HasChanged as it was.
/// </summary>
protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) { 
Module1.GetObjectData((IUnknown*)GetComPointer(), info, context); 
if ((context.State & StreamingContextStates.Persistence) != 0) ((ICogHasChanged)this).HasChanged = false; 
GC.KeepAlive(this);}
#endregion // Serialization support
#region Copying support
/// <summary>
/// The explicit interface member forwards to the overridable Clone, so derived types that override
/// it are used by ICloneable callers too.
/// </summary>
object ICloneable.Clone() { return Clone(); }
[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
protected virtual object Clone() { return new CogIPTwoImageSubtract(this); }
#endregion // Copying support
#region StateFlags support
/// <summary>
/// The lock on the type means the collection is constructed at most once even when several threads
/// ask for it first at the same time.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
private static StateFlagsCollection getStateFlags() { if (_stateFlags == null) _stateFlags = new StateFlagsCollection(typeof(CogIPTwoImageSubtract)); return _stateFlags; }
StateFlagsCollection ICogChangedEvent.StateFlags { get {return getStateFlags();}}
#endregion // StateFlags support
#region Changed support
[CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
public virtual event CogChangedEventHandler Changed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { _Changed += value; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { _Changed -= value; } }
/// <summary>
/// Taking a local copy of the delegate means the null check and the invocation see the same handler
/// list, even if handlers change on another thread.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
protected virtual void raise_Changed(System.Object value0, CogChangedEventArgs value1) {CogChangedEventHandler handler = _Changed; if (handler != null) handler(value0, value1);}
#endregion // Changed support
#region ICogDispose support
[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
// Either branch ends in ReleaseUnmanaged; true goes through DisposeObject on the way.
if (A_0) DisposeObject();
else ReleaseUnmanaged();}
/// <summary>
/// Finalization is suppressed once the object has been disposed explicitly.
/// </summary>
public void Dispose() { Dispose(true); GC.SuppressFinalize(this);}
#endregion // ICogDispose support
#region comanaged class factory support
[CogDocNone]
protected class CreatorClass : ICogComanagedCreator {
  /// <summary>
  /// Creates a managed wrapper for impl and returns a GCHandle to it as an IntPtr. The wrapper
  /// stays uncollected until that handle is freed.
  /// </summary>
  public virtual IntPtr CreateInstance(IntPtr impl) {return (IntPtr)GCHandle.Alloc(new CogIPTwoImageSubtract(impl));}}
#endregion // comanaged class factory support
}
}
