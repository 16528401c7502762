/*
 * Declares the native entry points behind CreateGraphicLabelTool, plus the event handler classes
 * that turn native callbacks into .NET events. Every import returns an InstanceData status, and
 * any result comes back through an out parameter. Construction and the Sf member reads take no
 * instance pointer. Every other import takes the instance pointer first. The wrapper in the other
 * partial file calls these imports and passes each status to ThrowIfError. It then converts
 * returned pointers with Conversion. Each of the four event classes stores one callback delegate,
 * passes it to the matching native Subscribe import, and turns each native invocation into a Raise
 * call.
 */
namespace   MivaNix.Geometry

{
    using System.Runtime.InteropServices;

    using Cognex.Rbbt.Interop;

    public sealed partial class CreateGraphicLabelTool
    {
        
/// <summary>
/// This class is private and nested in the tool, so only the tool's own members can reach these
/// imports. Its public event classes are named as type arguments to EventManager in the tool's
/// event accessors.
/// </summary>
private class InteropSupport
{

/// <summary>
/// Holds the one library name that every DllImport below uses, so all entry points resolve against
/// the same native module.
/// </summary>
private static class InteropDll
{
    /// <summary>
    /// The runtime loads the library by this name through the platform's native library search, so
    /// changing it redirects every import at once. Each EntryPoint string must be exported by that
    /// file, or the first call to that import fails with EntryPointNotFoundException.
    /// </summary>
    public const string Name = "MivaNix.Geometry.ffi.dll";
}

/// <summary>
/// Creates a native instance and writes it to the out parameter. The return value is only the
/// status, and the public constructor checks it before wrapping the out value.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Construct_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Construct_(out InstanceData _OutResult_);

/// <summary>
/// This is the shape of every Get_ import: instance pointer in, value copied out, status returned.
/// Enum out types must match the native underlying size, or the value read back is wrong.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_CurrentRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_CurrentRecordEnable(System.IntPtr instance, out CreateGraphicLabelCurrentRecordConstants _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordDiagEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out CreateGraphicLabelLastRunRecordDiagConstants _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_LastRunRecordEnable(System.IntPtr instance, out CreateGraphicLabelLastRunRecordConstants _OutResult_);

/// <summary>
/// Color32 crosses the boundary by value in both the getter and the Set_OutputColor import, so its
/// managed layout must match the native one field for field.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_OutputColor")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_OutputColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

/// <summary>
/// UnmanagedType.I1 marshals the bool as a single byte. Without it, P/Invoke defaults to a
/// four-byte BOOL, and the native side would write the wrong size into the out value.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputBoolean")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputBoolean(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputDouble")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputDouble(System.IntPtr instance, out System.Double _OutResult_);

/// <summary>
/// Object-valued getters like this one return a second InstanceData through the out parameter. The
/// wrapper converts it to a managed GraphicLabel with Conversion.GetObject.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputGraphicLabel")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputGraphicLabel(System.IntPtr instance, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputInteger")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputInteger(System.IntPtr instance, out System.Int32 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputToolResultConstant")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputToolResultConstant(System.IntPtr instance, out ToolResultConstants _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_SourceSelector")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_SourceSelector(System.IntPtr instance, out CreateGraphicLabelSourceSelectorConstants _OutResult_);

/// <summary>
/// The image comes back as InstanceData, like the other object results, and the wrapper converts it
/// to IImage.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_InputImage")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_InputImage(System.IntPtr instance, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_FailOnInvalidDataBinding")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

/// <summary>
/// Inputs, Outputs, RunStatus, ID and ChangedEventSuspended are read through Get_ imports only. The
/// wrapper exposes them as read-only properties.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_Inputs")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_Inputs(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// The name comes back as a raw native pointer, not a System.String, so the marshaler does no
/// conversion here. The wrapper turns the pointer into text with Conversion.GetString.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_Name")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_Outputs")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_Outputs(System.IntPtr instance, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_RunStatus")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_RunStatus(System.IntPtr instance, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_Enabled")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

/// <summary>
/// ID uses the same raw pointer shape as Name and is likewise converted with Conversion.GetString.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_ID")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_Parent")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_Parent(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// The value is written out as a 32-bit integer and returned unchanged by the wrapper property.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Get_ChangedEventSuspended")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);

/// <summary>
/// This is the shape of every Set_ import: instance pointer and new value in, status returned.
/// There is no out parameter, so the status is the only feedback on whether the value was accepted.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_CurrentRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_CurrentRecordEnable(System.IntPtr instance, CreateGraphicLabelCurrentRecordConstants newVal);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordDiagEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, CreateGraphicLabelLastRunRecordDiagConstants newVal);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_LastRunRecordEnable(System.IntPtr instance, CreateGraphicLabelLastRunRecordConstants newVal);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_OutputColor")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_OutputColor(System.IntPtr instance, MivaNix.Color32 newVal);

/// <summary>
/// The same one-byte bool marshaling as the getter is needed here, so both directions agree on the
/// size.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputBoolean")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputBoolean(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean newValue);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputDouble")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputDouble(System.IntPtr instance, System.Double newValue);

/// <summary>
/// Object-valued setters take an IntPtr, not the managed object. Callers pass
/// Conversion.ToHandle(value).
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputGraphicLabel")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputGraphicLabel(System.IntPtr instance, System.IntPtr newValue);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputInteger")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputInteger(System.IntPtr instance, System.Int32 newValue);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputToolResultConstant")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputToolResultConstant(System.IntPtr instance, ToolResultConstants newValue);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_SourceSelector")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_SourceSelector(System.IntPtr instance, CreateGraphicLabelSourceSelectorConstants newValue);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_InputImage")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_FailOnInvalidDataBinding")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

