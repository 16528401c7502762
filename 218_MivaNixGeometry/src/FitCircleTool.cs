/*
 * Exposes a native tool object to managed code. The public constructor asks the native library for
 * a new instance and keeps the returned handle, and each property, method and event accessor then
 * passes that handle to a matching exported function. Each native function returns a status value,
 * which is checked with ThrowIfError before any out value is read, so a native failure surfaces as
 * a managed exception and never as a half-filled result. Object results come back as instance data
 * and are turned into managed wrappers through Conversion; strings come back as pointers read by
 * Conversion.GetString. Events go through EventManager, which pairs each managed event with a
 * numbered slot and a nested adapter class that registers a native callback.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper whose only instance state is the interop handle. A null handle is treated as
    /// disposed: each member that reaches native code throws ObjectDisposedException before making
    /// the call. Equality and hashing use the native address behind the handle, not reference
    /// identity of the wrapper.
    /// </summary>
    public sealed class FitCircleTool : MivaNix.Geometry.Implementation.FitToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds the native entry points and the callback adapters used by the events. Every import
        /// names its export through EntryPoint, so the C# method name does not decide which native
        /// symbol is bound; the EntryPoint string alone must match the export.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Marshalling kind for the string argument of the Name setter. It is built by casting
            /// a raw value instead of naming an enum member, and Set_Name is its only use in this
            /// class.
            /// </summary>
            private const UnmanagedType Utf8String = (UnmanagedType)48;

            /// <summary>
            /// Creates the native instance and reports it through the out parameter; the public
            /// constructor checks the returned status before wrapping that out value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Construct_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Construct_([Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Getter imports share one shape: the instance pointer goes in, the value comes back
            /// through an out parameter, and the return value carries the status. Enum out values
            /// are marshalled straight as the managed enum type, so the native side and these enums
            /// must agree on size and values.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_CurrentRecordEnable(IntPtr instance, [Out()] out FitCircleCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out()] out FitCircleLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_LastRunRecordEnable(IntPtr instance, [Out()] out FitCircleLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Result")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Result(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_RunParams")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_RunParams(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_InputImage")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_InputImage(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Booleans are marshalled as one byte (I1), here and in the matching setters, instead
            /// of the default four-byte Win32 BOOL, so the native side must use a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_FailOnInvalidDataBinding(IntPtr instance, [Out()][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Inputs")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Inputs(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw pointer, which Name, ID and ToString turn into a managed
            /// string through Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Name")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Name(IntPtr instance, [Out()] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Outputs")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Outputs(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_RunStatus(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Enabled")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Enabled(IntPtr instance, [Out()][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_ID")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_ID(IntPtr instance, [Out()] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_Parent")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_Parent(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Reads an int32 count, not a flag, which matches the int type of the
            /// ChangedEventSuspended property.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Get_ChangedEventSuspended(IntPtr instance, [Out()] out Int32 _OutResult_);

            /// <summary>
            /// Enum setters pass the value by value with no managed-side range check; whatever the
            /// enum holds is handed on as is.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_CurrentRecordEnable(IntPtr instance, MivaNix.Geometry.FitCircleCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_LastRunRecordDiagEnable(IntPtr instance, MivaNix.Geometry.FitCircleLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_LastRunRecordEnable(IntPtr instance, MivaNix.Geometry.FitCircleLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters take the raw pointer that Conversion.ToHandle produces from
            /// the managed wrapper.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_RunParams")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_RunParams(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_InputImage")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// The managed string is marshalled with the Utf8String kind declared at the top of
            /// this class.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_Name")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_Name(IntPtr instance, [MarshalAs(Utf8String)] string value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_Enabled")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Set_Parent")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Set_Parent(IntPtr instance, IntPtr value);

            /// <summary>
            /// The three Construct* imports share one shape: the tool pointer, a record pointer and
            /// an int32 flags value go in unchanged, and only a status comes back.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr @record, Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr @record, Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr @record, Int32 flags);

            /// <summary>
            /// The record-creating imports return the new record as instance data in the out
            /// parameter, which the wrapper converts to Record.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_CreateCurrentRecord_(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_CreateLastRunRecord_(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Takes only the instance pointer and returns only a status; any outcome has to be
            /// read afterwards through other members.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Run_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Run_(IntPtr instance);

            /// <summary>
            /// The copy mode enum is passed by value, and the copy comes back as instance data that
            /// the wrapper converts to ITool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// Returns no out value, so the only result the wrapper can see is the status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [Out()][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// The two suspend and resume imports take only the instance pointer; the wrapper keeps
            /// no count of its own.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_GetTypeMeta_const_(IntPtr instance, [Out()] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ToString_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ToString_(IntPtr instance, [Out()] out IntPtr _OutResult_);

            /// <summary>
            /// These four static imports take no instance pointer and read Int64 values into an out
            /// parameter. The public Sf* constants below are literals and are not filled from them.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Member_Get_SfLastRunRecordEnable([Out()] out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Member_Get_SfLastRunRecordDiagEnable([Out()] out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Member_Get_SfCurrentRecordEnable([Out()] out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_Member_Get_SfRunParams")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_Member_Get_SfRunParams([Out()] out Int64 _OutResult_);

            /// <summary>
            /// Subscribe imports hand the native side a subscriber id, the callback delegate and a
            /// function pointer supplied by the event infrastructure. The matching unsubscribe
            /// import takes only the instance and the same subscriber id, so that id is what links
            /// the two calls.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitCircleToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitCircleToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitCircleToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitCircleToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircleTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Native signature of the Changed callback: the sender and the event argument both
            /// arrive as instance data and are converted on the managed side.
            /// </summary>
            public delegate void FitCircleToolChangedEventCallback(InstanceData sender, [Out()] InstanceData arg0);

            /// <summary>
            /// Adapter between the native Changed callback and managed handlers of
            /// ChangedEventArgs; the Changed accessors name it as a type argument to
            /// EventManager.Subscribe.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so that the delegate handed to native code stays referenced, and
                /// so is not garbage-collected, for as long as this adapter object is alive.
                /// </summary>
                private FitCircleToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per adapter instance, so every Subscribe call made through this
                    // instance passes the same delegate.
                    callback = (sender, arg0) =>
                    {
                        // Converts both the sender and the argument through Conversion.GetObject
                        // before Raise passes them to managed handlers; the sender is typed only
                        // as object.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers the stored callback on the given native event source. A failed status
                /// throws, so a registration that did not happen is never silently ignored.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Counterpart of Subscribe. The registration is identified only by the owner
                /// pointer and the subscriber id, so both must equal the values used when
                /// subscribing.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The Ran callback carries only the sender, so handlers of the managed event always
            /// receive EventArgs.Empty.
            /// </summary>
            public delegate void FitCircleToolRanEventCallback(InstanceData sender);

            /// <summary>
            /// Adapter for Ran, with the same subscribe and unsubscribe pattern as ChangedEvent but
            /// bound to the Ran exports.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Held for the same lifetime reason as the Changed callback field.
                /// </summary>
                private FitCircleToolRanEventCallback callback;

                public RanEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Like Ran, the Running callback has no argument object, so the managed side supplies
            /// EventArgs.Empty.
            /// </summary>
            public delegate void FitCircleToolRunningEventCallback(InstanceData sender);

            /// <summary>
            /// Adapter for Running, bound to the Running subscribe and unsubscribe exports.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private FitCircleToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The NameChanging callback carries an argument object, which is converted to
            /// CancelChangingStringEventArgs before any handler runs.
            /// </summary>
            public delegate void FitCircleToolNameChangingEventCallback(InstanceData sender, [Out()] InstanceData arg0);

            /// <summary>
            /// Adapter for NameChanging. Handlers receive the argument object produced by
            /// Conversion.GetObject from the native instance data.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private FitCircleToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// The only per-object state: the handle to the native instance. Every member that reaches
        /// native code tests this field for null first; no code in this class assigns it after
        /// construction.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Each Sf* constant is a single bit: 128 is bit 7, 256 is bit 8, 512 is bit 9 and 1024 is
        /// bit 10. They do not overlap and can be combined with bitwise OR. For example,
        /// SfLastRunRecordEnable | SfRunParams is 128 + 1024 = 1152, and 1152 &amp;
        /// SfCurrentRecordEnable is 0.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
        public const long SfLastRunRecordDiagEnable = 256L;
        public const long SfCurrentRecordEnable = 512L;
        public const long SfRunParams = 1024L;

        /// <summary>
        /// Exposes the same handle through the interop interface. GetHashCode, Equals and the event
        /// accessors read it through this property, while the other members test the field
        /// directly; both give the same object.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a fresh native instance and takes ownership of its handle in a new
        /// InteropHandle.
        /// </summary>
        public FitCircleTool()
        {
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Construct_(out _OutResult_);
            // Checked before the out value is used, so if native construction fails, the
            // constructor throws and no handle is stored.
            _Result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps an existing handle without calling the native constructor. The handle is stored
        /// exactly as given; if it is null, every later member throws ObjectDisposedException.
        /// </summary>
        internal FitCircleTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Event accessors add and remove managed handlers through EventManager, keyed by the
        /// handle and a slot number: 0 for Changed, 1 for Ran, 2 for Running and 3 for
        /// NameChanging. Each add passes its slot together with the adapter type of the same event.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Adding a handler on a null handle throws instead of registering against nothing.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The remove accessor uses the same slot 0, so the two accessors must stay in step
                // for a handler to be found again.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Slot 1 pairs Ran with the RanEvent adapter; the remove accessor below uses the
                // same slot.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }

        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Slot 2 pairs Running with the RunningEvent adapter.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }

        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Slot 3 pairs NameChanging with the NameChangingEvent adapter and its
                // CancelChangingStringEventArgs argument type.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// The three record-enable properties pass enum values straight through the native getter
        /// and setter. Nothing is checked on the managed side, so any value of the enum type is
        /// handed on as is.
        /// </summary>
        public FitCircleCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                FitCircleCurrentRecordConstants _OutResult_;
                // Conversion.ToHandle(this) supplies the native pointer for this wrapper, and the
                // out value is returned only after ThrowIfError passes.
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The setter does not read the value back; the status alone decides whether it
                // throws.
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public FitCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                FitCircleLastRunRecordDiagConstants _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public FitCircleLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                FitCircleLastRunRecordConstants _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only. Each access makes a fresh native call and converts the returned instance data
        /// into a FitCircleResult; this class caches nothing, so two reads make two native calls.
        /// </summary>
        public MivaNix.Geometry.FitCircleResult Result
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Result(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.Geometry.FitCircleResult>(_OutResult_);
            }
        }

        /// <summary>
        /// Reads and replaces the parameter object through native calls. The setter hands the
        /// native side the pointer that Conversion.ToHandle returns for the given wrapper.
        /// </summary>
        public MivaNix.Geometry.FitCircle RunParams
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_RunParams(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.Geometry.FitCircle>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Overrides the base tool's input image with a property backed by native code. The getter
        /// converts the returned instance data to the IImage interface, so callers see only that
        /// interface.
        /// </summary>
        public override MivaNix.IImage InputImage
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_InputImage(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.IImage>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Stored on the native side. The value crosses as a one-byte bool in both directions.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only here. Each read converts what the native instance returns into a
        /// ToolPinTrackingCollection; Outputs below works the same way.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Inputs(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Written as a string marshalled with the Utf8String kind and read back as a pointer that
        /// Conversion.GetString converts.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Name(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Outputs(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Read-only. The status object is fetched natively on each access and converted to the
        /// IRunStatus interface.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_RunStatus(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Another one-byte bool property; the setter throws only if the native status reports an
        /// error.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Enabled(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only in this class, which defines no setter; the string comes from a native
        /// pointer, as in Name.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_ID(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The getter converts the native parent to the IObject interface, and the setter passes
        /// the new parent's native pointer from Conversion.ToHandle.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_Parent(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_FitCircleTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Reports the suspension count read from native code. There is no setter here;
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are the calls this class exposes that
        /// act on suspension.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                Int32 _OutResult_;
                var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Passes the record's native pointer and the flags value unchanged, with no managed-side
        /// check. ConstructContent and ConstructSubRecords below follow the same pattern with their
        /// own exports.
        /// </summary>
        public override void ConstructAnnotation(Record record, int flags)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(Conversion.ToHandle(this), Conversion.ToHandle(record), flags).ThrowIfError();
        }

        public override void ConstructContent(Record record, int flags)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(Conversion.ToHandle(this), Conversion.ToHandle(record), flags).ThrowIfError();
        }

        public override void ConstructSubRecords(Record record, int flags)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(Conversion.ToHandle(this), Conversion.ToHandle(record), flags).ThrowIfError();
        }

        /// <summary>
        /// Returns a Record wrapper converted from the instance data of the native call;
        /// CreateLastRunRecord below works the same way with its own export.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_CreateCurrentRecord_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }

        public override MivaNix.Record CreateLastRunRecord()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_CreateLastRunRecord_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }

        /// <summary>
        /// On return, only the status is checked. Result, RunStatus and the record methods are
        /// separate native calls made afterwards.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// The copy mode is passed through unchanged, and the copy is returned typed only as the
        /// ITool interface.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }

        /// <summary>
        /// Converts the native container object to ILinkManager; no other check is made on the
        /// managed side.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Returns nothing, so an unmet condition can only show up as an exception from
        /// ThrowIfError; no out value is read.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Reads a one-byte bool from native code, as the bool properties do.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            bool _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Forwards straight to native code. The wrapper keeps no suspension count of its own;
        /// ChangedEventSuspended is where the current count can be read.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Also forwards without any managed bookkeeping, so calls to this method and to
        /// ResumeAndRaiseChangedEvent are matched only on the native side.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Geometry_FitCircleTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Converts the native type description into a TypeMeta wrapper on each call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Unlike most ToString overrides, this one can throw: a null handle gives
        /// ObjectDisposedException, and a failed native call gives the exception from ThrowIfError.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            IntPtr _OutResult_;
            var _Result_ = InteropSupport.MivaNix_Geometry_FitCircleTool_ToString_(Conversion.ToHandle(this), out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Hashes the native address so that it agrees with Equals: two wrappers over the same
        /// instance give the same hash. Like Equals, it throws on a null handle instead of
        /// returning a default.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses. Only another FitCircleTool wrapping the same native
        /// instance counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument is unequal before any handle is read, so a.Equals(null) returns
            // false even when a's handle is null.
            if (obj == null) { return false; }
            var other = obj as FitCircleTool;
            // The cast to object makes this a reference null test instead of a call to the
            // overloaded == below, which would call Equals again.
            if ((object)other == null) { return false; }
            // Reached only when both sides are FitCircleTool instances; a null handle on either
            // side throws instead of being compared.
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Casts to object so the null tests use reference comparison instead of recursing into
        /// this operator. Traced cases: null == null is true; null == x is false; x == null reaches
        /// Equals(null), which returns false; x == y compares native addresses and throws if either
        /// handle is null.
        /// </summary>
        public static bool operator ==(FitCircleTool a, FitCircleTool b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so it shares the same null handling and throws in the
        /// same cases.
        /// </summary>
        public static bool operator !=(FitCircleTool a, FitCircleTool b)
        {
            return !(a == b);
        }
    }
}
