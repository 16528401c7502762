/*
 * Wraps a native elliptical-arc segment iterator pointer in a serializable, disposable managed
 * object. The pointer is handed out only through _com, and both _com and GetObjectData throw
 * ObjectDisposedException once __disposed is set. Dispose() takes the disposing path, which clears
 * the owner and then calls ReleaseInterface, and then suppresses finalization.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.Implementation.Internal
{
[Serializable()]
public partial class CogGeneralContourEllipticalArcSegmentIterator : CogSerializableObjectBase, ICogGeneralContourEllipticalArcSegmentIterator, IDeserializationCallback, IDisposable
{
    [NonSerialized]
    [CogDocNoneAttribute()]
    unsafe private global::ICogGeneralContourEllipticalArcSegmentIterator* __ifc;
    [CogDocNoneAttribute()]
    bool __disposed;
    [CogDocNoneAttribute()]
    object __owner;

/// <summary>
/// Deserialization constructor: the whole SerializationInfo goes to the base class, and no field of
/// this class is restored here.
/// </summary>
protected CogGeneralContourEllipticalArcSegmentIterator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
{
}
private void ReleaseOwner ()
{
    __owner = null;
    ReleaseInterface();
}
protected override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
{
    if (__disposed) throw new System.ObjectDisposedException("GeneralContourEllipticalArcSegmentIterator");
    base.GetObjectData(info, ctxt);
}
[CogDocNoneAttribute()]
unsafe private global::ICogGeneralContourEllipticalArcSegmentIterator* _com ()
{
    if (__disposed) throw new System.ObjectDisposedException("GeneralContourEllipticalArcSegmentIterator");
    return __ifc;
}
[HandleProcessCorruptedStateExceptions()]
protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
{
    // Only the disposing path clears __owner; with disposing false, other managed objects are left
    // alone and only the interface is released.
    if (disposing) ReleaseOwner();
    else ReleaseInterface();
}
public sealed override void Dispose ()
{
    Dispose(true);
    // Cleanup has already run, so the finalizer is suppressed.
    GC.SuppressFinalize(this);
}
}
}
