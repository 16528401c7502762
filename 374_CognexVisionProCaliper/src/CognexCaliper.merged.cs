#pragma warning disable CS1591
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Permissions;
namespace Cognex.VisionPro.Caliper{

// @BeginIgnoreBridge
/// <summary>
/// Class which contains the line finder results.  Primary interface
/// provides access to the best fit line, an interpolated line segment, and a
/// collection of results specific to each edge point found by the calipers.
/// </summary>
/// <remarks>
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogFindLineResults"]/CONTENT' />
/// </remarks>
[Serializable]
public partial class CogFindLineResults : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICollection
{
    /// <summary>
    /// The raw native pointer means nothing in another process; state crosses serialization only
    /// through the lb and lc calls.
    /// </summary>
    [NonSerialized]
    [CogDocNone()]
    protected unsafe new ICogFindLineResults_Disp* __com;
    [CogDocNone()]
    protected bool __disposed;
    [CogDocNone()]
    protected static new ccComFactory __factory;
    [CogDocNone()]
    protected static new ICogComanagedCreator Creator;
    [CogDocNone()]
    internal virtual unsafe  ICogFindLineResults_Disp* GetCom()
    {
        // A disposed wrapper never recreates its native object, so any use after Dispose throws
        // instead of silently getting a fresh, empty instance.
        if (__disposed)
        {
            throw new System.ObjectDisposedException("CogFindLineResults");
        }
        // The native object is created on first use when neither SetImpl nor an earlier call
        // attached one, so a default-constructed wrapper allocates nothing until it is touched.
        if (__com==null)
        {
            attachCom((ICogFindLineResults_Disp*)__factory.CreateInstance());
        }
        return __com;
    }
    private unsafe CogFindLineResults(SerializationInfo info, StreamingContext context)
    {
        // GetCom creates a fresh native object here, and the saved state is then loaded into it.
        Module1.lc((IUnknown*)GetCom(), info, context);
        // Keeps this wrapper reachable until the native call returns, so finalization cannot
        // release the pointer mid-call.
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Constructs a new instance of this class.
    /// </summary>
    public CogFindLineResults():base()
    {
    }

    /// <summary>
    /// Constructs a new instance of this class using com pointer.
    /// </summary>
    public CogFindLineResults(System.IntPtr impl)
    {
        // Attaches an existing native object, so GetCom will not create a second one.
        SetImpl(impl);
    }
    unsafe System.IntPtr IDaltaVanInternal.GetImpl()
    {
        System.IntPtr result =new System.IntPtr(GetCom());
        return result;
    }
    /// <summary>
    /// Releases all resources used by this object.  Do not attempt
    /// to access an object after it has been disposed.
    /// </summary>
    private void ReleaseManagedResources()
    {
        wi();
    }

    /// <summary>
    /// The explicit interface member forwards to the virtual method so derived classes can override
    /// what gets written.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        GetObjectData(info, context);
    }
    /// <summary>
    /// Described by ISerializable.
    /// </summary>
    protected unsafe virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Module1.lb((IUnknown*)GetCom(), info, context);
        System.GC.KeepAlive(this);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
    /// <summary>
    /// <INTERNAL />
    /// Returns a deep copy of this class instance.  Derived
    /// classes that implement Clone should override this method; other 
    /// clients who wish to clone this instance should call ICloneable.Clone.
    /// See also CogSerializer.DeepCopyObject
    /// </summary>
    protected virtual new object Clone()
    {
        return new CogFindLineResults(this);
    }
    /// <summary>
    /// Gets a value indicating whether access to this collection is 
    /// synchronized (thread-safe).
    /// </summary>
    public virtual  bool IsSynchronized
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            // Callers that need thread safety must lock SyncRoot themselves.
            return false;
        }
    }

    /// <summary>
    /// Gets an object that can be used to synchronize access to this collection.
    /// </summary>
    public virtual  object SyncRoot
    {
        get
        {
            // Locking SyncRoot locks the results object itself.
            return this;
        }
    }

    /// <summary>
    /// Copies the contents of this collection to an array.
    /// </summary>
    /// <param name="array">The array into which to copy.</param>
    /// <param name="index">The index from which to start copying.</param>
    public virtual void CopyTo(Array array, int index)
    {
        if (array == null)
        {
            throw new ArgumentNullException();
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException();
        }
        int i;
        int count = Count;
        // The target must be one-dimensional and have room for every item from index on. With
        // Count 5 and index 3, a length of 8 fits, while a length of 7 throws ArgumentException
        // before anything is copied.
        if ((array.Rank <= 1) && (count + index <= array.GetLength(0)))
        {
            i = 0;
            // An empty collection copies nothing, but the array and index checks above still
            // apply.
            if (i < count)
            {
                do
                {
                    array.SetValue(_getObjectItem(i), i + index);
                    i = i + 1;
                }
                while (i < count);
            }
        }
        else
        {
            throw new ArgumentException();
        }
    }
    private object _getObjectItem(int index)
    {
        return (object)this[index];
    }
    [CogDocNone()]
    void IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
    {
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        // Both branches end in wi(); a true argument only routes the call through
        // ReleaseManagedResources.
        if (A_0)
        {
            ReleaseManagedResources();
            return;
        }
        wi();
    }

    public  sealed override void Dispose()
    {
        Dispose(true);
        // Suppressing finalization after a full dispose keeps the finalizer from running the
        // release a second time.
        System.GC.SuppressFinalize(this);
    }
