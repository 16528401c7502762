/*
 * Declares the native entry points behind UInt16Collection and the adapters that turn native event
 * callbacks into managed events. Every extern returns an InstanceData status, and each call in
 * this class and in the wrapper checks it with ThrowIfError; real results come back through out
 * parameters, so an out value is used only after that check. Each nested event class builds one
 * unmanaged-callable delegate and hands it to a native Subscribe function with a subscriber id and
 * a release function pointer. When native code calls back, the adapter converts the raw arguments
 * into a managed sender and event-args object and calls Raise. The delegate types at the end fix
 * the argument layout that native code must use for each callback.
 */
namespace MivaNix
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using MivaNix.Meta;
    using Cognex.Rbbt.Interop;
    using Cognex.Rbbt;

    public sealed partial class UInt16Collection : MivaNix.Implementation.CollectionOfuint16_t
    {
        /// <summary>
        /// Private and nested, so these raw entry points are reachable only through
        /// UInt16Collection, which adds the null-handle check and the status check around each
        /// call.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Creates a native collection with no arguments; the new object's InstanceData arrives
            /// in _OutResult_, while the return value is only the call status, not the object.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Construct_")]
            public static extern InstanceData MivaNix_UInt16Collection_Construct_([Out] out InstanceData _OutResult_);
            /// <summary>
            /// Same as the parameterless constructor but with minimumCapacity as a 64-bit integer;
            /// the wrapper forwards its long argument unchanged, with no range check of its own.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Construct_0_int64_t")]
            public static extern InstanceData MivaNix_UInt16Collection_Construct_0_int64_t(Int64 minimumCapacity, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// Instance functions take the raw native pointer as their first argument, which the
            /// wrapper obtains from IObject.ToHandle on each call. Count comes back as a 32-bit
            /// int, while Capacity below is 64-bit.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Get_Count")]
            public static extern InstanceData MivaNix_UInt16Collection_Get_Count(IntPtr instance, [Out] out Int32 _OutResult_);
            /// <summary>
            /// MarshalAs I1 makes the out flag a one-byte bool; without it the runtime would treat
            /// the slot as a four-byte Win32 BOOL, which does not match a one-byte native result.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_UInt16Collection_Get_IsReadOnly(IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Get_Capacity")]
            public static extern InstanceData MivaNix_UInt16Collection_Get_Capacity(IntPtr instance, [Out] out Int64 _OutResult_);
            /// <summary>
            /// Reports its state as a 32-bit integer rather than a bool, and the wrapper passes
            /// that integer on unchanged.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_UInt16Collection_Get_ChangedEventSuspended(IntPtr instance, [Out] out Int32 _OutResult_);
            /// <summary>
            /// Reads the element at index into the out value; the managed side checks no bounds, so
            /// an invalid index is reported only through the returned status.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_UInt16Collection_Item_0_int32_tconst_(IntPtr instance, Int32 index, [Out] out UInt16 _OutResult_);
            /// <summary>
            /// The value crosses by value as a 16-bit unsigned integer, and nothing but the status
            /// comes back, so the wrapper's Add returns void.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Add_0_const_uint16_t_ref_")]
            public static extern InstanceData MivaNix_UInt16Collection_Add_0_const_uint16_t_ref_(IntPtr instance, UInt16 value);
            /// <summary>
            /// Takes only the instance pointer and returns only the status.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Clear_")]
            public static extern InstanceData MivaNix_UInt16Collection_Clear_(IntPtr instance);
            /// <summary>
            /// Like the other Boolean results here, the found flag is marshalled as a single byte.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Contains_0_const_uint16_t_ref_const_")]
            public static extern InstanceData MivaNix_UInt16Collection_Contains_0_const_uint16_t_ref_const_(IntPtr instance, UInt16 item, [Out] [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            /// <summary>
            /// The position comes back as a 32-bit int and the wrapper returns it as is, so
            /// whatever value native code uses for an absent item reaches the caller unchanged.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_IndexOf_0_const_uint16_t_ref_const_")]
            public static extern InstanceData MivaNix_UInt16Collection_IndexOf_0_const_uint16_t_ref_const_(IntPtr instance, UInt16 item, [Out] out Int32 _OutResult_);
            /// <summary>
            /// Index comes before value in the argument order, and the wrapper's Insert keeps that
            /// order.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Insert_0_int32_t_1_const_uint16_t_ref_")]
            public static extern InstanceData MivaNix_UInt16Collection_Insert_0_int32_t_1_const_uint16_t_ref_(IntPtr instance, Int32 index, UInt16 value);
            /// <summary>
            /// Backs both the wrapper's setItem and its indexer setter, so both paths share one
            /// native call.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_setItem_0_int32_t_1_const_uint16_t_ref_")]
            public static extern InstanceData MivaNix_UInt16Collection_setItem_0_int32_t_1_const_uint16_t_ref_(IntPtr instance, Int32 index, UInt16 value);
            /// <summary>
            /// fromIndex is passed before toIndex; two Int32 arguments of the same type would still
            /// compile if a caller swapped them.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Move_0_int32_t_1_int32_t")]
            public static extern InstanceData MivaNix_UInt16Collection_Move_0_int32_t_1_int32_t(IntPtr instance, Int32 fromIndex, Int32 toIndex);
            /// <summary>
            /// The removal flag returns through a one-byte out bool, kept separate from the status
            /// value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Remove_0_const_uint16_t_ref_")]
            public static extern InstanceData MivaNix_UInt16Collection_Remove_0_const_uint16_t_ref_(IntPtr instance, UInt16 value, [Out] [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
            /// <summary>
            /// Takes only an index; no element value is returned to the caller.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_RemoveAt_0_int32_t")]
            public static extern InstanceData MivaNix_UInt16Collection_RemoveAt_0_int32_t(IntPtr instance, Int32 index);
            /// <summary>
            /// The 64-bit argument is passed straight through from the wrapper's Reserve.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Reserve_0_int64_t")]
            public static extern InstanceData MivaNix_UInt16Collection_Reserve_0_int64_t(IntPtr instance, Int64 index);
            /// <summary>
            /// This and SuspendChangedEvent below take only the instance pointer; the wrapper
            /// exposes each as a method with no arguments.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_UInt16Collection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_UInt16Collection_SuspendChangedEvent_(IntPtr instance);
            /// <summary>
            /// Yields an InstanceData that the wrapper converts to a TypeMeta through
            /// Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_UInt16Collection_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// Returns a raw IntPtr rather than a string; the wrapper turns it into a managed
            /// string with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ToString_")]
            public static extern InstanceData MivaNix_UInt16Collection_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
            /// <summary>
            /// Takes no instance pointer, so its 64-bit result is not tied to any particular
            /// collection.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Member_Get_SfItem")]
            public static extern InstanceData MivaNix_UInt16Collection_Member_Get_SfItem([Out] out Int64 _OutResult_);
            /// <summary>
            /// Like SfItem, a function with no instance argument that reports a 64-bit integer.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_UInt16Collection_Member_Get_SfCount([Out] out Int64 _OutResult_);
            /// <summary>
            /// Each event has a Subscribe and Unsubscribe pair. Subscribe registers a delegate,
            /// marshalled to a function pointer, under subscriberId together with the
            /// releaseGCHandle pointer; Unsubscribe takes only the instance and the same
            /// subscriberId, so the id is what ties the two calls together.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// The clearing and cleared subscriptions take callback types whose only parameter is
            /// the sender.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ClearingEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionClearingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ClearingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ClearedEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionClearedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ClearedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// The insert, move, remove and replace subscriptions differ only in their callback
            /// type, which fixes how many arguments native code passes back.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_InsertingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_InsertingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_InsertedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_InsertedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_MovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_MovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_MovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_MovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_RemovingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_RemovingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_RemovedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_RemovedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// The replacing and replaced callbacks carry three arguments after the sender, the
            /// most of any event here.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ReplacingItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ReplacingItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ReplacedItemEvent_Subscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt16CollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_UInt16Collection_ReplacedItemEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_UInt16Collection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// Adapts the native Changed callback to InteropEventHandler&lt;ChangedEventArgs&gt;.
            /// Subscribe and Unsubscribe are protected overrides, so they run through the base
            /// class, never directly from the wrapper, which only names this type when it calls
            /// EventManager.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeps the delegate reachable for as long as this handler object lives; a
                /// delegate referenced only through a native function pointer can be garbage
                /// collected, and a later native call into it would then fail.
                /// </summary>
                private UInt16CollectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Both the sender and the event arguments arrive as InstanceData and are
                    // turned into managed objects by Conversion.GetObject before Raise; the lambda
                    // captures this, so Raise reaches this handler's subscribers.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }
                /// <summary>
                /// The stored callback field is passed, not a fresh delegate, so native code holds
                /// a pointer to the delegate this object keeps alive; releaseGCHandleFP is
                /// forwarded untouched.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Detaching needs only the owner and the id; the callback itself is not passed
                /// again.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Native code sends no event data for clearing, so the adapter raises with
            /// EventArgs.Empty instead of allocating arguments.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<System.EventArgs>
            {
                private UInt16CollectionClearingEventCallback callback;
                public ClearingEvent()
                {
                    callback = (sender) => Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Shaped like ClearingEvent but bound to the cleared entry points, with its own
            /// callback field, so the two subscriptions never share a delegate.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<System.EventArgs>
            {
                private UInt16CollectionClearedEventCallback callback;
                public ClearedEvent()
                {
                    callback = (sender) => Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// The Int32 and UInt16 arguments are handed to CollectionInsertEventArgs&lt;ushort&gt;
            /// in the order the delegate declares them.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ushort>>
            {
                private UInt16CollectionInsertingItemEventCallback callback;
                public InsertingItemEvent()
                {
                    // Only the sender needs Conversion.GetObject; the other two are plain values,
                    // and a new args object is built for each callback.
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<ushort>(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Uses the same conversion as InsertingItemEvent, but is attached to the inserted
            /// entry points.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ushort>>
            {
                private UInt16CollectionInsertedItemEventCallback callback;
                public InsertedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<ushort>(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Both Int32 arguments are forwarded in arrival order to CollectionMoveEventArgs,
            /// which takes no type argument because no element value travels with this callback.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private UInt16CollectionMovingItemEventCallback callback;
                public MovingItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same two-Int32 conversion as MovingItemEvent, attached to the moved entry points.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private UInt16CollectionMovedItemEventCallback callback;
                public MovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Like the insert adapters, it passes an Int32 and a UInt16 in arrival order, here
            /// into CollectionRemoveEventArgs&lt;ushort&gt;.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ushort>>
            {
                private UInt16CollectionRemovingItemEventCallback callback;
                public RemovingItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<ushort>(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same conversion as RemovingItemEvent, attached to the removed entry points.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ushort>>
            {
                private UInt16CollectionRemovedItemEventCallback callback;
                public RemovedItemEvent()
                {
                    callback = (sender, arg0, arg1) => Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<ushort>(arg0, arg1));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// An Int32 followed by two UInt16 values reaches
            /// CollectionReplaceEventArgs&lt;ushort&gt;; since both ushorts share a type,
            /// reordering them would still compile, so their order must match the delegate's
            /// parameters.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ushort>>
            {
                private UInt16CollectionReplacingItemEventCallback callback;
                public ReplacingItemEvent()
                {
                    callback = (sender, arg0, arg1, arg2) => Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<ushort>(arg0, arg1, arg2));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same three-argument conversion as ReplacingItemEvent, attached to the replaced entry
            /// points.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ushort>>
            {
                private UInt16CollectionReplacedItemEventCallback callback;
                public ReplacedItemEvent()
                {
                    callback = (sender, arg0, arg1, arg2) => Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<ushort>(arg0, arg1, arg2));
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_UInt16Collection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_UInt16Collection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// UnmanagedFunctionPointer lets the marshaller turn these delegates into native
            /// function pointers, and StdCall must match the convention native code calls them
            /// with; on 32-bit x86 a mismatch corrupts the stack, while 64-bit Windows has a single
            /// convention.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Cleared and Clearing callbacks have identical signatures yet are distinct types, so
            /// each adapter's field accepts only its own.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionClearedEventCallback(InstanceData sender);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionClearingEventCallback(InstanceData sender);
            /// <summary>
            /// The Int32 and UInt16 arrive by value, and the adapters forward them in this order.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionInsertedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionInsertingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1);
            /// <summary>
            /// Both arguments are Int32 values, with no element value.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionMovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionMovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionRemovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionRemovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1);
            /// <summary>
            /// An Int32 followed by two UInt16 values, all by value.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionReplacedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1, [Out] UInt16 arg2);
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void UInt16CollectionReplacingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] UInt16 arg1, [Out] UInt16 arg2);
        }
    }
}
