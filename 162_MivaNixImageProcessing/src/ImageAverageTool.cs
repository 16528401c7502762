/*
 * Wraps a native image-averaging tool object so managed code can configure it, run it and read
 * back its average and standard-deviation images. Every property and method takes the same path:
 * check that _interopHandle exists, call the matching extern in InteropSupport with this object's
 * native address, turn the returned status into an exception through ThrowIfError, and only then
 * convert any out value into a managed wrapper or string. Events run the other way: subscribing
 * hands a nested helper class to EventManager, and that helper's stored delegate is called by
 * native code and re-raised to managed handlers. The only state is _interopHandle, which only the
 * two constructors assign.
 */
namespace MivaNix.ImageProcessing {
  using System;
  using System.Runtime.InteropServices;

  using Cognex.Rbbt.Interop;

  /// <summary>
  /// Provides an interface to the image averaging operations
  /// </summary>
  public sealed class ImageAverageTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject {

    /// <summary>
    /// Wraps a native instance that already exists, so unlike the public constructor it calls no
    /// native construct function and cannot fail with a native error. Whatever handle is passed
    /// becomes the identity used by Equals and GetHashCode. A null handle would make every later
    /// member throw ObjectDisposedException.
    /// </summary>
    internal ImageAverageTool(Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }

    /// <summary>
    /// Holds everything that crosses the managed/native boundary: the callback delegate signatures,
    /// one event bridge class per event, and the extern entry points. Each extern returns an
    /// InstanceData that acts as a status, and the callers check it with ThrowIfError. Any result
    /// comes back through an out parameter, so a failed call never reaches the code that reads that
    /// out value.
    /// </summary>
    private class InteropSupport {
#region Event support
  #region delegates

  /// <summary>
  /// The delegate signatures describe how native code calls back into managed code. Changed and
  /// NameChanging pass the sender plus one event-argument instance. Ran and Running pass only the
  /// sender. The [Out] marshaling attribute on arg0 is part of the signature that the native side
  /// is called through.
  /// </summary>
  public delegate void ImageAverageToolChangedEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out] Cognex.Rbbt.Interop.InstanceData arg0);

  public delegate void ImageAverageToolRanEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender);

  public delegate void ImageAverageToolRunningEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender);

  public delegate void ImageAverageToolNameChangingEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out] Cognex.Rbbt.Interop.InstanceData arg0);

  #endregion

  #region event helper classes

  /// <summary>
  /// Bridges the native Changed notification to managed subscribers: native code invokes the stored
  /// callback, which converts both native instances into managed objects and raises the event
  /// through the base handler.
  /// </summary>
  public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {

    public ChangedEvent() {
      callback = ImageAverageToolChangedEventCallback;
    }

    /// <summary>
    /// Keeping the delegate in a field holds a managed reference to it for as long as this helper
    /// lives. A delegate that was only passed to native code as a function pointer could otherwise
    /// be garbage-collected while native code still calls it.
    /// </summary>
    private ImageAverageToolChangedEventCallback callback;

    /// <summary>
    /// Runs when native code fires the event. The sender is converted as a plain object, so
    /// subscribers receive whatever managed wrapper Conversion.GetObject produces for that native
    /// instance, not necessarily this same ImageAverageTool reference.
    /// </summary>
    void ImageAverageToolChangedEventCallback(
          Cognex.Rbbt.Interop.InstanceData sender,
          Cognex.Rbbt.Interop.InstanceData arg0) {
      // Conversion happens before Raise, so handlers only ever see managed types, never raw
      // InstanceData.
      Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
            Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
    }

    /// <summary>
    /// Registers the stored callback with the native event source under subscriberId. The
    /// releaseGCHandleFP pointer is passed through unchanged to native code. A native failure
    /// becomes an exception, so the subscription is not silently lost.
    /// </summary>
    protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
      MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }

    /// <summary>
    /// Removes the native registration for subscriberId. It must use the same id given to
    /// Subscribe, or a different registration, or none, is removed.
    /// </summary>
    protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
      MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
  }

  /// <summary>
  /// Same bridge pattern as ChangedEvent, but the native callback carries no argument instance, so
  /// subscribers always get EventArgs.Empty.
  /// </summary>
  public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

    public RanEvent() {
      callback = ImageAverageToolRanEventCallback;
    }

    /// <summary>
    /// Kept in a field so the delegate stays reachable while native code holds its function
    /// pointer.
    /// </summary>
    private ImageAverageToolRanEventCallback callback;

    void ImageAverageToolRanEventCallback(
          Cognex.Rbbt.Interop.InstanceData sender) {
      // EventArgs.Empty is a shared instance, so no allocation is made per notification.
      Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
    }

    /// <summary>
    /// The subscribe entry point is specific to Ran. Passing this callback to another event's entry
    /// point would route the wrong notifications here.
    /// </summary>
    protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
      MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }

    protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
      MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
  }

  /// <summary>
  /// Same shape as RanEvent, bound to the Running notification. The only difference is which native
  /// subscribe and unsubscribe entry points it calls.
  /// </summary>
  public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

    public RunningEvent() {
      callback = ImageAverageToolRunningEventCallback;
    }

    /// <summary>
    /// Kept in a field so the delegate outlives every native call to it.
    /// </summary>
    private ImageAverageToolRunningEventCallback callback;

    void ImageAverageToolRunningEventCallback(
          Cognex.Rbbt.Interop.InstanceData sender) {
      Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
    }

    /// <summary>
    /// Errors from native registration surface as exceptions from the event's add accessor.
    /// </summary>
    protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
      MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }

    protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
      MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
  }

  /// <summary>
  /// Bridges NameChanging. The second argument is converted to CancelChangingStringEventArgs, so
  /// handlers receive that type rather than plain EventArgs.
  /// </summary>
  public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs> {

    public NameChangingEvent() {
      callback = ImageAverageToolNameChangingEventCallback;
    }

    /// <summary>
    /// Kept in a field for the same reason as the other helpers: native code keeps calling through
    /// this delegate after Subscribe returns.
    /// </summary>
    private ImageAverageToolNameChangingEventCallback callback;

    void ImageAverageToolNameChangingEventCallback(
          Cognex.Rbbt.Interop.InstanceData sender,
          Cognex.Rbbt.Interop.InstanceData arg0) {
      // Both native instances are converted before raising. The args object handlers see is
      // whatever GetObject returns for arg0.
      Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
            Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
    }

    /// <summary>
    /// Registration failures throw here rather than being swallowed, so an add on NameChanging
    /// either succeeds or raises an exception.
    /// </summary>
    protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
      MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }

    protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
      MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
  }

  #endregion
