/*
 * Wraps a native operator instance behind an opaque handle and exposes its settings, mask
 * accessors, execution and change notification as managed members. Every public member first
 * checks that a handle is held, throwing ObjectDisposedException if not. It then calls one entry
 * point in the private InteropSupport table, passing the instance pointer, and turns the returned
 * status into an exception with ThrowIfError. Results come back as InstanceData, raw char pointers
 * or plain values and are converted with Conversion. All operator state lives on the native side,
 * so wrappers sharing a handle see the same values, and identity is decided by native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed, so the hashing and equality rules at the end cannot be altered by a subclass. The
    /// members marked override here (Handle, Changed, ChangedEventSuspended, the suspend and resume
    /// pair, GetTypeMeta) replace base-class members with native-backed versions.
    /// </summary>
    public sealed class IPOneImageMedianNxM
        : ChangedEventShareableBase
        , IIPOneImageOperator
    {
        /// <summary>
        /// Every entry point here returns an InstanceData status that the caller passes to
        /// ThrowIfError. Any real result is delivered through an out parameter, so one call yields
        /// both a status and a value. Instance functions take the native object pointer as their
        /// first argument.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Construction has no instance argument; the new object arrives only through the out
            /// parameter, and the constructor wraps it after the status check.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Construct_(out InstanceData _OutResult_);
            
            /// <summary>
            /// Getters write into the out parameter. The wrapper reads that value only after
            /// ThrowIfError has returned without throwing.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_CarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_CarePelsMinFraction(IntPtr instance, out double _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.CarePelsMinFraction*/
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as a single byte; without it the marshaller would
            /// assume a four-byte Win32 BOOL and misread a one-byte native flag.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.Enabled*/
            /// <summary>
            /// Image-valued getters yield InstanceData rather than a bare pointer, which
            /// Conversion.GetObject turns into an Image8Grey wrapper.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMask(IntPtr instance, out InstanceData _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetX(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetY(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMaskOffsetY*/
            /// <summary>
            /// Enum out parameters travel as the enum's underlying integer, so the managed enum
            /// members have to carry the same numeric values as the native ones.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageComputationPolicy(IntPtr instance, out IPComputationPolicyConstants _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageComputationPolicy*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMask(IntPtr instance, out InstanceData _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetX(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetY(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskOffsetY*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskSelect(IntPtr instance, out IPIntermediateImageMaskSelectConstants _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskSelect*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelHeight(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.KernelHeight*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelWidth(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.KernelWidth*/
            /// <summary>
            /// Receiving the name as an IntPtr means the marshaller neither copies nor frees the
            /// native text; the getter copies it with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OperatorName(IntPtr instance, /*char* const * */out IntPtr _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.OperatorName*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputImageMask(IntPtr instance, out InstanceData _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.OutputImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputSelect(IntPtr instance, out IPOneImageOutputSelectConstants _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.OutputSelect*/
            /// <summary>
            /// The suspension state is delivered as an int rather than a bool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.ChangedEventSuspended*/
            /// <summary>
            /// Setters send the new value by value and return only a status; there is no out result
            /// to read.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_CarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_CarePelsMinFraction(IntPtr instance, double newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.CarePelsMinFraction*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.Enabled*/
            /// <summary>
            /// Image setters take the native image pointer from Conversion.ToHandle, not a managed
            /// object reference.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMask(IntPtr instance, IntPtr /* MivaNix.Image* */ newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetX(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetY(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.InputImageMaskOffsetY*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageComputationPolicy(IntPtr instance, IPComputationPolicyConstants newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageComputationPolicy*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMask(IntPtr instance, IntPtr /* MivaNix.Image* */ newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetX(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetY(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskOffsetY*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskSelect(IntPtr instance, IPIntermediateImageMaskSelectConstants newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.IntermediateImageMaskSelect*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelHeight(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.KernelHeight*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelWidth(IntPtr instance, int newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.KernelWidth*/
            /// <summary>
            /// LPStr marshals the string as a null-terminated ANSI buffer that exists only for the
            /// duration of the call. Native code must copy the text if it keeps it.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OperatorName(IntPtr instance, /*const char * */[MarshalAs(UnmanagedType.LPStr)] string newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.OperatorName*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OutputSelect(IntPtr instance, IPOneImageOutputSelectConstants newVal);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.OutputSelect*/
            /// <summary>
            /// Takes the operator, the input image pointer, a region mode and a region pointer, and
            /// returns the result image as InstanceData through the out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr /* MivaNix.IImage* */ inputImage, RegionModeConstants regionMode, IntPtr /* MivaNix.IRegion* */ region, out InstanceData _OutResult_);
            /// <summary>
            /// Mask lookup by column then row, with the answer returned as a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_GetMaskValue_0_int32_t_1_int32_tconst_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_GetMaskValue_0_int32_t_1_int32_tconst_(IntPtr instance, int col, int row, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool(IntPtr instance, int col, int row, [MarshalAs(UnmanagedType.I1)] bool newValue);
            /// <summary>
            /// The suspend and resume entry points take only the instance pointer and carry no
            /// result beyond the status.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_SuspendChangedEvent_(IntPtr instance);
            /// <summary>
            /// Yields the native type description as InstanceData for
            /// Conversion.GetObject&lt;TypeMeta&gt;.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The text arrives as a raw char pointer, handled like OperatorName.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_ToString_(IntPtr instance, /*char * */out IntPtr _OutResult_);
            /// <summary>
            /// Static accessors take no instance pointer; each delivers one long through its out
            /// parameter and is named after one of the Sf constants of the wrapper class.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfEnabled(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfEnabled*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOperatorName(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfOperatorName*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfKernelWidth")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfKernelWidth(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfKernelWidth*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfKernelHeight")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfKernelHeight(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfKernelHeight*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfGetMaskValue")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfGetMaskValue(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfGetMaskValue*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMask(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfInputImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfInputImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfInputImageMaskOffsetY*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMask(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfIntermediateImageMask*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskOffsetX(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfIntermediateImageMaskOffsetX*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskOffsetY(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfIntermediateImageMaskOffsetY*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOutputSelect(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfOutputSelect*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageMaskSelect(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfIntermediateImageMaskSelect*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfIntermediateImageComputationPolicy(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfIntermediateImageComputationPolicy*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfCarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfCarePelsMinFraction(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfCarePelsMinFraction*/
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOutputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_Member_Get_SfOutputImageMask(out long _OutResult_);/*MivaNix.ImageProcessing.IPOneImageMedianNxM.SfOutputImageMask*/
            /// <summary>
            /// Registers the callback under subscriberId on the native instance. releaseGCHandle is
            /// a function pointer handed through from the event handler base without being touched
            /// here.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImageMedianNxMChangedEventCallback callback, IntPtr releaseGCHandle);
            /// <summary>
            /// Removes the registration made under the same subscriberId; it passes no callback, so
            /// the id alone identifies the subscription.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Signature the native side calls back with: sender and argument both arrive as
            /// InstanceData and are converted inside ChangedEvent.
            /// </summary>
            public delegate void IPOneImageMedianNxMChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            
            /// <summary>
            /// Bridges one native subscription to InteropEventHandler by supplying the native
            /// Subscribe and Unsubscribe calls and a callback that raises the managed event.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is stored in a field so it stays reachable as long as this handler
                /// object exists. Native code holds only the marshalled function pointer, and a
                /// collected delegate would leave that pointer dangling.
                /// </summary>
                private IPOneImageMedianNxMChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts sender to a plain object and arg0 to ChangedEventArgs with
                    // Conversion.GetObject, then passes both to base.Raise, which delivers them to
                    // the managed handlers.
                    callback = (InstanceData sender, InstanceData arg0)=>{base.Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));};
                }
                /// <summary>
                /// Passes the stored callback field rather than a fresh lambda, so the pointer
                /// registered natively belongs to the delegate kept alive above. A native failure
                /// becomes an exception.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP) => InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                /// <summary>
                /// Unsubscribes using the same owner and subscriberId pair that Subscribe
                /// registered.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId) => InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// Sixteen flag constants, each a distinct power of two from 1 (bit 0) to 32768 (bit 15),
        /// so any set can be combined with OR and tested with AND without overlap. For example,
        /// SfKernelWidth | SfKernelHeight is 4 | 8 = 12, and 12 &amp; SfKernelWidth is 4, which is
        /// nonzero.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        public const long SfKernelWidth = 4L;
        public const long SfKernelHeight = 8L;
        /// <summary>
        /// Each constant is exactly double the previous one; a new flag added after
        /// SfOutputImageMask would take 65536 to stay distinct.
        /// </summary>
        public const long SfGetMaskValue = 16L;
        public const long SfInputImageMask = 32L;
        public const long SfInputImageMaskOffsetX = 64L;
        public const long SfInputImageMaskOffsetY = 128L;
        public const long SfIntermediateImageMask = 256L;
        public const long SfIntermediateImageMaskOffsetX = 512L;
        public const long SfIntermediateImageMaskOffsetY = 1024L;
        public const long SfOutputSelect = 2048L;
        public const long SfIntermediateImageMaskSelect = 4096L;
        public const long SfIntermediateImageComputationPolicy = 8192L;
        public const long SfCarePelsMinFraction = 16384L;
        /// <summary>
        /// 32768 is 1L &lt;&lt; 15, so the whole set fits in the low 16 bits of the long; the OR of
        /// all sixteen flags is 65535.
        /// </summary>
        public const long SfOutputImageMask = 32768L;
        /// <summary>
        /// The only managed state. Every member tests it for null and throws
        /// ObjectDisposedException with the name Handle before making any native call.
        /// </summary>
        private InteropHandle _interopHandle = null;
        /// <summary>
        /// Exposes the handle through the base type; EventManager, GetHashCode and Equals all read
        /// it through this property.
        /// </summary>
        public override IInteropHandle Handle {get{return _interopHandle;} }
        /// <summary>
        /// Creates a fresh native instance owned through a new InteropHandle.
        /// </summary>
        public IPOneImageMedianNxM()
        {
            // If native construction fails, ThrowIfError throws here, the constructor never
            // completes, and no wrapper with a missing handle is handed to the caller.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Construct_(out var _OutResult_).ThrowIfError();
            // From here on, every member reaches the native object through
            // Conversion.ToHandle(this).
            _interopHandle = new InteropHandle(_OutResult_);
        }
        
        /// <summary>
        /// Adopts an existing handle without creating a native instance, so several wrappers can
        /// refer to one native object; Equals and == treat them as equal because they compare
        /// addresses. Given null, the wrapper throws ObjectDisposedException from every member.
        /// </summary>
        internal IPOneImageMedianNxM(InteropHandle handle)
        {
            _interopHandle = handle;
        }

