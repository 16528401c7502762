namespace MivaNix.Meta {
	public sealed partial class MemberMetaCollection : MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr, Cognex.Rbbt.IObject {
		#region Public events

		/// <summary>
		/// Signalled after the <see cref="MemberMetaCollection" /> changes.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed {
			// Each event passes a fixed slot number to the event manager, 0 to 10 in declaration
			// order. Subscribe and Unsubscribe for the same event must use the same number, or
			// removal will not find the handler.
			add {
				// The check comes before the event manager call, so nothing is registered against
				// a missing native instance.
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// The second type argument picks the interop class that turns the native callback
				// into ChangedEventArgs for slot 0.
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Unsubscribe takes only the argument type and slot, not the interop class; the
				// slot must match the 0 used in add.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

		/// <summary>
		/// Signalled when the <see cref="MemberMetaCollection" /> is about to be cleared.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Clearing {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 1. Clearing and Cleared share EventArgs, so only the slot number and
				// interop class tell them apart.
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 1 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}

		/// <summary>
		/// Signalled when the <see cref="MemberMetaCollection" /> was cleared.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Cleared {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 2, separate from Clearing's slot 1 even though both carry empty EventArgs.
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 2 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
			}
		}

		/// <summary>
		/// Signalled before an element has been inserted in the <see cref="MemberMetaCollection" />,
		/// but after the bounds of the list have been updated to include the space for the new
		/// element.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>> InsertingItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 3. Per the summary, handlers run after the list bounds already include the
				// new element's space but before it is stored.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 3 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>>(Handle, 3, value);
			}
		}

		/// <summary>
		/// Signalled after an item has been inserted in the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>> InsertedItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 4. Uses the same argument type as InsertingItem, so the slot is what
				// separates before-insert from after-insert notices.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 4 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<IMemberMeta>>(Handle, 4, value);
			}
		}

		/// <summary>
		/// Signalled when an item is about to be moved within <see cref="MemberMetaCollection" />.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 5. The move arguments carry two indices and no element.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 5 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
			}
		}

		/// <summary>
		/// Signalled when an item has moved within the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 6, the after-move counterpart of slot 5.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 6 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
			}
		}

		/// <summary>
		/// Signalled before an element is removed from the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>> RemovingItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 7. The remove arguments carry the index and the element being removed.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 7 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>>(Handle, 7, value);
			}
		}

		/// <summary>
		/// Signalled after an item has been removed from the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>> RemovedItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 8, the after-remove counterpart of slot 7.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 8 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<IMemberMeta>>(Handle, 8, value);
			}
		}

		/// <summary>
		/// Signalled when an element is about to be replaced in the <see cref="MemberMetaCollection" />
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>> ReplacingItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 9. The replace arguments carry the index and two elements.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 9 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>>(Handle, 9, value);
			}
		}

		/// <summary>
		/// Signalled when an element has been replaced in the <see cref="MemberMetaCollection" />
		/// </summary>
		public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>> ReplacedItem {
			add {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Slot 10, the after-replace counterpart of slot 9.
				Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}
			remove {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				// Must stay slot 10 to match the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<IMemberMeta>>(Handle, 10, value);
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the number of elements actually contained in the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override int Count {
			get {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _InteropError_;
				int _OutResult_;
				// Count is read from the native side on every call, so callers that loop should
				// read it once.
				_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_InteropError_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Overridden. Gets a value indicating whether collection is read-only.
		/// </summary>
		public override bool IsReadOnly {
			get {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _InteropError_;
				bool _OutResult_;
				// The value is marshalled as a one-byte boolean, as declared on the interop
				// method.
				_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_InteropError_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Gets a value indicating the number of elements the <see cref="MemberMetaCollection" />
		/// instance can hold without growing.
		/// </summary>
		public override long Capacity {
			get {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _InteropError_;
				long _OutResult_;
				// Capacity is 64-bit while Count is 32-bit, so the two should not be mixed without
				// a range check.
				_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_InteropError_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Gets the number of subscribers to the changed event to which collection changes are
		/// currently being suspended.  Zero indicates that the events are not currently being
		/// suspended.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (Handle == null)
					throw new System.ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.InstanceData _InteropError_;
				int _OutResult_;
				// Zero means notices flow normally; a positive value means suspension is in
				// effect.
				_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_InteropError_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Overridden. Gets the element at the specified zero-based index.
		/// </summary>
		/// <param name="index">A zero-based index into the collection.</param>
		/// <returns>Item at the specified index in the collection.</returns>
		public override IMemberMeta GetItem(System.Int32 index) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// Index bounds are not checked here; an out-of-range index is reported by the native
			// side through the returned error.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
			_InteropError_.ThrowIfError();
			// The returned native data is wrapped as an IMemberMeta object.
			return Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(_OutResult_);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Overridden. Adds the specified element to the end of <see cref="MemberMetaCollection" />.
		/// </summary>
		/// <param name="value">Element to be added to the end of the collection.</param>
		public override void Add(IMemberMeta value) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// The value is converted to a native handle before the call; Add checks no argument
			// here.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_Add_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// Overridden. Removes all elements from the <see cref="MemberMetaCollection" />.
		/// </summary>
		public override void Clear() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Per the event docs, Clearing and Cleared subscribers may be notified around this
			// call.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Overridden. Determines whether an element is in the <see cref="MemberMetaCollection" />.
		/// </summary>
		/// <param name="item">Item to locate in the collection.</param>
		/// <returns>True if the element is found</returns>
		public override bool Contains(IMemberMeta item) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			bool _OutResult_;
			// Membership is decided natively from the converted handle of item.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Contains_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
			_InteropError_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Overridden. Returns the index of an element in the <see cref="MemberMetaCollection" />
		/// </summary>
		/// <param name="item">Item to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of value within the entire <see
		/// cref="MemberMetaCollection" />.</returns>
		public override System.Int32 IndexOf(IMemberMeta item) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			int _OutResult_;
			// Any not-found value comes from the native side as is, with no mapping here.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
			_InteropError_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Overridden. Inserts an element into the <see cref="MemberMetaCollection" /> at the
		/// specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The element to insert.</param>
		public override void Insert(System.Int32 index, IMemberMeta value) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Index validation and insert notices are left to the native side.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// Overridden. Sets the <see cref="IMemberMeta" /> value at a given index in the <see cref="MemberMetaCollection"
		/// />
		/// </summary>
		/// <param name="index">The index the element should be placed at</param>
		/// <param name="value">The value to store in the collection</param>
		public override void setItem(System.Int32 index, IMemberMeta value) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Lowercase name kept as is, because the indexer setter below calls it.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
		}

		/// <summary>
		/// Moves the item at the specified index to another specified index.
		/// </summary>
		/// <param name="fromIndex">The item&apos;s current location.</param>
		/// <param name="toIndex">The new location for the item.</param>
		public override void Move(System.Int32 fromIndex, System.Int32 toIndex) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Both indices are passed unchecked; the native side reports invalid ones through the
			// returned error.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
		}

		/// <summary>
		/// Overridden. Removes the first element that matches the specified element from the <see
		/// cref="MemberMetaCollection" />
		/// </summary>
		/// <param name="value">Item to remove from the collection.</param>
		/// <returns>True if the specified element was removed, otherwise false.</returns>
		public override bool Remove(IMemberMeta value) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			bool _OutResult_;
			// The result is false when nothing matched, and an error is thrown only when the
			// native call fails.
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_Remove_0_const_std_shared_ptr_MivaNix_Meta_IMemberMeta__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutResult_);
			_InteropError_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Overridden. Removes the element at the specified index of <see cref="MemberMetaCollection"
		/// />
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public override void RemoveAt(System.Int32 index) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Meta_MemberMetaCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}

		/// <summary>
		/// Modifies the capacity of this collection to be at least the parameter value. 
		/// </summary>
		/// <param name="index">The capacity of this collection after the call returns.</param>
		public override void Reserve(System.Int64 index) {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// The parameter is named index but is a minimum capacity, passed through as 64-bit.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
		}

		/// <summary>
		/// Resumes sending collection change events to all subscribers and raises a change event
		/// if changes were made while suspended.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Pair each call with an earlier SuspendChangedEvent; ChangedEventSuspended shows the
			// current level.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Suspends change event reporting for the instance
		/// </summary>
		public override void SuspendChangedEvent() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			// Call ResumeAndRaiseChangedEvent later, or changed notices stay held back.
			InteropSupport.MivaNix_Meta_MemberMetaCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Gets the meta class of a item
		/// </summary>
		/// <returns>Type of the specified item</returns>
		public override TypeMeta GetTypeMeta() {
			if (Handle == null)
				throw new System.ObjectDisposedException("Handle");
			Cognex.Rbbt.Interop.InstanceData _InteropError_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_InteropError_ = InteropSupport.MivaNix_Meta_MemberMetaCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_InteropError_.ThrowIfError();
			// The returned native data is wrapped as TypeMeta.
			return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_OutResult_);
		}

		#endregion
	}
}
