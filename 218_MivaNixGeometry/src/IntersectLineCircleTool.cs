/*
 * Wraps a native line and circle intersection tool in a managed class that holds nothing but an
 * interop handle. Every property, method and event accessor follows the same path: reject a null
 * handle with ObjectDisposedException, pass the native pointer from Conversion.ToHandle(this) to a
 * P/Invoke entry point in InteropSupport, turn a failed status into an exception with
 * ThrowIfError, then convert the out value into a managed object, string or primitive. Line,
 * InputCircle and InputImage can be set, and Run returns only a status. Intersects, NumPoints, X0,
 * Y0, X1 and Y1 have getters only, so their values are read from the native side. Four events are
 * bridged to native callbacks, each keyed by its own slot number.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using MivaNix.Meta;
using System.ComponentModel.Design;
using MivaNix;
using MivaNix.Geometry;
using MivaNix.Implementation;

namespace MivaNix.Geometry
{
    public sealed class IntersectLineCircleTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds every native entry point this wrapper calls, plus the classes that bridge native
        /// event callbacks to managed handlers. Each extern returns an InstanceData status that
        /// callers check with ThrowIfError. Results come back through out parameters, so the return
        /// value is free to report success or failure.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Creates the native instance. The status is the return value and the new instance
            /// arrives in _OutResult_, which the public constructor wraps in an InteropHandle only
            /// after the status has been checked.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Construct_([Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Enum out parameters such as this one are marshaled by value as their underlying
            /// integer type, so the managed and native enum definitions must agree on their numeric
            /// values.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_CurrentRecordEnable([In()] IntPtr instance, [Out()] out IntersectLineCircleCurrentRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued results arrive as InstanceData and are turned into managed objects by
            /// Conversion.GetObject in the matching property getter.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_InputCircle([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// MarshalAs(UnmanagedType.I1) makes the marshaler read a one-byte boolean. Without it,
            /// a bool in P/Invoke defaults to a four-byte Win32 BOOL, and the wrong width would be
            /// read from the native side. The same attribute appears on every bool in this class.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Intersects([In()] IntPtr instance, [Out(), MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_LastRunRecordDiagEnable([In()] IntPtr instance, [Out()] out IntersectLineCircleLastRunRecordDiagConstants _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_LastRunRecordEnable([In()] IntPtr instance, [Out()] out IntersectLineCircleLastRunRecordConstants _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Line([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// NumPoints comes back as a plain 32-bit int, and the four coordinate getters that
            /// follow return doubles, all without any conversion step.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_NumPoints([In()] IntPtr instance, [Out()] out int _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_X0([In()] IntPtr instance, [Out()] out double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_X1([In()] IntPtr instance, [Out()] out double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Y0([In()] IntPtr instance, [Out()] out double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Y1([In()] IntPtr instance, [Out()] out double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_InputImage([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_FailOnInvalidDataBinding([In()] IntPtr instance, [Out(), MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Inputs([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The name comes back as a raw pointer rather than a marshaled string, and the Name
            /// getter decodes it with Conversion.GetString. ID and ToString use the same pattern.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Name([In()] IntPtr instance, [Out()] out IntPtr _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Outputs([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_RunStatus([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Enabled([In()] IntPtr instance, [Out(), MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_ID([In()] IntPtr instance, [Out()] out IntPtr _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_Parent([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns a plain int that the ChangedEventSuspended property passes through
            /// unchanged; this wrapper keeps no copy of it.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Get_ChangedEventSuspended([In()] IntPtr instance, [Out()] out int _OutResult_);

            /// <summary>
            /// Setters take the new value by value and return only a status, so a rejected value
            /// shows up only as an exception from ThrowIfError in the caller.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_CurrentRecordEnable([In()] IntPtr instance, [In()] IntersectLineCircleCurrentRecordConstants newVal);

            /// <summary>
            /// Object-valued setters receive the native pointer of the argument, obtained with
            /// Conversion.ToHandle in the public property, not the managed object itself.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_InputCircle([In()] IntPtr instance, [In()] IntPtr newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_LastRunRecordDiagEnable([In()] IntPtr instance, [In()] IntersectLineCircleLastRunRecordDiagConstants newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_LastRunRecordEnable([In()] IntPtr instance, [In()] IntersectLineCircleLastRunRecordConstants newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_Line([In()] IntPtr instance, [In()] IntPtr newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_InputImage([In()] IntPtr instance, [In()] IntPtr newVal);

            /// <summary>
            /// Uses the same one-byte boolean layout as the getters, so that both directions agree
            /// on the width of the value.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_FailOnInvalidDataBinding([In()] IntPtr instance, [In(), MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str makes the marshaler pass the managed string as a null-terminated UTF-8
            /// buffer that lasts for the duration of the call. The native side therefore receives
            /// text, not an object handle.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_Name([In()] IntPtr instance, [In(), MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_Enabled([In()] IntPtr instance, [In(), MarshalAs(UnmanagedType.I1)] bool value);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Set_Parent([In()] IntPtr instance, [In()] IntPtr value);

            /// <summary>
            /// CreateCurrentRecord_ and CreateLastRunRecord_ each return a new record through
            /// _OutResult_, which the public methods convert to Record.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_CreateCurrentRecord_([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_CreateLastRunRecord_([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Takes only the instance and returns only a status. Results of a run are not returned
            /// here and have to be read through the result getters.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Run_([In()] IntPtr instance);

            /// <summary>
            /// The copy mode travels as an enum value. The copy comes back as InstanceData and is
            /// converted to ITool by the public CopyBase.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_([In()] IntPtr instance, [In()] ToolCopyModeConstants copyMode, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_GetContainerAsILinkManager_const_([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status, so a failed check can reach managed code only as an exception
            /// from ThrowIfError.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_CheckRunConditionsSelf_const_([In()] IntPtr instance);

            /// <summary>
            /// The answer is a one-byte boolean written through the out parameter, next to the
            /// usual status return.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_IsCheckRunConditionsDelegateToOwner_const_([In()] IntPtr instance, [Out(), MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// ResumeAndRaiseChangedEvent_ and SuspendChangedEvent_ take no arguments beyond the
            /// instance, so any state they change lives on the native side.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_ResumeAndRaiseChangedEvent_([In()] IntPtr instance);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_SuspendChangedEvent_([In()] IntPtr instance);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_GetTypeMeta_const_([In()] IntPtr instance, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_ToString_([In()] IntPtr instance, [Out()] out IntPtr _OutResult_);

            /// <summary>
            /// These static queries take no instance argument. Each one writes a 64-bit value
            /// through its out parameter and carries a name that matches one of the Sf constants
            /// declared in the class.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfLastRunRecordEnable([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfLastRunRecordDiagEnable([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfCurrentRecordEnable([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfLine([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfInputCircle([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfNumPoints([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfX0([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfY0([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfX1([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfY1([Out()] out long _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_Member_Get_SfIntersects([Out()] out long _OutResult_);

            /// <summary>
            /// Registers a native subscription under subscriberId. The callback delegate is
            /// marshaled as a function pointer, and releaseGCHandle is passed through as an opaque
            /// pointer for the native side to hold.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_ChangedEvent_Subscribe([In()] IntPtr instance, [In()] long subscriberId, [In()] IntersectLineCircleToolChangedEventCallback callback, [In()] IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribing needs only the instance and the same subscriberId that was used to
            /// subscribe.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_ChangedEvent_Unsubscribe([In()] IntPtr instance, [In()] long subscriberId);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_RanEvent_Subscribe([In()] IntPtr instance, [In()] long subscriberId, [In()] IntersectLineCircleToolRanEventCallback callback, [In()] IntPtr releaseGCHandle);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_RanEvent_Unsubscribe([In()] IntPtr instance, [In()] long subscriberId);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_RunningEvent_Subscribe([In()] IntPtr instance, [In()] long subscriberId, [In()] IntersectLineCircleToolRunningEventCallback callback, [In()] IntPtr releaseGCHandle);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_RunningEvent_Unsubscribe([In()] IntPtr instance, [In()] long subscriberId);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_NameChangingEvent_Subscribe([In()] IntPtr instance, [In()] long subscriberId, [In()] IntersectLineCircleToolNameChangingEventCallback callback, [In()] IntPtr releaseGCHandle);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineCircleTool_NameChangingEvent_Unsubscribe([In()] IntPtr instance, [In()] long subscriberId);

            /// <summary>
            /// Shape of the native Changed callback: both the sender and the event argument arrive
            /// as InstanceData and are converted to managed objects inside the bridge.
            /// </summary>
            public delegate void IntersectLineCircleToolChangedEventCallback([In()] Cognex.Rbbt.Interop.InstanceData sender, [Out()] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Ran and Running callbacks carry only the sender, because their managed events use
            /// EventArgs with no payload.
            /// </summary>
            public delegate void IntersectLineCircleToolRanEventCallback([In()] Cognex.Rbbt.Interop.InstanceData sender);

            public delegate void IntersectLineCircleToolRunningEventCallback([In()] Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// NameChanging has the same two-argument shape as Changed, and its argument is
            /// converted to CancelChangingStringEventArgs by the bridge.
            /// </summary>
            public delegate void IntersectLineCircleToolNameChangingEventCallback([In()] Cognex.Rbbt.Interop.InstanceData sender, [Out()] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges the native Changed callback to managed handlers. The InteropEventHandler
            /// base class decides when Subscribe and Unsubscribe run, and this class supplies only
            /// the native calls and the conversion of callback arguments.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so that it stays reachable for as long as this
                /// bridge does. The native side holds only a function pointer to it, and a delegate
                /// collected by the garbage collector would leave that pointer pointing at nothing.
                /// </summary>
                private IntersectLineCircleToolChangedEventCallback callback;

                /// <summary>
                /// The constructor builds the callback once, so every native subscription made
                /// through this instance passes the same delegate.
                /// </summary>
                public ChangedEvent()
                {
                    callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
                    {
                        // The sender is converted only to object, while the argument is converted
                        // to its concrete ChangedEventArgs type before Raise passes both to the
                        // managed handlers.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// eventSource is the native pointer of the tool. A failed subscription throws, so
                /// a handler is never treated as attached when the native side refused it.
                /// </summary>
                protected override void Subscribe(global::System.IntPtr eventSource, global::System.Int64 subscriberId, global::System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Errors from unsubscribing are raised as exceptions in the same way as errors
                /// from subscribing.
                /// </summary>
                protected override void Unsubscribe(global::System.IntPtr eventOwner, global::System.Int64 subscriberId)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same bridge pattern as ChangedEvent, except that the native callback has no
            /// argument, so handlers always receive EventArgs.Empty.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private IntersectLineCircleToolRanEventCallback callback;

                public RanEvent()
                {
                    // The lambda captures nothing except the inherited Raise, so the only object
                    // that must stay alive is this bridge, which holds it in the callback field.
                    callback = delegate (Cognex.Rbbt.Interop.InstanceData sender)
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(global::System.IntPtr eventSource, global::System.Int64 subscriberId, global::System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, global::System.Int64 subscriberId)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Identical in structure to RanEvent and differs only in the native Subscribe and
            /// Unsubscribe entry points it calls.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private IntersectLineCircleToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = delegate (Cognex.Rbbt.Interop.InstanceData sender)
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(global::System.IntPtr eventSource, global::System.Int64 subscriberId, global::System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, global::System.Int64 subscriberId)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges NameChanging. Its argument type is CancelChangingStringEventArgs, and the
            /// conversion into that type happens inside the callback before Raise.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private IntersectLineCircleToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(global::System.IntPtr eventSource, global::System.Int64 subscriberId, global::System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, global::System.Int64 subscriberId)
                {
                    MivaNix_Geometry_IntersectLineCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Eleven single-bit flags that run without gaps from bit 8 (0x100) to bit 18 (0x40000).
        /// Because no two share a bit, any set of them can be combined with bitwise OR and tested
        /// with AND. For example, SfLine | SfInputCircle = 0x800 | 0x1000 = 0x1800, and 0x1800
        /// &amp; SfLine is nonzero. A new flag must take an unused bit to keep that property.
        /// </summary>
        public const Int64 SfLastRunRecordEnable = 0x100;
        public const Int64 SfLastRunRecordDiagEnable = 0x200;
        public const Int64 SfCurrentRecordEnable = 0x400;
        public const Int64 SfLine = 0x800;
        public const Int64 SfInputCircle = 0x1000;
        public const Int64 SfNumPoints = 0x2000;
        public const Int64 SfX0 = 0x4000;
        public const Int64 SfY0 = 0x8000;
        public const Int64 SfX1 = 0x10000;
        public const Int64 SfY1 = 0x20000;
        public const Int64 SfIntersects = 0x40000;

        /// <summary>
        /// The only state kept on the managed side. Every member tests it for null and throws
        /// ObjectDisposedException before making any native call.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the handle field through the IInteropHandle interface. GetHashCode and Equals
        /// read the native address from this property.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new native instance. If the status reports an error, ThrowIfError throws
        /// before the handle field is assigned, so a constructor that fails never leaves behind a
        /// wrapper with a half-set handle.
        /// </summary>
        public IntersectLineCircleTool()
        {
            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Construct_(out _OutResult_);
            Result.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts a handle that already exists without making any native call. No null check is
        /// done, so a null handle produces a wrapper on which every member throws
        /// ObjectDisposedException.
        /// </summary>
        internal IntersectLineCircleTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The add and remove accessors route through EventManager under slot key 0L. The second
        /// type argument names the bridge class whose Subscribe and Unsubscribe reach the native
        /// entry points.
        /// </summary>
        public override event global::System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                // Each of the four events uses its own slot key (0L for Changed, 1L for Ran, 2L
                // for Running, 3L for NameChanging). Two events sharing a key would collide inside
                // EventManager.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                // Removal must pass the same slot key and the same handler that were used to add
                // it, so that EventManager can find the subscription.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        public override event global::System.EventHandler<global::System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                // Slot 1L belongs to Ran, and RanEvent delivers EventArgs.Empty to its handlers.
                Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 1L, value);
            }
        }

        public override event global::System.EventHandler<global::System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                // Slot 2L belongs to Running, and RunningEvent is the bridge class it uses.
                Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 2L, value);
            }
        }

        public override event global::System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                // Slot 3L belongs to NameChanging. Handlers receive CancelChangingStringEventArgs,
                // which is converted from the native argument inside NameChangingEvent.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
        }

        /// <summary>
        /// No value is cached on the managed side: every get and every set is a round trip to the
        /// native instance. The same holds for every property below.
        /// </summary>
        public IntersectLineCircleCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                IntersectLineCircleCurrentRecordConstants value;
                // Conversion.ToHandle(this) supplies the native pointer that identifies this
                // instance in the native call.
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The getter converts the returned InstanceData into a Circle with Conversion.GetObject.
        /// The setter passes the native pointer of the given circle, so the native instance
        /// receives a handle, not a managed object.
        /// </summary>
        public Circle InputCircle
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Circle>(value);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Getter only. The value is read from the native instance on every access and is never
        /// stored here.
        /// </summary>
        public Boolean Intersects
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Boolean value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Intersects(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        /// <summary>
        /// Enum-valued setting that round-trips like CurrentRecordEnable, using its own
        /// IntersectLineCircleLastRunRecordDiagConstants type.
        /// </summary>
        public IntersectLineCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                IntersectLineCircleLastRunRecordDiagConstants value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Same round-trip pattern, using the IntersectLineCircleLastRunRecordConstants type.
        /// </summary>
        public IntersectLineCircleLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                IntersectLineCircleLastRunRecordConstants value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The property shares its name with its type. In type positions such as
        /// GetObject&lt;Line&gt;, the name resolves to the Line type and not to this property.
        /// </summary>
        public Line Line
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Line>(value);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Getter only, returning the native int unchanged.
        /// </summary>
        public Int32 NumPoints
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Int32 value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_NumPoints(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        /// <summary>
        /// X0, X1, Y0 and Y1 are getter-only doubles, each read through its own native call. A
        /// caller that reads all four makes four separate round trips.
        /// </summary>
        public Double X0
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Double value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_X0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        public Double X1
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Double value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_X1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        public Double Y0
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Double value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Y0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        public Double Y1
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Double value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Y1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        /// <summary>
        /// Overrides the base class input. It follows the same conversion as InputCircle: GetObject
        /// on the way out and ToHandle on the way in.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(value);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Boolean setting that uses one-byte marshaling in both directions.
        /// </summary>
        public override Boolean FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Boolean value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Getter only. Each access asks the native side again and converts the result with
        /// GetObject, and this wrapper keeps no reference of its own to the collection.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(value);
            }
        }

        /// <summary>
        /// The getter decodes a native string pointer with GetString. The setter hands the managed
        /// string to the UTF-8 marshaling of Set_Name. Any reaction to the change, such as
        /// NameChanging, happens on the native side.
        /// </summary>
        public override String Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                IntPtr value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(value);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read the same way as Inputs, through a separate native entry point.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(value);
            }
        }

        /// <summary>
        /// Getter only. The status object is converted from InstanceData on every read.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(value);
            }
        }

        /// <summary>
        /// Boolean round trip through the native instance, with one-byte marshaling.
        /// </summary>
        public override Boolean Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Boolean value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Getter only. The identifier is decoded from a native string pointer in the same way as
        /// Name.
        /// </summary>
        public override String ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                IntPtr value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(value);
            }
        }

        /// <summary>
        /// The setter sends the native pointer of the new parent. The getter converts the result
        /// back only as far as the IObject interface.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Cognex.Rbbt.Interop.InstanceData value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<global::Cognex.Rbbt.IObject>(value);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Passes through the native count unchanged. This wrapper keeps no counter of its own, so
        /// the value always reflects the native state.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new global::System.ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData Result;
                Int32 value;
                Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out value);
                Result.ThrowIfError();
                return value;
            }
        }

        /// <summary>
        /// Builds a new Record from the native side on every call, and nothing is cached here.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Same pattern as CreateCurrentRecord, but calls the native entry point that builds the
        /// last-run record.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Run returns nothing. Any native failure reaches the caller only as the exception thrown
        /// by ThrowIfError, and results have to be read afterwards through the getter-only
        /// properties.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// copyMode is forwarded as it is. The copy comes back typed only as ITool, so a caller
        /// that needs this class must cast the result.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_OutResult_);
        }

        /// <summary>
        /// The result is converted to ILinkManager. What container it refers to is decided on the
        /// native side.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Returns nothing, so the only way it can report a problem is by throwing from
        /// ThrowIfError.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the native answer directly after the status check.
        /// </summary>
        public override Boolean IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Boolean _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Forwards to the native side. Together with SuspendChangedEvent and
        /// ChangedEventSuspended, the suspend state is kept entirely on the native instance.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Only a status comes back. The effect can be observed through ChangedEventSuspended,
        /// which reads the native value.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the type metadata reported by the native instance, converted to TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Unlike the default object.ToString, this override throws ObjectDisposedException when
        /// the handle is null, so anything that formats the wrapper, such as string interpolation,
        /// will also throw.
        /// </summary>
        public override String ToString()
        {
            if (_interopHandle == null)
            {
                throw new global::System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData Result;
            IntPtr _OutResult_;
            Result = InteropSupport.MivaNix_Geometry_IntersectLineCircleTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash comes from the native address, not the managed object. Two wrappers around the
        /// same native instance therefore hash alike, which keeps GetHashCode consistent with
        /// Equals.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // Reads the Handle property, which returns the same field that the other members test
            // for null.
            if (Handle == null)
                throw new global::System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// A null argument or one of another type returns false before any hashing. Otherwise the
        /// argument's own GetHashCode runs, so another wrapper with no handle throws
        /// ObjectDisposedException here instead of returning false.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // The as-cast yields null instead of throwing when obj is some other type.
            IntersectLineCircleTool other = obj as IntersectLineCircleTool;
            // Casting to Object makes this a plain reference test instead of a call to the
            // overloaded == defined below, which itself calls Equals. A hash mismatch rejects the
            // comparison early, before the addresses are compared.
            if ((Object)other == null || other.GetHashCode() != GetHashCode())
                return false;
            // Equality is decided by comparing native addresses. Two wrappers built around the
            // same native instance therefore compare equal, even though they are separate managed
            // objects.
            return other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Trace of the cases: both null gives true; a null with b set gives false; a set with b
        /// null goes through Equals, which returns false before any hashing; both set compares
        /// native addresses through Equals.
        /// </summary>
        public static Boolean operator ==(IntersectLineCircleTool a, IntersectLineCircleTool b)
        {

            // The cast is needed here: writing a == null would call this operator again and
            // recurse without end.
            if ((Object)a == null)
                return (Object)b == null;
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of == so that the two operators can never disagree. C# also
        /// requires them to be declared as a pair.
        /// </summary>
        public static Boolean operator !=(IntersectLineCircleTool a, IntersectLineCircleTool b)
        {
            return !(a == b);
        }
    }
}
