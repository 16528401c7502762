/*
 * Wraps a native color-match tool behind a managed class. Each property, method and event accessor
 * forwards to an entry point in MivaNix.Color.ffi.dll through P/Invoke, passing the handle of this
 * tool. Every native call returns an InstanceData status, and ThrowIfError turns a failure into an
 * exception before any out value is converted with Conversion.GetObject or Conversion.GetString.
 * Events are bridged by nested handler classes that EventManager registers with native code under
 * a fixed slot number per event. Equality and hashing follow the wrapped native address rather
 * than the managed reference.
 */
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Color {
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Holds no state besides the interop handle, so every value read through a property comes
    /// fresh from the native object on each access. Two reads of a property that returns an object
    /// may therefore give different managed wrappers, and only the native side decides what they
    /// share.
    /// </summary>
    public sealed class ColorMatchTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// Groups the raw P/Invoke declarations and event bridges. The getter imports share one
        /// shape: the return value is the error status and the real result comes back through an
        /// out parameter, so the status can be checked before that result is touched.
        /// </summary>
        private class InteropSupport {
            
            /// <summary>
            /// Takes no instance pointer because it creates the native object; the new instance
            /// comes back in the out parameter and the return value carries only the error status.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Construct_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Construct_(out InstanceData /* out MivaNix.Color.ColorMatchTool */ _OutResult_);


            /// <summary>
            /// Object-valued getters such as this one return their result as InstanceData, which
            /// the wrapper property converts into a managed object with Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Region")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Region(IntPtr instance, out InstanceData /* out MivaNix.IRegion */ _OutResult_);




            /// <summary>
            /// Enum-valued getters marshal the enum type directly, so the native side must use an
            /// enum of the same underlying size as the managed ColorMatchCurrentRecordConstants for
            /// the out value to be read correctly.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_CurrentRecordEnable(IntPtr instance, out ColorMatchCurrentRecordConstants /* out MivaNix.Color.ColorMatchCurrentRecordConstants */ _OutResult_);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_LastRunRecordDiagEnable(IntPtr instance, out ColorMatchLastRunRecordDiagConstants /* out MivaNix.Color.ColorMatchLastRunRecordDiagConstants */ _OutResult_);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_LastRunRecordEnable(IntPtr instance, out ColorMatchLastRunRecordConstants /* out MivaNix.Color.ColorMatchLastRunRecordConstants */ _OutResult_);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_RunParams")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_RunParams(IntPtr instance, out InstanceData /* out MivaNix.Color.ColorMatch */ _OutResult_);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_InputImage")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_InputImage(IntPtr instance, out InstanceData /* out MivaNix.Image24PlanarColor */ _OutResult_);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Result")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Result(IntPtr instance, out InstanceData /* out MivaNix.Color.ColorMatchResultSet */ _OutResult_);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_ExternalData")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_ExternalData(IntPtr instance, out InstanceData /* out RecordCollection */ _OutResult_);


            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte, whereas the default marshalling for
            /// bool is a four-byte Win32 BOOL, so this attribute has to match the native
            /// declaration on both the getter and the setter.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Inputs")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Inputs(IntPtr instance, out InstanceData /* out MivaNix.Implementation.ToolPinTrackingCollection */ _OutResult_);

            /// <summary>
            /// Strings come back as a raw IntPtr rather than a marshalled string, and the Name
            /// property turns the pointer into a managed string with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Name")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Name(IntPtr instance, out IntPtr /* out string */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Outputs")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Outputs(IntPtr instance, out InstanceData /* out MivaNix.Implementation.ToolPinTrackingCollection */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_RunStatus(IntPtr instance, out InstanceData /* out MivaNix.IRunStatus */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Enabled")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_ID")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_ID(IntPtr instance, out IntPtr /* out string */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_Parent")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_Parent(IntPtr instance, out InstanceData /* out Cognex.Rbbt.IObject */ _OutResult_);


            /// <summary>
            /// The suspended state is returned as a plain Int32 rather than a bool, and the managed
            /// property passes the number through unchanged.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Get_ChangedEventSuspended(IntPtr instance, out Int32 /* out Int32 */ _OutResult_);





            /// <summary>
            /// Object-valued setters take the argument already reduced to a native pointer by
            /// Conversion.ToHandle in the wrapper property.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_Region")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_Region(IntPtr instance, IntPtr /* MivaNix.IRegion */ region);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_CurrentRecordEnable(IntPtr instance, ColorMatchCurrentRecordConstants  /* MivaNix.Color.ColorMatchCurrentRecordConstants */ newValue);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_LastRunRecordDiagEnable(IntPtr instance, ColorMatchLastRunRecordDiagConstants  /* MivaNix.Color.ColorMatchLastRunRecordDiagConstants */ newValue);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_LastRunRecordEnable(IntPtr instance, ColorMatchLastRunRecordConstants  /* MivaNix.Color.ColorMatchLastRunRecordConstants */ newValue);



            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_RunParams")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_RunParams(IntPtr instance, IntPtr /* MivaNix.Color.ColorMatch */ runParams);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_InputImage")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_InputImage(IntPtr instance, IntPtr /* MivaNix.Image24PlanarColor */ image);




            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool /* bool */ value);

            /// <summary>
            /// LPUTF8Str encodes the managed string as UTF-8 on the way in, so the native side
            /// receives UTF-8 text rather than UTF-16.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_Name")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string /* string */ value);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_Enabled")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool /* bool */ value);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Set_Parent")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Set_Parent(IntPtr instance, IntPtr /* Cognex.Rbbt.IObject */ value);




            /// <summary>
            /// The two record factories share one shape: each returns a Record through InstanceData
            /// for the wrapper to convert.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_CreateCurrentRecord_(IntPtr instance, out InstanceData /* out MivaNix.Record */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_CreateLastRunRecord_(IntPtr instance, out InstanceData /* out MivaNix.Record */ _OutResult_);

            /// <summary>
            /// Has no out parameter; the only outcome visible to managed code is the returned error
            /// status.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Run_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Run_(IntPtr instance);

            /// <summary>
            /// The copy mode enum is marshalled by value, and the copy comes back as InstanceData
            /// typed only as ITool.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants  /* MivaNix.ToolCopyModeConstants */ copyMode, out InstanceData /* out MivaNix.ITool */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData /* out MivaNix.Implementation.ILinkManager */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_CheckRunConditionsSelf_const_(IntPtr instance);

            /// <summary>
            /// The const suffix in the entry point names of this and the surrounding imports is
            /// part of the exported symbol name and must match it exactly.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);

            /// <summary>
            /// The suspend and resume imports take only the instance and return only a status; no
            /// managed state is involved.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_GetTypeMeta_const_(IntPtr instance, out InstanceData /* out MivaNix.Meta.TypeMeta */ _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_ToString_")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_ToString_(IntPtr instance, out IntPtr /* out string */ _OutResult_);

            /// <summary>
            /// These static member getters take no instance pointer and return a 64-bit value
            /// through the out parameter, matching the long type of the Sf constants.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfRunParams")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfRunParams(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfInputImage")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfInputImage(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfRegion")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfRegion(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_Member_Get_SfResult")]
            public static extern InstanceData MivaNix_Color_ColorMatchTool_Member_Get_SfResult(out Int64 _OutResult_);

            /// <summary>
            /// Bridges the native changed notification into a managed EventHandler. The base class
            /// InteropEventHandler supplies Raise and calls the Subscribe and Unsubscribe overrides
            /// below with the native event source and a subscriber id.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs> {

                /// <summary>
                /// The callback signature native code invokes: the sender and the event arguments
                /// both arrive as InstanceData, and the event arguments are converted into managed
                /// objects inside the lambda.
                /// </summary>
                public delegate void ColorMatchToolChangedEventCallback(InstanceData sender, [Out] InstanceData /* out MivaNix.ChangedEventArgs */ arg0);

                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. A delegate passed to native code as a function pointer must not be
                /// garbage-collected while native code may still call it.
                /// </summary>
                private ColorMatchToolChangedEventCallback callback;

                public ChangedEvent() {
                    // Converts the native sender to a plain object and the argument to
                    // ChangedEventArgs, then raises through the base class, so managed subscribers
                    // never see InstanceData.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Passes the subscriber id together with the callback so that the matching
                /// Unsubscribe call can name the same registration. The releaseGCHandle pointer is
                /// handed on unchanged from the base class.
                /// </summary>
                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_ChangedEvent_Subscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ColorMatchToolChangedEventCallback callback, IntPtr releaseGCHandle);
                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_ChangedEvent_Unsubscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

                /// <summary>
                /// Passes the stored callback field rather than a fresh lambda, so the delegate
                /// native code holds is the one this object keeps alive.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => MivaNix_Color_ColorMatchTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                /// <summary>
                /// Unsubscribes by id only; the callback is not needed to remove the registration.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => MivaNix_Color_ColorMatchTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
            /// <summary>
            /// Same bridge pattern as ChangedEvent, but the native callback carries only the
            /// sender, so managed handlers receive EventArgs.Empty.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs> {

                public delegate void ColorMatchToolRanEventCallback(InstanceData sender);

                private ColorMatchToolRanEventCallback callback;

                public RanEvent() {
                    // Every raise passes the shared EventArgs.Empty instance, so handlers must not
                    // expect per-raise data from this event.
                    callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                }

                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_RanEvent_Subscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, ColorMatchToolRanEventCallback callback, IntPtr releaseGCHandle);
                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_RanEvent_Unsubscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => MivaNix_Color_ColorMatchTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => MivaNix_Color_ColorMatchTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
            /// <summary>
            /// Identical in shape to RanEvent, bound to the running entry points instead.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs> {

                public delegate void ColorMatchToolRunningEventCallback(InstanceData sender);

                private ColorMatchToolRunningEventCallback callback;

                public RunningEvent() {
                    callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                }

                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_RunningEvent_Subscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, ColorMatchToolRunningEventCallback callback, IntPtr releaseGCHandle);
                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_RunningEvent_Unsubscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => MivaNix_Color_ColorMatchTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => MivaNix_Color_ColorMatchTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
            /// <summary>
            /// Bridges the name-changing notification; its arguments type is
            /// CancelChangingStringEventArgs and is converted from the native argument on each
            /// raise.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<MivaNix.CancelChangingStringEventArgs> {

                public delegate void ColorMatchToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData /* out MivaNix.CancelChangingStringEventArgs */ arg0);

                private ColorMatchToolNameChangingEventCallback callback;

                public NameChangingEvent() {
                    // The converted arguments object is what managed handlers see, so whatever a
                    // handler does to it reaches native code only as far as that object is backed
                    // by the native instance.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                }

                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_NameChangingEvent_Subscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, ColorMatchToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
                [DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_ColorMatchTool_NameChangingEvent_Unsubscribe")]
                public static extern InstanceData MivaNix_Color_ColorMatchTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) => MivaNix_Color_ColorMatchTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) => MivaNix_Color_ColorMatchTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// The only state the wrapper holds. Every member other than the constructors, the Handle
        /// getter, Equals and the operators first checks this field for null and throws
        /// ObjectDisposedException, so a null handle marks the wrapper as unusable.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the handle without a null check; GetHashCode relies on this to detect the null
        /// case itself.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a new native tool rather than wrapping an existing one.
        /// </summary>
        public ColorMatchTool() {
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Construct_(out _OutResult_);

            // Throws before the handle is built, so on failure no InteropHandle is created from an
            // out value that was never filled.
            _err_.ThrowIfError();

            // Wraps the native instance data so later calls can pass it back through
            // Conversion.ToHandle.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps an existing native instance without calling Construct_, so two wrappers built from
        /// handles with the same address compare equal.
        /// </summary>
        internal ColorMatchTool(InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// Slot 0 is the number under which EventManager files Changed handlers for this tool. Each
        /// of the four events uses a different slot from 0 to 3, and the add and remove accessors
        /// of one event must pass the same slot.
        /// </summary>
        public override event EventHandler<MivaNix.ChangedEventArgs> Changed { 
            add {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The second type argument tells EventManager which bridge class to create, and it
                // is that bridge that actually subscribes on the native side.
                EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Removal needs only the arguments type and the slot, not the bridge type.
                EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        } 
 
        /// <summary>
        /// Uses slot 1 with the RanEvent bridge.
        /// </summary>
        public override event EventHandler<EventArgs> Ran { 
            add {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        } 
 
        /// <summary>
        /// Uses slot 2 with the RunningEvent bridge.
        /// </summary>
        public override event EventHandler<EventArgs> Running { 
            add {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        } 
 
        /// <summary>
        /// Uses slot 3 with the NameChangingEvent bridge.
        /// </summary>
        public override event EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging { 
            add {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
            }
        } 
 
        /// <summary>
        /// Both accessors cross into native code on each use. The setter passes the region as a
        /// native pointer obtained from Conversion.ToHandle after casting it to IObject.
        /// </summary>
        public MivaNix.IRegion Region { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
// Casting this to IObject selects the ToHandle overload that takes that interface; the same cast
// recurs in every forwarding call below.
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Region(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                // The native result is converted into an IRegion only after the status has been
                // checked.
                return Conversion.GetObject<MivaNix.IRegion>(_OutResult_); 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
// Both the tool and the new region go through the same IObject conversion; the native side
// receives only pointers.
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_Region(Conversion.ToHandle((Cognex.Rbbt.IObject)this), Conversion.ToHandle((Cognex.Rbbt.IObject)value));

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Enum properties like this one skip object conversion and return the marshalled value
        /// directly.
        /// </summary>
        public MivaNix.Color.ColorMatchCurrentRecordConstants CurrentRecordEnable { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
ColorMatchCurrentRecordConstants _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_CurrentRecordEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                // Reached only when ThrowIfError did not throw, so the out value has been filled
                // in by native code.
                return _OutResult_; 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
// The enum value is passed as it stands, with no range check on the managed side; validation is
// left to the native setter.
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_CurrentRecordEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        public MivaNix.Color.ColorMatchLastRunRecordDiagConstants LastRunRecordDiagEnable { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
ColorMatchLastRunRecordDiagConstants _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return _OutResult_; 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        public MivaNix.Color.ColorMatchLastRunRecordConstants LastRunRecordEnable { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
ColorMatchLastRunRecordConstants _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_LastRunRecordEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return _OutResult_; 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_LastRunRecordEnable(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Run parameters are exposed as a ColorMatch object held by the native tool; the setter
        /// hands over a pointer to the supplied object.
        /// </summary>
        public MivaNix.Color.ColorMatch RunParams { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_RunParams(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.Color.ColorMatch>(_OutResult_); 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
// The assigned value is reduced to its native handle, so what the native tool stores is the native
// object behind the wrapper, not the managed wrapper itself.
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_RunParams(Conversion.ToHandle((Cognex.Rbbt.IObject)this), Conversion.ToHandle((Cognex.Rbbt.IObject)value));

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// The input image is read and written the same way as RunParams, through its native
        /// handle.
        /// </summary>
        public MivaNix.Image24PlanarColor InputImage { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_InputImage(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.Image24PlanarColor>(_OutResult_); 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_InputImage(Conversion.ToHandle((Cognex.Rbbt.IObject)this), Conversion.ToHandle((Cognex.Rbbt.IObject)value));

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Read-only; there is no Set entry point for the result set among the imports.
        /// </summary>
        public MivaNix.Color.ColorMatchResultSet Result { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Result(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.Color.ColorMatchResultSet>(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// Read-only collection of records, converted from InstanceData on each read.
        /// </summary>
        public RecordCollection ExternalData { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_ExternalData(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<RecordCollection>(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// Overrides the base property with a native-backed one; both directions marshal the bool
        /// as one byte.
        /// </summary>
        public override bool FailOnInvalidDataBinding { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
bool _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return _OutResult_; 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Inputs and Outputs both return a ToolPinTrackingCollection through separate entry points
        /// and have no setters.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Inputs(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// The getter converts the returned string pointer with Conversion.GetString; the setter
        /// marshals the value as UTF-8.
        /// </summary>
        public override string Name { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
IntPtr _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Name(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetString(_OutResult_); 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
// The raw string is passed straight to the marshaller, so no managed check is made on the new name
// before it reaches native code.
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_Name(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Outputs(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// Read-only status object converted as IRunStatus.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_RunStatus(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// Plain one-byte bool round trip to the native object.
        /// </summary>
        public override bool Enabled { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
bool _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Enabled(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return _OutResult_; 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_Enabled(Conversion.ToHandle((Cognex.Rbbt.IObject)this), value);

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Read-only string; no Set_ID entry point is declared.
        /// </summary>
        public override string ID { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
IntPtr _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_ID(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetString(_OutResult_); 
            }
        } 
 
        /// <summary>
        /// The setter passes value to Conversion.ToHandle without a cast, since it is already typed
        /// as IObject.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_Parent(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_); 
            }

                set { 
                    if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Set_Parent(Conversion.ToHandle((Cognex.Rbbt.IObject)this), Conversion.ToHandle(value));

                    _err_.ThrowIfError();

                }
        } 
 
        /// <summary>
        /// Returns the native Int32 unchanged; the managed side keeps no copy of this state.
        /// </summary>
        public override Int32 ChangedEventSuspended { 
            get {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
Int32 _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Get_ChangedEventSuspended(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

                _err_.ThrowIfError();

                return _OutResult_; 
            }
        } 
 
        /// <summary>
        /// Asks the native tool to build a Record and wraps it; a new call gives a new conversion
        /// of whatever the native side returns.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_CreateCurrentRecord_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        } 
 
        /// <summary>
        /// Same shape as CreateCurrentRecord, using the last-run entry point.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_CreateLastRunRecord_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        } 
 
        /// <summary>
        /// Runs the tool natively. A failure reaches the caller only as the exception from
        /// ThrowIfError, since no result value is returned.
        /// </summary>
        public override void Run() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_Run_(Conversion.ToHandle((Cognex.Rbbt.IObject)this));

            _err_.ThrowIfError();
        } 
 
        /// <summary>
        /// The copy is made by native code and wrapped as an ITool, so a caller who needs
        /// ColorMatchTool members must cast the result.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode) {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), copyMode, out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        } 
 
        /// <summary>
        /// Returns the container as an ILinkManager converted from the native result.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_GetContainerAsILinkManager_const_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        } 
 
        /// <summary>
        /// A failed check shows up only as the exception thrown from the returned status; there is
        /// no boolean result to inspect.
        /// </summary>
        public override void CheckRunConditionsSelf() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_CheckRunConditionsSelf_const_(Conversion.ToHandle((Cognex.Rbbt.IObject)this));

            _err_.ThrowIfError();
        } 
 
        /// <summary>
        /// One-byte bool result from native code, returned once the status has been checked.
        /// </summary>
        public override Boolean IsCheckRunConditionsDelegateToOwner() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
bool _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return _OutResult_;
        } 
 
        /// <summary>
        /// Forwards straight to native code; suspension and resumption keep no managed counter, and
        /// ChangedEventSuspended reads the native value.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((Cognex.Rbbt.IObject)this));

            _err_.ThrowIfError();
        } 
 
        /// <summary>
        /// Forwards to native code with only the status checked.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_SuspendChangedEvent_(Conversion.ToHandle((Cognex.Rbbt.IObject)this));

            _err_.ThrowIfError();
        } 
 
        /// <summary>
        /// Type metadata comes from the native object, not from managed reflection.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
InstanceData _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_GetTypeMeta_const_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        } 
 
        /// <summary>
        /// Unlike object.ToString, this throws ObjectDisposedException when the handle is null, so
        /// string formatting of such a wrapper also throws.
        /// </summary>
        public override String ToString() {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
IntPtr _OutResult_;
InstanceData _err_ = InteropSupport.MivaNix_Color_ColorMatchTool_ToString_(Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _OutResult_);

            _err_.ThrowIfError();

            return Conversion.GetString(_OutResult_);
        } 

        /// <summary>
        /// Hashes the native address, so all wrappers around the same native instance share a hash
        /// code. It throws instead of returning a value when Handle is null, so Equals on such a
        /// wrapper throws as well.
        /// </summary>
        public override int GetHashCode() {
            return Handle != null ? Handle.Address.GetHashCode() : throw new System.ObjectDisposedException("Handle");
        }

        /// <summary>
        /// Two objects count as equal when both are tools around the same native address, so
        /// equality follows the wrapped native address rather than the managed reference. A null
        /// argument gives false without any hashing.
        /// </summary>
        public override bool Equals(object obj) {
            // Compares hash codes first and then the addresses themselves, since two different
            // addresses can share a hash code. Both GetHashCode calls throw if either wrapper's
            // handle is null.
            return obj is ColorMatchTool other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Two nulls are equal, a null and a non-null are not, and otherwise the result is Equals
        /// on the native address.
        /// </summary>
        public static bool operator ==(ColorMatchTool a, ColorMatchTool b) {
            // Using is null instead of == avoids calling this operator again from inside itself.
            return a is null ? b is null : a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators treat nulls and native addresses the
        /// same way.
        /// </summary>
        public static bool operator !=(ColorMatchTool a, ColorMatchTool b) {
            return !(a == b);
        }
 
        /// <summary>
        /// The Sf constants are distinct powers of two from 128 to 8192, each one bit, so several
        /// can be combined with bitwise OR. For example SfRunParams | SfInputImage gives 1024 +
        /// 2048 = 3072, and testing (3072 &amp; SfRegion) gives 0 because the 4096 bit is not set.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
 
        /// <summary>
        /// Bit 8, value 256.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 256L;
 
        /// <summary>
        /// Bit 9, value 512.
        /// </summary>
        public const long SfCurrentRecordEnable = 512L;
 
        /// <summary>
        /// Bit 10, value 1024.
        /// </summary>
        public const long SfRunParams = 1024L;
 
        /// <summary>
        /// Bit 11, value 2048.
        /// </summary>
        public const long SfInputImage = 2048L;
 
        /// <summary>
        /// Bit 12, value 4096.
        /// </summary>
        public const long SfRegion = 4096L;
 
        /// <summary>
        /// Bit 13, value 8192, the highest of the seven flags, so all of them OR-ed together give
        /// 16256.
        /// </summary>
        public const long SfResult = 8192L;
 
    }
}
