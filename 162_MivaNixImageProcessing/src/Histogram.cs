/*
 * Wraps a native histogram tool so managed code can set its options, run it on an image and get a
 * result object back. Each instance holds one interop handle to a native object; every property
 * accessor and method first checks that handle, then calls a matching native entry point in the
 * nested InteropSupport class. Each native call returns an InstanceData that carries any error,
 * and ThrowIfError runs before any out value is used. Changed notifications come from the native
 * side through a callback delegate that the nested ChangedEvent handler registers via
 * EventManager.
 */
using Rbbt = Cognex.Rbbt;
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing {
    /// <summary>
    ///   <para>Settings for a histogram tool.
    ///   </para>
    /// </summary>
    /// 
    public sealed class Histogram : ChangedEventShareableBase, Rbbt.IObject {
        /// <summary>
        /// The only state the wrapper holds; every member reaches the native object through it, and
        /// a null value makes each member throw ObjectDisposedException before any native call.
        /// </summary>
        private InteropHandle _interopHandle;
    
        #region Member Accessors
        // Auto-generated, do not hand edit!
        // Accessors for members supporting Interop
        
        public const long SfRegionMode = (long)1;
        
        /// <summary>
        /// These flags, starting with SfRegionMode above, are distinct powers of two, one per
        /// setting, so they can be combined with bitwise OR without overlap; for example SfNumBins
        /// | SfBinMode is 2 | 32 = 34.
        /// </summary>
        public const long SfNumBins = (long)2;
        
        public const long SfInputImageMask = (long)4;
        
        public const long SfInputImageMaskOffsetX = (long)8;
        
        public const long SfInputImageMaskOffsetY = (long)16;
        
        public const long SfBinMode = (long)32;
    
        #endregion Member Accessors
        /// <summary>
        /// Exposes the same handle object as the field, typed as the interface, for the base class,
        /// EventManager and the hash and equality members below.
        /// </summary>
        public override Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }
        
        #region Constructors
        /// <summary>
        ///   <para>Default constructor.
        ///   </para>
        /// </summary>
        /// 
        public Histogram() {
            // The native constructor reports failure through its return value and hands the new
            // instance back through the out parameter, so both locals are needed.
            InstanceData _result_exception_;
            InstanceData _outResult_;
            
            _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Construct_(out _outResult_);
            
            // Checked before the handle is wrapped, so a failed native construction throws here
            // and never produces a wrapper around an invalid instance.
            _result_exception_.ThrowIfError();
            _interopHandle = new InteropHandle(_outResult_);
        }
        /// <summary>
        /// Adopts an existing handle without a native construct call, so the new wrapper refers to
        /// that native instance rather than creating one.
        /// </summary>
        internal Histogram(InteropHandle handle) {
            _interopHandle = handle;
        }
        #endregion Constructors
        
        #region Events
        /// <summary>
        ///   <para>An event that is raised when the settings of a tool are changed.  Not raised
        /// if (ChangedEventSuspended > 0).
        ///   </para>
        /// </summary>
        /// 
        public override event EventHandler<ChangedEventArgs> Changed {
            // The add and remove accessors both check the handle first, so subscribing to a
            // disposed wrapper fails at once instead of reaching EventManager.
            add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument names the nested handler class that bridges native
                // callbacks to managed delegates; 0L identifies this event for the handle, and the
                // remove accessor must pass the same value for the pair to match.
                EventManager.Subscribe<ChangedEventArgs, Histogram.InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe takes only the args type because the handler class was already
                // chosen when the delegate was added.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        #endregion Events
        
        #region Public Properties
        /// <summary>
        ///   <para>The binning mode of a histogram. Default is BinModeConstants.Width.
        ///   </para>
        /// </summary>
        /// 
        public HistogramBinModeConstants BinMode {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                HistogramBinModeConstants _outResult_;
                
                // The pattern every getter follows: pass the native pointer from ToHandle, receive
                // the value through an out parameter, then check the returned error data before
                // returning that value.
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_BinMode(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Setters have no out value, so the returned error data is checked directly on the
                // call.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_BinMode(this.ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>An mask image to use for the input.
        ///   </para>
        ///   <para>The image and the mask do not need to be the same size.
        ///   </para>
        ///   <para>This value can be null, which indicates no input mask. This is the default.
        ///   </para>
        /// </summary>
        /// 
        public MivaNix.Image8Grey InputImageMask {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                InstanceData _outResult_;
                
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_InputImageMask(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                // The native getter returns instance data rather than a typed value; GetObject
                // turns it into the managed Image8Grey wrapper.
                return _outResult_.GetObject<MivaNix.Image8Grey>();
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The mask crosses the boundary as a native pointer obtained from its ToHandle,
                // not as a managed object.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_InputImageMask(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>The horizontal offset of the input image mask to use with the input image.
        ///   </para>
        ///   <para>Positive values move the mask right relative to the image. Negative values
        /// move the mask left. Offsets pad with 0 as needed. The default is 0.
        ///   </para>
        /// </summary>
        /// 
        public int InputImageMaskOffsetX {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                int _outResult_;
                
                // Receives the signed offset directly as an int, so negative values pass through
                // unchanged.
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetX(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is sent to the native side as given; no range check happens in managed
                // code.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetX(this.ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>The vertical offset of the input image mask to use with the input image.
        ///   </para>
        ///   <para>Positive values move the mask down relative to the image. Negative values move
        /// the mask up. Offsets pad with 0 as needed. The default is 0.
        ///   </para>
        /// </summary>
        /// 
        public int InputImageMaskOffsetY {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                int _outResult_;
                
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetY(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Same path as the X offset setter, with the value passed to the native side
                // unchanged.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetY(this.ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>The number of bins in a histogram when BinMode == BinModeConstants.CustomBins.
        ///   Clamps to [2,65535]. Default is 255.
        ///   </para>
        /// </summary>
        /// 
        public int NumBins {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                int _outResult_;
                
                // Returns the count held by the native object, which is the value after any
                // clamping the native side applied.
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_NumBins(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is sent unchecked, so any clamping to the documented range happens on
                // the native side; for example, setting 70000 would be stored as 65535 per the
                // documented rule.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_NumBins(this.ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>The mode by which a region is used to build an histogram.ON a hit, only pixel
        /// values inside the region are included in the histogram. NOT a hit, only
        /// pixels outside the region are included in the histogram.
        ///   </para>
        ///   <para>Default is ON a hit.
        ///   </para>
        /// </summary>
        /// 
        public RegionModeConstants RegionMode {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                RegionModeConstants _outResult_;
                
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_RegionMode(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The enum value is passed by value to the native setter, matching the enum type
                // in its declaration.
                InteropSupport.MivaNix_ImageProcessing_Histogram_Set_RegionMode(this.ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        ///   <para>Returns a count of the number of active requests to suspend the Changed event.
        /// The Changed event may not be raised, even when the setting is actually changed,
        /// if the count is non-zero.
        ///   </para>
        /// </summary>
        /// 
        public override int ChangedEventSuspended {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _result_exception_;
                int _outResult_;
                
                // Read-only: the count changes only through SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent, never through a setter.
                _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Get_ChangedEventSuspended(this.ToHandle(), out _outResult_);
                
                _result_exception_.ThrowIfError();
                return _outResult_;
            }
        }
        #endregion Public Properties
        
        #region Public Methods
        /// <summary>
        ///   <para>Create a histogram from an input image.
        ///   </para>
        /// </summary>
        /// <param name="inputImage">image to create a histogram from.</param>
        /// <param name="region">optional region to constrain the histogram to.  Null
        /// value indicates not constrained.</param>
        /// <returns>
        /// <para>the histogram result.
        /// </para>
        /// </returns>
        /// 
        public HistogramResult Execute(MivaNix.IImage inputImage, MivaNix.IRegion region) {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _result_exception_;
            InstanceData _outResult_;
            
            // Both arguments are converted with ToHandle before the call, so they reach the native
            // tool as pointers; the native side fills the out parameter with the result instance.
            _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImage.ToHandle(), region.ToHandle(), out _outResult_);
            
            _result_exception_.ThrowIfError();
            // The result comes back as instance data and is wrapped as a managed HistogramResult
            // only after the error check passes.
            return _outResult_.GetObject<MivaNix.ImageProcessing.HistogramResult>();
        }
        /// <summary>
        ///   <para>Resumes and raises the <c>Changed</c> event when the last suspension has been removed.
        ///   </para>
        /// </summary>
        /// 
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The suspension count and the decision to raise Changed are handled entirely in the
            // native call; this wrapper adds only the handle check and error check.
            InteropSupport.MivaNix_ImageProcessing_Histogram_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        /// <summary>
        ///   <para>Suspends the Changed event, if it is not already suspended.
        ///   </para>
        /// </summary>
        /// 
        public override void SuspendChangedEvent() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // Pairs with ResumeAndRaiseChangedEvent; callers bracket a batch of setting changes
            // between the two calls.
            InteropSupport.MivaNix_ImageProcessing_Histogram_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _result_exception_;
            InstanceData _outResult_;
            
            // Metadata describing this type comes from the native instance and is wrapped as a
            // managed TypeMeta.
            _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_GetTypeMeta_const_(this.ToHandle(), out _outResult_);
            
            _result_exception_.ThrowIfError();
            return _outResult_.GetObject<MivaNix.Meta.TypeMeta>();
        }
        public override string ToString() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _result_exception_;
            global::System.IntPtr _outResult_;
            
            // The native call returns its text as a raw pointer, which GetString below turns into
            // a managed string.
            _result_exception_ = InteropSupport.MivaNix_ImageProcessing_Histogram_ToString_(this.ToHandle(), out _outResult_);
            
            _result_exception_.ThrowIfError();
            return _outResult_.GetString();
        }
        public override int GetHashCode() {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash is based on the native address, not on the managed object, so two wrappers
            // over one native instance hash the same and stay consistent with Equals.
            return Handle.Address.GetHashCode();
        }
        public override bool Equals(object obj) {
            // A null or non-Histogram argument fails the type pattern and returns false here,
            // before either handle is touched.
            if (!(obj is Histogram other)) {
                return false;
            }
            // Two wrappers are equal when their native addresses match, so separate managed
            // objects over one native instance compare equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <summary>
        /// Two null references compare equal; a null left side against a non-null right side
        /// returns false without calling Equals.
        /// </summary>
        public static bool operator==(Histogram a, Histogram b) {
            if ((ReferenceEquals(a, null))) {
                return (ReferenceEquals(b, null));
            }
            // With a non-null left side and a null right side, Equals receives null, fails its
            // type pattern and returns false.
            return a.Equals(b);
        }
        public static bool operator!=(Histogram a, Histogram b) {
            // Defined as the negation of == so the two operators can never disagree.
            return !(a == b);
        }
        #endregion Public Methods

        #region Static Interop Support
    
        // Declare all symbols for the current assembly
        private class InteropSupport {
            // Constructors
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Construct_(out InstanceData _OutResult_);
            
            // Property Accessors
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_BinMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_BinMode(global::System.IntPtr instance, out HistogramBinModeConstants _OutResult_);
            
            /// <summary>
            /// Each import binds one exported native function by its exact entry-point name; the
            /// managed signature must match the native one, or the call will misread its arguments.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_InputImageMask(global::System.IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetX(global::System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_InputImageMaskOffsetY(global::System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_NumBins")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_NumBins(global::System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_RegionMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_RegionMode(global::System.IntPtr instance, out RegionModeConstants _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);
            
            /// <summary>
            /// Setters in this group take the new value as their second argument and return only
            /// error data, with no out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_BinMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_BinMode(global::System.IntPtr instance, HistogramBinModeConstants newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_InputImageMask(global::System.IntPtr instance, global::System.IntPtr newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetX(global::System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_InputImageMaskOffsetY(global::System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_NumBins")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_NumBins(global::System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Set_RegionMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Set_RegionMode(global::System.IntPtr instance, RegionModeConstants newVal);
            
            // Public Methods
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(global::System.IntPtr instance, global::System.IntPtr inputImage, global::System.IntPtr region, out InstanceData _OutResult_);
            
            /// <summary>
            /// These two imports take only the instance pointer and return error data, so the
            /// suspend and resume calls carry no payload.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_SuspendChangedEvent_(global::System.IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_GetTypeMeta_const_(global::System.IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
            
            // Member Accessors
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfRegionMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfRegionMode(out long _OutResult_);
            
            /// <summary>
            /// The member getters take no instance pointer, so they report values for the type
            /// rather than for one object.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfNumBins")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfNumBins(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMask(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_Member_Get_SfBinMode")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_Member_Get_SfBinMode(out long _OutResult_);
            
            // Events
            public class ChangedEvent : Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Keeping the delegate in a field ties its lifetime to this handler object; a
                /// delegate passed to native code as a function pointer must stay reachable while
                /// native code may still call it.
                /// </summary>
                HistogramChangedEventCallback callback;
                
                public ChangedEvent() {
                    // The lambda converts both native arguments to managed objects and forwards
                    // them to the base class, which delivers the event to managed subscribers.
                    callback = (InstanceData sender, InstanceData arg0) => {
                        base.Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }
                /// <summary>
                /// Passes the stored delegate to the native subscribe function along with the
                /// subscriber id and the release function pointer supplied by the base class.
                /// </summary>
                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    InteropSupport.MivaNix_ImageProcessing_Histogram_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removes the native registration by the same subscriber id that Subscribe used,
                /// so each id must be unique per event source.
                /// </summary>
                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_ImageProcessing_Histogram_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// The delegate parameter is marshaled as a native function pointer that the native
            /// side calls whenever Changed fires.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, HistogramChangedEventCallback callback, global::System.IntPtr releaseGCHandle);
    
            /// <summary>
            /// Takes only the instance and subscriber id, because the native side finds the
            /// registration by that id.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_Histogram_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_Histogram_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
            // Delegate types
            public delegate void HistogramChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }
    
        #endregion Static Interop Support
        
    }
}