/// <summary>
/// LPUTF8Str makes the marshaler build a null-terminated UTF-8 copy of the string for the duration
/// of the call. If the native side keeps the text, it must copy it before returning.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_Name")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_Enabled")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

/// <summary>
/// Parent is set from a raw pointer, like the other object-valued setters.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Set_Parent")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Set_Parent(System.IntPtr instance, System.IntPtr value);

/// <summary>
/// The output label arrives as an InstanceData out value for the wrapper to convert.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_GetOutputGraphicLabel_const_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_GetOutputGraphicLabel_const_(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// Both record imports return the record as an InstanceData out value, and the wrapper converts it
/// to MivaNix.Record.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_CreateCurrentRecord_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_CreateCurrentRecord_(System.IntPtr instance, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_CreateLastRunRecord_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_CreateLastRunRecord_(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// Run has no out value, so success or failure is reported only through the returned status.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Run_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Run_(System.IntPtr instance);

/// <summary>
/// The copyMode enum is passed as is, and the copied tool arrives as an InstanceData out value.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_GetContainerAsILinkManager_const_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// Like Run, this import takes only the instance pointer, so any failed run condition can surface
/// only through the status.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_CheckRunConditionsSelf_const_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

/// <summary>
/// This bool out value uses the same one-byte marshaling as the other bool imports.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_IsCheckRunConditionsDelegateToOwner_const_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

/// <summary>
/// ResumeAndRaiseChangedEvent and SuspendChangedEvent below take only the instance pointer and
/// report nothing but a status.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_ResumeAndRaiseChangedEvent_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_SuspendChangedEvent_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_SuspendChangedEvent_(System.IntPtr instance);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_GetTypeMeta_const_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);

/// <summary>
/// ToString returns text the same way Name does, as a raw pointer that the wrapper converts with
/// Conversion.GetString.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_ToString_")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

/// <summary>
/// The Member_Get_Sf imports take no instance pointer, so their values do not depend on any tool
/// instance. Each writes a 64-bit integer, the same width as the Sf constants declared in the
/// wrapper.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfLastRunRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfLastRunRecordEnable(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfLastRunRecordDiagEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfLastRunRecordDiagEnable(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfCurrentRecordEnable")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfCurrentRecordEnable(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputGraphicLabel")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputGraphicLabel(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputBoolean")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputBoolean(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputDouble")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputDouble(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputInteger")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputInteger(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputToolResultConstant")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfInputToolResultConstant(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfSourceSelector")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfSourceSelector(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfGetOutputGraphicLabel")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfGetOutputGraphicLabel(out System.Int64 _OutResult_);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfOutputColor")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_Member_Get_SfOutputColor(out System.Int64 _OutResult_);

/// <summary>
/// The callback delegate is marshaled to a native function pointer that native code may call later.
/// subscriberId and releaseGCHandle come from the InteropEventHandler base and are forwarded
/// unchanged.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Subscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.CreateGraphicLabelToolChangedEventCallback callback, System.IntPtr releaseGCHandle);

