/*
 * Wraps a native COM caliper scoring object, reached through an ICogCaliperScorerPositionNorm_Disp
 * pointer, in a managed class that can be disposed, cloned, serialized and watched for changes.
 * Deserialization, GetObjectData and GetImpl reach the native object through GetComPointer, which
 * throws once __disposed is set and otherwise creates the object on first use through the static
 * factory. Change notification has two parts: a StateFlagsCollection cached once per type, and a
 * handler chain kept per instance and invoked by raise_Changed.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.Caliper;

[Serializable]
[CogDocSummary("Scoring function which uses the absolute normalized position of a candidate edge or edge pair.")]
[CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//coclass[@name=\"CogCaliperScorerPositionNorm\"]/CONTENT' />")]
public partial class CogCaliperScorerPositionNorm : CogObjectBase, IDaltaVanInternal,
    IDisposable,
    ICogCaliperScorer,
    ICloneable,
    System.Runtime.Serialization.ISerializable,
    ICogHasChanged,
    ICogChangedEvent
{
    [CogDocNone]
    protected static ccComFactory __factory;
    /// <summary>
    /// The pointer is marked NonSerialized because a raw native address means nothing in another
    /// process, so state crosses serialization only through GetObjectData and the deserialization
    /// constructor.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    protected unsafe ICogCaliperScorerPositionNorm_Disp* __com;
    /// <summary>
    /// When true, GetComPointer throws instead of touching or recreating the native object.
    /// </summary>
    [CogDocNone]
    protected bool __disposed = false;
    [CogDocNone]
    protected static ICogComanagedCreator Creator;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
    public const Int64 SfEnabled = 0x0000000000000001;
    private const Int64 Sf0 = 0x0000000000000002;
    static private StateFlagsCollection _stateFlags;

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetXYParameters may have changed.")]
    public const Int64 SfGetXYParameters = 0x0000000000000002;

    static private Int64 forceInit;

    /// <summary>
    /// The disposed check comes first, so a disposed wrapper throws rather than quietly allocating
    /// a new native object. After the default constructor, __com starts null and the first call
    /// here creates the object. The method returns whatever __com holds after attachCom.
    /// </summary>
    [CogDocNone]
    internal virtual unsafe ICogCaliperScorerPositionNorm_Disp* GetComPointer()
    {
        if (__disposed)
        {
            throw new ObjectDisposedException("CogCaliperScorerPositionNorm");
        }
        if (__com == null)
        {
            attachCom((ICogCaliperScorerPositionNorm_Disp*)__factory.CreateInstance());
        }

        return __com;
    }

    /// <summary>
    /// This constructor is called by ISerializable deserialization. GetComPointer first creates a
    /// native object, and that object is passed with info and context to Module1.lc. GC.KeepAlive
    /// keeps this wrapper reachable until the native call has returned.
    /// </summary>
    unsafe private CogCaliperScorerPositionNorm(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
    {
        Module1.lc((IUnknown*)GetComPointer(), info, context);
        GC.KeepAlive(this);
    }

    [CogDocSummary("Constructs a new instance of this class.")]
    public CogCaliperScorerPositionNorm()
    {
    }

    /// <summary>
    /// Hands an existing native pointer to SetImpl instead of waiting for the factory. CreatorClass
    /// builds its wrappers through this constructor.
    /// </summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogCaliperScorerPositionNorm(nint impl)
    {
        SetImpl(impl);
    }

    [CogDocNone]
    unsafe nint IDaltaVanInternal.GetImpl()
    {
        var ret = new IntPtr(GetComPointer());
        return ret;
    }

    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void revDispose()
    {
        revFinalize();
    }

    void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        GetObjectData(info, context);
    }

    /// <summary>
    /// Passes the native pointer, info and context to Module1.lb. HasChanged is cleared only when
    /// the Persistence bit is set in context.State. For example, State = Persistence clears it,
    /// while State = Clone or State = File alone does not, because those are separate bits.
    /// </summary>
    unsafe protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
    {
        Module1.lb((IUnknown*)GetComPointer(), info, context);
        if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
        {
            ((ICogHasChanged)this).HasChanged = false;
        }
        GC.KeepAlive(this);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    /// <summary>
    ///
    ///     <para>
    ///         Returns a deep copy of this class instance.  Derived
    ///         classes that implement Clone should override this method;
    ///         other clients who wish to clone this instance should call
    ///         <see cref="M:Cognex.VisionPro.Caliper.CogCaliperScorerPositionNorm.System#ICloneable#Clone" />. See also
    ///         <see cref="M:Cognex.VisionPro.CogSerializer.DeepCopyObject" />.
    ///     </para>
    /// 
    /// 
    /// </summary>

    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
        return new CogCaliperScorerPositionNorm(this);
    }
    /// <summary>
    /// A synchronized static method locks on the type, so concurrent first calls create only one
    /// collection; later calls return the cached one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    static StateFlagsCollection getStateFlags()
    {
        if (_stateFlags == null)
        {
            _stateFlags = new StateFlagsCollection(typeof(CogCaliperScorerPositionNorm));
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
    private CogChangedEventHandler changedHandler;
    
    [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
    public virtual event CogChangedEventHandler Changed
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);
        }
    }

    /// <summary>
    /// The field is copied to a local first, so a concurrent remove that sets it to null between
    /// the check and the call cannot cause a NullReferenceException.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
    {
        CogChangedEventHandler t = changedHandler;
        if (t != null) t(value0, value1);
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            revDispose();
        }
        else
        {
            revFinalize();
        }
    }

    /// <summary>
    /// Sealed, so derived classes extend cleanup through Dispose(bool). SuppressFinalize tells the
    /// runtime not to finalize an object whose cleanup has already run.
    /// </summary>
    public override sealed void Dispose()
    {
        Dispose(true);
            GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Wraps a native pointer in a new managed instance and returns a GCHandle to it as an nint.
    /// The handle roots the wrapper without pinning it, until the holder frees the handle.
    /// </summary>
    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
        public virtual nint CreateInstance(nint impl)
        {
            return (nint)GCHandle.Alloc(new CogCaliperScorerPositionNorm(impl));
        }
    }

}
