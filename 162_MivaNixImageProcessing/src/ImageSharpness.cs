/*
 * Exposes a native image-sharpness measure to .NET. The public constructor creates the native
 * object and keeps its handle, and each mode and tuning property then maps to its own native
 * getter and setter. Execute computes a double score over a grey image and an optional region,
 * using whatever settings the native object holds at that moment. Every member other than the
 * constructors checks the handle first and passes each native status through ThrowIfError. The
 * Changed event is routed through EventManager with the nested ChangedEvent bridge, and hashing
 * and equality rest on the native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix;
using MivaNix.ImageProcessing;

namespace MivaNix.ImageProcessing
{
    public sealed class ImageSharpness :  ChangedEventShareableBase,  Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only managed state. Property values live in the native object, so a read
        /// right after a set returns what native code kept, not a managed copy.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// The stored handle is passed to EventManager and used by the equality members. It returns
        /// null without throwing, so each member that needs a live object checks for null itself.
        /// </summary>
        public override IInteropHandle Handle { 
            get {
                return _interopHandle;
            }
        }

        /// <Summary>
        /// Creates an instance of the ImageSharpness class.
        /// </Summary>
        public ImageSharpness() {
            // The native constructor returns the new object through the out parameter. Its status
            // is checked before the handle is wrapped, so a failed construction throws and no
            // instance is returned.
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Construct_(out InstanceData retVal__Renamed);
            __out__Renamed.ThrowIfError();
            _interopHandle = new InteropHandle(retVal__Renamed);
        }

        /// <summary>
        /// Used by library code that already holds a handle to an existing native object. No native
        /// call is made and the handle is not checked, so a null here makes later calls throw
        /// ObjectDisposedException.
        /// </summary>
        internal ImageSharpness(InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// Holds the P/Invoke declarations for the native image-processing library. Every entry
        /// returns an InstanceData status and writes any result through an out parameter, and the
        /// wrapper members check that status.
        /// </summary>
        private class InteropSupport {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Construct_(out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_AbsDiffDistanceX(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_AbsDiffDistanceY(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_AutoCorrelationNoiseLevel(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_BandPassMaxFrequency(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_BandPassMinFrequency(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_GradientEnergyLowPassSmoothing(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_Mode(IntPtr instance, out ImageSharpnessModeConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_AbsDiffDistanceX(IntPtr instance, int newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_AbsDiffDistanceY(IntPtr instance, int newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_AutoCorrelationNoiseLevel(IntPtr instance, double newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_BandPassMaxFrequency(IntPtr instance, double newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_BandPassMinFrequency(IntPtr instance, double newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_GradientEnergyLowPassSmoothing(IntPtr instance, int newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Set_Mode(IntPtr instance, ImageSharpnessModeConstants newVal);
            /// <summary>
            /// Execute converts the image and the region to separate native pointers with
            /// Conversion.ToHandle, and the score comes back through the double out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Execute_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_IRegion_ptr_([In] IntPtr instance, [In] IntPtr inputImage, [In] IntPtr region, out double _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_ResumeAndRaiseChangedEvent_([In] IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_SuspendChangedEvent_([In] IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_GetTypeMeta_const_([In] IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_ToString_([In] IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfMode(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfAbsDiffDistanceX(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfAbsDiffDistanceY(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfBandPassMaxFrequency(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfBandPassMinFrequency(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfAutoCorrelationNoiseLevel(out Int64 _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_Member_Get_SfGradientEnergyLowPassSmoothing(out Int64 _OutResult_);

            /// <summary>
            /// This is the callback signature native code uses when a change is reported. Sender
            /// and arguments arrive as InstanceData and are turned into managed objects inside
            /// ChangedEvent.
            /// </summary>
            public delegate void ImageSharpnessChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ImageSharpnessChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageSharpness_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// Bridges the native change notification to managed handlers. The Changed add accessor
            /// passes this type to EventManager.Subscribe as a type argument, and the overrides
            /// below make the native subscribe and unsubscribe calls.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// The delegate given to native code is kept in a field so it stays reachable as
                /// long as this instance does. A delegate held only in a local could be
                /// garbage-collected while native code still holds its function pointer.
                /// </summary>
                ImageSharpnessChangedEventCallback callback;

                public ChangedEvent() {
                    // Built once per instance. Each native call converts sender and arguments with
                    // Conversion.GetObject and forwards them to base.Raise on this handler.
                    this.callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        base.Raise(Conversion.GetObject<System.Object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers the stored callback together with the caller's subscriber id and
                /// release function pointer. A failing native status is raised as an exception to
                /// whoever is subscribing.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP) {
                    MivaNix_ImageProcessing_ImageSharpness_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); ;
                }

                /// <summary>
                /// Removes the native registration under the given subscriber id, which must match
                /// the id used in Subscribe. A failing status is raised.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) {
                    MivaNix_ImageProcessing_ImageSharpness_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    
        /// <summary>
        /// Event that is raised when the value of a Shareable property has
        /// changed.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            // Rejects a disposed wrapper before subscribing. It then passes the handle, a fixed
            // subscriber id of 0 and the handler to EventManager, with ChangedEvent as the bridge
            // type. The remove accessor uses the same 0, so the two calls match.
            add
            {
                // register eventhandler with interop support layer
                if(this._interopHandle == null) {
                        throw new System.ObjectDisposedException("Handle");
                }            
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(
                    Handle, 0L, value);
            }
            
            // Mirrors add: a null handle throws ObjectDisposedException instead of the removal
            // being silently skipped.
            remove
            {
                // unregister eventhandler with interop support layer
                if(this._interopHandle == null) {
                        throw new System.ObjectDisposedException("Handle");
                }            
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
            }
        }
    
        /// <summary>
        /// The Sf constants are distinct powers of two from 1 to 64, so any set of them can be
        /// combined with bitwise OR without collision and tested again with AND. For example,
        /// SfMode | SfBandPassMinFrequency is 17, and 17 &amp; SfAbsDiffDistanceX is 0.
        /// </summary>
        public const Int64 SfMode = 1L;
    
        public const Int64 SfAbsDiffDistanceX = 2L;
    
        public const Int64 SfAbsDiffDistanceY = 4L;
    
        public const Int64 SfBandPassMaxFrequency = 8L;
    
        public const Int64 SfBandPassMinFrequency = 16L;
    
        public const Int64 SfAutoCorrelationNoiseLevel = 32L;
    
        public const Int64 SfGradientEnergyLowPassSmoothing = 64L;
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the distance between two pixels whose
        /// difference is taken.
        /// </summary>
        public int AbsDiffDistanceX
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Every property accessor follows the same steps: throw on a null handle, call the
                // native function with the result written to an out local, check the status, then
                // return the local. Nothing is cached on the managed side.
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                int retVal__Renamed;
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_AbsDiffDistanceX(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // No range check is made on the managed side. The value is forwarded as given, and
                // any rejection by native code surfaces through the status checked next.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_AbsDiffDistanceX(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the distance between two pixels whose
        /// difference is taken.
        /// </summary>
        public int AbsDiffDistanceY
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                int retVal__Renamed;
                // Same pattern as AbsDiffDistanceX, against the Y getter. The two distances are
                // stored and set independently.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_AbsDiffDistanceY(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_AbsDiffDistanceY(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the noise level of the image for
        /// EvAutocorrelationNoiseFilter, unused otherwise.
        /// </summary>
        public double AutoCorrelationNoiseLevel
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                double retVal__Renamed;
                // Read from native code on every call. The summary ties this value to one mode,
                // but the getter returns it whatever the current Mode is.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_AutoCorrelationNoiseLevel(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_AutoCorrelationNoiseLevel(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the maximum frequency to be used by
        /// EvWaveletBasedPrincipalMeasure's bandpass method.
        /// 0.0f corresponds to DC, 1.0f is the Nyquist frequency.
        /// </summary>
        public double BandPassMaxFrequency
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                double retVal__Renamed;
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_BandPassMaxFrequency(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value is forwarded unchanged. Nothing here keeps the maximum above
                // BandPassMinFrequency or inside the 0.0 to 1.0 range the summary describes, so
                // the managed side accepts either setting order.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_BandPassMaxFrequency(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the minimum frequency to be used by
        /// EvWaveletBasedPrincipalMeasure's bandpass method.
        /// 0.0f corresponds to DC, 1.0f is the Nyquist frequency.
        /// </summary>
        public double BandPassMinFrequency
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                double retVal__Renamed;
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_BandPassMinFrequency(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // As with the maximum, no managed check compares this value with
                // BandPassMaxFrequency. Each setter is a separate native call with its own status
                // check.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_BandPassMinFrequency(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the smoothing window used for
        /// EvGradientEnergyLowPassFilter's low pass filter; lower values
        /// increase peakiness but quantized lighting levels will have
        /// progressively stepped clamps causing bad apparent focus (spikes);
        /// higher values cause a dull filter (too wide a window) showing very
        /// few maximums. At around 7 and 9, the algorithm appears to extinguish
        /// the quantization noise and provide very clean, narrow peaks.
        /// </summary>
        public int GradientEnergyLowPassSmoothing
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                int retVal__Renamed;
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_GradientEnergyLowPassSmoothing(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The summary's guidance of about 7 or 9 is not enforced here. Any int, including
                // zero or a negative value, is passed to the native setter.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_GradientEnergyLowPassSmoothing(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }
    
        /// <summary>
        /// Property on RegionBasedScalarMeasure.
        /// This property determines the focus ScalarMeasure method to be used.
        /// </summary>
        public ImageSharpnessModeConstants Mode
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                ImageSharpnessModeConstants retVal__Renamed;
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_Mode(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The enum is marshalled as is, so an integer cast to ImageSharpnessModeConstants
                // outside its defined members still reaches the native setter unchecked.
                InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Set_Mode(Conversion.ToHandle(this), value);
                __out__Renamed.ThrowIfError();
            }
            
        }

        /// <summary>
        /// Read-only and fetched from native code on every read. It therefore reflects
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent calls made through any wrapper of the
        /// same native object.
        /// </summary>
        public override int ChangedEventSuspended { 
            get {
                if(this._interopHandle == null) {
                        throw new System.ObjectDisposedException("Handle");
                }
                int retVal__Renamed;
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Get_ChangedEventSuspended(Conversion.ToHandle(this), out retVal__Renamed);
                __out__Renamed.ThrowIfError();
                return retVal__Renamed;
            }
        }

        /// <summary>
        /// Calculate ScalarMeasure
        /// </summary>
        /// <param name="inputImage">input image to compute the ScalarMeasure
        /// on</param>
        /// <param name="region">region to be evaluated or null for whole
        /// image</param>
        /// <returns>the computed ScalarMeasure</returns>
        public double Execute(MivaNix.Image8Grey inputImage, MivaNix.IRegion region)
        {
            if(this._interopHandle == null) {
                throw new System.ObjectDisposedException("Handle");
            }
            double retVal__Renamed;
            // Uses the settings the native object holds at this moment, so Mode and the tuning
            // properties take effect only if set before this call. The summary allows a null
            // region to mean the whole image. The score is returned through the out double after
            // the status check.
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_Execute_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), Conversion.ToHandle(region), out retVal__Renamed);
            __out__Renamed.ThrowIfError();
            return retVal__Renamed;
        }

        /// <summary>
        /// Only forwards to native code and checks the status. The wrapper keeps no suspend count
        /// of its own, so ChangedEventSuspended is the way to observe that state.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
            }
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            __out__Renamed.ThrowIfError();
        }

        /// <summary>
        /// Forwards to the native suspend call. Like resume, it throws on a null handle and raises
        /// any failing status.
        /// </summary>
        public override void SuspendChangedEvent() {
            if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
            }
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_SuspendChangedEvent_(Conversion.ToHandle(this));
            __out__Renamed.ThrowIfError();
        }

        /// <summary>
        /// The native call returns an InstanceData, which Conversion.GetObject turns into a
        /// TypeMeta. A failing status throws before any conversion.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
            }
            InstanceData retVal__Renamed;
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_GetTypeMeta_const_(Conversion.ToHandle(this), out retVal__Renamed);
            __out__Renamed.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(retVal__Renamed);
        }

        /// <summary>
        /// The text is built by native code and returned as a string pointer, then converted with
        /// Conversion.GetString. The property values are not formatted on the managed side.
        /// </summary>
        public override string ToString()
        {
            if(this._interopHandle == null) {
                    throw new System.ObjectDisposedException("Handle");
            }
            IntPtr retVal_toStr_Renamed;
            InstanceData __out__Renamed = InteropSupport.MivaNix_ImageProcessing_ImageSharpness_ToString_(Conversion.ToHandle(this), out retVal_toStr_Renamed);
            __out__Renamed.ThrowIfError();
            return Conversion.GetString(retVal_toStr_Renamed);
        }

        /// <summary>
        /// Hashing the native address gives separately created wrappers of one native object the
        /// same hash, matching Equals. It throws ObjectDisposedException once the handle is null.
        /// </summary>
        public override int GetHashCode() {
            if(Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Compares hash codes first and then addresses. Both sides call GetHashCode, so a null
        /// handle on either object throws instead of returning false. Any argument that is not an
        /// ImageSharpness, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is ImageSharpness other)) {
                return false;
            }
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again. Two nulls are
        /// equal, and a null left side with a non-null right side is not. Otherwise Equals decides,
        /// and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(ImageSharpness a, ImageSharpness b)
        {
            if(((object) a) == null) {
                return ((object) b) == null;
            }
            return ((object) a).Equals(b);
        }
        
        public static bool operator !=(ImageSharpness a, ImageSharpness b)
        {
            return !(a == b);
        }
    }
}
