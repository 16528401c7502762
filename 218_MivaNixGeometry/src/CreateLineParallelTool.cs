/*
 * Wraps a native line-parallel construction tool so that .NET code can configure it, run it and
 * listen to it. Every property, method and event accessor on CreateLineParallelTool follows the
 * same path. It checks that the handle field is not null, then passes the native address from
 * Conversion.ToHandle to a matching extern in the nested InteropSupport class. It calls
 * ThrowIfError on the returned InstanceData and converts any out value back to a managed object,
 * string or plain value. The class declares no state of its own besides that handle, so every read
 * makes a fresh native call, and events reach subscribers through EventManager and small handler
 * classes that own the delegates the native side calls back.
 */
namespace MivaNix.Geometry {

    /// <summary>
    /// A tool for creating a <see cref="Line"/> parallel to the clicked or dragged <see cref="Line"/>.
    /// </summary>
    public sealed class CreateLineParallelTool : MivaNix.Geometry.Implementation.GeometryToolBaseOutputStyle, Cognex.Rbbt.IObject {

        /// <summary>
        /// Holds the native instance and is set once by either constructor. Every member reads it
        /// first and treats a null value as a disposed tool, throwing ObjectDisposedException
        /// before any native call is made, so no extern ever receives an address taken from a null
        /// handle.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Translation infrastructure that is used by FFI (Foreign Function Interface) to communicate with the Vision Library (MivaNix.Geometry.ffi.dll) and .NET.
        /// </summary>
        private class InteropSupport {

            /// <summary>
            /// The signature the native side calls for Changed notifications. Both the sender and
            /// the event data arrive as InstanceData, and ChangedEvent turns them into managed
            /// objects before any subscriber sees them.
            /// </summary>
            public delegate void CreateLineParallelToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Ran carries only the sender, so its handler gives subscribers EventArgs.Empty rather
            /// than data from the native side.
            /// </summary>
            public delegate void CreateLineParallelToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Running has the same shape as Ran but is its own delegate type, so each native
            /// subscribe function below takes a callback type declared for that one event.
            /// </summary>
            public delegate void CreateLineParallelToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// For NameChanging, arg0 holds the CancelChangingStringEventArgs that
            /// NameChangingEvent unwraps with Conversion.GetObject before raising the managed
            /// event.
            /// </summary>
            public delegate void CreateLineParallelToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Every extern here returns an InstanceData that carries the native error state, and
            /// results come back through out parameters rather than the return value. A caller must
            /// call ThrowIfError on the returned InstanceData before it trusts any out value.
            /// Construct_ takes no instance and writes the new native object into its out
            /// parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Construct_([System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Instance getters take the native address as nint and write the value into the out
            /// parameter. Out parameters of an enum type, such as this one, are marshalled by their
            /// underlying numeric value, so the managed enum has to match the native numbering.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_CurrentRecordEnable(nint instance, [System.Runtime.InteropServices.Out]out MivaNix.Geometry.CreateLineParallelCurrentRecordConstants _OutResult_);

            /// <summary>
            /// The three record-enable getters and setters each use a different enum type, so a
            /// flag value for one record kind cannot be passed to another without an explicit cast.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordDiagEnable(nint instance, [System.Runtime.InteropServices.Out]out MivaNix.Geometry.CreateLineParallelLastRunRecordDiagConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordEnable(nint instance, [System.Runtime.InteropServices.Out]out MivaNix.Geometry.CreateLineParallelLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued getters such as Line hand back an InstanceData, not a managed object.
            /// The property converts it with Conversion.GetObject after the error check.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Line")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Line(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// X and Y travel as plain doubles in both directions, so no conversion step sits
            /// between the native value and the property.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_X")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_X(nint instance, [System.Runtime.InteropServices.Out]out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Y")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Y(nint instance, [System.Runtime.InteropServices.Out]out double _OutResult_);

