/*
 * Wraps a native collection of ToolPin objects as a managed collection. Each member that reaches
 * native code passes the handle held in _interopHandle to an imported function and hands the
 * returned status to ThrowIfError before it uses any out value. Those members first check the
 * handle and throw ObjectDisposedException when it is null. CopyTo, GetEnumerator, the indexer and
 * AddRange are built only from Count, GetItem, setItem and Add, so they cost one native call per
 * element. Eleven events are registered with Rbbt.Interop.EventManager under fixed ids 0 to 10,
 * and the nested InteropSupport classes give native code a managed callback that converts its
 * arguments and raises the event.
 */
using Rbbt = Cognex.Rbbt;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
	using StdDouble                        = System.Double;
	using StdFloat                         = System.Single;
	using StdUInt64                        = System.UInt64;
	using StdInt64                         = System.Int64;
	using StdUInt32                        = System.UInt32;
	using StdInt32                         = System.Int32;
	using StdUInt16                        = System.UInt16;
	using StdInt16                         = System.Int16;
	using StdByte                          = System.Byte;
	using StdSByte                         = System.SByte;
	using StdChar                          = System.Char;
	using StdBool                          = System.Boolean;
	using StdString                        = System.String;

    /// <summary>Bridge for T:Cognex::Vision::Implementation::ToolPinCollection</summary>
	public sealed class ToolPinCollection  : CollectionOfToolPinPtr, Rbbt.IObject
	{
		/// <summary>
		/// Handle of the native instance behind this wrapper. It is private and the class is
		/// sealed, so only the three constructors below assign it; it is null only when the
		/// internal constructor is given null, and then every guarded member throws
		/// ObjectDisposedException.
		/// </summary>
		private Rbbt.Interop.InteropHandle _interopHandle = null;

		#region Rbbt.IObject Members

		/// <summary>Gets the interop handle for the C++ native instance.</summary>
		public override Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

		#endregion

        #region Constructors and destructors

        /// <summary>Initializes a new instance of the T:Cognex::Vision::Implementation::ToolPinCollection class.</summary>
        public ToolPinCollection()
        {
            // The native constructor writes the new instance into this out value; the value it
            // returns is a separate status record.
            Rbbt.Interop.InstanceData _interopResult;
            // Asks the native side for a default collection, with no capacity requested.
            Rbbt.Interop.InstanceData _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Construct_(out _interopResult);
            // The status is checked before the handle is wrapped, so a failed native construction
            // throws out of the constructor and no wrapper with an unset handle is handed to the
            // caller.
            _.ThrowIfError();
            // Wrapping the result makes it the value that Handle returns and that equality and
            // hashing use through its Address.
            _interopHandle = new Rbbt.Interop.InteropHandle(_interopResult);
        }

        /// <summary>Used for P:Cognex::Vision::Implementation::ToolPinCollection::Capacity set mismatch in contract classes</summary>
        /// <param name="minimumCapacity">Minimum P:Cognex::Vision::Implementation::ToolPinCollection::Capacity.</param>
        public ToolPinCollection(StdInt64 minimumCapacity)
        {
            // Same sequence as the default constructor, but the native call also receives a
            // capacity.
            Rbbt.Interop.InstanceData _interopResult;
            // minimumCapacity crosses as a 64-bit integer, the same width used by Capacity and
            // Reserve, while Count and all element indices are 32-bit.
            Rbbt.Interop.InstanceData _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Construct_0_int64_t(minimumCapacity, out _interopResult);
            // A failing status throws here and leaves _interopHandle unassigned.
            _.ThrowIfError();
            _interopHandle = new Rbbt.Interop.InteropHandle(_interopResult);
        }

        /// <summary>
        ///      Constructor used internally to initialize the Handle
        ///  </summary>
        ///  <remarks>
        ///      This is an internal constructor used only by the marshaling layer. Should never be called by developer code.
        ///  </remarks>
        internal ToolPinCollection(Rbbt.Interop.InteropHandle handle)
		{
			// Adopts an existing handle without calling native code and without a null check; this
			// wrapper then shares whatever native instance that handle refers to.
			_interopHandle = handle;
		}
        #endregion

		#region Events
		#region ChangedEvent Members
        /// <summary>Occurs when the C++ method NotifyChanged is invoked.</summary>>
        public override event EventHandler<ChangedEventArgs> Changed
		{
			// Adding a handler to Changed requires a live handle, so nothing reaches EventManager
			// for a wrapper without one.
			add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Changed is registered under id 0 with InteropSupport.ChangedEvent as the bridge
            	// type; each event in this class uses its own id, 0 through 10, and the remove
            	// accessor must pass the same id.
            	Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs,InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				// Removal is guarded the same way, so unsubscribing from a wrapper without a
				// handle throws instead of doing nothing.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Only the args type and id 0 are passed here; the bridge type chosen
				          	// in add is not repeated, so the handle, the id and the handler are
				          	// what tie this call to the earlier subscription.
				          	Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
		#endregion
		#region ClearingEvent Members
        /// <summary>Occurs when the C++ method SendClearingEvent is invoked.</summary>>
        public override event EventHandler<EventArgs> Clearing
		{
			add
			{
				// Clearing carries plain EventArgs; its guard matches the one on Changed.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 1 with ClearingEvent, whose native callback passes only the sender, so
            	// subscribers always receive EventArgs.Empty.
            	Rbbt.Interop.EventManager.Subscribe<EventArgs,InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Uses id 1 to match the add accessor above.
				          	Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
			}
		}
		#endregion
		#region ClearedEvent Members
        /// <summary>Occurs when the C++ method SendClearedEvent is invoked.</summary>>
        public override event EventHandler<EventArgs> Cleared
		{
			add
			{
				// Same handle requirement as the other event accessors.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Cleared uses id 2 and the ClearedEvent bridge; like Clearing it carries no data
            	// beyond the sender.
            	Rbbt.Interop.EventManager.Subscribe<EventArgs,InteropSupport.ClearedEvent>(Handle, 2, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 2 again, pairing this removal with the subscription made in add.
				          	Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
			}
		}
		#endregion
		#region InsertingItemEvent Members
        /// <summary>Occurs when the C++ method SendInsertingItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionInsertEventArgs<ToolPin>> InsertingItem
		{
			add
			{
				// Subscribing to InsertingItem on a wrapper without a handle throws
				// ObjectDisposedException.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 3; the InsertingItemEvent bridge builds CollectionInsertEventArgs<ToolPin>
            	// from a native index and a native item.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<ToolPin>,InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 3, so the Inserting and Inserted subscriptions stay separate even
				          	// though they share an args type.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<ToolPin>>(Handle, 3, value);
			}
		}
		#endregion
		#region InsertedItemEvent Members
        /// <summary>Occurs when the C++ method SendInsertedItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionInsertEventArgs<ToolPin>> InsertedItem
		{
			add
			{
				// Guard before the InsertedItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 4 with InsertedItemEvent, which converts the same two native arguments as
            	// InsertingItemEvent.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<ToolPin>,InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 4 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<ToolPin>>(Handle, 4, value);
			}
		}
		#endregion
		#region MovingItemEvent Members
        /// <summary>Occurs when the C++ method SendMovingItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionMoveEventArgs> MovingItem
		{
			add
			{
				// Guard before the MovingItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 5; MovingItemEvent passes two 32-bit indices into CollectionMoveEventArgs and
            	// no ToolPin.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs,InteropSupport.MovingItemEvent>(Handle, 5, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 5 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
			}
		}
		#endregion
		#region MovedItemEvent Members
        /// <summary>Occurs when the C++ method SendMovedItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionMoveEventArgs> MovedItem
		{
			add
			{
				// Guard before the MovedItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 6 with the MovedItemEvent bridge, shaped like MovingItemEvent.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs,InteropSupport.MovedItemEvent>(Handle, 6, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 6 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
			}
		}
		#endregion
		#region RemovingItemEvent Members
        /// <summary>Occurs when the C++ method SendRemovingItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionRemoveEventArgs<ToolPin>> RemovingItem
		{
			add
			{
				// Guard before the RemovingItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 7; RemovingItemEvent builds CollectionRemoveEventArgs<ToolPin> from an index
            	// and an item.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<ToolPin>,InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 7 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<ToolPin>>(Handle, 7, value);
			}
		}
		#endregion
		#region RemovedItemEvent Members
        /// <summary>Occurs when the C++ method SendRemovedItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionRemoveEventArgs<ToolPin>> RemovedItem
		{
			add
			{
				// Guard before the RemovedItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 8 with RemovedItemEvent, converting the same native arguments as
            	// RemovingItemEvent.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<ToolPin>,InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 8 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<ToolPin>>(Handle, 8, value);
			}
		}
		#endregion
		#region ReplacingItemEvent Members
        /// <summary>Occurs when the C++ method SendReplacingItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionReplaceEventArgs<ToolPin>> ReplacingItem
		{
			add
			{
				// Guard before the ReplacingItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 9; ReplacingItemEvent builds CollectionReplaceEventArgs<ToolPin> from an
            	// index and two native items.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<ToolPin>,InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 9 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<ToolPin>>(Handle, 9, value);
			}
		}
		#endregion
		#region ReplacedItemEvent Members
        /// <summary>Occurs when the C++ method SendReplacedItemEvent is invoked.</summary>>
        public override event EventHandler<Rbbt.CollectionReplaceEventArgs<ToolPin>> ReplacedItem
		{
			add
			{
				// Guard before the ReplacedItem subscription.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
            	// Id 10 is the highest in use; an added event needs an id outside 0 to 10 so that
            	// it does not share a slot with an existing one.
            	Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<ToolPin>,InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				          	// Id 10 matches the add accessor.
				          	Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<ToolPin>>(Handle, 10, value);
			}
		}
		#endregion
		#endregion
		#region MemberImpls

		#region PublicPropertyCount

        /// <summary>Bridge for property [P:Cognex::Vision::Implementation::ToolPinCollection::Count]</summary>
        public override StdInt32 Count
		{
			get
			{
				// On a wrapper without a handle, reading Count throws rather than returning 0.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Filled by the native getter through the out parameter; it is returned only once
				// the status check has passed.
				StdInt32 _interopResult;

				//Invoke the Native Method:
				Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Get_Count(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
				// Each read of Count is a native call, which is why CopyTo and GetEnumerator copy
				// it into a local instead of re-reading it on every iteration.
				_.ThrowIfError();

				return _interopResult;
			}
		}
		#endregion
		#region PublicPropertyIsReadOnly

        /// <summary>Bridge for property [P:Cognex::Vision::Implementation::ToolPinCollection::IsReadOnly]</summary>
        public override StdBool IsReadOnly
		{
			get
			{
				// IsReadOnly is guarded like the other properties.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				StdBool _interopResult;

				//Invoke the Native Method:
				Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Get_IsReadOnly(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
				_.ThrowIfError();

				return _interopResult;
			}
		}
		#endregion
		#region PublicPropertyCapacity

        /// <summary>Bridge for property [P:Cognex::Vision::Implementation::ToolPinCollection::Capacity]</summary>
        public override StdInt64 Capacity
		{
			get
			{
				// Capacity is guarded like the other properties.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// 64-bit, matching minimumCapacity and Reserve, so it can exceed what the 32-bit
				// Count and index types can express.
				StdInt64 _interopResult;

				//Invoke the Native Method:
				Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Get_Capacity(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
				_.ThrowIfError();

				return _interopResult;
			}
		}
		#endregion
		#region PublicPropertyChangedEventSuspended

        /// <summary>Bridge for property [P:Cognex::Vision::Implementation::ToolPinCollection::ChangedEventSuspended]</summary>
        public override StdInt32 ChangedEventSuspended
		{
			get
			{
				// ChangedEventSuspended is guarded like the other properties.
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// A 32-bit integer rather than a bool; this wrapper only reports the value the
				// native getter writes and keeps no count of its own.
				StdInt32 _interopResult;

				//Invoke the Native Method:
				Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Get_ChangedEventSuspended(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
				_.ThrowIfError();

				return _interopResult;
			}
		}
		#endregion
		#region PublicMethod___getitem___0

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::__getitem__(std::int32_t)const</summary>
        public override ToolPin GetItem(StdInt32 index)
		{
			// The index is passed to native code unchecked, so negative or too-large values are
			// left to the native function and can come back only as the status that ThrowIfError
			// receives.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			// Receives the native element as InstanceData, which GetObject then turns into a
			// ToolPin wrapper.
			Rbbt.Interop.InstanceData _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Item_0_int32_tconst_(Rbbt.Interop.Conversion.ToHandle(this), index, out _interopResult);
			// Checked before the conversion, so GetObject never sees the out value of a failed
			// call.
			_.ThrowIfError();

			// This is the single point where elements become managed objects; the indexer, CopyTo,
			// GetEnumerator and DebugView all reach elements through it.
			return Rbbt.Interop.Conversion.GetObject<ToolPin>(_interopResult);
		}
		#endregion
		#region PublicMethodAdd

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Add(std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)</summary>
        public override void Add(ToolPin value)
		{
			// Add makes no null check on value; value is reduced to its native handle whatever it
			// holds.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
            // Conversion.ToHandle is applied to both the collection and the item, and the status
            // is checked in the same expression.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_Add_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
		#endregion
		#region PublicMethodClear

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Clear()</summary>
        public override void Clear()
		{
			// Clear is guarded like the other methods.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
            // One native call, with no managed event raised here; Clearing and Cleared reach
            // subscribers only through the native callbacks set up by ClearingEvent and
            // ClearedEvent.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_Clear_(Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		#endregion
		#region PublicMethodContains

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Contains(std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)const</summary>
        public override StdBool Contains(ToolPin item)
		{
			// Contains is guarded like the other methods.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			// Marshaled as one byte, as declared on the import.
			StdBool _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Contains_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out _interopResult);
			_.ThrowIfError();

			return _interopResult;
		}
		#endregion
		#region PublicMethodIndexOf

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::IndexOf(std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)const</summary>
        public override StdInt32 IndexOf(ToolPin item)
		{
			if (_interopHandle == null)
			{
				// IndexOf is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
			// 32-bit position written by the native function; the value it writes for an item that
			// is absent is up to that function.
			StdInt32 _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(item), out _interopResult);
			_.ThrowIfError();

			return _interopResult;
		}
		#endregion
		#region PublicMethodInsert

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Insert(std::int32_t, std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)</summary>
        public override void Insert(StdInt32 index, ToolPin value)
		{
			if (_interopHandle == null)
			{
				// Insert is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // The index and the item's handle are passed in the same order as in the native
            // signature, with no range or null check on this side.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
		#endregion
		#region PublicMethod_setitem_0

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::__setitem__(std::int32_t, std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)</summary>
        public override void setItem(StdInt32 index, ToolPin value)
		{
			if (_interopHandle == null)
			{
				// setItem backs the indexer's setter, so both paths share this guard.
				throw new ObjectDisposedException("Handle");
			}
            // Replaces the element through the native setter; the index is not checked here.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(Rbbt.Interop.Conversion.ToHandle(this), index, Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}
		#endregion
		#region PublicMethodMove

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Move(std::int32_t, std::int32_t)</summary>
        public override void Move(StdInt32 fromIndex, StdInt32 toIndex)
		{
			if (_interopHandle == null)
			{
				// Move is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // Both indices go to native code unchecked; these are the two values MovingItem and
            // MovedItem later report through CollectionMoveEventArgs.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_Move_0_int32_t_1_int32_t(Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
		}
		#endregion
		#region PublicMethodRemove

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Remove(std::shared_ptr<Cognex::Vision::Implementation::ToolPin>&amp;)</summary>
        public override StdBool Remove(ToolPin value)
		{
			if (_interopHandle == null)
			{
				// Remove is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
			// Marshaled as one byte; unlike RemoveAt, Remove reports a result to the caller.
			StdBool _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_Remove_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value), out _interopResult);
			_.ThrowIfError();

			return _interopResult;
		}
		#endregion
		#region PublicMethodRemoveAt

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::RemoveAt(std::int32_t)</summary>
        public override void RemoveAt(StdInt32 index)
		{
			if (_interopHandle == null)
			{
				// RemoveAt is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // Removes by position, with the index passed through unchecked and no result returned.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_RemoveAt_0_int32_t(Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}
		#endregion
		#region PublicMethodReserve

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::Reserve(std::int64_t)</summary>
        public override void Reserve(StdInt64 index)
		{
			if (_interopHandle == null)
			{
				// Reserve is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // The parameter named index carries a 64-bit value, the same width as Capacity and the
            // constructor's minimumCapacity.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_Reserve_0_int64_t(Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}
		#endregion
		#region PublicMethodResumeAndRaiseChangedEvent

        /// <summary>Bridge for method M:Cognex::Vision::Implementation::ToolPinCollection::ResumeAndRaiseChangedEvent()</summary>
        public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				// ResumeAndRaiseChangedEvent is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // A single native call; any Changed notification it leads to arrives through the
            // ChangedEvent callback, not from this method.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_ResumeAndRaiseChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		#endregion
		#region PublicMethodSuspendChangedEvent

        /// <summary>Bridge for method M:Cognex::Vision::Implementation::ToolPinCollection::SuspendChangedEvent()</summary>
        public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				// SuspendChangedEvent is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
            // Forwards to native code; the managed side keeps no suspension state, and
            // ChangedEventSuspended reads whatever the native side holds.
            InteropSupport.MivaNix_Implementation_ToolPinCollection_SuspendChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		#endregion
		#region PublicMethodGetTypeMeta

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::GetTypeMeta()const</summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				// GetTypeMeta is guarded like the other methods.
				throw new ObjectDisposedException("Handle");
			}
			// The native side returns its type description as InstanceData, converted below.
			Rbbt.Interop.InstanceData _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
			_.ThrowIfError();

			// Converted with the same GetObject path used for elements, but with TypeMeta as the
			// target type.
			return Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_interopResult);
		}
		#endregion
		#region PublicMethodToString_

        /// <summary>Bridge for method T:Cognex::Vision::Implementation::ToolPinCollection::ToString()const</summary>
        public override StdString ToString()
		{
			if (_interopHandle == null)
			{
				// Unlike object.ToString, this override throws when there is no handle.
				throw new ObjectDisposedException("Handle");
			}
			// The native side writes a pointer to its text rather than a managed string.
			IntPtr _interopResult;

			//Invoke the Native Method:
			Rbbt.Interop.InstanceData   _ = InteropSupport.MivaNix_Implementation_ToolPinCollection_ToString_(Rbbt.Interop.Conversion.ToHandle(this), out _interopResult);
			_.ThrowIfError();

			// GetString turns the native pointer into the managed string that is returned.
			return Rbbt.Interop.Conversion.GetString(_interopResult);
		}
		#endregion
		#region PublicMethodGetHashCode

		/// <summary>Gets a hash code for this instance.</summary>
		/// <returns>A hash code based on the underlying native object.</returns>
		public override int GetHashCode()
		{
			// Hashing requires a handle; because Equals calls GetHashCode on both objects,
			// comparing with a wrapper that has no handle throws as well.
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			// The hash comes from the native address, so two wrappers around one native object
			// hash alike even when they are separate managed objects.
			return Handle.Address.GetHashCode();
		}
		#endregion
		#region PublicMethodEquals
		/// <summary>Determines if this instance equals another.</summary>
		/// <param name="obj">The other object.</param>
		/// <returns>True if the objects are the same. </returns>
		public override bool Equals(object obj)
		{
			// as yields null both for a null obj and for any object of another type.
			ToolPinCollection other = obj as ToolPinCollection;
			// Casting to object makes this a reference test and keeps it from calling the
			// overloaded ==, which itself calls Equals.
			if ((object)other == null)
			{
				return false;
			}
			// Matching hash codes are checked first, and the addresses decide; for example two
			// wrappers built with the internal constructor from handles at the same address
			// compare equal.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		#endregion
		#region PublicMethodOperatorEquals
		/// <summary>Has no meaning in C#, do not use.</summary>
		public static bool operator ==(ToolPinCollection a, ToolPinCollection b)
		{
			// The object cast avoids calling this operator again from inside itself.
			if ((object)a == null)
			{
				// Two nulls are equal; a null and a non-null are not.
				return (object)b == null;
			}
			// For a non-null a, Equals returns false when b is null, because the as cast in Equals
			// yields null.
			return a.Equals(b);
		}
		#endregion
		#region PublicMethodOperatorNotEquals
		/// <summary>Has no meaning in C#, do not use.</summary>
		public static bool operator !=(ToolPinCollection a, ToolPinCollection b)
		{
			// Defined as the exact negation of ==, so the two operators cannot disagree.
			return !(a == b);
		}
		#endregion
		#region PublicMethodCopyTo

        /// <summary>Copies the elements of the collection to an Array, starting at a particular Array index.</summary>
        /// <param name="array">Destination array.</param>
        /// <param name="arrayIndex">The zero-based relative index in array at which copying begins.</param>
        /// <exception cref="System.ArgumentNullException">array is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">arrayIndex is less than 0, arrayIndex is equal to or greater than the length of array.</exception>
        public override void CopyTo(ToolPin[] array, int arrayIndex)
		{
			// The array check comes first, before any native call.
			if (array == null)
			{
				throw new System.ArgumentNullException("array");
			}
			// An arrayIndex equal to array.Length passes this check; the room check below then
			// rejects it unless Count is 0, so for a length of 4, an arrayIndex of 4 and a Count
			// of 0 nothing is copied and no exception is thrown.
			if (arrayIndex < 0 || (arrayIndex > array.Length))
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			// Room check: with array.Length 5 and arrayIndex 2 there are 3 free slots, so a Count
			// of 3 passes and a Count of 4 throws ArgumentOutOfRangeException.
			if (array.Length - arrayIndex < Count)
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			// Count is read again here, which is one more native call; after this the loop uses
			// only the local.
			int count = Count;
			for (int count_index = 0; (count_index < count); count_index = (count_index + 1))
			{
				// Each element is a separate native GetItem call written to arrayIndex +
				// count_index; with arrayIndex 2 and count 3 it fills slots 2, 3 and 4.
				array[arrayIndex + count_index] = GetItem(count_index);
			}
		}
		#endregion
		#region PublicMethodGetEnumerator

        /// <summary>Gets an enumerator to iterate over all elements in the vector.</summary>
        public override System.Collections.Generic.IEnumerator<ToolPin> GetEnumerator()
		{
			// As an iterator this body runs only at the first MoveNext, so the handle check inside
			// Count also happens then and not when GetEnumerator is called; Count is read once.
			int count = Count;
			for (int count_index = 0; (count_index < count); count_index = (count_index + 1))
			{
				// Elements are fetched lazily, one native call each, and the loop runs for the
				// count taken at the start even if the collection changes size while it is being
				// enumerated.
				yield return GetItem(count_index);
			}
		}
		#endregion
		#region PublicPropertyItem

        /// <summary>Gets and sets the element at the specified index.</summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        /// <remarks>The index parameter is zero-based.</remarks>
        public override ToolPin this[int index]
		{
			get
			{
				// Reads go through GetItem and share its handle check and its unchecked index.
				return GetItem(index);
			}
			set
			{
				// Writes go through setItem, so assigning through the indexer forwards to the
				// native setter.
				setItem(index, value);
			}
		}
		#endregion
		#region PublicMethodAddRange

        /// <summary>Adds the specified range.</summary>
        /// <param name="items">The items.</param>
        /// <exception cref="System.ArgumentNullException">items is null</exception>
        public void AddRange(IEnumerable<ToolPin> items)
		{
			// A null sequence is rejected before any item is added.
			if (items == null)
			{
				throw new System.ArgumentNullException("items");
			}
			// Items are added one at a time in enumeration order; if an Add throws partway
			// through, the items already added stay in the collection, and passing this collection
			// as items yields exactly its starting Count elements, because GetEnumerator reads
			// Count once.
			foreach (ToolPin current_item in items)
			{
				// Each Add makes its own handle check, so an empty items sequence completes
				// without touching the handle at all.
				Add(current_item);
			}
		}
		#endregion
		#endregion

		#region Debugging helper
		/// <summary>
		/// Presents any IEnumerable&lt;ToolPin&gt; as an array so a debugger can list its elements
		/// one by one.
		/// </summary>
		internal class DebugView
		{
			/// <summary>
			/// The sequence to display; it may be null.
			/// </summary>
			private IEnumerable<ToolPin> _target;
			public DebugView(IEnumerable<ToolPin> t)
			{
				_target = t;
			}

			/// <summary>
			/// RootHidden shows the array's elements directly in place of a single Items node.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public ToolPin[] Items
			{
				get
				{
					// A null target shows as an empty array instead of throwing inside the
					// debugger.
					if (_target == null)
					{
						return new ToolPin[0];
					}
					// ToArray enumerates the target; for a ToolPinCollection that means one Count
					// read plus one native GetItem per element each time the view is expanded.
					return _target.ToArray();
				}
			}
		}
		#endregion
		#region Interop Support
		/// <summary>
		/// Private holder for the native imports and the event bridge classes, so the native
		/// functions can be reached only from inside this wrapper.
		/// </summary>
		private class InteropSupport
		{

            #region Native method imports

            /// <summary>
            /// Each import returns an InstanceData status, and results come back through out
            /// parameters named _OutResult_.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData 
                MivaNix_Implementation_ToolPinCollection_Construct_(out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// minimumCapacity is declared as Int64 to match the native int64_t.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData 
                MivaNix_Implementation_ToolPinCollection_Construct_0_int64_t(Int64 minimumCapacity, out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// instance is the IntPtr produced by Conversion.ToHandle(this) in the property getter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Get_Count(IntPtr instance,out System.Int32 _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte; without it, P/Invoke marshals
            /// Boolean as a four-byte value by default.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Get_IsReadOnly(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]  out System.Boolean _OutResult_);

            /// <summary>
            /// Capacity crosses as a 64-bit integer.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Get_Capacity(IntPtr instance,out System.Int64 _OutResult_);

            /// <summary>
            /// Crosses as a 32-bit integer, not a bool, so it needs no I1 marshaling.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Get_ChangedEventSuspended(IntPtr instance,out System.Int32 _OutResult_);

            /// <summary>
            /// The element comes back as InstanceData, to be turned into a ToolPin by
            /// Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Item_0_int32_tconst_(IntPtr instance, System.Int32 index,out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// value is the item's handle from Conversion.ToHandle and is passed as a raw pointer.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Add_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Clear_(IntPtr instance);

            /// <summary>
            /// One-byte bool marshaling again, matching IsReadOnly and Remove.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Contains_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(IntPtr instance, IntPtr item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]  out System.Boolean _OutResult_);

            /// <summary>
            /// The position crosses as a 32-bit integer.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(IntPtr instance, IntPtr item,out System.Int32 _OutResult_);

            /// <summary>
            /// The argument order, index and then item, must match the call in Insert.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(IntPtr instance, System.Int32 index, IntPtr value);

            /// <summary>
            /// Backs setItem and therefore the indexer's setter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(IntPtr instance, System.Int32 index, IntPtr value);

            /// <summary>
            /// Takes two 32-bit positions, the first being the source.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Move_0_int32_t_1_int32_t(IntPtr instance, System.Int32 fromIndex, System.Int32 toIndex);

            /// <summary>
            /// One-byte bool marshaling on the out result.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Remove_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(IntPtr instance, IntPtr value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]  out System.Boolean _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_RemoveAt_0_int32_t(IntPtr instance, System.Int32 index);

            /// <summary>
            /// The 64-bit argument is the value passed to Reserve.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_Reserve_0_int64_t(IntPtr instance, System.Int64 index);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_GetTypeMeta_const_(IntPtr instance,out Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The out value is a native pointer, which GetString converts in ToString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ToString_(IntPtr instance,out IntPtr _OutResult_);


            /// <summary>
            /// Takes no instance pointer, so the 64-bit value it reads belongs to the native type
            /// rather than to any one collection.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData 
                MivaNix_Implementation_ToolPinCollection_Member_Get_SfItem(out System.Int64 _OutResult_);
            /// <summary>
            /// Same form as the import above: no instance argument and one 64-bit out value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData 
                MivaNix_Implementation_ToolPinCollection_Member_Get_SfCount(out System.Int64 _OutResult_);

            #endregion

			#region Event Helper Classes
			/// <summary>
			/// Signature of the managed method native code calls for Changed; passing a delegate of
			/// this type to Subscribe makes the runtime marshal it as a native function pointer.
			/// </summary>
			public delegate void ToolPinCollectionChangedEventCallback(Rbbt.Interop.InstanceData sender, [Out]Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Registers the callback for one native instance under subscriberId; releaseGCHandle
            /// is passed through unchanged from the base class's Subscribe.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removes a subscription by the same subscriberId it was registered with.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			/// <summary>
			/// Bridge for Changed; it overrides the base class's Subscribe and Unsubscribe and uses
			/// Raise from that base class to deliver events.
			/// </summary>
			public class ChangedEvent : Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the callback field built in the constructor; the status is checked so
            		// that a failed native registration throws.
            		MivaNix_Implementation_ToolPinCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		// Unsubscription needs only the instance and the id, with no callback.
            		MivaNix_Implementation_ToolPinCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held in a field so that the delegate handed to native code stays reachable as
                /// long as this handler object does; a delegate collected while native code still
                /// holds its pointer would fault when called.
                /// </summary>
                private ToolPinCollectionChangedEventCallback callback;
            	public ChangedEvent()
            	{
                	// Assigned in the constructor, so it exists before any Subscribe call can pass
                	// it.
                	callback = delegate(Rbbt.Interop.InstanceData sender, Rbbt.Interop.InstanceData arg0)
                	{
                    	// The native sender becomes a managed object and arg0 becomes
                    	// ChangedEventArgs, both through Conversion.GetObject.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                	};
            	}
            }
			/// <summary>
			/// The Clearing callback receives only the sender.
			/// </summary>
			public delegate void ToolPinCollectionClearingEventCallback(Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Same registration shape as the Changed import, with the Clearing callback type.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionClearingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class ClearingEvent : Rbbt.Interop.InteropEventHandler<EventArgs>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Clearing callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Kept alive by this field for the same reason as in ChangedEvent.
                /// </summary>
                private ToolPinCollectionClearingEventCallback callback;
            	public ClearingEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender)
                	{
                    	// No event data crosses from native code, so EventArgs.Empty is raised.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),EventArgs.Empty);
                	};
            	}
            }
			/// <summary>
			/// The Cleared callback also receives only the sender.
			/// </summary>
			public delegate void ToolPinCollectionClearedEventCallback(Rbbt.Interop.InstanceData sender);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionClearedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class ClearedEvent : Rbbt.Interop.InteropEventHandler<EventArgs>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Cleared callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Kept alive by this field while the handler object exists.
                /// </summary>
                private ToolPinCollectionClearedEventCallback callback;
            	public ClearedEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender)
                	{
                    	// Raised with EventArgs.Empty, as for Clearing.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),EventArgs.Empty);
                	};
            	}
            }
			/// <summary>
			/// Inserting callback: a 32-bit index followed by the native item.
			/// </summary>
			public delegate void ToolPinCollectionInsertingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class InsertingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Inserting callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionInsertingItemEventCallback callback;
            	public InsertingItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1)
                	{
                    	// arg0 becomes the index and arg1 the ToolPin of
                    	// CollectionInsertEventArgs, in that order.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionInsertEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1)));
                	};
            	}
            }
			/// <summary>
			/// Same argument shape as the Inserting callback.
			/// </summary>
			public delegate void ToolPinCollectionInsertedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class InsertedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionInsertEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Inserted callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionInsertedItemEventCallback callback;
            	public InsertedItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1)
                	{
                    	// Built exactly like the Inserting arguments, from index arg0 and item
                    	// arg1.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionInsertEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1)));
                	};
            	}
            }
			/// <summary>
			/// Moving callback: two 32-bit indices and no item.
			/// </summary>
			public delegate void ToolPinCollectionMovingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]System.Int32 arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class MovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Moving callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionMovingItemEventCallback callback;
            	public MovingItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, System.Int32 arg1)
                	{
                    	// Both indices go into CollectionMoveEventArgs in the order native code
                    	// sent them.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionMoveEventArgs(arg0,arg1));
                	};
            	}
            }
			/// <summary>
			/// Same argument shape as the Moving callback.
			/// </summary>
			public delegate void ToolPinCollectionMovedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]System.Int32 arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class MovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionMoveEventArgs>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Moved callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionMovedItemEventCallback callback;
            	public MovedItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, System.Int32 arg1)
                	{
                    	// Built exactly like the Moving arguments.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionMoveEventArgs(arg0,arg1));
                	};
            	}
            }
			/// <summary>
			/// Removing callback: an index and the native item.
			/// </summary>
			public delegate void ToolPinCollectionRemovingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class RemovingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Removing callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionRemovingItemEventCallback callback;
            	public RemovingItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1)
                	{
                    	// arg0 and the converted arg1 fill CollectionRemoveEventArgs<ToolPin>.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionRemoveEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1)));
                	};
            	}
            }
			/// <summary>
			/// Same argument shape as the Removing callback.
			/// </summary>
			public delegate void ToolPinCollectionRemovedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class RemovedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionRemoveEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Removed callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionRemovedItemEventCallback callback;
            	public RemovedItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1)
                	{
                    	// Built exactly like the Removing arguments.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionRemoveEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1)));
                	};
            	}
            }
			/// <summary>
			/// Replacing callback: an index and two native items.
			/// </summary>
			public delegate void ToolPinCollectionReplacingItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1, [Out]Rbbt.Interop.InstanceData arg2);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class ReplacingItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Replacing callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionReplacingItemEventCallback callback;
            	public ReplacingItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1, Rbbt.Interop.InstanceData arg2)
                	{
                    	// arg1 and arg2 are each converted to ToolPin and passed to
                    	// CollectionReplaceEventArgs in the order native code sent them.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionReplaceEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1),Rbbt.Interop.Conversion.GetObject<ToolPin>(arg2)));
                	};
            	}
            }
			/// <summary>
			/// Same argument shape as the Replacing callback.
			/// </summary>
			public delegate void ToolPinCollectionReplacedItemEventCallback(Rbbt.Interop.InstanceData sender, [Out]System.Int32 arg0, [Out]Rbbt.Interop.InstanceData arg1, [Out]Rbbt.Interop.InstanceData arg2);
            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData
                MivaNix_Implementation_ToolPinCollection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, ToolPinCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Core.ffi.dll")]
			public extern static Rbbt.Interop.InstanceData MivaNix_Implementation_ToolPinCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			public class ReplacedItemEvent : Rbbt.Interop.InteropEventHandler<Rbbt.CollectionReplaceEventArgs<ToolPin>>
			{
            	protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
            	{
            		// Passes the Replaced callback and checks the status.
            		MivaNix_Implementation_ToolPinCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
            	{
            		MivaNix_Implementation_ToolPinCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
                /// <summary>
                /// Held by this field so native code never calls a collected delegate.
                /// </summary>
                private ToolPinCollectionReplacedItemEventCallback callback;
            	public ReplacedItemEvent()
            	{
                	callback = delegate(Rbbt.Interop.InstanceData sender, System.Int32 arg0, Rbbt.Interop.InstanceData arg1, Rbbt.Interop.InstanceData arg2)
                	{
                    	// Built exactly like the Replacing arguments.
                    	Raise(Rbbt.Interop.Conversion.GetObject<object>(sender),new Rbbt.CollectionReplaceEventArgs<ToolPin>(arg0,Rbbt.Interop.Conversion.GetObject<ToolPin>(arg1),Rbbt.Interop.Conversion.GetObject<ToolPin>(arg2)));
                	};
            	}
            }
			#endregion
		}
		#endregion
	}
}
