/*
 * Forwards every property, method and event of the managed AcqFifoBase contract to a native
 * AcqFifoGenTL object through functions exported by MivaNix.Acquisition.ffi.dll. Each call passes
 * the native instance pointer from Conversion.ToHandle(this) and gets back an InstanceData status;
 * ThrowIfError on that status turns a native failure into an exception. Results come back through
 * out parameters: object results are mapped with Conversion.GetObject, and string results arrive
 * as pointers read with Conversion.GetString. The _interopHandle field is the only managed state:
 * a constructor sets it, and every member throws ObjectDisposedException first when it is null.
 * Event subscriptions go through EventManager, which uses the nested InteropEventHandler
 * subclasses to register native callbacks that re-raise each notification as a managed event.
 */
using System;
using System.ComponentModel;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MarshalAsAttribute = System.Runtime.InteropServices.MarshalAsAttribute;
using UnmanagedType      = System.Runtime.InteropServices.UnmanagedType;
using OutAttribute       = System.Runtime.InteropServices.OutAttribute;


namespace MivaNix.Acquisition.GenTL.Implementation.Internal
{
    using EventArgs = System.EventArgs;
  /// <summary>
  /// Sealed, so the sealed overrides below are the final behaviour. Identity is defined by the
  /// native address, not by the managed reference, through the GetHashCode, Equals and operator
  /// overrides at the end.
  /// </summary>
  public sealed class AcqFifoGenTL
    : MivaNix.Acquisition.Implementation.Internal.AcqFifoBase
    , IObject
  {
    /// <summary>
    /// Holds the raw P/Invoke declarations, the per-event handler classes and the callback delegate
    /// types, so none of the native entry points are reachable from outside this wrapper.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// Sets the pattern every entry point follows: the return value is only an error status, and
      /// the real payload, here the new native object, comes back through the _OutResult_ out
      /// parameter.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_ (out InstanceData _OutResult_);

      /// <summary>
      /// The frame grabber travels as a raw native pointer taken from its managed wrapper. The
      /// video format is marshalled as a null-terminated UTF-8 string, and autoPrepare as a single
      /// byte to match a one-byte native bool.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL__1_const_std_string_ref__2_bool")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL__1_const_std_string_ref__2_bool (IntPtr frameGrabber, [MarshalAs(UnmanagedType.LPUTF8Str)] string videoFormat, [MarshalAs(UnmanagedType.I1)] bool autoPrepare, out InstanceData _OutResult_);

      /// <summary>
      /// Plain int results are blittable, so the native side writes straight into the managed
      /// variable with no conversion step.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CameraPort")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CameraPort (IntPtr instance, out int _OutResult_);

      /// <summary>
      /// Same int-out shape as the camera port getter. It has no setter counterpart among these
      /// imports, which is why the NumCameraPorts property below is read-only.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_NumCameraPorts")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_NumCameraPorts (IntPtr instance, out int _OutResult_);

      /// <summary>
      /// Each Owned*Params getter returns an InstanceData describing a native sub-object. The
      /// wrapper turns it into the matching interface with Conversion.GetObject only after the
      /// status check has passed.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedBrightnessParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedBrightnessParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedContrastParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedContrastParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedCustomPropertiesParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedCustomPropertiesParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedExposureParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedExposureParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGenTLBuffersParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGenTLBuffersParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedROIParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedROIParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedTriggerParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedTriggerParams (IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// UnmanagedType.I1 makes the marshaller read a single byte. Without it, bool is marshalled
      /// by default as a four-byte Win32 BOOL, which would not match a one-byte native bool.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_AutoPrepareEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_AutoPrepareEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      /// <summary>
      /// The coordinate space tree comes back as InstanceData and becomes a CoordinateSpaceTree
      /// object through Conversion.GetObject. The matching setter below sends it back as a raw
      /// handle.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CoordinateSpaceTree")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CoordinateSpaceTree (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_FrameGrabber")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_FrameGrabber (IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// String results are declared as IntPtr, not string, so the marshaller does not take
      /// ownership of or free the native buffer. Conversion.GetString reads the text from the
      /// pointer afterwards.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_VideoFormat")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_VideoFormat (IntPtr instance, out IntPtr _OutResult_);

      /// <summary>
      /// The pixel format enum is passed by value as its underlying integer, so the managed
      /// ImagePixelFormatConstants values must match the native enumeration.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OutputPixelFormat")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OutputPixelFormat (IntPtr instance, out ImagePixelFormatConstants _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGigEVisionTransportParams")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGigEVisionTransportParams (IntPtr instance, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_SelectedSpaceName")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_SelectedSpaceName (IntPtr instance, out IntPtr _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Timeout")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Timeout (IntPtr instance, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_TimeoutEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_TimeoutEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ReducedLatencyModeEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ReducedLatencyModeEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Label")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Label (IntPtr instance, out IntPtr _OutResult_);

      /// <summary>
      /// Unlike the other flags, this comes back as an int, not a bool, and the
      /// ChangedEventSuspended property passes it through unchanged.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ChangedEventSuspended")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ChangedEventSuspended (IntPtr instance, out int _OutResult_);

      /// <summary>
      /// Setters take the new value directly and return only a status, so any rejection of a value
      /// has to surface through ThrowIfError in the calling property.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CameraPort")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CameraPort (IntPtr instance, int newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_AutoPrepareEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_AutoPrepareEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

      /// <summary>
      /// The tree is passed as the native pointer of its managed wrapper, produced by
      /// Conversion.ToHandle in the property setter.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CoordinateSpaceTree")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CoordinateSpaceTree (IntPtr instance, IntPtr newVal);

      /// <summary>
      /// The single enum argument is passed by value. Its parameter name has no effect on
      /// marshalling, which is positional.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_OutputPixelFormat")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_OutputPixelFormat (IntPtr instance, ImagePixelFormatConstants UNKNOWN);

      /// <summary>
      /// The space name is marshalled as UTF-8, the same encoding the video format uses in the
      /// second constructor.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_SelectedSpaceName")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_SelectedSpaceName (IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_Timeout")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_Timeout (IntPtr instance, double newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_TimeoutEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_TimeoutEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_ReducedLatencyModeEnabled")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_ReducedLatencyModeEnabled (IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

      /// <summary>
      /// Connect takes any IFrameGrabber as a native pointer, while the second constructor's import
      /// is typed for a GenTL frame grabber specifically.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_ (IntPtr instance, IntPtr framegrabber);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FinalConstruct_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FinalConstruct_ (IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_AcquiredPixelFormat_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_AcquiredPixelFormat_ (IntPtr instance, out ImagePixelFormatConstants _OutResult_);

      /// <summary>
      /// The trigger number and the image handle are both out parameters, filled by the same native
      /// call that produces the status.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Acquire_0_int32_t_ref_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Acquire_0_int32_t_ref_ (IntPtr instance, out int triggerNumber, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_StartAcquire_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_StartAcquire_ (IntPtr instance, out int _OutResult_);

      /// <summary>
      /// One ticket goes in by value, and the ticket actually served, the trigger number and the
      /// image all come back as out parameters of this single call.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_ (IntPtr instance, int requestedTicket, out int ticket, out int triggerNumber, out InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Flush_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Flush_ (IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Abort_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Abort_ (IntPtr instance);

      /// <summary>
      /// Returns no payload beyond the three out values. The busy flag is again read as one byte.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_ (IntPtr instance, out int numPending, out int numReady, [MarshalAs(UnmanagedType.I1)] out bool busy);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Prepare_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Prepare_ (IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CanStart_const_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CanStart_const_ (IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      /// <summary>
      /// DefaultValue, MinValue, MaxValue and IsPresent share this shape: a ScalarPropertyConstants
      /// id, passed as its integer value, selects which scalar property the native object reports
      /// on.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants (IntPtr instance, ScalarPropertyConstants id, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants (IntPtr instance, ScalarPropertyConstants id, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants (IntPtr instance, ScalarPropertyConstants id, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants (IntPtr instance, ScalarPropertyConstants id, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      /// <summary>
      /// Takes only the instance pointer. Any Changed notification the native side then raises
      /// reaches managed code through the ChangedEvent callback registered further down.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ResumeAndRaiseChangedEvent_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ResumeAndRaiseChangedEvent_ (IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_SuspendChangedEvent_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_SuspendChangedEvent_ (IntPtr instance);

      /// <summary>
      /// The type metadata is returned as InstanceData and mapped to a MivaNix.Meta.TypeMeta
      /// wrapper by GetTypeMeta.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetTypeMeta_const_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetTypeMeta_const_ (IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// ToString follows the same pointer-returning string convention as the other string getters.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ToString_")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ToString_ (IntPtr instance, out IntPtr _OutResult_);

      /// <summary>
      /// The delegate is marshalled to a native function pointer. The subscriberId lets a later
      /// Unsubscribe name this registration, and releaseGCHandle is forwarded unchanged from the
      /// InteropEventHandler base.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Subscribe (IntPtr instance, long subscriberId, AcqFifoGenTLChangedEventCallback callback, IntPtr releaseGCHandle);

      /// <summary>
      /// Unsubscribing needs only the instance and the subscriberId chosen at subscription time,
      /// not the callback.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Unsubscribe (IntPtr instance, long subscriberId);

      /// <summary>
      /// Same subscribe contract as the Changed event, but with the MovePart callback type.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Subscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Subscribe (IntPtr instance, long subscriberId, AcqFifoGenTLMovePartEventCallback callback, IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Unsubscribe (IntPtr instance, long subscriberId);

      /// <summary>
      /// Same subscribe contract, but with the Complete callback type.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Subscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Subscribe (IntPtr instance, long subscriberId, AcqFifoGenTLCompleteEventCallback callback, IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Unsubscribe (IntPtr instance, long subscriberId);

      /// <summary>
      /// Same subscribe contract, but with the Overrun callback type.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Subscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Subscribe (IntPtr instance, long subscriberId, AcqFifoGenTLOverrunEventCallback callback, IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Unsubscribe (IntPtr instance, long subscriberId);

      /// <summary>
      /// The Flushed callback type takes only the sender, matching the FlushedEvent handler below.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Subscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Subscribe (IntPtr instance, long subscriberId, AcqFifoGenTLFlushedEventCallback callback, IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Unsubscribe (IntPtr instance, long subscriberId);

      /// <summary>
      /// Registers a native callback for the Changed notification and converts each native
      /// invocation into a managed Raise on the InteropEventHandler base.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Stored in a field so the delegate stays referenced for as long as this handler object
        /// exists. The garbage collector must not reclaim a delegate whose function pointer native
        /// code still holds.
        /// </summary>
        private AcqFifoGenTLChangedEventCallback callback;

        public ChangedEvent()
        {
          // Both arguments arrive as InstanceData. The sender becomes a plain object and arg0
          // becomes the typed event args through Conversion.GetObject before base.Raise dispatches
          // to managed subscribers.
          callback = (InstanceData sender, InstanceData arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }

        /// <summary>
        /// Called by the base with the native source pointer and a subscriber id. It passes the
        /// stored callback, never a fresh lambda, so the registered pointer matches the delegate
        /// this object keeps alive.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// A native failure to unsubscribe is rethrown here, so a caller removing a handler can see
        /// an exception.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Identical in structure to ChangedEvent, differing only in the args type and the native
      /// subscribe and unsubscribe functions.
      /// </summary>
      public class MovePartEvent : InteropEventHandler<MovePartEventArgs>
      {
        private AcqFifoGenTLMovePartEventCallback callback;

        public MovePartEvent()
        {
          // Maps the native args to MovePartEventArgs before raising.
          callback = (InstanceData sender, InstanceData arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MovePartEventArgs>(arg0));
        }

        /// <summary>
        /// Registers the stored MovePart callback under the id supplied by the base.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MovePartEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Identical in structure to ChangedEvent, typed for CompleteEventArgs.
      /// </summary>
      public class CompleteEvent : InteropEventHandler<CompleteEventArgs>
      {
        private AcqFifoGenTLCompleteEventCallback callback;

        public CompleteEvent()
        {
          // Maps the native args to CompleteEventArgs before raising.
          callback = (InstanceData sender, InstanceData arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CompleteEventArgs>(arg0));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Identical in structure to ChangedEvent, typed for OverrunEventArgs.
      /// </summary>
      public class OverrunEvent : InteropEventHandler<OverrunEventArgs>
      {
        private AcqFifoGenTLOverrunEventCallback callback;

        public OverrunEvent()
        {
          // Maps the native args to OverrunEventArgs before raising.
          callback = (InstanceData sender, InstanceData arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<OverrunEventArgs>(arg0));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_OverrunEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// The native callback carries no payload, so this handler is typed on the plain EventArgs
      /// alias.
      /// </summary>
      public class FlushedEvent : InteropEventHandler<EventArgs>
      {
        private AcqFifoGenTLFlushedEventCallback callback;

        public FlushedEvent()
        {
          // Only the sender needs converting; subscribers always receive EventArgs.Empty.
          callback = (InstanceData sender) => base.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FlushedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Each delegate's parameter list must match the native callback signature expected by the
      /// corresponding Subscribe import. Changing a parameter here without the native side would
      /// corrupt the call.
      /// </summary>
      public delegate void AcqFifoGenTLChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void AcqFifoGenTLMovePartEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void AcqFifoGenTLCompleteEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void AcqFifoGenTLOverrunEventCallback(InstanceData sender, [Out] InstanceData arg0);
      /// <summary>
      /// One parameter only, because the native Flushed callback supplies no event argument.
      /// </summary>
      public delegate void AcqFifoGenTLFlushedEventCallback(InstanceData sender);
    }

    /// <summary>
    /// Exposes the stored handle as IInteropHandle. It yields null when the field is null, which
    /// the GetHashCode guard below checks for.
    /// </summary>
    public sealed override IInteropHandle Handle { get { return (IInteropHandle)_interopHandle; } }
    /// <summary>
    /// Set only in constructors. Every member tests it against null before touching native code.
    /// </summary>
    private InteropHandle     _interopHandle; 

    /// <summary>
    /// Creates a native object with default settings. The native result is wrapped only after
    /// ThrowIfError passes, so a failed construction throws before any InteropHandle exists.
    /// </summary>
    public AcqFifoGenTL()
    {
      InstanceData resultData;
      // The returned value is the status, and resultData carries the new native instance.
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_(out resultData);
      instance.ThrowIfError();
      _interopHandle = new InteropHandle(resultData);

    }

    /// <summary>
    /// Creates the native object bound to the given frame grabber and video format. The VideoFormat
    /// property later reads that format back and has no setter.
    /// </summary>
    public AcqFifoGenTL( FrameGrabberGenTL frameGrabber, string videoFormat, bool autoPrepare)
    {
      InstanceData resultData;
      // The frame grabber is converted to its native pointer here. The string and flag are
      // marshalled as the import declares.
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Construct_0_std_shared_ptr_MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL__1_const_std_string_ref__2_bool(Conversion.ToHandle(frameGrabber), videoFormat , autoPrepare, out resultData);
      instance.ThrowIfError();
      _interopHandle = new InteropHandle(resultData);

    }

    /// <summary>
    /// Adopts an existing handle without calling native code. Nothing checks for null here, so a
    /// null handle produces an object whose members all throw ObjectDisposedException.
    /// </summary>
    internal AcqFifoGenTL(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Subscription is delegated to EventManager with event number 0. The remove accessor must use
    /// the same number for this event.
    /// </summary>
    public sealed override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // Subscribing or unsubscribing on an object with no handle throws instead of reaching
        // EventManager.
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        // The second type argument tells EventManager which InteropSupport handler class to create
        // for the native registration.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      remove
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        // Fully qualified, but it is the same EventManager the add accessor reaches through the
        // using directive.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }

    }

    /// <summary>
    /// Uses event number 1, distinct from the other four events so their subscriptions are kept
    /// apart.
    /// </summary>
    public sealed override event EventHandler<MovePartEventArgs> MovePart
    {
      add
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<MovePartEventArgs, InteropSupport.MovePartEvent>(Handle, 1, value);
      }
      remove
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MovePartEventArgs>(Handle, 1, value);
      }

    }

    /// <summary>
    /// Uses event number 2 for both add and remove.
    /// </summary>
    public sealed override event EventHandler<CompleteEventArgs> Complete
    {
      add
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<CompleteEventArgs, InteropSupport.CompleteEvent>(Handle, 2, value);
      }
      remove
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CompleteEventArgs>(Handle, 2, value);
      }

    }

    /// <summary>
    /// Uses event number 3 for both add and remove.
    /// </summary>
    public sealed override event EventHandler<OverrunEventArgs> Overrun
    {
      add
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<OverrunEventArgs, InteropSupport.OverrunEvent>(Handle, 3, value);
      }
      remove
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<OverrunEventArgs>(Handle, 3, value);
      }

    }

    /// <summary>
    /// Uses event number 4 and the payload-free FlushedEvent handler.
    /// </summary>
    public sealed override event EventHandler<EventArgs> Flushed
    {
      add
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<EventArgs, InteropSupport.FlushedEvent>(Handle, 4, value);
      }
      remove
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 4, value);
      }

    }

    /// <summary>
    /// The getter and setter each make one native round trip. Range checking of the port number, if
    /// any, happens natively and surfaces as an exception from ThrowIfError.
    /// </summary>
    public sealed override int CameraPort
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        int resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CameraPort(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        int returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CameraPort(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// Read-only, because only a getter import exists for this value.
    /// </summary>
    public sealed override int NumCameraPorts
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        int resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_NumCameraPorts(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        int returnValue = resultData;
        return returnValue;
      }
    }

    /// <summary>
    /// Each read makes a new native call and maps the result with Conversion.GetObject. Callers
    /// that read it repeatedly pay for a native round trip every time.
    /// </summary>
    public sealed override IAcqBrightness OwnedBrightnessParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedBrightnessParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqBrightness   >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern as the brightness parameters, typed as IAcqContrast.
    /// </summary>
    public sealed override IAcqContrast OwnedContrastParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedContrastParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqContrast   >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern, typed as IAcqCustomProperties.
    /// </summary>
    public sealed override IAcqCustomProperties OwnedCustomPropertiesParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedCustomPropertiesParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqCustomProperties   >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern, typed as IAcqExposure.
    /// </summary>
    public sealed override IAcqExposure OwnedExposureParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedExposureParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqExposure      >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern, typed as IAcqGenTLBuffers.
    /// </summary>
    public sealed override IAcqGenTLBuffers OwnedGenTLBuffersParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGenTLBuffersParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqGenTLBuffers  >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern, typed as IAcqROI.
    /// </summary>
    public sealed override IAcqROI OwnedROIParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedROIParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqROI           >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Same getter pattern, typed as IAcqTrigger.
    /// </summary>
    public sealed override IAcqTrigger OwnedTriggerParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedTriggerParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqTrigger       >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Readable and writable here, and also settable at construction through the autoPrepare
    /// argument of the second constructor.
    /// </summary>
    public sealed override bool AutoPrepareEnabled
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        bool resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_AutoPrepareEnabled(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        bool returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_AutoPrepareEnabled(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// The getter maps the native tree to a managed CoordinateSpaceTree. The setter sends the new
    /// tree back as its native pointer obtained through Conversion.ToHandle.
    /// </summary>
    public sealed override CoordinateSpaceTree CoordinateSpaceTree
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_CoordinateSpaceTree(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<CoordinateSpaceTree>(resultData);
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_CoordinateSpaceTree(Conversion.ToHandle(this), Conversion.ToHandle(value));
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// Returned as the general IFrameGrabber interface, whichever constructor or Connect call
    /// supplied it.
    /// </summary>
    public sealed override IFrameGrabber FrameGrabber
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_FrameGrabber(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IFrameGrabber     >(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Converted from the native pointer on every read, so each call returns a newly read string.
    /// </summary>
    public sealed override string VideoFormat
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        IntPtr resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_VideoFormat(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        string returnValue = Conversion.GetString(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Set through a native setter. Compare AcquiredPixelFormat below, which is a separate method
    /// with its own native entry point.
    /// </summary>
    public sealed override ImagePixelFormatConstants OutputPixelFormat
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        ImagePixelFormatConstants resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OutputPixelFormat(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_OutputPixelFormat(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// Read-only accessor for the transport parameter object, mapped through Conversion.GetObject
    /// like the other Owned*Params.
    /// </summary>
    public sealed override IAcqGigEVisionTransport OwnedGigEVisionTransportParams
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_OwnedGigEVisionTransportParams(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        var returnValue = Conversion.GetObject<IAcqGigEVisionTransport>(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Sent as UTF-8 on set and read back from a native pointer on get.
    /// </summary>
    public sealed override string SelectedSpaceName
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        IntPtr resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_SelectedSpaceName(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        string returnValue = Conversion.GetString(resultData);
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_SelectedSpaceName(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// The double is stored and reported by the native object without any conversion here.
    /// TimeoutEnabled is a separate flag with its own native calls.
    /// </summary>
    public sealed override double Timeout
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        double resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Timeout(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        double returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_Timeout(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// An independent boolean with its own get and set entries, marshalled as one byte.
    /// </summary>
    public sealed override bool TimeoutEnabled
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        bool resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_TimeoutEnabled(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        bool returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_TimeoutEnabled(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// Another one-byte boolean with native get and set entries.
    /// </summary>
    public sealed override bool ReducedLatencyModeEnabled
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        bool resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ReducedLatencyModeEnabled(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        bool returnValue = resultData;
        return returnValue;
      }
      set
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Set_ReducedLatencyModeEnabled(Conversion.ToHandle(this), value);
        instance.ThrowIfError();
      }
    }

    /// <summary>
    /// Read-only string, decoded with Conversion.GetString.
    /// </summary>
    public sealed override string Label
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        IntPtr resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_Label(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        string returnValue = Conversion.GetString(resultData);
        return returnValue;
      }
    }

    /// <summary>
    /// Returned as the raw native int. SuspendChangedEvent and ResumeAndRaiseChangedEvent are the
    /// calls that act on the suspension.
    /// </summary>
    public sealed override int ChangedEventSuspended
    {
      get
      {
        if( _interopHandle == null) throw new ObjectDisposedException("Handle");
        int resultData;
        InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Get_ChangedEventSuspended(Conversion.ToHandle(this), out resultData);
        instance.ThrowIfError();
        int returnValue = resultData;
        return returnValue;
      }
    }

    /// <summary>
    /// Passes the frame grabber's native pointer to the native Connect. Native errors are rethrown
    /// through ThrowIfError.
    /// </summary>
    public sealed override void Connect(IFrameGrabber framegrabber)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(Conversion.ToHandle(this), Conversion.ToHandle(framegrabber));
      instance.ThrowIfError();
    }

    /// <summary>
    /// Not an override, and neither constructor here calls it. It forwards to the native
    /// FinalConstruct_ entry on an instance that already exists.
    /// </summary>
    public void FinalConstruct()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_FinalConstruct_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }

    /// <summary>
    /// A method, not a property, backed by its own native entry point and distinct from
    /// OutputPixelFormat.
    /// </summary>
    public sealed override ImagePixelFormatConstants AcquiredPixelFormat()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      ImagePixelFormatConstants resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_AcquiredPixelFormat_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      var returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// The trigger number is written by the same native call that returns the image, so both values
    /// come from one acquisition.
    /// </summary>
    public sealed override IImage Acquire(out int triggerNumber)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Acquire_0_int32_t_ref_(Conversion.ToHandle(this), out triggerNumber, out resultData);
      instance.ThrowIfError();
      var returnValue = Conversion.GetObject<IImage >(resultData);
      return returnValue;
    }
    /// <summary>
    /// Returns the native int result unchanged.
    /// </summary>
    public sealed override int StartAcquire()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      int resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_StartAcquire_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      int returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// The caller supplies requestedTicket; the native side reports the ticket it served and the
    /// trigger number alongside the image.
    /// </summary>
    public sealed override IImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_(Conversion.ToHandle(this), requestedTicket, out ticket, out triggerNumber, out resultData);
      instance.ThrowIfError();
      var returnValue = Conversion.GetObject<IImage >(resultData);
      return returnValue;
    }
    /// <summary>
    /// Takes no arguments and returns nothing beyond the status check.
    /// </summary>
    public sealed override void Flush()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Flush_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    /// <summary>
    /// Like Flush, this is a status-only native call.
    /// </summary>
    public sealed override void Abort()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Abort_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    /// <summary>
    /// All three outputs come from a single native call, so they describe the FIFO at the same
    /// moment.
    /// </summary>
    public sealed override void GetFifoState(out int numPending, out int numReady, out bool busy)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_(Conversion.ToHandle(this), out numPending, out numReady, out busy);
      instance.ThrowIfError();
    }
    /// <summary>
    /// Returns the native boolean result. Failures inside the native call surface as exceptions,
    /// not as a false value.
    /// </summary>
    public sealed override  bool Prepare()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      bool resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_Prepare_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      bool returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// Calls the native const entry point and returns its boolean.
    /// </summary>
    public sealed override bool CanStart()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      bool resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_CanStart_const_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      bool returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// The id selects which scalar property is queried, and the native object supplies the value as
    /// a double.
    /// </summary>
    public sealed override  double DefaultValue(ScalarPropertyConstants id)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      double resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Conversion.ToHandle(this), id, out resultData);
      instance.ThrowIfError();
      double returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// Same id-keyed query, returning the native minimum.
    /// </summary>
    public sealed override  double MinValue(ScalarPropertyConstants id)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      double resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Conversion.ToHandle(this), id, out resultData);
      instance.ThrowIfError();
      double returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// Same id-keyed query, returning the native maximum.
    /// </summary>
    public sealed override  double MaxValue(ScalarPropertyConstants id)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      double resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants(Conversion.ToHandle(this), id, out resultData);
      instance.ThrowIfError();
      double returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// Boolean answer for the given id, marshalled as one byte.
    /// </summary>
    public sealed override bool IsPresent(ScalarPropertyConstants id)
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      bool resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants(Conversion.ToHandle(this), id, out resultData);
      instance.ThrowIfError();
      bool returnValue = resultData;
      return returnValue;
    }
    /// <summary>
    /// Forwards to native code. Any resulting Changed notification reaches managed subscribers
    /// through the event plumbing above.
    /// </summary>
    public sealed override void ResumeAndRaiseChangedEvent()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    /// <summary>
    /// Status-only native call. ChangedEventSuspended reports the native int afterwards.
    /// </summary>
    public sealed override void SuspendChangedEvent()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_SuspendChangedEvent_(Conversion.ToHandle(this));
      instance.ThrowIfError();
    }
    /// <summary>
    /// Maps the native metadata result to a managed TypeMeta through Conversion.GetObject.
    /// </summary>
    public sealed override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_GetTypeMeta_const_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      var returnValue = Conversion.GetObject<MivaNix.Meta.TypeMeta>(resultData);
      return returnValue;
    }
    /// <summary>
    /// Overrides object.ToString with native text. Like every other member, it throws
    /// ObjectDisposedException when there is no handle.
    /// </summary>
    public sealed override string ToString()
    {
      if( _interopHandle == null) throw new ObjectDisposedException("Handle");
      IntPtr resultData;
      InstanceData instance = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_AcqFifoGenTL_ToString_(Conversion.ToHandle(this), out resultData);
      instance.ThrowIfError();
      string returnValue = Conversion.GetString(resultData);
      return returnValue;
    }
    /// <summary>
    /// Hashes the native address, so two wrappers over the same native object get the same hash
    /// code.
    /// </summary>
    public sealed override int GetHashCode()
    {
      if( Handle == null) throw new ObjectDisposedException("Handle");

      // Handle.Address identifies the native object. Hashing it ties the hash code to that object,
      // not to this managed instance.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Two wrappers are equal when they refer to the same native address, even if they are
    /// different managed objects.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      // Returns false for null and for any object that is not an AcqFifoGenTL, before any handle
      // is read.
      if( !(obj is AcqFifoGenTL other) ) return false;

      // The hash comparison runs first and calls GetHashCode on both objects, so if either one has
      // no handle this line throws ObjectDisposedException instead of returning false.
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// Value equality over native addresses. Two nulls compare equal, and exactly one null compares
    /// unequal.
    /// </summary>
    public static bool operator ==( AcqFifoGenTL a, AcqFifoGenTL b)
    {
      // When a is null the result depends only on b, so a.Equals is never called on a null
      // reference.
      if( ReferenceEquals(a, null) )
        return ReferenceEquals(b, null);
    
      // b may be null here; Equals then returns false through its type test.
      return a.Equals(b);
    }

    /// <summary>
    /// Defined as the exact negation of ==, so it follows the same null and address rules.
    /// </summary>
    public static bool operator !=( AcqFifoGenTL a, AcqFifoGenTL b)
    {
      return !(a == b);
    }

  }

}