            /// <summary>
            /// Color32 is written back as a struct by value, so its managed layout must match what
            /// the native function writes into the out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_OutputColor")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_OutputColor(nint instance, [System.Runtime.InteropServices.Out]out MivaNix.Color32 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineStyle")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineStyle(nint instance, [System.Runtime.InteropServices.Out]out MivaNix.GraphicLineStyleConstants _OutResult_);

            /// <summary>
            /// The line width comes back as a plain int with no conversion or range check on the
            /// managed side.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineWidthInScreenPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineWidthInScreenPixels(nint instance, [System.Runtime.InteropServices.Out]out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_InputImage(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the bool a single byte. Without it, P/Invoke marshals bool as a
            /// four-byte value by default, which would not match a one-byte native flag.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_FailOnInvalidDataBinding(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.Out]out bool _OutResult_);

            /// <summary>
            /// Inputs, Outputs and RunStatus have getters only; no Set extern exists for them, so
            /// the matching properties are read-only.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Inputs(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw pointer in an nint. The Name property turns that pointer
            /// into a managed string with Conversion.GetString, and ID and ToString do the same
            /// with their own results.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Name(nint instance, [System.Runtime.InteropServices.Out]out nint _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Outputs(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_RunStatus(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Enabled(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.Out]out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_ID(nint instance, [System.Runtime.InteropServices.Out]out nint _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_Parent(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The changed-event suspension count is held natively and read through this call;
            /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are the managed calls that act on
            /// it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Get_ChangedEventSuspended(nint instance, [System.Runtime.InteropServices.Out]out int _OutResult_);

            /// <summary>
            /// Setters mirror the getters. They take the same instance address first and the new
            /// value second, have no out parameter, and report only through the returned
            /// InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_CurrentRecordEnable(nint instance, MivaNix.Geometry.CreateLineParallelCurrentRecordConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordDiagEnable(nint instance, MivaNix.Geometry.CreateLineParallelLastRunRecordDiagConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordEnable(nint instance, MivaNix.Geometry.CreateLineParallelLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters such as Line, InputImage and Parent receive the argument as a
            /// native address produced by Conversion.ToHandle, never as a managed object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_Line")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_Line(nint instance, nint newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_X")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_X(nint instance, double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_Y")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_Y(nint instance, double newVal);

            /// <summary>
            /// The colour is passed by value as a struct, so the same layout rule as the getter
            /// applies.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_OutputColor")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_OutputColor(nint instance, MivaNix.Color32 newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineStyle")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineStyle(nint instance, MivaNix.GraphicLineStyleConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineWidthInScreenPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineWidthInScreenPixels(nint instance, int newVal);

            /// <summary>
            /// The image is passed as a native address, like the other object-valued setters.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_InputImage(nint instance, nint newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_FailOnInvalidDataBinding(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer that lasts
            /// for the duration of the call, so any managed string, including one with non-ASCII
            /// characters, reaches the native side without loss.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_Name(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_Enabled(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// Parent goes across as a plain address, the same as the other object-valued setters.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Set_Parent(nint instance, nint value);

            /// <summary>
            /// Method externs keep the native method name in full, including suffixes such as
            /// const_. The EntryPoint string must match the exported symbol exactly, or the first
            /// call throws EntryPointNotFoundException.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_GetOutputLine_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_GetOutputLine_const_(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_CreateCurrentRecord_(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_CreateLastRunRecord_(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Run_ and the other natives without a result report only through the InstanceData
            /// error state. Those others are CheckRunConditionsSelf, ResumeAndRaiseChangedEvent and
            /// SuspendChangedEvent.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Run_(nint instance);

            /// <summary>
            /// The copy mode goes across by value. The new tool comes back as InstanceData, and
            /// CopyBase converts it to ITool.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(nint instance, MivaNix.ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_GetContainerAsILinkManager_const_(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_CheckRunConditionsSelf_const_(nint instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_IsCheckRunConditionsDelegateToOwner_const_(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.Out]out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_ResumeAndRaiseChangedEvent_(nint instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_SuspendChangedEvent_(nint instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_GetTypeMeta_const_(nint instance, [System.Runtime.InteropServices.Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_ToString_(nint instance, [System.Runtime.InteropServices.Out]out nint _OutResult_);

