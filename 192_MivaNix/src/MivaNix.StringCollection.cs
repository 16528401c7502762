/*
 * Wraps a native string collection behind a managed collection class, so that every read, edit and
 * query is forwarded through P/Invoke to the functions declared in the nested InteropSupport
 * class. Each native call returns an InstanceData status, and ThrowIfError turns a failure into an
 * exception before any out value is used. The wrapper holds one InteropHandle and treats a null
 * handle as disposed, so most members throw ObjectDisposedException in that case. The eleven
 * events are wired through EventManager with a numeric slot per event, and each nested handler
 * class turns native callback arguments into managed event args. The enumerator, CopyTo, the
 * indexer and AddRange are built only from Count, GetItem, setItem and Add, so each element costs
 * one native round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Diagnostics;
using InstanceData = Cognex.Rbbt.Interop.InstanceData;
using System.Linq;

namespace MivaNix
{

  public sealed partial class StringCollection : MivaNix.Implementation.CollectionOfstring, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// The only state the wrapper owns: the handle to the native collection. A null value is
    /// treated everywhere as a disposed object, and its address is the identity used by Equals and
    /// GetHashCode.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <summary>
    /// Exposes the stored handle through the interface type, so event subscription and the
    /// address-based equality code read the same object as the field checks.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }

    /// <summary>
    /// Creates a new, empty native collection with no capacity hint.
    /// </summary>
    public StringCollection()
    {
      InstanceData _InstanceData_;
      Cognex.Rbbt.Interop.InstanceData _result_;
      // The native constructor reports success or failure in its return value and writes the new
      // instance description to the out parameter.
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Construct_(out _InstanceData_);
      // Throws before the handle is stored, so a failed native construction never leaves a wrapper
      // around a half-made instance.
      _result_.ThrowIfError();
      // Only reached on success; from here on the field is non-null, so the disposed checks in the
      // other members pass.
      this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InstanceData_);
    }

    /// <param name="minimumCapacity"></param>
    public StringCollection(long minimumCapacity)
    {
      InstanceData _InstanceData_;
      Cognex.Rbbt.Interop.InstanceData _result_;
      // Same sequence as the parameterless constructor, except that the requested minimum capacity
      // is passed to native code as a 64-bit value.
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Construct_0_int64_t(minimumCapacity, out _InstanceData_);
      _result_.ThrowIfError();
      this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InstanceData_);
    }

    /// <summary>
    /// Wraps a handle that already exists instead of creating a native object, so nothing is
    /// allocated here. A null handle yields a wrapper whose members throw ObjectDisposedException
    /// at once.
    /// </summary>
    internal StringCollection(Cognex.Rbbt.Interop.InteropHandle handle)
      : base()
    {
      // The handle is stored as given, with no null check, so the caller decides whether the
      // wrapper is usable.
      this._interopHandle = handle;
    }

    /// <summary>
    /// Slot 0 of the native event table; the add and remove accessors must use the same slot
    /// number, because Unsubscribe is told only the handle, the slot and the delegate.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // Checked before touching EventManager, so subscribing on a disposed wrapper fails with
        // ObjectDisposedException and not inside native code.
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // The second type argument names the nested handler class that knows how to register with
        // native code and how to turn callback arguments into ChangedEventArgs.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        MivaNix.ChangedEventArgs,
        MivaNix.StringCollection.InteropSupport.ChangedEvent > (
          this.Handle,
          0,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Unlike Subscribe, this call names no handler type; the subscription is found from the
        // handle, slot 0 and the delegate value.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          0,
          value
        );
      }
    }

    /// <summary>
    /// Slot 1, raised with EventArgs.Empty because the native callback carries only the sender.
    /// </summary>
    public override event EventHandler<System.EventArgs> Clearing
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Registers through ClearingEvent, whose callback builds no payload and passes
        // EventArgs.Empty to subscribers.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        System.EventArgs,
        MivaNix.StringCollection.InteropSupport.ClearingEvent > (
          this.Handle,
          1,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Must pass slot 1 again; using another number would target another event's subscriptions.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          1,
          value
        );
      }
    }

    /// <summary>
    /// Slot 2; like Clearing it carries no payload beyond the sender.
    /// </summary>
    public override event EventHandler<System.EventArgs> Cleared
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // ClearedEvent has the same one-argument callback shape as ClearingEvent but is registered
        // through its own native subscribe function.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        System.EventArgs,
        MivaNix.StringCollection.InteropSupport.ClearedEvent > (
          this.Handle,
          2,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 2 for this handle.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          2,
          value
        );
      }
    }

    /// <summary>
    /// Slot 3; the args carry an index and a string, both read from the native callback.
    /// </summary>
    public override event EventHandler<CollectionInsertEventArgs<string>> InsertingItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // InsertingItemEvent converts the native string pointer to a managed string before
        // subscribers run.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionInsertEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.InsertingItemEvent > (
          this.Handle,
          3,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 3.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          3,
          value
        );
      }
    }

    /// <summary>
    /// Slot 4; uses the same argument type and callback shape as InsertingItem.
    /// </summary>
    public override event EventHandler<CollectionInsertEventArgs<string>> InsertedItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Registered through InsertedItemEvent, which calls the native InsertedItem subscribe
        // function.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionInsertEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.InsertedItemEvent > (
          this.Handle,
          4,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 4.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          4,
          value
        );
      }
    }

    /// <summary>
    /// Slot 5; the args carry two integers from the native callback and no string.
    /// </summary>
    public override event EventHandler<CollectionMoveEventArgs> MovingItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // MovingItemEvent builds CollectionMoveEventArgs from the two integer callback arguments
        // in the order they arrive.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionMoveEventArgs,
        MivaNix.StringCollection.InteropSupport.MovingItemEvent > (
          this.Handle,
          5,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 5.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          5,
          value
        );
      }
    }

    /// <summary>
    /// Slot 6; same argument type and callback shape as MovingItem.
    /// </summary>
    public override event EventHandler<CollectionMoveEventArgs> MovedItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Registered through MovedItemEvent and its own native subscribe function.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionMoveEventArgs,
        MivaNix.StringCollection.InteropSupport.MovedItemEvent > (
          this.Handle,
          6,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 6.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          6,
          value
        );
      }
    }

    /// <summary>
    /// Slot 7; the args carry an index and a string.
    /// </summary>
    public override event EventHandler<CollectionRemoveEventArgs<string>> RemovingItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // RemovingItemEvent converts the string pointer from native code into a managed string for
        // the args.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionRemoveEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.RemovingItemEvent > (
          this.Handle,
          7,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 7.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          7,
          value
        );
      }
    }

    /// <summary>
    /// Slot 8; same argument type as RemovingItem.
    /// </summary>
    public override event EventHandler<CollectionRemoveEventArgs<string>> RemovedItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Registered through RemovedItemEvent and its own native subscribe function.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionRemoveEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.RemovedItemEvent > (
          this.Handle,
          8,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 8.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          8,
          value
        );
      }
    }

    /// <summary>
    /// Slot 9; the args carry an index and two strings, both converted from native pointers.
    /// </summary>
    public override event EventHandler<CollectionReplaceEventArgs<string>> ReplacingItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // ReplacingItemEvent passes the integer and the two converted strings to the
        // CollectionReplaceEventArgs constructor in callback order.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionReplaceEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.ReplacingItemEvent > (
          this.Handle,
          9,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 9.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          9,
          value
        );
      }
    }

    /// <summary>
    /// Slot 10, the highest slot number used by this class.
    /// </summary>
    public override event EventHandler<CollectionReplaceEventArgs<string>> ReplacedItem
    {
      add
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Registered through ReplacedItemEvent, which has the same three-argument payload as
        // ReplacingItemEvent.
        Cognex.Rbbt.Interop.EventManager.Subscribe <
        Cognex.Rbbt.CollectionReplaceEventArgs<string>,
        MivaNix.StringCollection.InteropSupport.ReplacedItemEvent > (
          this.Handle,
          10,
          value
        );

      }
      remove
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");

        // Removes the delegate registered under slot 10.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe(
          this.Handle,
          10,
          value
        );
      }
    }

    /// <summary>
    /// Each read is a fresh native call, so callers that loop should read Count once, as CopyTo and
    /// GetEnumerator do.
    /// </summary>
    public override System.Int32 Count
    {
      get
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _result_;
        int _OutResult_;
        // Conversion.ToHandle turns this wrapper into the raw instance pointer that every native
        // function takes as its first argument.
        _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// The native side returns a one-byte boolean, which the extern declaration marshals with
    /// UnmanagedType.I1.
    /// </summary>
    public override System.Boolean IsReadOnly
    {
      get
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _result_;
        bool _OutResult_;
        _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// A 64-bit value, unlike the 32-bit Count, matching the 64-bit argument taken by Reserve and
    /// the capacity constructor.
    /// </summary>
    public override System.Int64 Capacity
    {
      get
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _result_;
        long _OutResult_;
        _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// Returned as an int, not a bool, straight from the native getter.
    /// </summary>
    public override System.Int32 ChangedEventSuspended
    {
      get
      {
        if (this._interopHandle == null)
          throw new ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _result_;
        int _OutResult_;
        _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// The index is passed unchecked; range errors come back from native code as a failed status
    /// and are raised by ThrowIfError.
    /// </summary>
    public override System.String GetItem(System.Int32 index)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      IntPtr _OutResult_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
      _result_.ThrowIfError();
      // The native call yields a pointer, not a managed string; Conversion.GetString makes the
      // managed string returned to the caller.
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    /// <summary>
    ///
    /// <see cref="std::vector&lt;std::string&gt;::push_back(std::string)"/>
    /// </summary>
    /// <param name="value"></param>
    public override void Add(System.String value)
    {
      // The string is marshalled as UTF-8 by the extern declaration before native code appends it.
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      // No managed-side events are raised here; any Inserting or Inserted notification comes from
      // native code through the subscribed callbacks.
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Add_0_const_std_string_ref_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        value
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    ///
    /// <see cref="std::vector&lt;std::string&gt;::clear()"/>
    /// </summary>
    public override void Clear()
    {
      // Forwards to native code in one call, so clearing cost does not depend on managed
      // iteration.
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _result_.ThrowIfError();
    }

    /// <summary>
    /// Comparison happens entirely in native code on the UTF-8 form of the string.
    /// </summary>
    public override System.Boolean Contains(System.String item)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      bool _OutResult_;
      // The result crosses the boundary as a one-byte boolean out value.
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Contains_0_const_std_string_ref_const_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        item,
        out _OutResult_
      );
      _result_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    /// Returns the native index unchanged; what it holds when the item is absent is decided by
    /// native code.
    /// </summary>
    public override System.Int32 IndexOf(System.String item)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      int _OutResult_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_IndexOf_0_const_std_string_ref_const_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        item,
        out _OutResult_
      );
      _result_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    /// Both the position and the UTF-8 string go to native code in one call; position checking is
    /// left to the native side.
    /// </summary>
    public override void Insert(System.Int32 index, System.String value)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Insert_0_int32_t_1_const_std_string_ref_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        index,
        value
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// Replaces the element at index; the indexer setter calls this.
    /// </summary>
    public override void setItem(System.Int32 index, System.String value)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_setItem_0_int32_t_1_const_std_string_ref_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        index,
        value
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// Both indices go to native code in one call; the managed side does no range checks.
    /// </summary>
    public override void Move(System.Int32 fromIndex, System.Int32 toIndex)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Move_0_int32_t_1_int32_t(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        fromIndex,
        toIndex
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// Returns the boolean written by native code, not a managed check of whether the item existed.
    /// </summary>
    public override System.Boolean Remove(System.String value)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      bool _OutResult_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Remove_0_const_std_string_ref_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        value,
        out _OutResult_
      );
      _result_.ThrowIfError();
      return _OutResult_;
    }

    /// <summary>
    /// The index is forwarded as a 32-bit value, matching GetItem, Insert and setItem.
    /// </summary>
    public override void RemoveAt(System.Int32 index)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_RemoveAt_0_int32_t(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        index
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// The 64-bit parameter is passed to the native Reserve function under the name it has here.
    /// </summary>
    public override void Reserve(System.Int64 index)
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_Reserve_0_int64_t(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        index
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// A single native call with only the instance pointer; no managed event is raised directly by
    /// this method.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_ResumeAndRaiseChangedEvent_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// A single native call with only the instance pointer; the current state can be read back
    /// through ChangedEventSuspended.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_SuspendChangedEvent_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this)
      );
      _result_.ThrowIfError();
    }

    /// <summary>
    /// The native call describes the result object through an out InstanceData, not an IntPtr
    /// string.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData _InstanceData_;
      Cognex.Rbbt.Interop.InstanceData _result_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_GetTypeMeta_const_(
        Cognex.Rbbt.Interop.Conversion.ToHandle(this),
        out _InstanceData_
      );
      _result_.ThrowIfError();
      // Conversion.GetObject builds or fetches the managed TypeMeta matching that instance
      // description.
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_InstanceData_);
    }

    /// <summary>
    /// Overrides object.ToString with the native text form, so even ToString throws on a disposed
    /// wrapper.
    /// </summary>
    public override System.String ToString()
    {
      if (this._interopHandle == null)
        throw new ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _result_;
      IntPtr _OutResult_;
      _result_ = StringCollection.InteropSupport.MivaNix_StringCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    public override System.Int32 GetHashCode()
    {
      // Unlike the other members, this checks Handle instead of the field; both return the same
      // value. Equals does not call this, so comparing against a disposed collection returns false
      // instead of throwing.
      if (this.Handle == null)
        throw new ObjectDisposedException("Handle");
      // Hashes the address only, which keeps GetHashCode consistent with Equals: wrappers equal by
      // address share a hash.
      return this.Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Order matters: the type test, then the reference test, then the handle test, so a disposed
    /// wrapper still equals itself.
    /// </summary>
    public override bool Equals(object obj)
    {
      // A non-StringCollection argument, including null, becomes null here and yields false.
      StringCollection other = obj as StringCollection;
      if (ReferenceEquals(other, null))
      {
        return false;
      }
      if (ReferenceEquals(other, this))
      {
        return true;
      }
      // Reached only for two distinct wrappers; if either is disposed there is no address to
      // compare.
      if (this._interopHandle == null || other._interopHandle == null)
      {
        return false;
      }
      // Equality means the same native handle address. Two wrappers around the same native object
      // are therefore equal; other objects and disposed collections are not.
      return this.Handle.Address.Equals(other.Handle.Address);

    }

    /// <summary>
    /// Example: null == null is true; null == x is false; x == null goes to Equals, which returns
    /// false.
    /// </summary>
    public static bool operator ==(StringCollection a, StringCollection b)
    {
      if ((ReferenceEquals(a, null)))
      {
        return (ReferenceEquals(b, null));
      }
      return a.Equals(b);
    }
    /// <summary>
    /// Defined as the negation of == so both operators always agree.
    /// </summary>
    public static bool operator !=(StringCollection a, StringCollection b)
    {
      return !(a == b);
    }

    #region Collection extensions

    /// <summary>
    /// Checks run in order: null array, then arrayIndex in 0..array.Length, then room. Example:
    /// length 5, arrayIndex 2, Count 3 gives 5 - 2 = 3, enough, so indices 2, 3 and 4 are written;
    /// arrayIndex 5 passes only when Count is 0.
    /// </summary>
    public override void CopyTo(string[] array, int arrayIndex)
    {
      // argument validation
      if (array == null)
        throw new System.ArgumentNullException("array");
      // arrayIndex must be within the range of 0 and array.Length
      if (arrayIndex < 0 || arrayIndex > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      // destination array should have enough space to fill items in the collection
      if (array.Length - arrayIndex < this.Count)
        throw new System.ArgumentOutOfRangeException("arrayIndex");

      // Count is a native call, so it is read once more here and reused for the loop bound.
      int count = this.Count;
      for (int i = 0; i < count; ++i)
      {
        // Each element is a separate GetItem call with its own disposed check and status check.
        array[arrayIndex + i] = this.GetItem(i);
      }
    }

    /// <summary>
    /// An iterator, so nothing runs until the first MoveNext; the disposed check and the Count read
    /// happen then, not when GetEnumerator is called.
    /// </summary>
    public override IEnumerator<string> GetEnumerator()
    {
      // The bound is read once, so items added during enumeration are not visited and the loop
      // still requests the original indices after removals.
      int count = Count;
      for (int i = 0; i < count; ++i)
      {
        yield return GetItem(i);
      }
    }

    /// <summary>
    /// Reads and writes map directly to GetItem and setItem, so the indexer has the same checks and
    /// native errors.
    /// </summary>
    public override string this[int index]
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
    /// Adds the elements of the specified collection to the end of the <see cref="StringCollection"/>.
    /// </summary>
    /// <param name="items"></param>
    public void AddRange(System.Collections.Generic.IEnumerable<string> items)
    {
      // Checked before any item is added, so a null argument leaves the collection untouched.
      if (items == null)
      {
        throw new System.ArgumentNullException("items");
      }
      // Items are added one at a time; if enumeration or an Add throws partway, the items already
      // added stay in the collection.
      foreach (string item in items)
      {
        Add(item);
      }
    }

    /// <summary>
    /// Holds any string sequence and exposes it as an array for display; it takes no part in the
    /// collection's own logic.
    /// </summary>
    internal class DebugView
    {
      IEnumerable<string> _target;

      public DebugView(IEnumerable<string> t)
      {
        _target = t;
      }

      /// <summary>
      /// RootHidden shows the array's elements directly in place of an Items node.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public string[] Items
      {
        get
        {
          // ToArray enumerates the target, which for this collection means one native GetItem call
          // per element; a null target gives an empty array.
          if(_target != null)
          {
            return _target.ToArray();
          }
          return new string[] { };
        }
      }
    }

    #endregion

  }
  //===================================================================================================
  //
  //  Vision.StringCollection Interop Methods
  //
  //===================================================================================================
  partial class StringCollection
  {
    /// <summary>
    /// Holds every native entry point plus one handler class per event; all functions return an
    /// InstanceData status that callers must pass to ThrowIfError.
    /// </summary>
    private class InteropSupport
    {
      /// <summary>
      /// Every DllImport below loads its entry point from this one library name.
      /// </summary>
      private const string DllName = "MivaNix.Core.ffi.dll";
      /// <summary>
      /// Used as the MarshalAs type for every string parameter below, so each string argument goes
      /// to native code as a UTF-8 string under that UnmanagedType value.
      /// </summary>
      private const UnmanagedType LPUTF8Str = (UnmanagedType)48;

      //===================================================================================================
      //
      //  Vision.StringCollection Interop Constructors
      //
      //===================================================================================================
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// The capacity constructor takes the hint as a 64-bit integer and writes the new instance to
      /// the out parameter.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Construct_0_int64_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Construct_0_int64_t(long minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      /// <summary>
      /// Instance getters take the raw pointer from Conversion.ToHandle first and write their value
      /// to an out parameter.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Get_Count")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Get_Count(IntPtr instance, out System.Int32 _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Get_IsReadOnly")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Get_Capacity")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Get_Capacity(IntPtr instance, out System.Int64 _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Get_ChangedEventSuspended(IntPtr instance, out System.Int32 _OutResult_);

      /// <summary>
      /// The element comes back as a raw string pointer that the wrapper converts with
      /// Conversion.GetString.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Item_0_int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Item_0_int32_tconst_(IntPtr instance, int index, out IntPtr _OutResult_);

      /// <summary>
      /// The string argument is marshalled with the UTF-8 type defined above.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Add_0_const_std_string_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Add_0_const_std_string_ref_(IntPtr instance, [MarshalAs(LPUTF8Str)] System.String value);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Clear_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Clear_(IntPtr instance);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Contains_0_const_std_string_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Contains_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(LPUTF8Str)] System.String item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_IndexOf_0_const_std_string_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_IndexOf_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(LPUTF8Str)] System.String item, out System.Int32 _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Insert_0_int32_t_1_const_std_string_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Insert_0_int32_t_1_const_std_string_ref_(IntPtr instance, int index, [MarshalAs(LPUTF8Str)] System.String value);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_setItem_0_int32_t_1_const_std_string_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_setItem_0_int32_t_1_const_std_string_ref_(IntPtr instance, int index, [MarshalAs(LPUTF8Str)] System.String value);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Move_0_int32_t_1_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Move_0_int32_t_1_int32_t(IntPtr instance, int fromIndex, int toIndex);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Remove_0_const_std_string_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Remove_0_const_std_string_ref_(IntPtr instance, [MarshalAs(LPUTF8Str)] System.String value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_RemoveAt_0_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_RemoveAt_0_int32_t(IntPtr instance, int index);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Reserve_0_int64_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Reserve_0_int64_t(IntPtr instance, long index);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ResumeAndRaiseChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_ResumeAndRaiseChangedEvent_(IntPtr instance);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_SuspendChangedEvent_(IntPtr instance);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_ToString_(IntPtr instance, out IntPtr _OutResult_);

      //===================================================================================================
      //
      // Vision.StringCollection Interop Static Member Accessors
      //
      //===================================================================================================
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Member_Get_SfItem")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Member_Get_SfItem(out System.Int64 _OutResult_);
      /// <summary>
      /// Static accessors take no instance pointer and write a 64-bit value to the out parameter.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_Member_Get_SfCount")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_StringCollection_Member_Get_SfCount(out System.Int64 _OutResult_);

      /// <summary>
      /// Receives the instance, the subscriber id chosen by the base handler, the callback delegate
      /// and a pointer that the handler passes through unchanged.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ChangedEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionChangedEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Identifies the subscription by instance and subscriber id only; the delegate is not passed
      /// back.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ChangedEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// The callback shape native code invokes; arg0 describes the ChangedEventArgs instance.
      /// </summary>
      public delegate void StringCollectionChangedEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Cognex.Rbbt.Interop.InstanceData arg0

      );

      /// <summary>
      /// Bridges slot 0: it owns the callback, registers it with native code and raises the managed
      /// event when native code calls back.
      /// </summary>
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
      {
        /// <summary>
        /// Kept in a field so the delegate stays reachable for as long as the handler object lives;
        /// native code holds only a function pointer, which does not keep the delegate alive.
        /// </summary>
        private StringCollectionChangedEventCallback callback;
        public
        ChangedEvent()
        {
          // Created once per handler, so Subscribe and every later callback use the same delegate
          // instance.
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Cognex.Rbbt.Interop.InstanceData arg0) =>
          {
            // Both sender and args are mapped from instance descriptions to managed objects before
            // Raise runs subscribers.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));

          };
        }
        /// <summary>
        /// Called by the base class with the event source pointer, an id and the release pointer; a
        /// failed native registration throws here.
        /// </summary>
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ChangedEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        /// <summary>
        /// A failed native unsubscribe also throws, so a caller removing a handler can see the
        /// error.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ChangedEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same parameter layout as the Changed subscribe function, but with the Clearing callback
      /// type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ClearingEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ClearingEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionClearingEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the Clearing subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ClearingEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ClearingEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Native code passes only the sender for this event.
      /// </summary>
      public delegate void StringCollectionClearingEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender

      );

      /// <summary>
      /// Bridges slot 1; there is no payload to convert, so only the sender is mapped.
      /// </summary>
      public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
      {
        /// <summary>
        /// Held in a field for the same reachability reason as the Changed handler.
        /// </summary>
        private StringCollectionClearingEventCallback callback;
        public
        ClearingEvent()
        {
          // Builds the delegate once; each call maps the sender and raises with EventArgs.Empty.
          callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
          {
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              System.EventArgs.Empty);

          };
        }
        /// <summary>
        /// Forwards the base class's arguments unchanged to the native Clearing subscribe function.
        /// </summary>
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ClearingEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        /// <summary>
        /// Forwards to the native Clearing unsubscribe function and throws on a failed status.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ClearingEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same parameter layout as the Clearing subscribe function, with the Cleared callback type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ClearedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ClearedEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionClearedEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the Cleared subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ClearedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ClearedEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Sender-only callback, identical in shape to the Clearing callback.
      /// </summary>
      public delegate void StringCollectionClearedEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender

      );

      /// <summary>
      /// Bridges slot 2 in the same way as ClearingEvent.
      /// </summary>
      public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
      {
        private StringCollectionClearedEventCallback callback;
        public
        ClearedEvent()
        {
          // Maps the sender and raises with EventArgs.Empty.
          callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
          {
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              System.EventArgs.Empty);

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native Cleared subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ClearedEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native Cleared unsubscribe function and throws on a failed status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ClearedEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Takes the InsertingItem callback type, which has an integer and a string pointer after the
      /// sender.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_InsertingItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_InsertingItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionInsertingItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the InsertingItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_InsertingItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_InsertingItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// arg0 arrives as a 32-bit integer and arg1 as a native string pointer that is converted
      /// inside the handler.
      /// </summary>
      public delegate void StringCollectionInsertingItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1

      );

      /// <summary>
      /// Bridges slot 3 and builds CollectionInsertEventArgs for each callback.
      /// </summary>
      public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<string>>
      {
        private StringCollectionInsertingItemEventCallback callback;
        public
        InsertingItemEvent()
        {
          // The string pointer is converted during the callback, so subscribers receive a managed
          // string and never see the pointer.
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1) =>
          {
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionInsertEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native InsertingItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_InsertingItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native InsertingItem unsubscribe function and throws on a failed
          // status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_InsertingItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same layout as InsertingItem, with the InsertedItem callback type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_InsertedItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_InsertedItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionInsertedItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the InsertedItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_InsertedItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_InsertedItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Same integer-plus-string-pointer shape as the InsertingItem callback.
      /// </summary>
      public delegate void StringCollectionInsertedItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1

      );

      /// <summary>
      /// Bridges slot 4 and builds CollectionInsertEventArgs exactly as InsertingItemEvent does.
      /// </summary>
      public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<string>>
      {
        private StringCollectionInsertedItemEventCallback callback;
        public
        InsertedItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1) =>
          {
            // arg0 is passed first and the converted arg1 second to the args constructor.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionInsertEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native InsertedItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_InsertedItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native InsertedItem unsubscribe function and throws on a failed
          // status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_InsertedItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Takes the MovingItem callback type, which carries two integers after the sender.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_MovingItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_MovingItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionMovingItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the MovingItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_MovingItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_MovingItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Both arguments are plain 32-bit integers, so no string conversion is needed.
      /// </summary>
      public delegate void StringCollectionMovingItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]Int32 arg1

      );

      /// <summary>
      /// Bridges slot 5 and builds CollectionMoveEventArgs for each callback.
      /// </summary>
      public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
      {
        private StringCollectionMovingItemEventCallback callback;
        public
        MovingItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          Int32 arg1) =>
          {
            // Passes arg0 and arg1 to the args constructor in the order native code supplies them.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native MovingItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_MovingItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native MovingItem unsubscribe function and throws on a failed status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_MovingItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same layout as MovingItem, with the MovedItem callback type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_MovedItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_MovedItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionMovedItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the MovedItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_MovedItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_MovedItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Two integer arguments, identical in shape to the MovingItem callback.
      /// </summary>
      public delegate void StringCollectionMovedItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]Int32 arg1

      );

      /// <summary>
      /// Bridges slot 6 and builds CollectionMoveEventArgs exactly as MovingItemEvent does.
      /// </summary>
      public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
      {
        private StringCollectionMovedItemEventCallback callback;
        public
        MovedItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          Int32 arg1) =>
          {
            // Passes the two integers through in callback order.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native MovedItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_MovedItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native MovedItem unsubscribe function and throws on a failed status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_MovedItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Takes the RemovingItem callback type, with an integer and a string pointer after the
      /// sender.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_RemovingItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_RemovingItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionRemovingItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the RemovingItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_RemovingItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_RemovingItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Same integer-plus-string-pointer shape as the insert callbacks, but raised as remove args.
      /// </summary>
      public delegate void StringCollectionRemovingItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1

      );

      /// <summary>
      /// Bridges slot 7 and builds CollectionRemoveEventArgs for each callback.
      /// </summary>
      public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<string>>
      {
        private StringCollectionRemovingItemEventCallback callback;
        public
        RemovingItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1) =>
          {
            // The string pointer is converted before Raise, so subscribers get a managed string.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionRemoveEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native RemovingItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_RemovingItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native RemovingItem unsubscribe function and throws on a failed
          // status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_RemovingItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same layout as RemovingItem, with the RemovedItem callback type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_RemovedItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_RemovedItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionRemovedItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the RemovedItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_RemovedItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_RemovedItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Same shape as the RemovingItem callback.
      /// </summary>
      public delegate void StringCollectionRemovedItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1

      );

      /// <summary>
      /// Bridges slot 8 and builds CollectionRemoveEventArgs exactly as RemovingItemEvent does.
      /// </summary>
      public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<string>>
      {
        private StringCollectionRemovedItemEventCallback callback;
        public
        RemovedItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1) =>
          {
            // arg0 goes first and the converted arg1 second to the args constructor.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionRemoveEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native RemovedItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_RemovedItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native RemovedItem unsubscribe function and throws on a failed status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_RemovedItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Takes the ReplacingItem callback type, with an integer and two string pointers after the
      /// sender.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ReplacingItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ReplacingItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionReplacingItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the ReplacingItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ReplacingItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ReplacingItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// The only callback shape here with two string pointers; both are converted separately in
      /// the handler.
      /// </summary>
      public delegate void StringCollectionReplacingItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1,
        [Out]IntPtr arg2

      );

      /// <summary>
      /// Bridges slot 9 and builds CollectionReplaceEventArgs for each callback.
      /// </summary>
      public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<string>>
      {
        private StringCollectionReplacingItemEventCallback callback;
        public
        ReplacingItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1,
          IntPtr arg2) =>
          {
            // arg1 and arg2 are converted in that order and passed after arg0, so their positions
            // in the args follow the native argument order.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionReplaceEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1), Cognex.Rbbt.Interop.Conversion.GetString(arg2)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native ReplacingItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ReplacingItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native ReplacingItem unsubscribe function and throws on a failed
          // status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ReplacingItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
      /// <summary>
      /// Same layout as ReplacingItem, with the ReplacedItem callback type.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ReplacedItemEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ReplacedItemEvent_Subscribe(
        IntPtr instance,
        Int64 subscriberId,
        StringCollectionReplacedItemEventCallback callback,
        IntPtr releaseGCHandle
      );

      /// <summary>
      /// Removes the ReplacedItem subscription by instance and subscriber id.
      /// </summary>
      [DllImport(DllName, EntryPoint = "MivaNix_StringCollection_ReplacedItemEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
      MivaNix_StringCollection_ReplacedItemEvent_Unsubscribe(
        IntPtr instance,
        Int64 subscriberId
      );
      /// <summary>
      /// Same integer-and-two-pointers shape as the ReplacingItem callback.
      /// </summary>
      public delegate void StringCollectionReplacedItemEventCallback(
        Cognex.Rbbt.Interop.InstanceData sender,
        [Out]Int32 arg0,
        [Out]IntPtr arg1,
        [Out]IntPtr arg2

      );

      /// <summary>
      /// Bridges slot 10 and builds CollectionReplaceEventArgs exactly as ReplacingItemEvent does.
      /// </summary>
      public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<string>>
      {
        private StringCollectionReplacedItemEventCallback callback;
        public
        ReplacedItemEvent()
        {
          callback = (Cognex.Rbbt.Interop.InstanceData sender,
          Int32 arg0,
          IntPtr arg1,
          IntPtr arg2) =>
          {
            // Converts both string pointers and passes them with arg0 in callback order.
            this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender),
              new Cognex.Rbbt.CollectionReplaceEventArgs<string>(arg0, Cognex.Rbbt.Interop.Conversion.GetString(arg1), Cognex.Rbbt.Interop.Conversion.GetString(arg2)));

          };
        }
        protected override void
        Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
        {
          // Registers the field delegate with the native ReplacedItem subscribe function.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ReplacedItemEvent_Subscribe(
            eventSource,
            subscriberId,
            callback,
            releaseGCHandleFP
          ).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
        {
          // Forwards to the native ReplacedItem unsubscribe function and throws on a failed
          // status.
          MivaNix.StringCollection.InteropSupport.MivaNix_StringCollection_ReplacedItemEvent_Unsubscribe(
          eventOwner,
            subscriberId
          ).ThrowIfError();
        }
      }
    }
  }
}