/// <summary>
/// Unsubscribe identifies the registration only by instance and subscriberId, so it must receive
/// the same id that was passed to Subscribe.
/// </summary>
[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Unsubscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Subscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.CreateGraphicLabelToolRanEventCallback callback, System.IntPtr releaseGCHandle);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Unsubscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Subscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.CreateGraphicLabelToolRunningEventCallback callback, System.IntPtr releaseGCHandle);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Unsubscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Subscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.CreateGraphicLabelToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);

[DllImport(InteropDll.Name, EntryPoint = "MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Unsubscribe")]
public static extern  InstanceData MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);


/// <summary>
/// This is the native shape of the Changed callback. Both sender and arguments arrive as
/// InstanceData and are converted inside the handler's lambda.
/// </summary>
public delegate void CreateGraphicLabelToolChangedEventCallback(InstanceData sender,[System.Runtime.InteropServices.Out] InstanceData arg0);

/// <summary>
/// Bridges native Changed notifications to managed subscribers through Raise in the
/// InteropEventHandler base.
/// </summary>
public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
{
    public ChangedEvent()
    {
        // The lambda is built once per handler and captures this, so every native call is raised
        // on the same handler instance. sender is converted as a plain object and arg0 as
        // ChangedEventArgs.
        callback = (sender, arg0) => { this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));  };
    }
    
    /// <summary>
    /// Called by the base class. It registers the stored callback with native code and passes the
    /// returned status to ThrowIfError.
    /// </summary>
    protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }
    /// <summary>
    /// Removes the native registration for this subscriber id and checks the status the same way as
    /// Subscribe.
    /// </summary>
    protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
    /// <summary>
    /// The field keeps the delegate reachable for as long as this handler lives. If it were
    /// collected while native code still held the function pointer, the next callback would jump
    /// into freed code.
    /// </summary>
    CreateGraphicLabelToolChangedEventCallback callback;
}
/// <summary>
/// The Ran callback carries only the sender, with no argument value.
/// </summary>
public delegate void CreateGraphicLabelToolRanEventCallback(InstanceData sender);

public class RanEvent : InteropEventHandler<System.EventArgs>
{
    public RanEvent()
    {
        // There is no native argument to convert, so the lambda raises with EventArgs.Empty.
        callback = (sender) => { this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);  };
    }
    
    /// <summary>
    /// Same registration path as ChangedEvent, but through the Ran imports.
    /// </summary>
    protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }
    protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
    /// <summary>
    /// Kept in a field for the same reason as the ChangedEvent callback.
    /// </summary>
    CreateGraphicLabelToolRanEventCallback callback;
}
/// <summary>
/// The Running callback also carries only the sender.
/// </summary>
public delegate void CreateGraphicLabelToolRunningEventCallback(InstanceData sender);

public class RunningEvent : InteropEventHandler<System.EventArgs>
{
    public RunningEvent()
    {
        // As with Ran, handlers always receive EventArgs.Empty.
        callback = (sender) => { this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);  };
    }
    
    protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
    {
        // Registers with the Running imports and checks the status the same way.
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }
    protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
    /// <summary>
    /// Keeps the Running delegate alive while native code may still call it.
    /// </summary>
    CreateGraphicLabelToolRunningEventCallback callback;
}
/// <summary>
/// NameChanging carries an argument object, like Changed, so its delegate has the same
/// two-parameter shape.
/// </summary>
public delegate void CreateGraphicLabelToolNameChangingEventCallback(InstanceData sender,[System.Runtime.InteropServices.Out] InstanceData arg0);

public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
{
    public NameChangingEvent()
    {
        // arg0 is converted to CancelChangingStringEventArgs, and that object is what handlers
        // receive from Raise.
        callback = (sender, arg0) => { this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));  };
    }
    
    protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
    {
        // Registers with the NameChanging imports and checks the status.
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
    }
    protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
    {
        MivaNix.Geometry.CreateGraphicLabelTool.InteropSupport.MivaNix_Geometry_CreateGraphicLabelTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
    }
    /// <summary>
    /// Keeps the NameChanging delegate alive while native code may still call it.
    /// </summary>
    CreateGraphicLabelToolNameChangingEventCallback callback;
}



}

    }
}