#pragma warning disable CS1591
    [CogDocNone()]
    protected new class CreatorClass:ICogComanagedCreator
    {
        public new virtual System.IntPtr CreateInstance(System.IntPtr impl)
        {
            // GCHandle.Alloc makes a strong handle, so the new wrapper stays alive until whoever
            // receives this IntPtr frees the handle.
            return (System.IntPtr)GCHandle.Alloc(new CogFindLineResults(impl));
        }

    }
#pragma warning restore CS1591
}
// @EndIgnoreBridge

// @BeginIgnoreBridge
/// <summary>
/// Class which contains the run parameters of a line finder.
/// </summary>
/// <remarks>
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogFindLine"]/CONTENT' />
/// </remarks>
[Serializable]
public partial class CogFindLine : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
    [NonSerialized]
    [CogDocNone()]
    protected unsafe new ICogFindLine_Disp* __com;
    [CogDocNone()]
    protected bool __disposed;
    [CogDocNone()]
    protected static new ccComFactory __factory;
    [CogDocNone()]
    protected static new ICogComanagedCreator Creator;
    static StateFlagsCollection _stateFlags=null;
    /// <summary>
    /// Each flag is a distinct bit, so several changes can be reported in one event. For example,
    /// NumCalipers together with NumToIgnore gives 0x21.
    /// </summary>
    const long Sf0 = (long)0x1;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by NumCalipers may have changed.
    /// </summary>
    public const long SfNumCalipers = (long)0x1;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by CaliperSearchLength may have changed.
    /// </summary>
    public const long SfCaliperSearchLength = (long)0x2;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by CaliperProjectionLength may have changed.
    /// </summary>
    public const long SfCaliperProjectionLength = (long)0x4;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by CaliperRunParams may have changed.
    /// </summary>
    public const long SfCaliperRunParams = (long)0x8;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by ExpectedLineSegment may have changed.
    /// </summary>
    public const long SfExpectedLineSegment = (long)0x10;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by NumToIgnore may have changed.
    /// </summary>
    public const long SfNumToIgnore = (long)0x20;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by DecrementNumToIgnore may have changed.
    /// </summary>
    public const long SfDecrementNumToIgnore = (long)0x40;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by CaliperSearchDirection may have changed.
    /// </summary>
    public const long SfCaliperSearchDirection = (long)0x80;
    static long forceInit = 0;
    [CogDocNone()]
    internal virtual unsafe  ICogFindLine_Disp* GetCom()
    {
        if (__disposed)
        {
            throw new System.ObjectDisposedException("CogFindLine");
        }
        if (__com==null)
        {
            attachCom((ICogFindLine_Disp*)__factory.CreateInstance());
        }
        return __com;
    }
    private unsafe CogFindLine(SerializationInfo info, StreamingContext context)
    {
        Module1.lc((IUnknown*)GetCom(), info, context);
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Constructs a new instance of this class.
    /// </summary>
    public CogFindLine():base()
    {
    }

    /// <summary>
    /// Constructs a new instance of this class using com pointer.
    /// </summary>
    public CogFindLine(System.IntPtr impl)
    {
        SetImpl(impl);
    }
    unsafe System.IntPtr IDaltaVanInternal.GetImpl()
    {
        System.IntPtr result =new System.IntPtr(GetCom());
        return result;
    }
    /// <summary>
    /// Releases all resources used by this object.  Do not attempt
    /// to access an object after it has been disposed.
    /// </summary>
    private void ReleaseManagedResources()
    {
        wl();
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        GetObjectData(info, context);
    }
    /// <summary>
    /// Described by ISerializable.
    /// </summary>
    protected unsafe virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Module1.lb((IUnknown*)GetCom(), info, context);
        // Only a save to persistent storage marks the object unchanged; cloning or other
        // serialization contexts leave HasChanged as it was.
        if ((long)(context.State & StreamingContextStates.Persistence)!=0L)
        {
            ((ICogHasChanged)this).HasChanged=false;
        }
        System.GC.KeepAlive(this);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
    /// <summary>
    /// <INTERNAL />
    /// Returns a deep copy of this class instance.  Derived
    /// classes that implement Clone should override this method; other 
    /// clients who wish to clone this instance should call ICloneable.Clone.
    /// See also CogSerializer.DeepCopyObject
    /// </summary>
    protected virtual new object Clone()
    {
        return new CogFindLine(this);
    }
    static new StateFlagsCollection getStateFlags()
    {
        // Locks on the type so that concurrent first calls build only one collection; it is never
        // reset, so reading it after the lock is released is consistent.
        lock (typeof(CogFindLine))
        {
            if (_stateFlags==null)
            {
                _stateFlags=new StateFlagsCollection(typeof(CogFindLine));
            }
        }
        return _stateFlags;
    }
    StateFlagsCollection ICogChangedEvent.StateFlags
    {
        get
        {
            return getStateFlags();
        }
    }

    CogChangedEventHandler _changedHandler;

    /// <summary>
    /// Occurs when one or more parts of the object's state may have changed.
    /// </summary>
    public virtual event CogChangedEventHandler Changed
    {
        add
        {
            // Delegate.Combine and Delegate.Remove return new delegates, so a raise in progress
            // keeps the handler list it already read.
            lock (this)
            {
                _changedHandler=(CogChangedEventHandler)System.Delegate.Combine((System.Delegate)(object)_changedHandler, value);
            }
        }
        remove
        {
            lock (this)
            {
                _changedHandler=(CogChangedEventHandler)System.Delegate.Remove((System.Delegate)(object)_changedHandler, value);
            }
        }
    }

    /// <summary>
    /// Microsoft - Used to raise a specific event (client code shoud use += or Addhandler to
    /// attach to an event, not call this method.)
    /// </summary>
    [SpecialName()]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
    {
        // The handler field is copied once, so a handler removed after the null check cannot leave
        // a null to invoke. Handlers run on the raising thread, outside the lock.
        CogChangedEventHandler value = _changedHandler;
        if (value!=null)
        {
            value(value0, value1);
        }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            ReleaseManagedResources();
            return;
        }
        wl();
    }

    public  sealed override void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
