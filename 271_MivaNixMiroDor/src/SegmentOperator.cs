using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix.ELCore;
namespace MivaNix.MiroDor
{
//
// BEGIN SegmentOperator
//
    #region
    #if (NET20 || NET35 || NET40)
    [CLSCompliant(false)]
    #endif
    #endregion
public sealed class SegmentOperator : ChangedEventShareableBase, ISegment, IChangedEvent, IObject
{
    private InteropHandle _interopHandle;

    private class InteropSupport
    {
    #region Delegates

        #region ChangedEvent - CALLBACK
        public delegate void SegmentOperatorChangedEventCallback(
                                                InstanceData     sender,
                                                [Out] InstanceData arg0
                                                );
        #endregion
    #endregion

//
// BEGIN - Constructor Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Construct_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Construct_(
            out InstanceData _OutResult_
            );

//
// END - Constructor Interops
//

//
// BEGIN Properties Interops
//
//
// BEGIN - Database Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Get_Database")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Get_Database(
            IntPtr instance,
            out InstanceData _OutResult_
            );
//
// END - Database Interops
//
//
// BEGIN - Classes Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Get_Classes")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Get_Classes(
            IntPtr instance,
            out InstanceData _OutResult_
            );
//
// END - Classes Interops
//
//
// BEGIN - Trained Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Get_Trained")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Get_Trained(
            IntPtr instance,
            [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
            );
//
// END - Trained Interops
//
//
// BEGIN - ModelHealth Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Get_ModelHealth")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Get_ModelHealth(
            IntPtr instance,
            out double _OutResult_
            );
//
// END - ModelHealth Interops
//
//
// BEGIN - ChangedEventSuspended Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Get_ChangedEventSuspended")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Get_ChangedEventSuspended(
            IntPtr instance,
            out int _OutResult_
            );
//
// END - ChangedEventSuspended Interops
//

//
// END Properties Interops
//

