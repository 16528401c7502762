/*
 * Wraps a native two-dimensional rigid transform, built from a rotation and an X and Y
 * translation, which lives in a native library and is reached only through P/Invoke entry points.
 * A constructor either creates the native object and stores the resulting InteropHandle, or adopts
 * an existing handle; that one field is the only state the managed object keeps. Properties,
 * methods and operators follow one path: check the handle, call the matching native function, pass
 * the returned InstanceData status to ThrowIfError, then return the out value or turn the out
 * InstanceData into a managed object with GetObject. Change notification runs the other way, from
 * a native callback through InteropSupport.ChangedEvent to managed handlers registered with
 * EventManager. Equality and hashing depend on the native address, not on the transform's values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using Debug=System.Diagnostics.Debug;

namespace MivaNix
{
    /// <summary>
    /// Sealed wrapper that also implements ITransform2D, so it can be passed wherever that
    /// interface is expected, for example as the right side of ComposeBase. It overrides the
    /// ChangedEventShareableBase members Handle, Changed, ChangedEventSuspended,
    /// SuspendChangedEvent, ResumeAndRaiseChangedEvent and GetTypeMeta.
    /// </summary>
    public sealed class Transform2DRigid : ChangedEventShareableBase, ITransform2D
    {
        /// <summary>
        /// Instance members test this field for null and throw ObjectDisposedException before any
        /// native call, so a null value leaves the wrapper unusable. The static operators do not
        /// make this check.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Returns the same field through the base-class property. GetHashCode and Equals read the
        /// handle through this property, while most other members pass this.ToHandle() to native
        /// code.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }

        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Construct_(out InstanceData _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Construct_0_double_1_double_2_double(double rotation, double translationX, double translationY, out InstanceData _OutResult_);
        // Explicit constructors
        public Transform2DRigid()
        {
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = MivaNix_Transform2DRigid_Construct_(out _OutResult_);
            // The status is checked before the InteropHandle is built, so no handle is ever
            // wrapped around the output of a call whose status ThrowIfError rejects.
            _instanceData_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        public Transform2DRigid(double rotation, double translationX, double translationY)
        {
            InstanceData _instanceData_, _OutResult_;
            // The values are forwarded exactly as given. The managed side does no range check and
            // no angle normalization.
            _instanceData_ = MivaNix_Transform2DRigid_Construct_0_double_1_double_2_double(rotation, translationX, translationY, out _OutResult_);
            _instanceData_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        // Internal constructor
        internal Transform2DRigid(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// MarshalAs(UnmanagedType.I1) marshals the bool as a single byte rather than the default
        /// four-byte Win32 BOOL. The native side must write exactly one byte for the value to be
        /// read correctly.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Get_Linear(IntPtr instance,  [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Get_Rotation(IntPtr instance, out double _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Get_TranslationX(IntPtr instance, out double _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Get_TranslationY(IntPtr instance, out double _OutResult_);
        /// <summary>
        /// The suspension state is returned as an int, and the wrapper returns that number
        /// unchanged.
        /// </summary>
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Set_Rotation(IntPtr instance, double newVal);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Set_TranslationX(IntPtr instance, double newVal);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_Set_TranslationY(IntPtr instance, double newVal);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, InteropSupport.Transform2DRigidChangedEventCallback callback, IntPtr releaseGCHandle);
        [DllImport("MivaNix.Core.ffi.dll")]
        private static extern InstanceData MivaNix_Transform2DRigid_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

        /// <summary>
        /// The class is private, so its public imports and event adapter can be reached only from
        /// inside Transform2DRigid.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Signature the native side uses to call back into managed code. Both the sender and
            /// the event argument arrive as InstanceData and must be converted before managed
            /// handlers see them.
            /// </summary>
            public delegate void Transform2DRigidChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

            /// <summary>
            /// Adapter that InteropEventHandler uses to connect managed subscribers of Changed to
            /// the native event. It raises the managed event whenever the native callback fires.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                public ChangedEvent()
                {
                    // Converts the native sender to an object and the argument to ChangedEventArgs
                    // with Conversion.GetObject, then passes both to Raise, which reaches the
                    // managed handlers.
                    callback = (InstanceData sender, InstanceData arg0) => { Raise(Conversion.GetObject<object>(sender), 
                                Conversion.GetObject<ChangedEventArgs>(arg0)); };
                }
                /// <summary>
                /// The delegate is held in a field so it stays referenced for as long as this
                /// adapter lives. A delegate marshaled to native code as a function pointer can be
                /// garbage-collected once nothing managed references it, and a later callback would
                /// then call freed code.
                /// </summary>
                private Transform2DRigidChangedEventCallback callback;
                /// <summary>
                /// Registers the stored callback for eventSource under subscriberId and passes
                /// along the release function pointer it was given. A failed native status is sent
                /// to ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Transform2DRigid_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Unregistration names only the owner and the subscriberId, so the id must match
                /// the one used in Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Transform2DRigid_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(
                IntPtr instance, 
                IntPtr fromPoints, 
                out double rmsError, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Compose_0_const_MivaNix_Transform2DRigid_ref_const_(
                IntPtr instance, 
                IntPtr rightSide, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(
                IntPtr instance, 
                IntPtr rightSide, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Copy_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_CopyBase_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_GetLinearTransform_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            /// <summary>
            /// A single native call fills all three outputs, so they are read from the native
            /// object at the same point.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_GetRotationTranslation_0_double_ref__1_double_ref__2_double_ref_const_(
                IntPtr instance, 
                out double rotation, 
                out double translationX, 
                out double translationY);

            /// <summary>
            /// Tolerance goes in by value, and the result is again a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Identity_0_doubleconst_(
                IntPtr instance, 
                double tolerance, 
                [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Invert_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_InvertBase_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_LinearTransform_0_double_1_doubleconst_(
                IntPtr instance, 
                double x, 
                double y, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_MapAngle_0_doubleconst_(
                IntPtr instance, 
                double angle, 
                out double _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(
                IntPtr instance, 
                double x, 
                double y, 
                out double mappedX, 
                out double mappedY);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(
                IntPtr instance, 
                IntPtr coordinatesXY, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_MapVector_0_double_1_double_2_double_ref__3_double_ref_const_(
                IntPtr instance, 
                double x, 
                double y, 
                out double mappedX, 
                out double mappedY);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_SetRotationTranslation_0_double_1_double_2_double(
                IntPtr instance, 
                double rotation, 
                double translationX, 
                double translationY);

            /// <summary>
            /// There is one native multiply entry per pair of operand types. Each operator below
            /// calls its own entry, with leftSide always passed first.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DLinear__1_std_shared_ptr_MivaNix_Transform2DRigid_(
                IntPtr leftSide, 
                IntPtr rightSide, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DRigid__1_std_shared_ptr_MivaNix_Transform2DLinear_(
                IntPtr leftSide, 
                IntPtr rightSide, 
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DRigid__1_std_shared_ptr_MivaNix_Transform2DRigid_(
                IntPtr leftSide, 
                IntPtr rightSide, 
                out InstanceData _OutResult_);

            /// <summary>
            /// Suspend and resume take only the instance and return nothing but the status.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_ResumeAndRaiseChangedEvent_(
                IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_SuspendChangedEvent_(
                IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_GetTypeMeta_const_(
                IntPtr instance, 
                out InstanceData _OutResult_);

            /// <summary>
            /// The native string comes back as a raw pointer. ToString turns it into a managed
            /// string with GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_ToString_(
                IntPtr instance, 
                out IntPtr _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Member_Get_SfLinear(
                out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Member_Get_SfRotation(
                out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Member_Get_SfTranslationX(
                out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DRigid_Member_Get_SfTranslationY(
                out long _OutResult_);
        }

        // Constants
        public const long SfLinear = 1L;
        /// <summary>
        /// Together with SfLinear, each value is a distinct power of two, so they can be combined
        /// with | and tested with &amp;. For example, SfRotation | SfTranslationY is 2 | 8 = 10,
        /// and 10 &amp; SfTranslationX is 0.
        /// </summary>
        public const long SfRotation = 2L;
        public const long SfTranslationX = 4L;
        public const long SfTranslationY = 8L;

        /// <summary>
        /// Handlers are not stored in this object. The add and remove accessors pass them to
        /// EventManager, keyed by this wrapper's handle.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed 
        { 
            add 
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // InteropSupport.ChangedEvent is the adapter type, whose Subscribe override makes
                // the native registration. The handle is checked first, so a wrapper with a null
                // handle cannot register a handler.
                EventManager.Subscribe<ChangedEventArgs, Transform2DRigid.InteropSupport.ChangedEvent>(this.Handle, 0, value); 
            }
            remove 
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Removal goes through the same EventManager with the same handle and the same 0
                // argument as the add accessor, so it matches the registration made there.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value); 
            }
        }

        // Properties
        public bool Linear
        {
            // The value is read from the native object on every access, and the wrapper caches
            // nothing.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                bool _OutResult_;
                _instanceData_ = MivaNix_Transform2DRigid_Get_Linear(this.ToHandle(), out _OutResult_);
                _instanceData_.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Both the getter and the setter reach the native object on every call. A value just
        /// written is read back from native code, not from a managed copy.
        /// </summary>
        public double Rotation
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                double _OutResult_;
                _instanceData_ = MivaNix_Transform2DRigid_Get_Rotation(this.ToHandle(), out _OutResult_);
                _instanceData_.ThrowIfError();
                return _OutResult_;
            }
            // Only the rotation is sent. The translation values are not touched by this call.
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                _instanceData_ = MivaNix_Transform2DRigid_Set_Rotation(this.ToHandle(), value);
                _instanceData_.ThrowIfError();
            }
        }
        /// <summary>
        /// Works like Rotation, but for the X translation, through its own get and set entry
        /// points.
        /// </summary>
        public double TranslationX
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                double _OutResult_;
                _instanceData_ = MivaNix_Transform2DRigid_Get_TranslationX(this.ToHandle(), out _OutResult_);
                _instanceData_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                _instanceData_ = MivaNix_Transform2DRigid_Set_TranslationX(this.ToHandle(), value);
                _instanceData_.ThrowIfError();
            }
        }
        /// <summary>
        /// Works like TranslationX, but for the Y translation.
        /// </summary>
        public double TranslationY
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                double _OutResult_;
                _instanceData_ = MivaNix_Transform2DRigid_Get_TranslationY(this.ToHandle(), out _OutResult_);
                _instanceData_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                _instanceData_ = MivaNix_Transform2DRigid_Set_TranslationY(this.ToHandle(), value);
                _instanceData_.ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only from the wrapper. The value comes from the native object, because the wrapper
        /// keeps no suspension counter of its own.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _instanceData_;
                int _OutResult_;
                _instanceData_ = MivaNix_Transform2DRigid_Get_ChangedEventSuspended(this.ToHandle(), out _OutResult_);
                _instanceData_.ThrowIfError();
                return _OutResult_;
            }
        }
        // Methods
        public Transform2DLinear BestFitLinearTransform(
            Vect2Collection fromPoints, 
            out System.Double rmsError)
        {
            // Sends this transform and the fromPoints collection to a native fit. The fit returns
            // a new Transform2DLinear and writes the RMS error into rmsError.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            // rmsError is passed straight through as a native out parameter, so its value comes
            // entirely from the native fit. The wrapper does no arithmetic on it.
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(
                this.ToHandle(), 
                fromPoints.ToHandle(), 
                out rmsError, 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            // The fitted transform is a separate object obtained from _OutResult_, not this
            // instance.
            return _OutResult_.GetObject<Transform2DLinear>();
        }

        /// <summary>
        /// Composes this transform with rightSide and returns the result as a separate
        /// Transform2DRigid from _OutResult_. The wrapper writes nothing back into this instance.
        /// </summary>
        public Transform2DRigid Compose(
            Transform2DRigid rightSide)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_Compose_0_const_MivaNix_Transform2DRigid_ref_const_(
                this.ToHandle(), 
                rightSide.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DRigid>();
        }

        /// <summary>
        /// Works like Compose, but takes any ITransform2D on the right side and returns the result
        /// typed as the interface, so callers must cast to reach a concrete type.
        /// </summary>
        public ITransform2D ComposeBase(
            ITransform2D rightSide)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(
                this.ToHandle(), 
                rightSide.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<ITransform2D>();
        }

        /// <summary>
        /// Returns a new wrapper, created from the native copy result, typed as Transform2DRigid.
        /// </summary>
        public Transform2DRigid Copy()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_Copy_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DRigid>();
        }

        /// <summary>
        /// Uses a separate native entry from Copy and returns the copy typed as ITransform2D, the
        /// form needed for code that works only with the interface.
        /// </summary>
        public ITransform2D CopyBase()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_CopyBase_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<ITransform2D>();
        }

        /// <summary>
        /// The linear form is produced natively and returned as a new Transform2DLinear.
        /// </summary>
        public Transform2DLinear GetLinearTransform()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_GetLinearTransform_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DLinear>();
        }

        /// <summary>
        /// Use this instead of reading the three properties one by one when all values are needed.
        /// That takes one native call instead of three.
        /// </summary>
        public void GetRotationTranslation(
            out System.Double rotation, 
            out System.Double translationX, 
            out System.Double translationY)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_GetRotationTranslation_0_double_ref__1_double_ref__2_double_ref_const_(
                this.ToHandle(), 
                out rotation, 
                out translationX, 
                out translationY);
            _instanceData_.ThrowIfError();
        }

        /// <summary>
        /// The tolerance is not checked here, and the comparison against it is made entirely in
        /// native code.
        /// </summary>
        public bool Identity(
            System.Double tolerance)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            bool _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_Identity_0_doubleconst_(
                this.ToHandle(), 
                tolerance, 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Returns the inverse as a new Transform2DRigid. At the wrapper level this instance is not
        /// modified.
        /// </summary>
        public Transform2DRigid Invert()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_Invert_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DRigid>();
        }

        /// <summary>
        /// Works like Invert, but through its own native entry, with the result typed as
        /// ITransform2D.
        /// </summary>
        public ITransform2D InvertBase()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_InvertBase_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<ITransform2D>();
        }

        /// <summary>
        /// The point x, y is passed to native code, and the result comes back as a new
        /// Transform2DLinear.
        /// </summary>
        public Transform2DLinear LinearTransform(
            System.Double x, 
            System.Double y)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_LinearTransform_0_double_1_doubleconst_(
                this.ToHandle(), 
                x, 
                y, 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DLinear>();
        }

        /// <summary>
        /// A single value in and a single value out, returned directly without creating any wrapper
        /// object.
        /// </summary>
        public double MapAngle(
            double angle)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            double _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_MapAngle_0_doubleconst_(
                this.ToHandle(), 
                angle, 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// The mapped coordinates come back through out parameters, so one point can be mapped
        /// without creating any object.
        /// </summary>
        public void MapPoint(
            System.Double x, 
            System.Double y, 
            out System.Double mappedX, 
            out System.Double mappedY)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(
                this.ToHandle(), 
                x, 
                y, 
                out mappedX, 
                out mappedY);
            _instanceData_.ThrowIfError();
        }

        /// <summary>
        /// Maps a whole collection in one native call and returns the mapped coordinates as a new
        /// Vect2Collection.
        /// </summary>
        public Vect2Collection MapPoints(
            Vect2Collection coordinatesXY)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(
                this.ToHandle(), 
                coordinatesXY.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Vect2Collection>();
        }

        /// <summary>
        /// Has the same signature as MapPoint but calls a different native entry, so the two are
        /// not interchangeable even though the parameters match.
        /// </summary>
        public void MapVector(
            System.Double x, 
            System.Double y, 
            out System.Double mappedX, 
            out System.Double mappedY)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_MapVector_0_double_1_double_2_double_ref__3_double_ref_const_(
                this.ToHandle(), 
                x, 
                y, 
                out mappedX, 
                out mappedY);
            _instanceData_.ThrowIfError();
        }

        /// <summary>
        /// Writes all three values in one native call, instead of the three separate calls made by
        /// assigning the Rotation, TranslationX and TranslationY properties.
        /// </summary>
        public void SetRotationTranslation(
            System.Double rotation, 
            System.Double translationX, 
            System.Double translationY)
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_SetRotationTranslation_0_double_1_double_2_double(
                this.ToHandle(), 
                rotation, 
                translationX, 
                translationY);
            _instanceData_.ThrowIfError();
        }

        // Operators
        public static Transform2DLinear operator* (
            Transform2DLinear leftSide, 
            Transform2DRigid rightSide)
        {
            // Linear on the left and rigid on the right gives a Transform2DLinear. Because
            // operators are static, no disposed-handle check happens here.
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DLinear__1_std_shared_ptr_MivaNix_Transform2DRigid_(
                leftSide.ToHandle(), 
                rightSide.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DLinear>();
        }
        /// <summary>
        /// The mirror case, with rigid on the left and linear on the right, also gives a
        /// Transform2DLinear. Operand order is kept because leftSide is always the first native
        /// argument.
        /// </summary>
        public static Transform2DLinear operator* (
            Transform2DRigid leftSide, 
            Transform2DLinear rightSide)
        {
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DRigid__1_std_shared_ptr_MivaNix_Transform2DLinear_(
                leftSide.ToHandle(), 
                rightSide.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DLinear>();
        }
        /// <summary>
        /// Only when both operands are rigid is the product a Transform2DRigid. C# picks this
        /// overload at compile time from the static types of the operands.
        /// </summary>
        public static Transform2DRigid operator* (
            Transform2DRigid leftSide, 
            Transform2DRigid rightSide)
        {
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DRigid__1_std_shared_ptr_MivaNix_Transform2DRigid_(
                leftSide.ToHandle(), 
                rightSide.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<Transform2DRigid>();
        }

        /// <summary>
        /// Forwards to native code, which handles resuming and raising Changed. Handlers registered
        /// through the Changed accessors are reached by the native callback.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_ResumeAndRaiseChangedEvent_(
                this.ToHandle());
            _instanceData_.ThrowIfError();
        }

        /// <summary>
        /// Forwards to native code. The effect shows in ChangedEventSuspended, which is read back
        /// from the native object.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_SuspendChangedEvent_(
                this.ToHandle());
            _instanceData_.ThrowIfError();
        }

        /// <summary>
        /// The type metadata is fetched from the native object and returned as a
        /// MivaNix.Meta.TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_, _OutResult_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_GetTypeMeta_const_(
                this.ToHandle(), 
                out _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetObject<MivaNix.Meta.TypeMeta>();
        }

        /// <summary>
        /// Unlike Object.ToString, this throws ObjectDisposedException when the handle is null, so
        /// string formatting or logging a wrapper with a null handle raises an exception.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _instanceData_;
            _instanceData_ = InteropSupport.MivaNix_Transform2DRigid_ToString_(
                this.ToHandle(), 
                out IntPtr _OutResult_);
            _instanceData_.ThrowIfError();
            return _OutResult_.GetString();
        }
        public override int GetHashCode()
        {
           if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, so two wrappers around the same native
            // object hash alike whatever their rotation and translation. A null Handle throws
            // rather than returning a value.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns false for null and for any object that is not a Transform2DRigid. Otherwise it
        /// calls GetHashCode on both objects, so either one having a null Handle throws
        /// ObjectDisposedException.
        /// </summary>
        public override bool Equals(object obj)
        {
            Transform2DRigid other = obj as Transform2DRigid;
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Equality is decided by native object identity, not by comparing rotation and
            // translation values.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Two null references compare equal, and exactly one null reference compares unequal.
        /// Otherwise the result is a.Equals(b), which compares native addresses.
        /// </summary>
        public static bool operator == (Transform2DRigid a, Transform2DRigid b)
        {
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so it handles null in the same way.
        /// </summary>
        public static bool operator != (Transform2DRigid a, Transform2DRigid b)
        {
            return !(a == b);
        }

    }

}
