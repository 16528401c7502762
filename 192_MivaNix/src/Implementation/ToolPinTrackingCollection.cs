/*
 * Wraps a collection of ToolPin objects that lives in native code, so managed callers can use it
 * both as an index-ordered list and as a string-keyed dictionary. Each member first checks that a
 * native handle is present, then calls the matching exported function in the nested InteropSupport
 * class. Objects cross the boundary through Conversion.ToHandle, and results come back as managed
 * objects or strings through Conversion.GetObject and Conversion.GetString. Events run in the
 * opposite direction: adding a handler registers a numbered slot with EventManager, and the
 * handler class named in that call gives the native library a callback that raises the managed
 * event. CopyTo, enumeration, the indexers, AddRange and the key/value Contains are built in
 * managed code only from Count, GetItem, TryGetValue and TryGetByIndex, so every element they
 * touch costs at least one native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.Implementation {
    using EventArgs = System.EventArgs;
  /// <summary>
  /// The wrapper keeps no collection data of its own; its only state is the native handle. Equality
  /// and hashing both use the handle's native address, so two wrapper objects around one native
  /// instance act as the same collection.
  /// </summary>
  public sealed class ToolPinTrackingCollection : TrackingCollectionOfToolPinPtr, Cognex.Rbbt.IObject
  #region Properties and Methods
  {
    /// <summary>
    /// The only field. Every member treats null here as disposed and throws ObjectDisposedException
    /// before calling native code. Within this class it is assigned only by the constructors.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    /// Exposes the same handle through the interface type; GetHashCode and Equals read Address
    /// through this property rather than through the field.
    /// </summary>
    public override IInteropHandle Handle { get { return _interopHandle; } }
    /// <summary>
    /// Construct a new ToolPinTrackingCollection collection
    /// </summary>
    public ToolPinTrackingCollection() {
      // The native constructor returns a status and writes the new instance to an out value.
      // ThrowIfError runs on the status before the handle is wrapped, so the wrapper is only
      // finished once that call has returned. With no pin mode argument, the PinMode value is
      // whatever the native side chooses, and it can be read back through PinMode.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Construct_(
        out var _OutResult_
      ).ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Construct a new ToolPinTrackingCollection collection with the given pin mode
    /// </summary>
    public ToolPinTrackingCollection(PinModeConstants pinMode) {
      // The enum is passed to native code by value. This is the only place in the class where a
      // caller picks the pin mode, because PinMode has no setter.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Construct_0_MivaNix_PinModeConstants(
        pinMode,
        out var _OutResult_
      ).ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Adopts a handle that already exists, without making a native call. If the handle is null,
    /// the object can still be created, but every member except the equality operators will then
    /// throw ObjectDisposedException.
    /// </summary>
    internal ToolPinTrackingCollection(InteropHandle handle) {
      this._interopHandle = handle;
    }    
    
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed {
      // The subscription is keyed by this handle and slot 0. The second type argument names the
      // handler class that knows which native subscribe and unsubscribe exports to call. Each
      // event in this class has its own slot, from 0 for Changed up to 11 for
      // TrackedItemNameChanging, and its add and remove accessors must use the same number.
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      // Removal passes the same handle and slot 0, with only the event-args type. Because the
      // handle is checked first, removing a handler from a wrapper with no handle throws instead
      // of doing nothing.
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override event EventHandler<EventArgs> Clearing {
      // Slot 1. The native Clearing callback carries only the sender, so ClearingEvent gives
      // handlers EventArgs.Empty.
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override event EventHandler<EventArgs> Cleared {
      // Slot 2. Like Clearing, the native callback has no payload, and ClearedEvent raises the
      // event with EventArgs.Empty.
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
      }
    }
    /// <summary>
    /// Slot 3. The handler class builds a CollectionInsertEventArgs from the int and the ToolPin
    /// that the native callback supplies.
    /// </summary>
    public override event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertingItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionInsertEventArgs<ToolPin>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionInsertEventArgs<ToolPin>>(Handle, 3, value);
      }
    }
    /// <summary>
    /// Slot 4. InsertingItem and InsertedItem share an args type but not a slot, so a handler added
    /// to one is never called for the other.
    /// </summary>
    public override event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertedItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionInsertEventArgs<ToolPin>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionInsertEventArgs<ToolPin>>(Handle, 4, value);
      }
    }
    /// <summary>
    /// Slot 5. The move args hold only the two ints from the native callback and no ToolPin.
    /// </summary>
    public override event EventHandler<CollectionMoveEventArgs> MovingItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
      }
    }
    /// <summary>
    /// Slot 6, the counterpart of MovingItem with the same two-int args.
    /// </summary>
    public override event EventHandler<CollectionMoveEventArgs> MovedItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
      }
    }
    /// <summary>
    /// Slot 7. The handler class builds CollectionRemoveEventArgs from an int and a converted
    /// ToolPin.
    /// </summary>
    public override event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovingItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionRemoveEventArgs<ToolPin>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionRemoveEventArgs<ToolPin>>(Handle, 7, value);
      }
    }
    /// <summary>
    /// Slot 8, with the same args construction as RemovingItem.
    /// </summary>
    public override event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovedItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionRemoveEventArgs<ToolPin>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionRemoveEventArgs<ToolPin>>(Handle, 8, value);
      }
    }
    /// <summary>
    /// Slot 9. The args hold an int and two ToolPin objects, converted from native instances in the
    /// order the callback gives them.
    /// </summary>
    public override event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacingItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionReplaceEventArgs<ToolPin>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionReplaceEventArgs<ToolPin>>(Handle, 9, value);
      }
    }
    /// <summary>
    /// Slot 10, built the same way as ReplacingItem.
    /// </summary>
    public override event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacedItem {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CollectionReplaceEventArgs<ToolPin>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CollectionReplaceEventArgs<ToolPin>>(Handle, 10, value);
      }
    }
    /// <summary>
    /// Slot 11. Unlike the collection events, the args object is not built here; the native
    /// callback supplies it as an instance that Conversion.GetObject converts.
    /// </summary>
    public override event EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging {
      add {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.TrackedItemNameChangingEvent>(Handle, 11, value);
      }
      remove {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 11, value);
      }
    }

    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override int Count {
      get { 
        // Count is read from native code on every call and never cached. CopyTo and GetEnumerator
        // use it to size their loops, so each of those calls adds at least one more crossing into
        // native code.
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_Count(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return _OutResult_;
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override bool IsReadOnly {
      get { 
        // A native bool that is marshalled as one byte (see the I1 attribute on the import).
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_IsReadOnly(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return _OutResult_;
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override long Capacity {
      get { 
        // Returned as a 64-bit value, while Count is a 32-bit int; Reserve also takes a long.
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_Capacity(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return _OutResult_;
      }
    }
    public ITool Parent {
      get {
        // The getter converts the returned native instance to ITool through Conversion.GetObject.
        // The setter sends native code only the handle of the new value.
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_Parent(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return Conversion.GetObject<ITool>(_OutResult_);
      }
      set {
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Set_Parent(
          Conversion.ToHandle(this),
          Conversion.ToHandle(value)
        ).ThrowIfError();
      }
    }
    public PinModeConstants PinMode {
      get {
        // Read-only in managed code. Its value comes either from the pin-mode constructor or from
        // the native default.
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_PinMode(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return _OutResult_;
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override int ChangedEventSuspended {
      get {
        // Exposed as an int, not a bool, read straight from native state. SuspendChangedEvent and
        // ResumeAndRaiseChangedEvent are the managed calls that change that state.
        if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Get_ChangedEventSuspended(
          Conversion.ToHandle(this),
          out var _OutResult_
        ).ThrowIfError();
        return _OutResult_;
      }
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override bool ContainsKey(string key) {
      // The key is marshalled as a UTF-8 string, as in every key-taking import in this class.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ContainsKey_0_const_std_string_ref_const_(
        Conversion.ToHandle(this),
        key,
        out var _OutResult_
      ).ThrowIfError();
      return _OutResult_;
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override string Key(int index) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // The native side returns a string pointer rather than a string, and Conversion.GetString
      // turns it into a managed string.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Key_0_int32_tconst_(
        Conversion.ToHandle(this),
        index,
        out var _OutResult_
      ).ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override ToolPin GetItemByKey(string key) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // The string indexer calls this, so this[key] and GetItemByKey behave the same for missing
      // or bad keys, whatever the native call does in that case.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Item_0_const_std_string_ref_const_(
        Conversion.ToHandle(this),
        key,
        out var _OutResult_
      ).ThrowIfError();
      return Conversion.GetObject<ToolPin>(_OutResult_);
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override bool TryGetValue(string key, out ToolPin value) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // Both outputs come from one native call. The value is always assigned through
      // Conversion.GetObject before the bool is returned, even when the lookup reports false.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        key,
        out var _Out_value,
        out var _OutResult_
      ).ThrowIfError();
      value = Conversion.GetObject<ToolPin>(_Out_value);
      return _OutResult_;
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override bool TryGetByIndex(int index, out string key, out ToolPin value) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // One native call returns the key pointer, the item and a bool. Both outputs are converted
      // before the bool is returned, and CopyTo for key/value pairs relies on that bool to decide
      // whether to write a slot.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        index,
        out var _Out_key,
        out var _Out_value,
        out var _OutResult_
      ).ThrowIfError();
      key = Conversion.GetString(_Out_key);
      value = Conversion.GetObject<ToolPin>(_Out_value);
      return _OutResult_;
    }
    /// <summary>
    /// The basis for the int indexer getter, both CopyTo overloads' list form, and the enumerator.
    /// Each element they read is one call here.
    /// </summary>
    public override ToolPin GetItem(int index) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Item_0_int32_tconst_(
        Conversion.ToHandle(this),
        index,
        out var _OutResult_
      ).ThrowIfError();
      return Conversion.GetObject<ToolPin>(_OutResult_);
    }
    public override void Add(ToolPin value) {
      // The item is passed to native code as a handle, and any check on it happens there. AddRange
      // calls this once for each item.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Add_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        Conversion.ToHandle(value)
      ).ThrowIfError();
    }
    /// <summary>
    /// Clears the current collection of all ToolPins
    /// </summary>
    public override void Clear() {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // A single native call empties the collection, instead of a removal per item.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Clear_(
        Conversion.ToHandle(this)
      ).ThrowIfError();
    }
    /// <summary>
    /// Does this collection contain the specified item?
    /// </summary>
    public override bool Contains(ToolPin item) {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // Membership is decided in native code from the item's handle. This overload is separate
      // from the key/value Contains, which works through TryGetValue.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Contains_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(
        Conversion.ToHandle(this),
        Conversion.ToHandle(item),
        out var _OutResult_
      ).ThrowIfError();
      return _OutResult_;
    }
    public override int IndexOf(ToolPin item) {
      // Looks up the position in native code by handle. The int result is returned exactly as
      // native code gives it.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(
        Conversion.ToHandle(this),
        Conversion.ToHandle(item),
        out var _OutResult_
      ).ThrowIfError();
      return _OutResult_;
    }
    public override void Insert(int index, ToolPin value) {
      // Index and item handle go to native code together, and any range check on the index is done
      // there.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        index,
        Conversion.ToHandle(value)
      ).ThrowIfError();
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override void setItem(int index, ToolPin value) {
      // The lowercase name is used as it stands. The int indexer setter forwards here, so list[i]
      // = x and setItem(i, x) are the same call.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        index,
        Conversion.ToHandle(value)
      ).ThrowIfError();
    }
    public override void Move(int fromIndex, int toIndex) {
      // Both indices are forwarded to native code unchanged; this wrapper does no range checks.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Move_0_int32_t_1_int32_t(
        Conversion.ToHandle(this),
        fromIndex,
        toIndex
      ).ThrowIfError();
    }
    public override bool Remove(ToolPin value) {
      // Removes by item handle. Remove(string) removes by name or ID text instead; both return the
      // native bool.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Remove_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        Conversion.ToHandle(this),
        Conversion.ToHandle(value),
        out var _OutResult_
      ).ThrowIfError();
      return _OutResult_;
    }
    public override void RemoveAt(int index) {
      // Removes by position, and it has no result value, unlike the two Remove overloads.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_RemoveAt_0_int32_t(
        Conversion.ToHandle(this),
        index
      ).ThrowIfError();
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override bool Remove(string nameOrID) {
      // This string overload is marshalled as UTF-8, like the keys. The native bool tells whether
      // anything was removed.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Remove_0_const_std_string_ref_(
        Conversion.ToHandle(this),
        nameOrID,
        out var _OutResult_
      ).ThrowIfError();
      return _OutResult_;
    }
    public override void Reserve(long index) {
      // The long parameter, named index here, is forwarded unchanged to the native Reserve export.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_Reserve_0_int64_t(
        Conversion.ToHandle(this),
        index
      ).ThrowIfError();
    }
    public override void ResumeAndRaiseChangedEvent() {
      // Has no managed logic of its own. The suspended state that this call and
      // SuspendChangedEvent change lives in native code and can be read through
      // ChangedEventSuspended.
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ResumeAndRaiseChangedEvent_(
        Conversion.ToHandle(this)
      ).ThrowIfError();
    }
    /// <summary>
    /// {@inheritdoc/}
    /// </summary>
    public override void SuspendChangedEvent() {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // Forwards to native code; the effect shows up in ChangedEventSuspended.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_SuspendChangedEvent_(
        Conversion.ToHandle(this)
      ).ThrowIfError();
    }
    /// <summary>
    /// Returns the metatype implementation for this ToolPinTrackingCollection
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The metadata object is created from the returned instance through Conversion.GetObject,
      // the same path used for ToolPin results.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_GetTypeMeta_const_(
        Conversion.ToHandle(this),
        out var _OutResult_
      ).ThrowIfError();
      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }
    public override string ToString() {
      if (this._interopHandle == null) throw new ObjectDisposedException("Handle");
      // The text comes from native code as a pointer converted by Conversion.GetString. Because of
      // the handle check, a wrapper with no handle throws here instead of printing.
      InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ToString_(
        Conversion.ToHandle(this),
        out var _OutResult_
      ).ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }

    public override int GetHashCode()
    {
      // The hash depends only on the native address, so wrappers that Equals treats as equal
      // always have equal hashes. A wrapper with no handle throws instead of returning a value.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Equality rests on the native address. Two wrappers created separately around the same native
    /// instance therefore compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      // The pattern test rejects null and any other type. The hash comparison is a quick reject,
      // and the address comparison gives the final answer. If either wrapper has no handle, its
      // GetHashCode call throws ObjectDisposedException.
      if (!(obj is ToolPinTrackingCollection other)) return false;
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    public static bool operator ==(ToolPinTrackingCollection a, ToolPinTrackingCollection b)
    {
      // Casting to object makes the null tests plain reference comparisons, so this overload is
      // not called again recursively. Traced cases: both null gives true; a null with b set gives
      // false; a set calls a.Equals(b), and that returns false when b is null.
      if (a != (object)null)
        return a.Equals(b);

      return b == (object)null;
    }

    public static bool operator !=(ToolPinTrackingCollection a, ToolPinTrackingCollection b)
    {
      // Defined as the negation of == so the two operators cannot disagree.
      return !(a == b);
    }



    #endregion

    #region IList<T>
    public override void CopyTo(ToolPin[] array, int arrayIndex) {
      // Follows the usual ICollection rules: a null array throws ArgumentNullException, and
      // arrayIndex may range from 0 up to array.Length.
      if (array == null) {
        throw new System.ArgumentNullException("array");
      }
      if ((arrayIndex < 0) || (arrayIndex > array.Length)) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }

      // Checks for room before anything is written. For example, an array of length 5 with
      // arrayIndex 2 has 3 free slots. A Count of 3 fills indices 2, 3 and 4, while a Count of 4
      // throws and leaves the array unchanged.
      if (array.Length - arrayIndex < Count) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Count is read again here, and each element costs one GetItem call into native code.
      for (int count = Count, i = 0; i < count; i++) {
        array[arrayIndex + i] = GetItem(i);
      }
    }
    public override System.Collections.Generic.IEnumerator<ToolPin> GetEnumerator() {
      // Nothing runs until the first MoveNext. Count is read at that point and held for the rest
      // of the loop, so items added during enumeration are not visited, and each step fetches one
      // item from native code.
      for (int count = Count, i = 0; i < count; i++) {
        yield return GetItem(i);
      }
    }
    /// <summary>
    /// Both accessors forward straight to GetItem and setItem, so indexing has the same native cost
    /// and rules as those methods.
    /// </summary>
    public override ToolPin this[int index] {
      get {
        return GetItem(index);
      }
      set {
        setItem(index, value);
      }
    }
    public void AddRange(System.Collections.Generic.IEnumerable<ToolPin> items) {
      // The null check happens before any item is added. After that the items go in one Add at a
      // time with no rollback, so if an Add throws midway, the items already added stay in the
      // collection.
      if (items == null) {
        throw new System.ArgumentNullException("items");
      }
      foreach (var item in items) {
        Add(item);
      }
    }
    #endregion
    #region IDictionary<string, T>
    public override bool Contains(KeyValuePair<string, ToolPin> item) {
      ToolPin value;
      // A missing key returns false without comparing anything; only a found key goes on to the
      // value comparison.
      if (!TryGetValue(item.Key, out value)) {
        return false;
      }
      // The default comparer uses ToolPin's own Equals, whatever that type defines. This is
      // separate from the address-based equality of this collection class.
      return System.Collections.Generic.EqualityComparer<ToolPin>.Default.Equals(value, item.Value);
    }
    public override void CopyTo(KeyValuePair<string, ToolPin>[] array, int arrayIndex) {
      if (array == null) {
        // Same range rules as the list CopyTo. The differences are that the texts passed to the
        // exceptions are messages, and a too-small array throws ArgumentException.
        throw new System.ArgumentNullException("Array is null");
      }
      if ((arrayIndex < 0) || (arrayIndex > array.Length)) {
        throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
      }
      if (array.Length - arrayIndex < Count) {
        throw new System.ArgumentException("Array is too small");
      }

      // Count is read again here, and each pair costs one TryGetByIndex call into native code.
      for (int count = Count, i = 0; i < count; i++) {
        string key;
        ToolPin value;
        // The destination index moves forward only when TryGetByIndex succeeds, so the pairs
        // written are packed together. For example, with arrayIndex 1 and three entries where the
        // middle lookup fails, pairs go to slots 1 and 2, and slot 3 keeps its old contents.
        if (TryGetByIndex(i, out key, out value)) {
          array[arrayIndex++] = new KeyValuePair<string, ToolPin>(key, value);
        }
      }
    }
    /// <summary>
    /// Get-only. Lookup by key goes through GetItemByKey, and there is no keyed setter.
    /// </summary>
    public override ToolPin this[string key] {
      get {
        return GetItemByKey(key);
      }
    }
    /// <summary>
    /// Used by the debugger to view collection contents
    /// </summary>
    internal class DebugView {
      /// <summary>
      /// Holds the sequence given to the constructor; the Items property reads it.
      /// </summary>
      private IEnumerable<ToolPin> _target;

      public DebugView(System.Collections.Generic.IEnumerable<ToolPin> t) {
        _target = t;
      }

      /// <summary>
      /// RootHidden makes a debugger show the array's elements directly, with no separate Items
      /// node above them.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public ToolPin[] Items {
        get {
          // A null target shows as an empty array. Otherwise ToArray enumerates the collection,
          // which makes one native call for each element whenever the debugger evaluates this.
          return _target == null ? new ToolPin[0] : _target.ToArray();
        }
      }
    }
    #endregion

    
    #region Collection<T> interop support code
    /// <summary>
    /// Holds every native import for the class. Each import returns an InstanceData status that
    /// callers check with ThrowIfError. Instances are passed in as nint handles, objects come back
    /// as InstanceData, strings come back as pointers, bools are marshalled as single bytes, and
    /// strings sent to native code are encoded as UTF-8.
    /// </summary>
    private class InteropSupport {
      
      
      /// <summary>
      /// The parameterless native constructor. The new instance comes back through the out value,
      /// separately from the returned status.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Construct_(
        out InstanceData _OutResult_
      );
      
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Construct_0_MivaNix_PinModeConstants(
        PinModeConstants pinMode,
        out InstanceData _OutResult_
      );
      
      /// <summary>
      /// The property getters from here on share one shape: the instance handle goes in, and a
      /// typed out value comes back.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_Count(
        nint instance,
        out int _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_IsReadOnly(
        nint instance,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_Capacity(
        nint instance,
        out long _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_Parent(
        nint instance,
        out InstanceData _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_PinMode(
        nint instance,
        out PinModeConstants _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Get_ChangedEventSuspended(
        nint instance,
        out int _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Set_Parent(
        nint instance,
        nint newValue
      );
      
      /// <summary>
      /// The key and name parameters use LPUTF8Str, so the string is encoded as UTF-8 rather than
      /// the platform's default encoding.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ContainsKey_0_const_std_string_ref_const_(
        nint instance,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string key,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      /// <summary>
      /// The string result arrives as a raw pointer; the managed side converts it with
      /// Conversion.GetString.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Key_0_int32_tconst_(
        nint instance,
        int index,
        out nint _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Item_0_const_std_string_ref_const_(
        nint instance,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string key,
        out InstanceData _OutResult_
      );
      
      /// <summary>
      /// Two outputs beside the bool: the found item as an InstanceData, and the bool itself as one
      /// byte.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string key,
        out InstanceData value,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        int index,
        out nint key,
        out InstanceData value,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Item_0_int32_tconst_(
        nint instance,
        int index,
        out InstanceData _OutResult_
      );
      
      /// <summary>
      /// Object arguments are passed as the nint handle that Conversion.ToHandle produces, not as
      /// managed references.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Add_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        nint value
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Clear_(
        nint instance
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Contains_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(
        nint instance,
        nint item,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_const_(
        nint instance,
        nint item,
        out int _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        int index,
        nint value
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        int index,
        nint value
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Move_0_int32_t_1_int32_t(
        nint instance,
        int fromIndex,
        int toIndex
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Remove_0_const_std_shared_ptr_MivaNix_Implementation_ToolPin__ref_(
        nint instance,
        nint value,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_RemoveAt_0_int32_t(
        nint instance,
        int index
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Remove_0_const_std_string_ref_(
        nint instance,
        [MarshalAs(UnmanagedType.LPUTF8Str)]string nameOrID,
        [MarshalAs(UnmanagedType.I1)]out bool _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Reserve_0_int64_t(
        nint instance,
        long index
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ResumeAndRaiseChangedEvent_(
        nint instance
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_SuspendChangedEvent_(
        nint instance
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_GetTypeMeta_const_(
        nint instance,
        out InstanceData _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ToString_(
        nint instance,
        out nint _OutResult_
      );
      
      /// <summary>
      /// Takes no instance handle and returns a single long through the out value.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Member_Get_SfItem(
        out long _OutResult_
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_Member_Get_SfCount(
        out long _OutResult_
      );
      
      /// <summary>
      /// Registers a callback for one subscriber ID. The delegate is marshalled as a function
      /// pointer, and the releaseGCHandle pointer comes from the handler base class and is passed
      /// through unchanged.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ChangedEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionChangedEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ChangedEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Turns native Changed callbacks into calls to Raise. The delegate is kept in a field so
      /// that the managed reference lasts as long as this handler object. Without that reference,
      /// the garbage collector could reclaim a delegate that native code still holds.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
        ToolPinTrackingCollectionChangedEventCallback callback;
        public ChangedEvent() {
          // Both the sender and the args arrive as native instances, and each is converted with
          // Conversion.GetObject before Raise is called.
          callback = (sender, arg0) => {
            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          // Passes the stored delegate, not a new lambda, so native code always calls the instance
          // that the field keeps alive.
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Its signature must match the native callback exactly, with a sender instance and one args
      /// instance.
      /// </summary>
      public delegate void ToolPinTrackingCollectionChangedEventCallback(
        InstanceData sender,
        [Out] InstanceData arg0
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ClearingEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionClearingEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ClearingEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// The native callback carries only the sender, so the event is raised with EventArgs.Empty.
      /// The field keeps the delegate alive, as in ChangedEvent.
      /// </summary>
      public class ClearingEvent : InteropEventHandler<EventArgs> {
        ToolPinTrackingCollectionClearingEventCallback callback;
        public ClearingEvent() {
          callback = (sender) => {
            Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionClearingEventCallback(
        InstanceData sender
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ClearedEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionClearedEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ClearedEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Same shape as ClearingEvent: a sender-only callback that is raised with EventArgs.Empty.
      /// </summary>
      public class ClearedEvent : InteropEventHandler<EventArgs> {
        ToolPinTrackingCollectionClearedEventCallback callback;
        public ClearedEvent() {
          callback = (sender) => {
            Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionClearedEventCallback(
        InstanceData sender
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_InsertingItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionInsertingItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_InsertingItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// The args are built here from the callback's int and a ToolPin converted from the second
      /// instance, in that order.
      /// </summary>
      public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<ToolPin>> {
        ToolPinTrackingCollectionInsertingItemEventCallback callback;
        public InsertingItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionInsertingItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_InsertedItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionInsertedItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_InsertedItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Built the same way as InsertingItemEvent, but it subscribes through the InsertedItem
      /// exports.
      /// </summary>
      public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<ToolPin>> {
        ToolPinTrackingCollectionInsertedItemEventCallback callback;
        public InsertedItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionInsertEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionInsertedItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_MovingItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionMovingItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_MovingItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Both ints go unchanged into CollectionMoveEventArgs, and no object conversion is needed
      /// apart from the sender.
      /// </summary>
      public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
        ToolPinTrackingCollectionMovingItemEventCallback callback;
        public MovingItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionMovingItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] int arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_MovedItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionMovedItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_MovedItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Same two-int construction as MovingItemEvent, wired to the MovedItem exports.
      /// </summary>
      public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
        ToolPinTrackingCollectionMovedItemEventCallback callback;
        public MovedItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionMoveEventArgs(arg0, arg1));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionMovedItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] int arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_RemovingItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionRemovingItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_RemovingItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// The args are built from the int and a converted ToolPin, like the insert events, but use
      /// the remove args type.
      /// </summary>
      public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ToolPin>> {
        ToolPinTrackingCollectionRemovingItemEventCallback callback;
        public RemovingItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionRemovingItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_RemovedItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionRemovedItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_RemovedItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Same construction as RemovingItemEvent, subscribed through the RemovedItem exports.
      /// </summary>
      public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<ToolPin>> {
        ToolPinTrackingCollectionRemovedItemEventCallback callback;
        public RemovedItemEvent() {
          callback = (sender, arg0, arg1) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionRemoveEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionRemovedItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ReplacingItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionReplacingItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ReplacingItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// The callback supplies an int followed by two instances. Both are converted to ToolPin and
      /// passed to CollectionReplaceEventArgs in the order they arrive.
      /// </summary>
      public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ToolPin>> {
        ToolPinTrackingCollectionReplacingItemEventCallback callback;
        public ReplacingItemEvent() {
          callback = (sender, arg0, arg1, arg2) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1), Conversion.GetObject<ToolPin>(arg2)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionReplacingItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1,
        [Out] InstanceData arg2
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ReplacedItemEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionReplacedItemEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_ReplacedItemEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// Same three-argument construction as ReplacingItemEvent, wired to the ReplacedItem exports.
      /// </summary>
      public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<ToolPin>> {
        ToolPinTrackingCollectionReplacedItemEventCallback callback;
        public ReplacedItemEvent() {
          callback = (sender, arg0, arg1, arg2) => {
            Raise(Conversion.GetObject<object>(sender), new CollectionReplaceEventArgs<ToolPin>(arg0, Conversion.GetObject<ToolPin>(arg1), Conversion.GetObject<ToolPin>(arg2)));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      public delegate void ToolPinTrackingCollectionReplacedItemEventCallback(
        InstanceData sender,
        [Out] int arg0,
        [Out] InstanceData arg1,
        [Out] InstanceData arg2
      );
      
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_TrackedItemNameChangingEvent_Subscribe(
        nint instance,
        long subscriberId,
        ToolPinTrackingCollectionTrackedItemNameChangingEventCallback callback,
        nint releaseGCHandle
      );

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_ToolPinTrackingCollection_TrackedItemNameChangingEvent_Unsubscribe(
        nint instance,
        long subscriberId
      );

      /// <summary>
      /// The args arrive as a native instance and are converted whole with Conversion.GetObject,
      /// not built from separate values.
      /// </summary>
      public class TrackedItemNameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs> {
        ToolPinTrackingCollectionTrackedItemNameChangingEventCallback callback;
        public TrackedItemNameChangingEvent() {
          callback = (sender, arg0) => {
            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
          };
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_TrackedItemNameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_Implementation_ToolPinTrackingCollection_TrackedItemNameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// Must match the native name-changing callback: a sender instance followed by one args
      /// instance.
      /// </summary>
      public delegate void ToolPinTrackingCollectionTrackedItemNameChangingEventCallback(
        InstanceData sender,
        [Out] InstanceData arg0
      );
    }
    #endregion


  }
}
