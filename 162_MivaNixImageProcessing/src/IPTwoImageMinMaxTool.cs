/*
 * Wraps a tool object that lives in a native library and combines two input images with a
 * minimum/maximum operation, and presents it as a managed tool. Every property, method and event
 * accessor takes the same path: check that the interop handle is set, turn this wrapper into a
 * native pointer, call the matching entry point declared in InteropSupport, raise any failure with
 * ThrowIfError, then convert the out value into a managed object or string. The only managed state
 * is the handle field. Settings, images, regions, records and run results stay on the native side
 * and are fetched again on each access. Events are routed through EventManager, using a fixed
 * number per event and a handler class that converts native arguments before raising them. Hashing
 * and equality are based on the native address, so two wrappers around the same native tool
 * compare equal.
 */
namespace MivaNix.ImageProcessing {
    using System;

    /// <summary>
    /// Combines two images using a minimum/maximum operation
    /// </summary>
    public sealed unsafe class IPTwoImageMinMaxTool : MivaNix.ImageProcessing.Implementation.IPTwoImageToolBase, Cognex.Rbbt.IObject {

        /// <summary>
        /// The only instance state: a handle to the native tool, set once by one of the two
        /// constructors. Every native call site below checks it for null first and throws
        /// ObjectDisposedException. A wrapper without a handle therefore fails before any native
        /// entry point is reached.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Each of these three values is a single, distinct bit: 16384 is 2 to the 14th, 32768 is 2
        /// to the 15th and 65536 is 2 to the 16th. Combining them with bitwise OR does not mix them
        /// up; for example 16384 | 65536 gives 81920, and AND with either value recovers that bit.
        /// Because they are const, their values are copied into calling assemblies at compile time,
        /// so callers must be rebuilt if a value changes.
        /// </summary>
        public const long SfLastRunRecordEnable = 16384L;
        public const long SfLastRunRecordDiagEnable = 32768L;
        public const long SfCurrentRecordEnable = 65536L;

        /// <summary>
        /// Exposes the stored handle through the interface type the base class declares. The event
        /// accessors pass this property to EventManager, and GetHashCode and Equals read the
        /// address through it, so they all see the same object the null checks guard.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get { return this._interopHandle; }
        }

        // Statics container for the IPTwoImageMinMaxTool class
        private class InteropSupport
        {

