/*
 * Wraps a native affine-transform tool object in a managed ToolBase subclass, and every property,
 * method and event forwards to the native library through a private table of P/Invoke entry
 * points. Each member follows the same path: check that the held interop handle is not null, get
 * this object's native pointer with T.Conversion.ToHandle, call the native function, throw any
 * error carried in the returned InstanceData status, then turn the out result into a managed
 * object, string or value. Events are bridged by one nested handler class per event; each keeps a
 * callback delegate and registers it with native code when T.EventManager subscribes. Equality and
 * hashing come from the native address behind the handle, not from managed object identity.
 */
using Rbbt = Cognex.Rbbt;
#pragma warning disable
namespace MivaNix.ImageProcessing
{
    #region Import section
    using System;
    using Cognex.Rbbt;
    using T = Cognex.Rbbt.Interop;
    using MivaNix.Implementation;
    using MivaNix.Meta;
    #endregion Import section

    /// <summary>
    /// Sealed, so the overrides below are final. Two wrappers around the same native object compare
    /// equal and hash alike, because Equals, == and GetHashCode all read the handle's Address.
    /// </summary>
    public sealed class AffineTransformTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
    {
        #region Constructor section

        /// <summary>
        /// Assigned only in the two constructors; it is private, so nothing outside this class can
        /// replace it. Every public member tests it for null first and throws
        /// ObjectDisposedException("Handle") when it is null, so a null handle is what makes the
        /// wrapper unusable.
        /// </summary>
        private T.InteropHandle _interopHandle;

        #endregion Constructor section

        #region Methods section

        /// <summary>
        /// Private table of native entry points plus the per-event bridge classes. Every imported
        /// function returns a T.InstanceData status, and any real result comes back through an out
        /// parameter. Each caller in this class calls ThrowIfError on that status before it reads
        /// the out value, and a new member should keep that order.
        /// </summary>
        private class InteropSupport
        {
            #region Constructor support section

            /// <summary>
            /// Native-callable shape of the Changed notification. Both the sender and the event
            /// argument arrive as raw InstanceData, and the ChangedEvent constructor converts them
            /// into managed objects before any subscriber sees them.
            /// </summary>
            public delegate void AffineTransformToolChangedEventCallback(T.InstanceData sender, [System.Runtime.InteropServices.Out()] T.InstanceData arg0);

            /// <summary>
            /// Registers a callback with the native object for Changed. The same subscriberId later
            /// goes to the Unsubscribe entry point below, so the two calls have to agree on it.
            /// releaseGCHandle is forwarded unchanged from the handler's Subscribe override.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Subscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, AffineTransformToolChangedEventCallback callback, IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Unsubscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Bridges native Changed notifications into an
            /// InteropEventHandler&lt;ChangedEventArgs&gt;. It owns the delegate handed to native
            /// code and supplies the native subscribe and unsubscribe calls. The Changed accessors
            /// name it as the second type argument to T.EventManager.Subscribe.
            /// </summary>
            public class ChangedEvent : Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate stays reachable for as long as this handler
                /// object does. A delegate created inline in the Subscribe call could be
                /// garbage-collected while native code still holds the function pointer marshaled
                /// from it, and a later callback would then go through a dead pointer.
                /// </summary>
                private AffineTransformToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts both native arguments with T.Conversion.GetObject before raising:
                    // the sender as plain object and arg0 as ChangedEventArgs. Subscribers
                    // therefore never see raw InstanceData values.
                    callback = new AffineTransformToolChangedEventCallback((T.InstanceData sender, T.InstanceData arg0) => Raise(T.Conversion.GetObject<object>(sender), T.Conversion.GetObject<ChangedEventArgs>(arg0)));
                }

                /// <summary>
                /// Passes the delegate stored in the field, not a fresh one, so the pointer native
                /// code keeps stays valid. A failing status becomes an exception through
                /// ThrowIfError instead of leaving a registration that silently never fires.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)).ThrowIfError();
                }

