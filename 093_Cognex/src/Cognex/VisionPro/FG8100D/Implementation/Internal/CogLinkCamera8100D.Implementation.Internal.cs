/*
 * Wraps a native camera object in a managed class that implements the link camera and link device
 * interfaces. _com creates the native instance lazily from the static factory and throws after
 * disposal. GetImpl returns that pointer as an IntPtr. CreatorClass wraps a pointer it is given
 * and returns a GCHandle to the new wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Implementation.Internal;
using Microsoft.VisualC;
#pragma warning disable 1591

namespace Cognex.VisionPro.FG8100D.Implementation.Internal {


[CogDocSummary("This object may only be accessed from an ICogLinkCameras collection.")]
[CogDocRemarks(@"<include file='Cognex8100d.merged.xml' path='//interface[@name=""ICogLinkCamera""]/CONTENT' />")]
public partial class CogLinkCamera8100D : Cognex.VisionPro.Implementation.CogObjectBase, IDaltaVanInternal, IDisposable, global::Cognex.VisionPro.ICogLinkCamera, global::Cognex.VisionPro.ICogLinkDevice

{
#pragma warning disable 414
  [CogDocNone]
  private static ccComFactory __factory;
#pragma warning restore 414
  /// <summary>
  /// Null until the first _com call and excluded from serialization.
  /// </summary>
  [CogDocNone] [NonSerialized] private unsafe global::ICogLinkCamera8100d_Disp* __com;
  [CogDocNone] private bool __disposed;
  [CogDocNone] internal unsafe global::ICogLinkCamera8100d_Disp* _com() {
if (__disposed) throw new ObjectDisposedException("CogLinkCamera8100D");
// The first call gets a new native instance from the shared factory and passes it to attachCom.
// The method then returns whatever __com holds.
if (__com == null) attachCom((global::ICogLinkCamera8100d_Disp*) __factory.CreateInstance());
return __com; 
}
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogLinkCamera8100D() {}
  [CogDocNone]
  unsafe IntPtr IDaltaVanInternal.GetImpl()
{
// Goes through _com, so the native instance is created here if it does not yet exist.
IntPtr impl = new IntPtr(_com());
return impl;
}
  [CogDocNone] static ICogComanagedCreator Creator;
  [CogDocNone] private class CreatorClass : ICogComanagedCreator
{
public virtual IntPtr CreateInstance(IntPtr impl) {
 CogLinkCamera8100D obj = new CogLinkCamera8100D();
 IDaltaVanInternal iccni = (IDaltaVanInternal) obj;
 iccni.SetImpl(impl);
 // The GCHandle roots the wrapper until the receiver frees the handle.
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

  [CogDocNone]
  void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}
}
}
#pragma warning restore 1591