#endregion

#region FFI methods
    /// <summary>
    /// The constructor entry point takes no instance. It writes the new native object to the out
    /// parameter and returns a status that the caller checks before using that object.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Construct_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Construct_(out InstanceData _OutResult_);

    /// <summary>
    /// Getter entry points take the native address of the tool as instance and write the property
    /// value to the out parameter. Object-typed values come back as InstanceData, and enum and bool
    /// values come back directly.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_AverageImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_AverageImage(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// The enum is marshaled by value, so the managed enum's underlying type has to match what the
    /// native side writes.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_CurrentRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_CurrentRecordEnable(IntPtr instance, out ImageAverageCurrentRecordConstants _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_InputImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordDiagEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordDiagEnable(IntPtr instance, out ImageAverageLastRunRecordDiagConstants _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordEnable(IntPtr instance, out ImageAverageLastRunRecordConstants _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Region")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Region(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_RunParams")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_RunParams(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_StandardDeviationImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_StandardDeviationImage(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// UnmanagedType.I1 marshals the bool as a single byte. The default bool marshaling would use
    /// four bytes and could misread what the native side writes.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_FailOnInvalidDataBinding")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Inputs")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// The name comes back as a raw pointer, not a string. The Name getter converts it with
    /// Conversion.GetString.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Name")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Outputs")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_RunStatus")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Enabled")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

    /// <summary>
    /// The ID is a pointer as well and is converted the same way as Name.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_ID")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_Parent")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// The suspended state is read as an int, not a bool.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Get_ChangedEventSuspended")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

    /// <summary>
    /// Setter entry points return only a status. Object-typed values are passed as native addresses
    /// (IntPtr), and enums and bools are passed by value.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_CurrentRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_CurrentRecordEnable(IntPtr instance, ImageAverageCurrentRecordConstants newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_InputImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_InputImage(IntPtr instance, IntPtr newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordDiagEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordDiagEnable(IntPtr instance, ImageAverageLastRunRecordDiagConstants newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordEnable(IntPtr instance, ImageAverageLastRunRecordConstants newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_Region")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_Region(IntPtr instance, IntPtr newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_RunParams")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_RunParams(IntPtr instance, IntPtr newVal);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_FailOnInvalidDataBinding")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

    /// <summary>
    /// LPUTF8Str makes the marshaler pass the managed string as UTF-8 text to the native side.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_Name")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_Enabled")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Set_Parent")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Set_Parent(IntPtr instance, IntPtr value);

    /// <summary>
    /// Both record-creation entry points return a new native record instance through the out
    /// parameter.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_CreateCurrentRecord_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_CreateLastRunRecord_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// Run passes only the instance. Its outcome reaches managed code only as the returned status.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Run_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Run_(IntPtr instance);

    /// <summary>
    /// Takes the copy mode by value and returns the copied tool as an InstanceData that CopyBase
    /// converts to ITool.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_GetContainerAsILinkManager_const_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

    /// <summary>
    /// No out value. Any failure in the run-condition check arrives only as the returned status.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_CheckRunConditionsSelf_const_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_CheckRunConditionsSelf_const_(IntPtr instance);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_IsCheckRunConditionsDelegateToOwner_const_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

    /// <summary>
    /// Suspend and resume are separate native calls with no out values, each returning a status
    /// only.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_ResumeAndRaiseChangedEvent_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_SuspendChangedEvent_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_SuspendChangedEvent_(IntPtr instance);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_GetTypeMeta_const_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_ToString_")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

    /// <summary>
    /// These static entry points take no instance and write a long through the out parameter, keyed
    /// by the same names as the Sf constants declared on the class.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfLastRunRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfLastRunRecordDiagEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfCurrentRecordEnable")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfInputImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfInputImage(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfRegion")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfRegion(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfRunParams")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfRunParams(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfAverageImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfAverageImage(out long _OutResult_);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfStandardDeviationImage")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_Member_Get_SfStandardDeviationImage(out long _OutResult_);

    /// <summary>
    /// The callback parameter is typed with the delegate, so the marshaler passes native code a
    /// function pointer for it. This is why each helper class has to keep its delegate reachable.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Subscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ImageAverageToolChangedEventCallback callback, IntPtr releaseGCHandle);

    /// <summary>
    /// Unsubscribe takes only the instance and the subscriber id, so the id alone identifies which
    /// registration to remove.
    /// </summary>
    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Subscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, ImageAverageToolRanEventCallback callback, IntPtr releaseGCHandle);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Subscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, ImageAverageToolRunningEventCallback callback, IntPtr releaseGCHandle);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Subscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, ImageAverageToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

    [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_ImageAverageTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
#endregion
  }

  /// <summary>
  /// The only state this wrapper keeps. Every member tests it for null before touching native code,
  /// and a null value produces ObjectDisposedException instead of a call with an invalid address.
  /// </summary>
  private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

  /// <summary>
  /// Each constant is a distinct power of two, so they occupy separate bits and can be combined
  /// with bitwise OR. For example, SfInputImage | SfRegion = 1024 | 2048 = 3072, and 3072 &amp;
  /// SfRegion is non-zero, which shows the Region bit is set.
  /// </summary>
  public const long SfLastRunRecordEnable = 128;
  public const long SfLastRunRecordDiagEnable = 256;
  public const long SfCurrentRecordEnable = 512;
  public const long SfInputImage = 1024;
  public const long SfRegion = 2048;
  public const long SfRunParams = 4096;
  public const long SfAverageImage = 8192;
  public const long SfStandardDeviationImage = 16384;

  /// <summary>
  /// Exposes the same object as _interopHandle, through the interface type. GetHashCode and Equals
  /// read it through this property.
  /// </summary>
  public override Cognex.Rbbt.Interop.IInteropHandle Handle {
    get { return _interopHandle; }
  }
  
  /// <summary>
  /// Creates a fresh native tool. The status is checked before the handle is built, so if native
  /// construction fails the constructor throws and no wrapper with a half-made handle exists.
  /// </summary>
  public ImageAverageTool() {
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Construct_(out _interopInstance);
    _interopResult.ThrowIfError();
    _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_interopInstance); 
  }
  
  /// <summary>
  /// Subscriptions go through EventManager with this tool's handle, event key 0 and the handler.
  /// The helper type argument names which InteropSupport bridge class carries this event.
  /// </summary>
  public override event EventHandler<ChangedEventArgs> Changed {
    add {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Key 0 must be the same in add and remove, because Unsubscribe locates the subscription by
      // handle and key together with the handler.
      Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
    }
    remove {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
    }
  }
  
  /// <summary>
  /// Uses event key 1 and the RanEvent bridge. The key differs from the other events so the four
  /// subscriptions on one handle stay apart.
  /// </summary>
  public override event EventHandler<System.EventArgs> Ran {
    add {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Changing this key without changing the one in remove would leave handlers that can never
      // be removed.
      Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
    }
    remove {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
    }
  }
  
  /// <summary>
  /// Uses event key 2 and the RunningEvent bridge. It follows the same add/remove pairing rule as
  /// the other events.
  /// </summary>
  public override event EventHandler<System.EventArgs> Running {
    add {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
    }
    remove {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
    }
  }
  
  /// <summary>
  /// Uses event key 3 and the NameChangingEvent bridge, so handlers receive
  /// CancelChangingStringEventArgs.
  /// </summary>
  public override event EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging {
    add {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
    }
    remove {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
    }
  }
  
  /// <summary>
  /// Read-only. Each read asks the native tool again and converts the result, so the value reflects
  /// the native state at the time of the call, not a value cached here.
  /// </summary>
  public Image8Grey AverageImage {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      // Conversion.ToHandle(this) supplies the native address of this tool to every entry point.
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_AverageImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      // The conversion happens only after ThrowIfError, so a failed native call never reaches
      // GetObject with an unset instance.
      return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_interopInstance); 
    }
  }
  
  /// <summary>
  /// Read and written as the enum value itself. The setter returns nothing, and native rejection
  /// surfaces as an exception from ThrowIfError.
  /// </summary>
  public MivaNix.ImageProcessing.ImageAverageCurrentRecordConstants CurrentRecordEnable {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      MivaNix.ImageProcessing.ImageAverageCurrentRecordConstants result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // The setter chains ThrowIfError onto the call directly, because there is no out value to
      // protect.
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// The getter converts the native image to Image8Grey. The setter passes the native address of
  /// the given image, obtained with Conversion.ToHandle.
  /// </summary>
  public Image8Grey InputImage {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_interopInstance); 
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Only the address of value crosses to native code. The managed Image8Grey object itself is
      // not stored on this wrapper.
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Same enum get/set pattern as CurrentRecordEnable, with its own constants type.
  /// </summary>
  public MivaNix.ImageProcessing.ImageAverageLastRunRecordDiagConstants LastRunRecordDiagEnable {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      MivaNix.ImageProcessing.ImageAverageLastRunRecordDiagConstants result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Same enum get/set pattern again, with the last-run record constants type.
  /// </summary>
  public MivaNix.ImageProcessing.ImageAverageLastRunRecordConstants LastRunRecordEnable {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      MivaNix.ImageProcessing.ImageAverageLastRunRecordConstants result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Exposed through the IRegion interface. Whatever concrete region the native side holds is
  /// converted with GetObject&lt;IRegion&gt;.
  /// </summary>
  public IRegion Region {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_interopInstance); 
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // The setter sends only the native address of the region, so assigning a region object that
      // has no native handle cannot be represented here.
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
    }
  }
  
  /// <summary>
  /// The run parameters object is typed as ImageAverage. The getter converts the native instance,
  /// and the setter passes the given object's native address.
  /// </summary>
  public MivaNix.ImageProcessing.ImageAverage RunParams {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.ImageAverage>(_interopInstance); 
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Read-only, like AverageImage. It is fetched from native code on every access.
  /// </summary>
  public Image8Grey StandardDeviationImage {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_StandardDeviationImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_interopInstance); 
    }
  }
  
  /// <summary>
  /// The bool crosses as one byte in both directions, matching the I1 marshaling on both externs.
  /// </summary>
  public override bool FailOnInvalidDataBinding {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      bool result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Read-only. The collection is produced by native code and converted on each access.
  /// </summary>
  public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_interopInstance); 
    }
  }
  
  /// <summary>
  /// The getter converts a native pointer to a managed string. The setter sends the string as
  /// UTF-8.
  /// </summary>
  public override string Name {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      IntPtr result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      // GetString runs only after the status check, so it never receives a pointer from a failed
      // call.
      return Cognex.Rbbt.Interop.Conversion.GetString(result);
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      // The new name goes straight to native code.
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Read-only, mirroring Inputs, with its own entry point.
  /// </summary>
  public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_interopInstance); 
    }
  }
  
  /// <summary>
  /// Returned through the IRunStatus interface and re-read from native code on every access.
  /// </summary>
  public override IRunStatus RunStatus {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_interopInstance); 
    }
  }
  
  /// <summary>
  /// Same one-byte bool get/set pattern as FailOnInvalidDataBinding.
  /// </summary>
  public override bool Enabled {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      bool result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Read-only. The identifier is fetched and converted from a native pointer on each call.
  /// </summary>
  public override string ID {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      IntPtr result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(result);
    }
  }
  
  /// <summary>
  /// The getter converts the native parent to IObject. The setter passes the new parent's native
  /// address.
  /// </summary>
  public override Cognex.Rbbt.IObject Parent {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      Cognex.Rbbt.Interop.InstanceData _interopInstance;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
      _interopResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_interopInstance); 
    }
    set {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
    }
  }
  
  /// <summary>
  /// Read-only. The value comes straight from native code as an int.
  /// </summary>
  public override int ChangedEventSuspended {
    get {
      if (_interopHandle == null) {
        throw new System.ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _interopResult;
      int result;
      _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
      _interopResult.ThrowIfError();
      return result;
    }
  }
  
  /// <summary>
  /// Asks native code to build a new record and converts it to Record. Each call goes to native
  /// code again.
  /// </summary>
  public override Record CreateCurrentRecord() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_interopInstance); 
  }
  
  /// <summary>
  /// Same flow as CreateCurrentRecord, using the last-run entry point.
  /// </summary>
  public override Record CreateLastRunRecord() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_interopInstance); 
  }
  
  /// <summary>
  /// Runs the native tool synchronously from the caller's point of view. Any native failure is
  /// rethrown here by ThrowIfError.
  /// </summary>
  public override void Run() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }
  
  /// <summary>
  /// The copy mode is passed to native code unchanged. The copy is returned as ITool, converted
  /// from the native instance.
  /// </summary>
  public override ITool CopyBase(ToolCopyModeConstants copyMode) {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _interopInstance);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_interopInstance); 
  }
  
  /// <summary>
  /// Returns the container as an ILinkManager converted from native data, after the usual status
  /// check.
  /// </summary>
  public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_interopInstance); 
  }
  
  /// <summary>
  /// Produces no value. The method returns normally, or ThrowIfError throws on the native status.
  /// </summary>
  public override void CheckRunConditionsSelf() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }
  
  /// <summary>
  /// The answer is decided by native code and passed back as a one-byte bool.
  /// </summary>
  public override bool IsCheckRunConditionsDelegateToOwner() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    bool result;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
    _interopResult.ThrowIfError();
    return result;
  }
  
  /// <summary>
  /// This call and SuspendChangedEvent are separate native calls. Both return only a status, so a
  /// failure in either surfaces as an exception.
  /// </summary>
  public override void ResumeAndRaiseChangedEvent() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }
  
  /// <summary>
  /// Has no return value. The suspended state can be observed through ChangedEventSuspended.
  /// </summary>
  public override void SuspendChangedEvent() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }
  
  /// <summary>
  /// The type metadata is produced by native code and converted to TypeMeta.
  /// </summary>
  public override MivaNix.Meta.TypeMeta GetTypeMeta() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    Cognex.Rbbt.Interop.InstanceData _interopInstance;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _interopInstance);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_interopInstance); 
  }
  
  /// <summary>
  /// The text comes from native code. Unlike most ToString overrides, this one throws
  /// ObjectDisposedException when the handle is null.
  /// </summary>
  public override string ToString() {
    if (_interopHandle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    Cognex.Rbbt.Interop.InstanceData _interopResult;
    IntPtr result;
    _interopResult = InteropSupport.MivaNix_ImageProcessing_ImageAverageTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
    _interopResult.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetString(result);
  }
  
  /// <summary>
  /// The hash is derived from the native address, so all wrappers over one native instance hash
  /// alike. Calling it on an object without a handle throws, and so does any Equals call that
  /// reaches it.
  /// </summary>
  public override int GetHashCode() {
    if (Handle == null) {
      throw new System.ObjectDisposedException("Handle");
    }
    return Handle.Address.GetHashCode();
  }

  /// <summary>
  /// Returns false for null or for any object that is not an ImageAverageTool, because the type
  /// pattern does not match null. Otherwise it compares the hashes first and then the addresses
  /// themselves.
  /// </summary>
  public override bool Equals(object obj) {
    if (!(obj is ImageAverageTool other)) {
      return false;
    }
    // Equality compares native addresses. Two wrappers over the same native instance are therefore
    // equal even when they are different managed objects.
    return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
  }
  /// <summary>
  /// Two null references are equal, and a null on the left is unequal to any non-null right.
  /// Otherwise the comparison goes to Equals, which also handles a null on the right.
  /// </summary>
  public static bool operator==(ImageAverageTool a, ImageAverageTool b) {
    // The casts to object use reference comparison. Writing a == null here would call this
    // operator again.
    if ((object) a == null) {
      return (object) b == null;
    }
    return a.Equals(b);
  }
  /// <summary>
  /// Defined as the negation of == so the two operators can never disagree.
  /// </summary>
  public static bool operator!=(ImageAverageTool a, ImageAverageTool b) { 
    return !(a == b);
  }

}
}
