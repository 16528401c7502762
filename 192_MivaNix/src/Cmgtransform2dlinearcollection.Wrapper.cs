/*
 * Wraps a list of Transform2DLinear objects that lives in native code, exposing it as a managed
 * collection through an opaque interop handle. Most members check that the handle is present, call
 * an exported native function with the handle's pointer, turn the returned status into an
 * exception with ThrowIfError, and only then convert the out value into an int, bool, string or
 * wrapper object. The eleven collection events keep no managed delegate fields. Their add and
 * remove accessors register handlers with the interop EventManager under a numeric slot, and
 * nested bridge classes turn native callbacks into managed event arguments. Enumeration, copying,
 * indexing and AddRange are built in managed code on top of Count, GetItem, setItem and Add.
 */
namespace MivaNix
{
  /// <summary>
  /// Transform2DLinearCollection.
  /// </summary>
  public sealed class Transform2DLinearCollection : MivaNix.Implementation.CollectionOfTransform2DLinearPtr
    , Cognex.Rbbt.IObject {
  /// <summary>
  /// The interop handle.
  /// </summary>
  private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

  /// <inheritdoc />
  public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }


        /// <summary>
        /// Initializes a new instance of the <see cref="Transform2DLinearCollection"/> class.
        /// </summary>
        /// 
        /// <exception cref="System.OutOfMemoryException">Occurs when memory allocation failed.</exception>
        /// <exception cref="System.UnauthorizedAccessException">Occurs when there is an SEH exception thrown from C++ code. Details are written to a log file on a disk.</exception>
  public Transform2DLinearCollection() {


// Asks native code to create an empty collection. The returned value is a status that is checked
// separately, and the new instance arrives through the out parameter.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Construct_(out var _OutResult_);
// The status is converted before the field is assigned, so a failed native construction throws
// while _interopHandle is still unset.
result.ThrowIfError();
// Every later member works through this handle: the Handle property, the event accessors and each
// forwarding call.
_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    
  }


