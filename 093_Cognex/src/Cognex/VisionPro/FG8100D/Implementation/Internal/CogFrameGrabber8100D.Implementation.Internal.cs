/*
 * Wraps a single native device object in a managed class. _com creates the native instance from
 * the static factory on first use and refuses all access once the object is disposed. GetImpl
 * exposes that pointer as an IntPtr. CreatorClass instead wraps a pointer it is given and returns
 * a GCHandle to the new wrapper. The GigE, 1394 DCAM and imaging device access properties each
 * always return null, so callers must take the null path for all three.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Implementation.Internal;
using Microsoft.VisualC;
#pragma warning disable 1591

namespace Cognex.VisionPro.FG8100D.Implementation.Internal {


[CogDocSummary("This object may only be created from the CogFrameGrabber8100ds class.")]
[CogDocRemarks(@"<include file='Cognex8100d.merged.xml' path='//interface[@name=""ICogFrameGrabber""]/CONTENT' />")]
public partial class CogFrameGrabber8100D : Cognex.VisionPro.Implementation.CogObjectBase, IDaltaVanInternal, IDisposable, global::Cognex.VisionPro.ICogFrameGrabber, global::Cognex.VisionPro.ICogLinkDevice

{
#pragma warning disable 414
  [CogDocNone]
  private static ccComFactory __factory;
#pragma warning restore 414
  /// <summary>
  /// Holds the native interface pointer. It is null until the first _com call and is kept out of
  /// serialization.
  /// </summary>
  [CogDocNone] [NonSerialized] private unsafe global::ICogFrameGrabber8100d_Disp* __com;
  [CogDocNone] private bool __disposed;
  [CogDocNone] internal unsafe global::ICogFrameGrabber8100d_Disp* _com() {
// Once the object is disposed, this throws rather than quietly creating a replacement native
// instance.
if (__disposed) throw new ObjectDisposedException("CogFrameGrabber8100D");
// Lazy creation: the first call gets a new instance from the shared factory and passes it to
// attachCom. The method then returns whatever __com holds.
if (__com == null) attachCom((global::ICogFrameGrabber8100d_Disp*) __factory.CreateInstance());
return __com; 
}
  [CogDocSummary("Constructs a new instance of this class.")]
  public CogFrameGrabber8100D() {}
  [CogDocNone]
  unsafe IntPtr IDaltaVanInternal.GetImpl()
{
// Asking for the pointer goes through _com, so it creates the native instance if needed and throws
// after disposal.
IntPtr impl = new IntPtr(_com());
return impl;
}
  [CogDocNone] static ICogComanagedCreator Creator;
  /// <summary>
  /// Builds a managed wrapper around an existing native pointer instead of creating one through the
  /// factory.
  /// </summary>
  [CogDocNone] private class CreatorClass : ICogComanagedCreator
{
public virtual IntPtr CreateInstance(IntPtr impl) {
 CogFrameGrabber8100D obj = new CogFrameGrabber8100D();
 IDaltaVanInternal iccni = (IDaltaVanInternal) obj;
 iccni.SetImpl(impl);
 // The returned GCHandle keeps the wrapper alive until the receiver frees the handle.
 return (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(obj);
}
}
  /// <summary>
  /// Suppresses finalization first, then runs the disposing path.
  /// </summary>
  void IDisposable.Dispose() {
GC.SuppressFinalize(this);
Dispose(true);
}

  [CogDocSummary("Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.")]
  [CogDocValue("An interface that provides low-level access to the GigE Vision camera, or null if such cameras are not supported by your hardware.")]
  public override ICogGigEAccess OwnedGigEAccess {
get {
// Always null, so callers checking for GigE support will always see it as absent.
ICogGigEAccess owned = null;
return owned;
}
}
  [CogDocSummary("Gets an interface that provides low-level access to the 1394 DCAM camera.  A null interface will be returned if your hardware does not support 1394 DCAM.  Your code should check for null before attempting access.")]
  [CogDocValue("An interface that provides low-level access to the 1394 DCAM camera, or null if such cameras are not supported by your hardware.")]
  public override ICog1394DCAMAccess Owned1394DCAMAccess {
get {
// Always null, so 1394 DCAM access is never available through this object.
ICog1394DCAMAccess owned = null;
return owned;
}
}
  [CogDocSummary("Gets an interface that provides low-level access to the Imaging Device.  A null interface will be returned if your hardware does not support the Imaging Device.  Your code should check for null before attempting access.")]
  [CogDocValue("An interface that provides low-level access to the Imaging Device, or null if such cameras are not supported by your hardware.")]
  public override ICogImagingDeviceAccess OwnedImagingDeviceAccess {
get {
// Always null, so imaging device access is never offered through this object.
ICogImagingDeviceAccess owned = null;
return owned;
}
}

  /// <summary>
  /// Native events are received and ignored.
  /// </summary>
  [CogDocNone]
  void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}
}
}
#pragma warning restore 1591