//
// BEGIN Methods Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Train_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Train_(
            IntPtr instance
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(
            IntPtr instance,
            IntPtr image,
            IntPtr region,
            out InstanceData _OutResult_
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_ResumeAndRaiseChangedEvent_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_ResumeAndRaiseChangedEvent_(
            IntPtr instance
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_SuspendChangedEvent_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_SuspendChangedEvent_(
            IntPtr instance
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_GetTypeMeta_const_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_GetTypeMeta_const_(
            IntPtr instance,
            out InstanceData _OutResult_
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_ToString_")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_ToString_(
            IntPtr instance,
            out IntPtr _OutResult_
            );

//
// END Methods Interops
//
//
// BEGIN Members Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Member_Get_SfTrained")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Member_Get_SfTrained(
            out long _OutResult_
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_Member_Get_SfModelHealth")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_Member_Get_SfModelHealth(
            out long _OutResult_
            );

//
// END Members Interops
//

//
// BEGIN Events Interops
//
    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_ChangedEvent_Subscribe")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_ChangedEvent_Subscribe(
            IntPtr instance,
            long subscriberId,
            SegmentOperatorChangedEventCallback callback,
            IntPtr releaseGCHandle
            );

    [DllImport("MivaNix.GalsaVo.ffi.dll", EntryPoint = "MivaNix_MiroDor_SegmentOperator_ChangedEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_MiroDor_SegmentOperator_ChangedEvent_Unsubscribe(
            IntPtr instance,
            long subscriberId
            );

//
// END Events Interops
//
        public class ChangedEvent
            : InteropEventHandler<ChangedEventArgs>
        {
            private SegmentOperatorChangedEventCallback callback;

            public ChangedEvent()
                    :base()
            {
                this.callback =
                        (InstanceData  sender, InstanceData  arg0) =>
                            {
                                base.Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                            }
                        ;
            }

            protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            {
                InteropSupport.MivaNix_MiroDor_SegmentOperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            {
                InteropSupport.MivaNix_MiroDor_SegmentOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
    }
    public const long SfTrained  =  1;

    public const long SfModelHealth  =  2;
    public override IInteropHandle Handle
    {
        get { return this._interopHandle; }
    }

    public SegmentOperator()
    {
        InstanceData _OutResult_  = default;
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Construct_(out _OutResult_);

        _ErrorResult_.ThrowIfError();
        _interopHandle = new InteropHandle(_OutResult_);
    }

    internal SegmentOperator(InteropHandle handle)
    {
        _interopHandle = handle;
    }

    #region Events
    public override event EventHandler<ChangedEventArgs> Changed
    {
        add
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
        }
        remove
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
        }
    }
    #endregion
    #region Properties

    public TrainDataDatabase Database
    {
        get
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            InstanceData _OutHandle_ = default;
            InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Get_Database(Conversion.ToHandle(this), out _OutHandle_);

            _ErrorResult_.ThrowIfError();

            return Conversion.GetObject<TrainDataDatabase>(_OutHandle_);
        }
    }

    public ClassItemCollection Classes
    {
        get
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            InstanceData _OutHandle_ = default;
            InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Get_Classes(Conversion.ToHandle(this), out _OutHandle_);

            _ErrorResult_.ThrowIfError();

            return Conversion.GetObject<ClassItemCollection>(_OutHandle_);
        }
    }

    public bool Trained
    {
        get
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            bool    _OutResult_ = false;
            InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Get_Trained(Conversion.ToHandle(this), out _OutResult_);

            _ErrorResult_.ThrowIfError();
            return _OutResult_ ;
        }
    }

    public double ModelHealth
    {
        get
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            double  _OutResult_ = 0.0;
            InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Get_ModelHealth(Conversion.ToHandle(this), out _OutResult_);

            _ErrorResult_.ThrowIfError();
            return _OutResult_ ;
        }
    }

    public override int ChangedEventSuspended
    {
        get
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException ("Handle");
            }
            int  _OutResult_ = 0;
            InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);

            _ErrorResult_.ThrowIfError();
            return _OutResult_ ;
        }
    }
    #endregion
    #region Methods

    public void Train()
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Train_(Conversion.ToHandle(this));

        _ErrorResult_.ThrowIfError();
    }

    public SegmentResults Execute(IImage image, IRegion region)
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        InstanceData _OutResult_ = default;
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(image), Conversion.ToHandle(region), out _OutResult_);

        _ErrorResult_.ThrowIfError();

        return Conversion.GetObject<SegmentResults>(_OutResult_);
    }

    public override void ResumeAndRaiseChangedEvent()
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));

        _ErrorResult_.ThrowIfError();
    }

    public override void SuspendChangedEvent()
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_SuspendChangedEvent_(Conversion.ToHandle(this));

        _ErrorResult_.ThrowIfError();
    }

    public override TypeMeta GetTypeMeta()
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        InstanceData _OutResult_ = default;
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);

        _ErrorResult_.ThrowIfError();

        return Conversion.GetObject<TypeMeta>(_OutResult_);
    }

    public override string ToString()
    {
        if (this._interopHandle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        IntPtr _OutResult_ = IntPtr.Zero;
        InstanceData _ErrorResult_ = InteropSupport.MivaNix_MiroDor_SegmentOperator_ToString_(Conversion.ToHandle(this), out _OutResult_);

        _ErrorResult_.ThrowIfError();

        return Conversion.GetString(_OutResult_);
    }
    #endregion
    #region member function bool Equals(System.Object obj)

    public override int GetHashCode()
    {
        if (this.Handle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        return this.Handle.Address.GetHashCode ();
    }

    public override bool Equals(object obj)
    {
        SegmentOperator other = obj as SegmentOperator;
        if (System.Object.ReferenceEquals(other, null))
        {
            return false;
        }
        if (this.Handle == null || other.Handle == null)
        {
            throw new ObjectDisposedException ("Handle");
        }
        return this.Handle.Address.Equals (other.Handle.Address);
    }

    public static bool operator ==(SegmentOperator a, SegmentOperator b)
    {
        if (System.Object.ReferenceEquals(a, null))
        {
            return System.Object.ReferenceEquals(b, null);
        }
        return a.Equals(b);
    }

    public static bool operator !=(SegmentOperator a, SegmentOperator b)
    {
        return !(a == b);
    }
    #endregion

}
//
// END SegmentOperator
//
}//namespace
