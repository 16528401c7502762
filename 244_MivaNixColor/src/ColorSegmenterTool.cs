/*
 * Wraps one native tool object so managed callers can use it as a ToolBase. The tool takes a
 * planar color image, a region and a ColorSegmenter parameter object, and exposes an 8-bit grey
 * result image. Every member follows one path: check that _interopHandle is not null, pass
 * ToHandle(this) and any arguments to a P/Invoke function declared in InteropSupport, call
 * ThrowIfError on the returned status, then wrap the out value with Conversion.GetObject or
 * GetString. The only state kept on the managed side is that handle. The four events are routed
 * through EventManager using fixed numbers 0 to 3, and each has a nested handler class that turns
 * native callbacks into managed Raise calls. Equality and hashing use the native address, so two
 * wrappers around the same native object compare equal.
 */
namespace MivaNix.Color
{
    /// <summary>
    /// Every override below forwards to the native object behind _interopHandle, and no tool state
    /// is held in managed fields. Reading a property twice therefore makes two native calls and can
    /// see native-side changes made in between.
    /// </summary>
    public sealed class ColorSegmenterTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// This is the only instance field and the only link to the native tool. It is assigned
        /// once, in one of the two constructors. Every member tests it for null before any native
        /// call, and a null value makes each of those members throw ObjectDisposedException.
        /// </summary>
        Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Holds the P/Invoke entry points and the per-event handler classes. Each native function
        /// returns an InstanceData that callers treat as a status: ThrowIfError is called on it
        /// before any out value is used. Results always come back through out parameters, never
        /// through the return value.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Every import names the same native library and uses default marshaling unless an
            /// attribute says otherwise. Construct_ takes no instance pointer: the new native
            /// object arrives in the out parameter, and the public constructor wraps it.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Construct_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Getters for object-valued properties receive an InstanceData through the out
            /// parameter. The managed wrapper converts it with Conversion.GetObject to the
            /// property's declared type.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Region(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Enum-valued getters and setters pass the enum type directly, with no conversion, so
            /// its underlying integer type and values must match what the native side reads and
            /// writes.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_CurrentRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out] out MivaNix.Color.ColorSegmenterCurrentRecordConstants _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out] out MivaNix.Color.ColorSegmenterLastRunRecordDiagConstants _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_LastRunRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out] out MivaNix.Color.ColorSegmenterLastRunRecordConstants _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_RunParams(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_InputImage(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Result(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Color32 is passed and returned by value rather than through a handle, so its managed
            /// struct layout must match the native layout field for field.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_OverlayColor(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Color32 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_ExternalData(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Booleans are marshaled as a one-byte value (UnmanagedType.I1) instead of the default
            /// four-byte Win32 BOOL. The native side must read and write a single byte here.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Inputs(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// String results come back as a raw IntPtr, not as a marshaled string. The wrapper
            /// converts the pointer with Conversion.GetString after checking the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Name(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Outputs(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_RunStatus(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_ID(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_Parent(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The value is read as a signed 32-bit integer, not as a boolean.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.Int32 _OutResult_);
            /// <summary>
            /// Setters that take an IntPtr receive the native handle of the new value, produced by
            /// Conversion.ToHandle on the managed object the caller passed.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_Region(System.IntPtr instance, System.IntPtr region);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Color.ColorSegmenterCurrentRecordConstants newVal);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Color.ColorSegmenterLastRunRecordDiagConstants newVal);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Color.ColorSegmenterLastRunRecordConstants newVal);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_RunParams(System.IntPtr instance, System.IntPtr newVal);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);
            /// <summary>
            /// The colour is passed by value, matching the getter's out Color32.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_OverlayColor(System.IntPtr instance, Color32 newVal);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);
            /// <summary>
            /// The name is marshaled as UTF-8 (LPUTF8Str), so non-ASCII characters reach native
            /// code as multi-byte UTF-8 sequences rather than UTF-16 code units.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_CreateCurrentRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_CreateLastRunRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Run_, CheckRunConditionsSelf_const_, ResumeAndRaiseChangedEvent_ and
            /// SuspendChangedEvent_ return only the status value, with no out result to read.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Run_(System.IntPtr instance);
            /// <summary>
            /// The copy-mode enum is forwarded unchanged, and the copy arrives through the out
            /// parameter as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_GetContainerAsILinkManager_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_SuspendChangedEvent_(System.IntPtr instance);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);
            /// <summary>
            /// The Member_Get_Sf functions take no instance pointer. Each writes a 64-bit value to
            /// its out parameter, the same width as the Sf constants at the end of the class.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfRunParams([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfInputImage([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfResult([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfOverlayColor([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_Member_Get_SfRegion([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
            /// <summary>
            /// Each event has a Subscribe and Unsubscribe pair. Subscribe hands native code a
            /// delegate, a 64-bit subscriber id and the releaseGCHandle pointer. Unsubscribe takes
            /// only the instance and the subscriber id, so that id is what links the two calls.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_RanEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolRanEventCallback callback, System.IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_RanEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_RunningEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_RunningEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_NameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_ColorSegmenterTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            /// <summary>
            /// These delegates fix the native-to-managed callback signatures. Changed and
            /// NameChanging pass a sender and one argument, while Ran and Running pass only the
            /// sender. All payloads arrive as InstanceData and are converted on the managed side.
            /// </summary>
            public delegate void ColorSegmenterToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            public delegate void ColorSegmenterToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void ColorSegmenterToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void ColorSegmenterToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Adapts the native Changed callback to InteropEventHandler&lt;ChangedEventArgs&gt;.
            /// The base class calls Subscribe and Unsubscribe with the native event source and a
            /// subscriber id, and the stored callback calls Raise when native code invokes it.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it lives as long as this handler object.
                /// Native code holds only a function pointer to it, and by the usual P/Invoke rule
                /// a marshaled delegate that has been garbage-collected can no longer be called
                /// through that pointer.
                /// </summary>
                private MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Wraps the native sender as a plain object and the argument as
                    // ChangedEventArgs before raising, so managed handlers never see InstanceData
                    // values.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // The same stored delegate is passed on every subscription, and
                    // releaseGCHandleFP is forwarded untouched. An error status from native code
                    // becomes an exception here instead of a silent failed subscription.
                    MivaNix_Color_ColorSegmenterTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    // Passes only the owner pointer and the subscriber id, the pair that
                    // identifies the subscription made in Subscribe. An error status throws from
                    // ThrowIfError.
                    MivaNix_Color_ColorSegmenterTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Follows the same pattern as ChangedEvent. Because its native callback has no
            /// argument, it raises with EventArgs.Empty.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolRanEventCallback callback;
                public RanEvent()
                {
                    // Takes only the sender. Handlers always receive EventArgs.Empty, so no native
                    // data other than the sender reaches them.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Uses the Ran pair of native functions and passes the stored delegate,
                    // mirroring ChangedEvent.Subscribe.
                    MivaNix_Color_ColorSegmenterTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Color_ColorSegmenterTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Built the same way as RanEvent. It differs only in the native Subscribe and
            /// Unsubscribe functions it calls.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolRunningEventCallback callback;
                public RunningEvent()
                {
                    // Like RanEvent, this raises with the converted sender and EventArgs.Empty.
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Uses the Running pair of native functions with the stored delegate; an error
                    // status throws.
                    MivaNix_Color_ColorSegmenterTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Color_ColorSegmenterTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Converts its native argument to CancelChangingStringEventArgs in the callback, the
            /// same way ChangedEvent converts to ChangedEventArgs.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                private MivaNix.Color.ColorSegmenterTool.InteropSupport.ColorSegmenterToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    this.callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        // Both sender and argument are converted before Raise, so handlers receive
                        // a typed CancelChangingStringEventArgs.
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Uses the NameChanging pair of native functions; the subscriber id and
                    // release pointer pass through unchanged.
                    MivaNix_Color_ColorSegmenterTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    MivaNix_Color_ColorSegmenterTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Exposes _interopHandle through the IInteropHandle interface. EventManager and
        /// GetHashCode read this property, so it is null in exactly the cases where the other
        /// members throw ObjectDisposedException.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new native tool. The out InstanceData is wrapped in an InteropHandle only
        /// after ThrowIfError returns, so a failed construction throws and the field is never set
        /// from a bad result.
        /// </summary>
        public ColorSegmenterTool()
        {
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Construct_(out returnValue);
            interopError.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(returnValue);
        }

        /// <summary>
        /// Wraps an existing native object without making a native call. The handle is stored as
        /// given, so passing null makes every member of the new wrapper throw
        /// ObjectDisposedException.
        /// </summary>
        internal ColorSegmenterTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// None of the four events keeps managed delegate storage. Each add passes the handler to
        /// EventManager together with Handle, a fixed event number and the nested class that knows
        /// the native Subscribe and Unsubscribe functions.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Changed uses number 0, Ran 1, Running 2 and NameChanging 3. The add and remove
                // of one event pass the same number, and a new event would need a number not
                // already used here.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, MivaNix.Color.ColorSegmenterTool.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Remove passes only the event-args type, not the handler class. Handle, number 0
                // and the handler value are the same three values that add passed.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Ran is number 1 in both accessors. Its handler class RanEvent raises with
                // EventArgs.Empty.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Color.ColorSegmenterTool.InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Running is number 2, with RunningEvent as the handler class that connects to
                // native code.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Color.ColorSegmenterTool.InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Uses number 2, matching the add accessor above.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // NameChanging is number 3. Its handler class converts native arguments to
                // CancelChangingStringEventArgs.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, MivaNix.Color.ColorSegmenterTool.InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Not cached: each get asks the native tool and converts the result, and each set sends
        /// the native handle of the given region.
        /// </summary>
        public MivaNix.IRegion Region
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                // ToHandle(this) supplies this wrapper's native pointer, the first argument of
                // every instance call in this class.
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRegion>(returnValue);
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The setter has no out value, so ThrowIfError is called directly on the returned
                // status.
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// The three record-enable properties read and write enum values directly, through an out
        /// parameter and a by-value argument, with no GetObject or ToHandle step.
        /// </summary>
        public ColorSegmenterCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                ColorSegmenterCurrentRecordConstants returnValue;
                // The enum is filled in by native code and returned only if ThrowIfError does not
                // throw.
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The enum value passes straight to native code, and no range check is made on the
                // managed side.
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public ColorSegmenterLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                ColorSegmenterLastRunRecordDiagConstants returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public ColorSegmenterLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                ColorSegmenterLastRunRecordConstants returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// RunParams and InputImage are object-valued: their getters wrap the returned
        /// InstanceData, and their setters pass ToHandle of the new value.
        /// </summary>
        public MivaNix.Color.ColorSegmenter RunParams
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                // The returned InstanceData is converted to ColorSegmenter on every read.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.ColorSegmenter>(returnValue);
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Sends the native handle of the given ColorSegmenter, with no managed null check
                // on value.
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// InputImage has a setter while Result has only a getter, so the grey output cannot be
        /// assigned through this wrapper.
        /// </summary>
        public MivaNix.Image24PlanarColor InputImage
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image24PlanarColor>(returnValue);
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only here, and of a different image type, Image8Grey, from the planar color input.
        /// </summary>
        public Image8Grey Result
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(returnValue);
            }
        }

