/*
 * Declares the native entry points behind AcqFifoGigE and the handler classes that carry native
 * event callbacks into managed events. Every extern method returns an InstanceData status, and any
 * value it produces comes back through an out parameter. Apart from the two constructors, each
 * entry point takes the native object as an IntPtr instance or event source. Each of the five
 * nested event classes keeps one callback delegate that converts the native sender and argument
 * into managed objects and calls Raise. Their Subscribe and Unsubscribe overrides pass that
 * delegate and a subscriber id to the matching native function.
 */
#pragma warning disable 108 // 'XXX' hides inherited member 'YYY'. Use the new keyword if hiding was intended.
#pragma warning disable 1591 // Ignore "Missing XML Comment" warning

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
  using System;
  using System.Runtime.InteropServices;
  public sealed partial class AcqFifoGigE : MivaNix.Acquisition.Implementation.Internal.AcqFifoBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// Holds only static extern declarations, delegate types and nested handler classes. The only
    /// per-object state in it is the callback field inside each event handler instance.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// Every string parameter in this class is marshalled with this kind through
      /// [MarshalAs(LPUTF8Str)]. The value is written as an integer cast to UnmanagedType rather
      /// than named from the enum, so attributes can use it as a constant. String results do not
      /// use it, because they come back as IntPtr and are converted on the managed side.
      /// </summary>
      private const UnmanagedType LPUTF8Str = (UnmanagedType)48;

      /// <summary>
      /// These four delegate types share one shape: the native sender and an argument object, both
      /// as InstanceData. The handler lambdas below turn each into a managed object before raising
      /// the event. A change to the native callback signature has to be mirrored here, or the
      /// marshalled function pointer will not match what native code calls.
      /// </summary>
      public delegate void AcqFifoGigEChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
      public delegate void AcqFifoGigEMovePartEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
      public delegate void AcqFifoGigECompleteEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
      public delegate void AcqFifoGigEOverrunEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
      /// <summary>
      /// The Flushed callback carries only the sender, which is why FlushedEvent raises its event
      /// with System.EventArgs.Empty instead of converting an argument.
      /// </summary>
      public delegate void AcqFifoGigEFlushedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
      /// <summary>
      /// The new native object is written to _OutResult_, and the return value is only the call
      /// status. The parameterless AcqFifoGigE constructor checks that status before wrapping the
      /// result in an InteropHandle.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_([Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// frameGrabber is the handle produced by Conversion.ToHandle on a FrameGrabberGigE.
      /// videoFormat is sent as UTF-8 and autoPrepare as a one-byte bool. The new object arrives
      /// through _OutResult_ as with the parameterless form.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE__1_const_std_string_ref__2_bool")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Construct_0_std_shared_ptr_MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE__1_const_std_string_ref__2_bool(IntPtr frameGrabber, [MarshalAs(LPUTF8Str)]string videoFormat, [MarshalAs(UnmanagedType.I1)]bool autoPrepare, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// Getter entry points such as this one write the property value to _OutResult_ and return
      /// only a status. The wrapper therefore calls ThrowIfError on the return before it trusts or
      /// returns the out value.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CameraPort")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CameraPort(IntPtr instance, [Out]out int _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_NumCameraPorts")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_NumCameraPorts(IntPtr instance, [Out]out int _OutResult_);
      /// <summary>
      /// The Owned*Params getters hand back the sub-object as InstanceData rather than a plain
      /// value. The wrapper converts it with Conversion.GetObject to the matching interface type.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedBrightnessParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedBrightnessParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedContrastParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedContrastParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedCustomPropertiesParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedCustomPropertiesParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedExposureParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedExposureParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGigEVisionTransportParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGigEVisionTransportParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedROIParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedROIParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedTriggerParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedTriggerParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// MarshalAs(UnmanagedType.I1) marshals the bool as a single byte instead of the default
      /// four-byte Win32 BOOL. Each bool parameter and result in this class uses it, so the native
      /// side must use a one-byte bool in all of them.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_AutoPrepareEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_AutoPrepareEnabled(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_CoordinateSpaceTree(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The frame grabber comes back as InteropData and is converted to IFrameGrabber. This is the
      /// broader interface that the Connect entry point also accepts.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_FrameGrabber")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_FrameGrabber(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// String results such as VideoFormat, SelectedSpaceName, Label and ToString arrive as a raw
      /// IntPtr. The wrapper turns them into managed strings with Conversion.GetString after the
      /// status check.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_VideoFormat")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_VideoFormat(IntPtr instance, [Out]out IntPtr _OutResult_);
      /// <summary>
      /// The pixel format enum crosses the boundary as its underlying integer value. Any change to
      /// ImagePixelFormatConstants values has to match the native enumeration.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OutputPixelFormat")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OutputPixelFormat(IntPtr instance, [Out]out MivaNix.Acquisition.ImagePixelFormatConstants _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGenTLBuffersParams")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_OwnedGenTLBuffersParams(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_SelectedSpaceName(IntPtr instance, [Out]out IntPtr _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Timeout")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Timeout(IntPtr instance, [Out]out double _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_TimeoutEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_TimeoutEnabled(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ReducedLatencyModeEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ReducedLatencyModeEnabled(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Label")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_Label(IntPtr instance, [Out]out IntPtr _OutResult_);
      /// <summary>
      /// The suspension state is reported as an int rather than a bool; the wrapper returns it
      /// unchanged.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Get_ChangedEventSuspended(IntPtr instance, [Out]out int _OutResult_);
      /// <summary>
      /// Setter entry points take the new value by value and return only a status. No out value is
      /// involved, so the wrapper only checks the status.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CameraPort")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CameraPort(IntPtr instance, int newVal);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_AutoPrepareEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_AutoPrepareEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]bool newVal);
      /// <summary>
      /// The tree is passed as the IntPtr that Conversion.ToHandle yields for the managed
      /// CoordinateSpaceTree object.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_CoordinateSpaceTree(IntPtr instance, IntPtr newVal);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_OutputPixelFormat")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_OutputPixelFormat(IntPtr instance, MivaNix.Acquisition.ImagePixelFormatConstants newVal);
      /// <summary>
      /// The space name goes to native code as UTF-8 through the LPUTF8Str marshalling kind.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(LPUTF8Str)]string newVal);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_Timeout")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_Timeout(IntPtr instance, double newVal);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_TimeoutEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_TimeoutEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]bool newVal);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_ReducedLatencyModeEnabled")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Set_ReducedLatencyModeEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)]bool value);
      /// <summary>
      /// Connect accepts any IFrameGrabber handle, while the three-argument constructor entry point
      /// is typed for a FrameGrabberGigE.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(IntPtr instance, IntPtr framegrabber);
      /// <summary>
      /// Takes only the instance and returns only a status; the wrapper method of the same name
      /// adds nothing beyond the null check and ThrowIfError.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FinalConstruct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FinalConstruct_(IntPtr instance);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_AcquiredPixelFormat_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_AcquiredPixelFormat_(IntPtr instance, [Out]out MivaNix.Acquisition.ImagePixelFormatConstants _OutResult_);
      /// <summary>
      /// One call returns two results. The trigger number goes to triggerNumber and the image
      /// object to _OutResult_, which the wrapper converts to IImage.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Acquire_0_int32_t_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Acquire_0_int32_t_ref_(IntPtr instance, [Out]out int triggerNumber, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The int result is passed back by the wrapper unchanged as the return value of
      /// StartAcquire.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_StartAcquire_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_StartAcquire_(IntPtr instance, [Out]out int _OutResult_);
      /// <summary>
      /// requestedTicket goes in by value. ticket, triggerNumber and the image come back through
      /// three out parameters in the same call.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_(IntPtr instance, int requestedTicket, [Out]out int ticket, [Out]out int triggerNumber, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Flush_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Flush_(IntPtr instance);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Abort_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Abort_(IntPtr instance);
      /// <summary>
      /// Three results come back through out parameters in one native call: two int counts and a
      /// one-byte bool. There is no _OutResult_ here.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_(IntPtr instance, [Out]out int numPending, [Out]out int numReady, [Out, MarshalAs(UnmanagedType.I1)]out bool busy);
      /// <summary>
      /// Prepare reports its outcome as a one-byte bool in _OutResult_, separate from the status
      /// return.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Prepare_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_Prepare_(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CanStart_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CanStart_const_(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      /// <summary>
      /// DefaultValue, MinValue, MaxValue and IsPresent all take a ScalarPropertyConstants id,
      /// which is marshalled as its integer value. The first three report a double and IsPresent a
      /// one-byte bool.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants(IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants(IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants(IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants(IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out, MarshalAs(UnmanagedType.I1)]out bool _OutResult_);
      /// <summary>
      /// Resume and suspend take only the instance. Their effect shows on the managed side through
      /// ChangedEventSuspended and the Changed event.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ResumeAndRaiseChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_SuspendChangedEvent_(IntPtr instance);
      /// <summary>
      /// The type metadata object comes back as InstanceData, which the wrapper converts to
      /// MivaNix.Meta.TypeMeta.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_GetTypeMeta_const_(IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ToString_(IntPtr instance, [Out]out IntPtr _OutResult_);
      /// <summary>
      /// Each Subscribe entry point receives the subscriber id chosen by the managed event accessor
      /// and the callback delegate, marshalled as a function pointer. It also receives
      /// releaseGCHandle, a pointer the handler gets from its base class and passes on without
      /// reading it.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoGigEChangedEventCallback callback, IntPtr releaseGCHandle);
      /// <summary>
      /// Unsubscribe identifies the registration by instance and subscriber id alone; no delegate
      /// is passed. The id must match the one given to Subscribe.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoGigEMovePartEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoGigECompleteEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoGigEOverrunEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoGigEFlushedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      
      /// <summary>
      /// Adapts native Changed callbacks to InteropEventHandler&lt;ChangedEventArgs&gt;. The base
      /// class decides when to call the Subscribe and Unsubscribe overrides, and Raise delivers to
      /// managed subscribers.
      /// </summary>
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// The delegate is kept in a field rather than created on each Subscribe call, so it stays
        /// reachable as long as this handler object does. A delegate handed to native code as a
        /// function pointer must not be collected while native code can still invoke it.
        /// </summary>
        private AcqFifoGigEChangedEventCallback callback;
        
        public ChangedEvent()
        {
          // Converts the native sender to object and arg0 to ChangedEventArgs with
          // Conversion.GetObject, then raises. Both conversions run on whatever thread the native
          // side uses to invoke the callback.
          callback = (sender, arg0) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }

        /// <summary>
        /// eventSource is the native instance. The stored callback is passed, not a new lambda, and
        /// a failed status throws through ThrowIfError.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Removes the native registration for this subscriber id; a failed status throws through
        /// ThrowIfError.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      /// <summary>
      /// Adapts native MovePart callbacks to InteropEventHandler&lt;MovePartEventArgs&gt;, with the
      /// same structure as ChangedEvent.
      /// </summary>
      public class MovePartEvent : Cognex.Rbbt.Interop.InteropEventHandler<MovePartEventArgs>
      {
        /// <summary>
        /// Held in a field for the same reason as in ChangedEvent: native code keeps a function
        /// pointer to it after Subscribe returns.
        /// </summary>
        private AcqFifoGigEMovePartEventCallback callback;
        
        public MovePartEvent()
        {
          // arg0 is converted to MovePartEventArgs before Raise, so a mismatch between the native
          // argument type and this generic argument surfaces inside the callback.
          callback = (sender, arg0) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MovePartEventArgs>(arg0));
          };
        }

        /// <summary>
        /// Registers the stored callback for MovePart; the subscriber id comes from the caller and
        /// a failed status throws.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Unregisters by id only; the callback field stays set, so the same handler object can
        /// subscribe again.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_MovePartEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      /// <summary>
      /// Adapts native Complete callbacks to InteropEventHandler&lt;CompleteEventArgs&gt;, with the
      /// same structure as ChangedEvent.
      /// </summary>
      public class CompleteEvent : Cognex.Rbbt.Interop.InteropEventHandler<CompleteEventArgs>
      {
        /// <summary>
        /// Kept alive in a field while native code may hold its function pointer.
        /// </summary>
        private AcqFifoGigECompleteEventCallback callback;
        
        public CompleteEvent()
        {
          // arg0 is converted to CompleteEventArgs and the sender to object before Raise.
          callback = (sender, arg0) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CompleteEventArgs>(arg0));
          };
        }

        /// <summary>
        /// Registers the stored Complete callback under the given subscriber id; the status is
        /// checked with ThrowIfError.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Unregisters the Complete callback for this subscriber id; a failed status throws.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_CompleteEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      /// <summary>
      /// Adapts native Overrun callbacks to InteropEventHandler&lt;OverrunEventArgs&gt;, with the
      /// same structure as ChangedEvent.
      /// </summary>
      public class OverrunEvent : Cognex.Rbbt.Interop.InteropEventHandler<OverrunEventArgs>
      {
        /// <summary>
        /// Kept alive in a field while native code may hold its function pointer.
        /// </summary>
        private AcqFifoGigEOverrunEventCallback callback;
        
        public OverrunEvent()
        {
          // arg0 is converted to OverrunEventArgs and the sender to object before Raise.
          callback = (sender, arg0) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<OverrunEventArgs>(arg0));
          };
        }

        /// <summary>
        /// Registers the stored Overrun callback under the given subscriber id; the status is
        /// checked with ThrowIfError.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Unregisters the Overrun callback for this subscriber id; a failed status throws.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_OverrunEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      /// <summary>
      /// Adapts native Flushed callbacks to InteropEventHandler&lt;System.EventArgs&gt;. It is the
      /// only handler here whose native callback has no argument object.
      /// </summary>
      public class FlushedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
      {
        /// <summary>
        /// Kept alive in a field while native code may hold its function pointer.
        /// </summary>
        private AcqFifoGigEFlushedEventCallback callback;
        
        public FlushedEvent()
        {
          // Only the sender is converted. The event argument is always System.EventArgs.Empty,
          // since the native callback supplies none.
          callback = (sender) => {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the stored Flushed callback under the given subscriber id; the status is
          // checked with ThrowIfError.
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          // Unregisters the Flushed callback for this subscriber id; a failed status throws.
          MivaNix_Acquisition_GigE_Implementation_Internal_AcqFifoGigE_FlushedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
#pragma warning restore 1591
#pragma warning restore 108
