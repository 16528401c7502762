using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix {
  /// <summary>
  /// A collection of IGraphic to be rendered in a Graphics window.
  /// </summary>
  public sealed class GraphicCollection : MivaNix.Implementation.CollectionOfIGraphicPtr, Cognex.Rbbt.IObject {
    /// <summary>
    /// A null handle marks this wrapper as disposed. Every member below checks it first and throws
    /// ObjectDisposedException, so no null native pointer is ever passed across the interop
    /// boundary.
    /// </summary>
    private InteropHandle _interopHandle;
    public override IInteropHandle Handle { get { return _interopHandle; } }
    /// <summary>Initializes a new instance of the <see cref="GraphicCollection" /> class.</summary>
    public GraphicCollection() {
      InstanceData result;
      // The return value is only a status, which ThrowIfError turns into an exception. The new
      // native object comes back through the out parameter and is wrapped only after that check
      // passes, so a failed construction never leaves a half-built wrapper.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Construct_(out result);
      instanceData.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>Initializes a new instance of the <see cref="GraphicCollection" /> class.</summary>
    /// <param name="minimumCapacity">The minimum size to reserve in memory for this collection.</param>
    public GraphicCollection(long minimumCapacity) {
      InstanceData result;
      // minimumCapacity is passed straight through as a 64-bit value. The managed side does no
      // range check, so the native side decides what happens with zero or negative values.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Construct_0_int64_t(minimumCapacity, out result);
      instanceData.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>Initializes a new instance of the <see cref="GraphicCollection" /> class.</summary>
    /// <param name="handle">never use, marshaling only.</param>
    internal GraphicCollection(InteropHandle handle) {
      // This adopts a handle that already exists instead of constructing a new native collection.
      // Two wrappers made from the same handle share one native object, along with its items and
      // its event subscriptions.
      _interopHandle = handle;
    }
    /// <summary>Occurs when the collection changes.</summary>
    /// <remarks>
    /// The event handler is passed the ChangedEventArgs argument
    /// which provides information about what happened to the collection.
    /// </remarks>
    /// <seealso cref="MivaNix.GraphicCollection" />
    public override event EventHandler<ChangedEventArgs> Changed {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Each event is keyed by a fixed slot number: Changed is 0 and ReplacedItem is 10.
        // Subscribe and Unsubscribe for the same event must use the same number, or removing a
        // handler will not find the one that was added.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }
    /// <summary>Occurs when the collection is about to be cleared.</summary>
    public override event EventHandler<System.EventArgs> Clearing {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 1 belongs to Clearing. It must stay different from the slot used by Cleared, even
        // though both use plain EventArgs.
        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
      }
    }
    /// <summary>Occurs when the collection is cleared.</summary>
    /// <remarks>
    /// This event is raised after the collection has been cleared, but before
    /// clear returns. All items have been removed from the collection, but the internal values
    /// are still correct so enumerating the collection during this event is equivalent to hat the
    /// enumeration would have been immediately before calling clear. Note that accessing items in
    /// the collection using their index is not guaranteed to be valid during this event.
    /// </remarks>
    public override event EventHandler<System.EventArgs> Cleared {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 2 belongs to Cleared.
        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
      }
    }
    /// <summary>Occurs just before a new item is added to the collection.</summary>
    /// <remarks>
    /// The item has not yet been added to the collection. Note that if insert is used and the
    /// index is out of range, the event is not raised as the range is checked before the event.
    /// If the event handler throws an exception, the operation is canceled.
    /// </remarks>
    public override event EventHandler<CollectionInsertEventArgs<IGraphic>> InsertingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 3 belongs to InsertingItem. The second type argument picks the nested handler class
        // that turns native callback data into CollectionInsertEventArgs.
        EventManager.Subscribe<CollectionInsertEventArgs<IGraphic>, InteropSupport.InsertingItemEvent>(Handle, 3L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionInsertEventArgs<IGraphic>>(Handle, 3L, value);
      }
    }
    /// <summary>Occurs when an item has been inserted into the collection.</summary>
    /// <remarks>
    /// The item has been added to the table. If the collection is ordered, the item
    /// may not be at the same index as the IndexOrValue given when the event was raised.
    /// </remarks>
    public override event EventHandler<CollectionInsertEventArgs<IGraphic>> InsertedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 4 belongs to InsertedItem. It shares its argument type with InsertingItem, so only
        // the slot number and handler class tell the two apart.
        EventManager.Subscribe<CollectionInsertEventArgs<IGraphic>, InteropSupport.InsertedItemEvent>(Handle, 4L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionInsertEventArgs<IGraphic>>(Handle, 4L, value);
      }
    }
    /// <summary>Occurs just before an item is moved in the collection.</summary>
    /// <remarks>
    /// The item has not yet been moved. If the event handler throws an exception, the operation
    /// is canceled.
    /// </remarks>
    public override event EventHandler<CollectionMoveEventArgs> MovingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 5 belongs to MovingItem.
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5L, value);
      }
    }
    /// <summary>Occurs when an item has been moved in the collection.</summary>
    /// <remarks>
    /// Other items in the collection may have also moved if it is ordered.
    /// </remarks>
    public override event EventHandler<CollectionMoveEventArgs> MovedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 6 belongs to MovedItem.
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6L, value);
      }
    }
    /// <summary>Occurs when an item is about to be removed from the collection.</summary>
    /// <remarks>
    /// The item has not yet been removed from the collection. If the event handler throws an
    /// exception, the operation is canceled.
    /// </remarks>
    public override event EventHandler<CollectionRemoveEventArgs<IGraphic>> RemovingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 7 belongs to RemovingItem.
        EventManager.Subscribe<CollectionRemoveEventArgs<IGraphic>, InteropSupport.RemovingItemEvent>(Handle, 7L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionRemoveEventArgs<IGraphic>>(Handle, 7L, value);
      }
    }
    /// <summary>Occurs when an item has been removed the collection.</summary>
    /// <remarks>
    /// The item has been removed from the collection. Other items in the collection may have
    /// moved if it is an ordered collection.
    /// </remarks>
    public override event EventHandler<CollectionRemoveEventArgs<IGraphic>> RemovedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 8 belongs to RemovedItem.
        EventManager.Subscribe<CollectionRemoveEventArgs<IGraphic>, InteropSupport.RemovedItemEvent>(Handle, 8L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionRemoveEventArgs<IGraphic>>(Handle, 8L, value);
      }
    }
    /// <summary>Occurs just before an item in the collection is replaced by another.</summary>
    /// <remarks>
    /// The item has not yet been replaced in the collection. If the event handler throws an
    /// exception, the operation is canceled.
    /// </remarks>
    public override event EventHandler<CollectionReplaceEventArgs<IGraphic>> ReplacingItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 9 belongs to ReplacingItem.
        EventManager.Subscribe<CollectionReplaceEventArgs<IGraphic>, InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionReplaceEventArgs<IGraphic>>(Handle, 9L, value);
      }
    }
    /// <summary>Occurs when an item in the collection has been replaced by another.</summary>
    public override event EventHandler<CollectionReplaceEventArgs<IGraphic>> ReplacedItem {
      add {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        // Slot 10 belongs to ReplacedItem.
        EventManager.Subscribe<CollectionReplaceEventArgs<IGraphic>, InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
      }
      remove {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        EventManager.Unsubscribe<CollectionReplaceEventArgs<IGraphic>>(Handle, 10L, value);
      }
    }
    /// <summary>Gets the number of items in the collection.</summary>
    public override int Count {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        int result;
        // The count is read from the native object on every access and is never cached. Callers
        // that loop should read it once, as CopyTo and GetEnumerator do.
        InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Get_Count(Conversion.ToHandle(this), out result);
        instanceData.ThrowIfError();
        return result;
      }
    }
    /// <summary>Gets whether the collection is read-only.</summary>
    public override bool IsReadOnly {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        bool result;
        InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Get_IsReadOnly(Conversion.ToHandle(this), out result);
        instanceData.ThrowIfError();
        return result;
      }
    }
    /// <summary>Gets the current capacity of the vector.</summary>
    public override long Capacity {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        long result;
        InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Get_Capacity(Conversion.ToHandle(this), out result);
        instanceData.ThrowIfError();
        return result;
      }
    }
    /// <summary>
    /// This is an int read from the native side rather than a bool. It pairs with
    /// SuspendChangedEvent and ResumeAndRaiseChangedEvent below.
    /// </summary>
    public override int ChangedEventSuspended {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        int result;
        InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out result);
        instanceData.ThrowIfError();
        return result;
      }
    }
    /// <summary>Gets the item at the specified index.</summary>
    public override IGraphic GetItem(int index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData result;
      // The index is passed through without a managed range check. An out-of-range index surfaces
      // as whatever error the native call reports through ThrowIfError.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out result);
      instanceData.ThrowIfError();
      // Native instance data is converted back to a managed IGraphic. The caller gets a wrapper
      // over the stored native item.
      return Conversion.GetObject<IGraphic>(result);
    }
    /// <summary>
    /// Adds an object to the end of the CollectionOfIGraphicPtr.
    /// </summary>
    /// <param name="value">
    /// The object to be added to the end of the CollectionOfIGraphicPtr. The value cannot be
    /// null.
    /// </param>
    /// <seealso cref="Remove" />
    /// <exception cref="ArgumentException"> if the type of the object is incorrect.</exception>
    public override void Add(IGraphic value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The value is cast to IObject to get its native handle, so it must be a type that wraps a
      // native object. The status from the native Add is checked inline, with no result value to
      // read.
      InteropSupport.MivaNix_GraphicCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphic__ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject) value)).ThrowIfError();
    }
    /// <summary>Removes all objects from the CollectionOfIGraphicPtr.</summary>
    /// <seealso cref="Remove" />
    public override void Clear() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_GraphicCollection_Clear_(Conversion.ToHandle(this)).ThrowIfError();
    }
    /// <summary>
    /// Determines whether an element is in the CollectionOfIGraphicPtr.
    /// </summary>
    /// <param name="item">
    /// The object to find in the collection. The value cannot be null.
    /// </param>
    /// <returns>
    /// true if value is found in the CollectionOfIGraphicPtr; otherwise, false.
    /// </returns>
    /// <seealso cref="IndexOf" />
    public override bool Contains(IGraphic item) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      bool result;
      // Membership is decided by the native side from the item's handle. The managed Equals
      // override plays no part.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphic__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle((IObject) item), out result);
      instanceData.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Searches for the specified object and returns the zero-based index of the first
    /// occurrence within the CollectionOfIGraphicPtr.
    /// </summary>
    /// <param name="item">
    /// The Object to locate. The value cannot be null.
    /// </param>
    /// <returns>
    /// The zero-based index of the first occurrence of value, if found; otherwise, -1.
    /// </returns>
    /// <seealso cref="Contains" />
    public override int IndexOf(IGraphic item) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      int result;
      // The result is the first matching index, or -1 when there is no match, as reported by the
      // native call.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphic__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle((IObject) item), out result);
      instanceData.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Inserts an element into the CollectionOfIGraphicPtr at the specified index.
    /// </summary>
    /// <param name="index">
    /// The zero-based index at which value should be inserted.
    /// </param>
    /// <param name="value">
    /// The object to insert. The value cannot be null.
    /// </param>
    public override void Insert(int index, IGraphic value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Range checking happens natively, before InsertingItem is raised. A bad index therefore
      // fails without that event being seen.
      InteropSupport.MivaNix_GraphicCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphic__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle((IObject) value)).ThrowIfError();
    }
    /// <summary>Sets the item at the specified index.</summary>
    public override void setItem(int index, IGraphic value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // This is the setter behind the indexer. The index and value go straight to the native call.
      InteropSupport.MivaNix_GraphicCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphic__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle((IObject) value)).ThrowIfError();
    }
    /// <summary>Moves the item at fromIndex to toIndex.</summary>
    /// <param name="fromIndex">The index of the item to move.</param>
    /// <param name="toIndex">The index to move it to.</param>
    public override void Move(int fromIndex, int toIndex) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Both indices go to the native side unchecked.
      InteropSupport.MivaNix_GraphicCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
    }
    /// <summary>
    /// Removes the first occurrence of a specific object from the CollectionOfIGraphicPtr.
    /// </summary>
    /// <param name="value">
    /// The object to remove from the CollectionOfIGraphicPtr. The value cannot be null.
    /// </param>
    /// <returns>true if item is successfully removed from the CollectionOfIGraphicPtr.</returns>
    /// <seealso cref="Add" />
    public override bool Remove(IGraphic value) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      bool result;
      // The native call reports through the out bool whether an item was actually removed. A
      // status error, by contrast, throws.
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphic__ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject) value), out result);
      instanceData.ThrowIfError();
      return result;
    }
    /// <summary>Removes the element at the specified index of the CollectionOfIGraphicPtr.</summary>
    /// <param name="index">The zero-based index of the element to remove.</param>
    /// <seealso cref="IndexOf" />
    public override void RemoveAt(int index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The index is validated only by the native call.
      InteropSupport.MivaNix_GraphicCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
    }
    /// <summary>Ensure that this collection can hold up to the specified number of items without further expanding its backing store.</summary>
    /// <param name="index">size of the internal buffer to reserve</param>
    /// <seealso cref="Capacity" />
    public override void Reserve(long index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Despite its name, the parameter is the capacity to reserve, not a position in the
      // collection.
      InteropSupport.MivaNix_GraphicCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
    }
    /// <summary>Returns a string representation of the CollectionOfIGraphicPtr.</summary>
    /// <returns>The string representation of the object.</returns>
    public override string ToString() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      IntPtr result;
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ToString_(Conversion.ToHandle(this), out result);
      instanceData.ThrowIfError();
      // The native string pointer is converted to a managed string.
      return Conversion.GetString(result);
    }
    /// <summary>
    /// Pairs with SuspendChangedEvent.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_GraphicCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    public override void SuspendChangedEvent() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // Pairs with ResumeAndRaiseChangedEvent.
      InteropSupport.MivaNix_GraphicCollection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    public override TypeMeta GetTypeMeta() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData result;
      InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out result);
      instanceData.ThrowIfError();
      return Conversion.GetObject<TypeMeta>(result);
    }
    public override int GetHashCode() {
      // Handle is cast to object so the null test is a plain reference comparison.
      if ((object) Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The hash comes from the native address. Two wrappers over the same native object therefore
      // hash alike, whatever managed instance they are.
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj) {
      if (!(obj is GraphicCollection other)) {
        return false;
      }
      // Only two GraphicCollections can be equal, and this compares their native addresses.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    /// <summary>Determines if two objects are equal.</summary>
    /// <param name="a">The first item to compare.</param>
    /// <param name="b">The second item to compare.</param>
    /// <returns>True if these items are equal, otherwise false.</returns>
    /// <remarks>This is a reference equality check.</remarks>
    public static bool operator ==(GraphicCollection a, GraphicCollection b) {
      // The casts to object keep these null tests from calling this operator again. Two nulls are
      // equal, and a null never equals a non-null.
      if ((object) a == null) {
        return (object) b == null;
      }
      // For non-null operands the result defers to Equals, which works through the native address.
      return a.Equals((object) b);
    }
    /// <summary>Determines if two objects are not equal.</summary>
    /// <param name="a">The first item to compare.</param>
    /// <param name="b">The second item to compare.</param>
    /// <returns>True if these items are not equal, otherwise false.</returns>
    /// <remarks>This is a reference inequality check.</remarks>
    public static bool operator !=(GraphicCollection a, GraphicCollection b) {
      // Defined as the exact negation of ==, so the two operators never disagree.
      return !(a == b);
    }
    /// <summary>
    /// Copies the elements of the collection to an array, starting at a particular array index.
    /// </summary>
    /// <param name="array">
    /// The one-dimensional Array that is the destination of the elements copied from this
    /// collection. The Array must have zero-based indexing.
    /// </param>
    /// <param name="arrayIndex">
    /// The zero-based index in array at which copying begins.
    /// </param>
    /// <exception cref="ArgumentNullException">array is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException">arrayIndex is less than 0.</exception>
    /// <exception cref="ArgumentOutOfRangeException">arrayIndex is greater than the length of array.</exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// the number of elements in the source collection is greater than the available space from
    /// arrayIndex to the end of the destination array.
    /// </exception>
    public override void CopyTo(IGraphic[] array, int arrayIndex) {
      // The checks run in order: a null array, then an index outside the array, then too little
      // room. Each one throws before any element is written, so a failed call leaves the array
      // untouched.
      if (array == null) {
        throw new System.ArgumentNullException("array");
      }
      // arrayIndex may equal array.Length. For example, with a 5-element array and arrayIndex 5,
      // an empty collection copies nothing and succeeds.
      if (arrayIndex < 0 || arrayIndex > array.Length) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // This checks the room from arrayIndex to the end of the array. For example, with Length 10,
      // arrayIndex 7 and Count 4, there are only 3 free slots, so the call throws.
      if (array.Length - arrayIndex < this.Count) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Count is read again here, and each GetItem below is a separate native call.
      int count = this.Count;
      for (int i = 0; i < count; ++i) {
        array[arrayIndex + i] = this.GetItem(i);
      }
    }
    /// <summary>Returns an enumerator that iterates through the collection.</summary>
    /// <returns>An enumerator for this collection.</returns>
    public override IEnumerator<IGraphic> GetEnumerator() {
      // The count is captured once, when enumeration first runs. Items added later are not
      // visited, and each step fetches its item by index through a native call.
      int count = this.Count;
      for (int i = 0; i < count; ++i) {
        yield return this.GetItem(i);
      } // end for
    } // end method GetEnumerator
    public override IGraphic this[int index] {
      get {
        // The indexer getter and setter just forward to GetItem and setItem.
        return this.GetItem(index);
      }
      set {
        this.setItem(index, value);
      }
    } // end indexer
    /// <summary>Adds the elements from the given collection to this collection.</summary>
    /// <param name="items">The collection of items to add.</param>
    public void AddRange(IEnumerable<IGraphic> items) {
      // A null sequence is rejected up front. An empty sequence adds nothing.
      if (items == null) {
        throw new System.ArgumentNullException("items");
      }
      // Items are added one at a time through Add, so each goes through its own native call. If
      // one fails partway, the items already added stay in the collection.
      foreach (IGraphic item in items) {
        this.Add(item);
      } // end foreach
    } // end method AddRange
    /// <summary>
    /// This is a debugger display helper that shows the collection's items as a flat array.
    /// </summary>
    internal class DebugView {
      private IEnumerable<IGraphic> _target;
      public DebugView(IEnumerable<IGraphic> t) {
        _target = t;
      }
      /// <summary>
      /// RootHidden shows the array elements directly under the collection, without an extra Items
      /// level.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
      public IGraphic[] Items {
        get {
         if (_target != null)
         {
               // ToArray enumerates the target, so viewing this in the debugger makes native calls
               // for the count and for each item.
               return System.Linq.Enumerable.ToArray(_target);
         }
         else
         {
               // A null target shows as an empty array rather than failing.
               return new MivaNix.IGraphic[] {};
         }
        }
      }
    }

    /// <summary>
    /// These are the Platform Invoke entry points and the native event bridges. Every native
    /// function returns an InstanceData status that callers must pass to ThrowIfError; results come
    /// back through out parameters.
    /// </summary>
    private class InteropSupport {
        
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Construct_(out InstanceData _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Construct_0_int64_t(
                        [In] long minimumCapacity, 
                        out InstanceData _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Get_Count(
                        [In] IntPtr instance, 
                        out int _OutResult_);
                
                /// <summary>
                /// MarshalAs I1 marshals the bool as a single byte. Without it, a bool is marshaled
                /// as a 4-byte value by default, and the native side would write a different size
                /// than the managed side reads.
                /// </summary>
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Get_IsReadOnly(
                        [In] IntPtr instance, 
                        [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Get_Capacity(
                        [In] IntPtr instance, 
                        out long _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Get_ChangedEventSuspended(
                        [In] IntPtr instance, 
                        out int _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Item_0_int32_tconst_(
                        [In] IntPtr instance, 
                        [In] int index, 
                        out InstanceData _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Add_0_const_std_shared_ptr_MivaNix_IGraphic__ref_(
                        [In] IntPtr instance, 
                        [In] IntPtr value);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Clear_(
                        [In] IntPtr instance);
                
                /// <summary>
                /// The out bool is one byte here too, for the same reason as IsReadOnly.
                /// </summary>
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Contains_0_const_std_shared_ptr_MivaNix_IGraphic__ref_const_(
                        [In] IntPtr instance, 
                        [In] IntPtr item, 
                        [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphic__ref_const_(
                        [In] IntPtr instance, 
                        [In] IntPtr item, 
                        out int _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphic__ref_(
                        [In] IntPtr instance, 
                        [In] int index, 
                        [In] IntPtr value);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphic__ref_(
                        [In] IntPtr instance, 
                        [In] int index, 
                        [In] IntPtr value);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Move_0_int32_t_1_int32_t(
                        [In] IntPtr instance, 
                        [In] int fromIndex, 
                        [In] int toIndex);
                
                /// <summary>
                /// The out bool is one byte here too, for the same reason as IsReadOnly.
                /// </summary>
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Remove_0_const_std_shared_ptr_MivaNix_IGraphic__ref_(
                        [In] IntPtr instance, 
                        [In] IntPtr value, 
                        [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_RemoveAt_0_int32_t(
                        [In] IntPtr instance, 
                        [In] int index);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Reserve_0_int64_t(
                        [In] IntPtr instance, 
                        [In] long index);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ToString_(
                        [In] IntPtr instance, 
                        out IntPtr _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ResumeAndRaiseChangedEvent_(
                        [In] IntPtr instance);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_SuspendChangedEvent_(
                        [In] IntPtr instance);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_GetTypeMeta_const_(
                        [In] IntPtr instance, 
                        out InstanceData _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Member_Get_SfItem(
                        out long _OutResult_);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_Member_Get_SfCount(
                        out long _OutResult_);
                
                /// <summary>
                /// This callback signature must match what the native side invokes: the sender and
                /// the changed-event arguments, both as instance data.
                /// </summary>
                public delegate void GraphicCollectionChangedEventCallback([In] InstanceData sender, [Out] InstanceData arg0);
                
                /// <summary>
                /// The release function pointer is passed along with the callback. subscriberId is
                /// the key that the matching Unsubscribe uses.
                /// </summary>
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ChangedEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionChangedEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ChangedEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionClearingEventCallback([In] InstanceData sender);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ClearingEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionClearingEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ClearingEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionClearedEventCallback([In] InstanceData sender);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ClearedEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionClearedEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ClearedEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                /// <summary>
                /// The int is the index and the instance data is the item. The delegate parameter
                /// order must match the native call order.
                /// </summary>
                public delegate void GraphicCollectionInsertingItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_InsertingItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionInsertingItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_InsertingItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionInsertedItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_InsertedItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionInsertedItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_InsertedItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                /// <summary>
                /// Both ints are indices: the first is the source and the second is the
                /// destination, as passed on to CollectionMoveEventArgs.
                /// </summary>
                public delegate void GraphicCollectionMovingItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] int arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_MovingItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionMovingItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_MovingItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionMovedItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] int arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_MovedItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionMovedItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_MovedItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionRemovingItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_RemovingItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionRemovingItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_RemovingItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionRemovedItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_RemovedItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionRemovedItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_RemovedItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                /// <summary>
                /// The first value is the index. The two instance-data values are the items, passed
                /// to CollectionReplaceEventArgs in the same order.
                /// </summary>
                public delegate void GraphicCollectionReplacingItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1, 
                        [Out] InstanceData arg2);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ReplacingItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionReplacingItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ReplacingItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
                
                public delegate void GraphicCollectionReplacedItemEventCallback(
                        [In] InstanceData sender, 
                        [Out] int arg0, 
                        [Out] InstanceData arg1, 
                        [Out] InstanceData arg2);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ReplacedItemEvent_Subscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId, 
                        [In] GraphicCollectionReplacedItemEventCallback callback, 
                        [In] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.Core.ffi.dll")]
                public static extern InstanceData MivaNix_GraphicCollection_ReplacedItemEvent_Unsubscribe(
                        [In] IntPtr instance, 
                        [In] long subscriberId);
        /// <summary>
        /// This bridges native change callbacks to managed handlers registered through the event
        /// manager.
        /// </summary>
        public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
            /// <summary>
            /// The delegate is held in a field so it stays reachable for as long as this handler
            /// object lives. A delegate handed to native code that is then collected would leave
            /// the native side calling freed memory.
            /// </summary>
            private GraphicCollectionChangedEventCallback callback;
            public ChangedEvent() : 
                    base() {
                // The callback is created once in the constructor. Every Subscribe then passes the
                // same delegate instance.
                this.callback = new GraphicCollectionChangedEventCallback((InstanceData sender, InstanceData arg0) => {
                            // The sender and arguments are converted from native instance data
                            // before handlers run.
                            this.Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                        });
            }
            /// <summary>
            /// The release function pointer comes from the base class and is handed to native code
            /// unchanged.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class ClearingEvent : InteropEventHandler<System.EventArgs> {
            private GraphicCollectionClearingEventCallback callback;
            public ClearingEvent() : 
                    base() {
                this.callback = new GraphicCollectionClearingEventCallback((InstanceData sender) => {
                            // Clearing carries no data, so EventArgs.Empty is raised.
                            this.Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class ClearedEvent : InteropEventHandler<System.EventArgs> {
            private GraphicCollectionClearedEventCallback callback;
            public ClearedEvent() : 
                    base() {
                this.callback = new GraphicCollectionClearedEventCallback((InstanceData sender) => {
                            // Cleared carries no data either, so EventArgs.Empty is raised.
                            this.Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<IGraphic>> {
            private GraphicCollectionInsertingItemEventCallback callback;
            public InsertingItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionInsertingItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1) => {
                            // The index arrives as a plain int. Only the item needs converting
                            // from instance data.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<IGraphic>> {
            private GraphicCollectionInsertedItemEventCallback callback;
            public InsertedItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionInsertedItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1) => {
                            // This is built the same way as InsertingItemEvent's arguments, but it
                            // is raised after the insertion.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
            private GraphicCollectionMovingItemEventCallback callback;
            public MovingItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionMovingItemEventCallback((InstanceData sender, Int32 arg0, Int32 arg1) => {
                            // Both indices pass straight through without conversion.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
            private GraphicCollectionMovedItemEventCallback callback;
            public MovedItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionMovedItemEventCallback((InstanceData sender, Int32 arg0, Int32 arg1) => {
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<IGraphic>> {
            private GraphicCollectionRemovingItemEventCallback callback;
            public RemovingItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionRemovingItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1) => {
                            // The index and the item being removed are raised before the removal.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<IGraphic>> {
            private GraphicCollectionRemovedItemEventCallback callback;
            public RemovedItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionRemovedItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1) => {
                            // The same index and item are raised after the removal.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<IGraphic>> {
            private GraphicCollectionReplacingItemEventCallback callback;
            public ReplacingItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionReplacingItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2) => {
                            // arg1 and arg2 are passed in the order the native side supplies them,
                            // so swapping them would swap the two items handlers see.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1), Conversion.GetObject<IGraphic>(arg2)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
        public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<IGraphic>> {
            private GraphicCollectionReplacedItemEventCallback callback;
            public ReplacedItemEvent() : 
                    base() {
                this.callback = new GraphicCollectionReplacedItemEventCallback((InstanceData sender, Int32 arg0, InstanceData arg1, InstanceData arg2) => {
                            // This matches ReplacingItemEvent's conversion, but it runs after the
                            // replacement.
                            this.Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<IGraphic>(arg0, Conversion.GetObject<IGraphic>(arg1), Conversion.GetObject<IGraphic>(arg2)));
                        });
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                instanceData.ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                InstanceData instanceData = InteropSupport.MivaNix_GraphicCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
                instanceData.ThrowIfError();
            }
        }
    }
  }
}
