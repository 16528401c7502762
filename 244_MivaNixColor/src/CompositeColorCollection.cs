/*
 * Wraps a native composite color collection behind a managed list-like class, and sends every
 * read, edit and event subscription through P/Invoke calls into MivaNix.Color.ffi.dll. Each public
 * constructor asks native code to create the object and keeps the returned instance data in an
 * InteropHandle, and later calls turn that back into a native pointer with Conversion.ToHandle.
 * Most members follow one pattern: check that the handle field is not null, call the native entry
 * point, pass the returned status through ThrowIfError, and only then read the out value. Events
 * go through EventManager, which is given a per-event key and one of the nested InteropSupport
 * handler classes; those classes register native callbacks and convert native arguments into
 * managed event args. Enumeration, copying, the indexer and AddRange have no native calls of their
 * own and are built on Count, GetItem, setItem and Add.
 */
namespace MivaNix.Color {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using InstanceData = Cognex.Rbbt.Interop.InstanceData;
  using System.Linq;
  using System.Runtime.InteropServices;

  using global::Cognex.Rbbt;
  using global::Cognex.Rbbt.Interop;
  using global::MivaNix.Color.Implementation;


  /// <summary>
  ///Represents a collection of color objects.
  ///</summary>
  public sealed partial class CompositeColorCollection : global::MivaNix.Color.Implementation.CollectionOfCompositeColorItemPtr, global::Cognex.Rbbt.IObject {
    /// <summary>
    /// Handle to the native object, assigned only by the constructors shown here. Each member that
    /// reaches native state tests this field for null first and throws ObjectDisposedException when
    /// it is null, so a null field is the one state this class treats as disposed. The internal
    /// constructor stores whatever it is given. If it receives null, every guarded member throws on
    /// that instance.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    ///Represents the internal handle to the native 'Cognex::Vision::Color::CompositeColorCollection' object on which the .NET class depends.
    ///</summary>
    public override IInteropHandle Handle {
      get {
        // Returns the field directly with no null check, unlike the guarded members. GetHashCode
        // therefore tests it itself, and every event accessor passes this value to EventManager as
        // the event source.
        return _interopHandle;
      }
    }

    /// <summary>
    ///Initializes a new instance of the <see cref="CompositeColorCollection"/> class.
    ///</summary>
    public CompositeColorCollection() {
      // Native construction returns a status and hands back the new object's instance data through
      // the out parameter. The status goes through ThrowIfError before the InteropHandle is built,
      // so the handle is wrapped only after native construction has been checked.
      InstanceData _OutResult_;
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Construct_(out _OutResult_);
      _Ex_.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    ///Initializes a new instance of the <see cref="CompositeColorCollection"/> class.
    ///</summary>
    ///<param name="minimumCapacity">Initial collection buffer capacity.</param>
    public CompositeColorCollection(System.Int64 minimumCapacity) {
      InstanceData _OutResult_;
      // The minimum capacity goes to native code unchanged as a 64-bit value, the same width as
      // Capacity and Reserve. Managed code applies no range check, so a negative or very large
      // value is judged only by the native side through the returned status.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Construct_0_int64_t(minimumCapacity, out _OutResult_);
      _Ex_.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Wraps an existing native object instead of creating one: no native call is made and the
    /// handle is stored without validation. Because it is internal, only code in this assembly can
    /// build a wrapper this way.
    /// </summary>
    internal CompositeColorCollection(global::Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }

    /// <summary>
    ///Called when something in the collection has changed.
    ///</summary>
    public override event System.EventHandler<global::MivaNix.ChangedEventArgs> Changed {
      add {
        // The null test comes before any EventManager call, so subscribing to a disposed
        // collection fails here and no null handle is passed onward.
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Subscribes through EventManager using this object's handle and key 0. The remove
        // accessor must use the same key so that it cancels this subscription. The ChangedEvent
        // type argument names the nested handler class that wraps the native subscribe and
        // unsubscribe calls for Changed.
        EventManager.Subscribe<global::MivaNix.ChangedEventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.ChangedEvent>(this.Handle, 0L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Unsubscribes with the same handle and key 0 as the add accessor. Only the event-args
        // type is supplied here; the handler class is not named for removal.
        EventManager.Unsubscribe<global::MivaNix.ChangedEventArgs>(this.Handle, 0L, value);
      }
    }

    /// <summary>
    ///Called just before all of the items are removed from the collection.
    ///</summary>
    public override event System.EventHandler<System.EventArgs> Clearing {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Clearing uses key 1 and the ClearingEvent handler class. Each event in this class has
        // its own key, and the add and remove accessors of one event always use the same key.
        EventManager.Subscribe<System.EventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.ClearingEvent>(this.Handle, 1L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 1 matches the Clearing add accessor, so this removes the subscription made there.
        EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1L, value);
      }
    }

    /// <summary>
    ///Called right after all of the items are removed from the collection.
    ///</summary>
    public override event System.EventHandler<System.EventArgs> Cleared {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Cleared uses key 2 and the ClearedEvent handler class. Like Clearing, its native
        // callback carries only the sender, so subscribers receive EventArgs.Empty.
        EventManager.Subscribe<System.EventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.ClearedEvent>(this.Handle, 2L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 2 matches the Cleared add accessor above.
        EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2L, value);
      }
    }

    /// <summary>
    ///Called just before an item is inserted into the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>> InsertingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // InsertingItem uses key 3. Its handler class converts the native index and item into a
        // CollectionInsertEventArgs before subscribers see it.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.InsertingItemEvent>(this.Handle, 3L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 3 matches the InsertingItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 3L, value);
      }
    }

