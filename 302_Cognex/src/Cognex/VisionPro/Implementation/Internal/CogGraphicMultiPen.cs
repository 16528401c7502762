/*
 * Wraps a native multi-pen graphic and lists its pens as extra component-model properties.
 * GetProperties takes the base descriptors and adds one GetPenKey method descriptor for each pen
 * index. Three flag constants name the Changed-event bits for the pen count, keys and types.
 * Serialization and pointer access through _com are blocked once __disposed is set, and Dispose
 * clears the owner and releases the interface.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.Implementation.Internal
{
[Serializable()]
public partial class CogGraphicMultiPen : CogSerializableObjectBase, ICogGraphicMultiPen, IDeserializationCallback, IDisposable
{
    /// <summary>
    /// The three flags are the single bits 1&lt;&lt;20, 1&lt;&lt;21 and 1&lt;&lt;22, so they can be
    /// combined and tested on their own.
    /// </summary>
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PenCount may have changed.")]
    public const long SfPenCount = 1048576L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPenKey may have changed.")]
    public const long SfGetPenKey = 2097152L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPenType may have changed.")]
    public const long SfGetPenType = 4194304L;
    [NonSerialized]
    [CogDocNoneAttribute()]
    unsafe private global::ICogGraphicMultiPen* __ifc;
    [CogDocNoneAttribute()]
    bool __disposed;
    [CogDocNoneAttribute()]
    object __owner;

protected CogGraphicMultiPen(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
{
}
private void ReleaseOwner ()
{
    __owner = null;
    ReleaseInterface();
}
protected override PropertyDescriptorCollection GetProperties(Attribute [] attributes)
{
    ArrayList properties;
    int penIndex;
    object[] arguments;
    Type ownType;
    // Copies the base descriptors into a growable list so pen entries can be appended after them.
    properties = new ArrayList(base.GetProperties(attributes));
    ownType = typeof(CogGraphicMultiPen);
    penIndex = 0;
    // This guard is needed because a do-while runs its body at least once; with PenCount zero or
    // negative, no pen entries are added.
    if (0 < PenCount)
    { 
        do
        {
            arguments = new object [1];
            arguments[0] = penIndex;
            // Every entry is named "PenKey" and binds GetPenKey to a one-element argument array
            // holding the index. For example, PenCount 3 adds three entries with arguments 0, 1
            // and 2.
            properties.Add(new CogMethodDescriptor("PenKey", ownType.GetMethod("GetPenKey"), arguments, (MethodInfo)null, (object[])null, ownType));
            penIndex = penIndex + 1;
        }while (penIndex < PenCount);
    }
    // ToArray with the element type gives a PropertyDescriptor array, which the collection
    // constructor needs.
    return new PropertyDescriptorCollection(properties.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor []);
}
protected override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
{
    if (__disposed) throw new System.ObjectDisposedException("GraphicMultiPen");
    base.GetObjectData(info, ctxt);
}
[CogDocNoneAttribute()]
unsafe private global::ICogGraphicMultiPen* _com ()
{
    if (__disposed) throw new System.ObjectDisposedException("GraphicMultiPen");
    return __ifc;
}
[HandleProcessCorruptedStateExceptions()]
protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
{
    // Explicit disposal also clears __owner; from the finalizer only the interface is released.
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
