/*
 * Wraps a native tool block behind a managed ToolBlock class, forwarding its properties, link
 * operations, runs, records and event subscriptions to functions exported by
 * MivaNix.Framework.ffi.dll. Each instance holds one InteropHandle, made by the public constructor
 * through the native constructor or passed in by the internal one. Most members follow one path:
 * throw ObjectDisposedException if the handle is null, turn this and any object arguments into
 * native pointers with Conversion.ToHandle, call the matching InteropSupport import, run
 * ThrowIfError on the returned status, and only then convert the out value with
 * Conversion.GetObject or Conversion.GetString. The four events go through EventManager with a
 * nested bridge class that holds the native callback and raises managed handlers. Equality and
 * hashing use the native address behind the handle, so two wrappers of one native object compare
 * equal.
 */
namespace MivaNix.Framework
{
    /// <summary>
    /// Sealed, so no subclass can change how these members reach the native object. IObject is the
    /// type that every Conversion.ToHandle call in this class casts its argument to, including each
    /// cast of this.
    /// </summary>
    public  sealed class ToolBlock : MivaNix.Implementation.ToolBase, MivaNix.Implementation.ILinkManager, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Private holder for the callback delegate types, the four event bridge classes and every
        /// native import. Its nested types are public, but because the holder is private only
        /// ToolBlock can reach the native entry points directly.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Native signature for Changed callbacks: both the sender and the single argument
            /// arrive as InstanceData and are converted before any managed handler sees them.
            /// NameChanging uses the same shape on the next line.
            /// </summary>
            public delegate void ToolBlockChangedEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData @arg0);
            public delegate void ToolBlockNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData @arg0);
            /// <summary>
            /// Ran and Running callbacks carry only the sender, which is why their bridge classes
            /// raise with EventArgs.Empty instead of a converted argument.
            /// </summary>
            public delegate void ToolBlockRanEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);
            public delegate void ToolBlockRunningEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);

            /// <summary>
            /// Supplies InteropEventHandler with the native subscribe and unsubscribe calls for
            /// Changed, and with a callback that converts native arguments into managed ones before
            /// Raise.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                public ChangedEvent()
                {
                    // The lambda converts sender to object and arg0 to ChangedEventArgs through
                    // Conversion.GetObject, then passes both to Raise. It is built once per bridge
                    // object, so every native callback for that subscription goes through this
                    // same delegate instance.
                    this.callback = (sender, arg0) => this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// eventSource, subscriberId and releaseGCHandleFP are forwarded unchanged; the
                /// only thing this class adds is the callback field, so the native side calls back
                /// through the delegate made in the constructor.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    // Only the owner pointer and subscriberId go to native code here; the callback
                    // is not passed again, so the id used at subscribe time is what identifies the
                    // registration to remove.
                    InteropSupport.MivaNix_Framework_ToolBlock_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

                /// <summary>
                /// Held in a field rather than a local so the delegate given to native code stays
                /// reachable as long as this bridge object is. A delegate marshaled to unmanaged
                /// code as a function pointer can be collected once nothing managed refers to it,
                /// after which a native callback would have nothing to call.
                /// </summary>
                private ToolBlockChangedEventCallback callback;
            }

            /// <summary>
            /// Same bridge shape as ChangedEvent, for Ran. The native callback has no argument, so
            /// every handler receives EventArgs.Empty.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                public RanEvent()
                {
                    // The sender still goes through Conversion.GetObject<object>, so handlers get
                    // the object produced by that conversion rather than the raw InstanceData.
                    this.callback = (sender) => this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

                /// <summary>
                /// Kept alive for the same reason as ChangedEvent.callback: the native side holds
                /// only a function pointer to this delegate.
                /// </summary>
                private ToolBlockRanEventCallback callback;
            }

            /// <summary>
            /// Mirrors RanEvent for Running: a one-argument native callback, EventArgs.Empty for
            /// handlers, and its own pair of native subscribe and unsubscribe exports.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                public RunningEvent()
                {
                    this.callback = (sender) => this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

                private ToolBlockRunningEventCallback callback;
            }

            /// <summary>
            /// Bridge for NameChanging. Its native argument is converted to
            /// CancelChangingStringEventArgs before Raise, so handlers receive that type rather
            /// than InstanceData.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                public NameChangingEvent()
                {
                    this.callback = (sender, arg0) => this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Framework_ToolBlock_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

                private ToolBlockNameChangingEventCallback callback;
            }

            /// <summary>
            /// Every import here targets MivaNix.Framework.ffi.dll and returns an InstanceData
            /// status; results come back through out parameters, which is why each wrapper reads
            /// its out value only after checking the status. This one takes no instance and yields
            /// the new native object through _OutResult_.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Construct_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// The enum crosses the boundary as its underlying integral value, so
            /// ToolBlockLastRunRecordConstants and the native definition must agree on every
            /// numeric value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_LastRunRecordEnable(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out ToolBlockLastRunRecordConstants @_OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the bool a single byte. Without it the default bool marshaling is
            /// a four-byte Win32 BOOL, and a one-byte native result would be read with three stray
            /// bytes.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_AbortRunOnToolFailure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_AbortRunOnToolFailure(System.IntPtr @instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            /// <summary>
            /// Object-valued getters hand back an InstanceData rather than a plain pointer; the
            /// managed wrapper turns it into the expected type with Conversion.GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Tools")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Tools(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Script")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Script(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_FailOnInvalidDataBinding(System.IntPtr @instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Inputs(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// Strings come back as a raw IntPtr with no string marshaling on the import; the
            /// managed getter converts it with Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Name(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out System.IntPtr @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Outputs(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_RunStatus(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Enabled(System.IntPtr @instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_ID(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out System.IntPtr @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_Parent(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// The suspension count arrives as a 32-bit integer, matching the int
            /// ChangedEventSuspended property.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Get_ChangedEventSuspended(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out System.Int32 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_LastRunRecordEnable(System.IntPtr @instance, ToolBlockLastRunRecordConstants @newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_AbortRunOnToolFailure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_AbortRunOnToolFailure(System.IntPtr @instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool @newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_FailOnInvalidDataBinding(System.IntPtr @instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool @value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call, so characters outside ASCII are sent as their UTF-8 bytes.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_Name(System.IntPtr @instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string @value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_Enabled(System.IntPtr @instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool @value);

            /// <summary>
            /// The parent is passed as the pointer that Conversion.ToHandle produced from the
            /// managed object, not as an InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Set_Parent(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @value);

            /// <summary>
            /// The entry point name ends in a suffix listing the parameter types. That gives each
            /// overload its own export, which RemoveLinks and GetLinkedPins below depend on to
            /// reach distinct native functions under one managed name.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_AddLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_AddLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pinA, [System.Runtime.InteropServices.In] System.IntPtr @pinB, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            /// <summary>
            /// throwIfFalse is a one-byte input; the yes-or-no answer still comes back through
            /// _OutResult_ next to the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CanLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref__2_boolconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CanLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref__2_boolconst_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pinA, [System.Runtime.InteropServices.In] System.IntPtr @pinB, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool @throwIfFalse, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RemoveLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RemoveLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pinA, [System.Runtime.InteropServices.In] System.IntPtr @pinB, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            /// <summary>
            /// The number of removed links comes back as a 32-bit integer through _OutResult_, and
            /// the managed method returns it unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RemoveLinks_0_const_MivaNix_Implementation_ToolPin_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RemoveLinks_0_const_MivaNix_Implementation_ToolPin_ref_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pin, [System.Runtime.InteropServices.Out] out System.Int32 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RemoveLinks_0_std_shared_ptr_MivaNix_ITool_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RemoveLinks_0_std_shared_ptr_MivaNix_ITool_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @tool, [System.Runtime.InteropServices.Out] out System.Int32 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RemoveAllLinks_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RemoveAllLinks_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out System.Int32 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetToolBlockOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetToolBlockOwner_const_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetLinkablePins_0_const_MivaNix_Implementation_ToolPin_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetLinkablePins_0_const_MivaNix_Implementation_ToolPin_ref_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pin, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// LinkStateConstants goes by value as its underlying integer; the overload without a
            /// link state uses the separate export that follows.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref__1_MivaNix_LinkStateConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref__1_MivaNix_LinkStateConstants(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pin, LinkStateConstants @linkState, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @pin, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool__1_MivaNix_LinkStateConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool__1_MivaNix_LinkStateConstants(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @tool, LinkStateConstants @linkState, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @tool, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CopyToolsToClipboardData_0_std_shared_ptr_MivaNix_ToolCollection_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CopyToolsToClipboardData_0_std_shared_ptr_MivaNix_ToolCollection_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.IntPtr @toolsToCopy, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// No out parameter: the status is the only result, so the managed paste method returns
            /// void.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_PasteToolsFromClipboardData_0_int32_t_1_std_shared_ptr_MivaNix_Framework_Implementation_ToolBlockClipboardData_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_PasteToolsFromClipboardData_0_int32_t_1_std_shared_ptr_MivaNix_Framework_Implementation_ToolBlockClipboardData_(System.IntPtr @instance, [System.Runtime.InteropServices.In] System.Int32 @index, [System.Runtime.InteropServices.In] System.IntPtr @clipboardData);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr @instance, ToolCopyModeConstants @copyMode, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// These two imports take no instance pointer, matching the static managed methods;
            /// both tools go in as pointers and the answer returns as a one-byte bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool__2_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool__2_bool([System.Runtime.InteropServices.In] System.IntPtr @potentialDescendent, [System.Runtime.InteropServices.In] System.IntPtr @potentialAncestor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool @decendIntoToolBlocks, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool_([System.Runtime.InteropServices.In] System.IntPtr @potentialDescendent, [System.Runtime.InteropServices.In] System.IntPtr @potentialAncestor, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CreateCurrentRecord_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CreateLastRunRecord_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            /// <summary>
            /// Run returns only a status, so the managed Run has nothing to convert and simply
            /// checks it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Run_(System.IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetContainerAsILinkManager_const_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_CheckRunConditionsSelf_const_(System.IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr @instance, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool @_OutResult_);

            /// <summary>
            /// Suspend and resume take only the instance; the count they change is read back
            /// through Get_ChangedEventSuspended.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_ResumeAndRaiseChangedEvent_(System.IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_SuspendChangedEvent_(System.IntPtr @instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_GetTypeMeta_const_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_ToString_(System.IntPtr @instance, [System.Runtime.InteropServices.Out] out System.IntPtr @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out] out System.Int64 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Member_Get_SfLinks")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Member_Get_SfLinks([System.Runtime.InteropServices.Out] out System.Int64 @_OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_Member_Get_SfAbortRunOnToolFailure")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_Member_Get_SfAbortRunOnToolFailure([System.Runtime.InteropServices.Out] out System.Int64 @_OutResult_);

            /// <summary>
            /// The callback delegate is marshaled to a native function pointer; releaseGCHandle
            /// travels beside it as a raw pointer, and subscriberId is the value the matching
            /// Unsubscribe must repeat.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_ChangedEvent_Subscribe(System.IntPtr @instance, System.Int64 @subscriberId, [System.Runtime.InteropServices.In] ToolBlockChangedEventCallback @callback, [System.Runtime.InteropServices.In] System.IntPtr @releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_ChangedEvent_Unsubscribe(System.IntPtr @instance, System.Int64 @subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RanEvent_Subscribe(System.IntPtr @instance, System.Int64 @subscriberId, [System.Runtime.InteropServices.In] ToolBlockRanEventCallback @callback, [System.Runtime.InteropServices.In] System.IntPtr @releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RanEvent_Unsubscribe(System.IntPtr @instance, System.Int64 @subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RunningEvent_Subscribe(System.IntPtr @instance, System.Int64 @subscriberId, [System.Runtime.InteropServices.In] ToolBlockRunningEventCallback @callback, [System.Runtime.InteropServices.In] System.IntPtr @releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_RunningEvent_Unsubscribe(System.IntPtr @instance, System.Int64 @subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_NameChangingEvent_Subscribe(System.IntPtr @instance, System.Int64 @subscriberId, [System.Runtime.InteropServices.In] ToolBlockNameChangingEventCallback @callback, [System.Runtime.InteropServices.In] System.IntPtr @releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Framework.ffi.dll", EntryPoint = "MivaNix_Framework_ToolBlock_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Framework_ToolBlock_NameChangingEvent_Unsubscribe(System.IntPtr @instance, System.Int64 @subscriberId);
        }

        /// <summary>
        /// The only state this wrapper holds. It is assigned once by a constructor and never
        /// reassigned in this class, so a null value means every guarded member throws
        /// ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Each of these values is a single distinct bit (128 is bit 7, 256 bit 8, 512 bit 9), so
        /// combining them with | never collides: 128 | 512 = 640, and 640 &amp; 256 = 0.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
        public const long SfLinks = 256L;
        public const long SfAbortRunOnToolFailure = 512L;

        /// <summary>
        /// Returns the field without a null check, unlike the other members, so GetHashCode can
        /// test it and callers can read a null handle instead of getting an exception.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Creates a fresh native tool block. The handle is built from _InResult only after
        /// ThrowIfError has returned, so a failed native construction never leaves a handle in this
        /// object.
        /// </summary>
        public ToolBlock()
        {
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _InResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Construct_(out _InResult);
            _callResult.ThrowIfError();
            // Every later call reaches the native object through this handle, via Handle or
            // Conversion.ToHandle(this).
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InResult);
        }

        /// <summary>
        /// Wraps an existing handle with no native call and no null check; given null, it yields an
        /// object whose guarded members all throw ObjectDisposedException.
        /// </summary>
        internal ToolBlock(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        /// <summary>
        /// Custom accessors with no backing delegate field in this class: value goes straight to
        /// EventManager together with this.Handle and the index 0. Add and remove pass the same
        /// index, so removal looks in the same place the handler was added.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The null check runs before EventManager sees this.Handle, so subscribing on a
                // wrapper without a handle throws ObjectDisposedException instead of passing a
                // null handle on.
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                // The second type argument supplies ChangedEvent as the bridge class; Unsubscribe
                // takes only the argument type, so it needs no bridge type.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
            }

            remove
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
            }
        }



        /// <summary>
        /// Index 1 keeps Ran apart from the other three events registered on the same handle;
        /// RanEvent is its bridge.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1, value);
            }

            remove
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
            }
        }



        /// <summary>
        /// Index 2 with RunningEvent as the bridge; handlers receive EventArgs.Empty because the
        /// native callback carries no argument.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2, value);
            }

            remove
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
            }
        }



        /// <summary>
        /// Index 3 with NameChangingEvent as the bridge, so handlers receive
        /// CancelChangingStringEventArgs converted from the native argument.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3, value);
            }

            remove
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
            }
        }



        /// <summary>
        /// Read and written on the native object on each access, with nothing cached here, so two
        /// reads can differ if the native value changes between them. CreateLastRunRecord's remarks
        /// tie its success to this setting.
        /// </summary>
        public MivaNix.Framework.ToolBlockLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                ToolBlockLastRunRecordConstants _implValue;
                ToolBlockLastRunRecordConstants _extValue;
                // The cast to IObject binds this call to the Conversion.ToHandle overload that
                // accepts an IObject; the same cast of this appears in every instance call of this
                // class.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                // A plain copy, because the enum type is the same on both sides of the boundary;
                // object-valued getters use Conversion.GetObject at this step instead.
                _extValue = _implValue;
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                ToolBlockLastRunRecordConstants _implValue = value;
                Cognex.Rbbt.Interop.InstanceData _callResult;
                // The new value is sent as is and the getter is not consulted first, so setting
                // the current value again still makes a native call.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }
        /// <summary>
        /// Gets or sets the abortRunOnToolFailure.
        /// </summary>
        /// <value>The abortRunOnToolFailure.</value>
        public bool AbortRunOnToolFailure
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                bool _implValue;
                bool _extValue;
                // The one-byte bool from the import is returned directly; no conversion is needed
                // for value types that marshal as themselves.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_AbortRunOnToolFailure(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = _implValue;
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                bool _implValue = value;
                Cognex.Rbbt.Interop.InstanceData _callResult;
                // The change reaches the native object immediately; a failure can show up only
                // through ThrowIfError, since the setter gets no result value back.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_AbortRunOnToolFailure(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }
        /// <summary>
        /// Gets the tools.
        /// </summary>
        /// <value>The tools.</value>
        public MivaNix.ToolTrackingCollection Tools
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                ToolTrackingCollection _extValue;
                // Each read makes a new native call and a new Conversion.GetObject step, so code
                // that walks the tools repeatedly saves native calls by keeping the collection in
                // a local.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Tools(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<ToolTrackingCollection>(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <value>The script.</value>
        public MivaNix.Framework.Implementation.ToolBlockScript Script
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                MivaNix.Framework.Implementation.ToolBlockScript _extValue;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Script(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                // The script object is converted from InstanceData like every other object-valued
                // getter; a read on a wrapper without a handle throws ObjectDisposedException
                // before any native call.
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Framework.Implementation.ToolBlockScript>(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets or sets whether a run will fail if a pin has an invalid data binding.
        /// </summary>
        /// <value>Whether a run will fail if a pin has an invalid data binding.</value>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                bool _implValue;
                bool _extValue;
                // Same bool path as AbortRunOnToolFailure; the override keeps ToolBase callers
                // reaching this native getter rather than any base behaviour.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = _implValue;
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                bool _implValue = value;
                Cognex.Rbbt.Interop.InstanceData _callResult;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }

        /// <summary>
        /// Gets the inputs.
        /// </summary>
        /// <value>The inputs.</value>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                MivaNix.Implementation.ToolPinTrackingCollection _extValue;
                // Inputs and Outputs come from separate native getters but convert to the same
                // ToolPinTrackingCollection type.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                System.IntPtr _implValue;
                string _extValue;
                // The name arrives as a native pointer and becomes a managed string only through
                // Conversion.GetString on the next steps.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetString(_implValue);
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                string _implValue = value;
                Cognex.Rbbt.Interop.InstanceData _callResult;
                // The setter sends the UTF-8 buffer and receives no result; a refused or failed
                // rename can only appear as the ThrowIfError check on the status.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }
        /// <summary>
        /// Gets the outputs.
        /// </summary>
        /// <value>The outputs.</value>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                MivaNix.Implementation.ToolPinTrackingCollection _extValue;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets the run status.
        /// </summary>
        /// <value>The run status.</value>
        public override MivaNix.IRunStatus RunStatus
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                MivaNix.IRunStatus _extValue;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets or sets whether the tool is enabled (whether [RunParams].TestMode will override).
        /// </summary>
        /// <value>Whether the tool is enabled (whether [RunParams].TestMode will override).</value>
        public override bool Enabled
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                bool _implValue;
                bool _extValue;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = _implValue;
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                bool _implValue = value;
                Cognex.Rbbt.Interop.InstanceData _callResult;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }
        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public override string ID
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                System.IntPtr _implValue;
                string _extValue;
                // Read-only: there is no Set_ID import, so the ID can only come from the native
                // object.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = Cognex.Rbbt.Interop.Conversion.GetString(_implValue);
                return _extValue;
            }
        }
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                Cognex.Rbbt.Interop.InstanceData _implValue;
                Cognex.Rbbt.IObject _extValue;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                // The parent comes back typed only as IObject, so callers that need a more
                // specific type must cast the result themselves.
                _extValue = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_implValue);
                return _extValue;
            }

            set
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                // value is converted without a cast because it is already IObject; this is the one
                // setter whose argument is itself a wrapped object rather than a plain value.
                System.IntPtr _implValue = Cognex.Rbbt.Interop.Conversion.ToHandle(value);
                Cognex.Rbbt.Interop.InstanceData _callResult;
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implValue);
                _callResult.ThrowIfError();
                return;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the "Changed" event is suspended.
        /// </summary>
        /// <value><b>true</b> if suspended; otherwise, <b>false</b>.</value>
        /// <remarks>
        /// <para>Multiple calls to <see cref="SuspendChangedEvent"/> can be performed. 
        /// This is a count which will be incremented by successive calls to <see cref="SuspendChangedEvent"/>. </para>
        /// </remarks>
        public override int ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _callResult;
                System.Int32 _implValue;
                int _extValue;
                // Per the counting described in the remarks, two SuspendChangedEvent calls
                // followed by one ResumeAndRaiseChangedEvent leave this at 1, and 0 means Changed
                // is not suspended.
                _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implValue);
                _callResult.ThrowIfError();
                _extValue = _implValue;
                return _extValue;
            }
        }
        /// <summary>
        /// Connects the pins indicated.
        /// </summary>
        /// <param name="pinA">The pin a.</param>
        /// <param name="pinB">The pin b.</param>
        /// <returns>System.Boolean.</returns>
        public bool AddLink(MivaNix.Implementation.ToolPin pinA, MivaNix.Implementation.ToolPin pinB)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Both pins are cast to IObject and converted to native pointers before the call, and
            // they keep the pinA, pinB order on the way in.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinA);
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinB);
            bool _implResult;
            bool _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_AddLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1, out _implResult);
            _callResult.ThrowIfError();
            // A false return and a ThrowIfError failure are separate outcomes: the first comes
            // back as the result, the second stops the method before this line.
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Determines whether this tool can be added between the pins indicated without breaking any links.
        /// </summary>
        /// <param name="pinA">The pin a.</param>
        /// <param name="pinB">The pin b.</param>
        /// <param name="throwIfFalse">if set to <c>true</c> [throw if false].</param>
        /// <returns><c>true</c> if this instance can link the specified pin a; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// <para> This version of "CanLink" does not allow any links to be removed. If a link must be removed, it will cause this “CanLink” operation to fail. </para>
        /// </remarks>
        public bool CanLink(MivaNix.Implementation.ToolPin @pinA = null, MivaNix.Implementation.ToolPin @pinB = null, bool @throwIfFalse = false)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Optional defaults are compiled into each call site, so CanLink() sends
            // ToHandle(null) for both pins and false for throwIfFalse; changing a default here
            // affects a caller only after it is recompiled.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinA);
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinB);
            // throwIfFalse is forwarded unchanged; this wrapper itself never throws because the
            // answer is false, it only returns _implResult or stops at ThrowIfError.
            bool _implArg2 = throwIfFalse;
            bool _implResult;
            bool _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CanLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref__2_boolconst_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1, _implArg2, out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Removes the link between the specified pins.
        /// </summary>
        /// <param name="pinA">The pin a.</param>
        /// <param name="pinB">The pin b.</param>
        /// <returns>System.Boolean.</returns>
        public bool RemoveLink(MivaNix.Implementation.ToolPin pinA, MivaNix.Implementation.ToolPin pinB)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinA);
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pinB);
            bool _implResult;
            bool _extResult;
            // Mirrors AddLink with its own export; the pin order and the bool result are handled
            // exactly the same way.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_RemoveLink_0_const_MivaNix_Implementation_ToolPin_ref__1_const_MivaNix_Implementation_ToolPin_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1, out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Removes the links to/from the specified pin.
        /// </summary>
        /// <param name="pin">The pin.</param>
        /// <returns>System.Int32.</returns>
        /// <remarks>
        /// <para>This version only handled pins that are in this ToolBlock. If the pin is in a sub-tool block those links are not removed.</para>
        /// </remarks>
        public int RemoveLinks(MivaNix.Implementation.ToolPin pin)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Overload resolution on the static argument type picks the native export: a variable
            // typed ToolPin reaches this method, one typed ITool reaches the next.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pin);
            System.Int32 _implResult;
            System.Int32 _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_RemoveLinks_0_const_MivaNix_Implementation_ToolPin_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            // The count from native code is returned without adjustment, so a pin with nothing to
            // remove returns whatever count the native side reports.
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Removes the links from the specified tool (if the tool is in the current ToolBlock).
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <returns>System.Int32.</returns>
        /// <remarks>
        /// <para> This version only handles tools where pins pf the tool are in this ToolBlock. If the tool is in a sub-tool block those links are not removed.</para>
        /// </remarks>
        public int RemoveLinks(MivaNix.ITool tool)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // The tool goes through the same IObject cast and ToHandle step as a pin, but to the
            // export whose suffix names ITool.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)tool);
            System.Int32 _implResult;
            System.Int32 _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_RemoveLinks_0_std_shared_ptr_MivaNix_ITool_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Removes all links in this ToolBlock.
        /// </summary>
        /// <returns>System.Int32.</returns>
        /// <remarks>
        /// <para>This version only handled pins that are in this ToolBlock. If the pin is in a sub-tool block those links are not removed.</para>
        /// </remarks>
        public int RemoveAllLinks()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.Int32 _implResult;
            System.Int32 _extResult;
            // Takes no argument beyond this; the count comes back through the same 32-bit out path
            // as the two RemoveLinks overloads.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_RemoveAllLinks_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Gets the ToolBlock that is both owning this instance and also not a descendant of this ToolBlock.
        /// </summary>
        /// <returns>The owner ToolBlock instance.</returns>
        /// <remarks>
        /// <para>If this instance is not in an owner ToolBlock instance, "this" (as a ToolBlock) is returned.</para>
        /// <para>Recursively through the owners, the first ToolBlock instance found that also does not have "this" as its owner is returned.</para>
        /// </remarks>
        public MivaNix.Framework.ToolBlock GetToolBlockOwner()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Framework.ToolBlock _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetToolBlockOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            // When the native call returns this same block, as the remarks allow, the returned
            // wrapper has the same native address and therefore compares equal to this through
            // Equals and ==.
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<ToolBlock>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Gets all pins in the ToolBlock that could link to pin without destroying any existing links.
        /// </summary>
        /// <param name="pin">The pin.</param>
        /// <returns>The pins that are linkable.</returns>
        public MivaNix.Implementation.ToolPinCollection GetLinkablePins(MivaNix.Implementation.ToolPin pin)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // The pin is converted to a native pointer, and the result comes back as a
            // ToolPinCollection through Conversion.GetObject.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pin);
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ToolPinCollection _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetLinkablePins_0_const_MivaNix_Implementation_ToolPin_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinCollection>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns a list of linked pins with the indicated link state.
        /// </summary>
        /// <param name="pin">The pin.</param>
        /// <param name="linkState">State of the link.</param>
        /// <returns>The list of linked pins.</returns>
        /// <remarks>
        /// <para> This operation is a surrogate for a read only search of the connection tree attached to <paramref name="pin"/>.
        /// This operation is limited to the current scope of “pin” and will not descend into sub ToolBlock instances. 
        /// In either state, all pins in the tree left of the sub ToolBlock will be "in state" and all pins right will "not in state" per <paramref name="linkState"/>. </para>
        /// <para>In the case of “pin’ within a sub ToolBlock all pins that are aggregated to pin via links within the current ToolBlock scope are in state.
        /// in other  words, pin and all pins linked within the current sub ToolBlock are in the collection. All pins outside the current ToolBlock are not
        /// returned as 'in state' per <paramref name="linkState"/>.</para>
        /// </remarks>
        public MivaNix.Implementation.ToolPinCollection GetLinkedPins(MivaNix.Implementation.ToolPin pin, MivaNix.LinkStateConstants linkState)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Both the pin pointer and the link state go to the export with the LinkStateConstants
            // suffix; the enum is passed by value with no conversion.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pin);
            LinkStateConstants _implArg1 = linkState;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ToolPinCollection _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref__1_MivaNix_LinkStateConstants(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1, out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinCollection>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns a list of all linked pins. The caller can then query them for their individual link states.
        /// </summary>
        /// <param name="pin">The pin.</param>
        /// <returns>The list of linked pins. The caller can query these pins for their individual link states.</returns>
        /// <remarks>
        /// <para> This overload of “GetLinkedPins” is more expensive and provides the same information as the overload that supports LinkStateConstants. While it is more expensive it
        /// allows the caller the most control since all pins linked, and not linked, within the current ToolBlock scope are returned. </para>
        /// </remarks>
        public MivaNix.Implementation.ToolPinCollection GetLinkedPins(MivaNix.Implementation.ToolPin pin)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // This overload sends only the pin, so it reaches the export without the link-state
            // suffix and returns every pin that export reports.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)pin);
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ToolPinCollection _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetLinkedPins_0_const_MivaNix_Implementation_ToolPin_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinCollection>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns a list of linked pins for the owner ToolBlock with the indicated link state.  Only useful for sub ToolBlock instances.
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <param name="linkState">State of the link.</param>
        /// <returns>ToolPinCollection.</returns>
        public MivaNix.Implementation.ToolPinCollection GetLinkedPins(MivaNix.ITool tool, MivaNix.LinkStateConstants linkState)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // The ITool overloads convert the tool the same way as a pin but call the exports
            // whose suffix names ITool, keeping them apart from the pin overloads above.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)tool);
            LinkStateConstants _implArg1 = linkState;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ToolPinCollection _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool__1_MivaNix_LinkStateConstants(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1, out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinCollection>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns a list of linked pins for the owner ToolBlock.  Only useful for sub ToolBlock instances.
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <returns>The list of linked pins.</returns>
        public MivaNix.Implementation.ToolPinCollection GetLinkedPins(MivaNix.ITool tool)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // No link state here, so this reaches the ITool export without the link-state suffix.
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)tool);
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ToolPinCollection _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetLinkedPins_0_std_shared_ptr_MivaNix_ITool_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinCollection>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Serializes the toolsToCopy filling in a Clipboard data object. This data can be used to paste the tools into the same or a new ToolBlock.
        /// </summary>
        /// <param name="toolsToCopy">The tools to copy.</param>
        /// <returns>ToolBlockClipboardData.</returns>
        /// <remarks>
        /// <para>If the toolsToCopy is an empty or a null pointer, then NULL is returned. </para>
        /// </remarks>
        public MivaNix.Framework.Implementation.ToolBlockClipboardData CopyToolsToClipboardData(MivaNix.ToolCollection toolsToCopy)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)toolsToCopy);
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Framework.Implementation.ToolBlockClipboardData _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CopyToolsToClipboardData_0_std_shared_ptr_MivaNix_ToolCollection_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            // Because the remarks allow a null result for an empty or null toolsToCopy, callers
            // should check the returned data before handing it to PasteToolsFromClipboardData.
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Framework.Implementation.ToolBlockClipboardData>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Pastes the tools from clipboard data.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="clipboardData">The clipboard data.</param>
        public void PasteToolsFromClipboardData(int @index, MivaNix.Framework.Implementation.ToolBlockClipboardData clipboardData)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // index and the clipboard data pointer are passed unchanged; the wrapper adds no range
            // check of its own, and the call's only visible outcome is the status checked below.
            System.Int32 _implArg0 = index;
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)clipboardData);
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_PasteToolsFromClipboardData_0_int32_t_1_std_shared_ptr_MivaNix_Framework_Implementation_ToolBlockClipboardData_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, _implArg1);
            _callResult.ThrowIfError();
        }
        /// <summary>
        /// Copies the base.
        /// </summary>
        /// <param name="copyMode">The copy mode.</param>
        /// <returns>ITool.</returns>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // The copy mode enum passes by value to the native copy function.
            ToolCopyModeConstants _implArg0 = copyMode;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.ITool _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), _implArg0, out _implResult);
            _callResult.ThrowIfError();
            // The copy comes back as a new ITool from Conversion.GetObject; if the native side
            // made a distinct object, its address differs and it will not be Equal to this block.
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns true if <see cref="MivaNix.ITool" /> instance <paramref name="potentialDescendent"/> is <paramref name="potentialAncestor"/> or is a descendant of
        /// <see cref="MivaNix.ITool" /> instance <paramref name="potentialAncestor"/>.
        /// </summary>
        /// <param name="potentialDescendent">The potential descendent.</param>
        /// <param name="potentialAncestor">The potential ancestor.</param>
        /// <param name="decendIntoToolBlocks">if set to <c>true</c> [decend into tool blocks].</param>
        /// <returns><c>true</c> if the specified potential descendent is or is a descendent; otherwise, <c>false</c>.</returns>
        public static bool IsOrIsDescendentOf(MivaNix.ITool potentialDescendent, MivaNix.ITool potentialAncestor, bool @decendIntoToolBlocks)
        {
            // Static, so there is no handle check: no instance is involved, and both tools go to
            // an import that takes no instance pointer.
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)potentialDescendent);
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)potentialAncestor);
            bool _implArg2 = decendIntoToolBlocks;
            bool _implResult;
            bool _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool__2_bool(_implArg0, _implArg1, _implArg2, out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Returns true if <see cref="MivaNix.ITool" /> instance <paramref name="potentialDescendent"/> is <paramref name="potentialAncestor"/> or is a descendant of
        /// <see cref="MivaNix.ITool" /> instance <paramref name="potentialAncestor"/>.
        /// </summary>
        /// <param name="potentialDescendent">The potential descendent.</param>
        /// <param name="potentialAncestor">The potential ancestor.</param>
        /// <returns><c>true</c> if the specified potential descendent is or is a descendent; otherwise, <c>false</c>.</returns>
        public static bool IsOrIsDescendentOf(MivaNix.ITool potentialDescendent, MivaNix.ITool potentialAncestor)
        {
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.IntPtr _implArg0 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)potentialDescendent);
            System.IntPtr _implArg1 = Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)potentialAncestor);
            bool _implResult;
            bool _extResult;
            // This overload has no descent flag and calls its own export; what the native side
            // does in place of that flag is decided there, not in this wrapper.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_IsOrIsDescendentOf_0_std_shared_ptr_MivaNix_ITool__1_std_shared_ptr_MivaNix_ITool_(_implArg0, _implArg1, out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Creates the current record.
        /// </summary>
        /// <returns>The record for the current state.</returns>
        /// <remarks>
        /// <para>The AbortRun flag set here is not reflective of any state at the time of record generation. This flag is explicitly intended to control the run of this ToolBlock at a higher level.</para>
        /// </remarks>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Record _extResult;
            // The record is built natively and converted to MivaNix.Record only after the status
            // check passes.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Creates the last run record.
        /// </summary>
        /// <returns>The last run record.</returns>
        /// <remarks>
        /// <para>If LastRunRecordEnable is set to none this operation will fail regardless of the internal state of this ToolBlock.
        /// The AbortRun flag is AbortRun for this ToolBlock and is encoded to any parent record supplied as parent to “CreateLastRunRecord”.</para>
        /// </remarks>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Record _extResult;
            // When LastRunRecordEnable rules the record out, the failure surfaces at ThrowIfError,
            // so no conversion to Record is attempted.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Runs this instance.
        /// </summary>
        public override void Run()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // The call is synchronous from the managed side: Run returns when the native function
            // returns, and any run outcome is read afterwards through RunStatus or the record
            // methods.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _callResult.ThrowIfError();
        }
        /// <summary>
        /// Gets this instance as an ILinkManager interface.
        /// </summary>
        /// <returns>The ILinkManager of the container.</returns>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Implementation.ILinkManager _extResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            // The container arrives as InstanceData and is converted to the ILinkManager interface
            // type, not to ToolBlock.
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Checks the run conditions of this ToolBlock itself.
        /// </summary>
        /// <remarks>
        /// <para>All tools in the ToolBlock are checked to determine IF they need to be run. This operation is intended to tell the ToolBlock
        /// that something has happened (a dependent record was damaged or the data to the ToolBlock itself was damaged) so that the ToolBlock should
        /// check to see if the tools need to be re-run.</para>
        /// <para>In the case where a SubToolBlock does not respond, it will still propagate the call to CheckRunConditions to its children.</para>
        /// <para>If any tool is found to be invalid and in need of running, no more tools need to be checked. An exception is thrown in this case.</para>
        /// </remarks>
        public override void CheckRunConditionsSelf()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Returns nothing; per the remarks, a tool found in need of running is reported by an
            // error, which reaches the caller through this ThrowIfError check.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _callResult.ThrowIfError();
        }
        /// <summary>
        /// Has the calls to check run conditions been delegated to the owner.
        /// </summary>
        /// <returns><c>true</c> if [is check run conditions delegate to owner]; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// <para>When a ToolBlock is the receiving end of a RunConditionsCheck, it may choose to proxy the call to an owner object (assuming such an owner exists).</para>
        /// </remarks>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            bool _implResult;
            bool _extResult;
            // The answer is a one-byte bool from the native side, returned without change.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = _implResult;
            return _extResult;
        }
        /// <summary>
        /// Resumes the "ChangedEvent", if [IsChangedEventSuspended] <br />
        /// or simply reduce the suspension count on "ChangedEvent".
        /// </summary>
        /// <remarks>
        /// If the suspension count reaches zero, the Changed Event will fire during this call.
        /// </remarks>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            // Each call lowers the count by one, and the remarks tie the firing of Changed to the
            // count reaching zero; two suspends need two resumes before it fires.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _callResult.ThrowIfError();
        }
        /// <summary>
        /// Suspends the "ChangedEvent", suppressing further Changed events until you Restart them.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            // Pair every call with one ResumeAndRaiseChangedEvent: per the counting in the
            // ChangedEventSuspended remarks, each extra suspend needs its own resume before
            // Changed fires again.
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this));
            _callResult.ThrowIfError();
        }
        /// <summary>
        /// GetTypeMeta returns a TypeMeta of this tool (does not do names, settings, links).
        /// </summary>
        /// <returns>MivaNix.Meta.TypeMeta.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            Cognex.Rbbt.Interop.InstanceData _implResult;
            MivaNix.Meta.TypeMeta _extResult;
            // The type metadata is converted to MivaNix.Meta.TypeMeta after the status check, like
            // the other object-valued results.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _callResult;
            System.IntPtr _implResult;
            string _extResult;
            // The text comes from the native object, so unlike the default object.ToString this
            // throws ObjectDisposedException on a wrapper without a handle.
            _callResult = InteropSupport.MivaNix_Framework_ToolBlock_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this), out _implResult);
            _callResult.ThrowIfError();
            _extResult = Cognex.Rbbt.Interop.Conversion.GetString(_implResult);
            return _extResult;
        }
        /// <summary>
        /// Uses the Handle property rather than the field; both refer to the same object, so the
        /// null rule matches the other members.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Handle == null) throw new System.ObjectDisposedException("Handle");
            // The hash is the native address's own hash, so every wrapper of one native object
            // hashes alike and they fall together in a Dictionary or HashSet.
            return this.Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The pattern match returns false for null or any other type without touching a
            // handle. After it, GetHashCode runs on both wrappers, so comparing with a ToolBlock
            // whose handle is null throws ObjectDisposedException instead of returning false.
            if (!(obj is ToolBlock other)) return false;
            // Equality rests on matching native addresses of two wrappers of this type.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(ToolBlock a, ToolBlock b)
        {
            // object.Equals(a, null) avoids calling this operator again, as a == null would; it is
            // true only when a is null, and then the result is whether b is null too.
            if (object.Equals(a, null)) return object.Equals(b, null);
            // a is not null here, so the overridden Equals runs; a null b gives false through its
            // pattern match.
            return a.Equals(b);
        }

        public static bool operator !=(ToolBlock a, ToolBlock b)
        {
            // Defined as the negation of ==, so both operators keep the same null and address
            // rules.
            return !(a == b);
        }
    }
}