    /// <summary>
    ///Called just after an item is inserted into the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>> InsertedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // InsertedItem uses key 4 and the same args type as InsertingItem, but its own native
        // subscription entry point, reached through InsertedItemEvent.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.InsertedItemEvent>(this.Handle, 4L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 4 matches the InsertedItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 4L, value);
      }
    }

    /// <summary>
    ///Called just before an item is moved in the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // MovingItem uses key 5. Its native callback passes two integers, which MovingItemEvent
        // places in a CollectionMoveEventArgs in the order received.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.MovingItemEvent>(this.Handle, 5L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 5 matches the MovingItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 5L, value);
      }
    }

    /// <summary>
    ///Called just after an item is moved in the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // MovedItem uses key 6 and the same two-integer conversion as MovingItem, through its own
        // handler class.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.MovedItemEvent>(this.Handle, 6L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 6 matches the MovedItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 6L, value);
      }
    }

    /// <summary>
    ///Called just before an item is removed from the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>> RemovingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // RemovingItem uses key 7. RemovingItemEvent converts the native index and item into a
        // CollectionRemoveEventArgs.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.RemovingItemEvent>(this.Handle, 7L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 7 matches the RemovingItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 7L, value);
      }
    }

    /// <summary>
    ///Called right after an item is removed from the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>> RemovedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // RemovedItem uses key 8 and the same remove-args conversion as RemovingItem.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.RemovedItemEvent>(this.Handle, 8L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 8 matches the RemovedItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 8L, value);
      }
    }

    /// <summary>
    ///Called just before an item is replaced in the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>> ReplacingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // ReplacingItem uses key 9. Its native callback carries an index and two items, which are
        // passed into CollectionReplaceEventArgs in the order received.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.ReplacingItemEvent>(this.Handle, 9L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 9 matches the ReplacingItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 9L, value);
      }
    }

    /// <summary>
    ///Called just after an item is replaced in the collection.
    ///</summary>
    public override event System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>> ReplacedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // ReplacedItem uses key 10 and the same three-value conversion as ReplacingItem.
        EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>, global::MivaNix.Color.CompositeColorCollection.InteropSupport.ReplacedItemEvent>(this.Handle, 10L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 10 matches the ReplacedItem add accessor.
        EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>>(this.Handle, 10L, value);
      }
    }
    /// <summary>
    ///Called when the selected color changes.
    ///</summary>
    public event System.EventHandler<System.EventArgs> SelectedColorChanged {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // SelectedColorChanged uses key 11. It is the only event here that is not an override, so
        // it exists only on this class and not on the base collection type.
        EventManager.Subscribe<System.EventArgs, global::MivaNix.Color.CompositeColorCollection.InteropSupport.SelectedColorChangedEvent>(this.Handle, 11L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Key 11 matches the SelectedColorChanged add accessor.
        EventManager.Unsubscribe<System.EventArgs>(this.Handle, 11L, value);
      }
    }

    /// <summary>
    ///Returns the number of items in the collection.
    ///</summary>
    public override System.Int32 Count {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        System.Int32 _OutResult_;
        // Conversion.ToHandle(this) produces the native pointer that every instance entry point
        // takes as its first argument. Count is fetched from native code on every read and never
        // cached, so a loop that checks Count on each pass makes one native call per check.
        // GetEnumerator reads it once into a local.
        var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Ex_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    ///Returns a value indicating whether the collection is read-only.
    ///</summary>
    public override System.Boolean IsReadOnly {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        System.Boolean _OutResult_;
        // Read from native state on each call. Nothing in this class consults the flag before Add,
        // Insert, setItem, Move, Remove, RemoveAt or Clear; those go straight to native code,
        // which reports through the returned status.
        var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Ex_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    ///Return the number of items the collection can hold without growing.
    ///</summary>
    public override System.Int64 Capacity {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        System.Int64 _OutResult_;
        // Capacity is a 64-bit value, while Count and all item indexes are 32-bit. Reserve and the
        // capacity constructor take 64-bit values to match this property.
        var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Ex_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    ///Returns a value indicating whether the collection is set to issue a <see cref="Changed"/> event or not.
    ///</summary>
    public override System.Int32 ChangedEventSuspended {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        System.Int32 _OutResult_;
        // Typed as an Int32, not a Boolean, and returned exactly as native code reports it; this
        // class does not interpret or clamp the value.
        var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Ex_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    ///Returns the value of the item at the specified zero-based index.
    ///</summary>
    ///<param name="index">Zero-based index into the collection.</param>
    public override global::MivaNix.Color.CompositeColorItem GetItem(System.Int32 index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      // Managed code does not check the index against Count, so an out-of-range index is reported
      // only through the native status. The item comes back as instance data, and
      // Conversion.GetObject produces the managed CompositeColorItem from it.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
      _Ex_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(_OutResult_);
    }

    /// <summary>
    ///Adds a new item to the end of the collection.
    ///</summary>
    ///<param name="value">The item to be appended to the collection.</param>
    public override void Add(global::MivaNix.Color.CompositeColorItem value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Only the item's native pointer crosses the boundary, through Conversion.ToHandle. A null
      // item is not rejected here; it is handed to ToHandle and then to native code as is.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Add_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Removes all items from the collection.
    ///</summary>
    public override void Clear() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // A single native call removes every item. This method raises no events itself; Clearing and
      // Cleared reach subscribers only through native callbacks registered via EventManager.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Tests whether the item can be found in the collection.
    ///</summary>
    ///<param name="item">The item to search for.</param>
    public override System.Boolean Contains(global::MivaNix.Color.CompositeColorItem item) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      System.Boolean _OutResult_;
      // The search runs in native code on the item's native pointer, so the managed Equals of
      // CompositeColorItem plays no part in matching. The result comes back as a one-byte Boolean,
      // per the import's marshaling attribute.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Contains_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
      _Ex_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    ///Returns the zero-based index of the specified item.
    ///</summary>
    ///<param name="item">The item to search for.</param>
    public override System.Int32 IndexOf(global::MivaNix.Color.CompositeColorItem item) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      System.Int32 _OutResult_;
      // Returns the index exactly as native code reports it. No managed value is substituted for a
      // missing item, so check the native convention before using the result as an index.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _OutResult_);
      _Ex_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    ///Inserts an item into the collection at the specified zero-based index.
    ///</summary>
    ///<param name="index">Zero-based index into the collection.</param>
    ///<param name="value">The item to be inserted into the collection.</param>
    public override void Insert(System.Int32 index, global::MivaNix.Color.CompositeColorItem value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Index and item go to native code together, and managed code checks neither. Which
      // positions are valid, for example whether Count itself is accepted for appending, is
      // decided natively. Insert events, when subscribed, arrive through native callbacks carrying
      // the index and item.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Sets an item at the specified zero-based index.
    ///</summary>
    ///<param name="index">Zero-based index into the collection.</param>
    ///<param name="value">The new item.</param>
    public override void setItem(System.Int32 index, global::MivaNix.Color.CompositeColorItem value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Backs the indexer's setter. A replacement is one native call; ReplacingItem and
      // ReplacedItem, when subscribed, deliver the index and two items through native callbacks.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, Cognex.Rbbt.Interop.Conversion.ToHandle(value));
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Moves an item to a new position in this collection.
    ///</summary>
    ///<param name="fromIndex">Index of item to be moved.</param>
    ///<param name="toIndex">Index of where the item is being moved to.</param>
    public override void Move(System.Int32 fromIndex, System.Int32 toIndex) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Both indexes go to native code unchanged as 32-bit values. Managed code neither validates
      // them nor treats equal from and to indexes as a special case.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex);
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Removes the first occurrence of a specific item from the collection.
    ///</summary>
    ///<param name="value">The item to remove from the collection.</param>
    public override System.Boolean Remove(global::MivaNix.Color.CompositeColorItem value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      System.Boolean _OutResult_;
      // The match is found in native code; Remove does not call Contains or IndexOf first. The
      // Boolean result is marshaled as one byte.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Remove_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _OutResult_);
      _Ex_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    ///Removes an item from the collection at the specified zero-based index.
    ///</summary>
    ///<param name="index">Zero-based index into the collection.</param>
    public override void RemoveAt(System.Int32 index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The index goes to native code without a managed bounds check, as in GetItem and Insert.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
      _Ex_.ThrowIfError();
    }
    /// <summary>
    ///Reserves a number of elements by increasing the collection's capacity.
    ///</summary>
    ///<param name="index">The number of elements to reserve.</param>
    public override void Reserve(System.Int64 index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The 64-bit argument is the same width as Capacity and the capacity constructor. Managed
      // code applies no lower or upper bound to it before the native call.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index);
      _Ex_.ThrowIfError();
    }

    /// <summary>
    ///Gets the number of items that are selected. (0 or 1)
    ///</summary>
    public System.Int32 GetSelectedCount() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      System.Int32 _OutResult_;
      // No managed state tracks selection; each call asks native code again.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_GetSelectedCount_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Ex_.ThrowIfError();
      return _OutResult_;
    }
    /// <summary>
    ///Resumes issuing the <see cref="Changed"/> event and raises it if changes occurred since SuspendChangedEvent was called.
    ///</summary>
    ///<remarks>
    ///<para>This method can be useful when making multiple changes to the collection,
    ///since issuing a <see cref="Changed"/> event each time something changes can be
    ///inefficient.  </para>
    ///<para>When ResumeAndRaiseChangedEvent is called, if any changes occurred after SuspendChangedEvent
    ///was called, the <see cref="Changed"/> event will be raised.  If there have been no changes in the
    ///list since SuspendChangedEvent was called, the <see cref="Changed"/> event will NOT be raised after
    ///ResumeAndRaiseChangedEvent is called.  </para>
    ///<para>Calls to SuspendChangedEvent and ResumeAndRaiseChangedEvent can be nested - the <see cref="Changed"/>
    ///event isn't raised after ResumeAndRaiseChangedEvent is called until ResumeAndRaiseChangedEvent is called for
    ///each SuspendChangedEvent call.  </para>
    ///</remarks>
    ///<seealso cref="SuspendChangedEvent"/>
    public override void ResumeAndRaiseChangedEvent() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Only forwards to native code. The suspend state lives on the native object, so it is
      // shared by every managed wrapper of that object, and it is exposed through
      // ChangedEventSuspended.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _Ex_.ThrowIfError();
    }
    /// <summary>
    ///Suspends actions that issue a <see cref="Changed"/> event until ResumeAndRaiseChangedEvent is called.
    ///</summary>
    ///<remarks>
    ///<para>This method can be useful when making multiple changes to the collection,
    ///since issuing a <see cref="Changed"/> event each time something changes can be
    ///inefficient.  </para>
    ///<para>When ResumeAndRaiseChangedEvent is called, if any changes occurred after SuspendChangedEvent
    ///was called, the <see cref="Changed"/> event will be raised.  If there have been no changes in the
    ///list since SuspendChangedEvent was called, the <see cref="Changed"/> event will NOT be raised after
    ///ResumeAndRaiseChangedEvent is called.  </para>
    ///<para>Calls to SuspendChangedEvent and ResumeAndRaiseChangedEvent can be nested - the <see cref="Changed"/>
    ///event isn't raised after ResumeAndRaiseChangedEvent is called until ResumeAndRaiseChangedEvent is called for
    ///each SuspendChangedEvent call. </para>
    ///</remarks>
    ///<seealso cref="ResumeAndRaiseChangedEvent"/>
    public override void SuspendChangedEvent() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Call ResumeAndRaiseChangedEvent from a finally block after this. The suspended state is
      // held natively, so an exception between the two calls would otherwise leave Changed held
      // back on the native object.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _Ex_.ThrowIfError();
    }
    /// <summary>
    ///Retrieve type meta.
    ///</summary>
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      // The type metadata comes back from native code as instance data and is wrapped by
      // Conversion.GetObject, the same way GetItem wraps items.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Ex_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    /// <summary>
    ///Converts to string.
    ///</summary>
    public override System.String ToString() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      IntPtr _OutResult_;
      // Native code returns the text as a raw pointer, which Conversion.GetString turns into a
      // managed string. Unlike the default Object.ToString, this throws on a disposed collection
      // instead of returning text.
      var _Ex_ = InteropSupport.MivaNix_Color_CompositeColorCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _Ex_.ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    ///Returns the hash code for this instance.
    ///</summary>
    public override int GetHashCode() {
      // Hashes the native address, so two wrappers around the same native object share a hash
      // code, which matches Equals below. It reads the Handle property, which returns the same
      // field the other members test.
      if (Handle == null) throw new System.ObjectDisposedException("Handle");
      return Handle.Address.GetHashCode();
    }
    ///<summary>
    ///Determines if two object references are the same.
    ///</summary>
    ///<param name="obj">The object to compare.</param>
    public override bool Equals(object obj) {
      // The as-cast makes null and any object that is not a CompositeColorCollection compare
      // unequal without throwing.
      var other = obj as global::MivaNix.Color.CompositeColorCollection;
      if ((object)other == null) return false;
      // Equality compares native addresses rather than managed references or contents. A
      // disposed argument throws from its own GetHashCode.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    ///<summary>
    ///Determines if two object references are the same.
    ///</summary>
    ///<param name="a">The first object to compare.</param>
    ///<param name="b">The second object to compare.</param>
    public static bool operator ==(global::MivaNix.Color.CompositeColorCollection a, global::MivaNix.Color.CompositeColorCollection b) {
      // The object casts compare references without calling this operator again. Two nulls are
      // equal, and a null left side with a non-null right side is unequal. Otherwise Equals
      // decides, and it also returns false for a null right side.
      if ((object)a == null) return (object)b == null;
      return a.Equals(b);
    }
    ///<summary>
    ///Determines if two object references are not the same.
    ///</summary>
    ///<param name="a">The first object to compare.</param>
    ///<param name="b">The second object to compare.</param>
    public static bool operator !=(global::MivaNix.Color.CompositeColorCollection a, global::MivaNix.Color.CompositeColorCollection b) {
      // Defined as the negation of ==, so it has the same null handling and native-address
      // comparison.
      return !(a == b);
    }
    /// <summary>
    ///Copies the entire collection to a compatible one-dimensional array.
    ///</summary>
    ///<param name="array">The one-dimensional array that is the destination of the elements copied from this collection.</param>
    ///<param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public override void CopyTo(global::MivaNix.Color.CompositeColorItem[] array, int arrayIndex) {
      if (array == null) throw new System.ArgumentNullException("array");
      // arrayIndex equal to array.Length passes this check. The space check below then allows it
      // only when Count is 0.
      if ((arrayIndex < 0) || (arrayIndex > array.Length)) throw new System.ArgumentOutOfRangeException("arrayIndex");
      // Worked example: with an array of length 5 and arrayIndex 2 there is room for 5 - 2 = 3
      // items. A Count of 3 fills slots 2 through 4, while a Count of 4 fails here and nothing is
      // written.
      if ((array.Length - arrayIndex) < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");
      // Count is a native call, so it is read again here and held for the loop. Each loop pass
      // then costs one native GetItem call.
      int _count_ = Count;
      for (int i = 0; i < _count_; i++) {
        // Items are written in collection order. If a GetItem call throws partway, entries already
        // copied stay in the array.
        array[arrayIndex + i] = this.GetItem(i);
      }
    }
    /// <summary>
    ///Returns an enumerator that iterates through the collection.
    ///</summary>
    public override System.Collections.Generic.IEnumerator<global::MivaNix.Color.CompositeColorItem> GetEnumerator() {
      // Because of yield return, nothing here runs until the first MoveNext. Count is read once at
      // that moment, so the loop bound does not follow later changes in size.
      var _count_ = this.Count;
      for (int i = 0; i < _count_; i++) {
        // Each element is fetched with its own native GetItem call while the enumeration runs, not
        // copied ahead of time.
        yield return GetItem(i);
      }
    }

    /// <summary>
    ///Gets or sets the element at the specified index.
    ///</summary>
    public override global::MivaNix.Color.CompositeColorItem this[int index] {
      get {
        // Delegates to GetItem, which has no managed bounds check.
        return GetItem(index);
      }
      set {
        // Delegates to setItem, so an assignment through the indexer is one native replace call.
        setItem(index, value);
      }
    }
    /// <summary>
    ///Adds the specified items to the end of the collection.
    ///</summary>
    ///<param name="items">The items to be appended to the collection.</param>
    public void AddRange(System.Collections.Generic.IEnumerable<CompositeColorItem> items) {
      // A null sequence is rejected before any item is added.
      if (items == null) throw new System.ArgumentNullException("items");
      foreach (var item in items) {
        // Each item is a separate Add with no rollback, so if one fails, the items added before it
        // stay in the collection. Every Add is its own change; wrapping AddRange in
        // SuspendChangedEvent and ResumeAndRaiseChangedEvent batches those notifications as the
        // remarks on those methods describe.
        this.Add(item);
      }
    }

    /// <summary>
    /// Gives a debugger a flat array view of any sequence of CompositeColorItem values.
    /// </summary>
    internal class DebugView {
      System.Collections.Generic.IEnumerable<CompositeColorItem> _target;
      public DebugView(System.Collections.Generic.IEnumerable<CompositeColorItem> t) {
        _target = t;
      }
      /// <summary>
      /// RootHidden makes a debugger show the array's elements directly, without an extra Items
      /// node.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public CompositeColorItem[] Items {
        get {
          // ToArray enumerates the target; for this collection that means one native GetItem call
          // per element each time the view is shown. A null target shows as an empty array.
          if (_target != null) return _target.ToArray();
          return new CompositeColorItem[0];
        }
      }
    }
  }
}
namespace MivaNix.Color {
  using System;

  using global::Cognex.Rbbt;
  using global::Cognex.Rbbt.Interop;
  using global::System.Runtime.InteropServices;

  /// <summary>
  ///Represents a collection of color objects.
  ///</summary>
  public sealed partial class CompositeColorCollection {
    /// <summary>
    /// Groups the callback delegate types, the P/Invoke declarations and the per-event handler
    /// classes. It is private, so only CompositeColorCollection reaches these native entry points.
    /// </summary>
    private class InteropSupport {
      public InteropSupport() {
      }
      /// <summary>
      /// Every callback signature begins with the sender's instance data. Changed adds one
      /// instance-data argument, which its handler turns into ChangedEventArgs.
      /// </summary>
      public delegate void CompositeColorCollectionChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

      /// <summary>
      /// Clearing, Cleared and SelectedColorChanged callbacks carry only the sender, so their
      /// handlers supply EventArgs.Empty.
      /// </summary>
      public delegate void CompositeColorCollectionClearingEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

      public delegate void CompositeColorCollectionClearedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

      /// <summary>
      /// Insert and remove callbacks carry an integer index followed by the item as instance data.
      /// </summary>
      public delegate void CompositeColorCollectionInsertingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

      public delegate void CompositeColorCollectionInsertedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

      /// <summary>
      /// Move callbacks carry two integers and no items.
      /// </summary>
      public delegate void CompositeColorCollectionMovingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] int arg1);

      public delegate void CompositeColorCollectionMovedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] int arg1);

      public delegate void CompositeColorCollectionRemovingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

      public delegate void CompositeColorCollectionRemovedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

      /// <summary>
      /// Replace callbacks carry an index and two items as instance data, which the handlers pass
      /// on in the order received.
      /// </summary>
      public delegate void CompositeColorCollectionReplacingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg2);

      public delegate void CompositeColorCollectionReplacedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] int arg0, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg2);

      public delegate void CompositeColorCollectionSelectedColorChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);
      /// <summary>
      /// Every import names MivaNix.Color.ffi.dll, which the runtime loads when the first of them
      /// is called. Each returns the status instance data that callers pass to ThrowIfError, and
      /// results travel back through out parameters.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Construct_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Construct_([global::System.Runtime.InteropServices.Out] out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Construct_0_int64_t")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Construct_0_int64_t(System.Int64 minimumCapacity, [global::System.Runtime.InteropServices.Out] out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The instance parameter is the native pointer produced by Conversion.ToHandle(this) in the
      /// wrapper members.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Get_Count")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Get_Count(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out int _OutResult_);
      /// <summary>
      /// MarshalAs I1 reads the Boolean as a single byte, matching a native one-byte bool rather
      /// than the four-byte default used for Boolean in P/Invoke.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Get_IsReadOnly")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Get_IsReadOnly(System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), global::System.Runtime.InteropServices.Out] out System.Boolean _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Get_Capacity")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Get_Capacity(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Get_ChangedEventSuspended")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Get_ChangedEventSuspended(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out int _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Item_0_int32_tconst_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Item_0_int32_tconst_(System.IntPtr instance, System.Int32 index, [global::System.Runtime.InteropServices.Out] out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Add_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Add_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(System.IntPtr instance, System.IntPtr value);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Clear_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Clear_(System.IntPtr instance);
      /// <summary>
      /// The item pointer comes from Conversion.ToHandle(item), and the result uses the same
      /// one-byte Boolean marshaling as IsReadOnly.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Contains_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Contains_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_(System.IntPtr instance, System.IntPtr item, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), global::System.Runtime.InteropServices.Out] out System.Boolean _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_const_(System.IntPtr instance, System.IntPtr item, [global::System.Runtime.InteropServices.Out] out int _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Move_0_int32_t_1_int32_t")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, System.Int32 fromIndex, System.Int32 toIndex);
      /// <summary>
      /// One-byte Boolean marshaling again, used by Remove.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Remove_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Remove_0_const_std_shared_ptr_MivaNix_Color_CompositeColorItem__ref_(System.IntPtr instance, System.IntPtr value, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), global::System.Runtime.InteropServices.Out] out System.Boolean _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_RemoveAt_0_int32_t")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_RemoveAt_0_int32_t(System.IntPtr instance, System.Int32 index);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Reserve_0_int64_t")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Reserve_0_int64_t(System.IntPtr instance, System.Int64 index);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_GetSelectedCount_const_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_GetSelectedCount_const_(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out int _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ResumeAndRaiseChangedEvent_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_SuspendChangedEvent_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_SuspendChangedEvent_(System.IntPtr instance);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_GetTypeMeta_const_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_GetTypeMeta_const_(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The string comes back as a raw pointer, which ToString converts with Conversion.GetString.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ToString_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ToString_(System.IntPtr instance, [global::System.Runtime.InteropServices.Out] out global::System.IntPtr _OutResult_);
      /// <summary>
      /// Static imports with no instance pointer; each returns a single 64-bit value through its
      /// out parameter.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Member_Get_SfItem")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Member_Get_SfItem([global::System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_Member_Get_SfCount")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_Member_Get_SfCount([global::System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
      /// <summary>
      /// Each subscribe import takes the owning instance, a subscriber id, the managed callback
      /// delegate and a release pointer. Each unsubscribe import takes only the instance and
      /// subscriber id.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ChangedEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ChangedEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ClearingEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ClearingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ClearingEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ClearedEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ClearedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ClearedEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_MovingItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_MovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_MovingItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_MovedItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_MovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_MovedItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, global::MivaNix.Color.CompositeColorCollection.InteropSupport.CompositeColorCollectionSelectedColorChangedEventCallback callback, System.IntPtr releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImportAttribute("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
      /// <summary>
      /// Each handler class below has the same structure: the constructor builds a callback that
      /// converts native arguments and calls Raise, Subscribe registers that callback with native
      /// code, and Unsubscribe cancels it by subscriber id.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<global::MivaNix.ChangedEventArgs> {
        /// <summary>
        /// The delegate is kept in a field so it stays reachable as long as this handler object
        /// does. A delegate handed to native code only as a temporary could be collected while
        /// native code still holds its pointer.
        /// </summary>
        private CompositeColorCollectionChangedEventCallback callback;
        public ChangedEvent() {
          // Both sender and argument are converted through Conversion.GetObject, so subscribers
          // receive managed objects instead of native instance data.
          callback = (sender, arg0) => this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          // Passes the stored callback field, not a new delegate, so the delegate native code
          // holds is the one this object keeps alive. The release pointer is forwarded unchanged.
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          // Unsubscribing needs only the owner and subscriber id; the callback delegate is not
          // passed again.
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class ClearingEvent : InteropEventHandler<System.EventArgs> {
        private CompositeColorCollectionClearingEventCallback callback;
        public ClearingEvent() {
          // The native callback carries only the sender, so EventArgs.Empty is raised instead of
          // allocating new args.
          callback = sender => this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class ClearedEvent : InteropEventHandler<System.EventArgs> {
        private CompositeColorCollectionClearedEventCallback callback;
        public ClearedEvent() {
          // Same shape as the Clearing handler, bound to the Cleared native entry points.
          callback = sender => this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class InsertingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionInsertingItemEventCallback callback;
        public InsertingItemEvent() {
          // The native index goes into CollectionInsertEventArgs as is, and the item instance data
          // is converted to a managed CompositeColorItem first.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class InsertedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionInsertedItemEventCallback callback;
        public InsertedItemEvent() {
          // Same conversion as InsertingItemEvent, bound to the InsertedItem native entry points.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class MovingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> {
        private CompositeColorCollectionMovingItemEventCallback callback;
        public MovingItemEvent() {
          // Both integers go into CollectionMoveEventArgs in the order native code passes them. No
          // items are converted, so this callback makes one Conversion.GetObject call, for the
          // sender.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class MovedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> {
        private CompositeColorCollectionMovedItemEventCallback callback;
        public MovedItemEvent() {
          // Same two-integer conversion as MovingItemEvent, bound to the MovedItem native entry
          // points.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class RemovingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionRemovingItemEventCallback callback;
        public RemovingItemEvent() {
          // The index is passed on as is, and the item instance data is converted to a
          // CompositeColorItem before CollectionRemoveEventArgs is built.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class RemovedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionRemovedItemEventCallback callback;
        public RemovedItemEvent() {
          // Same conversion as RemovingItemEvent, bound to the RemovedItem native entry points.
          callback = (sender, arg0, arg1) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class ReplacingItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionReplacingItemEventCallback callback;
        public ReplacingItemEvent() {
          // arg1 and arg2 are each converted to a CompositeColorItem and passed to
          // CollectionReplaceEventArgs in that order, after the index, so the args keep native
          // code's ordering.
          callback = (sender, arg0, arg1, arg2) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1), Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg2)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }

      public class ReplacedItemEvent : InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>> {
        private CompositeColorCollectionReplacedItemEventCallback callback;
        public ReplacedItemEvent() {
          // Same three-value conversion as ReplacingItemEvent, bound to the ReplacedItem native
          // entry points.
          callback = (sender, arg0, arg1, arg2) => this.Raise(Conversion.GetObject<object>(sender), new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.Color.CompositeColorItem>(arg0, Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg1), Conversion.GetObject<global::MivaNix.Color.CompositeColorItem>(arg2)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          var _Ex_ = MivaNix_Color_CompositeColorCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }
      public class SelectedColorChangedEvent : InteropEventHandler<System.EventArgs> {
        private CompositeColorCollectionSelectedColorChangedEventCallback callback;
        public SelectedColorChangedEvent() {
          // The native callback carries only the sender, so subscribers receive EventArgs.Empty;
          // any current selection has to be read separately, for example through GetSelectedCount.
          callback = sender => this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
          // Registers the stored callback so it stays reachable while native code may invoke it,
          // as in the other handler classes.
          var _Ex_ = MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _Ex_.ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
          // Cancels by owner and subscriber id, like every other Unsubscribe override here.
          var _Ex_ = MivaNix_Color_CompositeColorCollection_SelectedColorChangedEvent_Unsubscribe(eventOwner, subscriberId);
          _Ex_.ThrowIfError();
        }
      }
    }
  }
}
