/*
 * Exposes a native collection of ColorRange objects as a managed list with indexing, insertion,
 * removal, moving, capacity control and change events, while the items themselves stay on the
 * native side. Nearly every member follows the same path: it checks Handle for null, passes
 * Conversion.ToHandle(this) and any converted arguments to a P/Invoke entry point in
 * InteropSupport, calls ThrowIfError on the returned status, and turns the out value back into a
 * managed object through Conversion. Each public event registers through EventManager with its own
 * integer slot and an InteropSupport handler class whose stored delegate the native side calls
 * back. CopyTo, GetEnumerator, the indexer and AddRange are built on Count, GetItem, setItem and
 * Add, so they cost one native call per element. The wrapped handle in _interopHandle is the only
 * state the class keeps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;

namespace MivaNix.Color
{
    using EventArgs = System.EventArgs;
    /// <summary>
    ///  A collection of<see cref="MivaNix.Color.ColorRange"/> objects.  
    /// </summary>
    public sealed class ColorRangeCollection : Implementation.CollectionOfColorRangePtr, IObject
    {
        /// <summary>
        /// Native object this wrapper stands for. Each public constructor fills it from a native
        /// construct call, and the internal constructor takes it as given. Every member that reads
        /// Handle reads this field, and equality and hashing use its address.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets a Handle that contains the native pointer for this object.  For
        /// internal use only.
        /// </summary>
        public override IInteropHandle Handle
        {
            // Returns the stored handle as the interface type the base class declares. The null
            // checks at the top of the members read this getter, and GetHashCode and Equals read
            // its Address.
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Holds the P/Invoke entry points and one handler class per event. Every entry point
        /// returns an InstanceData that callers treat as a status and pass to ThrowIfError. Results
        /// come back through out parameters, so a native failure surfaces as an exception before
        /// any out value is used.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Creates an empty native collection and writes its instance data to the out
            /// parameter. The returned value is only the status.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// Creates a native collection and passes the requested minimum capacity through as a
            /// 64-bit value.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Construct_0_int64_t(Int64 minimumCapacity, out InstanceData _OutResult_);

            /// <summary>
            /// Count is marshaled as a 32-bit integer, while Capacity and Reserve use 64-bit
            /// values.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Get_Count(IntPtr instance, out Int32 _OutResult_);

            /// <summary>
            /// The bool is marshaled as a single byte. Default bool marshaling uses a four-byte
            /// Win32 BOOL, so a size mismatch would read bytes the native side never wrote.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Get_Capacity(IntPtr instance, out Int64 _OutResult_);

            /// <summary>
            /// Suspension state comes back as a 32-bit integer rather than a bool, and the property
            /// exposes that number unchanged.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            /// <summary>
            /// Reads one element by index and returns it as instance data, which GetItem wraps with
            /// Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Item_0_int32_tconst_(IntPtr instance, Int32 index, out InstanceData _OutResult_);

            /// <summary>
            /// Item arguments here and in the other item-taking entry points are raw pointers taken
            /// from Conversion.ToHandle on the managed ColorRange.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Add_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Clear_(IntPtr instance);

            /// <summary>
            /// The Contains result is a single-byte bool, as with IsReadOnly, so the MarshalAs
            /// attribute must match the native side.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Contains_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_const_(IntPtr instance, IntPtr item, out Int32 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(IntPtr instance, Int32 index, IntPtr value);

            /// <summary>
            /// Backs setItem and, through it, the indexer setter.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(IntPtr instance, Int32 index, IntPtr value);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Move_0_int32_t_1_int32_t(IntPtr instance, Int32 fromIndex, Int32 toIndex);

            /// <summary>
            /// Reports through a single-byte bool whether an item was removed.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Remove_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_RemoveAt_0_int32_t(IntPtr instance, Int32 index);

            /// <summary>
            /// Takes the reserve amount as a 64-bit count, the same width as Capacity.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Reserve_0_int64_t(IntPtr instance, Int64 index);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_GetSelectedCount_const_(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// The string comes back as a raw pointer, and ToString converts it with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Member_Get_SfItem(out Int64 _OutResult_);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_Member_Get_SfCount(out Int64 _OutResult_);

            /// <summary>
            /// Subscribe entry points take the subscriber id chosen by the managed side, the
            /// callback delegate and a function pointer passed on as releaseGCHandle. The delegate
            /// has to stay reachable while native code can call it, which is why each handler class
            /// keeps it in a field.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Callback shape for Changed, which carries the sender and one instance data item for
            /// the event arguments.
            /// </summary>
            public delegate void ColorRangeCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Clearing and Cleared callbacks carry only the sender and no argument payload.
            /// </summary>
            public delegate void ColorRangeCollectionClearingEventCallback(InstanceData sender);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionClearedEventCallback(InstanceData sender);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Insert callbacks deliver an index followed by the item, in that order.
            /// </summary>
            public delegate void ColorRangeCollectionInsertingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionInsertedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Move callbacks deliver two indices, which are passed in the same order to
            /// CollectionMoveEventArgs.
            /// </summary>
            public delegate void ColorRangeCollectionMovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionMovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] Int32 arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionRemovingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionRemovedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Replace callbacks deliver an index and two items, which are converted in argument
            /// order for CollectionReplaceEventArgs.
            /// </summary>
            public delegate void ColorRangeCollectionReplacingItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ColorRangeCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Color.ffi.dll")]
            public static extern InstanceData MivaNix_Color_ColorRangeCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            public delegate void ColorRangeCollectionReplacedItemEventCallback(InstanceData sender, [Out] Int32 arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);

            /// <summary>
            /// Bridges the native Changed callback to managed handlers. EventManager receives this
            /// type as a generic argument, and its Subscribe and Unsubscribe overrides forward the
            /// subscriber id to the matching native functions.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept as an instance field so the delegate handed to native code stays reachable
                /// as long as this handler object does.
                /// </summary>
                private ColorRangeCollectionChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built in the constructor so it exists before Subscribe passes it to native
                    // code. It converts the sender to object and the payload to ChangedEventArgs,
                    // then calls Raise.
                    callback = (InstanceData sender, InstanceData arg0) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    }
                    ;
                }

                /// <summary>
                /// The same subscriberId must later reach Unsubscribe, or the native registration
                /// stays in place. A failed registration throws here through ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges the native Clearing callback. The native side supplies only the sender, so
            /// handlers always receive EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : InteropEventHandler<EventArgs>
            {
                private ColorRangeCollectionClearingEventCallback callback;

                public ClearingEvent()
                {
                    // The sender is converted to object before raising, the same as in every other
                    // handler.
                    callback = (InstanceData sender) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), EventArgs.Empty);
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges the native Cleared callback in the same way as Clearing, again with
            /// EventArgs.Empty.
            /// </summary>
            public class ClearedEvent : InteropEventHandler<EventArgs>
            {
                private ColorRangeCollectionClearedEventCallback callback;

                public ClearedEvent()
                {
                    callback = (InstanceData sender) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), EventArgs.Empty);
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges the native InsertingItem callback and builds CollectionInsertEventArgs from
            /// the index and the converted ColorRange.
            /// </summary>
            public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ColorRange>>
            {
                private ColorRangeCollectionInsertingItemEventCallback callback;

                public InsertingItemEvent()
                {
                    // arg0 is the index and arg1 the item. Only arg1 needs Conversion, because the
                    // index arrives as a plain Int32.
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionInsertEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges InsertedItem with the same argument handling as InsertingItem.
            /// </summary>
            public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ColorRange>>
            {
                private ColorRangeCollectionInsertedItemEventCallback callback;

                public InsertedItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionInsertEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges MovingItem. Both indices are plain integers, so the arguments need no object
            /// conversion.
            /// </summary>
            public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ColorRangeCollectionMovingItemEventCallback callback;

                public MovingItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, Int32 arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges MovedItem, passing the two native indices straight into
            /// CollectionMoveEventArgs.
            /// </summary>
            public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
            {
                private ColorRangeCollectionMovedItemEventCallback callback;

                public MovedItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, Int32 arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges RemovingItem and builds CollectionRemoveEventArgs from the index and the
            /// converted item.
            /// </summary>
            public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ColorRange>>
            {
                private ColorRangeCollectionRemovingItemEventCallback callback;

                public RemovingItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionRemoveEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges RemovedItem with the same conversion as RemovingItem.
            /// </summary>
            public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ColorRange>>
            {
                private ColorRangeCollectionRemovedItemEventCallback callback;

                public RemovedItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionRemoveEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges ReplacingItem. The index and both native items are converted and passed on
            /// in the order the callback supplies them.
            /// </summary>
            public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ColorRange>>
            {
                private ColorRangeCollectionReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                {
                    // Each of arg1 and arg2 goes through its own Conversion.GetObject call before
                    // the event arguments are built.
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionReplaceEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1), Conversion.GetObject<ColorRange>(arg2)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges ReplacedItem with the same three-part conversion as ReplacingItem.
            /// </summary>
            public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ColorRange>>
            {
                private ColorRangeCollectionReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                {
                    callback = (InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2) =>
                    {
                        Raise(Conversion.GetObject<System.Object>(sender), new CollectionReplaceEventArgs<ColorRange>(arg0, Conversion.GetObject<ColorRange>(arg1), Conversion.GetObject<ColorRange>(arg2)));
                    }
                    ;
                }

                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorRangeCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Color_ColorRangeCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Wraps an existing native handle without creating a native collection. The handle is
        /// stored as given, with no null check, so members called later depend on what the caller
        /// passed.
        /// </summary>
        internal ColorRangeCollection(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Initializes a new instance of the<see cref="MivaNix.Color.ColorRangeCollection"/>
        /// class.
        ///  
        /// </summary>
        public ColorRangeCollection()
        {
            // The status is checked before the handle is wrapped, so a failed construction throws
            // and no InteropHandle is created from the out value.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Construct_(out InstanceData _ptr_OutResult_);
            ret.ThrowIfError();
            _interopHandle = new InteropHandle(_ptr_OutResult_);
        }

        /// <summary>
        /// Initializes a new instance of the<see cref="MivaNix.Color.ColorRangeCollection"/>
        /// class using a specified minimum capacity.
        ///  
        /// </summary>
        /// <param name="minimumCapacity">
        /// The minimum capacity.
        ///  
        /// </param>
        public ColorRangeCollection(Int64 minimumCapacity)
        {
            // minimumCapacity is passed through without a managed check, so only the native status
            // decides what a negative or very large value does.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Construct_0_int64_t(minimumCapacity, out InstanceData _ptr_OutResult_);
            ret.ThrowIfError();
            _interopHandle = new InteropHandle(_ptr_OutResult_);
        }

        /// <summary>
        /// Occurs after the underlying collection has been changed.  
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Every event accessor in this class first throws ObjectDisposedException when Handle
            // is null.
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Registers under slot 0 with ChangedEvent as the handler type. Slot numbers 0 to
                // 10 tell the events on one handle apart, and each remove accessor must use the
                // same number as its add.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
                    Handle,
                    0,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Unsubscribe takes only the args type, the handle, the slot and the delegate. The
                // slot must match the add, or the handler is looked up under the wrong event.
                EventManager.Unsubscribe<ChangedEventArgs>(
                    Handle,
                    0,
                    value);
            }
        }

        /// <summary>
        /// Occurs before the underlying collection has been cleared.  
        /// </summary>
        public override event EventHandler<EventArgs> Clearing
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Clearing uses slot 1 with the ClearingEvent bridge.
                EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(
                    Handle,
                    1,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<EventArgs>(
                    Handle,
                    1,
                    value);
            }
        }

        /// <summary>
        /// Occurs after the underlying collection has been cleared.  
        /// </summary>
        public override event EventHandler<EventArgs> Cleared
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Cleared uses slot 2. It has its own handler type, though its callback shape
                // matches Clearing.
                EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(
                    Handle,
                    2,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<EventArgs>(
                    Handle,
                    2,
                    value);
            }
        }

        /// <summary>
        /// Occurs before an item is inserted into the collection.  
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ColorRange>> InsertingItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // InsertingItem uses slot 3, which InsertedItem does not share even though both
                // use the same args type.
                EventManager.Subscribe<CollectionInsertEventArgs<ColorRange>, InteropSupport.InsertingItemEvent>(
                    Handle,
                    3,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionInsertEventArgs<ColorRange>>(
                    Handle,
                    3,
                    value);
            }
        }

        /// <summary>
        /// Occurs after an item is inserted into the collection.  
        /// </summary>
        public override event EventHandler<CollectionInsertEventArgs<ColorRange>> InsertedItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // InsertedItem uses slot 4. The slot, not the args type, keeps its handlers apart
                // from InsertingItem.
                EventManager.Subscribe<CollectionInsertEventArgs<ColorRange>, InteropSupport.InsertedItemEvent>(
                    Handle,
                    4,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionInsertEventArgs<ColorRange>>(
                    Handle,
                    4,
                    value);
            }
        }

        /// <summary>
        /// Occurs before an item is moved within the collection.  
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovingItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // MovingItem uses slot 5 with the MovingItemEvent bridge.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(
                    Handle,
                    5,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionMoveEventArgs>(
                    Handle,
                    5,
                    value);
            }
        }

        /// <summary>
        /// Occurs after an item is moved within the collection.  
        /// </summary>
        public override event EventHandler<CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // MovedItem uses slot 6.
                EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(
                    Handle,
                    6,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionMoveEventArgs>(
                    Handle,
                    6,
                    value);
            }
        }

        /// <summary>
        /// Occurs before an item is removed from the collection.  
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ColorRange>> RemovingItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // RemovingItem uses slot 7.
                EventManager.Subscribe<CollectionRemoveEventArgs<ColorRange>, InteropSupport.RemovingItemEvent>(
                    Handle,
                    7,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionRemoveEventArgs<ColorRange>>(
                    Handle,
                    7,
                    value);
            }
        }

        /// <summary>
        /// Occurs after an item is removed from the collection.  
        /// </summary>
        public override event EventHandler<CollectionRemoveEventArgs<ColorRange>> RemovedItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // RemovedItem uses slot 8.
                EventManager.Subscribe<CollectionRemoveEventArgs<ColorRange>, InteropSupport.RemovedItemEvent>(
                    Handle,
                    8,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionRemoveEventArgs<ColorRange>>(
                    Handle,
                    8,
                    value);
            }
        }

        /// <summary>
        /// Occurs before an item is replaced in the collection with a different item.
        ///  
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ColorRange>> ReplacingItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // ReplacingItem uses slot 9.
                EventManager.Subscribe<CollectionReplaceEventArgs<ColorRange>, InteropSupport.ReplacingItemEvent>(
                    Handle,
                    9,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionReplaceEventArgs<ColorRange>>(
                    Handle,
                    9,
                    value);
            }
        }

        /// <summary>
        /// Occurs after an item is replaced in the collection with a different item.
        ///  
        /// </summary>
        public override event EventHandler<CollectionReplaceEventArgs<ColorRange>> ReplacedItem
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // ReplacedItem uses slot 10, the highest slot in this class.
                EventManager.Subscribe<CollectionReplaceEventArgs<ColorRange>, InteropSupport.ReplacedItemEvent>(
                    Handle,
                    10,
                    value);
            }
            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<CollectionReplaceEventArgs<ColorRange>>(
                    Handle,
                    10,
                    value);
            }
        }

        /// <summary>
        /// Gets the number of elements in the collection.  
        /// </summary>
        public override Int32 Count
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Every read crosses into native code and nothing is cached, so reading Count
                // twice can return different values if the collection changed in between.
                var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Get_Count(Conversion.ToHandle(this), out Int32 ptr_OutResult_);
                ret.ThrowIfError();
                return ptr_OutResult_;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only. Collections that
        /// are read-only do not allow the addition, removal, or modification of items
        /// after the collection is created.  
        /// </summary>
        public override Boolean IsReadOnly
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Read from the native side on every call, with the single-byte bool marshaling
                // declared above.
                var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Get_IsReadOnly(Conversion.ToHandle(this), out Boolean ptr_OutResult_);
                ret.ThrowIfError();
                return ptr_OutResult_;
            }
        }

        /// <summary>
        /// Gets the total number of elements the internal data structure can hold without
        /// resizing. The range of valid values is *[0, 9223372036854775807].*  
        /// </summary>
        public override Int64 Capacity
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Returned as a 64-bit value, unlike the 32-bit Count.
                var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Get_Capacity(Conversion.ToHandle(this), out Int64 ptr_OutResult_);
                ret.ThrowIfError();
                return ptr_OutResult_;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether ChangedEvent events are being suspended.
        ///  
        /// See<see cref="MivaNix.Color.ColorRangeCollection.SuspendChangedEvent"/> and
        /// <see cref="MivaNix.Color.ColorRangeCollection.ResumeAndRaiseChangedEvent"/>.
        ///  
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Passes the native integer through unchanged. Its value reflects calls to
                // SuspendChangedEvent and ResumeAndRaiseChangedEvent as handled by the native
                // side.
                var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out Int32 ptr_OutResult_);
                ret.ThrowIfError();
                return ptr_OutResult_;
            }
        }

        /// <summary>
        /// Gets the item at the specified index.  The range of valid values is 
        /// *[0, 2147483647].*  
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the element to access.
        ///  
        /// </param>
        /// <returns>
        /// The item at the specified index.
        ///  
        /// </returns>
        public override ColorRange GetItem(Int32 index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // There is no managed bounds check on index. Any rejection of an out-of-range index
            // comes back through the status and is thrown by ThrowIfError.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out InstanceData ptr_OutResult_);
            ret.ThrowIfError();
            return Conversion.GetObject<ColorRange>(ptr_OutResult_);
        }

        /// <summary>
        /// Adds an item to the collection.  
        /// </summary>
        /// <param name="value">
        /// The item to add to the list.
        ///  
        /// </param>
        public override void Add(ColorRange value)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The item is passed as its native handle, and any rejection by the native side
            // surfaces through ThrowIfError.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Add_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Removes all items from the
        /// collection.  
        /// </summary>
        public override void Clear()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Clear makes one native call. Any Clearing or Cleared notifications come from the
            // native side through the subscribed callbacks, not from managed code here.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Clear_(Conversion.ToHandle(this));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Determines whether an element is in the collection.  
        /// </summary>
        /// <param name="item">
        /// The element to locate in the collection.
        ///  
        /// </param>
        /// <returns>
        /// Returns *true* if the element is found in the collection; otherwise *false*.
        ///  
        /// </returns>
        public override Boolean Contains(ColorRange item)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Matching is decided natively from the item's handle, and the single-byte result is
            // returned unchanged.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Contains_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out Boolean ptr_OutResult_);
            ret.ThrowIfError();
            return ptr_OutResult_;
        }

        /// <summary>
        /// Searches for the specified object and returns the zero-based index of the first
        /// occurrence within the entire collection.  
        /// </summary>
        /// <param name="item">
        /// The element to locate in the collection.
        ///  
        /// </param>
        /// <returns>
        /// The zero-based index of the first occurrence of *item* within the entire collection, if found; otherwise –1.
        ///  
        /// </returns>
        public override Int32 IndexOf(ColorRange item)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Returns the native index unchanged, so the not-found value is whatever the native
            // side writes.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out Int32 ptr_OutResult_);
            ret.ThrowIfError();
            return ptr_OutResult_;
        }

        /// <summary>
        /// Inserts an element into the collection at the specified index.  
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which *value* should be inserted.
        ///  
        /// </param>
        /// <param name="value">
        /// The item to insert into the collection.
        ///  
        /// </param>
        public override void Insert(Int32 index, ColorRange value)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // index and value are passed through without managed checks, and only the native
            // status decides whether the position is accepted.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Sets the item at the specified index to the specified value.
        ///  
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the element to set.
        ///  
        /// </param>
        /// <param name="value">
        /// The new value for the element at the specified index.
        ///  
        /// </param>
        public override void setItem(Int32 index, ColorRange value)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The indexer setter delegates here, so assigning through this[index] costs the same
            // single native call.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Moves an item to another position within the collection.  
        /// </summary>
        /// <param name="fromIndex">
        /// The zero-based index of the item to be moved. The range of valid values is *[0,
        /// 2147483647].*  
        /// </param>
        /// <param name="toIndex">
        /// The zero-based index to which to move the item. The range of valid values is
        /// *[0, 2147483647].*  
        /// </param>
        public override void Move(Int32 fromIndex, Int32 toIndex)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Both indices go to native code unchecked, and an invalid pair surfaces through
            // ThrowIfError.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
            ret.ThrowIfError();
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the collection.  
        /// </summary>
        /// <param name="value">
        /// The object to remove from the collection.
        ///  
        /// </param>
        /// <returns>
        /// *true* if value was found in the collection; otherwise, *false*.
        ///  
        /// </returns>
        public override Boolean Remove(ColorRange value)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The returned bool comes straight from the native side after the status check.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Remove_0_const_std_shared_ptr_MivaNix_Color_ColorRange__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out Boolean ptr_OutResult_);
            ret.ThrowIfError();
            return ptr_OutResult_;
        }

        /// <summary>
        /// Removes the element at the specified index of the collection.  
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the element to remove.
        ///  
        /// </param>
        public override void RemoveAt(Int32 index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // No managed range check is made. The native status decides the outcome for a bad
            // index.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
            ret.ThrowIfError();
        }

        /// <summary>
        /// Reserves capacity in the collection for *index* elements.
        ///  
        /// </summary>
        public override void Reserve(Int64 index)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The parameter, despite its name, is passed as the 64-bit reserve amount to the
            // native call.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
            ret.ThrowIfError();
        }

        /// <summary>
        /// Returns the count of selected items in the collection.
        ///  
        /// </summary>
        /// <returns>
        /// The count of selected items in the collection.
        ///  
        /// </returns>
        public Int32 GetSelectedCount()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Declared without override, so it is available only through this class and not
            // through the base collection type.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_GetSelectedCount_const_(Conversion.ToHandle(this), out Int32 ptr_OutResult_);
            ret.ThrowIfError();
            return ptr_OutResult_;
        }

        /// <summary>
        /// Resumes changed event and raises changed event.  
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Paired with SuspendChangedEvent. ChangedEventSuspended can be read to see the native
            // suspension state between the two calls.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Suspends changed event.  
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Suspension is held by the native object, so it applies to every wrapper around the
            // same handle.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
            ret.ThrowIfError();
        }

        /// <summary>
        /// Gets the type metadata for the type.  
        /// </summary>
        /// <returns>
        /// The type metadata for the type.
        ///  
        /// </returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The metadata comes back as instance data and is wrapped by Conversion.GetObject as a
            // TypeMeta.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData ptr_OutResult_);
            ret.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(ptr_OutResult_);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        ///  
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        ///  
        /// </returns>
        public override String ToString()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Unlike the default object ToString, this throws ObjectDisposedException when Handle
            // is null. The text is produced natively and converted from the returned pointer.
            var ret = InteropSupport.MivaNix_Color_ColorRangeCollection_ToString_(Conversion.ToHandle(this), out IntPtr ptr_OutResult_);
            ret.ThrowIfError();
            return Conversion.GetString(ptr_OutResult_);
        }

        /// <summary>
        /// Calculates the hash code for the current instance of
        /// <see cref="MivaNix.Color.ColorRangeCollection"/>.
        /// </summary>
        /// <returns>
        /// The hash code.
        ///  
        /// </returns>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Hashes the native address, so two wrappers around one native object hash alike,
            // which keeps this consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance equals a specified object.
        ///  
        /// </summary>
        /// <param name="obj">
        /// The object to compare to this instance.
        ///  
        /// </param>
        /// <returns>
        /// True if *obj* equals this instance; otherwise, false.
        ///  
        /// </returns>
        public override bool Equals(Object obj)
        {
            // The as cast makes null and any object of another type return false.
            var other = obj as ColorRangeCollection;
            // The cast to object compares references directly. Using == on ColorRangeCollection
            // here would call the overloaded operator, which calls Equals again.
            if ((object)other == null)
                return false;
            // Equality compares the native handle addresses. Two wrappers around the same native
            // object compare equal, so this is identity of address, not of contents. Calling
            // GetHashCode on a disposed instance throws instead of returning false.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Two null references are equal, and a null left side with a non-null right side is
        /// unequal. Otherwise Equals decides, which also returns false when b is null.
        /// </summary>
        public static bool operator ==(ColorRangeCollection a, ColorRangeCollection b)
        {
            // The cast to object avoids calling this same operator recursively.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null rules and the address comparison stay
        /// identical.
        /// </summary>
        public static bool operator !=(ColorRangeCollection a, ColorRangeCollection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular
        /// array index.  
        /// </summary>
        /// <param name="array">
        /// The one-dimensional array that is the destination of the elements copied from
        /// the collection. The array must have zero-based indexing.
        ///  
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in *array* at which copying begins.
        ///  
        /// </param>
        public override void CopyTo(ColorRange[] array, Int32 arrayIndex)
        {
            // Arguments are checked in order: a null array first, then an index outside [0,
            // array.Length], then too little room. For example, a length-5 array with arrayIndex 3
            // and Count 3 throws, because 5 - 3 = 2 < 3.
            if (array == null)
                throw new System.ArgumentNullException("array");
            // arrayIndex equal to array.Length passes this check, but only an empty collection
            // then passes the room check.
            if ((arrayIndex < 0) || (arrayIndex > array.Length))
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            // Count is a native call here and again on the next line, so each read crosses into
            // native code.
            if (array.Length - arrayIndex < Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            var len = Count;
            for (var i = 0; i < len; ++i)
            {
                // Each element is fetched by its own GetItem call, so copying n items takes n
                // native reads plus the Count reads.
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.  
        /// </summary>
        /// <returns>
        /// A *System.Collections.Generic.IEnumerable&lt;T&gt;* that can be used to iterate
        /// through the collection.
        /// </returns>
        public override IEnumerator<ColorRange> GetEnumerator()
        {
            // Iterator code runs lazily, so Count is read on the first MoveNext rather than when
            // GetEnumerator is called. The loop then visits only that many indices.
            Int32 count = Count;
            // Each step calls GetItem, so every element is fetched from native code as it is
            // reached.
            for (Int32 i = 0; i < count; ++i)
                yield return (GetItem(i));
        }

        /// <summary>
        /// Gets or sets the element at the specified index.  The range of valid values is
        /// *[0, 2147483647].*  
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the element to get or set.
        ///  
        /// </param>
        /// <returns>
        /// The element at the specified index.
        ///  
        /// </returns>
        public override ColorRange this[Int32 index]
        {
            // Both accessors delegate to the index methods, so the null-handle check and native
            // error reporting are the same as calling them directly.
            get { return GetItem(index); }
            set { setItem(index, value); }
        }

        /// <summary>
        /// Adds a range of items to the collection.  
        /// </summary>
        /// <param name="items">
        /// The items to add to the collection. The collection itself cannot be  *null* ,
        /// but it can contain elements that are  *null*.
        ///  
        /// </param>
        public void AddRange(IEnumerable<ColorRange> items)
        {
            // A null sequence throws before any item is added.
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }
            // Each element is added with its own Add call, so this is not all-or-nothing. If an
            // Add throws partway through, the items already added stay in the collection.
            foreach (var t in items)
            {
                Add(t);
            }
        }

        /// <summary>
        /// Debugger helper that turns an enumerable of ColorRange into an array property for
        /// display.
        /// </summary>
        internal class DebugView
        {
            /// <summary>
            /// May be null, and Items handles that case.
            /// </summary>
            private IEnumerable<ColorRange> _target;

            public DebugView(IEnumerable<ColorRange> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden shows the array's elements directly in place of an Items node. Each
            /// evaluation calls ToArray, which enumerates the target again and, for this
            /// collection, makes a native call per element.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public ColorRange[] Items => _target == null ? new ColorRange[0] : _target.ToArray();
        }
    }
}