            /// <summary>
            /// Every entry point in this container returns an InstanceData that carries the call's
            /// status. Callers in this class call ThrowIfError on it before they read any out
            /// value. Construct_ takes no instance pointer because it creates a new native tool and
            /// hands its handle back through the out parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunParams(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Enum out parameters are marshalled as their underlying integer and read back without
            /// any range check, so a number the enum does not name can still come back to the
            /// caller unchanged.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.ImageProcessing.IPTwoImageMinMaxCurrentRecordConstants _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordDiagConstants _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordConstants _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageA(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageB(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_OutputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_OutputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionA(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionB(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// MarshalAs I1 makes the bool a single byte across the call. Without it, the default
            /// marshalling of bool uses a four-byte value, which would write or read a different
            /// size than a one-byte slot.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Strings come back as a raw pointer rather than a managed string; the Name getter
            /// converts it with Conversion.GetString after the status check. The ID getter does the
            /// same.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Enabled(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The suspension count comes back as a plain 32-bit integer, which
            /// ChangedEventSuspended returns unchanged.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
            /// <summary>
            /// Setters that take an object receive it as a pointer produced by Conversion.ToHandle
            /// on the managed value. Their only output is the returned status.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RunParams(System.IntPtr instance, System.IntPtr newVal);
            /// <summary>
            /// Enum setters pass the value by its underlying integer, so any numeric value of the
            /// enum type reaches the native side, including ones the enum does not name.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageMinMaxCurrentRecordConstants newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordDiagConstants newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordConstants newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageA(System.IntPtr instance, System.IntPtr newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageB(System.IntPtr instance, System.IntPtr newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionA(System.IntPtr instance, System.IntPtr newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionB(System.IntPtr instance, System.IntPtr newVal);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call. Characters outside ASCII take more than one byte each; for
            /// example, é becomes two bytes, so a five-character name can need more than six bytes.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Name(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Enabled(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Run_ takes only the instance pointer and has no out value. Anything a run produces
            /// is read afterwards through other members, such as OutputImage, RunStatus or
            /// CreateLastRunRecord.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Run_(System.IntPtr instance);
            /// <summary>
            /// The copy mode is passed by value as its enum integer, and the copy comes back as a
            /// new InstanceData through the out parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Unlike most entry points here, this one has no out parameter, so the returned status
            /// is its whole result.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// Suspend and resume take only the instance pointer; the suspension count they change
            /// is held natively and read through ChangedEventSuspended.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_SuspendChangedEvent_(System.IntPtr instance);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            /// <summary>
            /// These three take no instance pointer and report a long through the out parameter, so
            /// they can be called without a tool object.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
            /// <summary>
            /// Subscribe entry points receive the subscriber id and release pointer from the
            /// InteropEventHandler base, together with the callback delegate. The marshaller hands
            /// the delegate to native code as a function pointer, which does not keep the delegate
            /// alive by itself; each handler class therefore stores its delegate in a field.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
            /// <summary>
            /// Unsubscribe identifies the registration only by the instance pointer and subscriber
            /// id; no callback is passed back.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRanEventCallback callback, System.IntPtr releaseGCHandle);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            /// <summary>
            /// Native code calls this delegate with the sender and the event argument as
            /// InstanceData. Neither one becomes a managed object until the handler's lambda
            /// converts it.
            /// </summary>
            public delegate void IPTwoImageMinMaxToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges native Changed notifications to managed handlers. The constructor builds one
            /// callback delegate per handler object, Subscribe registers that delegate with the
            /// native tool, and when native code invokes it the lambda converts the sender and
            /// argument and calls the base class's Raise.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Keeps the delegate reachable for as long as this handler object lives. If the
                /// delegate were collected while native code still held its function pointer, a
                /// later Changed notification would call into freed memory.
                /// </summary>
                private MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolChangedEventCallback callback;
                public ChangedEvent() {
                    // The sender is converted to object, not to this tool type, so handlers
                    // receive whatever GetObject produces for that InstanceData; the argument
                    // becomes ChangedEventArgs.
                    this.callback = new MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolChangedEventCallback((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => { Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)); });
                }
                /// <summary>
                /// ThrowIfError turns a failed native registration into an exception. That
                /// exception reaches the caller through EventManager.Subscribe in the Changed add
                /// accessor.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removal is keyed by the subscriber id the base class supplies. A native failure
                /// here is thrown back through the remove accessor.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The Ran callback carries only the sender, so there is no argument to convert.
            /// </summary>
            public delegate void IPTwoImageMinMaxToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Same pattern as ChangedEvent, but the event type is plain EventArgs because native
            /// code supplies no argument object.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                private MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRanEventCallback callback;
                public RanEvent() {
                    // EventArgs.Empty is a shared instance, so each raise passes the same object
                    // and allocates nothing for arguments.
                    this.callback = new MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRanEventCallback((Cognex.Rbbt.Interop.InstanceData sender) => { Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Like the Ran callback, Running carries only the sender.
            /// </summary>
            public delegate void IPTwoImageMinMaxToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Same structure as RanEvent, registered and removed through the Running entry points
            /// instead.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                private MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRunningEventCallback callback;
                public RunningEvent() {
                    // The sender is converted as in the other handlers; the arguments are always
                    // EventArgs.Empty.
                    this.callback = new MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolRunningEventCallback((Cognex.Rbbt.Interop.InstanceData sender) => { Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty); });
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// NameChanging delivers a sender and an argument, which is converted to
            /// CancelChangingStringEventArgs before handlers see it.
            /// </summary>
            public delegate void IPTwoImageMinMaxToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Handler class for NameChanging; it follows the same callback, subscribe and
            /// unsubscribe steps as ChangedEvent, with a different argument type.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs> {
                private MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolNameChangingEventCallback callback;
                public NameChangingEvent() {
                    // Handlers receive the CancelChangingStringEventArgs object produced by
                    // GetObject from the native argument.
                    this.callback = new MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.IPTwoImageMinMaxToolNameChangingEventCallback((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => { Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0)); });
                }
                /// <summary>
                /// Registers the stored delegate with the native NameChanging source; a failure is
                /// thrown from the NameChanging add accessor.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removes the NameChanging registration by subscriber id.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    MivaNix.ImageProcessing.IPTwoImageMinMaxTool.InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

        }

        // Constructors for the IPTwoImageMinMaxTool class
        public IPTwoImageMinMaxTool() {
            // Construct_ both creates the native tool and reports its status. ThrowIfError runs
            // before the handle is wrapped, so when creation fails the constructor throws and no
            // wrapper with a handle is produced.
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Construct_(out _OutResult_);
            instance.ThrowIfError();
            // The new handle wraps the InstanceData from the out parameter. From here on, every
            // member reaches the native tool through it.
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps a native tool that already exists and makes no native call. If null is passed,
        /// every member that checks the handle throws ObjectDisposedException.
        /// </summary>
        internal IPTwoImageMinMaxTool(Cognex.Rbbt.Interop.InteropHandle handle) {
            this._interopHandle = handle;
        }


        /// <summary>
        /// Event for class MivaNix.ImageProcessing.IPTwoImageMinMaxTool. Used to attach/detach event handlers associated with event Changed.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            // The null check runs before EventManager is called, so adding a handler to a wrapper
            // without a handle fails with ObjectDisposedException instead of inside the event
            // plumbing.
            add {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The number identifies the event on this handle. Each event here uses a different
                // number (0 Changed, 1 Ran, 2 Running, 3 NameChanging), and add and remove use the
                // same number. The second type argument tells EventManager which handler class to
                // create for native registration.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }
            remove {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Unsubscribe is given only the argument type, the handle, the event number 0 and
                // the delegate; it needs no handler class.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
            }
        }

        /// <summary>
        /// Event for class MivaNix.ImageProcessing.IPTwoImageMinMaxTool. Used to attach/detach event handlers associated with event Ran.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran {
            // Same guard as the other accessors, applied before subscribing to Ran.
            add {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Ran is registered under number 1 with RanEvent as its handler class.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1, value);
            }
            remove {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Removal uses the same number 1 as the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
            }
        }