#pragma warning disable CS1591
    [CogDocNone()]
    protected new class CreatorClass:ICogComanagedCreator
    {
        public new virtual System.IntPtr CreateInstance(System.IntPtr impl)
        {
            return (System.IntPtr)GCHandle.Alloc(new CogFindLine(impl));
        }

    }
#pragma warning restore CS1591
}
// @EndIgnoreBridge

// @BeginIgnoreBridge
/// <summary>
/// Tool which finds a line in a provided image by fitting the highest scoring 
/// edge points found by a suite of calipers.  This tool encompasses all of the 
/// interfaces required to run a line finder inspection.
/// </summary>
/// <remarks>
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogFindLineTool"]/CONTENT' />
/// </remarks>
[Serializable]
[CogDefaultToolOutputTerminal(0, "Results.GetLine()", "Results.GetLine()")]
[CogDefaultToolOutputTerminal(1, "Results.GetLineSegment()", "Results.GetLineSegment()")]
[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
[Editor("Cognex.VisionPro.Caliper.CogFindLineEditV2, Cognex.VisionPro.Caliper.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogFindLineTool : CogToolBase, IDaltaVanInternal, IDisposable
{
    [NonSerialized]
    [CogDocNone()]
    protected unsafe new ICogFindLineTool_Disp* __com;
    [CogDocNone()]
    protected bool __disposed;
    [CogDocNone()]
    protected static new ccComFactory __factory;
    [CogDocNone()]
    protected static new ICogComanagedCreator Creator;
    /// <summary>
    /// The tool's own flags start at 0x20, and this class declares no bits below that.
    /// </summary>
    const long Sf0 = (long)0x20;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by LastRunRecordEnable may have changed.
    /// </summary>
    public new const long SfLastRunRecordEnable = (long)0x20;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by LastRunRecordDiagEnable may have changed.
    /// </summary>
    public new const long SfLastRunRecordDiagEnable = (long)0x40;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by CurrentRecordEnable may have changed.
    /// </summary>
    public new const long SfCurrentRecordEnable = (long)0x80;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by InputImage may have changed.
    /// </summary>
    public new const long SfInputImage = (long)0x100;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by RunParams may have changed.
    /// </summary>
    public new const long SfRunParams = (long)0x200;
    /// <summary>
    /// This bit will be set in the EventArgs of a Changed event every time 
    /// the value returned by Results may have changed.
    /// </summary>
    public new const long SfResults = (long)0x400;
    static long forceInit = 0;
    [CogDocNone()]
    internal  new virtual unsafe  ICogFindLineTool_Disp* GetCom()
    {
        if (__disposed)
        {
            throw new System.ObjectDisposedException("CogFindLineTool");
        }
        if (__com==null)
        {
            attachCom((ICogFindLineTool_Disp*)__factory.CreateInstance());
        }
        return __com;
    }
    /// <summary>
    /// The base constructor restores its part first, matching the order in which GetObjectData
    /// writes it.
    /// </summary>
    private unsafe CogFindLineTool(SerializationInfo info, StreamingContext context) :
        base(info, context)
    {
        bool flag=false;
        try
        {
            Module1.lc((IUnknown*)GetCom(), info, context);
            System.GC.KeepAlive(this);
            flag=true;
        }
        finally
        {
            // If loading the native state throws, the base part is disposed before the exception
            // leaves the constructor, so a half-built tool does not keep base resources alive.
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }
    /// <summary>
    /// Constructs a new instance of this class.
    /// </summary>
    public CogFindLineTool():base()
    {
    }

    /// <summary>
    /// Constructs a new instance of this class using com pointer.
    /// </summary>
    public CogFindLineTool(System.IntPtr impl)
    {
        bool flag=false;
        try
        {
            SetImpl(impl);
            flag=true;
        }
        finally
        {
            // Same cleanup as in deserialization, for a failure while attaching the supplied
            // native object.
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }
    unsafe System.IntPtr IDaltaVanInternal.GetImpl()
    {
        System.IntPtr result =new System.IntPtr(GetCom());
        return result;
    }

    protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The base data is written before the native state; the deserialization constructor reads
        // them back in the same order.
        base.GetObjectData(info, context);
        Module1.lb((IUnknown*)GetCom(), info, context);
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// <INTERNAL />
    /// Returns a deep copy of this class instance.  Derived
    /// classes that implement Clone should override this method; other 
    /// clients who wish to clone this instance should call ICloneable.Clone.
    /// See also CogSerializer.DeepCopyObject.
    /// </summary>
    protected override  object Clone()
    {
        return new CogFindLineTool(this);
    }

    protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
    {
        // The enable flags are not passed to the native side here; only the native pointer and the
        // record are.
        System.IntPtr t5 =new System.IntPtr(GetCom());
        CogComanagedToolUtility.CreateCurrentRecord(t5, newRecord);
        System.GC.KeepAlive(this);
    }

    protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
        System.IntPtr t5 =new System.IntPtr(GetCom());
        CogComanagedToolUtility.CreateLastRunRecord(t5, newRecord);
        System.GC.KeepAlive(this);
    }

    [CogDocNone()]
    protected override CogToolResultConstants InternalRun(ref string message)
    {
        return unchecked((CogToolResultConstants)(-1));
    }
    /// <summary>
    /// Releases all resources used by this object.  Do not attempt
    /// to access an object after it has been disposed.
    /// </summary>
    private void ReleaseManagedResources()
    {
        wn();
    }

    [HandleProcessCorruptedStateExceptions()]
    protected  override void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            // The finally runs base.Dispose(true) even though the try returns, and even if the
            // release throws.
            try
            {
                ReleaseManagedResources();
                return;
            }
            finally
            {
                base.Dispose(true);
            }
        }
        // On the finalizer path the base class is always told disposing is false, so it does not
        // touch other managed objects.
        try
        {
            wn();
        }
        finally
        {
            base.Dispose(false);
        }
    }
#pragma warning disable CS1591
    [CogDocNone()]
    protected new class CreatorClass:ICogComanagedCreator
    {
        public new virtual System.IntPtr CreateInstance(System.IntPtr impl)
        {
            return (System.IntPtr)GCHandle.Alloc(new CogFindLineTool(impl));
        }

    }
#pragma warning restore CS1591
}
// @EndIgnoreBridge
}
#pragma warning restore CS1591
