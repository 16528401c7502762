/*
 * Wraps a native acquisition-FIFO tool object in a managed tool class. Most operations get the
 * native interface pointer from EnsureComPointer, which creates the object on first use, and pass
 * it to native helpers for serialization, record creation and interop access. The managed side
 * keeps two settings of its own: whether to force garbage collection, and after how many runs.
 * PrivateRanHandler uses them to count runs and call GC.Collect. Every constructor disposes the
 * base before rethrowing a failure, and Dispose releases native resources on both the explicit and
 * the finalizer path.
 */
namespace Cognex.VisionPro;

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

[Serializable]
[CogDocSummary("Tool which acquires images using an acquisition fifo on a frame grabber.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqFifoTool\"]/CONTENT' />")]
[Editor("Cognex.VisionPro.CogAcqFifoEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
[CogDefaultToolOutputTerminal(1, "OutputVisionData", "OutputVisionData")]
public partial class CogAcqFifoTool : CogToolBase, IDaltaVanInternal, IDisposable
{
    [CogDocNone]
    protected static ccComFactory __factory;

    [NonSerialized]
    [CogDocNone]
    protected unsafe global::ICogAcqFifoTool_Disp* __com;

    [CogDocNone]
    protected bool __disposed;

    [CogDocNone]
    protected static ICogComanagedCreator Creator;

    /// <summary>
    /// Sf0 equals the lowest flag this class defines, 32. The flags below double from there, so
    /// they can be combined with OR; for example, OutputImage and OutputVisionData together give
    /// 256 | 2048 = 2304.
    /// </summary>
    private const Int64 Sf0 = 32;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
    public const Int64 SfLastRunRecordEnable = 32;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
    public const Int64 SfLastRunRecordDiagEnable = 64;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
    public const Int64 SfCurrentRecordEnable = 128;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
    public const Int64 SfOutputImage = 256;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Operator may have changed.")]
    public const Int64 SfOperator = 512;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InvokeStartInSemiMode may have changed.")]
    public const Int64 SfInvokeStartInSemiMode = 1024;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputVisionData may have changed.")]
    public const Int64 SfOutputVisionData = 2048;

    private static Int64 forceInit;

    /// <summary>
    /// Left at false by every constructor shown, so explicit collection stays off until it is
    /// enabled.
    /// </summary>
    [CogDocNone]
    private Boolean _gcEnabled;

    /// <summary>
    /// Set to 1 by ExtraDotNetCtor, so once collection is enabled it happens after every run unless
    /// this is raised.
    /// </summary>
    [CogDocNone]
    private Int32 _gcFrequency;

    [CogDocNone]
    internal virtual unsafe global::ICogAcqFifoTool_Disp* EnsureComPointer()
    {
        // Checked before the lazy creation below, so a disposed tool never creates a new native
        // object.
        if (__disposed)
        {
            throw new ObjectDisposedException("CogAcqFifoTool");
        }

        // Creates the native object on first use. The pointer returned is whatever __com holds
        // after attachCom.
        if (__com == null)
        {
            attachCom((global::ICogAcqFifoTool_Disp*)__factory.CreateInstance());
        }

        return __com;
    }

    /// <summary>
    /// Deserialization reads state in the same order GetObjectData writes it: first the base state,
    /// then the native state through the helper.
    /// </summary>
    private unsafe CogAcqFifoTool(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        try
        {
            global::Module1.bdq((global::IUnknown*)EnsureComPointer(), info, context);
            // Keeps this wrapper reachable until the native call returns, so finalization cannot
            // release the native object in the middle of the call.
            GC.KeepAlive(this);
        }
        catch
        {
            // Releases what the base already holds before the failure reaches the caller, since no
            // usable object is returned.
            base.Dispose(true);
            throw;
        }
    }

    [CogDocSummary("Constructs a new instance of this class.")]
    public CogAcqFifoTool()
    {
        try
        {
            ExtraDotNetCtor();
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }

    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogAcqFifoTool(IntPtr impl)
    {
        try
        {
            // The supplied pointer is attached before the managed defaults are set.
            SetImpl(impl);
            ExtraDotNetCtor();
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }

    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
        // Creates the native object if it does not exist yet, so callers always get a pointer once
        // they ask.
        IntPtr result = (IntPtr)EnsureComPointer();
        return result;
    }

    protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        // Native state is written after the base state, matching the read order in the
        // deserialization constructor.
        global::Module1.bdp((global::IUnknown*)EnsureComPointer(), info, context);
        GC.KeepAlive(this);
    }

    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
    protected override object Clone()
    {
        // Builds the copy through the copy constructor; ExtraDotNetCopyCtor carries the two
        // garbage-collection settings across.
        return new CogAcqFifoTool(this);
    }

    protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
    {
        IntPtr thisObjC = (IntPtr)EnsureComPointer();
        // The record is filled by the native helper from this tool's native object.
        CogComanagedToolUtility.CreateCurrentRecord(thisObjC, newRecord);
        GC.KeepAlive(this);
    }

    protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
        IntPtr thisObjC = (IntPtr)EnsureComPointer();
        CogComanagedToolUtility.CreateLastRunRecord(thisObjC, newRecord);
        GC.KeepAlive(this);
    }

    [CogDocNone]
    protected override CogToolResultConstants InternalRun(ref string message)
    {
        // Always reports Accept; this method does no acquisition work of its own.
        return CogToolResultConstants.Accept;
    }

    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void ReleaseResources()
    {
        // Shared by Dispose(true); the finalizer path calls ckr directly.
        ckr();
    }

    [CogDocSummary("If true, this tool will call garbage collection (i.e. System.GC.Collect()) after it has been run a specified number of times.  If false, garbage collection will never be called explicitly by this tool.  The GarbageCollectionFrequency property specifies the number of times that the tool can be run before garbage collection will occur.")]
    [CogDocValue("A boolean specifying whether this tool will periodically make an explicit call to the garbage collector.")]
    public Boolean GarbageCollectionEnabled
    {
        // Marshaled as a single byte for interop.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _gcEnabled;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // Only a real change marks the tool as changed, so assigning the current value raises
            // nothing.
            if (_gcEnabled != value)
            {
                _gcEnabled = value;
                ((ICogHasChanged)this).HasChanged = true;
            }
        }
    }

    [CogDocException("T:System.ArugmentOutOfRangeException", "If you attempt to set this value less than one.")]
    [CogDocValue("An integer greater than zero, specifying the number of times the tool can run before explicit garbage collection.")]
    [CogDocSummary("If GarbageCollectionEnabled is true, this property specifies the number of times that the tool can be run before the tool will make an explicit call to the garbage collector.  This property is ignored if GarbageCollectionEnabled is false.")]
    public Int32 GarbageCollectionFrequency
    {
        get
        {
            return _gcFrequency;
        }
        set
        {
            // Zero and negative values are rejected before any comparison, so the stored frequency
            // stays at least 1.
            if (value < 1)
            {
                throw new ArgumentOutOfRangeException("GarbageCollectionFrequency", "The garbage collection frequency must be greater than zero.");
            }

            if (_gcFrequency != value)
            {
                _gcFrequency = value;
                ((ICogHasChanged)this).HasChanged = true;
            }
        }
    }

    [CogDocNone]
    private void PrivateRanHandler()
    {
        if (_gcEnabled)
        {
            // The run count lives on Module1 rather than on this instance.
            global::Module1.atd = global::Module1.atd + 1;
            // With a frequency of 3, the count goes 1, 2, 3; at 3 GC.Collect runs and the count
            // returns to 0.
            if (global::Module1.atd >= _gcFrequency)
            {
                GC.Collect();
                global::Module1.atd = 0;
            }
        }
    }

    [CogDocNone]
    private void ExtraDotNetCtor()
    {
        _gcFrequency = 1;
    }

    [CogDocNone]
    private void ExtraDotNetCopyCtor(CogAcqFifoTool other)
    {
        // Copies only the managed settings; native state is not handled here.
        _gcEnabled = other._gcEnabled;
        _gcFrequency = other._gcFrequency;
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // True comes from an explicit Dispose call, false from the finalizer.
        if (disposing)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                // Sits in finally, so the base is disposed even if releasing native resources
                // throws.
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                // The finalizer path still releases native resources, and the base runs its own
                // false path afterwards.
                ckr();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }

    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
        public virtual IntPtr CreateInstance(IntPtr impl)
        {
            // Wraps an existing native pointer in a new tool and returns a GCHandle to it. The
            // tool stays reachable until that handle is freed.
            return (IntPtr)GCHandle.Alloc(new CogAcqFifoTool(impl));
        }
    }
}