            /// <summary>
            /// The Member_Get_Sf functions take no instance argument, so they report values that do
            /// not depend on any one tool. Each one writes a long through its out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfX([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfY([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLine")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfLine([System.Runtime.InteropServices.Out]out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfGetOutputLine")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_Member_Get_SfGetOutputLine([System.Runtime.InteropServices.Out]out long _OutResult_);

            /// <summary>
            /// Passes the subscriber id, the managed callback and a releaseGCHandle function
            /// pointer to the native side. The marshaller turns the delegate into a native function
            /// pointer, which stays valid only while the delegate object is still reachable from
            /// managed code.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Subscribe(nint instance, long subscriberId, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolChangedEventCallback callback, nint releaseGCHandle);

            /// <summary>
            /// Unsubscribing names the subscription by instance address and subscriber id only; no
            /// callback is passed.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_RanEvent_Subscribe(nint instance, long subscriberId, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRanEventCallback callback, nint releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_RanEvent_Unsubscribe(nint instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Subscribe(nint instance, long subscriberId, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRunningEventCallback callback, nint releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Unsubscribe(nint instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Subscribe(nint instance, long subscriberId, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolNameChangingEventCallback callback, nint releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Unsubscribe(nint instance, long subscriberId);

            /// <summary>
            /// Adapts the native Changed callback to InteropEventHandler. It builds one delegate in
            /// its constructor, keeps it in a field, and hands that same delegate to every native
            /// Subscribe call it makes.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs> {

                /// <summary>
                /// Kept as a field so that the delegate lives as long as this handler object. A
                /// delegate created inline at the Subscribe call could be collected while native
                /// code still held its function pointer.
                /// </summary>
                private MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolChangedEventCallback callback;

                public ChangedEvent() {
                    // Converts sender to object and arg0 to ChangedEventArgs with
                    // Conversion.GetObject, then forwards both to base.Raise, which passes them on
                    // to the managed subscribers.
                    this.callback = new MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolChangedEventCallback((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0)); });
                }

                /// <summary>
                /// Override of the base Subscribe hook. It forwards the event source, the
                /// subscriber id and the release pointer unchanged, and any native failure becomes
                /// an exception through ThrowIfError.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Override of the base Unsubscribe hook, keyed by owner address and subscriber id;
                /// a native error surfaces as an exception.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId) {
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same pattern as ChangedEvent, but the native callback carries no event data.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

                /// <summary>
                /// Held as a field for the same lifetime reason as in ChangedEvent.
                /// </summary>
                private MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRanEventCallback callback;

