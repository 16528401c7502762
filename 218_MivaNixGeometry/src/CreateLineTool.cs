/*
 * Wraps a native line-creation tool object in a managed class that can be used through the tool
 * base class and IObject. Each property, event accessor and method forwards to a P/Invoke entry
 * point in the nested InteropSupport class, passing the native pointer from
 * Conversion.ToHandle(this). It then turns the returned InstanceData status into an exception with
 * ThrowIfError, and converts any out-result back to a managed value by cast, Conversion.GetObject
 * or Conversion.GetString. The only per-instance state is the _interopHandle field, which either
 * constructor sets; a null value is reported as ObjectDisposedException before any native call.
 * Native events reach managed subscribers through four nested handler classes, which EventManager
 * uses per event slot (0 to 3). Equality and hashing follow the native address, so separate
 * wrappers of one native object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper whose overrides route every tool operation to the native object behind
    /// _interopHandle. No member keeps its own managed copy of property values, so every read
    /// reflects the native state at the moment of the call.
    /// </summary>
    public sealed class CreateLineTool : Implementation.GeometryToolBaseOutputStyle, IObject
    {
        /// <summary>
        /// The wrapper's only instance state. Each forwarding member tests it for null and throws
        /// ObjectDisposedException instead of passing a null handle into native code.
        /// </summary>
        private InteropHandle _interopHandle;
        
        /// <summary>
        /// Exposes the stored handle as IInteropHandle without a null check. Callers such as
        /// EventManager and GetHashCode rely on it, and it can return null if the field is null.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a brand-new native instance. The native call returns a status plus an out
        /// handle, and the handle is wrapped only after the status has been checked.
        /// </summary>
        public CreateLineTool()
        {
            var __result__ = InteropSupport.MivaNix_Geometry_CreateLineTool_Construct_(out var __OutResult__1);
            // If construction fails, this throws out of the constructor before _interopHandle is
            // assigned, so no usable wrapper around an invalid handle is ever produced.
            __result__.ThrowIfError();
            _interopHandle = new InteropHandle(__OutResult__1);
        }

        /// <summary>
        /// Wraps a native object that already exists, without calling native code or checking the
        /// argument. Passing null gives an instance on which every forwarding member throws
        /// ObjectDisposedException.
        /// </summary>
        internal CreateLineTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Groups the P/Invoke declarations and the event bridge classes. Being private, it can be
        /// reached only through the members of this wrapper.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Shape of the native Changed callback: the sender instance data, plus arg0 carrying
            /// the event-argument object as instance data.
            /// </summary>
            public delegate void CreateLineToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Bridges the native Changed event to managed EventHandler&lt;ChangedEventArgs&gt;
            /// subscribers by converting both callback arguments to managed objects before raising.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. The marshaller requires this while native code keeps the function
                /// pointer made from it.
                /// </summary>
                private CreateLineToolChangedEventCallback callback;

                public ChangedEvent() : base()
                {
                    // Convert callback to delegate.
                    callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        // The sender is resolved to whatever managed object Conversion maps it to,
                        // and arg0 becomes a ChangedEventArgs, so subscribers never see raw
                        // instance data.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Registers the stored callback with the native event source under the given
                /// subscriber id. The release function pointer from the base class is passed along
                /// unchanged, and a failing status is rethrown as an exception.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    __.ThrowIfError();
                }

                /// <summary>
                /// Removes the registration made by Subscribe. The same subscriber id must be used
                /// here, because the native side identifies the subscription by it.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    __.ThrowIfError();
                }
            }

            /// <summary>
            /// Native subscribe entry point for Changed. It receives the callback delegate
            /// marshalled as a function pointer.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, CreateLineToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Ran carries no payload from native code, so the callback receives only the sender.
            /// </summary>
            public delegate void CreateLineToolRanEventCallback(InstanceData sender);

            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private CreateLineToolRanEventCallback callback;

                public RanEvent() : base()
                {
                    // Convert callback to delegate.
                    callback = (InstanceData sender) =>
                    {
                        // Because the native callback has no argument object, subscribers always
                        // get EventArgs.Empty for Ran.
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    __.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    __.ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, CreateLineToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Running has the same sender-only callback shape as Ran.
            /// </summary>
            public delegate void CreateLineToolRunningEventCallback(InstanceData sender);

            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private CreateLineToolRunningEventCallback callback;

                public RunningEvent() : base()
                {
                    // Convert callback to delegate.
                    callback = (InstanceData sender) =>
                    {
                        // As with Ran, the event data is always EventArgs.Empty. Only the sender
                        // comes from native code.
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    __.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    __.ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, CreateLineToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// NameChanging passes an argument object, like Changed, but it converts to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public delegate void CreateLineToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private CreateLineToolNameChangingEventCallback callback;

                public NameChangingEvent() : base()
                {
                    // Convert callback to delegate.
                    callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        // The converted CancelChangingStringEventArgs instance is what subscribers
                        // receive. Whatever they do to it acts on that converted object.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    __.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    __.ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, CreateLineToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            #region PInvokes

            /// <summary>
            /// Creates the native object. The returned InstanceData is the call status, and the new
            /// instance arrives through the out parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Construct_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Construct_([Out] out InstanceData _OutResult_);

            /// <summary>
            /// Each getter below follows one pattern: the native instance pointer goes in, the
            /// value comes back through an out parameter, and the return value is only the status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_CurrentRecordEnable(
                IntPtr instance,
                [Out]
                out CreateLineCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_LastRunRecordDiagEnable(
                IntPtr instance,
                [Out]
                out CreateLineLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_LastRunRecordEnable(
                IntPtr instance,
                [Out]
                out CreateLineLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Returns the Line as instance data. The Line property maps this to a managed Line
            /// through Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Line")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Line(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_OutputColor")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_OutputColor(
                IntPtr instance,
                [Out]
                out Color32 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_OutputLineStyle")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_OutputLineStyle(
                IntPtr instance,
                [Out]
                out GraphicLineStyleConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_OutputLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_OutputLineWidthInScreenPixels(
                IntPtr instance,
                [Out]
                out int _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_InputImage")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_InputImage(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as a single byte, and the native side must use
            /// the same one-byte layout.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_FailOnInvalidDataBinding(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                [Out]
                out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Inputs")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Inputs(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            /// <summary>
            /// The name comes back as a raw string pointer, which the Name property turns into a
            /// managed string with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Name")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Name(
                IntPtr instance,
                [Out]
                out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Outputs")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Outputs(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_RunStatus(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Enabled")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Enabled(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                [Out]
                out bool _OutResult_);

            /// <summary>
            /// The ID also arrives as a raw string pointer and is converted the same way as Name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_ID")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_ID(
                IntPtr instance,
                [Out]
                out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_Parent")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_Parent(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            /// <summary>
            /// The native side reports ChangedEventSuspended as an int, not a bool, and the wrapper
            /// passes that int through unchanged.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Get_ChangedEventSuspended(
                IntPtr instance,
                [Out]
                out int _OutResult_);

            /// <summary>
            /// Each setter below passes the new value by value, or as a pointer for object-valued
            /// properties, and reports failure only through the returned status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_CurrentRecordEnable(
                IntPtr instance,
                CreateLineCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_LastRunRecordDiagEnable(
                IntPtr instance,
                CreateLineLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_LastRunRecordEnable(
                IntPtr instance,
                CreateLineLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters take an IntPtr. The Line property supplies it through
            /// Conversion.ToHandle(value).
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_Line")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_Line(
                IntPtr instance,
                IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_OutputColor")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_OutputColor(
                IntPtr instance,
                Color32 newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_OutputLineStyle")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_OutputLineStyle(
                IntPtr instance,
                GraphicLineStyleConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_OutputLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_OutputLineWidthInScreenPixels(
                IntPtr instance,
                int newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_InputImage")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_InputImage(
                IntPtr instance,
                IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_FailOnInvalidDataBinding(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                bool value);

            /// <summary>
            /// LPWStr marshals the managed string as a null-terminated UTF-16 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_Name")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_Name(
                IntPtr instance,
                [MarshalAs(UnmanagedType.LPWStr)]
                string value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_Enabled")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_Enabled(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                bool value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Set_Parent")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Set_Parent(
                IntPtr instance,
                IntPtr value);

            /// <summary>
            /// Separate native entry point for the output line, distinct from the Line property
            /// getter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_GetOutputLine_const_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_GetOutputLine_const_(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_CreateCurrentRecord_(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_CreateLastRunRecord_(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            /// <summary>
            /// Run takes only the instance. Any failure is reported solely through the returned
            /// status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Run_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Run_(
                IntPtr instance);

            /// <summary>
            /// The copy mode is passed by value, and the copy comes back as instance data for
            /// CopyBase to convert to ITool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
                IntPtr instance,
                ToolCopyModeConstants copyMode,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_GetContainerAsILinkManager_const_(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status. A failed check therefore shows up to the managed caller as
            /// the exception ThrowIfError raises.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_CheckRunConditionsSelf_const_(
                IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_IsCheckRunConditionsDelegateToOwner_const_(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                [Out]
                out bool _OutResult_);

            /// <summary>
            /// The suspend and resume entry points take only the instance and return a status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_ResumeAndRaiseChangedEvent_(
                IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_SuspendChangedEvent_(
                IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_GetTypeMeta_const_(
                IntPtr instance,
                [Out]
                out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_ToString_")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_ToString_(
                IntPtr instance,
                [Out]
                out IntPtr _OutResult_);

            /// <summary>
            /// These Member_Get entry points take no instance pointer and return a long through the
            /// out parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Member_Get_SfLastRunRecordEnable(
                [Out]
                out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Member_Get_SfLastRunRecordDiagEnable(
                [Out]
                out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Member_Get_SfCurrentRecordEnable(
                [Out]
                out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Member_Get_SfLine")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Member_Get_SfLine(
                [Out]
                out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_CreateLineTool_Member_Get_SfGetOutputLine")]
            public static extern InstanceData MivaNix_Geometry_CreateLineTool_Member_Get_SfGetOutputLine(
                [Out]
                out long _OutResult_);
            #endregion
        }
        /// <summary>
        /// Changed is registered with EventManager under slot 0 of this handle.
        /// InteropSupport.ChangedEvent tells EventManager how to bridge the native callback.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Checked before touching EventManager, so subscribing to a wrapper with a null
                // handle fails here rather than inside the event machinery.
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The remove accessor uses the same handle and slot number as add, so the
                // registration it looks up is the one add created.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Ran uses slot 1 and the RanEvent bridge. Add and remove must keep using the same slot
        /// number.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Running uses slot 2 with the RunningEvent bridge, paired the same way in add and remove.
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// NameChanging uses slot 3 with the NameChangingEvent bridge, so the four events occupy
        /// slots 0 through 3.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
        /// <summary>
        /// Reads and writes the current-record setting directly on the native object. Nothing is
        /// cached, so two reads may differ if native code changed it.
        /// </summary>
        public CreateLineCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Conversion.ToHandle(this) supplies the native pointer passed to each entry
                // point. The null check above ensures there is a handle to convert.
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (CreateLineCurrentRecordConstants)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Setters chain ThrowIfError directly on the returned status, so a rejected value
                // surfaces as an exception from the assignment.
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Same get/set forwarding pattern, for the last-run diagnostic record setting.
        /// </summary>
        public CreateLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (CreateLineLastRunRecordDiagConstants)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Same forwarding pattern, for the last-run record setting.
        /// </summary>
        public CreateLineLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (CreateLineLastRunRecordConstants)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The getter maps the native instance data to a managed Line with Conversion.GetObject.
        /// The setter sends the native handle of the given Line.
        /// </summary>
        public Line Line
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Line(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<Line>(__OutResult__1);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_Line(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Color32 is marshalled by value in both directions, so the caller gets a struct copy, not
        /// a live view of native state.
        /// </summary>
        public override Color32 OutputColor
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_OutputColor(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (Color32)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_OutputColor(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Line style is an enum value passed directly to and from native code.
        /// </summary>
        public override GraphicLineStyleConstants OutputLineStyle
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_OutputLineStyle(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (GraphicLineStyleConstants)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_OutputLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Line width is a plain int forwarded unchanged. The wrapper applies no range check before
        /// the native setter sees it.
        /// </summary>
        public override int OutputLineWidthInScreenPixels
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (int)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The getter converts the native image reference to IImage. The setter passes the handle
        /// of the given image.
        /// </summary>
        public override MivaNix.IImage InputImage
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_InputImage(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<MivaNix.IImage>(__OutResult__1);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Bool property marshalled as one byte in each direction, matching the I1 declarations.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (bool)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only: only a getter exists, and the collection object comes from
        /// Conversion.GetObject on each read.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Inputs(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__OutResult__1);
            }
        }

        /// <summary>
        /// The getter converts a native string pointer. The setter marshals the managed string as
        /// UTF-16.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Name(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetString(__OutResult__1);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, like Inputs, fetched from native code on every access.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Outputs(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__OutResult__1);
            }
        }

        /// <summary>
        /// Read-only status object, converted to IRunStatus through Conversion.GetObject each time
        /// it is read.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_RunStatus(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(__OutResult__1);
            }
        }

        /// <summary>
        /// Bool property forwarded through the one-byte marshalled getter and setter.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Enabled(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (bool)__OutResult__1;
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string fetched and converted through Conversion.GetString on each read.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_ID(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetString(__OutResult__1);
            }
        }

        /// <summary>
        /// The getter maps the native parent to IObject. The setter passes the handle of the given
        /// parent object.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_Parent(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return Conversion.GetObject<IObject>(__OutResult__1);
            }
            set
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Geometry_CreateLineTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only int taken from native code as is. The wrapper does not interpret it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var __OutResult__1);
                __.ThrowIfError();
                return (int)__OutResult__1;
            }
        }

        /// <summary>
        /// Uses its own native entry point rather than the Line property getter, and converts the
        /// result to a managed Line.
        /// </summary>
        public Line GetOutputLine()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_GetOutputLine_const_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<Line>(__OutResult__1);
        }

        /// <summary>
        /// Each call asks native code to build a record and returns it converted to Record.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<Record>(__OutResult__1);
        }

        /// <summary>
        /// Same pattern as CreateCurrentRecord, using the last-run record entry point.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<Record>(__OutResult__1);
        }

        /// <summary>
        /// Returns nothing. Success is only the absence of an exception from ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_Run_(Conversion.ToHandle(this));
            __.ThrowIfError();
        }

        /// <summary>
        /// Passes the copy mode through and converts the resulting instance data to ITool.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<MivaNix.ITool>(__OutResult__1);
        }

        /// <summary>
        /// Returns the container as an ILinkManager through Conversion.GetObject.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(__OutResult__1);
        }

        /// <summary>
        /// Has no return value. A failed check is reported only as the exception thrown from the
        /// status.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
            __.ThrowIfError();
        }

        /// <summary>
        /// Bool answer marshalled as one byte from native code.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return (bool)__OutResult__1;
        }

        /// <summary>
        /// Forwards to native code and returns no value. A failing status throws.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            __.ThrowIfError();
        }

        /// <summary>
        /// Forwards to native code with no result. Errors surface through ThrowIfError.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_SuspendChangedEvent_(Conversion.ToHandle(this));
            __.ThrowIfError();
        }

        /// <summary>
        /// The type metadata object is obtained from native code on every call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(__OutResult__1);
        }

        /// <summary>
        /// Overrides object.ToString with the native description, so calling ToString on a wrapper
        /// with a null handle throws instead of returning a default string.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData __ = InteropSupport.MivaNix_Geometry_CreateLineTool_ToString_(Conversion.ToHandle(this), out var __OutResult__1);
            __.ThrowIfError();
            return Conversion.GetString(__OutResult__1);
        }

        /// <summary>
        /// The hash is taken from the native address, so every wrapper of one native object hashes
        /// alike. A null handle throws here, which also makes use as a dictionary key throw.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by native address, so an object of another type never compares
        /// equal. Two wrappers around the same native address are equal even when they are
        /// separate managed instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null or non-CreateLineTool argument returns false before any handle is touched.
            // Otherwise both sides' GetHashCode run, so a null handle on either side throws. For
            // example, two wrappers made by the internal constructor around the same native
            // address pass both the hash check and the address check and are equal.
            if (!(obj is CreateLineTool other))
                return false;

            // Compare as though it is ValueObject.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        #region Member Constants
        /// <summary>
        /// Distinct single-bit flags, doubling from 0x800 to 0x8000. Any OR of them can be split
        /// back into its parts.
        /// </summary>
        public const long SfLastRunRecordEnable = 0x00000800;
        public const long SfLastRunRecordDiagEnable = 0x00001000;
        public const long SfCurrentRecordEnable = 0x00002000;
        public const long SfLine = 0x00004000;
        public const long SfGetOutputLine = 0x00008000;
        #endregion

        #region Operators
        /// <summary>
        /// A null left side is equal only to a null right side. Otherwise Equals decides, and it
        /// returns false for a null right side.
        /// </summary>
        public static bool operator ==(CreateLineTool a, CreateLineTool b)
        {
            // If both are null, or both are the same instance, return true.
            if (ReferenceEquals(a, null))
            {
                // Both null gives true. A null left with a non-null right gives false without
                // calling any member.
                return ReferenceEquals(b, null);
            }
            else
            {
                return a.Equals(b);
            }

        }
        public static bool operator !=(CreateLineTool a, CreateLineTool b)
        {
            // Defined as the negation of ==, so both operators always agree, including in the null
            // cases.
            return !(a == b);
        }
        #endregion
    }
}