#region Properties
        /// <summary>
        /// Handlers are added and removed through EventManager, keyed by Handle and subscriber id
        /// 0, with InteropSupport.ChangedEvent as the bridge type. Both accessors use the same id,
        /// so a remove matches an earlier add.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                // The native subscription is made by the ChangedEvent bridge named in the type
                // argument; this wrapper does not keep the handler delegate itself.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                // The handle check comes first, so removing a handler from a wrapper without a
                // handle throws instead of being ignored.
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// A double forwarded to and from native code. No managed range check exists, so values
        /// such as negatives or NaN reach the native setter, and any rejection surfaces only as an
        /// exception from ThrowIfError.
        /// </summary>
        public double CarePelsMinFraction
        {
            // Every getter follows the same three steps: handle check, native call filling the out
            // value, then ThrowIfError before the value is returned.
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_CarePelsMinFraction(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_CarePelsMinFraction(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Sent and received as a one-byte bool because of the I1 marshalling on both entry points.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_Enabled(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The setter sends the image's native pointer from Conversion.ToHandle(value). The getter
        /// turns the returned InstanceData back into an Image8Grey with Conversion.GetObject.
        /// </summary>
        public Image8Grey InputImageMask
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMask(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return Conversion.GetObject<Image8Grey>(__result);
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMask(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// An int offset forwarded as is; the class applies no bounds or sign rule, so negative
        /// values pass through to the native side.
        /// </summary>
        public int InputImageMaskOffsetX
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetX(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetX(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Same pass-through behaviour as InputImageMaskOffsetX, for the Y offset.
        /// </summary>
        public int InputImageMaskOffsetY
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_InputImageMaskOffsetY(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_InputImageMaskOffsetY(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Passed as the enum's underlying integer. An integer cast into this enum that matches no
        /// defined member is not caught here.
        /// </summary>
        public IPComputationPolicyConstants IntermediateImageComputationPolicy
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageComputationPolicy(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageComputationPolicy(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Handled like InputImageMask: the native pointer goes in, and InstanceData converted by
        /// Conversion.GetObject comes out.
        /// </summary>
        public Image8Grey IntermediateImageMask
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMask(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return Conversion.GetObject<Image8Grey>(__result);
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMask(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// Like the input mask offsets, these ints go to native code unchecked.
        /// </summary>
        public int IntermediateImageMaskOffsetX
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetX(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetX(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        public int IntermediateImageMaskOffsetY
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskOffsetY(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskOffsetY(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Enum forwarded by value; validation, if any, shows up only through ThrowIfError.
        /// </summary>
        public IPIntermediateImageMaskSelectConstants IntermediateImageMaskSelect
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_IntermediateImageMaskSelect(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_IntermediateImageMaskSelect(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// No managed check for zero, negative or even sizes; whatever int is given is forwarded,
        /// and only a native error status stops it.
        /// </summary>
        public int KernelHeight
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelHeight(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelHeight(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Same unchecked forwarding as KernelHeight, for the width.
        /// </summary>
        public int KernelWidth
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_KernelWidth(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_KernelWidth(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// The getter receives a char pointer and copies it into a managed string with
        /// Conversion.GetString. The setter marshals the value as an ANSI LPStr for the duration of
        /// the call only.
        /// </summary>
        public string OperatorName
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OperatorName(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return Conversion.GetString(__result);
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OperatorName(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only: no setter or native setter entry point exists for it, so its value changes
        /// only on the native side.
        /// </summary>
        public Image8Grey OutputImageMask
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputImageMask(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return Conversion.GetObject<Image8Grey>(__result);
            }
        }
        /// <summary>
        /// Enum forwarded in both directions as its underlying integer.
        /// </summary>
        public IPOneImageOutputSelectConstants OutputSelect
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_OutputSelect(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }

            set
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Set_OutputSelect(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read from the native instance on every access and never cached, so wrappers sharing a
        /// handle see the same value.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (null == _interopHandle) throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var __result).ThrowIfError();
                return __result;
            }
        }
#endregion
        
#region Methods
        /// <summary>
        /// Forwards the input image and region as native pointers together with the region mode,
        /// and wraps the returned InstanceData as IImage through Conversion.GetObject. No managed
        /// argument checks are made before the native call.
        /// </summary>
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Conversion.ToHandle(this), Conversion.ToHandle(inputImage), regionMode, Conversion.ToHandle(region), out var __result).ThrowIfError();
            return Conversion.GetObject<IImage>(__result);
        }
        
        /// <summary>
        /// col and row are passed unchanged with no managed range check; an out-of-range position
        /// can only be reported by the native status through ThrowIfError.
        /// </summary>
        public bool GetMaskValue(Int32 col, Int32 row)
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_GetMaskValue_0_int32_t_1_int32_tconst_(Conversion.ToHandle(this), col, row, out var __result).ThrowIfError();
            return __result;}
        
        /// <summary>
        /// Writes one mask position through the same column-then-row order as GetMaskValue; the
        /// bool travels as a single byte.
        /// </summary>
        public void SetMaskValue(Int32 col, Int32 row, bool newValue)
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_SetMaskValue_0_int32_t_1_int32_t_2_bool(Conversion.ToHandle(this), col, row, newValue).ThrowIfError();
        }
        
        /// <summary>
        /// Acts on the native instance, so it affects every wrapper and subscriber sharing this
        /// handle, not just this managed object.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Changes only native state, which ChangedEventSuspended then reads back; the managed side
        /// keeps no suspension record.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Makes a native call on every invocation and wraps the result as TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_GetTypeMeta_const_(Conversion.ToHandle(this), out var __result).ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__result);
        }
        
        /// <summary>
        /// Unlike object.ToString, this throws ObjectDisposedException when no handle is held and
        /// makes a native call each time. The text comes back as a char pointer read by
        /// Conversion.GetString.
        /// </summary>
        public override String ToString()
        {
            if (null == _interopHandle) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_ImageProcessing_IPOneImageMedianNxM_ToString_(Conversion.ToHandle(this), out var __result).ThrowIfError();
            return Conversion.GetString(__result);
        }
        
        /// <summary>
        /// Hashes only the native address, so wrappers sharing one native instance hash alike,
        /// consistent with Equals. The handle check means hashing a wrapper without a handle
        /// throws.
        /// </summary>
        public override int GetHashCode()
        {
            if (null == Handle) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// A null or differently typed argument returns false before any handle is touched.
        /// Otherwise both sides call GetHashCode, so a missing handle on either side makes this
        /// throw ObjectDisposedException instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageMedianNxM other))
                return false;
            // Equality is decided by comparing hash codes and native addresses. Two wrappers of
            // the same native address compare equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The reference check runs first, so the same object or two nulls compare equal without
        /// touching any handle. Otherwise the result comes from Equals and its address comparison.
        /// </summary>
        public static bool operator ==(IPOneImageMedianNxM a, IPOneImageMedianNxM b)
        {
            // If both are null, or both are the same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((a is null) || (b is null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }
        
        /// <summary>
        /// Defined as the exact negation of ==, so it has the same null handling and the same
        /// exceptions.
        /// </summary>
        public static bool operator !=(IPOneImageMedianNxM a, IPOneImageMedianNxM b) => !(a == b);
        
#endregion
    }
}
