/*
 * Wraps a native collection object in a managed class that implements ICollection and the frame
 * grabber module interface. The native pointer is created lazily: _com makes an instance from the
 * static factory on first use, and GetImpl hands that pointer out as an IntPtr. CreatorClass takes
 * the reverse path. It wraps a pointer it is given in a new managed object and returns a GCHandle
 * to that object. CopyTo reads items one by one through the indexer into a one-dimensional array.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Implementation.Internal;
using Microsoft.VisualC;
#pragma warning disable 1591

namespace Cognex.VisionPro.FG8100D {


[CogDocSummary("Class which holds a collection of Cognex 8100d frame grabbers.")]
[CogDocRemarks(@"<include file='Cognex8100d.merged.xml' path='//interface[@name=""ICogFrameGrabbers""]/CONTENT' />")]
public partial class CogFrameGrabber8100Ds : Cognex.VisionPro.Implementation.CogObjectBase, IDaltaVanInternal, IDisposable, global::Cognex.VisionPro.ICogFrameGrabberModule, global::System.Collections.ICollection

{
#pragma warning disable 414
  [CogDocNone]
  private static ccComFactory __factory;
#pragma warning restore 414
  /// <summary>
  /// Holds the native interface pointer. It stays null until the first _com call, and NonSerialized
  /// keeps it out of serialized state.
  /// </summary>
  [CogDocNone] [NonSerialized] private unsafe global::ICogFrameGrabber8100ds_Disp* __com;
  [CogDocNone] private bool __disposed;
  /// <summary>
  /// Every native access goes through this method. Once the object is disposed, it throws instead
  /// of creating a new instance.
  /// </summary>
  [CogDocNone] internal unsafe global::ICogFrameGrabber8100ds_Disp* _com() {
if (__disposed) throw new ObjectDisposedException("CogFrameGrabber8100Ds");
// On first use, a fresh native instance comes from the shared static factory and is handed to
// attachCom. The method then returns whatever __com holds.
if (__com == null) attachCom((global::ICogFrameGrabber8100ds_Disp*) __factory.CreateInstance());
return __com; 
}
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogFrameGrabber8100Ds() {}
  [CogDocNone]
  unsafe IntPtr IDaltaVanInternal.GetImpl()
{
// Calling _com here means that asking for the pointer also creates the native instance if none
// exists yet.
IntPtr impl = new IntPtr(_com());
return impl;
}
  [CogDocNone] static ICogComanagedCreator Creator;
  /// <summary>
  /// Lets native code get a managed wrapper for a native pointer it already holds, without going
  /// through the factory.
  /// </summary>
  [CogDocNone] private class CreatorClass : ICogComanagedCreator
{
public virtual IntPtr CreateInstance(IntPtr impl) {
 CogFrameGrabber8100Ds obj = new CogFrameGrabber8100Ds();
 IDaltaVanInternal iccni = (IDaltaVanInternal) obj;
 iccni.SetImpl(impl);
 // GCHandle.Alloc roots the new wrapper, so it is not collected until the receiver frees the
 // handle.
 return (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(obj);
}
}
  /// <summary>
  /// Finalization is suppressed before Dispose(true) runs.
  /// </summary>
  void IDisposable.Dispose() {
GC.SuppressFinalize(this);
Dispose(true);
}

  [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
  public override bool IsSynchronized {
[return: MarshalAs(UnmanagedType.U1)]
get {
    // Access is never synchronized, so callers that share the collection across threads must lock
    // on SyncRoot.
    return false;
    }
  }
  [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
  public override object SyncRoot {
get {
    // The instance itself serves as the lock object.
    return this;
    }
  }
  /// <summary>
  /// Copies the contents of this collection to an array.
  /// </summary>
  /// <param name="array">The array into which to copy.</param>
  /// <param name="index">The index from which to start copying.</param>
  [CogDocParam("index", "The index from which to start copying.")]
  [CogDocParam("array", "The array into which to copy.")]
  [CogDocSummary("Copies the contents of this collection to an array.")]
  public override void 
CopyTo(System.Array array, int index) {
if( array == null )
{
throw new ArgumentNullException();
}
if( index < 0 )
{
throw new ArgumentOutOfRangeException();
}

      int top = this.Count;

      // For example, with Count 3 and index 2, a length-5 array passes (3 + 2 <= 5) and receives
      // items in slots 2 to 4. A length-4 array, or any multidimensional array, throws
      // ArgumentException.
      if( (array.Rank <= 1) && (top + index <= array.GetLength(0)) )
      {
        for (int i=0; i < top; i++)
        {
          array.SetValue(_getObjectItem(i), i+index);
         }
       } 
else {
       throw new System.ArgumentException();
       }
}
  /// <summary>
  /// Routes each element through the indexer, so value results are boxed to object for
  /// Array.SetValue.
  /// </summary>
  private object _getObjectItem(int index) 
{
return this[index] ;
}

  /// <summary>
  /// Events from the native side are accepted and ignored.
  /// </summary>
  [CogDocNone]
  void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}
}
}
#pragma warning restore 1591
