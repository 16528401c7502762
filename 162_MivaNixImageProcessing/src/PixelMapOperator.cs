using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// PixelMapOperator can be used to generate an output image by comparing a monotonically ordered 
    /// set of input and output values and then using the ordered pairs as a mapping function. PixelMapOperator also provides auxiliary services such as determining the input image depth.
    /// </summary>
    public sealed class PixelMapOperator : ChangedEventShareableBase, MivaNix.Meta.IHaveFakePropertyMeta, Cognex.Rbbt.IObject
    {
        private InteropHandle _interopHandle;
        /// <summary>
        /// These are single-bit flags, each a power of two, so they can be combined with bitwise
        /// OR. For example, SfOutputScale | SfOutputOffset gives 24. Any new flag must take the
        /// next unused bit, 32768, to avoid overlapping an existing one.
        /// </summary>
        public const long SfNumReferencePoints = 1;
        public const long SfOutputDepth = 2;
        public const long SfGetInputDepth = 4;
        public const long SfOutputScale = 8;
        public const long SfOutputOffset = 16;
        public const long SfOutputInverted = 32;
        public const long SfGetReferencePointInput = 64;
        public const long SfGetReferencePointOutput = 128;
        public const long SfComputeMapParams = 256;
        public const long SfAutoComputeEnabled = 512;
        public const long SfUseDefaultNonVisiblePixelValue = 1024;
        public const long SfNonVisiblePixelValue = 2048;
        public const long SfOnlyUseRegionToComputeRefPoints = 4096;
        public const long SfGetReferencePointInputAbsolute = 8192;
        public const long SfGetReferencePointOutputAbsolute = 16384;
        /// <summary>
        /// The underlying native object pointer or handle for this instance.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }


        private class InteropSupport
        {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_AutoComputeEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_ComputeMapParams(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_NonVisiblePixelValue(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_NumReferencePoints(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_OnlyUseRegionToComputeRefPoints(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_OutputDepth(IntPtr instance, out PixelMapImageDepthConstants _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_OutputInverted(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_OutputOffset(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_OutputScale(IntPtr instance, out double _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_UseDefaultNonVisiblePixelValue(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_AutoComputeEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_ComputeMapParams(IntPtr instance, IntPtr newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_NonVisiblePixelValue(IntPtr instance, int newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_OnlyUseRegionToComputeRefPoints(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_OutputDepth(IntPtr instance, PixelMapImageDepthConstants newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_OutputInverted(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_OutputOffset(IntPtr instance, int newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_OutputScale(IntPtr instance, double newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Set_UseDefaultNonVisiblePixelValue(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_AddReferencePoint_0_double_1_double(IntPtr instance, double inputVal, double outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_AddReferencePointAbsolute_0_int32_t_1_int32_t(IntPtr instance, int inputVal, int outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ClearReferencePoints_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ComputeMapping_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr image, IntPtr region);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_DeleteReferencePoint_0_int32_t(IntPtr instance, int index);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_EnforceReferencePointsOrder_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr image, IntPtr region, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetInputDepth_const_(IntPtr instance, out PixelMapImageDepthConstants _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetLookupTable_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePoint_0_int32_t_1_double_ref__2_double_ref_const_(IntPtr instance, int index, out double inputVal, out double outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointAbsolute_0_int32_t_1_int32_t_ref__2_int32_t_ref_const_(IntPtr instance, int index, out int inputVal, out int outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointInput_0_int32_tconst_(IntPtr instance, int index, out double _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointInputAbsolute_0_int32_tconst_(IntPtr instance, int index, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointOutput_0_int32_tconst_(IntPtr instance, int index, out double _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointOutputAbsolute_0_int32_tconst_(IntPtr instance, int index, out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ResetLinear_0_int32_t(IntPtr instance, int numPts);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ResetLinear_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ResetQuantized_0_int32_t(IntPtr instance, int numBins);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetInputDepth_0_const_MivaNix_IImage_ref_(IntPtr instance, IntPtr image);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePoint_0_int32_t_1_double_2_double(IntPtr instance, int index, double inputVal, double outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointAbsolute_0_int32_t_1_int32_t_2_int32_t(IntPtr instance, int index, int inputVal, int outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointInput_0_int32_t_1_double(IntPtr instance, int index, double inputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointInputAbsolute_0_int32_t_1_int32_t(IntPtr instance, int index, int inputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointOutput_0_int32_t_1_double(IntPtr instance, int index, double outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointOutputAbsolute_0_int32_t_1_int32_t(IntPtr instance, int index, int outputVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ValidateReferencePointsOrder_0_int32_t_ref_(IntPtr instance, out int firstBadIndex, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// These entry points return the native values of the Sf flags. The constants above
            /// must match them, or a combined flag would name the wrong parameters.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfNumReferencePoints(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfOutputDepth(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfGetInputDepth(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfOutputScale(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfOutputOffset(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfOutputInverted(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfGetReferencePointInput(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfGetReferencePointOutput(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfComputeMapParams(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfAutoComputeEnabled(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfUseDefaultNonVisiblePixelValue(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfNonVisiblePixelValue(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfOnlyUseRegionToComputeRefPoints(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfGetReferencePointInputAbsolute(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_Member_Get_SfGetReferencePointOutputAbsolute(out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, PixelMapOperatorChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapOperator_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            // callback ChangedEvent
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                PixelMapOperatorChangedEventCallback callback;
                public ChangedEvent()
                {
                    // The delegate is held in a field rather than passed as a fresh lambda, so the
                    // instance that native code calls back through is the one this object keeps
                    // alive for as long as the subscription lasts.
                    callback = (sender, arg0) =>
                     {
                         // The sender and the arguments arrive as native instance data and are
                         // converted to managed objects before being handed to the managed
                         // handlers.
                         base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                     };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The release function pointer is passed on with the subscription, so native
                    // code is given the means to free the managed handle when it drops this
                    // subscriber.
                    MivaNix_ImageProcessing_PixelMapOperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ImageProcessing_PixelMapOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// arg0 is marked Out so the marshaller copies its data back to the native caller once
            /// the managed callback returns.
            /// </summary>
            public delegate void PixelMapOperatorChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PixelMapOperator()
        {
            InstanceData _OutResult_;
            // ThrowIfError runs before the handle is wrapped, so a failed native construction
            // throws and never produces a wrapper around invalid instance data.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Construct_(out _OutResult_).ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        

        // Internal constructor used when interface passes object by pointer
        internal PixelMapOperator(InteropHandle handle)
        {
            // The wrapper takes the given handle as it is, without creating a native object, so
            // several wrappers can refer to one native instance. The equality members treat such
            // wrappers as the same object.
            _interopHandle = handle;
        }

        /// <summary>
        /// Event that will get triggered when changes are made that may effect the output of this tool. For example, if a change to image, region of interest, a numeric parameter or a mode has been made that may change the output of the tool at he next getter this event will be fired if the event is not suspended.  
        /// Please note this event may be raised each time any of above trigger states change or only the first time, between running methods on this tool. 
        /// If the event is suspended any calls that would normally result in this event being raised are remembered but the event is not raised. 
        /// Once the event is then enabled if the change has occurred between executions the event will then be triggered once. Regardless of the number of state properties changed this event will only be triggered once. If a tool (such as a MeasureTool) contains a reference to other tool (such as the transform or registered image) so that a change can be passed on to the output of this tool a handler would be attached to the Changed event of the referred to tool or object.
        /// You might want to suspend this event when making a series of changes to the state with the state getters in order to save the time needed to do the updates. When you are finished making the changes you should reenable the event. Note the event state is reference counted to keep track of tools that subscribe to other tools. Therefore it is important that if you suspend the event, at some point you also resume the event the same number of times to ensure the event can be raised again.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Every member checks Handle first so that a wrapper without a native object
                // throws ObjectDisposedException instead of passing a null pointer to native code.
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                // Key 0 is shared by both add and remove, so a handler added here must be removed
                // with that same key. EventManager pairs the managed handler with a native
                // ChangedEvent subscription.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                // This mirrors add with the same key, and a handler can only be removed when it is
                // the delegate that was added.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Specifies whether or not to compute the reference points automatically.
        /// </summary>
        public bool AutoComputeEnabled
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                bool retVal;
                // Every native call returns status data, and ThrowIfError turns a native failure
                // into a managed exception. The out value is only returned when the call
                // succeeded.
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_AutoComputeEnabled(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_AutoComputeEnabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies the PixelMapComputeParams object which defines the parameters for automatically computing
        /// the reference points.
        /// </summary>
        public PixelMapComputeParams ComputeMapParams
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _OutResult_;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_ComputeMapParams(Conversion.ToHandle(this), out _OutResult_).ThrowIfError();
                // A new wrapper is built from the returned native instance data on every read, so
                // two reads may give different managed objects that still compare equal under
                // Equals.
                return Conversion.GetObject<PixelMapComputeParams>(_OutResult_);
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                // The handle of value is passed straight to native code. Whether a null value is
                // accepted is decided on the native side, not checked here.
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_ComputeMapParams(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies the value to use for input pixels that are outside of the computed range.
        /// </summary>
        public int NonVisiblePixelValue
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                int retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_NonVisiblePixelValue(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_NonVisiblePixelValue(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The number of reference points defining the pixel mapping function.
        /// </summary>
        public int NumReferencePoints
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                int retVal;
                // This property has no setter. The count only changes through the add, delete,
                // clear and reset methods.
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_NumReferencePoints(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
        }
        /// <summary>
        /// Specifies whether or not to use the region of interest of current image to compute reference points when AutoComputeEnabled is TRUE.
        /// </summary>
        public bool OnlyUseRegionToComputeRefPoints
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                bool retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_OnlyUseRegionToComputeRefPoints(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_OnlyUseRegionToComputeRefPoints(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The output depth of the image to which the pixel map will be applied.
        /// </summary>
        public PixelMapImageDepthConstants OutputDepth
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                PixelMapImageDepthConstants retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_OutputDepth(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_OutputDepth(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies whether or not the Output Image is inverted in the map function.
        /// </summary>
        public bool OutputInverted
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                bool retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_OutputInverted(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_OutputInverted(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The intensity offset to be applied to the output image in the map function.
        /// </summary>
        public int OutputOffset
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                int retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_OutputOffset(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_OutputOffset(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The value by which all output pixel intensities will be scaled in the map function.
        /// </summary>
        public double OutputScale
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                double retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_OutputScale(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_OutputScale(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies whether or not to use the default NonVisiblePixelValue.
        /// </summary>
        public bool UseDefaultNonVisiblePixelValue
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                bool retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_UseDefaultNonVisiblePixelValue(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
            set
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Set_UseDefaultNonVisiblePixelValue(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        /// If this value is 0 then the ChangedEvent for this object is not suspended. 
        /// A value of 1 or greater means one or more objects are suspending and resuming 
        /// the event when they turn off or on respectively.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");
                int retVal;
                InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Get_ChangedEventSuspended(Conversion.ToHandle(this), out retVal).ThrowIfError();
                return retVal;
            }
        }

        /// <summary>
        /// Adds a reference pair to the internal list of reference points. Setting the reference points will 
        /// automatically enable the AutoComputeEnabled tag.
        /// </summary>
        /// <param name="inputVal">
        /// The value of the pixel in the input image. The range is from 0.0 to 100.0, inclusive; 
        /// these values represent a fraction of the full intensity scale for the input image.
        /// For example, a value of 0.75 represents a pixel with 75% of the full intensity symbol range.
        /// </param>
        /// <param name="outputVal">
        /// The value of the pixel in the output image. The range is from 0.0 to 100.0, inclusive; 
        /// these values represent a fraction of the full intensity scale for the input image.
        /// For example, a value of 0.75 represents a pixel with 75% of the full intensity symbol range.
        /// </param>
        public void AddReferencePoint(double inputVal, double outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // inputVal and outputVal are passed to native code without any range check here.
            // Values outside 0 to 100 are accepted or rejected by the native side.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_AddReferencePoint_0_double_1_double(Conversion.ToHandle(this), inputVal, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Adds a reference pair to the internal list of reference points in absolute ranges. Setting the reference points will 
        /// automatically enable the AutoComputeEnabled tag.
        /// </summary>
        /// <param name="inputVal">
        /// The value of the pixel in the input image. The range is from 0 to 255, inclusive for an 8 bits unsigned input image; 
        /// 0 to 65535, inclusive for a 16 bits unsigned input image; -32768 to 32767 inclusive for a 16 bits signed input image.
        /// </param>
        /// <param name="outputVal">
        /// The value of the pixel in the ouput image. The range is from 0 to 255, inclusive for an 8 bits unsigned output image; 
        /// 0 to 65535, inclusive for a 16 bits unsigned output image; -32768 to 32767 inclusive for a 16 bits signed output image.
        /// </param>
        public void AddReferencePointAbsolute(int inputVal, int outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The absolute values are not clamped to the image depth here, so any range check
            // happens in native code.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_AddReferencePointAbsolute_0_int32_t_1_int32_t(Conversion.ToHandle(this), inputVal, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Clears all existing reference point pairs. AutoComputeEnabled must be set to False for this to have any effect.
        /// </summary>
        public void ClearReferencePoints()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ClearReferencePoints_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Perform the pixel map computation to determine the reference points from the passed image. This method only computes the reference points, 
        /// it does not affect the Output Image.
        /// </summary>
        /// <param name="image">
        /// The image containing the pixel intensities to be sampled from to perform the mapping computation.
        /// </param>
        /// <param name="region">
        /// The region of the image to be used to compute the mapping points.
        /// </param>
        public void ComputeMapping(IImage image, IRegion region)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Native code receives the region handle as a pointer argument, and only the reference
            // points are updated here. The output image is not produced.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ComputeMapping_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(image), Conversion.ToHandle(region)).ThrowIfError();
        }

        /// <summary>
        /// Deletes the ith reference point.
        /// </summary>
        public void DeleteReferencePoint(int index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // index is not bounds-checked here. An index outside 0 to NumReferencePoints - 1 is
            // reported by native code through ThrowIfError.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_DeleteReferencePoint_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
        }

        /// <summary>
        /// Enforces the order of the reference points to prevent execution from returning with an error. 
        /// To ensure that the execution method can execute successfully, the InputVal of order i + 1 must be greater than or equal to the InputVal at order i and the OutputVal of order i + 1 must be 
        /// greater than or equal to the OutputVal at order i.
        /// </summary>
        public void EnforceReferencePointsOrder()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Call this before Execute whenever points were edited one at a time, since
            // out-of-order points make execution return an error.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_EnforceReferencePointsOrder_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Executes the run-time mode of the tool with the specified image, and applies the computed transform to the image to generate the output image. Please note that the output image has the same lifetime as the tool. It is recommended to clone the output image the tool returns if you want the image to exist beyond the current evaluation of the tool. 
        /// </summary>
        /// <param name="image">
        /// The input image to be transformed.
        /// </param>
        /// <param name="region">
        /// The region to limit execution of the tool.
        /// </param>
        /// <returns>
        /// The resultant output image.
        /// </returns>
        public IImage Execute(IImage image, IRegion region)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _OutResult_;
            // The returned image is tied to this operator's lifetime. Callers that keep it beyond
            // the current evaluation should clone it.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(image), Conversion.ToHandle(region), out _OutResult_).ThrowIfError();
            // The result is wrapped as the IImage interface, so its concrete type depends on what
            // native code returned.
            return Conversion.GetObject<IImage>(_OutResult_);
        }

        /// <summary>
        /// Determines the depth of the input image based on the input image's maximum pixel intensity.
        /// </summary>
        public PixelMapImageDepthConstants GetInputDepth()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            PixelMapImageDepthConstants _OutResult;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetInputDepth_const_(Conversion.ToHandle(this), out _OutResult).ThrowIfError();
            return _OutResult;
        }

        /// <summary>
        /// Returns a 256-point array with the mapping of each input pixel intensity value to an output pixel intensity value. 
        /// </summary>
        /// <returns name="LookupTable">
        /// An Int32 Collection. An array of output intensities in the range of 0 to 255, representing the mapping of each input pixel intensity value (array indices 0 to 255) to 
        /// an output pixel intensity value. For example, the first element of the returned array may have a value of 20, which means that an input pixel intensity value of 0 
        /// will be mapped to an output pixel intensity value of 20. 
        /// </returns>
        public Int32Collection GetLookupTable()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _OutResult_;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetLookupTable_(Conversion.ToHandle(this), out _OutResult_).ThrowIfError();
            // Per the documented contract the table has 256 entries, one for each input intensity
            // 0 to 255. For example, entry 0 holding 20 means input 0 maps to output 20.
            return Conversion.GetObject<Int32Collection>(_OutResult_);
        }

        /// <summary>
        /// Gets the ith reference points.
        /// </summary>
        public void GetReferencePoint(int index, out double inputVal, out double outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Both out values come from a single native call, so the input and output belong to
            // the same point. Reading them through two separate calls could mix values if the
            // points change in between.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePoint_0_int32_t_1_double_ref__2_double_ref_const_(Conversion.ToHandle(this), index, out inputVal, out outputVal).ThrowIfError();
        }

        /// <summary>
        /// Gets the ith reference points in absolute ranges.
        /// </summary>
        public void GetReferencePointAbsolute(int index, out int inputVal, out int outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointAbsolute_0_int32_t_1_int32_t_ref__2_int32_t_ref_const_(Conversion.ToHandle(this), index, out inputVal, out outputVal).ThrowIfError();
        }

        /// <summary>
        /// Gets the InputVal for the given reference index.
        /// </summary>
        public double GetReferencePointInput(int index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            double retVal;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointInput_0_int32_tconst_(Conversion.ToHandle(this), index, out retVal).ThrowIfError();
            return retVal;
        }

        /// <summary>
        /// Gets the input values of reference points in absolute ranges for the given index.
        /// </summary>
        public int GetReferencePointInputAbsolute(int index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            int retVal;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointInputAbsolute_0_int32_tconst_(Conversion.ToHandle(this), index, out retVal).ThrowIfError();
            return retVal;
        }

        /// <summary>
        /// Gets the OutputVal for the given reference index.
        /// </summary>
        public double GetReferencePointOutput(int index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            double retVal;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointOutput_0_int32_tconst_(Conversion.ToHandle(this), index, out retVal).ThrowIfError();
            return retVal;
        }

        /// <summary>
        /// Gets the output values of reference points in absolute ranges for the given index.
        /// </summary>
        public int GetReferencePointOutputAbsolute(int index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            int retVal;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetReferencePointOutputAbsolute_0_int32_tconst_(Conversion.ToHandle(this), index, out retVal).ThrowIfError();
            return retVal;
        }

        /// <summary>
        /// Resets reference points list to default linear set of reference points.
        /// </summary>
        public void ResetLinear(int numPts)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The ResetLinear overload without a count leaves the number of points to native code,
            // while this one passes numPts unchanged.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ResetLinear_0_int32_t(Conversion.ToHandle(this), numPts).ThrowIfError();
        }

        /// <summary>
        /// Resets reference points list to default linear set of reference points.
        /// </summary>
        public void ResetLinear()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ResetLinear_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Resets reference points list to default quantized set of reference points.
        /// </summary>
        public void ResetQuantized(int numBins)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ResetQuantized_0_int32_t(Conversion.ToHandle(this), numBins).ThrowIfError();
        }

        /// <summary>
        /// Manually sets the input image depth of type PixelMapImageDepthConstants on the tool. 
        /// </summary>
        public void SetInputDepth(IImage image)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The depth is taken from the image passed in, not given as a depth value.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetInputDepth_0_const_MivaNix_IImage_ref_(Conversion.ToHandle(this), Conversion.ToHandle(image)).ThrowIfError();
        }

        /// <summary>
        /// Sets the ith reference points.
        /// </summary>
        public void SetReferencePoint(int index, double inputVal, double outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePoint_0_int32_t_1_double_2_double(Conversion.ToHandle(this), index, inputVal, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Sets the ith reference point in absolute ranges.
        /// </summary>
        public void SetReferencePointAbsolute(int index, int inputVal, int outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointAbsolute_0_int32_t_1_int32_t_2_int32_t(Conversion.ToHandle(this), index, inputVal, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Sets the InputVal for the ith reference point. This point must be within the ordering set by the existing neighboring points.
        /// </summary>
        public void SetReferencePointInput(int index, double inputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The new input must stay within the order set by the neighbouring points. This
            // wrapper does not check it, and native code reports a violation.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointInput_0_int32_t_1_double(Conversion.ToHandle(this), index, inputVal).ThrowIfError();
        }

        /// <summary>
        /// Sets the input values of the ith reference point in absolute ranges.
        /// </summary>
        public void SetReferencePointInputAbsolute(int index, int inputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointInputAbsolute_0_int32_t_1_int32_t(Conversion.ToHandle(this), index, inputVal).ThrowIfError();
        }

        /// <summary>
        /// Sets the OutputVal for the ith reference point. This point must be within the ordering set by the existing neighboring points.
        /// </summary>
        public void SetReferencePointOutput(int index, double outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointOutput_0_int32_t_1_double(Conversion.ToHandle(this), index, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Sets the output values of the ith reference point in absolute ranges.
        /// </summary>
        public void SetReferencePointOutputAbsolute(int index, int outputVal)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SetReferencePointOutputAbsolute_0_int32_t_1_int32_t(Conversion.ToHandle(this), index, outputVal).ThrowIfError();
        }

        /// <summary>
        /// Examines the reference points and determines if they are in ascending order. To ensure that the execution
        /// method can execute successfully, the InputVal and OutputVal of order i + 1 must be completely ordered with 
        /// respect to the InputVal and OutputVal at order i.
        /// </summary>
        public bool ValidateReferencePointsOrder(out int firstBadIndex)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            bool retVal;
            // firstBadIndex is filled by native code. Its meaning when the result is true is
            // decided there, so read it only when the result is false.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ValidateReferencePointsOrder_0_int32_t_ref_(Conversion.ToHandle(this), out firstBadIndex, out retVal).ThrowIfError();
            return retVal;
        }

        /// <summary>
        /// Raises the object's ChangedEvent. This is the responsibility of the subclass to decide when (or whether) to call this method 
        /// based on a change on a state that affects its computation.
        /// </summary>
        /// <remarks>This method is the implementation of <see cref="IChangedEventShareable.ResumeAndRaiseChangedEvent" />.</remarks> 
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Each call undoes one SuspendChangedEvent, so suspend and resume calls must be
            // balanced. The event is raised once when the count reaches zero and a change is
            // pending.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Suspends the ChangedEvent for this object. Will change ChangedEventSuspended from 0 to 1 or if already 
        /// suspended will increase ChangedEventSuspended by +1.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Suspension is counted. Nested suspends each need a matching resume before the event
            // can fire again.
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Gets the type meta object for this type.
        /// </summary>
        /// <remarks>This member is the implementation of <see cref="T:MivaNix.Meta.IHaveTypeMeta" />.</remarks> 
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _OutResult_;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            IntPtr _OutResult;
            InteropSupport.MivaNix_ImageProcessing_PixelMapOperator_ToString_(Conversion.ToHandle(this), out _OutResult).ThrowIfError();
            // The native string pointer is converted to a managed string here.
            return Conversion.GetString(_OutResult);
        }

        /// <summary>
        /// The Hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The hash comes from the native address, not from the managed reference, so separate
            // wrappers around one native object hash alike. A disposed wrapper throws here instead
            // of returning a hash.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Identifies whether this is the same object as another.
        /// </summary>
        /// <param name="obj">The other referenced object.</param>
        public override bool Equals(object obj)
        {
            // A null argument returns false before GetHashCode is called on it, so comparing with
            // null never throws from this check.
            if (!(obj is PixelMapOperator other))
                return false;
            // Equality compares native handle addresses, so two wrappers are equal when they point
            // at the same native object.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Identifies whether two instances of this object represent the same instance in native code.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        public static bool operator ==(PixelMapOperator a, PixelMapOperator b)
        {
            // ReferenceEquals is used instead of == because == here would call this operator again
            // and recurse without end. Two null operands are equal, and a null left operand never
            // reaches Equals.
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        /// <summary>
        /// Identifies whether two instances of this object do not represent the same instance in native code.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        public static bool operator !=(PixelMapOperator a, PixelMapOperator b)
        {
            // Defined as the negation of == so the two operators cannot disagree, including on
            // null operands.
            return !(a == b);
        }
    }
}
