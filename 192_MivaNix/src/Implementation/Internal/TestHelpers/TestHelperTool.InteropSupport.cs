/*
 * Silences the missing-XML-comment warning (CS1591) for the native binding declarations below,
 * which the rest of TestHelperTool calls. Every import returns an InstanceData status that callers
 * pass to ThrowIfError; results come back through out parameters, with booleans marshalled as one
 * byte, strings as raw pointers for Conversion.GetString, and objects as InstanceData for
 * GetObject. The nested event classes adapt native callbacks into managed events: each stores its
 * callback delegate in a field, hands it to the native subscribe function with the subscriber id
 * and release pointer from its base class, and forwards each callback to base.Raise.
 */
#pragma warning disable 1591

namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using System.Runtime.InteropServices;
    using MivaNix;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    public sealed partial class TestHelperTool
    {
        /// <summary>
        /// Private, so only TestHelperTool code reaches these imports; the instance-method callers
        /// pass the IntPtr produced by Conversion.ToHandle(this).
        /// </summary>
        private class InteropSupport
        {
            /* Constructors */

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Construct_([Out] out InstanceData _OutResult_);

            /* Properties */

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Count(IntPtr instance, [Out] out int _OutResult_);

            /// <summary>
            /// Marshalled as a one-byte value (I1) rather than the four-byte default for bool;
            /// every bool import here uses the same form.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_FailOnInvalidDataBinding(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// Inputs comes back as InstanceData, which the property getter turns into a
            /// ToolPinTrackingCollection with GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Name is returned as a raw pointer that the getter converts with
            /// Conversion.GetString, while Set_Name takes a managed string.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);

            /// <summary>
            /// Read-only from managed code: there is no setter import for Outputs, nor for Inputs,
            /// RunStatus, ID or ChangedEventSuspended.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// RunStatus arrives as InstanceData and is exposed as IRunStatus through GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Enabled(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// ID, like Name, is a native string pointer converted by Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);

            /// <summary>
            /// Parent is read as InstanceData but written through Set_Parent as a plain IntPtr
            /// built by Conversion.ToHandle(value).
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Returned as an int count rather than a flag.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);

            /// <summary>
            /// Setters return only a status, and their callers chain ThrowIfError directly onto the
            /// result.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Count(IntPtr instance, int value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str has the marshaller pass the managed string as a null-terminated UTF-8
            /// buffer for the length of the call; a null string goes across as a null pointer.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Parent(IntPtr instance, IntPtr value);

            /* Methods */

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Both record creators return the new record as InstanceData, read back with
            /// GetObject&lt;Record&gt;.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Run takes only the instance and returns only a status, with no out value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Run_(IntPtr instance);

            /// <summary>
            /// The copy mode enum is passed by value in its underlying integer form; the copy
            /// returns as InstanceData and is read as ITool.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, global::MivaNix.ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Returns nothing but the status, so a failed check is visible only through the
            /// ThrowIfError call in CheckRunConditionsSelf.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CheckRunConditionsSelf_const_(IntPtr instance);

            /// <summary>
            /// The answer crosses as a one-byte bool through the out parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// Paired with SuspendChangedEvent_ below; neither takes anything beyond the instance.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// ToString's text comes back as a raw pointer, converted by Conversion.GetString in
            /// the managed override.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

            /* Members */

            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Member_Get_SfCount(out long _OutResult_);

            /* Events */

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, TestHelperToolChangedEventCallback callback, IntPtr releaseGCHandle);
            /// <summary>
            /// Unsubscribe identifies the subscription only by instance and subscriberId, so the id
            /// given at subscribe time must be the one passed here.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Native shape of the Changed callback: the sender and the event argument both arrive
            /// as InstanceData.
            /// </summary>
            public delegate void TestHelperToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Adapts the native Changed callback to EventHandler&lt;ChangedEventArgs&gt; through
            /// InteropEventHandler.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate handed to native code stays reachable as long as
                /// this handler object does; a delegate referenced only from native code can be
                /// collected.
                /// </summary>
                private TestHelperToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler instance, so every subscribe through this object
                    // passes the same delegate.
                    this.callback = (sender, arg0) =>
                    {
                        // Converts both native values with GetObject before raising; the sender is
                        // typed only as object.
                        base.Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// The base class supplies the event source, subscriber id and release function
                /// pointer, which go to native code unchanged along with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The status is checked at once, so a failed native subscribe is not silently
                    // ignored.
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // A failed unsubscribe likewise surfaces through ThrowIfError.
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Ran follows the same pattern as Changed, but its native callback carries only the
            /// sender.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, TestHelperToolRanEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// No argument parameter, so the managed side has no payload to convert.
            /// </summary>
            public delegate void TestHelperToolRanEventCallback(InstanceData sender);

            /// <summary>
            /// Adapts the native Ran callback to EventHandler&lt;EventArgs&gt;.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs>
            {
                private TestHelperToolRanEventCallback callback;

                public RanEvent()
                {
                    this.callback = (sender) =>
                    {
                        // Raises with the shared EventArgs.Empty because native code supplies
                        // nothing beyond the sender.
                        base.Raise(sender.GetObject<object>(), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Forwards the stored callback so the native side calls back into this
                    // instance's lambda.
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Running mirrors Ran, differing only in its native entry points and callback type.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, TestHelperToolRunningEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

            public delegate void TestHelperToolRunningEventCallback(InstanceData sender);

            /// <summary>
            /// Adapts the native Running callback to EventHandler&lt;EventArgs&gt;, raising with
            /// EventArgs.Empty.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
                private TestHelperToolRunningEventCallback callback;

                public RunningEvent()
                {
                    this.callback = (sender) =>
                    {
                        base.Raise(sender.GetObject<object>(), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// NameChanging, like Changed, has a callback that carries an argument as well as the
            /// sender.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, TestHelperToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// The argument arrives as InstanceData and is read as CancelChangingStringEventArgs.
            /// </summary>
            public delegate void TestHelperToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Adapts the native NameChanging callback to
            /// EventHandler&lt;CancelChangingStringEventArgs&gt;.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private TestHelperToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    this.callback = (sender, arg0) =>
                    {
                        // Unlike Ran and Running, the argument comes from the native call,
                        // converted with GetObject before base.Raise passes it to the handlers.
                        base.Raise(sender.GetObject<object>(), arg0.GetObject<global::MivaNix.CancelChangingStringEventArgs>());
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Same subscribe flow as the other adapters: stored callback, subscriber id
                    // and release pointer are handed over, then the status is checked.
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
#pragma warning restore 1591
