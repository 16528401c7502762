/*
 * Wraps a native collection of RectangleAffine objects behind a managed list-style API. Each
 * member checks the stored interop handle, calls the matching P/Invoke entry point with that
 * handle and marshalled arguments, passes the returned InstanceData to ThrowIfError, and converts
 * any out result back to managed form. No items, counts or suspension state are kept in managed
 * memory; all of it lives in the native object the handle refers to. Events go through
 * EventManager and the nested InteropEventHandler subclasses, each of which holds a
 * native-callable delegate that turns callback arguments into managed EventArgs and raises them.
 * Equality and hashing follow the native address rather than managed identity.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

namespace MivaNix
{
  /// <summary>
  /// Wrapper class for Cognex::Vision::RectangleAffineCollection
  /// </summary>
  public sealed partial class RectangleAffineCollection
    : Implementation.CollectionOfRectangleAffinePtr
    , global::Cognex.Rbbt.IObject
  {
    #region P/Invoke Method Definitions

    private static partial class InteropSupport
    {
      /// <summary>
      /// Every entry point returns an InstanceData that the callers here pass straight to
      /// ThrowIfError, and real results come back through out parameters, so the return value is
      /// left free for the status that ThrowIfError inspects.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Get_Count(IntPtr instance, out int _OutResult_);
      /// <summary>
      /// MarshalAs I1 reads the result as a single byte instead of the marshaller's default
      /// four-byte BOOL, so the width has to agree with what the native side writes.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Get_Capacity(IntPtr instance, out long _OutResult_);
      /// <summary>
      /// The suspension state is returned as an int, not a bool, and the ChangedEventSuspended
      /// property passes it on unchanged.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      /// <summary>
      /// The element comes back as an InstanceData, which GetItem turns into a RectangleAffine with
      /// Conversion.GetObject.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);
      /// <summary>
      /// The item is passed as a plain IntPtr produced by Conversion.ToHandle, so any managed
      /// RectangleAffine reaches native code only as its handle.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Add_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Clear_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Contains_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_IndexOf_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_const_(IntPtr instance, IntPtr item, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(IntPtr instance, int index, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(IntPtr instance, int index, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Remove_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_RemoveAt_0_int32_t(IntPtr instance, int index);
      /// <summary>
      /// Reserve forwards its single long argument here unchanged, with no managed check.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Reserve_0_int64_t(IntPtr instance, long index);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);
      /// <summary>
      /// This entry point and the next take no instance handle, so they return a value for the type
      /// rather than for one collection.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Member_Get_SfItem(out long _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_Member_Get_SfCount(out long _OutResult_);
      /// <summary>
      /// Each Subscribe entry point takes the instance, a subscriber id, the callback delegate and
      /// a release function pointer, while the matching Unsubscribe takes only the instance and id,
      /// so the id is what ties the two calls together.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ClearingEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ClearingEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ClearedEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ClearedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_InsertingItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_InsertedItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_MovingItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_MovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_MovedItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_MovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_RemovingItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_RemovedItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ReplacingItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ReplacedItemEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_RectangleAffineCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, long subscriberId);
    }

    #endregion

    #region Event Interop Classes

    private static partial class InteropSupport
    {
      /// <summary>
      /// Bridges the native Changed callback to managed handlers: the constructor builds the
      /// delegate once, Subscribe hands that delegate to native code, and each native invocation
      /// converts sender and argument and calls Raise.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Kept in a field so the delegate stays reachable for as long as this handler object
        /// lives; a delegate referenced only through a marshalled function pointer can be collected
        /// by the garbage collector while native code still holds the pointer.
        /// </summary>
        private RectangleAffineCollectionChangedEventCallback callback;
        public ChangedEvent()
        {
          // The sender is converted as a plain object, so handlers receive whatever
          // Conversion.GetObject yields for it and must cast it themselves.
          callback = (InstanceData sender, InstanceData arg0) => { Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
        }

        /// <summary>
        /// Passing the stored field, not a fresh lambda, means every subscription made through this
        /// handler uses the same delegate instance that the field keeps alive.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        /// <summary>
        /// Only the owner and id are needed here; the id must be the one given to Subscribe for the
        /// same registration.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Same pattern as ChangedEvent, but the native callback carries only the sender, so handlers
      /// always get EventArgs.Empty.
      /// </summary>
      public class ClearingEvent : InteropEventHandler<System.EventArgs>
      {
        private RectangleAffineCollectionClearingEventCallback callback;
        public ClearingEvent()
        {
          callback = (InstanceData sender) => { Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Identical in shape to ClearingEvent; only the entry points and the delegate type differ,
      /// so the two events can be subscribed independently.
      /// </summary>
      public class ClearedEvent : InteropEventHandler<System.EventArgs>
      {
        private RectangleAffineCollectionClearedEventCallback callback;
        public ClearedEvent()
        {
          callback = (InstanceData sender) => { Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// The native callback supplies an int and an item; both go into CollectionInsertEventArgs in
      /// the order they arrive, with the item converted through Conversion.GetObject.
      /// </summary>
      public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionInsertingItemEventCallback callback;
        public InsertingItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Same conversion as InsertingItemEvent, bound to the inserted-item entry points.
      /// </summary>
      public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionInsertedItemEventCallback callback;
        public InsertedItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Carries two ints and no item, passed to CollectionMoveEventArgs in the order native code
      /// supplies them, so no object conversion happens apart from the sender.
      /// </summary>
      public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
      {
        private RectangleAffineCollectionMovingItemEventCallback callback;
        public MovingItemEvent()
        {
          callback = (InstanceData sender, int arg0, int arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1)); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Same conversion as MovingItemEvent, bound to the moved-item entry points.
      /// </summary>
      public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
      {
        private RectangleAffineCollectionMovedItemEventCallback callback;
        public MovedItemEvent()
        {
          callback = (InstanceData sender, int arg0, int arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1)); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// An int and an item, converted the same way as for inserts but wrapped in
      /// CollectionRemoveEventArgs.
      /// </summary>
      public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionRemovingItemEventCallback callback;
        public RemovingItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Same conversion as RemovingItemEvent, bound to the removed-item entry points.
      /// </summary>
      public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionRemovedItemEventCallback callback;
        public RemovedItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1) => { Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Three arguments, an int and two items; each item is converted separately and both are
      /// handed to CollectionReplaceEventArgs in the order received.
      /// </summary>
      public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionReplacingItemEventCallback callback;
        public ReplacingItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => { Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1), Conversion.GetObject<global::MivaNix.RectangleAffine>(arg2))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
      /// <summary>
      /// Same conversion as ReplacingItemEvent, bound to the replaced-item entry points.
      /// </summary>
      public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>>
      {
        private RectangleAffineCollectionReplacedItemEventCallback callback;
        public ReplacedItemEvent()
        {
          callback = (InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2) => { Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>(arg0, Conversion.GetObject<global::MivaNix.RectangleAffine>(arg1), Conversion.GetObject<global::MivaNix.RectangleAffine>(arg2))); };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            => MivaNix_RectangleAffineCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            => MivaNix_RectangleAffineCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }

      /// <summary>
      /// Signatures of the callbacks that native code invokes; the marshaller maps arguments by
      /// position, so the parameter order and types here must match what the native side passes.
      /// </summary>
      public delegate void RectangleAffineCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      /// <summary>
      /// Cleared and Clearing share a shape but are separate delegate types, so each Subscribe
      /// entry point is declared with its own callback type.
      /// </summary>
      public delegate void RectangleAffineCollectionClearedEventCallback(InstanceData sender);
      public delegate void RectangleAffineCollectionClearingEventCallback(InstanceData sender);
      public delegate void RectangleAffineCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void RectangleAffineCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void RectangleAffineCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      public delegate void RectangleAffineCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      public delegate void RectangleAffineCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void RectangleAffineCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void RectangleAffineCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
      public delegate void RectangleAffineCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
    }

    #endregion

    #region Construction

    /// <summary>
    /// Create a new, empty collection
    /// </summary>
    public RectangleAffineCollection()
    {
      // ThrowIfError runs before the handle is wrapped, so a failed native construction throws and
      // _interopHandle is never assigned.
      InteropSupport.MivaNix_RectangleAffineCollection_Construct_(out InstanceData _OutResult_).ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Create a new, empty collection with the requested capacity
    /// </summary>
    public RectangleAffineCollection(System.Int64 minimumCapacity)
    {
      // minimumCapacity is forwarded with no managed check; the native constructor receives it as
      // given.
      InteropSupport.MivaNix_RectangleAffineCollection_Construct_0_int64_t(minimumCapacity, out InstanceData _OutResult_).ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    #endregion

    #region Routines

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Add(global::MivaNix.RectangleAffine)" />
    public override void Add(global::MivaNix.RectangleAffine value)
    {
      // A null handle is the only disposal signal this wrapper checks, and each routine in this
      // region repeats this guard before touching native code.
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // Both the collection and the item become IntPtrs through Conversion.ToHandle; the cast to
      // IObject makes the call use ToHandle's IObject form for the item.
      InteropSupport.MivaNix_RectangleAffineCollection_Add_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Clear()" />
    public override void Clear()
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // No managed event is raised here; any notification reaches handlers only through the native
      // callbacks registered in the Events region.
      InteropSupport.MivaNix_RectangleAffineCollection_Clear_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Contains(global::MivaNix.RectangleAffine)" />
    public override bool Contains(global::MivaNix.RectangleAffine item)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The answer comes back through the one-byte out parameter declared for this entry point.
      InteropSupport.MivaNix_RectangleAffineCollection_Contains_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)item), out bool _OutResult_).ThrowIfError();
      return _OutResult_;
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.IndexOf(global::MivaNix.RectangleAffine)" />
    public override System.Int32 IndexOf(global::MivaNix.RectangleAffine item)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // Whatever index the native side reports, including any value it uses for a missing item, is
      // returned unchanged.
      InteropSupport.MivaNix_RectangleAffineCollection_IndexOf_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)item), out int _OutResult_).ThrowIfError();
      return _OutResult_;
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Insert(System.Int32, global::MivaNix.RectangleAffine)" />
    public override void Insert(System.Int32 index, global::MivaNix.RectangleAffine value)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The index is passed through without a managed range check, so out-of-range positions are
      // left to the native call and surface through ThrowIfError.
      InteropSupport.MivaNix_RectangleAffineCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle((IObject)value)).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.setItem(global::System.Int32, global::MivaNix.RectangleAffine)" />
    public override void setItem(global::System.Int32 index, global::MivaNix.RectangleAffine value)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The indexer setter routes here, so this[i] = x and setItem(i, x) make the same native
      // call.
      InteropSupport.MivaNix_RectangleAffineCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle((IObject)value)).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Move(System.Int32, System.Int32)" />
    public override void Move(System.Int32 fromIndex, System.Int32 toIndex)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // Both indexes are forwarded as given; no managed validation happens before the native move.
      InteropSupport.MivaNix_RectangleAffineCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Remove(global::MivaNix.RectangleAffine)" />
    public override bool Remove(global::MivaNix.RectangleAffine value)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The returned bool is whatever the native remove reports through the out parameter.
      InteropSupport.MivaNix_RectangleAffineCollection_Remove_0_const_std_shared_ptr_MivaNix_RectangleAffine__ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value), out bool _OutResult_).ThrowIfError();
      return _OutResult_;
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.RemoveAt(System.Int32)" />
    public override void RemoveAt(System.Int32 index)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The index goes to native code unchecked, as in Insert and setItem.
      InteropSupport.MivaNix_RectangleAffineCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Reserve(System.Int64)" />
    public override void Reserve(System.Int64 index)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // Forwards the requested amount; the Capacity property reads back the native result.
      InteropSupport.MivaNix_RectangleAffineCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.ResumeAndRaiseChangedEvent()" />
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The suspension state is held by the native object; this wrapper keeps no counter of its
      // own, and ChangedEventSuspended reads the native value back.
      InteropSupport.MivaNix_RectangleAffineCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.SuspendChangedEvent()" />
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // Like every routine here, this only changes native state, so two wrappers around the same
      // native collection see the same suspension.
      InteropSupport.MivaNix_RectangleAffineCollection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    #endregion

    #region Properties

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Count" />
    public override int Count
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Each read is a native call, which is why GetEnumerator reads it once into a local
        // instead of in the loop condition.
        InteropSupport.MivaNix_RectangleAffineCollection_Get_Count(Conversion.ToHandle(this), out int _OutResult_).ThrowIfError();
        return _OutResult_;
      }
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.IsReadOnly" />
    public override bool IsReadOnly
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_RectangleAffineCollection_Get_IsReadOnly(Conversion.ToHandle(this), out bool _OutResult_).ThrowIfError();
        return _OutResult_;
      }
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Capacity" />
    public override long Capacity
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Capacity is a long while Count is an int, matching the out types of the two entry
        // points.
        InteropSupport.MivaNix_RectangleAffineCollection_Get_Capacity(Conversion.ToHandle(this), out System.Int64 _OutResult_).ThrowIfError();
        return _OutResult_;
      }
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.ChangedEventSuspended" />
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Returned as the raw int from native code.
        InteropSupport.MivaNix_RectangleAffineCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_).ThrowIfError();
        return _OutResult_;
      }
    }

    #endregion

    #region Compare and hashcode

    /// <summary>
    /// Returns a hash code value based on this object's underlying struct memory address.
    /// </summary>
    public override int GetHashCode()
    {
      // Uses the Handle property, which returns the same field the other members check.
      if (Handle == null)
      {
        throw new System.ObjectDisposedException("Handle");
      }
      // Hashing the native address makes two wrappers over the same native object hash alike,
      // which keeps GetHashCode consistent with Equals.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Return a value indicating if the two objects are equal.  Only the managed handle is compared.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
      // Equality compares the type and the native address, so two wrappers around the same
      // native collection are equal even when they are distinct managed objects.
      return ((obj is RectangleAffineCollection other) && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
    }

    /// <summary>
    /// Return a value indicating if the two objects are equal.  Only the managed handle is compared.
    /// </summary>
    public static bool operator ==(RectangleAffineCollection a, RectangleAffineCollection b)
    {
      // If a is not null, its Equals decides. If a is null, ?. gives null and ?? falls back to
      // testing b; casting b to object compares references and avoids calling this operator again.
      // Example: null == null gives true, null == x gives false, x == null goes to Equals, which
      // returns false because null is not a RectangleAffineCollection.
      return a?.Equals(b) ?? (null == (object)b);
    }

    /// <summary>
    /// Return a value indicating if the two objects are not equal.  Only the managed handle is compared.
    /// </summary>
    public static bool operator !=(RectangleAffineCollection a, RectangleAffineCollection b)
    {
      // Defined through == so the two operators cannot disagree.
      return !(a == b);
    }

    #endregion

    #region Overrides

    /// <inheritdoc cref="MivaNix.Meta.Object.GetTypeMeta()" />
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The native type description is converted into a managed TypeMeta through
      // Conversion.GetObject.
      InteropSupport.MivaNix_RectangleAffineCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_).ThrowIfError();
      return Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    /// <inheritdoc cref="MivaNix.Implementation.Object.ToString()" />
    public override string ToString()
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The native call yields a string pointer, and Conversion.GetString builds the managed
      // string from it.
      InteropSupport.MivaNix_RectangleAffineCollection_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_).ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.CopyTo(global::MivaNix.RectangleAffine[], int)" />
    public override void CopyTo(global::MivaNix.RectangleAffine[] array, int arrayIndex)
    {
      // Checks run before any native call: null array, then index range, then remaining space.
      if (array == null)
      {
          throw new System.ArgumentNullException("array");
      }

      // arrayIndex equal to array.Length passes this check; it then passes the space check only
      // when Count is 0.
      if ((arrayIndex < 0) || (arrayIndex > array.Length))
      {
          throw new System.ArgumentOutOfRangeException("arrayIndex");
      }

      // Example: an array of length 5 with arrayIndex 2 leaves 3 slots, so a Count of 3 fits and
      // fills slots 2 to 4, while a Count of 4 throws here.
      if (array.Length - arrayIndex < Count)
      {
          throw new System.ArgumentOutOfRangeException("arrayIndex");
      }

      // Count is read again and used as the loop bound; each element is fetched with its own
      // GetItem call, so copying n items makes n native item calls.
      int count = Count;
      for (int i = 0; i < count; i++)
      {
        array[arrayIndex + i] = GetItem(i);
      }
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.GetEnumerator()" />
    public override IEnumerator<global::MivaNix.RectangleAffine> GetEnumerator()
    {
      // This is an iterator, so nothing runs until the first MoveNext; the Count call and its
      // disposal check happen then. The bound is fixed at that moment, so items added later in the
      // enumeration are not visited.
      int count = Count;
      for (int i = 0; i < count; i++)
      {
          // Each element is fetched lazily by index through GetItem as the caller advances.
          yield return GetItem(i);
      }
    }

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.GetItem(global::System.Int32)" />
    public override global::MivaNix.RectangleAffine GetItem(global::System.Int32 index)
    {
      if (_interopHandle == null)
      {
        throw new ObjectDisposedException("Handle");
      }
      // The index is forwarded unchecked and the returned InstanceData is converted to a
      // RectangleAffine with Conversion.GetObject.
      InteropSupport.MivaNix_RectangleAffineCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out InstanceData _OutResult_).ThrowIfError();
      return Conversion.GetObject<global::MivaNix.RectangleAffine>(_OutResult_);
    }

    /// <summary>
    /// Gets or sets the element at the given index.
    /// </summary>
    public override global::MivaNix.RectangleAffine this[global::System.Int32 index]
    {
      get
      {
        // Reads and writes through the indexer use the same native calls as GetItem and setItem,
        // so they share their checks and errors.
        return GetItem(index);
      }
      set
      {
        setItem(index, value);
      }
    }

    /// <inheritdoc cref="MivaNix.Implementation.Object.Handle" />
    public override IInteropHandle Handle
    {
      // Returns the field with no disposal check, so it is null whenever the field is; GetHashCode
      // relies on that to throw ObjectDisposedException.
      get
      {
        return _interopHandle;
      }
    }

    /// <summary>
    /// Wraps an existing handle instead of constructing a new native collection; a null handle
    /// gives a wrapper whose guarded members all throw ObjectDisposedException.
    /// </summary>
    internal RectangleAffineCollection(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    #endregion

    #region Events

    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Changed" />
    public override event EventHandler<ChangedEventArgs> Changed
    {
      // Each add and remove accessor in this region checks the handle first, so subscribing on a
      // wrapper without a handle throws before EventManager is reached.
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Passes the handle, this event's number and the handler; the second type argument names
        // the InteropSupport class used for this event. Every event here has a distinct number
        // from 0 to 10, and add and remove for one event must use the same one.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Unsubscribe needs no handler class type, only the same handle and number that add used.
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Clearing" />
    public override event EventHandler<System.EventArgs> Clearing
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 1 pairs Clearing with InteropSupport.ClearingEvent; remove below uses the same
        // number.
        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.Cleared" />
    public override event EventHandler<System.EventArgs> Cleared
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 2 pairs Cleared with InteropSupport.ClearedEvent.
        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.InsertingItem" />
    public override event EventHandler<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>> InsertingItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 3 pairs InsertingItem with InteropSupport.InsertingItemEvent; the args type must
        // match that class's generic argument.
        EventManager.Subscribe<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>>(Handle, 3, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.InsertedItem" />
    public override event EventHandler<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>> InsertedItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 4 pairs InsertedItem with InteropSupport.InsertedItemEvent, sharing the args type
        // with InsertingItem but not its number.
        EventManager.Subscribe<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionInsertEventArgs<global::MivaNix.RectangleAffine>>(Handle, 4, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.MovingItem" />
    public override event EventHandler<CollectionMoveEventArgs> MovingItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 5 pairs MovingItem with InteropSupport.MovingItemEvent.
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.MovedItem" />
    public override event EventHandler<CollectionMoveEventArgs> MovedItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 6 pairs MovedItem with InteropSupport.MovedItemEvent.
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.RemovingItem" />
    public override event EventHandler<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>> RemovingItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 7 pairs RemovingItem with InteropSupport.RemovingItemEvent.
        EventManager.Subscribe<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>>(Handle, 7, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.RemovedItem" />
    public override event EventHandler<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>> RemovedItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 8 pairs RemovedItem with InteropSupport.RemovedItemEvent.
        EventManager.Subscribe<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionRemoveEventArgs<global::MivaNix.RectangleAffine>>(Handle, 8, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.ReplacingItem" />
    public override event EventHandler<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>> ReplacingItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 9 pairs ReplacingItem with InteropSupport.ReplacingItemEvent.
        EventManager.Subscribe<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>>(Handle, 9, value);
      }
    }
    /// <inheritdoc cref="Implementation.CollectionOfRectangleAffinePtr.ReplacedItem" />
    public override event EventHandler<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>> ReplacedItem
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        // Number 10, the last, pairs ReplacedItem with InteropSupport.ReplacedItemEvent; a new
        // event would need a number not used above.
        EventManager.Subscribe<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionReplaceEventArgs<global::MivaNix.RectangleAffine>>(Handle, 10, value);
      }
    }

    #endregion

    #region Fields

    /// <summary>
    /// The only instance state; it is assigned only in the constructors shown here, and a null
    /// value is what the guarded members treat as disposed.
    /// </summary>
    private InteropHandle _interopHandle;

    #endregion
  }
}
