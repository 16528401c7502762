using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;
using MivaNix.ImageProcessing;

namespace MivaNix.ImageProcessing {
#region Non-Member Classes

    public sealed class IPOneImageConvolve3x3 : ChangedEventShareableBase, IIPOneImageOperator {
#region Constructors and Destructor

        /// <summary>Construct a new object of this type.</summary>
        public IPOneImageConvolve3x3() {
            // The native object is created first. If ThrowIfError throws, the constructor exits
            // before _interopHandle is assigned, so no wrapper is left holding a failed handle.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Construct_(out var _OutResult_).ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>A constructor used internally by the Cognex System.</summary>
        internal IPOneImageConvolve3x3(InteropHandle handle) {
            // This constructor adopts a handle that already exists and creates no new native
            // object. The caller must pass a handle to an object of this type.
            _interopHandle = handle;
        }

#endregion
#region Properties

        /// <summary>Is a change occurring to our object?</summary>
        override public int ChangedEventSuspended {
            get {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>The Enabled property determines whether this IPOneImageOperator will execute when called as part of a IPOneImageProcessTool execution. IPOneImageOperators with Enabled property values of false will be skipped when a IPOneImageProcessTool is run. If you wish to execute this operator on its own, use the Execute function.</summary>
        public bool Enabled {
            get {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The native bool is marshaled as a single byte (UnmanagedType.I1). The attribute
                // on the import must stay in step with the native signature.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>Gets/sets the position in the kernel that is aligned to the center of the image when this operator is run.</summary>
        public IPOneImageConvolve3x3PositionConstants KernelOrigin {
            get {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_KernelOrigin(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_KernelOrigin(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>Returns a short descriptive name for this operator.</summary>
        public string OperatorName {
            get {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_OperatorName(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
                // The native result is a string pointer, which Conversion.GetString copies into a
                // managed string.
                return Conversion.GetString(_OutResult_);
            }
            set {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The name is marshaled as UTF-8 (LPUTF8Str), despite CharSet.Unicode on the
                // import.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_OperatorName(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

#endregion
#region Functions

        /// <summary>Executes this IPOneImageOperator on the specified image.  Results can be accessed through the returned IImage and through controls.
        ///
        ///If this IPOneImageOperator should modify the original image, Clone() that image and modify the results.  Clone() is needed so that the whole image is available to the IPOneImageOperator, for convolutions for example.</summary>
        /// <param name="inputImage">Image to be processed by this IPOneImageOperator. Can include a graphic region.</param>
        /// <param name="regionMode">Specifies if inputImage image should be processed within the region or outside the region.</param>
        /// <param name="region">Region to modify the processing of inputImage.</param>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region) {
            // The image, the region and this object are all passed as native handles. The result
            // pointer is wrapped as an IImage, so the caller receives a new managed wrapper rather
            // than the input object.
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out var _OutResult_).ThrowIfError();
            return (IImage)Conversion.GetObject<IImage>(_OutResult_);
        }

        /// <summary>Get the filter kernel.</summary>
        public DoubleCollection GetKernel() {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetKernel_const_(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
            return (DoubleCollection)Conversion.GetObject<DoubleCollection>(_OutResult_);
        }

        /// <summary>Set the filter kernel.</summary>
        /// <param name="newVal">New kernel; must have nine items.</param>
        public void SetKernel(DoubleCollection newVal) {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            // Only the collection's handle crosses the boundary.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_SetKernel_0_const_MivaNix_DoubleCollection_ref_(Conversion.ToHandle(this), Conversion.ToHandle(newVal)).ThrowIfError();
        }

        /// <summary>Gets the value for a single entry in the Convolve3x3's kernel.</summary>
        /// <param name="position">Position of kernel entry whose value to get.</param>
        public double GetKernelValue(IPOneImageConvolve3x3PositionConstants position) {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetKernelValue_0_MivaNix_ImageProcessing_IPOneImageConvolve3x3PositionConstantsconst_(Conversion.ToHandle(this), position, out var _OutResult_).ThrowIfError();
            return _OutResult_;
        }

        /// <summary>Sets the value for a single entry in the Convolve3x3's kernel.</summary>
        /// <param name="position">Position of kernel entry whose value to set.</param>
        /// <param name="value">Value to set in the given kernel position.</param>
        public void SetKernelValue(IPOneImageConvolve3x3PositionConstants position, double value) {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_SetKernelValue_0_MivaNix_ImageProcessing_IPOneImageConvolve3x3PositionConstants_1_double(Conversion.ToHandle(this), position, value).ThrowIfError();
        }

        /// <summary>Resume the ChangedEvent and raise it if there was a change during suspension.</summary>
        override public void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>Suspends the firing of ChangedEvent events.  Make multiple changes to object and then call Resume.  Use this to eliminate extraneous ChangedEvent events during multiple changes.</summary>
        override public void SuspendChangedEvent() {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

#endregion
#region Non-Public Meta Statements

        /// <summary>
        /// The type metadata is supplied by the native object, not by reflection.
        /// </summary>
        override public TypeMeta GetTypeMeta() {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
            return (TypeMeta)Conversion.GetObject<TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// The text comes from the native object. Because of the handle check, ToString throws on a
        /// cleared wrapper instead of falling back to the default.
        /// </summary>
        override public string ToString() {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_ToString_(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Every import here uses Cdecl and the same native library. A native call reports failure
        /// through the returned InstanceData, which callers check with ThrowIfError.
        /// </summary>
        private class InteropSupport {
            #region Marshaling for the members

            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Construct_([Out] out InstanceData _OutResult_);

            /// <summary>The Enabled property determines whether this IPOneImageOperator will execute when called as part of a IPOneImageProcessTool execution. IPOneImageOperators with Enabled property values of false will be skipped when a IPOneImageProcessTool is run. If you wish to execute this operator on its own, use the Execute function.</summary>
            #region INSTANCE Get MivaNix.ImageProcessing.IPOneImageConvolve3x3::Enabled v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out] out bool _OutResult_);
            #endregion

            /// <summary>Gets/sets the position in the kernel that is aligned to the center of the image when this operator is run.</summary>
            #region INSTANCE Get MivaNix.ImageProcessing.IPOneImageConvolve3x3::KernelOrigin v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_KernelOrigin(IntPtr instance, [Out] out IPOneImageConvolve3x3PositionConstants _OutResult_);
            #endregion

            /// <summary>Returns a short descriptive name for this operator.</summary>
            #region INSTANCE Get MivaNix.ImageProcessing.IPOneImageConvolve3x3::OperatorName v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_OperatorName(IntPtr instance, [Out] out IntPtr _OutResult_);
            #endregion

            /// <summary>Is a change occurring to our object?</summary>
            #region INSTANCE Get MivaNix.ImageProcessing.IPOneImageConvolve3x3::ChangedEventSuspended v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
            #endregion

            /// <summary>The Enabled property determines whether this IPOneImageOperator will execute when called as part of a IPOneImageProcessTool execution. IPOneImageOperators with Enabled property values of false will be skipped when a IPOneImageProcessTool is run. If you wish to execute this operator on its own, use the Execute function.</summary>
            #region INSTANCE Set MivaNix.ImageProcessing.IPOneImageConvolve3x3::Enabled v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
            #endregion

            /// <summary>Gets/sets the position in the kernel that is aligned to the center of the image when this operator is run.</summary>
            #region INSTANCE Set MivaNix.ImageProcessing.IPOneImageConvolve3x3::KernelOrigin v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_KernelOrigin(IntPtr instance, IPOneImageConvolve3x3PositionConstants newVal);
            #endregion

            /// <summary>Returns a short descriptive name for this operator.</summary>
            #region INSTANCE Set MivaNix.ImageProcessing.IPOneImageConvolve3x3::OperatorName v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);
            #endregion

            /// <summary>Executes this IPOneImageOperator on the specified image.  Results can be accessed through the returned IImage and through controls.
            ///
            ///If this IPOneImageOperator should modify the original image, Clone() that image and modify the results.  Clone() is needed so that the whole image is available to the IPOneImageOperator, for convolutions for example.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::Execute v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, [Out] out InstanceData _OutResult_);
            #endregion

            /// <summary>Get the filter kernel.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::GetKernel v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetKernel_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            #endregion

            /// <summary>Set the filter kernel.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::SetKernel v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_SetKernel_0_const_MivaNix_DoubleCollection_ref_(IntPtr instance, IntPtr newVal);
            #endregion

            /// <summary>Gets the value for a single entry in the Convolve3x3's kernel.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::GetKernelValue v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetKernelValue_0_MivaNix_ImageProcessing_IPOneImageConvolve3x3PositionConstantsconst_(IntPtr instance, IPOneImageConvolve3x3PositionConstants position, [Out] out double _OutResult_);
            #endregion

            /// <summary>Sets the value for a single entry in the Convolve3x3's kernel.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::SetKernelValue v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_SetKernelValue_0_MivaNix_ImageProcessing_IPOneImageConvolve3x3PositionConstants_1_double(IntPtr instance, IPOneImageConvolve3x3PositionConstants position, double value);
            #endregion

            /// <summary>Resume the ChangedEvent and raise it if there was a change during suspension.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::ResumeAndRaiseChangedEvent v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_ResumeAndRaiseChangedEvent_(IntPtr instance);
            #endregion

            /// <summary>Suspends the firing of ChangedEvent events.  Make multiple changes to object and then call Resume.  Use this to eliminate extraneous ChangedEvent events during multiple changes.</summary>
            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::SuspendChangedEvent v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_SuspendChangedEvent_(IntPtr instance);
            #endregion

            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::GetTypeMeta v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            #endregion

            #region INSTANCE Function MivaNix.ImageProcessing.IPOneImageConvolve3x3::ToString v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
            #endregion

            #endregion

            #region Marshaling for Property and Function Enums, Constants

            /// <summary>
            /// Each of these reads the value of one flag from the native library. The values must
            /// match the Sf constants declared on the class.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Member_Get_SfEnabled([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Member_Get_SfOperatorName([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Member_Get_SfGetKernel([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Member_Get_SfGetKernelValue([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_Member_Get_SfKernelOrigin([Out] out long _OutResult_);
            #endregion

            #region EVENTS, ChangedEvent, INSTANCE for <MivaNix.ImageProcessing.IPOneImageConvolve3x3>.

            /// <summary>
            /// One instance of this handler exists per subscription made through EventManager.
            /// </summary>
            internal class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
                private readonly IPOneImageConvolve3x3ChangedEventCallback callback;

                public ChangedEvent() {
                    // The lambda is kept in a readonly field so the delegate handed to native code
                    // stays reachable for as long as this handler object lives. A delegate created
                    // inline at the subscribe call could be collected by the garbage collector
                    // while native code still holds its function pointer.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// The releaseGCHandleFP pointer is passed through unchanged, so the native side
                /// gets the function it needs to free the managed handle when the subscription
                /// ends.
                /// </summary>
                override protected void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                override protected void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageConvolve3x3_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            #region INSTANCE Subscribe MivaNix.ImageProcessing.IPOneImageConvolve3x3::ChangedEvent v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImageConvolve3x3ChangedEventCallback callback, IntPtr releaseGCHandle);
            #endregion

            #region INSTANCE Unsubscribe MivaNix.ImageProcessing.IPOneImageConvolve3x3::ChangedEvent v9.22.20
            [DllImport("MivaNix.ImageProcessing.ffi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, BestFitMapping = false, ExactSpelling = false)]
            internal static extern InstanceData MivaNix_ImageProcessing_IPOneImageConvolve3x3_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            #endregion

            #region FUNCTION POINTERS

            /// <summary>
            /// The calling convention must match the native export. Both the sender and the
            /// argument arrive as InstanceData and are turned back into managed objects by
            /// Conversion.GetObject before Raise is called.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            internal delegate void IPOneImageConvolve3x3ChangedEventCallback([In] InstanceData sender, [Out] InstanceData arg0);

            #endregion
            #endregion
        }

#endregion
        /// <summary>
        /// These flags are distinct powers of two, so they can be combined with bitwise OR and
        /// tested with AND. For example, SfEnabled | SfKernelOrigin = 1 | 16 = 17, and 17 &amp;
        /// SfOperatorName = 0. A new flag must take the next unused bit, 32, so that it does not
        /// overlap an existing one.
        /// </summary>
        public const long SfEnabled = 1;
        public const long SfOperatorName = 2;
        public const long SfGetKernel = 4;
        public const long SfGetKernelValue = 8;
        public const long SfKernelOrigin = 16;
        /// <summary>
        /// This returns the raw field without a null check, so callers such as GetHashCode and the
        /// event accessors must handle a null result themselves.
        /// </summary>
        override public IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// A null handle marks this wrapper as unusable. Every member checks for null first and
        /// throws ObjectDisposedException before any native call receives the pointer.
        /// </summary>
        private InteropHandle _interopHandle;
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Subscriptions are registered with EventManager under this handle and slot 0. The
                // InteropSupport.ChangedEvent type parameter supplies the native subscribe and
                // unsubscribe calls.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {
                // Removal must use the same handle and slot 0 that add used, or the handler will
                // not be found.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// The hash is taken from the native address, so two wrappers around the same native object
        /// hash alike. Calling this after the handle is cleared throws instead of returning a
        /// value.
        /// </summary>
        public override int GetHashCode() {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Two objects count as equal when both are wrappers of this type at the same native
        /// address.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is IPOneImageConvolve3x3 other))
                return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// A null left side is equal only to a null right side. A non-null left side defers to
        /// Equals, which returns false for a null right side.
        /// </summary>
        public static bool operator ==(IPOneImageConvolve3x3 a, IPOneImageConvolve3x3 b) {
            if (a is null)
                return b is null;
            return a.Equals(b);
        }
        /// <summary>
        /// This is defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(IPOneImageConvolve3x3 a, IPOneImageConvolve3x3 b) {
            return !(a == b);
        }
    }
#endregion
}
