/*
 * Wraps a native, keyed and ordered collection of ITool objects as a managed
 * TrackingCollectionOfIToolPtr. Each public constructor gets an InstanceData from a native
 * construct call and stores it in an InteropHandle. After that, each member checks the handle,
 * forwards its arguments to a matching P/Invoke entry point in the nested InteropSupport class,
 * turns the returned status into an exception with ThrowIfError, and converts out values back with
 * Conversion. Events go through the shared EventManager, which pairs each public event with a
 * nested handler class whose stored callback turns native notifications into managed Raise calls.
 * Enumeration, copying, the indexers and AddRange are managed code built on Count, GetItem,
 * TryGetByIndex, TryGetValue and Add.
 */
using Rbbt = Cognex.Rbbt;
namespace MivaNix
{
  using System;
  using System.Diagnostics;
  using System.Runtime.InteropServices;
  using System.Security;

  using Cognex.Rbbt.Interop;
  using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

#pragma warning disable 1591

  /// <summary>
  /// The debugger shows instances through the nested DebugView, so a watch window lists the tools
  /// one by one instead of the wrapper's handle field.
  /// </summary>
  [DebuggerTypeProxyAttribute(typeof(DebugView))]
  public sealed class ToolTrackingCollection : Implementation.TrackingCollectionOfIToolPtr, Rbbt.IObject
  {
    /// <summary>
    /// The native object this wrapper stands for. Every member of this class that reaches native
    /// code first tests this field, or Handle, and throws ObjectDisposedException when it is null.
    /// The only places that assign it are the constructors.
    /// </summary>
    private InteropHandle _interopHandle;
    public const Int64 SfParent = 4;
    /// <summary>
    /// Exposes the stored handle through the base class's IInteropHandle contract. It returns the
    /// field as is and never throws, so GetHashCode checks it for null itself before using its
    /// Address.
    /// </summary>
    public override IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    /// <summary>
    /// Creates the native collection with no arguments. If the native call reports a failure,
    /// ThrowIfError throws before the field is assigned, so the constructor never completes with a
    /// half-built handle.
    /// </summary>
    public ToolTrackingCollection()
    {
      InstanceData _OutResult_, temp;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Construct_(out temp);
      _OutResult_.ThrowIfError();
      _interopHandle = new InteropHandle(temp);
    }
    /// <summary>
    /// Creates the native collection with an owner. The parent is passed as a native pointer
    /// through Conversion.ToHandle, and the Parent property reads and replaces the same value
    /// later.
    /// </summary>
    public ToolTrackingCollection(Rbbt.IObject parent)
    {
      InstanceData _OutResult_, temp;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Construct_0_std_shared_ptr_Cognex_Rbbt_IObject_((Conversion.ToHandle(parent)), out temp);
      _OutResult_.ThrowIfError();
      _interopHandle = new InteropHandle(temp);
    }
    /// <summary>
    /// Passes minimumCapacity to the native constructor. The value is 64-bit, like Capacity and
    /// Reserve, while Count and every index in this class are 32-bit int.
    /// </summary>
    public ToolTrackingCollection(Int64 minimumCapacity)
    {
      InstanceData _OutResult_, temp;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Construct_0_int64_t(minimumCapacity, out temp);
      _OutResult_.ThrowIfError();
      _interopHandle = new InteropHandle(temp);
    }
    /// <summary>
    /// Wraps a native object that already exists, so no construct call is made and no status is
    /// checked. The handle is stored exactly as given, and a null handle makes every native-backed
    /// member throw ObjectDisposedException.
    /// </summary>
    internal ToolTrackingCollection(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    /// <summary>
    /// Every event accessor follows one pattern. It refuses a null handle, then hands the delegate
    /// to EventManager with the handle and a per-event integer slot; add also names the nested
    /// handler class that receives native callbacks. Slots 0 to 12 are each used by exactly one
    /// event here. Unsubscribe gets the same handle and slot but no handler class, so a new event
    /// needs an unused slot, and the slot must be identical in both accessors.
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        // The native side delivers the change data as an InstanceData, which ChangedEvent converts
        // to ChangedEventArgs with Conversion.GetObject before raising it.
        Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }
    /// <summary>
    /// Clearing and Cleared, in slots 1 and 2, carry no data of their own; their handler classes
    /// raise them with EventArgs.Empty.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> Clearing
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
      }
    }
    public override event System.EventHandler<System.EventArgs> Cleared
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
      }
    }
    /// <summary>
    /// InsertingItem and InsertedItem, in slots 3 and 4, each build a CollectionInsertEventArgs
    /// from a native integer and a native item handle converted to ITool.
    /// </summary>
    public override event System.EventHandler<Rbbt.CollectionInsertEventArgs<ITool>> InsertingItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<ITool>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<ITool>>(Handle, 3, value);
      }
    }
    public override event System.EventHandler<Rbbt.CollectionInsertEventArgs<ITool>> InsertedItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionInsertEventArgs<ITool>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionInsertEventArgs<ITool>>(Handle, 4, value);
      }
    }
    /// <summary>
    /// MovingItem and MovedItem, in slots 5 and 6, pass two native integers straight into
    /// CollectionMoveEventArgs; no item object is converted for them.
    /// </summary>
    public override event System.EventHandler<Rbbt.CollectionMoveEventArgs> MovingItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
      }
    }
    public override event System.EventHandler<Rbbt.CollectionMoveEventArgs> MovedItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
      }
    }
    /// <summary>
    /// RemovingItem and RemovedItem, in slots 7 and 8, build CollectionRemoveEventArgs from a
    /// native integer and an item handle, in the same way as the insert events.
    /// </summary>
    public override event System.EventHandler<Rbbt.CollectionRemoveEventArgs<ITool>> RemovingItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<ITool>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<ITool>>(Handle, 7, value);
      }
    }
    public override event System.EventHandler<Rbbt.CollectionRemoveEventArgs<ITool>> RemovedItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionRemoveEventArgs<ITool>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionRemoveEventArgs<ITool>>(Handle, 8, value);
      }
    }
    /// <summary>
    /// ReplacingItem and ReplacedItem, in slots 9 and 10, receive one integer and two item handles.
    /// Both handles are converted to ITool for CollectionReplaceEventArgs.
    /// </summary>
    public override event System.EventHandler<Rbbt.CollectionReplaceEventArgs<ITool>> ReplacingItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<ITool>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<ITool>>(Handle, 9, value);
      }
    }
    public override event System.EventHandler<Rbbt.CollectionReplaceEventArgs<ITool>> ReplacedItem
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<Rbbt.CollectionReplaceEventArgs<ITool>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<Rbbt.CollectionReplaceEventArgs<ITool>>(Handle, 10, value);
      }
    }
    /// <summary>
    /// Slot 11. The argument object comes from native code and is converted with GetObject, not
    /// constructed on the managed side.
    /// </summary>
    public override event System.EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.TrackedItemNameChangingEvent>(Handle, 11, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 11, value);
      }
    }
    /// <summary>
    /// This is the only event here that is not an override, so this class declares it itself rather
    /// than the base class. It uses slot 12 and raises with EventArgs.Empty.
    /// </summary>
    public event System.EventHandler<System.EventArgs> TrackedItemLastRunRecordChanged
    {
      add
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.TrackedItemLastRunRecordChangedEvent>(Handle, 12, value);
      }
      remove
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 12, value);
      }
    }
    /// <summary>
    /// Count is fetched from native code on every access and nothing is cached. The managed loops
    /// below read it into a local once, so the loop condition doesn't cost a native call per
    /// iteration.
    /// </summary>
    public override int Count
    {
      get
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        int value;
        _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Get_Count((Conversion.ToHandle(this)), out value);
        _OutResult_.ThrowIfError();
        return value;
      }
    }
    /// <summary>
    /// Read from native code on every access. The mutating methods in this class don't consult it
    /// before calling their native entry points.
    /// </summary>
    public override bool IsReadOnly
    {
      get
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        bool value;
        _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Get_IsReadOnly((Conversion.ToHandle(this)), out value);
        _OutResult_.ThrowIfError();
        return value;
      }
    }
    /// <summary>
    /// A 64-bit value read on every access, with the same width that Reserve and the
    /// minimumCapacity constructor accept.
    /// </summary>
    public override System.Int64 Capacity
    {
      get
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        System.Int64 value;
        _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Get_Capacity((Conversion.ToHandle(this)), out value);
        _OutResult_.ThrowIfError();
        return value;
      }
    }
    /// <summary>
    /// The getter converts the returned InstanceData to an IObject with Conversion.GetObject. The
    /// setter passes the new parent as a native pointer and keeps no managed copy, so every read
    /// asks native code again.
    /// </summary>
    public Rbbt.IObject Parent
    {
      get
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_, _OutResult_0;
        _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Get_Parent((Conversion.ToHandle(this)), out _OutResult_0);
        _OutResult_.ThrowIfError();
        return Conversion.GetObject<Rbbt.IObject>(_OutResult_0);
      }
      set
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_ToolTrackingCollection_Set_Parent((Conversion.ToHandle(this)), (Conversion.ToHandle(value))).ThrowIfError();
      }
    }
    /// <summary>
    /// Reported as an int read from native code on every access, not as a bool. SuspendChangedEvent
    /// and ResumeAndRaiseChangedEvent below keep no managed counter of their own.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if ((_interopHandle == null))
        {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        int value;
        _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Get_ChangedEventSuspended((Conversion.ToHandle(this)), out value);
        _OutResult_.ThrowIfError();
        return value;
      }
    }
    /// <summary>
    /// The key is marshalled as a UTF-8 string and the result as a one-byte bool, as declared on
    /// the import. Every other string key in this class is marshalled the same way.
    /// </summary>
    public override bool ContainsKey(string key)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      bool result;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_ContainsKey_0_const_std_string_ref_const_((Conversion.ToHandle(this)), key, out result);
      _OutResult_.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Makes no managed range check, so any index, including a negative one, goes to native code
    /// unchanged. Any failure comes back through the status that ThrowIfError examines.
    /// </summary>
    public override string Key(int index)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      IntPtr key;
      // The key arrives as a raw pointer. It is read only after ThrowIfError has passed, then
      // turned into a managed string by Conversion.GetString.
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Key_0_int32_tconst_((Conversion.ToHandle(this)), index, out key);
      _OutResult_.ThrowIfError();
      return Conversion.GetString(key);
    }
    /// <summary>
    /// Backs the string indexer. Unlike TryGetValue it returns no found flag, so what happens for
    /// an absent key is decided entirely by the native call and its status.
    /// </summary>
    public override ITool GetItemByKey(string key)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_, _OutResult_0;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Item_0_const_std_string_ref_const_((Conversion.ToHandle(this)), key, out _OutResult_0);
      _OutResult_.ThrowIfError();
      return Conversion.GetObject<ITool>(_OutResult_0);
    }
    /// <summary>
    /// Returns the native found flag. value is assigned from the converted out handle on every
    /// successful call, even when the flag is false, so callers should test the return value before
    /// using value.
    /// </summary>
    public override bool TryGetValue(string key, out ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_, temp;
      bool _OutResult_0;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), key, out temp, out _OutResult_0);
      _OutResult_.ThrowIfError();
      value = Conversion.GetObject<ITool>(temp);
      return _OutResult_0;
    }
    /// <summary>
    /// Fetches the key and the item for one position in a single native call. Both outs are
    /// converted no matter what the flag is, and the pair CopyTo relies only on the flag to decide
    /// whether to write an entry.
    /// </summary>
    public override bool TryGetByIndex(int index, out string key, out ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_, temp0;
      bool _OutResult_0;
      IntPtr temp1;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), index, out temp1, out temp0, out _OutResult_0);
      _OutResult_.ThrowIfError();
      key = Conversion.GetString(temp1);
      value = Conversion.GetObject<ITool>(temp0);
      return _OutResult_0;
    }
    /// <summary>
    /// The positional read behind the int indexer, the ITool CopyTo, the enumerator and the
    /// debugger view. Each call is one native round trip with no managed range check.
    /// </summary>
    public override ITool GetItem(int index)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_, _OutResult_0;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Item_0_int32_tconst_((Conversion.ToHandle(this)), index, out _OutResult_0);
      _OutResult_.ThrowIfError();
      return Conversion.GetObject<ITool>(_OutResult_0);
    }
    /// <summary>
    /// Passes the item as a native pointer through Conversion.ToHandle. AddRange calls this once
    /// per element.
    /// </summary>
    public override void Add(ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), (Conversion.ToHandle(value))).ThrowIfError();
    }
    /// <summary>
    /// A single native call. Apart from the handle, the wrapper holds no managed copy of the
    /// contents, so it has nothing else to reset.
    /// </summary>
    public override void Clear()
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_Clear_((Conversion.ToHandle(this))).ThrowIfError();
    }
    /// <summary>
    /// Matching is done in native code from the item's handle. The KeyValuePair overload further
    /// down instead looks the entry up by key and compares items with managed equality.
    /// </summary>
    public override bool Contains(ITool item)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      bool result;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_((Conversion.ToHandle(this)), (Conversion.ToHandle(item)), out result);
      _OutResult_.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Returns the int the native call reports, with no managed translation. The value for an item
    /// that isn't present is therefore whatever native code supplies.
    /// </summary>
    public override int IndexOf(ITool item)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      int result;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_((Conversion.ToHandle(this)), (Conversion.ToHandle(item)), out result);
      _OutResult_.ThrowIfError();
      return result;
    }
    /// <summary>
    /// The index and item go to native code unchanged. Any bounds rule is applied there, and a
    /// breach comes back through the status.
    /// </summary>
    public override void Insert(int index, ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), index, (Conversion.ToHandle(value))).ThrowIfError();
    }
    /// <summary>
    /// Replaces the item at a position. The int indexer's setter forwards here, so both paths
    /// behave identically.
    /// </summary>
    public override void setItem(int index, ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), index, (Conversion.ToHandle(value))).ThrowIfError();
    }
    /// <summary>
    /// Both indexes are passed unchanged and in this order, with no managed check that either lies
    /// inside the collection.
    /// </summary>
    public override void Move(int fromIndex, int toIndex)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_Move_0_int32_t_1_int32_t((Conversion.ToHandle(this)), fromIndex, toIndex).ThrowIfError();
    }
    /// <summary>
    /// Matches by the item's native handle and returns the bool reported by native code, as read
    /// only after the status check succeeds.
    /// </summary>
    public override bool Remove(ITool value)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      bool result;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_((Conversion.ToHandle(this)), (Conversion.ToHandle(value)), out result);
      _OutResult_.ThrowIfError();
      return result;
    }
    /// <summary>
    /// Positional removal, forwarded with no managed range check.
    /// </summary>
    public override void RemoveAt(int index)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_RemoveAt_0_int32_t((Conversion.ToHandle(this)), index).ThrowIfError();
    }
    /// <summary>
    /// String overload of Remove. The argument is sent as UTF-8, and native code decides how it
    /// matches an entry.
    /// </summary>
    public override bool Remove(string nameOrID)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      bool value;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_Remove_0_const_std_string_ref_((Conversion.ToHandle(this)), nameOrID, out value);
      _OutResult_.ThrowIfError();
      return value;
    }
    /// <summary>
    /// The 64-bit argument is forwarded unchanged, the same width as Capacity.
    /// </summary>
    public override void Reserve(System.Int64 index)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_Reserve_0_int64_t((Conversion.ToHandle(this)), index).ThrowIfError();
    }
    /// <summary>
    /// Sends only the index and the type name; no managed ITool is passed in or returned. To get
    /// the inserted object, read it back afterwards through GetItem or the int indexer.
    /// </summary>
    public void InsertFromToolTypeName(int index, string toolTypeName)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_InsertFromToolTypeName_0_int32_t_1_const_std_string_ref_((Conversion.ToHandle(this)), index, toolTypeName).ThrowIfError();
    }
    /// <summary>
    /// The text comes wholly from native code as a pointer converted by Conversion.GetString. A
    /// null handle throws ObjectDisposedException instead of falling back to the default object
    /// text.
    /// </summary>
    public override string ToString()
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      IntPtr value;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_ToString_((Conversion.ToHandle(this)), out value);
      _OutResult_.ThrowIfError();
      return Conversion.GetString(value);
    }
    /// <summary>
    /// Sends toolTypeName as UTF-8 and converts the returned pointer to a string, just as Key and
    /// ToString do.
    /// </summary>
    public string GenerateUniqueToolName(string toolTypeName)
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_;
      IntPtr uniqueToolName;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_GenerateUniqueToolName_0_const_std_string_ref_((Conversion.ToHandle(this)), toolTypeName, out uniqueToolName);
      _OutResult_.ThrowIfError();
      return Conversion.GetString(uniqueToolName);
    }
    /// <summary>
    /// Resuming and suspending are each a single native call. Any pairing or nesting of the two is
    /// kept by native code and is visible through ChangedEventSuspended.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_ResumeAndRaiseChangedEvent_((Conversion.ToHandle(this))).ThrowIfError();
    }
    public override void SuspendChangedEvent()
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ToolTrackingCollection_SuspendChangedEvent_((Conversion.ToHandle(this))).ThrowIfError();
    }
    /// <summary>
    /// The type metadata is converted from the returned InstanceData with Conversion.GetObject.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if ((_interopHandle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _OutResult_, _OutResult_0;
      _OutResult_ = InteropSupport.MivaNix_ToolTrackingCollection_GetTypeMeta_const_((Conversion.ToHandle(this)), out _OutResult_0);
      _OutResult_.ThrowIfError();
      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_0);
    }
    /// <summary>
    /// Derived from the native address, so two wrapper objects around the same native object
    /// produce the same hash. This is what lets Equals use the hash as a first filter.
    /// </summary>
    public override int GetHashCode()
    {
      if ((Handle == null))
      {
        throw new System.ObjectDisposedException("Handle");
      }
      return Handle.Address.GetHashCode();
    }
    /// <summary>
    /// Equality is by native identity: two distinct managed wrappers are equal when their handles
    /// hold the same address. A null obj, or an object of any other type, gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      else
      {
        ToolTrackingCollection other = obj as ToolTrackingCollection;
        // The cast to object avoids calling the overloaded operator recursively. The hash test
        // runs first as a cheap filter, and the address comparison then settles equality.
        return ((System.Object)other != null) && (other.GetHashCode() == GetHashCode()) && other.Handle.Address.Equals(Handle.Address);
      }
    }
    /// <summary>
    /// Both operands are cast to object so the null checks don't recurse into this operator. Two
    /// nulls are equal; a non-null left side defers to Equals, which returns false for a null right
    /// side.
    /// </summary>
    public static bool operator ==(ToolTrackingCollection a, ToolTrackingCollection b)
    {
      if ((System.Object)a == null)
      {
        return ((System.Object)b == null);
      }
      else
      {
        return a.Equals(b);
      }
    }
    public static bool operator !=(ToolTrackingCollection a, ToolTrackingCollection b)
    {
      return !(a == b);
    }
    /// <summary>
    /// Follows the ICollection rules and throws before anything is written: on a null array, on
    /// arrayIndex below zero or above array.Length, or when there is too little room.
    /// </summary>
    public override void CopyTo(ITool[] array, int arrayIndex)
    {
      if (array == null)
      {
        throw new System.ArgumentNullException("array");
      }
      if ((arrayIndex < 0) || (arrayIndex > array.Length))
      {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // The subtraction is done in long. arrayIndex equal to array.Length leaves room for zero
      // items, which passes only when Count is 0. Example: a 5-element array with arrayIndex 3 and
      // Count 3 fails, because 5 - 3 = 2 is less than 3.
      if (((long)array.Length - arrayIndex) < Count)
      {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Each element costs one GetItem native call. Items are written in collection order,
      // starting at arrayIndex.
      int count = Count;
      for (int i = 0; i < count; i++)
      {
        array[arrayIndex + i] = GetItem(i);
      }
    }
    /// <summary>
    /// An iterator, so nothing runs until the first MoveNext. Count is read at that point and held,
    /// then each step fetches one item by position through GetItem. Changes to the collection
    /// during enumeration aren't reflected in the captured count.
    /// </summary>
    public override System.Collections.Generic.IEnumerator<ITool> GetEnumerator()
    {
      int count = Count;
      for (int i = 0; i < count; i++)
      {
        yield return GetItem(i);
      }
    }
    /// <summary>
    /// Both accessors are thin forwards. The getter goes to GetItem and the setter to setItem, so
    /// they share those methods' checks and native calls.
    /// </summary>
    public override ITool this[int index]
    {
      get
      {
        return GetItem(index);
      }
      set
      {
        setItem(index, value);
      }
    }
    /// <summary>
    /// A null sequence throws before anything is added. Otherwise items are added one at a time, in
    /// enumeration order, through Add. If an add fails partway, the items already added stay in the
    /// collection, since nothing is undone.
    /// </summary>
    public void AddRange(System.Collections.Generic.IEnumerable<ITool> items)
    {
      if (items == null)
      {
        throw new System.ArgumentNullException("items");
      }
      foreach (ITool item in items)
      {
        Add(item);
      }
    }
    /// <summary>
    /// Looks the key up with TryGetValue and returns false at once when it is absent. Otherwise it
    /// compares the found item with item.Value using EqualityComparer&lt;ITool&gt;.Default, which
    /// calls the item's Equals; that is reference equality unless the implementing type overrides
    /// it.
    /// </summary>
    public override bool Contains(System.Collections.Generic.KeyValuePair<string, ITool> item)
    {
      ITool temp;
      if (!TryGetValue(item.Key, out temp))
      {
        return false;
      }
      return System.Collections.Generic.EqualityComparer<ITool>.Default.Equals(temp, item.Value);
    }
    /// <summary>
    /// Makes the same argument checks as the ITool overload, except that too small an array raises
    /// ArgumentException. The strings passed to the exceptions are written here as messages.
    /// </summary>
    public override void CopyTo(System.Collections.Generic.KeyValuePair<string, ITool>[] array, int arrayIndex)
    {
      if (array == null)
      {
        throw new System.ArgumentNullException("Array is null");
      }
      if ((arrayIndex < 0) || (arrayIndex > array.Length))
      {
        throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
      }
      if (((long)array.Length - arrayIndex) < Count)
      {
        throw new System.ArgumentException("Array is too small");
      }
      int count = Count;
      for (int i = 0; i < count; i++)
      {
        string k;
        ITool t;
        // Entries are written packed, because arrayIndex advances only when TryGetByIndex reports
        // success. With Count 3 and a failed lookup at index 1, the pairs for indexes 0 and 2 land
        // at arrayIndex and arrayIndex + 1, and the third slot keeps its old value.
        if (TryGetByIndex(i, out k, out t))
        {
          array[arrayIndex++] = new System.Collections.Generic.KeyValuePair<string, ITool>(k, t);
        }
      }
    }
    /// <summary>
    /// Read-only lookup by key through GetItemByKey. There is no setter, so changing entries goes
    /// through Add, Insert, setItem or the int indexer.
    /// </summary>
    public override ITool this[string key]
    {
      get
      {
        return GetItemByKey(key);
      }
    }
    /// <summary>
    /// The debugger passes in the collection because of the attribute on the outer class. The view
    /// holds it only as IEnumerable&lt;ITool&gt;.
    /// </summary>
    internal class DebugView
    {
      private System.Collections.Generic.IEnumerable<ITool> _target;
      public DebugView(System.Collections.Generic.IEnumerable<ITool> t)
      {
        _target = t;
      }
      /// <summary>
      /// RootHidden makes the debugger show the array's elements directly in place of an Items
      /// node.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public ITool[] Items
      {
        get
        {
          if (_target != null)
          {
            // ToArray runs GetEnumerator, so expanding the collection in the debugger makes one
            // native call for Count and one per item. A null target shows as an empty array.
            return System.Linq.Enumerable.ToArray(_target);
          }
          else
          {
            return new ITool[0];
          }
        }
      }
    }
    /// <summary>
    /// Holds the P/Invoke declarations and the per-event handler classes. Each import returns an
    /// InstanceData status that the caller passes to ThrowIfError, and its results come back
    /// through out parameters. The instance argument is the pointer produced by
    /// Conversion.ToHandle.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// Each construct import returns the new object's InstanceData through its out parameter. The
      /// constructors read that value only after the status check passes.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Construct_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Construct_([Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Construct_0_std_shared_ptr_Cognex_Rbbt_IObject_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Construct_0_std_shared_ptr_Cognex_Rbbt_IObject_(IntPtr parent, [Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Construct_0_int64_t")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Construct_0_int64_t(System.Int64 minimumCapacity, [Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Get_Count")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Get_Count(IntPtr instance, [Out] out int _OutResult_);
      /// <summary>
      /// Bools are marshalled as a single byte (UnmanagedType.I1) here and in every other bool out
      /// parameter in this class, rather than as the default four-byte Win32 BOOL.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Get_IsReadOnly")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Get_Capacity")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Get_Capacity(IntPtr instance, [Out] out System.Int64 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Get_Parent")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Get_ChangedEventSuspended")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Set_Parent")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Set_Parent(IntPtr instance, IntPtr value);
      /// <summary>
      /// String inputs use LPUTF8Str, so managed strings are converted to UTF-8 on the way in.
      /// String results instead come back as IntPtr and are converted by Conversion.GetString.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ContainsKey_0_const_std_string_ref_const_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ContainsKey_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string key, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Key_0_int32_tconst_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Key_0_int32_tconst_(IntPtr instance, int index, [Out] out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Item_0_const_std_string_ref_const_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Item_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string key, [Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string key, [Out] out InstanceData value, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, int index, [Out] out IntPtr key, [Out] out InstanceData value, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Item_0_int32_tconst_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Item_0_int32_tconst_(IntPtr instance, int index, [Out] out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Add_0_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Clear_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Clear_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Contains_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(IntPtr instance, IntPtr item, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_IndexOf_0_const_std_shared_ptr_MivaNix_ITool__ref_const_(IntPtr instance, IntPtr item, [Out] out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, int index, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, int index, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Move_0_int32_t_1_int32_t")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Remove_0_const_std_shared_ptr_MivaNix_ITool__ref_(IntPtr instance, IntPtr value, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_RemoveAt_0_int32_t")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_RemoveAt_0_int32_t(IntPtr instance, int index);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Remove_0_const_std_string_ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Remove_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string nameOrID, [MarshalAs(UnmanagedType.I1)] [Out] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Reserve_0_int64_t")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Reserve_0_int64_t(IntPtr instance, System.Int64 index);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_InsertFromToolTypeName_0_int32_t_1_const_std_string_ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_InsertFromToolTypeName_0_int32_t_1_const_std_string_ref_(IntPtr instance, int index, [MarshalAs(UnmanagedType.LPUTF8Str)] string toolTypeName);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ToString_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_GenerateUniqueToolName_0_const_std_string_ref_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_GenerateUniqueToolName_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string toolTypeName, [Out] out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ResumeAndRaiseChangedEvent_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_SuspendChangedEvent_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_GetTypeMeta_const_")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
      /// <summary>
      /// Static getters that take no instance and return a 64-bit value through the out parameter.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Member_Get_SfParent")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Member_Get_SfParent([Out] out System.Int64 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Member_Get_SfItem")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Member_Get_SfItem([Out] out System.Int64 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_Member_Get_SfCount")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_Member_Get_SfCount([Out] out System.Int64 _OutResult_);
      /// <summary>
      /// Each event has a Subscribe import and an Unsubscribe import. Subscribe takes a subscriber
      /// id, a delegate marshalled as a native function pointer and a release pointer. Unsubscribe
      /// takes only the instance and the same subscriber id.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ClearingEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ClearingEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionClearingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ClearingEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ClearingEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ClearedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ClearedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionClearedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ClearedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ClearedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_InsertingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_InsertingItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_InsertingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_InsertingItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_InsertedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_InsertedItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_InsertedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_InsertedItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_MovingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_MovingItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_MovingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_MovingItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_MovedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_MovedItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_MovedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_MovedItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_RemovingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_RemovingItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_RemovingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_RemovingItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_RemovedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_RemovedItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_RemovedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_RemovedItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ReplacingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ReplacingItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ReplacingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ReplacingItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ReplacedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ReplacedItemEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_ReplacedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_ReplacedItemEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionTrackedItemNameChangingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, InteropSupport.ToolTrackingCollectionTrackedItemLastRunRecordChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
      public InteropSupport()
      {
      }
      /// <summary>
      /// Bridges native Changed notifications. The base InteropEventHandler calls Subscribe and
      /// Unsubscribe with the ids and pointers it manages, and the stored callback converts the
      /// native sender and argument before calling Raise. The handler classes below differ only in
      /// callback signature and in how they build their event args.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Keeping the delegate in a field ties its lifetime to this handler object. A function
        /// pointer given to native code does not by itself keep the delegate from being collected.
        /// </summary>
        private ToolTrackingCollectionChangedEventCallback callback;
        public ChangedEvent()
        {
          callback = delegate(InstanceData sender, InstanceData arg0)
          {
            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }
        /// <summary>
        /// The release pointer comes from the base class and is forwarded unchanged. This class
        /// never reads or calls it.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// The native callback passes only the sender, so the event is raised with EventArgs.Empty.
      /// ClearedEvent and TrackedItemLastRunRecordChangedEvent work the same way.
      /// </summary>
      public class ClearingEvent : InteropEventHandler<System.EventArgs>
      {
        private ToolTrackingCollectionClearingEventCallback callback;
        public ClearingEvent()
        {
          callback = delegate(InstanceData sender)
          {
            Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class ClearedEvent : InteropEventHandler<System.EventArgs>
      {
        private ToolTrackingCollectionClearedEventCallback callback;
        public ClearedEvent()
        {
          callback = delegate(InstanceData sender)
          {
            Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// The callback gets an int and an item handle. The int goes first into
      /// CollectionInsertEventArgs, and the handle is converted to ITool. InsertedItemEvent is
      /// built the same way.
      /// </summary>
      public class InsertingItemEvent : InteropEventHandler<Rbbt.CollectionInsertEventArgs<ITool>>
      {
        private ToolTrackingCollectionInsertingItemEventCallback callback;
        public InsertingItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionInsertEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class InsertedItemEvent : InteropEventHandler<Rbbt.CollectionInsertEventArgs<ITool>>
      {
        private ToolTrackingCollectionInsertedItemEventCallback callback;
        public InsertedItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionInsertEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// Both native ints go into CollectionMoveEventArgs in the order received, and no item handle
      /// is converted. MovedItemEvent is identical apart from its imports.
      /// </summary>
      public class MovingItemEvent : InteropEventHandler<Rbbt.CollectionMoveEventArgs>
      {
        private ToolTrackingCollectionMovingItemEventCallback callback;
        public MovingItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, int arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionMoveEventArgs(arg0, arg1));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class MovedItemEvent : InteropEventHandler<Rbbt.CollectionMoveEventArgs>
      {
        private ToolTrackingCollectionMovedItemEventCallback callback;
        public MovedItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, int arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionMoveEventArgs(arg0, arg1));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// Same shape as the insert handlers, but the int and the converted item build a
      /// CollectionRemoveEventArgs. RemovedItemEvent matches it.
      /// </summary>
      public class RemovingItemEvent : InteropEventHandler<Rbbt.CollectionRemoveEventArgs<ITool>>
      {
        private ToolTrackingCollectionRemovingItemEventCallback callback;
        public RemovingItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionRemoveEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class RemovedItemEvent : InteropEventHandler<Rbbt.CollectionRemoveEventArgs<ITool>>
      {
        private ToolTrackingCollectionRemovedItemEventCallback callback;
        public RemovedItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionRemoveEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// Receives an int and two item handles. Both handles are converted to ITool and passed in
      /// the order received, arg1 before arg2. ReplacedItemEvent matches it.
      /// </summary>
      public class ReplacingItemEvent : InteropEventHandler<Rbbt.CollectionReplaceEventArgs<ITool>>
      {
        private ToolTrackingCollectionReplacingItemEventCallback callback;
        public ReplacingItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionReplaceEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1), Conversion.GetObject<ITool>(arg2)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class ReplacedItemEvent : InteropEventHandler<Rbbt.CollectionReplaceEventArgs<ITool>>
      {
        private ToolTrackingCollectionReplacedItemEventCallback callback;
        public ReplacedItemEvent()
        {
          callback = delegate(InstanceData sender, int arg0, InstanceData arg1, InstanceData arg2)
          {
            Raise(Conversion.GetObject<object>(sender), new Rbbt.CollectionReplaceEventArgs<ITool>(arg0, Conversion.GetObject<ITool>(arg1), Conversion.GetObject<ITool>(arg2)));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// Unlike the collection handlers, the argument object comes ready-made from native code and
      /// is only converted with GetObject.
      /// </summary>
      public class TrackedItemNameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
      {
        private ToolTrackingCollectionTrackedItemNameChangingEventCallback callback;
        public TrackedItemNameChangingEvent()
        {
          callback = delegate(InstanceData sender, InstanceData arg0)
          {
            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_TrackedItemNameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class TrackedItemLastRunRecordChangedEvent : InteropEventHandler<System.EventArgs>
      {
        private ToolTrackingCollectionTrackedItemLastRunRecordChangedEventCallback callback;
        public TrackedItemLastRunRecordChangedEvent()
        {
          callback = delegate(InstanceData sender)
          {
            Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
          };
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_ToolTrackingCollection_TrackedItemLastRunRecordChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      /// <summary>
      /// The signatures native code uses to call back. The Subscribe imports marshal these
      /// delegates as function pointers, so parameter types and order must match what native code
      /// passes.
      /// </summary>
      public delegate void ToolTrackingCollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void ToolTrackingCollectionClearedEventCallback(InstanceData sender);
      public delegate void ToolTrackingCollectionClearingEventCallback(InstanceData sender);
      public delegate void ToolTrackingCollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void ToolTrackingCollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void ToolTrackingCollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      public delegate void ToolTrackingCollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      public delegate void ToolTrackingCollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void ToolTrackingCollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      public delegate void ToolTrackingCollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
      public delegate void ToolTrackingCollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
      public delegate void ToolTrackingCollectionTrackedItemLastRunRecordChangedEventCallback(InstanceData sender);
      public delegate void ToolTrackingCollectionTrackedItemNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
    }
  }
}