        /// <summary>
        /// Color32 crosses by value in both directions, so no handle conversion is involved.
        /// </summary>
        public Color32 OverlayColor
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Color32 returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_OverlayColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_OverlayColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Has only a getter. The RecordCollection is wrapped from the native InstanceData on each
        /// read.
        /// </summary>
        public RecordCollection ExternalData
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_ExternalData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<RecordCollection>(returnValue);
            }
        }

        /// <summary>
        /// Overrides the base property and keeps no managed copy. Both directions use the one-byte
        /// boolean marshaling declared in InteropSupport.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Inputs and Outputs are read-only overrides that return ToolPinTrackingCollection
        /// wrappers converted from native data.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(returnValue);
            }
        }

        /// <summary>
        /// Read through a native string pointer and written as UTF-8. The managed side keeps no
        /// copy of the name.
        /// </summary>
        public override string Name
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr returnStringPtr;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnStringPtr);
                interopError.ThrowIfError();
                // The pointer is converted only after ThrowIfError, so a failed call never reaches
                // GetString.
                return Cognex.Rbbt.Interop.Conversion.GetString(returnStringPtr);
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The managed string goes straight to native code, and the marshaler converts it
                // to UTF-8 for the duration of the call.
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(returnValue);
            }
        }

        /// <summary>
        /// Has no setter. It is converted to IRunStatus from native state on every access.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(returnValue);
            }
        }

        /// <summary>
        /// Stored only on the native side. Run in this class does not read it before its native
        /// call.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Has only a getter and uses the same string-pointer path as Name.
        /// </summary>
        public override string ID
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr returnStringPtr;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnStringPtr);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(returnStringPtr);
            }
        }

        /// <summary>
        /// Can be set to any IObject. The setter passes the object's native handle through
        /// ToHandle.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(returnValue);
            }
            set
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Color_ColorSegmenterTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read as a 32-bit integer from native state. SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent below are the calls that act on change notification.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if ((_interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int returnValue;
                var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                interopError.ThrowIfError();
                return returnValue;
            }
        }

        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each make one native call and wrap the
        /// returned Record. The record-enable properties above are not read in managed code before
        /// these calls.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(returnValue);
        }

        public override MivaNix.Record CreateLastRunRecord()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(returnValue);
        }

        /// <summary>
        /// Makes a single native call with no out value, so a failed run shows up only as the
        /// exception from ThrowIfError. No managed check of Enabled or of CheckRunConditionsSelf
        /// happens first.
        /// </summary>
        public override void Run()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            interopError.ThrowIfError();
        }

        /// <summary>
        /// Forwards copyMode unchanged and converts the returned InstanceData to ITool.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out returnValue);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(returnValue);
        }

        /// <summary>
        /// The link manager is converted from native data to ILinkManager, and this class keeps no
        /// reference to it.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(returnValue);
        }

        /// <summary>
        /// Reports only through the status: success returns normally and failure throws from
        /// ThrowIfError.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            interopError.ThrowIfError();
        }

        /// <summary>
        /// The boolean comes back through the one-byte marshaled out parameter and is returned only
        /// after the status check.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            bool returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
            interopError.ThrowIfError();
            return returnValue;
        }

        /// <summary>
        /// ResumeAndRaiseChangedEvent and SuspendChangedEvent each make one native call and keep no
        /// managed state, so nothing in this class tracks how calls to them pair up.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            interopError.ThrowIfError();
        }

        public override void SuspendChangedEvent()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            interopError.ThrowIfError();
        }

        /// <summary>
        /// Converts the native type description to TypeMeta on each call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData returnValue;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(returnValue);
        }

        /// <summary>
        /// Does not build text in managed code: it returns native text through the same pointer
        /// conversion as Name. Unlike the default object.ToString, it throws
        /// ObjectDisposedException when the handle is null.
        /// </summary>
        public override string ToString()
        {
            if ((_interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            System.IntPtr returnStringPtr;
            var interopError = InteropSupport.MivaNix_Color_ColorSegmenterTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnStringPtr);
            interopError.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(returnStringPtr);
        }

        /// <summary>
        /// Hashes the native address, so two wrappers around the same native object hash alike. It
        /// reads Handle rather than the field and throws for a null handle, so a wrapper without a
        /// handle cannot be used as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            if ((Handle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Example: two wrappers whose handles both report address 0x1000 return the same
            // Address.GetHashCode() value, which satisfies the hash rule that Equals below relies
            // on.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by the type and the native handle address. Null is never equal to
        /// this object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as-cast yields null both for a null argument and for an object of another type,
            // so both cases return false here.
            MivaNix.Color.ColorSegmenterTool other = obj as MivaNix.Color.ColorSegmenterTool;
            if (((object)other == null))
            {
                return false;
            }
            // The hash comparison is a quick first filter, and equal addresses decide the result.
            // Two distinct managed wrappers of one native object compare equal here although
            // ReferenceEquals would be false. Calling other.GetHashCode() means an argument with a
            // null handle throws ObjectDisposedException instead of returning false.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// The operands are cast to object before the null tests so that the comparison does not
        /// call this operator again and recurse.
        /// </summary>
        public static bool operator ==(MivaNix.Color.ColorSegmenterTool a, MivaNix.Color.ColorSegmenterTool b)
        {
            // Null equals only null: (null, null) gives true and (null, tool) gives false. A
            // non-null left operand defers to Equals, which returns false for a null right
            // operand.
            if (((object)a == null))
            {
                return ((object)b == null);
            }
            return a.Equals(b);
        }

        public static bool operator !=(MivaNix.Color.ColorSegmenterTool a, MivaNix.Color.ColorSegmenterTool b)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(a == b);
        }
        /// <summary>
        /// The Sf constants are distinct single bits, from 128 (bit 7) to 16384 (bit 14), so they
        /// can be combined with | and tested with &amp;. For example, SfRunParams | SfInputImage is
        /// 1024 + 2048 = 3072, and 3072 &amp; SfResult is 0. As const fields, their values are
        /// copied into any assembly that uses them at compile time, so changing one needs those
        /// assemblies rebuilt.
        /// </summary>
        public const System.Int64 SfLastRunRecordEnable = 128;
        public const System.Int64 SfLastRunRecordDiagEnable = 256;
        public const System.Int64 SfCurrentRecordEnable = 512;
        public const System.Int64 SfRunParams = 1024;
        public const System.Int64 SfInputImage = 2048;
        public const System.Int64 SfResult = 4096;
        public const System.Int64 SfOverlayColor = 8192;
        public const System.Int64 SfRegion = 16384;
    }
}