                /// <summary>
                /// Removal needs only the owner pointer and the subscriberId; no callback is passed
                /// back to native code.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId)).ThrowIfError();
                }
            }

            /// <summary>
            /// The native Ran notification carries only a sender. There is no argument parameter,
            /// so RanEvent raises with EventArgs.Empty.
            /// </summary>
            public delegate void AffineTransformToolRanEventCallback(T.InstanceData sender);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Subscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, AffineTransformToolRanEventCallback callback, IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Unsubscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Same bridge shape as ChangedEvent, but typed on System.EventArgs because the native
            /// callback supplies no event data.
            /// </summary>
            public class RanEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as the ChangedEvent callback:
                /// native code holds a pointer marshaled from this delegate between Subscribe and
                /// Unsubscribe.
                /// </summary>
                private AffineTransformToolRanEventCallback callback;

                public RanEvent()
                {
                    // Only the sender is converted. EventArgs.Empty is a shared static instance,
                    // so no argument object is allocated for each notification.
                    callback = new AffineTransformToolRanEventCallback((T.InstanceData sender) => Raise(T.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                }

                /// <summary>
                /// Registration status goes through ThrowIfError, so a refused subscription raises
                /// an exception here.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_RanEvent_Unsubscribe(eventOwner, subscriberId)).ThrowIfError();
                }
            }

            /// <summary>
            /// Same single-argument shape as the Ran callback. The two events differ only in their
            /// native entry points and in the event index the accessors pass to T.EventManager: 1
            /// for Ran and 2 for Running.
            /// </summary>
            public delegate void AffineTransformToolRunningEventCallback(T.InstanceData sender);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Subscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, AffineTransformToolRunningEventCallback callback, IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Unsubscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Bridge for Running, built exactly like RanEvent, with its own delegate field and its
            /// own native subscribe and unsubscribe entry points.
            /// </summary>
            public class RunningEvent : Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Kept in a field so the marshaled function pointer stays valid for the whole
                /// registration.
                /// </summary>
                private AffineTransformToolRunningEventCallback callback;

                public RunningEvent()
                {
                    // Raises with the converted sender and EventArgs.Empty, the same as RanEvent.
                    callback = new AffineTransformToolRunningEventCallback((T.InstanceData sender) => Raise(T.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                }

                /// <summary>
                /// Uses the Running entry point. Passing the Ran entry point here would register
                /// for the wrong native event, so each bridge's calls must stay paired with its own
                /// event.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_RunningEvent_Unsubscribe(eventOwner, subscriberId)).ThrowIfError();
                }
            }

            /// <summary>
            /// Same two-argument shape as the Changed callback. Here arg0 becomes a
            /// CancelChangingStringEventArgs rather than a ChangedEventArgs.
            /// </summary>
            public delegate void AffineTransformToolNameChangingEventCallback(T.InstanceData sender, [System.Runtime.InteropServices.Out()] T.InstanceData arg0);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Subscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, AffineTransformToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Unsubscribe")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Bridge for NameChanging. It is typed on CancelChangingStringEventArgs, so
            /// subscribers receive that type built from the native argument.
            /// </summary>
            public class NameChangingEvent : Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private AffineTransformToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    // arg0 is converted with GetObject<CancelChangingStringEventArgs>. If that
                    // type and the native argument object do not match, the conversion rather than
                    // the subscriber is where it fails.
                    callback = new AffineTransformToolNameChangingEventCallback((T.InstanceData sender, T.InstanceData arg0) => Raise(T.Conversion.GetObject<object>(sender), T.Conversion.GetObject<CancelChangingStringEventArgs>(arg0)));
                }

                /// <summary>
                /// Registers the stored NameChanging delegate. The status check follows the same
                /// pattern as the other three bridges.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP)).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    (InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId)).ThrowIfError();
                }
            }

            #endregion Constructor support section

            /// <summary>
            /// Takes no instance pointer: it creates a new native object and returns its data
            /// through _OutResult_, which the public constructor wraps in an InteropHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Construct_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// Boolean results and arguments in this table are marshaled as UnmanagedType.I1, a one-byte
    /// value, instead of the default four-byte Windows BOOL. The native signatures have to use the
    /// same one-byte width, or the value read back is wrong.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_CreateOutputImageMask")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_CreateOutputImageMask(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

    /// <summary>
    /// Enum results such as this one cross the boundary as their underlying integer values. The
    /// managed enum and the native one have to keep the same numbering, because no translation
    /// happens in between.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_CurrentRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_CurrentRecordEnable(IntPtr instance, out AffineTransformCurrentRecordConstants _OutResult_);

    /// <summary>
    /// Object-valued getters return T.InstanceData through the out parameter, and the matching
    /// property converts it with GetObject&lt;T&gt; into the interface or class it exposes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_InputImage")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_InputImage(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordDiagEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordDiagEnable(IntPtr instance, out AffineTransformLastRunRecordDiagConstants _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordEnable(IntPtr instance, out AffineTransformLastRunRecordConstants _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImage")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImage(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImageMask")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImageMask(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Region")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Region(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_RunParams")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_RunParams(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_FailOnInvalidDataBinding")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Inputs")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Inputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// String results arrive as a raw IntPtr and are read with T.Conversion.GetString in the Name
    /// getter. Get_ID and ToString_ below follow the same route.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Name")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Outputs")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Outputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_RunStatus")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_RunStatus(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Enabled")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_ID")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_Parent")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_Parent(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// Reported as a 32-bit integer, not a bool, and exposed unchanged by the ChangedEventSuspended
    /// property.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Get_ChangedEventSuspended")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

    /// <summary>
    /// Setters take the value directly when it is a bool (as I1) or an enum. For object values they
    /// take a native pointer, which the property obtains with T.Conversion.ToHandle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_CreateOutputImageMask")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_CreateOutputImageMask(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_CurrentRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_CurrentRecordEnable(IntPtr instance, AffineTransformCurrentRecordConstants newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_InputImage")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_InputImage(IntPtr instance, IntPtr newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordDiagEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordDiagEnable(IntPtr instance, AffineTransformLastRunRecordDiagConstants newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordEnable(IntPtr instance, AffineTransformLastRunRecordConstants newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_Region")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_Region(IntPtr instance, IntPtr newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_RunParams")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_RunParams(IntPtr instance, IntPtr newVal);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_FailOnInvalidDataBinding")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

    /// <summary>
    /// UnmanagedType.LPUTF8Str makes the marshaler pass the managed string as a null-terminated
    /// UTF-8 buffer that lives only for the duration of the call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_Name")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_Name(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_Enabled")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Set_Parent")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Set_Parent(IntPtr instance, IntPtr value);

    /// <summary>
    /// The record, copy, container and type-meta calls return objects through _OutResult_. Run_,
    /// CheckRunConditionsSelf_, ResumeAndRaiseChangedEvent_ and SuspendChangedEvent_ return only a
    /// status.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_CreateCurrentRecord_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_CreateCurrentRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_CreateLastRunRecord_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_CreateLastRunRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Run_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Run_(IntPtr instance);

    /// <summary>
    /// copyMode crosses as the underlying value of ToolCopyModeConstants. The copy comes back as
    /// InstanceData and is exposed as ITool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_GetContainerAsILinkManager_const_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_GetContainerAsILinkManager_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_CheckRunConditionsSelf_const_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_CheckRunConditionsSelf_const_(IntPtr instance);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_IsCheckRunConditionsDelegateToOwner_const_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_ResumeAndRaiseChangedEvent_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_SuspendChangedEvent_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_SuspendChangedEvent_(IntPtr instance);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_GetTypeMeta_const_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_ToString_")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

    /// <summary>
    /// Static getters with no instance pointer; each returns one Int64 through its out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfLastRunRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfLastRunRecordDiagEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfCurrentRecordEnable")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfInputImage")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfInputImage(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfRegion")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfRegion(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfRunParams")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfRunParams(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfCreateOutputImageMask")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfCreateOutputImageMask(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfOutputImage")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfOutputImage(out Int64 _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfOutputImageMask")]
            internal static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransformTool_Member_Get_SfOutputImageMask(out Int64 _OutResult_);
        }
        /// <summary>
        /// Creates a fresh native tool. ThrowIfError runs before the handle is built, so a failed
        /// construction throws and no InteropHandle is ever made around a result that carries an
        /// error.
        /// </summary>
        public AffineTransformTool() {
			T.InstanceData _this_, _returnValue_;
			_this_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Construct_(out _returnValue_);
			_this_.ThrowIfError();

			// On success the native data becomes the handle that every later call resolves through
			// ToHandle(this).
			_interopHandle = new T.InteropHandle(_returnValue_);
        }
        /// <summary>
        /// Wraps an existing handle without any native call. The handle is stored exactly as given,
        /// so passing null produces a wrapper on which every member throws ObjectDisposedException.
        /// </summary>
        internal AffineTransformTool(T.InteropHandle handle) {
            _interopHandle = handle;
        }

        #endregion Methods section

        #region Properties section

        /// <summary>
        /// Returns the same object the constructors stored. The event accessors pass Handle to
        /// T.EventManager, and GetHashCode and Equals read Handle.Address.
        /// </summary>
        public override Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #endregion Properties section

        #region Fields section

        /// <summary>
        /// Each Sf value is a single bit, from 128 (1 &lt;&lt; 7) up to 32768 (1 &lt;&lt; 15), and
        /// no two share a bit, so they can be combined with | and tested apart with &amp;. For
        /// example, SfInputImage | SfRegion is 1024 + 2048 = 3072; 3072 &amp; SfRegion is non-zero
        /// while 3072 &amp; SfRunParams is zero.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
        public const long SfLastRunRecordDiagEnable = 256L;
        public const long SfCurrentRecordEnable = 512L;
        public const long SfInputImage = 1024L;
        public const long SfRegion = 2048L;
        public const long SfRunParams = 4096L;
        public const long SfCreateOutputImageMask = 8192L;
        public const long SfOutputImage = 16384L;
        public const long SfOutputImageMask = 32768L;

        #endregion Fields section
        #region Events section

        #region ChangedEvent event

        /// <summary>
        /// Uses event index 0 for both add and remove. Each of the four events here has its own
        /// index, 0 to 3, and add and remove for one event must pass the same index together with
        /// the same handle.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Checked before Handle is read, so subscribing on a wrapper that holds a null
                // handle throws ObjectDisposedException instead of reaching T.EventManager.
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // The second type argument names ChangedEvent as the bridge whose Subscribe
                // override makes the native registration; value is the managed subscriber
                // delegate.
                T.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0 , value);
            }
            remove
            {
               	if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                // Unsubscribe takes only the event-args type, not the bridge class. It identifies
                // the registration by the same handle, index and delegate that were used when
                // adding.
                T.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        #endregion ChangedEvent event

        #region RanEvent event

        /// <summary>
        /// Index 1. The bridge is RanEvent, and the handler receives EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1 , value);
            }
            remove
            {
               	if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        #endregion RanEvent event

        #region RunningEvent event

        /// <summary>
        /// Index 2. The bridge is RunningEvent; otherwise it is built like Ran.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2 , value);
            }
            remove
            {
               	if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        #endregion RunningEvent event

        #region NameChangingEvent event

        /// <summary>
        /// Index 3. Handlers receive CancelChangingStringEventArgs converted from the native
        /// argument.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3 , value);
            }
            remove
            {
               	if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                T.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        #endregion NameChangingEvent event

        #endregion Events section


        #region Generated Attributes Methods section
        #region Property getter and setter methods
        /// <summary>
        /// The getter shows the pattern shared by value properties: disposal check, ToHandle(this)
        /// to get the native pointer, native call, ThrowIfError, then return. The out value is
        /// returned only after the status has been checked.
        /// </summary>
        public bool CreateOutputImageMask {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                bool returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_CreateOutputImageMask(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				// The status is checked inline, so a native rejection of the new value surfaces as
				// an exception rather than as a write that is silently ignored.
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_CreateOutputImageMask(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// No range check is done here; the enum value goes to native code as is, and any error
        /// status it returns is thrown.
        /// </summary>
        public AffineTransformCurrentRecordConstants CurrentRecordEnable {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                AffineTransformCurrentRecordConstants returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_CurrentRecordEnable(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_CurrentRecordEnable(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Object properties add a conversion step: the native result comes back as InstanceData,
        /// and GetObject&lt;MivaNix.IImage&gt; turns it into the managed image.
        /// </summary>
        public MivaNix.IImage InputImage {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_InputImage(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.IImage returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_outResult_);
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				// value is cast to Rbbt.IObject so that T.Conversion.ToHandle can get its native
				// pointer. An IImage implementation that does not also implement IObject makes
				// this cast throw InvalidCastException before any native call; a null value passes
				// the cast unchanged.
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_InputImage(_this_, T.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read and written as AffineTransformLastRunRecordDiagConstants, with the same
        /// status-checked path as CurrentRecordEnable.
        /// </summary>
        public AffineTransformLastRunRecordDiagConstants LastRunRecordDiagEnable {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                AffineTransformLastRunRecordDiagConstants returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordDiagEnable(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordDiagEnable(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read and written as AffineTransformLastRunRecordConstants, with the same status-checked
        /// path as CurrentRecordEnable.
        /// </summary>
        public AffineTransformLastRunRecordConstants LastRunRecordEnable {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                AffineTransformLastRunRecordConstants returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_LastRunRecordEnable(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_LastRunRecordEnable(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// No managed setter is declared, so the output image can be read here but not assigned.
        /// </summary>
        public MivaNix.IImage OutputImage {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImage(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.IImage returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_outResult_);
                return returnValue;
            }
        }

        /// <summary>
        /// Also get-only. It is typed as the concrete MivaNix.Image8Grey rather than the IImage
        /// interface used by InputImage and OutputImage.
        /// </summary>
        public MivaNix.Image8Grey OutputImageMask {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_OutputImageMask(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.Image8Grey returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(_outResult_);
                return returnValue;
            }
        }

        /// <summary>
        /// Read and written as MivaNix.RectangleAffine. The setter passes the region's native
        /// pointer through the same IObject cast used by InputImage.
        /// </summary>
        public MivaNix.RectangleAffine Region {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Region(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.RectangleAffine returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.RectangleAffine>(_outResult_);
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_Region(_this_, T.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Exposes the run parameters as a MivaNix.ImageProcessing.AffineTransform object. The
        /// setter hands native code that object's pointer rather than a copy of its fields.
        /// </summary>
        public MivaNix.ImageProcessing.AffineTransform RunParams {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_RunParams(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.ImageProcessing.AffineTransform returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.AffineTransform>(_outResult_);
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_RunParams(_this_, T.Conversion.ToHandle((Cognex.Rbbt.IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Overrides the ToolBase member with the native value; both directions go through the
        /// one-byte bool marshaling.
        /// </summary>
        public override bool FailOnInvalidDataBinding {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                bool returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_FailOnInvalidDataBinding(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_FailOnInvalidDataBinding(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Get-only; the collection object comes from native code and is converted with GetObject.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Inputs(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.Implementation.ToolPinTrackingCollection returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult_);
                return returnValue;
            }
        }

        /// <summary>
        /// The getter reads a native string pointer and converts it with GetString. The setter
        /// sends value as UTF-8, as set by the import's marshaling attribute.
        /// </summary>
        public override string Name {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_, _returnValue__;
                T.InstanceData _returnValue_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Name(_this_, out _returnValue__);
                _returnValue_.ThrowIfError();
                string returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetString(_returnValue__);
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_Name(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Get-only; this is the output-side counterpart of Inputs and uses the same conversion.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Outputs(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                MivaNix.Implementation.ToolPinTrackingCollection returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult_);
                return returnValue;
            }
        }

        /// <summary>
        /// Returns the run status object converted from native data, and is read-only here.
        /// </summary>
        public override IRunStatus RunStatus {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_RunStatus(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                IRunStatus returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_outResult_);
                return returnValue;
            }
        }

        /// <summary>
        /// Plain bool property overriding ToolBase, following the same get and set pattern as
        /// CreateOutputImageMask.
        /// </summary>
        public override bool Enabled {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                bool returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Enabled(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_Enabled(_this_, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string that follows the same IntPtr-to-GetString route as Name.
        /// </summary>
        public override string ID {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_, _returnValue__;
                T.InstanceData _returnValue_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_ID(_this_, out _returnValue__);
                _returnValue_.ThrowIfError();
                string returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetString(_returnValue__);
                return returnValue;
            }
        }

        /// <summary>
        /// The setter passes value straight to ToHandle without a cast, because it is already typed
        /// Rbbt.IObject.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_, _outResult_;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_Parent(_this_, out _outResult_);
                _returnValue_.ThrowIfError();
                Cognex.Rbbt.IObject returnValue;
                returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_outResult_);
                return returnValue;
            }
            set {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                _this_ = T.Conversion.ToHandle(this);
				InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Set_Parent(_this_, T.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Returns the native integer unchanged; this wrapper adds no meaning to the number.
        /// </summary>
        public override int ChangedEventSuspended {
            get {
                if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _this_;
                T.InstanceData _returnValue_;
                int returnValue;
                _this_ = T.Conversion.ToHandle(this);
                _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Get_ChangedEventSuspended(_this_, out returnValue);
                _returnValue_.ThrowIfError();
                return returnValue;
            }
        }


        #endregion Property getter and setter methods

        /// <summary>
        /// Each call asks native code to build a record and returns it converted to Record.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_, _outResult_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_CreateCurrentRecord_(_this_, out _outResult_);
			_returnValue_.ThrowIfError();
            Record returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_outResult_);
            return returnValue;
        }
        /// <summary>
        /// Same route as CreateCurrentRecord, using the last-run entry point.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_, _outResult_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_CreateLastRunRecord_(_this_, out _outResult_);
			_returnValue_.ThrowIfError();
            Record returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_outResult_);
            return returnValue;
        }
        /// <summary>
        /// Returns nothing. A failure in the native status is thrown here by ThrowIfError, and that
        /// exception is the only way this method reports an error to its caller.
        /// </summary>
        public override void Run()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			_this_ = T.Conversion.ToHandle(this);
			InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_Run_(_this_).ThrowIfError();
        }
        /// <summary>
        /// Returns a new ITool wrapper around the native copy; how much is copied depends on
        /// copyMode.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_, _outResult_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(_this_, copyMode, out _outResult_);
			_returnValue_.ThrowIfError();
            ITool returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_outResult_);
            return returnValue;
        }
        /// <summary>
        /// Converts the native container to ILinkManager via GetObject.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_, _outResult_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_GetContainerAsILinkManager_const_(_this_, out _outResult_);
			_returnValue_.ThrowIfError();
            MivaNix.Implementation.ILinkManager returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_outResult_);
            return returnValue;
        }
        /// <summary>
        /// Void, so its outcome is either a normal return or the exception that ThrowIfError raises
        /// from the native status.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			_this_ = T.Conversion.ToHandle(this);
			InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_CheckRunConditionsSelf_const_(_this_).ThrowIfError();
        }
        /// <summary>
        /// The bool result is read only after the status has been checked.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_;
            bool returnValue;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_IsCheckRunConditionsDelegateToOwner_const_(_this_, out returnValue);
			_returnValue_.ThrowIfError();
            return returnValue;
        }
        /// <summary>
        /// Forwards to native code and checks the status; no managed state changes here.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			_this_ = T.Conversion.ToHandle(this);
			InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_ResumeAndRaiseChangedEvent_(_this_).ThrowIfError();
        }
        /// <summary>
        /// Forwards to native code and checks the status; the native integer can then be read back
        /// through ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			_this_ = T.Conversion.ToHandle(this);
			InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_SuspendChangedEvent_(_this_).ThrowIfError();
        }
        /// <summary>
        /// Returns the native TypeMeta object converted through GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_;
			T.InstanceData _returnValue_, _outResult_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_GetTypeMeta_const_(_this_, out _outResult_);
			_returnValue_.ThrowIfError();
            MivaNix.Meta.TypeMeta returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult_);
            return returnValue;
        }
        /// <summary>
        /// Replaces object.ToString with the native text. Unlike the default ToString, it throws
        /// ObjectDisposedException when the handle is null.
        /// </summary>
        public override string ToString()
        {
			if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
			IntPtr _this_, _returnValue__;
			T.InstanceData _returnValue_;
			_this_ = T.Conversion.ToHandle(this);
            _returnValue_ = InteropSupport.MivaNix_ImageProcessing_AffineTransformTool_ToString_(_this_, out _returnValue__);
			_returnValue_.ThrowIfError();
            string returnValue;
            returnValue = Cognex.Rbbt.Interop.Conversion.GetString(_returnValue__);
			return returnValue;

		}

        /// <summary>
        /// Hashes the native address, so wrappers around one native object share a hash. It checks
        /// Handle, which returns the same object as _interopHandle.
        /// </summary>
        public override int GetHashCode() 
		{
			if(Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns false for null or any other type, since the is pattern fails on null. Otherwise
        /// it compares the hashes and then the addresses. For example, two wrappers built over
        /// handles with the same Address are equal even though they are different managed objects.
        /// Both hashes are computed, so a null handle on either side throws ObjectDisposedException
        /// instead of returning false.
        /// </summary>
        public override bool Equals(object obj) 
		{
            if(!(obj is AffineTransformTool other)) {
				return false;
			}
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Casts to object so the null tests use reference comparison instead of calling this
        /// operator again. Both null gives true; a null alone gives false; otherwise Equals
        /// decides, and it returns false when b alone is null.
        /// </summary>
        public static bool operator == (AffineTransformTool a, AffineTransformTool b) 
		{

            if (((object)a) == null) {
				return (((object)b) == null);
			}

            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree, including in the
        /// null cases.
        /// </summary>
        public static bool operator != (AffineTransformTool a, AffineTransformTool b) 
		{
            return !(a == b);
        }

        #endregion Generated Attributes Methods section
    }
}
#pragma warning restore