                public RanEvent() {
                    // Only the sender is converted. Every Ran subscriber receives EventArgs.Empty,
                    // whatever the native side knows about the run.
                    this.callback = new MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRanEventCallback((Cognex.Rbbt.Interop.InstanceData sender) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
                    // Registers the stored delegate, not a new one, so every subscription through
                    // this handler shares one callback instance.
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId) {
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Mirrors RanEvent for the Running notification, using its own delegate type and its
            /// own native subscribe pair.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

                private MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRunningEventCallback callback;

                public RunningEvent() {
                    // The sender is converted to object and subscribers get EventArgs.Empty, as in
                    // RanEvent.
                    this.callback = new MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolRunningEventCallback((Cognex.Rbbt.Interop.InstanceData sender) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
                    // A native refusal to subscribe throws here, before any managed handler is
                    // considered attached.
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId) {
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handles NameChanging, the one event here whose data type is
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs> {

                private MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolNameChangingEventCallback callback;

                public NameChangingEvent() {
                    // arg0 is converted to CancelChangingStringEventArgs, so subscribers receive
                    // the native event data object as a managed wrapper.
                    this.callback = new MivaNix.Geometry.CreateLineParallelTool.InteropSupport.CreateLineParallelToolNameChangingEventCallback((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => { base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0)); });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
                    // Uses the same stored delegate for every native subscription, as the other
                    // handlers do.
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId) {
                    // A native error during removal throws ThrowIfError's exception instead of
                    // being ignored.
                    MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Exposes the same field that every member checks for null. GetHashCode, Equals and the
        /// event accessors read it through this property rather than through the field.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new tool backed by a native instance.
        /// </summary>
        public CreateLineParallelTool() {
            // The native side builds the new tool, and the result is wrapped in a handle only
            // after ThrowIfError passes. A failed construction therefore throws out of the
            // constructor, and no object with a handle is left behind.
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Construct_(out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            // From here on the tool is bound to this one native instance, since no member assigns
            // the handle again.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps an existing native instance without creating a new one. The handle is stored
        /// exactly as given, so passing null yields an object on which every member throws
        /// ObjectDisposedException.
        /// </summary>
        internal CreateLineParallelTool(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// Bit flag that controls the type of data that is stored for diagnostic purposes in the content of <see cref="MivaNix.GeometryTool.LastRunRecord"/>.
        /// </summary>
        public const long SfLastRunRecordEnable = 2048L;

        /// <summary>
        /// Bit flag that controls the type of data stored for diagnostic purposes in the content of <see cref="MivaNix.Geometry.CreateLineParallelTool.LastRunRecordDiagEnable"/>.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 4096L;

        /// <summary>
        /// Bit flags to control the type of data stored in the content returned from <see cref="MivaNix.GeometryTool.CreateCurrentRecord()"/>.
        /// </summary>
        public const long SfCurrentRecordEnable = 8192L;

        /// <summary>
        /// Bit flag add or click constructions.
        /// </summary>
        public const long SfX = 16384L;

        /// <summary>
        /// Bit flag for add or click construction.
        /// </summary>
        public const long SfY = 32768L;

        /// <summary>
        /// Bit flag to get resulting <see cref="MivaNix.Line"/>.
        /// </summary>
        public const long SfLine = 65536L;

        /// <summary>
        /// Bit flag to get output <see cref="MivaNix.Line"/>.
        /// </summary>
        public const long SfGetOutputLine = 131072L;

        /// <summary>
        /// Collection of bit flags that determine the type of data that is stored in the content returned from <see cref="CreateCurrentRecord()"/>.
        /// </summary>
        public MivaNix.Geometry.CreateLineParallelCurrentRecordConstants CurrentRecordEnable {
            // This getter shows the pattern every property here repeats: a null check, a native
            // read into a local, ThrowIfError, and then the return. The out value means nothing
            // until ThrowIfError has passed, so keep that order if the body changes.
            get {
                // A null handle is treated as disposed. The check comes before ToHandle, so no
                // native call runs without a wrapped instance.
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.CreateLineParallelCurrentRecordConstants _OutResult_;
                // Casting this to IObject lets Conversion.ToHandle produce this tool's native
                // address for the extern's nint parameter.
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            // The setter sends the flags across unchanged. Any error the native side reports comes
            // back as an exception from ThrowIfError, and the managed side keeps no copy of the
            // old value to roll back to.
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Collection over diagnostic data bit flags used to control the type of data stored in the content of <see cref="LastRunRecordDiagEnable"/>.
        /// </summary>
        public MivaNix.Geometry.CreateLineParallelLastRunRecordDiagConstants LastRunRecordDiagEnable {
            // These diagnostic flags have their own enum type, separate from CurrentRecordEnable
            // and LastRunRecordEnable, so each setting is read and written on its own.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.CreateLineParallelLastRunRecordDiagConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // No managed validation of the flag combination happens before the call, so the
                // enum value is passed across as it stands.
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Collection of bit flags that determine the type of data that is stored in the content of <see cref="LastRunRecord"/>.
        /// </summary>
        public MivaNix.Geometry.CreateLineParallelLastRunRecordConstants LastRunRecordEnable {
            // Read and written the same way as the other record-enable properties; only the extern
            // pair and the enum type differ.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.CreateLineParallelLastRunRecordConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// The <see cref="MivaNix.Line"/>.
        /// </summary>
        public MivaNix.Line Line {
            // Each read makes a new native call and a new conversion through Conversion.GetObject,
            // so read once and keep the result when using it several times in a row.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Line(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_));
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // value is cast to IObject and turned into a native address. The cast throws
                // InvalidCastException for a value that does not implement IObject.
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_Line(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value));
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Interactive <see cref="X"/> input for Horizontal <see cref="MivaNix.Line"/> construction. Input for point clicked or horizontal dragged.
        /// </summary>
        public double X {
            // X is read straight from the native side as a double. Setting X sends only X, and Y
            // is not touched by this property.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                double _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_X(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            // No range or NaN check happens here, so any double, including NaN or infinity, is
            // passed to the native side unchanged.
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_X(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Interactive <see cref="Y"/> input for vertical <see cref="MivaNix.Line"/> construction. Input for point clicked or vertical dragged.
        /// </summary>
        public double Y {
            // Y works like X: it is a separate native value read and written on its own.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                double _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Y(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_Y(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Controls the <see cref="Color32"/> in which the parent <see cref="MivaNix.Display.GraphicCollection"/> graphics are drawn within the <see cref="MivaNix.Display.Display"/> control.
        /// </summary>
        public override MivaNix.Color32 OutputColor {
            // This override sends the base class's colour property to the native tool, so the
            // colour is held natively rather than in this class.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                MivaNix.Color32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Controls the line style in which the <see cref="MivaNix.Display.GraphicCollection"/> graphics will be drawn within the <see cref="MivaNix.Display.Display"/> control.
        /// </summary>
        public override MivaNix.GraphicLineStyleConstants OutputLineStyle {
            // The line style enum goes across by its numeric value in both directions.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                MivaNix.GraphicLineStyleConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary> 
        /// Gets or sets the thickness of Geometry Graphics. 
        /// </summary>
        public override int OutputLineWidthInScreenPixels {
            // No range check happens in this getter or setter. Values such as 0 or a negative
            // width go to the native side unchanged.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets input <see cref="MivaNix.IImage"/>.
        /// </summary>
        public override MivaNix.IImage InputImage {
            // The image comes back through GetObject<IImage>, so callers receive it typed only by
            // the interface.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_));
            }
            // The image's address is obtained by casting value to IObject. An image object that
            // does not implement IObject fails that cast with InvalidCastException.
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value));
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Controls if <see cref="MivaNix.Tool.Run"/> method throws an exception when one or more pins have an
        /// invalid data binding.  This is for under development applications only.
        /// The default is <see langword="true"/>.
        /// </summary>
        public override bool FailOnInvalidDataBinding {
            // The default value given in the summary is held natively, because neither constructor
            // sets this property.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the input pins associated with the collection. This property is <see langword="null"/>
        /// before the tool has run if the tool was serialized or unserialized. You can call <see cref="MivaNix.Tool.Run"/>
        /// to force a rebuild of the pin collection.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
            // Read-only here, and each read wraps a collection object freshly returned by the
            // native side.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_));
            }
        }

        /// <summary>
        /// The unique name for the tool. Do not specify spaces in the name.
        /// </summary>
        public override string Name {
            // Conversion.GetString turns the pointer written by the native call into a managed
            // string.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                nint _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
            }
            // The string is marshalled as UTF-8, so any managed string can be sent. The summary's
            // no-spaces rule is not checked in this setter, and any refusal can only arrive
            // through ThrowIfError.
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the output pins associated with the collection. This property is <see langword="null"/>
        /// before the tool has run.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
            // Read-only like Inputs. Callers should expect null before the first run and test for
            // it before using the collection.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_));
            }
        }

        /// <summary>
        /// Returns information about the most recent execution of this tool as an <see cref="MivaNix.IRunStatus"/>
        /// object. Can be <see langword="null"/> if the tool has not been run.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus {
            // Returned as the IRunStatus interface, and each read asks the native side again. Read
            // it once and keep the reference when inspecting several of its fields.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_));
            }
        }

        /// <summary>
        /// Turns execution and editing for this tool on or off. When turned off, the tool takes no action, including not resetting output values from prior to disablement.
        /// </summary>
		public override bool Enabled
		{
            // The flag is marshalled as a single byte in both directions, as
            // FailOnInvalidDataBinding is.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// The identification string of the tool.
        /// </summary>
        public override string ID {
            // Read-only, and the string is converted from a native pointer in the same way as
            // Name.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                nint _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
            }
        }

        /// <summary>
        /// The parent object of the tool. Usually the control that is running the application, and the <see cref="Cognex.Rbbt.IObject"/> returned by
        /// the events fired by the tool. This property can only be set the first time it is set. It is set by the control that runs the tool.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent {
            // Returned as the general IObject, since nothing here fixes the parent's concrete
            // type.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return (Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_));
            }
            // value is already an IObject, so it goes to ToHandle without a cast. The set-once
            // rule in the summary is not checked here, and a refusal could only come from the
            // native call through ThrowIfError.
            set {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _ExceptionInfo_.ThrowIfError();
            }
        }

        /// <summary>
        /// Returns the suspension count for the changed event.
        /// </summary>
        public override int ChangedEventSuspended {
            // Reads the natively held count that SuspendChangedEvent raises by one. For example,
            // if each call moves the count by one, two Suspend calls followed by one Resume leave
            // it at 1.
            get {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                _ExceptionInfo_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Output <see cref="MivaNix.Line"/> used to render with already existing <see cref="MivaNix.Line"/>.
        /// </summary>
        public MivaNix.Line GetOutputLine() {
            // Each call converts a fresh native result into a Line, so two calls can return two
            // different managed wrappers.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_GetOutputLine_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_));
        }

        /// <summary>
        /// Creates a record representing the current edit state of the tool, without running the tool.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord() {
            // The record returned depends on CurrentRecordEnable, which must be set before this
            // call for the setting to have any effect.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_));
        }

        /// <summary>
        /// Creates a <see cref="MivaNix.Record"/> of the input and output pin values
        /// from the most recent run of the tool. The content of the
        /// returned record depends on the enumeration setting of
        /// <see cref="MivaNix.CreateLineParallelTool.LastRunRecordEnable"/> and <see cref="MivaNix.CreateLineParallelTool.LastRunRecordDiagEnable"/>.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord() {
            // Set LastRunRecordEnable and LastRunRecordDiagEnable before running the tool, since
            // this call only reads what the native side kept from that run.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_));
        }

        /// <summary>
        /// Runs the tool with the input values configured on the input connection points.
        /// </summary>
        public override void Run() {
            // Run returns nothing. Results are read afterwards through GetOutputLine, Outputs or
            // RunStatus, and any error the native call reports arrives here as an exception.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _ExceptionInfo_.ThrowIfError();
        }

        /// <summary>
        /// Returns a copy of the tool.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode) {
            // The copy comes back typed as ITool, so cast it to CreateLineParallelTool when the
            // concrete members are needed.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), copyMode, out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_));
        }

        /// <summary>
        /// Returns an <see cref="MivaNix.Implementation.ILinkManager"/> interface on the tool's parent object.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            // The link manager is converted from the native result. Its presence depends on the
            // tool having a parent object, which Parent sets.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_));
        }

        /// <summary>
        /// Tests whether this tool is ready to run.
        /// </summary>
        /// <exception cref="MivaNix.ToolCouldNotRunException">This tool is not ready to run. The derived tool failed a self test before running.</exception>
        public override void CheckRunConditionsSelf() {
            // Returns normally when the tool is ready. The not-ready case is signalled only by the
            // exception that ThrowIfError raises.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _ExceptionInfo_.ThrowIfError();
        }

        /// <summary>
        /// Tests whether a tool method other than <see cref="MivaNix.Tool.CheckRunConditionsSelf"/> handles the checking of run conditions in the Geometry.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner() {
            // The answer is a single-byte bool written by the native call, valid only after
            // ThrowIfError passes.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            bool _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Counteracts the suspension of the changed event.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Changed-event suspension count is zero.</exception>
        public override void ResumeAndRaiseChangedEvent() {
            // There is no managed check of the count here, so the documented exception for a zero
            // count can only come out of ThrowIfError.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _ExceptionInfo_.ThrowIfError();
        }

        /// <summary>
        /// Increments <see cref="MivaNix.Tool.ChangedEventSuspended"/> by one, suspending the firing of the <see cref="MivaNix.ITool.Changed"/> event.
        /// </summary>
        public override void SuspendChangedEvent() {
            // Pair each call with one ResumeAndRaiseChangedEvent. The count lives natively, so
            // this class cannot catch an unbalanced call.
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _ExceptionInfo_.ThrowIfError();
        }

        /// <summary>
        /// Returns the native type metadata wrapped as TypeMeta and converted fresh on each call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_));
        }

        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException once the handle
        /// is null, so take care when logging or displaying a tool that may have been disposed.
        /// </summary>
        public override string ToString() {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            nint _OutResult_;
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo_ = MivaNix.Geometry.CreateLineParallelTool.InteropSupport.MivaNix_Geometry_CreateLineParallelTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            _ExceptionInfo_.ThrowIfError();
            return (Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_));
        }

        /// <summary>
        /// Hashes the native address, so two wrappers over the same native instance get the same
        /// hash even when they are different managed objects.
        /// </summary>
        public override int GetHashCode() {
            // Throwing on a null handle also makes Equals and the == operator throw when either
            // side is a disposed tool, because both reach this method.
            if (Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// The hash check runs first. Because the hash is the address's own hash, the address
        /// comparison that follows decides the cases where two different addresses share a hash.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is CreateLineParallelTool other))
                return false;
            // Two objects count as equal when both are tools of this type with the same handle
            // address.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// The object casts compare references without calling this operator again, which would
        /// otherwise recurse without end. Traced: both null gives true, a null with b set gives
        /// false, and a set calls a.Equals(b), which returns false for a null b.
        /// </summary>
        public static bool operator ==(MivaNix.Geometry.CreateLineParallelTool a, MivaNix.Geometry.CreateLineParallelTool b) {
            if ((object)a == null)
                return ((object)b == null);
            else return (a.Equals(b));
        }

        public static bool operator !=(MivaNix.Geometry.CreateLineParallelTool a, MivaNix.Geometry.CreateLineParallelTool b) {
            // Defined through == so the null handling and the address-based comparison stay the
            // same for both operators.
            return (!(a == b));
        }
        /// <summary>
        /// add and remove both go through EventManager with the handle and the number 0. Subscribe
        /// also names ChangedEvent as the handler type that wraps the native callback, while
        /// Unsubscribe needs only the event args type.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed {
            add {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // EventManager receives the Handle property, not this wrapper, together with the
                // event number and the managed delegate.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Ran uses the number 1, Running 2 and NameChanging 3, so each event on this type has its
        /// own number. Each remove passes the same number as its add, so keep the pairs matched
        /// when editing.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran {
            add {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // RanEvent is the handler type that supplies the stored native callback for this
                // subscription.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        public override event System.EventHandler<System.EventArgs> Running {
            add {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // RunningEvent supplies the callback here, with the number 2 on both add and
                // remove.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// The event data here is CancelChangingStringEventArgs, the only event args type among
        /// these four events that carries data from the native side other than ChangedEventArgs.
        /// </summary>
        public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging {
            add {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                // NameChangingEvent supplies the callback that unwraps arg0, with the number 3
                // shared by add and remove.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, MivaNix.Geometry.CreateLineParallelTool.InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove {
                if (_interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
    }
}
