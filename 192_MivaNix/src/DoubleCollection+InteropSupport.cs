/*
 * Declares the native entry points and callback wiring behind DoubleCollection, whose doubles live
 * in a native object reached through an IntPtr instance handle. Every import returns an
 * InstanceData status, and real results come back through out parameters. The DoubleCollection
 * members call ThrowIfError on that status before they use an out value. The nested event classes
 * turn native notifications into managed events: each one builds a delegate that converts the raw
 * callback arguments into event args and calls Raise, then hands that delegate to its native
 * Subscribe import. DoubleCollection's event accessors name these classes as type arguments to
 * EventManager.Subscribe and remove handlers through EventManager.Unsubscribe.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;
using System.Runtime.CompilerServices;
using MivaNix.Implementation;
namespace MivaNix
{
  public sealed partial class DoubleCollection : CollectionOfdouble , IObject
  {
    /// <summary>
    /// Static P/Invoke declarations, callback delegate types and event bridge classes. It is
    /// private and nested, so only DoubleCollection can reach it.
    /// </summary>
    private class InteropSupport
    {
#pragma warning disable IDE1006

      #region Constructors
/// <summary>
/// Takes no instance because it creates one. The new object comes back in the out parameter. The
/// parameterless DoubleCollection constructor wraps it in an InteropHandle only after ThrowIfError
/// passes, so a failed construct throws before any handle is stored.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Construct_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Construct_
      (
        out InstanceData _OutResult_
      );
    

/// <summary>
/// minimumCapacity is a 64-bit long, the same width that the Capacity getter reads back. For
/// example, DoubleCollection(100) passes 100 straight through, with no check on the managed side.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Construct_0_int64_t")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Construct_0_int64_t
      (
        long @minimumCapacity, out InstanceData _OutResult_
      );
      #endregion Constructors

      #region type properties
/// <summary>
/// Count comes back as a 32-bit int, unlike Capacity. GetEnumerator and CopyTo read it once and
/// then index from 0 to Count-1.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Get_Count")]
                public static extern
                InstanceData MivaNix_DoubleCollection_Get_Count
                ( IntPtr instance, out int _OutResult_);
        


/// <summary>
/// MarshalAs I1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL. The
/// native side must write exactly one byte.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Get_IsReadOnly")]
                public static extern
                InstanceData MivaNix_DoubleCollection_Get_IsReadOnly
                ( IntPtr instance, [MarshalAs( UnmanagedType.I1 )] out bool _OutResult_ );
        


/// <summary>
/// Capacity is read as a long, so it can exceed the int range that Count and the indexes use.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Get_Capacity")]
                public static extern
                InstanceData MivaNix_DoubleCollection_Get_Capacity
                ( IntPtr instance, out long _OutResult_);
        


/// <summary>
/// The suspended state is marshalled as an int, not a bool. The ChangedEventSuspended property
/// returns it unchanged.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Get_ChangedEventSuspended")]
                public static extern
                InstanceData MivaNix_DoubleCollection_Get_ChangedEventSuspended
                ( IntPtr instance, out int _OutResult_);
          #endregion type properties

      

      #region general methods
/// <summary>
/// Reads one element by int index. GetItem, the indexer getter, CopyTo and GetEnumerator all go
/// through this, so enumerating 5 items costs one Count call plus 5 calls here.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Item_0_int32_tconst_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Item_0_int32_tconst_
      (
       
        IntPtr instance
      , int @index
     , out double _OutResult_ 
      );

/// <summary>
/// The double is passed by value. AddRange calls Add once per item, so adding 3 items makes 3
/// separate native calls, and each call is checked on its own.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Add_0_const_double_ref_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Add_0_const_double_ref_
      (
       
        IntPtr instance
      , double @value
      );

/// <summary>
/// Called by DoubleCollection.Clear. Its status is checked inline with ThrowIfError, because there
/// is no out value.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Clear_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Clear_
      (
       
        IntPtr instance
      );

/// <summary>
/// The result is a one-byte bool, marshalled the same way as IsReadOnly. Contains returns it as is.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Contains_0_const_double_ref_const_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Contains_0_const_double_ref_const_
      (
       
        IntPtr instance
      , double @item
     , [MarshalAs( UnmanagedType.I1 )] out bool _OutResult_ 
      );

/// <summary>
/// The out int is returned by IndexOf without any range check on the managed side. Whatever
/// sentinel the native side writes for a missing item reaches the caller unchanged.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_IndexOf_0_const_double_ref_const_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_IndexOf_0_const_double_ref_const_
      (
       
        IntPtr instance
      , double @item
     , out int _OutResult_ 
      );

/// <summary>
/// The argument order (instance, index, value) must match the native signature. Swapping index and
/// value would still compile, because the double converts implicitly.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Insert_0_int32_t_1_const_double_ref_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Insert_0_int32_t_1_const_double_ref_
      (
       
        IntPtr instance
      , int @index
      , double @value
      );

/// <summary>
/// Backs both setItem and the indexer setter, so `c[2] = 1.5` becomes a call here with index 2 and
/// value 1.5.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_setItem_0_int32_t_1_const_double_ref_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_setItem_0_int32_t_1_const_double_ref_
      (
       
        IntPtr instance
      , int @index
      , double @value
      );

/// <summary>
/// fromIndex comes before toIndex. Move(1, 4) passes 1 then 4, and the move event args are built in
/// the same order.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Move_0_int32_t_1_int32_t")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Move_0_int32_t_1_int32_t
      (
       
        IntPtr instance
      , int @fromIndex
      , int @toIndex
      );

/// <summary>
/// Unlike RemoveAt, this reports its outcome through a one-byte bool out parameter. Remove returns
/// that bool directly.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Remove_0_const_double_ref_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Remove_0_const_double_ref_
      (
       
        IntPtr instance
      , double @value
     , [MarshalAs( UnmanagedType.I1 )] out bool _OutResult_ 
      );

/// <summary>
/// Removes by position. Nothing is returned beyond the status, which RemoveAt checks inline.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_RemoveAt_0_int32_t")]
      public static extern
      InstanceData MivaNix_DoubleCollection_RemoveAt_0_int32_t
      (
       
        IntPtr instance
      , int @index
      );

/// <summary>
/// Receives the long that DoubleCollection.Reserve gets, unchanged.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Reserve_0_int64_t")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Reserve_0_int64_t
      (
       
        IntPtr instance
      , long @index
      );

/// <summary>
/// Counterpart of SuspendChangedEvent below. DoubleCollection exposes both, and
/// ChangedEventSuspended reads the resulting state.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ResumeAndRaiseChangedEvent_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_ResumeAndRaiseChangedEvent_
      (
       
        IntPtr instance
      );

/// <summary>
/// Takes only the instance. The effect is visible afterwards through the ChangedEventSuspended
/// getter.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_SuspendChangedEvent_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_SuspendChangedEvent_
      (
       
        IntPtr instance
      );
      #endregion General methods

#region General methods
/// <summary>
/// The metadata comes back as InstanceData. GetTypeMeta converts it with
/// Conversion.GetObject&lt;TypeMeta&gt; after the status check.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_GetTypeMeta_const_")]
        public static extern
        InstanceData MivaNix_DoubleCollection_GetTypeMeta_const_
        ( IntPtr instance , out InstanceData _OutResult_ 
        );

      
      /// <summary>
      /// The text comes back as a raw IntPtr. ToString converts it with Conversion.GetString only
      /// after ThrowIfError passes.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ToString_")]
      public static extern
      InstanceData MivaNix_DoubleCollection_ToString_
      (
         IntPtr instance
      , out IntPtr _OutResult_
      );
#endregion General methods
      #region "Member" class API
        

        
    
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Member_Get_SfItem")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Member_Get_SfItem
      (
       out long _OutResult_ 
      );

[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_Member_Get_SfCount")]
      public static extern
      InstanceData MivaNix_DoubleCollection_Member_Get_SfCount
      (
       out long _OutResult_ 
      );
        #endregion "Member" static assessors API 

      #region Event Support
/// <summary>
/// The callback delegate is marshalled to a native function pointer. subscriberId and the
/// releaseGCHandle pointer are passed through from ChangedEvent.Subscribe unchanged.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ChangedEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ChangedEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionChangedEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
/// <summary>
/// Takes only the instance and subscriberId, so the id is the only thing that identifies which
/// subscription to drop.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ChangedEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ChangedEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Same shape as the Changed pair above, for the Clearing callback that carries only the sender.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ClearingEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ClearingEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionClearingEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ClearingEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ClearingEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Cleared counterpart of the Clearing subscription. It uses the same argument order and a
/// sender-only callback.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ClearedEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ClearedEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionClearedEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ClearedEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ClearedEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Subscribes a callback that receives an int index and a double value, wrapped by
/// InsertingItemEvent.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_InsertingItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_InsertingItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionInsertingItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_InsertingItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_InsertingItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_InsertedItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_InsertedItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionInsertedItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_InsertedItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_InsertedItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Subscribes a callback with two int indexes, wrapped by MovingItemEvent into
/// CollectionMoveEventArgs.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_MovingItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_MovingItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionMovingItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_MovingItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_MovingItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_MovedItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_MovedItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionMovedItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_MovedItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_MovedItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Subscribes a callback with an index and a value, wrapped by RemovingItemEvent into
/// CollectionRemoveEventArgs&lt;double&gt;.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_RemovingItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_RemovingItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionRemovingItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_RemovingItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_RemovingItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_RemovedItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_RemovedItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionRemovedItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_RemovedItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_RemovedItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Subscribes the widest callback: an index plus two doubles, wrapped by ReplacingItemEvent.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ReplacingItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ReplacingItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionReplacingItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ReplacingItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ReplacingItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

/// <summary>
/// Replaced counterpart of the Replacing subscription. It uses the same three-value callback shape.
/// </summary>
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ReplacedItemEvent_Subscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ReplacedItemEvent_Subscribe
        ( IntPtr instance , long subscriberId
        , DoubleCollectionReplacedItemEventCallback callback , IntPtr releaseGCHandle
        );

      
      
      
[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DoubleCollection_ReplacedItemEvent_Unsubscribe")]
        public static extern
        InstanceData MivaNix_DoubleCollection_ReplacedItemEvent_Unsubscribe
        ( IntPtr instance , long subscriberId 
        );

      

      #endregion Event Support

#pragma warning restore IDE1006

      #region Event Declarations
      /// <summary>
      /// Both parameters arrive as InstanceData. ChangedEvent converts sender to object and arg0 to
      /// ChangedEventArgs through Conversion.GetObject.
      /// </summary>
      public delegate void DoubleCollectionChangedEventCallback
      ( InstanceData sender, [Out] InstanceData arg0 
      );

      /// <summary>
      /// Carries only the sender, so ClearingEvent raises with EventArgs.Empty.
      /// </summary>
      public delegate void DoubleCollectionClearingEventCallback
      ( InstanceData sender );

      public delegate void DoubleCollectionClearedEventCallback
      ( InstanceData sender );

      /// <summary>
      /// arg0 is the int index and arg1 the double value. They feed the
      /// CollectionInsertEventArgs&lt;double&gt; constructor in that order.
      /// </summary>
      public delegate void DoubleCollectionInsertingItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 
      );

      public delegate void DoubleCollectionInsertedItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 
      );

      /// <summary>
      /// Both payload values are ints and are passed to CollectionMoveEventArgs in order: arg0
      /// first, then arg1.
      /// </summary>
      public delegate void DoubleCollectionMovingItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] int arg1 
      );

      public delegate void DoubleCollectionMovedItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] int arg1 
      );

      /// <summary>
      /// Same index-then-value shape as the insert callbacks, consumed by
      /// CollectionRemoveEventArgs&lt;double&gt;.
      /// </summary>
      public delegate void DoubleCollectionRemovingItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 
      );

      public delegate void DoubleCollectionRemovedItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 
      );

      /// <summary>
      /// arg0 is an index and arg1 and arg2 are doubles. A callback with (3, 1.0, 2.0) produces
      /// CollectionReplaceEventArgs&lt;double&gt;(3, 1.0, 2.0).
      /// </summary>
      public delegate void DoubleCollectionReplacingItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 , [Out] double arg2 
      );

      public delegate void DoubleCollectionReplacedItemEventCallback
      ( InstanceData sender, [Out] int arg0 , [Out] double arg1 , [Out] double arg2 
      );
      #endregion //Event Declarations


      #region nested class event support classes

      /// <summary>
      /// Bridges the native Changed notification to the managed base handler.
      /// DoubleCollection.Changed names it as the type argument when subscribing through
      /// EventManager.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Holds the marshalled delegate in a field, so it stays reachable for as long as this
        /// handler object is. Native code calls it later through a function pointer, which keeps no
        /// managed reference to it.
        /// </summary>
        DoubleCollectionChangedEventCallback callback;

        /// <summary>
        /// The delegate is built once per handler, so every Subscribe call from this instance hands
        /// native code the same delegate.
        /// </summary>
        public ChangedEvent() : base()
        {
          this.callback = ( InstanceData sender, InstanceData arg0 ) =>
          {
            // Converts both native values before raising. Handlers therefore receive a managed
            // sender object and ChangedEventArgs, never raw InstanceData.
            base.Raise( Conversion.GetObject<object>( sender ), Conversion.GetObject<ChangedEventArgs>( arg0 ) );
          };
        }

        /// <summary>
        /// eventSource, subscriberId and releaseGCHandleFP all come from the base class and are
        /// forwarded as is, together with the stored callback.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ChangedEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          // A failed native subscribe surfaces here as an exception from the base class's
          // Subscribe path.
          _result.ThrowIfError();
        }

        /// <summary>
        /// Mirrors Subscribe but sends no callback. The native side is left to match the
        /// subscription by subscriberId alone.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ChangedEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Sender-only bridge for Clearing. It follows ChangedEvent's pattern with System.EventArgs
      /// as the args type.
      /// </summary>
      public class ClearingEvent : InteropEventHandler<System.EventArgs>
      {
        DoubleCollectionClearingEventCallback callback;

        public ClearingEvent() : base()
        {
          this.callback = ( InstanceData sender ) =>
          {
            // The native callback carries no payload, so the shared EventArgs.Empty instance is
            // raised instead of a new object.
            base.Raise( Conversion.GetObject<object>( sender ), EventArgs.Empty );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ClearingEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ClearingEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Clearing's twin for the Cleared notification. It has the same sender-only callback and is
      /// raised with EventArgs.Empty.
      /// </summary>
      public class ClearedEvent : InteropEventHandler<System.EventArgs>
      {
        DoubleCollectionClearedEventCallback callback;

        public ClearedEvent() : base()
        {
          this.callback = ( InstanceData sender ) =>
          {
            base.Raise( Conversion.GetObject<object>( sender ), EventArgs.Empty );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ClearedEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ClearedEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Bridges InsertingItem. The native index and value become a new
      /// CollectionInsertEventArgs&lt;double&gt; on every callback.
      /// </summary>
      public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<double>>
      {
        DoubleCollectionInsertingItemEventCallback callback;

        public InsertingItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1 ) =>
          {
            // A new args object is created on each call, so handlers do not share args state
            // across notifications.
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionInsertEventArgs<double>( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_InsertingItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_InsertingItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Same conversion as InsertingItemEvent, but it is wired to the InsertedItem native
      /// subscription.
      /// </summary>
      public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<double>>
      {
        DoubleCollectionInsertedItemEventCallback callback;

        public InsertedItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1 ) =>
          {
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionInsertEventArgs<double>( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_InsertedItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_InsertedItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Bridges MovingItem. The two native ints become one CollectionMoveEventArgs.
      /// </summary>
      public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
      {
        DoubleCollectionMovingItemEventCallback callback;

        public MovingItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, int arg1 ) =>
          {
            // For example, a native call with (1, 4) raises CollectionMoveEventArgs(1, 4), keeping
            // the from-then-to order of the Move import.
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionMoveEventArgs( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_MovingItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_MovingItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Same move conversion as MovingItemEvent, but it uses the MovedItem subscribe and
      /// unsubscribe imports.
      /// </summary>
      public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
      {
        DoubleCollectionMovedItemEventCallback callback;

        public MovedItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, int arg1 ) =>
          {
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionMoveEventArgs( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_MovedItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_MovedItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Bridges RemovingItem. The index and the double are wrapped in
      /// CollectionRemoveEventArgs&lt;double&gt;.
      /// </summary>
      public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<double>>
      {
        DoubleCollectionRemovingItemEventCallback callback;

        public RemovingItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1 ) =>
          {
            // The removed value is passed as a double inside the args, so handlers get it without
            // another native call through GetItem.
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionRemoveEventArgs<double>( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_RemovingItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_RemovingItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Same conversion as RemovingItemEvent, wired to the RemovedItem imports.
      /// </summary>
      public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<double>>
      {
        DoubleCollectionRemovedItemEventCallback callback;

        public RemovedItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1 ) =>
          {
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionRemoveEventArgs<double>( arg0 , arg1 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_RemovedItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_RemovedItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Bridges ReplacingItem, the only bridges besides ReplacedItem whose callback carries three
      /// payload values.
      /// </summary>
      public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<double>>
      {
        DoubleCollectionReplacingItemEventCallback callback;

        public ReplacingItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1, double arg2 ) =>
          {
            // All three values are forwarded positionally: index, then arg1, then arg2, into the
            // CollectionReplaceEventArgs<double> constructor.
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionReplaceEventArgs<double>( arg0 , arg1 , arg2 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ReplacingItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ReplacingItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }

      /// <summary>
      /// Last of the bridges. It mirrors ReplacingItemEvent exactly, except that it uses the
      /// ReplacedItem subscribe and unsubscribe imports.
      /// </summary>
      public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<double>>
      {
        DoubleCollectionReplacedItemEventCallback callback;

        public ReplacedItemEvent() : base()
        {
          this.callback = ( InstanceData sender, int arg0, double arg1, double arg2 ) =>
          {
            // Uses the same three-value construction as the Replacing bridge, so a callback with
            // (0, 5.0, 6.0) raises args built from 0, 5.0 and 6.0.
            base.Raise( Conversion.GetObject<object>( sender ), new CollectionReplaceEventArgs<double>( arg0 , arg1 , arg2 ) );
          };
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          var _result = InteropSupport.MivaNix_DoubleCollection_ReplacedItemEvent_Subscribe(
            eventSource, subscriberId, callback, releaseGCHandleFP);
          _result.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          // Unsubscribe status is checked like every other call, so a failed native unsubscribe
          // raises an exception instead of passing silently.
          var _result = InteropSupport.MivaNix_DoubleCollection_ReplacedItemEvent_Unsubscribe(
            eventOwner, subscriberId);
          _result.ThrowIfError();
        }
      }
      #endregion nested class event support
    }
  }
  }