        /// <summary>
        /// Initializes a new instance of the <see cref="Transform2DLinearCollection"/> class.
        /// </summary>
        /// 
        /// <param name="minimumCapacity">minimumCapacity.</param>
        /// <exception cref="System.OutOfMemoryException">Occurs when memory allocation failed.</exception>
        /// <exception cref="System.UnauthorizedAccessException">Occurs when there is an SEH exception thrown from C++ code. Details are written to a log file on a disk.</exception>
  public Transform2DLinearCollection(long  minimumCapacity) {


// Follows the same construction path as the parameterless constructor, but forwards
// minimumCapacity unchanged as a 64-bit integer. The managed side does no range check, so the
// native function alone judges a negative or very large value.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Construct_0_int64_t(
  minimumCapacity
, out var _OutResult_);
// A native failure surfaces here as an exception, before any handle is stored.
result.ThrowIfError();
// Only a successfully constructed native instance gets wrapped and kept.
_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    
  }



  /// <summary>
  /// Internal constructor that adopts an existing handle without any native construction call. The
  /// handle is stored exactly as given, so passing null makes every guarded member below throw
  /// ObjectDisposedException.
  /// </summary>
  internal Transform2DLinearCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
    _interopHandle = handle;
  }





  /// <inheritdoc />
    public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
    {
      
      // Subscription lives in the EventManager, keyed by this collection's handle and slot 0,
      // rather than in a delegate field of this class.
      add {
      // This null check guards every accessor and forwarding member: once _interopHandle is null
      // the wrapper counts as disposed, and no native call is attempted.
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // The second type argument names the nested bridge class that receives the native
        // callback. Slot 0 must match the slot used in the remove accessor, or the handler cannot
        // be found again.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, MivaNix.Transform2DLinearCollection.InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      
      remove {
      // Same disposed-wrapper guard as in add, so removing a handler after disposal throws instead
      // of silently doing nothing.
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Unsubscribe gets only the argument type, handle, slot and delegate, so it pairs with an
        // earlier Subscribe on slot 0 for this same handle.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<System.EventArgs> Clearing
    {
      
      // Clearing carries no payload, so its bridge supplies EventArgs.Empty to handlers.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 1 is unique to Clearing. Slots 0 through 10 each belong to exactly one event, so a
        // new event needs a fresh number in both its add and remove accessors.
        Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Transform2DLinearCollection.InteropSupport.ClearingEvent>(Handle, 1, value);
      }
      
      // Removal must use slot 1 to find the handler registered above.
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<System.EventArgs> Cleared
    {
      
      // Cleared is also payload-free, and its bridge passes EventArgs.Empty like Clearing's.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 2 keeps Cleared handlers apart from Clearing handlers, even though both use
        // System.EventArgs as the argument type.
        Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Transform2DLinearCollection.InteropSupport.ClearedEvent>(Handle, 2, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Transform2DLinear>> InsertingItem
    {
      
      // Handlers receive a CollectionInsertEventArgs built from the native int and the converted
      // Transform2DLinear.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 3 separates InsertingItem from InsertedItem, which shares the same argument type.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.InsertingItemEvent>(Handle, 3, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Uses the same argument type and slot 3 as the add accessor.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>>(Handle, 3, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Transform2DLinear>> InsertedItem
    {
      
      // Same argument type as InsertingItem, built the same way by its own bridge class.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 4 is what keeps these subscriptions distinct from InsertingItem's.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.InsertedItemEvent>(Handle, 4, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>>(Handle, 4, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
    {
      
      // Move arguments are two plain ints, so no object conversion happens when this event is
      // raised.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 5 pairs with the remove accessor below.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.Transform2DLinearCollection.InteropSupport.MovingItemEvent>(Handle, 5, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
    {
      
      // Same payload shape as MovingItem, delivered by a separate native callback.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 6 separates MovedItem from MovingItem, which share CollectionMoveEventArgs.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.Transform2DLinearCollection.InteropSupport.MovedItemEvent>(Handle, 6, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Transform2DLinear>> RemovingItem
    {
      
      // The payload is an int plus one converted Transform2DLinear, wrapped in
      // CollectionRemoveEventArgs.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 7, matched by the remove accessor.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.RemovingItemEvent>(Handle, 7, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>>(Handle, 7, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Transform2DLinear>> RemovedItem
    {
      
      // Same argument type as RemovingItem, raised through its own native callback.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 8 keeps RemovedItem distinct from RemovingItem.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.RemovedItemEvent>(Handle, 8, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>>(Handle, 8, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Transform2DLinear>> ReplacingItem
    {
      
      // Replace events carry an int and two Transform2DLinear objects, each converted separately.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 9, matched by the remove accessor.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.ReplacingItemEvent>(Handle, 9, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>>(Handle, 9, value);
      }
    }
    

    /// <inheritdoc />
    public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Transform2DLinear>> ReplacedItem
    {
      
      // Same three-part payload as ReplacingItem.
      add {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // Slot 10 is the highest slot used here and separates ReplacedItem from ReplacingItem.
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>, MivaNix.Transform2DLinearCollection.InteropSupport.ReplacedItemEvent>(Handle, 10, value);
      }
      
      remove {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>>(Handle, 10, value);
      }
    }
    




    /// <inheritdoc />
    public override int Count
    {
      // Count is read from native code on every access with no managed cache, so a loop that tests
      // Count each pass crosses the boundary each time.
      get {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
// ToHandle(this) turns the wrapper into the native instance pointer, which every instance call
// takes as its first argument.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
result.ThrowIfError();
// Native count is returned unchanged as a 32-bit int.
return _OutResult_;
      }
      
    }


    /// <inheritdoc />
    public override bool IsReadOnly
    {
      // None of the mutating members in this wrapper read this flag before forwarding, so it is
      // informational on the managed side.
      get {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
result.ThrowIfError();
// The one-byte native bool arrives already converted to a managed bool through the MarshalAs
// declaration.
return _OutResult_;
      }
      
    }


    /// <inheritdoc />
    public override long Capacity
    {
      // Capacity is a 64-bit value, unlike Count, and reflects whatever the native list reports
      // after construction or Reserve.
      get {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
result.ThrowIfError();
return _OutResult_;
      }
      
    }


    /// <inheritdoc />
    public override int ChangedEventSuspended
    {
      // Reported as an int rather than a bool, and passed through without interpretation.
      // SuspendChangedEvent and ResumeAndRaiseChangedEvent are the calls shown here that act on
      // it.
      get {
      if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_);
result.ThrowIfError();
return _OutResult_;
      }
      
    }




  /// <inheritdoc />
  public override MivaNix.Transform2DLinear GetItem(
  int index
  ) {
    // No managed bounds check: any index, including negative ones, reaches native code, and a
    // failure comes back only through ThrowIfError.
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Item_0_int32_tconst_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
    , 
  index
, out var _OutResult_);
result.ThrowIfError();
    // Native instance data is turned into a managed Transform2DLinear by the conversion helper.
    // This same path backs the indexer getter, CopyTo and enumeration.
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(_OutResult_);
  }




  /// <inheritdoc />
  public override void Add(
  Transform2DLinear  value
  ) {
    // Guard first, so adding to a disposed wrapper throws ObjectDisposedException rather than
    // passing a missing handle to native code.
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// The item crosses the boundary only as the pointer produced by ToHandle(value).
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Add_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    Cognex.Rbbt.Interop.Conversion.ToHandle(value));
// Success returns nothing, and the only failure signal is the exception raised from the returned
// status.
result.ThrowIfError();
  }

  /// <inheritdoc />
  public override void Clear(
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Clear removes elements natively in a single call, rather than looping over RemoveAt from managed
// code.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Clear_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this) );
result.ThrowIfError();
  }

  /// <inheritdoc />
  public override bool Contains(
  Transform2DLinear  item
  ) {
    // Membership is decided by the native comparison on the item's handle, not by this class's
    // Equals or the item wrapper's Equals.
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Contains_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    Cognex.Rbbt.Interop.Conversion.ToHandle(item)
, out var _OutResult_);
result.ThrowIfError();
    // The native bool is returned as is.
    return _OutResult_;
  }

  /// <inheritdoc />
  public override int IndexOf(
  Transform2DLinear  item
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// IndexOf searches natively on the item's handle, in the same way as Contains.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    Cognex.Rbbt.Interop.Conversion.ToHandle(item)
, out var _OutResult_);
result.ThrowIfError();
    // The index is returned unchanged. The value that stands for a missing item comes from native
    // code and is not mapped here.
    return _OutResult_;
  }

  /// <inheritdoc />
  public override void Insert(
  int   index
, Transform2DLinear  value
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Index and item are forwarded without managed validation, so an index past the end is judged only
// by native code.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    index
,
    Cognex.Rbbt.Interop.Conversion.ToHandle(value));
result.ThrowIfError();
  }
  /// <inheritdoc />
  public override void setItem(
  int   index
, Transform2DLinear  value
  ) {
    // Backs the indexer setter, so list[i] = x takes this path and replaces the element natively.
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
var result = InteropSupport.MivaNix_Transform2DLinearCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    index
,
    Cognex.Rbbt.Interop.Conversion.ToHandle(value));
result.ThrowIfError();
  }
  /// <inheritdoc />
  public override void Move(
  int   fromIndex
, int   toIndex
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Both indices go straight to the native move. For example, Move(0, 2) on a three-element list
// hands 0 and 2 over unchanged, and native code decides the final order.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Move_0_int32_t_1_int32_t(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    fromIndex
,
    toIndex);
result.ThrowIfError();
  }

  /// <inheritdoc />
  public override bool Remove(
  Transform2DLinear  value
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Removal by value uses the item's handle, so it matches items the same way Contains does.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Remove_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    Cognex.Rbbt.Interop.Conversion.ToHandle(value)
, out var _OutResult_);
result.ThrowIfError();
    // The native bool result is returned unchanged.
    return _OutResult_;
  }

  /// <inheritdoc />
  public override void RemoveAt(
  int   index
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Removal by position, with no managed range check before the call.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_RemoveAt_0_int32_t(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    index);
result.ThrowIfError();
  }
  /// <inheritdoc />
  public override void Reserve(
  long   index
  ) {
    // The parameter named index is forwarded as a 64-bit value to the native reserve call, and
    // Capacity reads back the resulting size.
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
var result = InteropSupport.MivaNix_Transform2DLinearCollection_Reserve_0_int64_t(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      ,
    index);
result.ThrowIfError();
  }
  /// <inheritdoc />
  public override void ResumeAndRaiseChangedEvent(
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Works together with SuspendChangedEvent, and ChangedEventSuspended exposes the native suspension
// value between the two calls.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_ResumeAndRaiseChangedEvent_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this) );
result.ThrowIfError();
  }

  /// <inheritdoc />
  public override void SuspendChangedEvent(
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Called before a batch of edits, then followed by ResumeAndRaiseChangedEvent. Both rely on native
// state, since nothing here records the suspension in managed code.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_SuspendChangedEvent_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this) );
result.ThrowIfError();
  }




  /// <inheritdoc />
  public override MivaNix.Meta.TypeMeta GetTypeMeta(
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Type metadata comes from native code for this instance and is converted into a managed TypeMeta
// object.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_GetTypeMeta_const_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
, out var _OutResult_);
result.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
  }









  /// <inheritdoc />
  public override string ToString(
  ) {
    if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
    
// Native text arrives as a pointer in the out parameter. Unlike object.ToString, this method
// throws ObjectDisposedException after disposal.
var result = InteropSupport.MivaNix_Transform2DLinearCollection_ToString_(
Cognex.Rbbt.Interop.Conversion.ToHandle(this)
, out var _OutResult_);
result.ThrowIfError();
    // GetString converts the native pointer into a managed string.
    return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
  }




  /// <inheritdoc />
  public override int GetHashCode() {
    // Reads through the Handle property, which returns the same field that the other guards test.
    if (Handle == null) throw new System.ObjectDisposedException("Handle");
    // The hash is taken from the native address, which matches Equals: wrappers that Equals treats
    // as equal share an address and therefore share a hash.
    return Handle.Address.GetHashCode();
  }

  /// <inheritdoc />
  public override bool Equals(object obj) {
    // Any object that is not a Transform2DLinearCollection, including null, gives false without
    // touching either handle.
    if (!(obj is Transform2DLinearCollection other)) return false;
    // Equality compares native addresses. Two wrappers over the same native collection
    // therefore compare equal.
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }
  /// <summary>
  /// Static equality over two possibly null wrappers.
  /// </summary>
  public static bool operator == (Transform2DLinearCollection a, Transform2DLinearCollection b) {
    // Casting to object forces a reference null check, so this operator is not re-entered
    // recursively.
    if ((object)a == null) {
      // null == null is true, and null == non-null is false, without calling Equals on a null
      // receiver.
      return (object)b == null;
    }
    // For a non-null left side, equality defers to Equals, which compares native addresses.
    return a.Equals(b);
  }
  
  public static bool operator != (Transform2DLinearCollection a, Transform2DLinearCollection b) {
    // Defined as the exact negation of ==, so the two operators can never disagree.
    return !(a == b);
  }





  /// <inheritdoc />
  public override void CopyTo(MivaNix.Transform2DLinear[] array, int arrayIndex) {
    // Validation follows the ICollection CopyTo contract, checking arguments before any element is
    // read.
    if (array == null) throw new System.ArgumentNullException("array");
    // arrayIndex may equal array.Length, which passes here and is valid when the collection is
    // empty.
    if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
    // Requires enough room from arrayIndex onward. For example, with array.Length 5, arrayIndex 2
    // and Count 3, 5 - 2 = 3 is not less than 3, so the copy proceeds. With Count 4 it throws.
    if ((array.Length - arrayIndex) < Count) throw new System.ArgumentOutOfRangeException("arrayIndex");
    // Count is read once into a local, so the loop bound does not make a native call on every
    // iteration.
    var count = Count;
    for (int i = 0; i < count; ++i) {
      // Continuing the example, elements 0, 1 and 2 land in array[2], array[3] and array[4], each
      // fetched with its own GetItem call.
      array[arrayIndex + i] = GetItem(i);
    }
  }





  /// <inheritdoc />
  public override System.Collections.Generic.IEnumerator<MivaNix.Transform2DLinear> GetEnumerator() {
    // The iterator body runs lazily: Count is read on the first MoveNext rather than when
    // GetEnumerator is called. That snapshot fixes how many items are yielded.
    var count = Count;
    for (int i = 0; i < count; ++i) {
      // Each element is fetched from native code only when the iteration reaches it. With Count 3,
      // the loop yields GetItem(0), GetItem(1) and GetItem(2) in turn.
      yield return GetItem(i);
    }
  }

  /// <inheritdoc />
  public override Transform2DLinear this[int index] 
  {
    // The getter inherits GetItem's behaviour, including the native-side handling of out-of-range
    // indices.
    get { return GetItem(index); }
    // The setter goes through setItem, so assigning by index is a native replace.
    set { setItem(index, value); }
  }

  /// <inheritdoc />
  public void AddRange(System.Collections.Generic.IEnumerable<MivaNix.Transform2DLinear> items)
  {
    // The null check runs before enumeration, so a null argument throws without touching the
    // collection.
    if (items == null) throw new System.ArgumentNullException("items");
    // Items are added one at a time with no batching. If the third of five items fails natively,
    // the exception propagates and the first two stay added.
    foreach (var item in items)
    {
      Add(item);
    }
  }




  /// <summary>
  /// Debugger display helper that exposes the wrapped sequence as a plain array.
  /// </summary>
  internal class DebugView
  {
    /// <summary>
    /// Holds whatever sequence the debugger passes in, for Items to materialize on demand.
    /// </summary>
    private System.Collections.Generic.IEnumerable<MivaNix.Transform2DLinear> _target;

    public DebugView(System.Collections.Generic.IEnumerable<MivaNix.Transform2DLinear> t)
    {
      _target = t;
    }

    /// <summary>
    /// RootHidden makes the debugger list the array's elements directly instead of under an Items
    /// node.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public MivaNix.Transform2DLinear[] Items {
      get {
        // A null target gives an empty array. Otherwise ToArray enumerates the target fully, so
        // inspecting this collection makes one native GetItem call per element.
        return (_target == null) ? new MivaNix.Transform2DLinear[0] : System.Linq.Enumerable.ToArray<MivaNix.Transform2DLinear>(_target);
      }
    }
  }
  /// <summary>
  /// Groups the native entry points and the event bridge classes. Every native function returns an
  /// InstanceData status that callers check with ThrowIfError, and real results come back through
  /// out parameters.
  /// </summary>
  private class InteropSupport {

    /// <summary>
    /// Takes no instance pointer, because it creates one, and returns the new instance only through
    /// the out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Construct_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// The long maps to a 64-bit native integer, matching the int64_t suffix in the entry-point
    /// name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Construct_0_int64_t(long minimumCapacity, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// Count is marshalled as a 32-bit int, while Capacity below is marshalled as a long.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Get_Count(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);


    /// <summary>
    /// MarshalAs I1 reads the out bool as a single byte instead of the default four-byte Win32
    /// BOOL. Every other bool out parameter in this class uses the same marshalling.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1),System.Runtime.InteropServices.Out] out bool _OutResult_);


    /// <summary>
    /// The 64-bit out value backs the Capacity property.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Get_Capacity(System.IntPtr instance, [System.Runtime.InteropServices.Out] out long _OutResult_);


    /// <summary>
    /// The int out value is passed through as ChangedEventSuspended.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);


    /// <summary>
    /// Element lookup returns instance data that the caller converts into a managed
    /// Transform2DLinear.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Item_0_int32_tconst_(System.IntPtr instance, int index, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// The item is passed as a raw pointer produced by ToHandle on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Add_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(System.IntPtr instance, System.IntPtr value);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Clear_(System.IntPtr instance);

    /// <summary>
    /// Same one-byte bool marshalling as IsReadOnly.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Contains_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1),System.Runtime.InteropServices.Out] out bool _OutResult_);

    /// <summary>
    /// The index comes back as a plain int out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.Out] out int _OutResult_);

    /// <summary>
    /// The index comes before the item pointer, matching the order of Insert's parameters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(System.IntPtr instance, int index, System.IntPtr value);

    /// <summary>
    /// Takes the same argument shape as Insert, but replaces the element at index instead of
    /// inserting one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(System.IntPtr instance, int index, System.IntPtr value);

    /// <summary>
    /// Both indices are plain 32-bit ints.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int fromIndex, int toIndex);

    /// <summary>
    /// Removal by value reports its result through a one-byte bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Remove_0_const_std_shared_ptr_MivaNix_Transform2DLinear__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1),System.Runtime.InteropServices.Out] out bool _OutResult_);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_RemoveAt_0_int32_t(System.IntPtr instance, int index);

    /// <summary>
    /// The 64-bit argument backs Reserve.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Reserve_0_int64_t(System.IntPtr instance, long index);

    /// <summary>
    /// Takes only the instance pointer and returns only a status.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

    /// <summary>
    /// Same shape as the resume call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_SuspendChangedEvent_(System.IntPtr instance);
    /// <summary>
    /// Type metadata is returned as instance data in the out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

    /// <summary>
    /// The string result is returned as an IntPtr and converted by Conversion.GetString in the
    /// caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);


    /// <summary>
    /// Takes no instance pointer, so the value it reads is held at class level on the native side
    /// rather than per collection.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Member_Get_SfItem([System.Runtime.InteropServices.Out] out long _OutResult_);


    /// <summary>
    /// Also instance-free, returning a 64-bit value through its out parameter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_Member_Get_SfCount([System.Runtime.InteropServices.Out] out long _OutResult_);


    /// <summary>
    /// Each Subscribe export takes the instance, a subscriber id supplied through the handler base
    /// class, the callback delegate and the releaseGCHandle pointer. The matching Unsubscribe takes
    /// only the instance and the id.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);

    /// <summary>
    /// Unsubscribing by id means the bridge does not have to pass the callback delegate a second
    /// time.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Transform2DLinearCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);

    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Transform2DLinearCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    /// <summary>
    /// Native code calls back with this signature. The sender and the payload arrive as
    /// InstanceData and are converted inside the bridge before handlers see them.
    /// </summary>
    public delegate
    void
    Transform2DLinearCollectionChangedEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0
      );

    /// <summary>
    /// Bridge for Changed: the constructor builds the callback once, and Subscribe hands that same
    /// delegate to native code.
    /// </summary>
    public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
    {
      /// <summary>
      /// Keeping the delegate in a field means it stays reachable as long as this handler object
      /// does. Native code calls through a pointer to it, and a delegate referenced only during the
      /// Subscribe call could be collected.
      /// </summary>
      private Transform2DLinearCollectionChangedEventCallback callback;
      public ChangedEvent()
      {
        // Converts the sender and ChangedEventArgs into managed objects and passes both to Raise,
        // which is inherited from InteropEventHandler.
        callback = (sender, arg0) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
      
        };
      }

      /// <summary>
      /// eventSource is the native instance pointer. releaseGCHandleFP is passed through unchanged
      /// for native code to use.
      /// </summary>
      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // A failed native registration throws here, so a subscription is never left
        // half-registered without an error.
        InteropSupport.MivaNix_Transform2DLinearCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        // A failed unsubscribe also throws rather than being ignored.
        InteropSupport.MivaNix_Transform2DLinearCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionClearingEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      );

    /// <summary>
    /// Bridge for Clearing, whose native callback carries only the sender.
    /// </summary>
    public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
    {
      private Transform2DLinearCollectionClearingEventCallback callback;
      public ClearingEvent()
      {
        // With no payload, the shared EventArgs.Empty instance is raised, so nothing is allocated
        // per call.
        callback = (sender) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          System.EventArgs.Empty);
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Same registration pattern as ChangedEvent, aimed at the Clearing export.
        InteropSupport.MivaNix_Transform2DLinearCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionClearedEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      );

    /// <summary>
    /// Bridge for Cleared, identical in shape to ClearingEvent but bound to different native
    /// exports.
    /// </summary>
    public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
    {
      private Transform2DLinearCollectionClearedEventCallback callback;
      public ClearedEvent()
      {
        // Only the sender is converted, and handlers receive EventArgs.Empty.
        callback = (sender) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          System.EventArgs.Empty);
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the Cleared export, so this callback never fires for Clearing.
        InteropSupport.MivaNix_Transform2DLinearCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionInsertingItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      );

    /// <summary>
    /// Bridge for InsertingItem, combining an int and an object payload into
    /// CollectionInsertEventArgs.
    /// </summary>
    public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionInsertingItemEventCallback callback;
      public InsertingItemEvent()
      {
        // The int arg0 goes in unchanged, and arg1 is converted into a Transform2DLinear, in that
        // order, as the two constructor arguments.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers this bridge's own callback field for InsertingItem notifications.
        InteropSupport.MivaNix_Transform2DLinearCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionInsertedItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      );

    /// <summary>
    /// Bridge for InsertedItem, with the same payload shape as InsertingItem.
    /// </summary>
    public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionInsertedItemEventCallback callback;
      public InsertedItemEvent()
      {
        // Builds the event arguments exactly as InsertingItemEvent does.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionInsertEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Bound to the InsertedItem export, which keeps it separate from InsertingItem despite the
        // identical shape.
        InteropSupport.MivaNix_Transform2DLinearCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionMovingItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] int arg1
      );

    /// <summary>
    /// Bridge for MovingItem: both payload values are plain ints.
    /// </summary>
    public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
    {
      private Transform2DLinearCollectionMovingItemEventCallback callback;
      public MovingItemEvent()
      {
        // arg0 and arg1 pass straight into CollectionMoveEventArgs, in that order and with no
        // conversion.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionMoveEventArgs(arg0, 
          arg1));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the MovingItem export.
        InteropSupport.MivaNix_Transform2DLinearCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionMovedItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] int arg1
      );

    /// <summary>
    /// Bridge for MovedItem, with the same two-int payload as MovingItem.
    /// </summary>
    public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
    {
      private Transform2DLinearCollectionMovedItemEventCallback callback;
      public MovedItemEvent()
      {
        // Creates a new CollectionMoveEventArgs on each callback from the two ints.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionMoveEventArgs(arg0, 
          arg1));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the MovedItem export.
        InteropSupport.MivaNix_Transform2DLinearCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionRemovingItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      );

    /// <summary>
    /// Bridge for RemovingItem: an int plus one converted Transform2DLinear.
    /// </summary>
    public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionRemovingItemEventCallback callback;
      public RemovingItemEvent()
      {
        // arg1 is converted before construction, so handlers receive a managed wrapper rather than
        // raw instance data.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the RemovingItem export.
        InteropSupport.MivaNix_Transform2DLinearCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionRemovedItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      );

    /// <summary>
    /// Bridge for RemovedItem, with the same payload shape as RemovingItem.
    /// </summary>
    public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionRemovedItemEventCallback callback;
      public RemovedItemEvent()
      {
        // Builds CollectionRemoveEventArgs from arg0 and the converted arg1.
        callback = (sender, arg0, arg1) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionRemoveEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the RemovedItem export.
        InteropSupport.MivaNix_Transform2DLinearCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionReplacingItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2
      );

    /// <summary>
    /// Bridge for ReplacingItem, which has the largest payload: an int and two objects.
    /// </summary>
    public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionReplacingItemEventCallback callback;
      public ReplacingItemEvent()
      {
        // arg1 and arg2 are converted separately, each into its own Transform2DLinear, and passed
        // in that order after arg0.
        callback = (sender, arg0, arg1, arg2) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1), 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg2)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the ReplacingItem export.
        InteropSupport.MivaNix_Transform2DLinearCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_Transform2DLinearCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
    public delegate
    void
    Transform2DLinearCollectionReplacedItemEventCallback
      ( Cognex.Rbbt.Interop.InstanceData sender
      , [System.Runtime.InteropServices.Out] int arg0
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg1
      , [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg2
      );

    /// <summary>
    /// Bridge for ReplacedItem, with the same three-part payload as ReplacingItem.
    /// </summary>
    public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Transform2DLinear>>
    {
      private Transform2DLinearCollectionReplacedItemEventCallback callback;
      public ReplacedItemEvent()
      {
        // Each callback converts both objects again into new event arguments.
        callback = (sender, arg0, arg1, arg2) => {
          Raise(
          
          Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender)
    , 
          new Cognex.Rbbt.CollectionReplaceEventArgs<Transform2DLinear>(arg0, 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg1), 
          Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Transform2DLinear>(arg2)));
      
        };
      }

      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // Registers against the ReplacedItem export, the last of the eleven event bridges.
        InteropSupport.MivaNix_Transform2DLinearCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }

      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        // As with every bridge, a failed native unsubscribe surfaces as an exception from
        // ThrowIfError.
        InteropSupport.MivaNix_Transform2DLinearCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
    
  }
}
}
