/*
 * Holds a native line-segment iterator pointer behind a serializable, disposable managed wrapper.
 * Callers reach the pointer through _com, which, like GetObjectData, throws once __disposed is
 * set. Disposing clears __owner before ReleaseInterface, while the finalizer path only releases
 * the interface.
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
public partial class CogGeneralContourLineSegmentIterator : CogSerializableObjectBase, ICogGeneralContourLineSegmentIterator, IDeserializationCallback, IDisposable
{
    [NonSerialized]
    [CogDocNoneAttribute()]
    unsafe private global::ICogGeneralContourLineSegmentIterator* __ifc;
    [CogDocNoneAttribute()]
    bool __disposed;
    [CogDocNoneAttribute()]
    object __owner;

/// <summary>
/// Restores only what the base class reads from the SerializationInfo; this class adds nothing.
/// </summary>
protected CogGeneralContourLineSegmentIterator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
{
}
private void ReleaseOwner ()
{
    __owner = null;
    ReleaseInterface();
}
protected override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
{
    if (__disposed) throw new System.ObjectDisposedException("GeneralContourLineSegmentIterator");
    base.GetObjectData(info, ctxt);
}
[CogDocNoneAttribute()]
unsafe private global::ICogGeneralContourLineSegmentIterator* _com ()
{
    if (__disposed) throw new System.ObjectDisposedException("GeneralContourLineSegmentIterator");
    return __ifc;
}
[HandleProcessCorruptedStateExceptions()]
protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
{
    // The owner reference is dropped only on explicit disposal, because other managed objects are
    // not touched from the finalizer path.
    if (disposing) ReleaseOwner();
    else ReleaseInterface();
}
public sealed override void Dispose ()
{
    Dispose(true);
    GC.SuppressFinalize(this);
}
}
}
