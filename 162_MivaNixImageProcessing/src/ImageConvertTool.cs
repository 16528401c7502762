/*
 * Exposes a tool object that lives in a native library as a managed ToolBase. Every property,
 * method and event accessor forwards to a P/Invoke entry point on the private InteropSupport
 * class, passing the native instance obtained from this wrapper. Each native function returns an
 * InstanceData status, and ThrowIfError checks it before any out value is turned back into a
 * managed object, string or enum through Conversion. The only managed state is _interopHandle;
 * while it is null, every member throws ObjectDisposedException instead of calling native code.
 * Events are bridged by nested handler classes that turn native callbacks into managed Raise
 * calls, registered through EventManager under a fixed id per event.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using MivaNix.Meta;
namespace MivaNix.ImageProcessing
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper whose overrides of ToolBase all delegate to native code. No member computes
    /// anything in managed code besides the disposal guard, the event id choice and the equality
    /// logic at the end.
    /// </summary>
    public sealed class ImageConvertTool : ToolBase, IObject
    {
        /// <summary>
        /// Holds the native entry points and the callback plumbing. Nothing here is reachable
        /// outside ImageConvertTool, so the raw nint and InstanceData signatures never leak into
        /// the public surface.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Shape of the native callback for the Changed event: the sender plus one argument
            /// object, both passed as InstanceData and converted to managed objects inside the
            /// handler.
            /// </summary>
            public delegate void ImageConvertToolChangedEventCallback([In] InstanceData sender, [Out] InstanceData arg0);

            public delegate void ImageConvertToolNameChangingEventCallback([In] InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// The Ran and Running callbacks carry only the sender, which is why their handlers
            /// raise with EventArgs.Empty rather than converting a second argument.
            /// </summary>
            public delegate void ImageConvertToolRanEventCallback([In] InstanceData sender);

            public delegate void ImageConvertToolRunningEventCallback([In] InstanceData sender);

            /// <summary>
            /// Bridges the native Changed notification to managed subscribers. EventManager creates
            /// it as the type argument of Subscribe, and the base class decides when Subscribe and
            /// Unsubscribe below are called.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable as long as this handler
                /// object is. A delegate marshalled to native code as a function pointer must stay
                /// alive while native code may still call it, or the call would land on a collected
                /// delegate.
                /// </summary>
                private ImageConvertToolChangedEventCallback callback;

                public ChangedEvent()
                    : base()
                {
                    // The delegate is built once per handler instance, so the same function
                    // pointer is handed to native code on subscribe.
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        // Converts both native values to managed objects before raising, so
                        // subscribers receive a typed ChangedEventArgs rather than raw
                        // InstanceData.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers the stored callback with the native event source under subscriberId.
                /// The release function pointer is passed through unchanged, and a failed
                /// registration surfaces as an exception from ThrowIfError rather than a silent
                /// no-op.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removes the registration made with the same subscriberId. A native failure is
                /// thrown here too, so a caller cannot assume removal succeeded unless this returns
                /// normally.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same bridging pattern as ChangedEvent, for a callback without an argument object;
            /// the managed event always carries EventArgs.Empty.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private ImageConvertToolRanEventCallback callback;

                public RanEvent()
                    : base()
                {
                    callback = delegate (InstanceData sender)
                    {
                        // EventArgs.Empty is a shared instance, so no allocation happens per
                        // notification.
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Identical in structure to RanEvent but bound to the Running entry points; only the
            /// native functions called differ.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private ImageConvertToolRunningEventCallback callback;

                public RunningEvent()
                    : base()
                {
                    callback = delegate (InstanceData sender)
                    {
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges the name-change callback. Its argument object is converted to
            /// CancelChangingStringEventArgs, the type the NameChanging event declares.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private ImageConvertToolNameChangingEventCallback callback;

                public NameChangingEvent()
                    : base()
                {
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        // The argument arrives through the delegate's second parameter and is
                        // converted before Raise, so handlers see the managed args object.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Every import below follows one convention: the return value is an InstanceData
            /// status to pass to ThrowIfError, and any real result comes back through an out
            /// parameter. Creation takes no instance and yields the new native object in
            /// _OutResult_.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Construct_([Out] out InstanceData _OutResult_);

            /// <summary>
            /// Enum results are marshalled by value as their underlying integer type; no Conversion
            /// step is needed on the managed side.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_CurrentRecordEnable([In] nint instance, [Out] out ImageConvertCurrentRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued results come back as InstanceData and must go through
            /// Conversion.GetObject to become a managed interface.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_InputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_InputImage([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordDiagEnable([In] nint instance, [Out] out ImageConvertLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordEnable([In] nint instance, [Out] out ImageConvertLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_OutputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_OutputImage([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Region")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Region([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_RunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_RunParams([In] nint instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the bool a single byte. Without it the default marshalling is a
            /// four-byte BOOL, which would not match a one-byte native bool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_FailOnInvalidDataBinding([In] nint instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Inputs")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Inputs([In] nint instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw pointer (nint) and are turned into a managed string by
            /// Conversion.GetString in the Name, ID and ToString members.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Name")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Name([In] nint instance, [Out] out nint _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Outputs")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Outputs([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_RunStatus([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Enabled([In] nint instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_ID")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_ID([In] nint instance, [Out] out nint _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_Parent")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_Parent([In] nint instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// The suspension state is returned as a plain int rather than a bool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Get_ChangedEventSuspended([In] nint instance, [Out] out int _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_CurrentRecordEnable([In] nint instance, [In] ImageConvertCurrentRecordConstants newValue);

            /// <summary>
            /// Object arguments are passed as nint handles, so setters must convert their managed
            /// value with Conversion.ToHandle first.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_InputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_InputImage([In] nint instance, [In] nint newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordDiagEnable([In] nint instance, [In] ImageConvertLastRunRecordDiagConstants newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordEnable([In] nint instance, [In] ImageConvertLastRunRecordConstants newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_Region")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_Region([In] nint instance, [In] nint newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_RunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_RunParams([In] nint instance, [In] nint newVal);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_FailOnInvalidDataBinding([In] nint instance, [In][MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_Name")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_Name([In] nint instance, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_Enabled([In] nint instance, [In][MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Set_Parent")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Set_Parent([In] nint instance, [In] nint value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_CreateCurrentRecord_([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_CreateLastRunRecord_([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Run_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Run_([In] nint instance);

            /// <summary>
            /// The copy mode enum is passed by value, and the resulting tool returns as
            /// InstanceData for conversion to ITool.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_([In] nint instance, [In] ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_GetContainerAsILinkManager_const_([In] nint instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status. Its outcome is reported purely through ThrowIfError, since
            /// there is no out value.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_CheckRunConditionsSelf_const_([In] nint instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_IsCheckRunConditionsDelegateToOwner_const_([In] nint instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_ResumeAndRaiseChangedEvent_([In] nint instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_SuspendChangedEvent_([In] nint instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_GetTypeMeta_const_([In] nint instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_ToString_([In] nint instance, [Out] out nint _OutResult_);

            /// <summary>
            /// These entry points take no instance argument and report a long, so they query the
            /// type rather than any one object.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfInputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfInputImage([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfRegion")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfRegion([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfRunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfRunParams([Out] out long _OutResult_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfOutputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_Member_Get_SfOutputImage([Out] out long _OutResult_);

            /// <summary>
            /// The callback parameter is declared with the delegate type, so the marshaller passes
            /// native code a function pointer for the managed delegate stored in the handler.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Subscribe([In] nint instance, [In] long subscriberId, [In] ImageConvertToolChangedEventCallback callback, [In] nint releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_ChangedEvent_Unsubscribe([In] nint instance, [In] long subscriberId);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Subscribe([In] nint instance, [In] long subscriberId, [In] ImageConvertToolRanEventCallback callback, [In] nint releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_RanEvent_Unsubscribe([In] nint instance, [In] long subscriberId);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Subscribe([In] nint instance, [In] long subscriberId, [In] ImageConvertToolRunningEventCallback callback, [In] nint releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_RunningEvent_Unsubscribe([In] nint instance, [In] long subscriberId);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Subscribe([In] nint instance, [In] long subscriberId, [In] ImageConvertToolNameChangingEventCallback callback, [In] nint releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageConvertTool_NameChangingEvent_Unsubscribe([In] nint instance, [In] long subscriberId);
        }

        /// <summary>
        /// The single piece of managed state. Constructors assign it, and each member tests it for
        /// null before touching native code.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// These seven constants are distinct single bits, from 128 (1 &lt;&lt; 7) up to 8192 (1
        /// &lt;&lt; 13). Any of them can be ORed together without overlap: for example SfInputImage
        /// | SfRegion = 1024 + 2048 = 3072.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;

        public const long SfLastRunRecordDiagEnable = 256L;

        public const long SfCurrentRecordEnable = 512L;

        public const long SfInputImage = 1024L;

        public const long SfRegion = 2048L;

        public const long SfRunParams = 4096L;

        /// <summary>
        /// The highest bit of the set. OR-ing all seven gives 128 + 256 + 512 + 1024 + 2048 + 4096
        /// + 8192 = 16256.
        /// </summary>
        public const long SfOutputImage = 8192L;

        /// <summary>
        /// Exposes the same object held in _interopHandle through the IInteropHandle interface.
        /// EventManager and GetHashCode use this value, so it is null exactly when _interopHandle
        /// is.
        /// </summary>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Reads and writes a record setting held by the native instance. Nothing is cached in
        /// managed code, so each get is a fresh native call.
        /// </summary>
        public ImageConvertCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                // The guard runs before Conversion.ToHandle(this), so no native function is ever
                // handed a wrapper without a handle.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
                // The status is checked before the out value is returned. After a failed call the
                // caller gets an exception, never a default enum value.
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Setters check the status inline. A rejected value throws here, so the native
                // state is whatever the native side kept.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Input image for the tool. The getter converts the native object to IImage on every read,
        /// so two reads may return different wrapper objects for one native image.
        /// </summary>
        public IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_InputImage(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The cast to IObject selects the Conversion.ToHandle overload for IObject. If the
                // object does not implement IObject, the cast throws InvalidCastException before
                // any native call is made.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Same get/set pattern as CurrentRecordEnable, but with its own enum type, so values of
        /// the two record settings cannot be mixed by accident.
        /// </summary>
        public ImageConvertLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Last-run record setting; the native instance alone stores the value.
        /// </summary>
        public ImageConvertLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only: the output image is produced on the native side, and no setter entry point is
        /// imported for it.
        /// </summary>
        public IImage OutputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_OutputImage(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<IImage>(_OutResult_);
            }
        }

        /// <summary>
        /// Region the tool works in, passed to and from native code as an object handle.
        /// </summary>
        public IRegion Region
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Region(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<IRegion>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Uses the same IObject cast as InputImage, so the same cast failure applies to a
                // value that is not an IObject.
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Parameter object for the tool. The getter wraps whatever native object the instance
        /// holds, and the setter hands native code the handle of the supplied object.
        /// </summary>
        public ImageConvertRunParams RunParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_RunParams(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<ImageConvertRunParams>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Overrides the ToolBase member so that the value lives in the native instance instead of
        /// any base-class storage.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only pin collection, converted from the native collection object on every access.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Inputs(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// The getter returns the native string through Conversion.GetString, and the setter sends
        /// the new value as UTF-8. Either direction fails with an exception if the native call
        /// reports an error.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Name(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only like Inputs, and built the same way from a native collection object.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Outputs(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Status of the most recent run as reported by the native instance. It is fetched on each
        /// read, so it reflects runs made since the previous read.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_RunStatus(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Flag stored natively and marshalled as a one-byte bool in both directions.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only identifier string. It comes from the native instance and is converted from a
        /// raw pointer on each read.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_ID(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Parent link. Unlike the image and region setters, no cast is needed because value is
        /// already typed as IObject.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_Parent(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return Conversion.GetObject<IObject>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only suspension state as an int, changed only through SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent as far as this wrapper goes.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
                objectInstance.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Wraps an existing native object without constructing a new one. The handle is stored as
        /// given, so a null handle yields an instance whose members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal ImageConvertTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }


        /// <summary>
        /// Creates a fresh native instance. If construction fails, ThrowIfError throws before
        /// _interopHandle is assigned, so no half-built wrapper is ever returned.
        /// </summary>
        public ImageConvertTool()
        {
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Construct_(out var _OutResult_);
            objectInstance.ThrowIfError();
            // The handle is created only from a successfully returned InstanceData.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Asks the native instance to build a record of its current state and wraps the result as
        /// a managed Record.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Same as CreateCurrentRecord but for the record of the last run; each call produces a
        /// record from the native side, not a cached one.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Runs the tool natively. Errors reported by the run surface as an exception from
        /// ThrowIfError, since the call has no result value.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Copies the tool on the native side according to copyMode and returns the copy through
        /// the ITool interface, not as ImageConvertTool.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetObject<ITool>(_OutResult_);
        }

        /// <summary>
        /// Returns the container as seen through ILinkManager, converted from the native object.
        /// </summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetObject<ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Returns nothing on success. A failed check is reported only by the exception
        /// ThrowIfError raises from the native status.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the native answer as a one-byte bool converted to a managed bool.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Forwards to native code. Any suspension bookkeeping and the resulting Changed
        /// notification happen on the native side.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Forwards to native code. The effect is visible through ChangedEventSuspended, which
        /// reads the native state.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Type metadata comes from the native instance, so it describes the native type rather
        /// than the managed wrapper.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// The text comes from the native instance. Because of the guard, ToString throws on an
        /// instance without a handle rather than returning a fallback string.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData objectInstance = InteropSupport.MivaNix_ImageProcessing_ImageConvertTool_ToString_(Conversion.ToHandle(this), out var _OutResult_);
            objectInstance.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Event accessors register with EventManager instead of storing delegates in a field. The
        /// id 0L distinguishes this event from the other three on the same handle.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument tells EventManager which bridging class to create for
                // id 0, which is how native Changed callbacks reach value.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Removal passes the same handle and id 0L as the add, so it must match the
                // subscription made there.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// Uses id 1L together with the RanEvent bridge. The ids 0 to 3 must stay distinct across
        /// the four events on one handle.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
            }
        }

        /// <summary>
        /// Uses id 2L with the RunningEvent bridge; like Ran, it carries no event data.
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
            }
        }

        /// <summary>
        /// Uses id 3L with the NameChangingEvent bridge, so handlers receive
        /// CancelChangingStringEventArgs converted from the native argument.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
        }



        /// <summary>
        /// Value equality based on the native object rather than wrapper identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any non-ImageConvertTool argument, including null, returns false here before either
            // handle is touched.
            if (!(obj is ImageConvertTool other))
            {
                return false;
            }

            // Two wrappers count as equal when their native handle addresses match. So two
            // separate wrapper objects around one native instance compare equal. Because
            // GetHashCode throws once Handle is null, Equals also throws on a disposed instance
            // instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Static equality shared by == and != so both agree with Equals.
        /// </summary>
        public static bool operator ==(ImageConvertTool a, ImageConvertTool b)
        {
            // Casting to object makes this a reference null test instead of a recursive call into
            // this operator. When both sides are null the result is true, and a null a with a
            // non-null b gives false.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            // With a non-null a and a null b, Equals fails the type pattern and returns false. Two
            // non-null wrappers compare native addresses, and Equals throws if either one has no
            // handle.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null cases are inverted the same way: two nulls
        /// give false.
        /// </summary>
        public static bool operator !=(ImageConvertTool a, ImageConvertTool b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The hash comes from the native address, so wrappers equal under Equals share a hash. It
        /// throws when there is no handle, which also makes Equals throw in that state.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash stays stable only as long as the handle's address does, so a wrapper used
            // as a dictionary key must keep its handle.
            return Handle.Address.GetHashCode();
        }
    }
}