        /// <summary>
        /// Event for class MivaNix.ImageProcessing.IPTwoImageMinMaxTool. Used to attach/detach event handlers associated with event Running.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running {
            add {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Running is registered under number 2 with RunningEvent as its handler class;
                // remove uses 2 as well.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2, value);
            }
            remove {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
            }
        }

        /// <summary>
        /// Event for class MivaNix.ImageProcessing.IPTwoImageMinMaxTool. Used to attach/detach event handlers associated with event NameChanging.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
            add {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // NameChanging is registered under number 3 with NameChangingEvent as its handler
                // class; remove uses 3 as well.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3, value);
            }
            remove {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
            }
        }

        /// <summary>
        /// How to Combine Image A with Image B
        /// </summary>
        /// <value>Arbitrary object.</value>
        public new MivaNix.ImageProcessing.IPTwoImageMinMax RunParams {
            // RunParams is declared with new, so it hides the base member instead of overriding
            // it. Code that holds this tool through a base-class reference gets the base property;
            // code that holds IPTwoImageMinMaxTool gets this one, which returns IPTwoImageMinMax.
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Casting this to IObject only affects which ToHandle overload the compiler picks.
                // Nothing is cached in managed code, so each read makes a fresh native call.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                // The out InstanceData is turned into an IPTwoImageMinMax wrapper only after
                // ThrowIfError has passed.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.IPTwoImageMinMax>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Both the tool and the new value are converted to pointers with ToHandle before
                // the native setter runs. A failure surfaces as an exception from ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        // Forwarders for the IPTwoImageMinMaxTool class
        /// <summary>
        /// Controls which current record is stored in the tool.
        /// </summary>
        /// <returns><see cref="MivaNix.ImageProcessing.IPTwoImageMinMaxCurrentRecordConstants"/> containing the serialized enumeration that repsents this property</returns>
        public MivaNix.ImageProcessing.IPTwoImageMinMaxCurrentRecordConstants CurrentRecordEnable {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                MivaNix.ImageProcessing.IPTwoImageMinMaxCurrentRecordConstants _OutResult_;
                // The enum value is written by the native call into the local variable and
                // returned only if the status check passes.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The value goes to native code as its enum integer, with no managed validation.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Controls which Last Run Record diagnostic information is stored in the tool.
        /// </summary>
        /// <returns><see cref="MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordDiagConstants"/> containing the serialized enumeration that repsents this property</returns>
        public MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordDiagConstants LastRunRecordDiagEnable {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordDiagConstants _OutResult_;
                // Same pattern as CurrentRecordEnable: a native read, a status check, then the raw
                // enum returned.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The diagnostic setting is passed straight through; any rejection comes back
                // through ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Controls which Last Run Record information is stored in the tool.
        /// </summary>
        /// <returns><see cref="MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordConstants"/> containing the serialized enumeration that repsents this property</returns>
        public MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordConstants LastRunRecordEnable {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                MivaNix.ImageProcessing.IPTwoImageMinMaxLastRunRecordConstants _OutResult_;
                // Reads the last-run record setting from native code each time; nothing is kept in
                // the wrapper.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The new setting is stored only on the native side.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Input Image A for images
        /// </summary>
        /// <returns><see cref="IImage"/> containing the object that repsents this property</returns> 
        public override IImage InputImageA {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Image A lives on the native side; each read fetches it again and converts it to
                // IImage.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageA(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The image is passed as a pointer from ToHandle, so the native tool receives a
                // reference to the native image object, not a managed copy.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageA(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Input Image B for images
        /// </summary>
        /// <returns><see cref="IImage"/> containing the object that repsents this property</returns> 
        public override IImage InputImageB {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Same read path as InputImageA, through the image B entry point.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_InputImageB(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Same write path as InputImageA, through the image B entry point.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_InputImageB(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Combined output image.
        /// </summary>
        /// <returns><see cref="IImage"/> containing the object that repsents this property</returns> 
        public override IImage OutputImage {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // This override has only a getter, so callers can read the combined image but
                // cannot assign it through this class. Like every getter here, it asks the native
                // tool on each access.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_OutputImage(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
            }
        }

        /// <summary>
        /// Image A region
        /// </summary>
        /// <returns><see cref="IRegion"/> containing the object that repsents this property</returns> 
        public override IRegion RegionA {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Region A is fetched from native code and converted to IRegion.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionA(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The region is passed to native code as a pointer made by ToHandle.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionA(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Image B Region
        /// </summary>
        /// <returns><see cref="IRegion"/> containing the object that repsents this property</returns> 
        public override IRegion RegionB {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Same path as RegionA, through the region B entry point.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RegionB(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // Same write path as RegionA, through the region B entry point.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_RegionB(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// This value is true if the ToolBlock should fail a run when a data binding error occurs, and false to return to previous behavior of reporting a warning on such error.
        /// </summary>
        /// <returns><see cref="System.Boolean"/> containing the representation that repsents this property</returns>
        public override System.Boolean FailOnInvalidDataBinding {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                System.Boolean _OutResult_;
                // The bool arrives as one byte, because of the I1 marshalling on the entry point,
                // and is returned after the status check.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The flag is sent as a single byte; the native tool keeps the setting.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Input collection
        /// </summary>
        /// <returns><see cref="MivaNix.Implementation.ToolPinTrackingCollection"/> containing the object that repsents this property</returns> 
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Only a getter exists, so the collection cannot be replaced through this
                // property, although the returned object may itself be changed.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Unique name of the tool
        /// </summary>
        /// <returns>Arbitrary object.</returns> 
        public override System.String Name {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                System.IntPtr _OutResult_;
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                // The native string pointer is converted with GetString only after the status
                // check, so a failed call never reaches the conversion.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The name is marshalled as UTF-8 for the call; if native code rejects it,
                // ThrowIfError raises an exception.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Output collection
        /// </summary>
        /// <returns><see cref="MivaNix.Implementation.ToolPinTrackingCollection"/> containing the object that repsents this property</returns> 
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Same read-only pattern as Inputs, through the outputs entry point.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Get the RunStatus object from the current tool.
        /// </summary>
        /// <returns>Full result from the tool.</returns>
        public override IRunStatus RunStatus {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Read-only; the status object is fetched from native code on each access, so a
                // read after Run reflects that run.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Indicates whether or not to execute in a toolblock or application
        /// </summary>
        /// <returns><see cref="System.Boolean"/> containing the representation that repsents this property</returns>
        public override System.Boolean Enabled {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                System.Boolean _OutResult_;
                // Reads the enabled flag from the native tool as a one-byte bool.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // The flag is stored only on the native side.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Unique ID of the tool
        /// </summary>
        /// <returns>Arbitrary object.</returns> 
        public override System.String ID {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                System.IntPtr _OutResult_;
                // ID has no setter in this class; the string is converted from the native pointer
                // on each read.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets or sets the parent of the tool.
        /// </summary>
        /// <returns><see cref="Cognex.Rbbt.IObject"/> containing the object that repsents this property</returns>
        public override Cognex.Rbbt.IObject Parent {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                // The parent comes back as a general IObject, whatever its concrete wrapper type.
                instance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                // value is already an IObject, so it goes to ToHandle without a cast; this is
                // still cast to pick the same overload as elsewhere.
                InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Total number of calls to SuspendChangedEvent minus the total number of calls to ResumeChangedEvent or ResumeAndRaiseChangedEvent.
        /// </summary>
        /// <returns>Arbitrary object.</returns> 
        public override System.Int32 ChangedEventSuspended {
            get {
                if (this._interopHandle is null) {
                    throw new System.ObjectDisposedException(nameof(this.Handle));
                }
                Cognex.Rbbt.Interop.InstanceData instance;
                System.Int32 _OutResult_;
                // The count is kept natively and read fresh on each access. Going by the summary
                // above, two calls to SuspendChangedEvent followed by one
                // ResumeAndRaiseChangedEvent leave it at 2 − 1 = 1.
                instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
                instance.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Creates a record of the current state of the tool.
        /// </summary>
        /// <returns>A record of the current state of the tool.</returns>
        public override Record CreateCurrentRecord() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The record is created by native code and returned as a Record wrapper after the
            // status check.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Creates a record of the previous execution.
        /// </summary>
        /// <returns>A record of the previous execution of the tool.</returns>
        public override Record CreateLastRunRecord() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Same path as CreateCurrentRecord, through the last-run entry point.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Runs the tool.
        /// </summary>
        public override void Run() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            // Run returns nothing; a failed run shows up only as an exception from ThrowIfError.
            // Its results are read afterwards through OutputImage, RunStatus or
            // CreateLastRunRecord.
            InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)).ThrowIfError();
        }
        /// <summary>
        /// Create a copy of this tool with the ability to refer to the original or not, depending on 'copyMode'.
        /// </summary>
        /// <param name="copyMode"></param>
        /// <returns>A copy of the current tool.</returns>
        public override ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode) {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The copy mode goes to native code unchanged, and the copy comes back as an ITool
            // wrapper around a separate native handle.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), copyMode, out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_OutResult_);
        }

        /// <summary>
        /// Returns a <see cref="MivaNix.Implementation.ILinkManager"/> interface of this tool's container
        /// </summary>
        /// <returns>A <see cref="MivaNix.Implementation.ILinkManager"/> interface</returns>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The container's link manager is resolved on the native side and wrapped as
            // ILinkManager.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Checks whether the tool is able to run based on its input/settings
        /// </summary>
        public override void CheckRunConditionsSelf() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            // A normal return means the native check reported no error. Any failed condition
            // reaches the caller only as the exception thrown by ThrowIfError.
            InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// Indicates whether inputs are checked by this tool, or will be checked by check run conditions delegate.
        /// </summary>
        /// <returns><see cref="System.Boolean"/> containing the value for delegation</returns>
        public override System.Boolean IsCheckRunConditionsDelegateToOwner() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            System.Boolean _OutResult_;
            // The delegation answer is read from native code as a one-byte bool.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Resumes the changed event and conditionally raises it.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            // Call this once for each earlier SuspendChangedEvent call, so the native suspension
            // count can return to zero.
            InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// Suspends the changed event.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            // Each call raises the native suspension count by one, which ChangedEventSuspended
            // reports.
            InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)).ThrowIfError();
        }

        /// <returns>A meta object for the current tool instance.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The type meta object is produced by native code for this instance and wrapped as
            // TypeMeta.
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// ToString is forwarded to native code. Unlike the default object.ToString, it throws
        /// ObjectDisposedException when there is no handle, so string formatting of such a wrapper
        /// throws too.
        /// </summary>
        public override System.String ToString() {
            if (this._interopHandle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            Cognex.Rbbt.Interop.InstanceData instance;
            System.IntPtr _OutResult_;
            instance = InteropSupport.MivaNix_ImageProcessing_IPTwoImageMinMaxTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);
            instance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        // Common code provided for Rbbt.Interop classes

        /// <summary>
        /// Calculates the hash-code of this instance based on the handle to avoid forwarding calls to C++.
        /// </summary>
        /// <returns>The hash-code of this instance</returns>
        public override int GetHashCode() {
            // The hash is taken from the handle's address without any native call. Wrappers that
            // share an address get the same hash, which Equals relies on.
            if (this.Handle is null) {
                throw new System.ObjectDisposedException(nameof(this.Handle));
            }
            return this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="global::System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="global::System.Object"/> to compare with this instance.</param>
        /// <returns><see cref="global::System.Boolean"/> value to control program logic</returns>
        public override bool Equals(object obj) {
            // Any object that is not this tool type, including null, is unequal.
            if (!(obj is IPTwoImageMinMaxTool other)) {
                return false;
            }
            // Comparing hashes first acts as a quick filter. The address comparison then decides
            // the result, because different addresses can share a hash. For two wrappers over the
            // same native address, both checks pass and Equals returns true.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Redefines the == opeator to use Equals
        /// </summary>
        /// <param name="a">Left-side IPTwoImageMinMaxTool type</param>
        /// <param name="b">Right-side IPTwoImageMinMaxTool type of left-side argument</param>
        /// <returns><see cref="global::System.Boolean"/> value to control program logic</returns>
        public static bool operator ==(IPTwoImageMinMaxTool a, IPTwoImageMinMaxTool b) {
            // Two nulls are equal; a null left side with a non-null right side is not. A non-null
            // left side goes to Equals, which returns false for a null right side.
            if (a is null) {
                return b is null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Redefines the != operator to use Equals
        /// </summary>
        /// <param name="a">Left-side IPTwoImageMinMaxTool type</param>
        /// <param name="b">Right-side IPTwoImageMinMaxTool type of left-side argument</param>
        /// <returns><see cref="global::System.Boolean"/> value to control program logic</returns>
        public static bool operator !=(IPTwoImageMinMaxTool a, IPTwoImageMinMaxTool b) {
            // Defined as the exact negation of ==, so the two operators always give opposite
            // answers for the same pair.
            return !(a == b);
        }
    }
}
