/*
 * Wraps a COM object that holds the results of edge blob analysis, reached through an unmanaged
 * pointer that _com() creates on first use and refuses to hand out after disposal. Unlike the
 * settings class, it keeps no managed copies and has no Changed event. Serialization only calls
 * Module1.gi and Module1.gh with the COM pointer.
 */
using System.Runtime.Serialization;
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.EdgeBlob {
[Serializable]
[CogDocSummaryAttribute("Class which provides access to all of the results of a blob analysis.  Includes access to filtered and unfiltered collections of CogEdgeBlobResult objects.  Also provides access to intermediate and result images of the blob analysis.")]
public partial class CogEdgeBlobResults : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
{
    [CogDocNone]
    protected static ccComFactory __factory;
    [NonSerialized]
    [CogDocNone]
    protected unsafe ICogEdgeBlobResults_Disp* __com;
    [CogDocNone]
    protected bool __disposed;
    [CogDocNone]
    protected static ICogComanagedCreator Creator;


    /// <summary>
    /// Same lazy pattern as CogEdgeBlob: create and attach on the first call, throw once disposed.
    /// </summary>
    [CogDocNone]
    internal virtual unsafe ICogEdgeBlobResults_Disp* _com()
    {
        if (__disposed)
        {
            throw new ObjectDisposedException("CogEdgeBlobResults");
        }
        if (__com == null)
        {
            attachCom((ICogEdgeBlobResults_Disp*)__factory.CreateInstance());
        }
        return __com;
    }
    /// <summary>
    /// _com() creates the instance before Module1.gi receives it; GC.KeepAlive keeps this object
    /// reachable until that call returns.
    /// </summary>
    private unsafe CogEdgeBlobResults(SerializationInfo info, StreamingContext context)
    {
        Module1.gi((IUnknown*)_com(), info, context);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Does nothing; the COM instance is created on the first call through _com().
    /// </summary>
    [CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public CogEdgeBlobResults()
    {
    }
    [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogEdgeBlobResults(IntPtr impl)
    {
        SetImpl(impl);
    }

    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
        IntPtr val = new IntPtr((void*)_com());
        return val;
    }

    [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void ReleaseManaged()
    {
        nd();
    }
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        this.GetObjectData(info, context);
    }
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Module1.gh((IUnknown*)_com(), info, context);
        GC.KeepAlive(this);
    }
    object ICloneable.Clone()
    {
        return this.Clone();
    }
    [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
        return new CogEdgeBlobResults(this);
    }

    /// <summary>
    /// Empty, so no event arriving through this interface has any effect on this class.
    /// </summary>
    [CogDocNone]
    void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
    {
    }

    /// <summary>
    /// Both branches end in nd(); the true branch reaches it through ReleaseManaged.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseManaged();
        }
        else
        {
            nd();
        }
    }
    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Returns a normal GCHandle, as an IntPtr, to a new wrapper around the given pointer; the
    /// handle keeps the wrapper alive until its holder frees it.
    /// </summary>
    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
        public virtual IntPtr CreateInstance(IntPtr impl)
        {
            return (IntPtr)GCHandle.Alloc(new CogEdgeBlobResults(impl));
        }
    }
}
}
