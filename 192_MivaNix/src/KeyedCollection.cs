/*
 * Exposes a native, keyed and ordered collection of Record objects to .NET by forwarding
 * operations through P/Invoke calls into MivaNix.Core.ffi.dll. RecordCollection keeps a single
 * interop handle, created by a constructor and passed as the instance pointer to the native calls.
 * Each forwarding member first rejects a null handle with ObjectDisposedException, then calls an
 * InteropSupport extern, checks the returned status cookie with ThrowIfError, and only then turns
 * out values into strings or Record wrappers. The list and dictionary helpers (both CopyTo
 * overloads, enumeration, AddRange, key/value Contains and the indexers) are built on those
 * wrappers, mainly Count, GetItem, TryGetValue and TryGetByIndex. Each of the eleven events is
 * registered with EventManager under its own numeric id, paired with a nested handler class that
 * attaches a native callback and raises the managed event with converted arguments.
 */
#pragma warning disable 0067 // The event is never used
#pragma warning disable 0109 // Disable warning about redundant 'new' keyword 
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix.Implementation;
namespace MivaNix{
    /// <summary>
    /// A collection of Records, indexed by integers or string keys.
    /// This type supports accessing the contents of the collection,
    /// either using string keys, or using integer index positions, or using
    /// enumeration.
    /// </summary>
    public sealed class RecordCollection: KeyedCollectionOfRecordPtr, Cognex.Rbbt.IObject {
    
    #region Presentation Layer
    /// <summary>
    /// This field is the only state the class keeps. Every forwarding member treats null here as
    /// disposed and throws ObjectDisposedException before any native call. Only the constructors
    /// assign it.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    /// <summary>
    /// EventManager, GetHashCode and Equals all reach the native instance through this property. It
    /// returns the same object as _interopHandle, typed as the IInteropHandle interface, so the
    /// null checks on Handle and on the field see the same state.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
        get { return _interopHandle; }
    }
    #endregion
    
    #region Client API: Constructors
    /// <summary>
    /// Creates a new, empty native collection. The native constructor reports success or failure
    /// through the returned cookie and hands back the new instance through the out parameter, which
    /// is then wrapped.
    /// </summary>
    public RecordCollection() {
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _initArg4_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Construct_(out _initArg4_);
        // ThrowIfError runs before the InteropHandle is built. If native construction fails, the
        // constructor throws and never stores a wrapper around an instance that was not created.
        _exceptionCookie.ThrowIfError();
        
        // Initializing the interop handle
        _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_initArg4_);
    }
    
    /// <summary>
    /// Works like the parameterless constructor but passes minimumCapacity to the native side
    /// unchanged, as a 64-bit value. No range check happens here, so a negative or very large value
    /// is accepted or rejected only by the native constructor, through the cookie checked next.
    /// </summary>
    public RecordCollection(long minimumCapacity) {
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _initArg4_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Construct_0_int64_t(minimumCapacity, out _initArg4_);
        // A failure reported here also ends construction before _interopHandle is assigned, so no
        // half-built object reaches the caller.
        _exceptionCookie.ThrowIfError();
        
        // Initializing the interop handle
        _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_initArg4_);
    }
    
    /// <summary>
    /// Adopts a handle that already refers to a native collection instead of creating one. There is
    /// no native call and no null check, so a null handle gives an object whose forwarding members
    /// all throw ObjectDisposedException.
    /// </summary>
    internal RecordCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
        _interopHandle = handle;
    
    }
    #endregion
    
    #region Client API: Events
    /// <summary>
    /// This event fires any time the contents of the collection changes.
    /// </summary> 
    public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed {
        // Adding a Changed handler registers it with EventManager under id 0, together with the
        // ChangedEvent handler class defined in InteropSupport. That class attaches the native
        // callback, which carries a sender and a ChangedEventArgs. Subscribing on a wrapper with a
        // null handle throws instead of being ignored.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.RecordCollection.InteropSupport.ChangedEvent>(Handle, 0L, value);
        }
        // Removal passes the same id, 0, as add. All eleven events share one Handle, so this id is
        // the only thing in these EventManager calls that tells them apart. Add and remove for any
        // event must therefore always use matching ids.
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
        }
    }
    
    /// <summary>
    /// This event fires immediately before the <see cref="RecordCollection"/> has been cleared.
    /// </summary> 
    public override event System.EventHandler<System.EventArgs> Clearing {
        // Clearing is registered under id 1 with the ClearingEvent handler class. Its native
        // callback carries only the sender, so subscribers always receive EventArgs.Empty, not
        // data about the clear.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.RecordCollection.InteropSupport.ClearingEvent>(Handle, 1L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
        }
    }
    
    /// <summary>
    /// This event fires immediately after the entire <see cref="RecordCollection"/> has been cleared.
    /// </summary> 
    public override event System.EventHandler<System.EventArgs> Cleared {
        // Cleared uses id 2 and the ClearedEvent handler class. Like Clearing, its callback has no
        // payload beyond the sender, so handlers receive EventArgs.Empty.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.RecordCollection.InteropSupport.ClearedEvent>(Handle, 2L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object is about to be inserted.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>> InsertingItem {
        // InsertingItem uses id 3 and the InsertingItemEvent class. The native callback supplies
        // an int and a record handle, which are turned into a CollectionInsertEventArgs holding
        // the index and a Record wrapper from Conversion.GetObject.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.InsertingItemEvent>(Handle, 3L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>>(Handle, 3L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object was just inserted.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>> InsertedItem {
        // InsertedItem has the same argument shape as InsertingItem but its own id, 4, handler
        // class and native subscribe and unsubscribe entry points. Swapping the handler class
        // between the two would attach handlers to the other native event.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.InsertedItemEvent>(Handle, 4L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>>(Handle, 4L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object is about to be moved.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem {
        // MovingItem uses id 5 and the MovingItemEvent class. The native callback passes two ints,
        // which go straight into CollectionMoveEventArgs with no record conversion.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.RecordCollection.InteropSupport.MovingItemEvent>(Handle, 5L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object was just moved.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem {
        // MovedItem takes the same two-int payload as MovingItem but is registered under id 6 with
        // MovedItemEvent.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, MivaNix.RecordCollection.InteropSupport.MovedItemEvent>(Handle, 6L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object is about to be removed.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>> RemovingItem {
        // RemovingItem uses id 7 and RemovingItemEvent. The payload is an int and a record handle,
        // wrapped into CollectionRemoveEventArgs with the record converted by
        // Conversion.GetObject.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.RemovingItemEvent>(Handle, 7L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>>(Handle, 7L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object was just removed.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>> RemovedItem {
        // RemovedItem shares RemovingItem's payload shape but uses id 8 and the RemovedItemEvent
        // class and native entry points.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.RemovedItemEvent>(Handle, 8L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>>(Handle, 8L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object is about to be replaced by another.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>> ReplacingItem {
        // ReplacingItem uses id 9 and ReplacingItemEvent. The native callback supplies an int and
        // two record handles, and both are converted to Record wrappers and passed to
        // CollectionReplaceEventArgs in the order the native side sends them.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.ReplacingItemEvent>(Handle, 9L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>>(Handle, 9L, value);
        }
    }
    
    /// <summary>
    /// This event signifies that an object has just been replaced by another.
    /// </summary>
    public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>> ReplacedItem {
        // ReplacedItem is the last event, id 10, with the same three-part payload as ReplacingItem
        // but bound to the ReplacedItemEvent class and its native entry points.
        add {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>, MivaNix.RecordCollection.InteropSupport.ReplacedItemEvent>(Handle, 10L, value);
        }
        remove {
        if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>>(Handle, 10L, value);
        }
    }
    #endregion
    #region Client API: Properties
    /// <summary>
    /// Returns the number of items in this RecordCollection
    /// </summary>
    public override int Count {
        get {
        // Each read of Count is a fresh native call, and nothing is cached on the managed side.
        // Code that needs a stable value, such as the loops in CopyTo and GetEnumerator, reads it
        // into a local once.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        int _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Get_Count(Conversion.ToHandle(this), out _returnValue_);
        // The cookie is checked before the out value is returned, so if the native call fails, the
        // default int left in _returnValue_ never reaches the caller.
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
        }
    }
    
    /// <summary>
    /// Returns whether this RecordCollection is read-only or not
    /// </summary>
    public override bool IsReadOnly {
        get {
        // The native flag comes back as a single byte (MarshalAs I1 on the extern), which matches
        // a one-byte C++ bool rather than the four-byte BOOL used by default for bool marshalling.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Get_IsReadOnly(Conversion.ToHandle(this), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
        }
    }
    
    /// <summary>
    /// Returns the total number of items the collection can hold.
    /// </summary>
    public override long Capacity {
        // Capacity is a 64-bit long, the same width as the capacity constructor argument and the
        // Reserve argument, while Count is a 32-bit int. Comparing the two widens Count.
        get {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        long _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Get_Capacity(Conversion.ToHandle(this), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
        }
    }
    
    /// <summary>
    /// This value is returned as an int, not a bool, and this class never interprets it. It
    /// reflects native state that is changed only by SuspendChangedEvent and
    /// ResumeAndRaiseChangedEvent, as far as this wrapper is concerned.
    /// </summary>
    public override int ChangedEventSuspended {
        get {
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        int _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
        }
    }
    #endregion
    #region Client API: Methods
    /// <summary>
    /// Returns true if the given key is in the collection.
    /// </summary>
    public override bool ContainsKey(string key) {
        // The key is marshalled as a null-terminated UTF-8 string (LPUTF8Str on the extern), so
        // non-ASCII keys reach native code as their UTF-8 bytes. No null or empty check is done on
        // the managed side.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_ContainsKey_0_const_std_string_ref_const_(Conversion.ToHandle(this), key, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
    }
    
    /// <summary>
    /// Returns the key at the given index in the collection.
    /// </summary>
    public override string Key(int index) {
        // There is no index check here, so out-of-range handling belongs entirely to the native
        // call and its cookie. The result arrives as a raw pointer and is turned into a managed
        // string by Conversion.GetString only after the status check.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        System.IntPtr _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Key_0_int32_tconst_(Conversion.ToHandle(this), index, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return Conversion.GetString(_returnValue_);
    }
    
    /// <summary>
    /// Returns the item in the list for a given key, or null.
    /// </summary>
    public override Record GetItemByKey(string key) {
        // Lookup by key goes straight to the native Item overload that takes a string.
        // Conversion.GetObject builds the Record wrapper from whatever the native call hands back,
        // with no managed fallback for an absent key. The string indexer relies on this method.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Item_0_const_std_string_ref_const_(Conversion.ToHandle(this), key, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return Conversion.GetObject<MivaNix.Record>(_returnValue_); 
    }
    
    public override bool TryGetValue(string key, out Record value) {
        // The out value is assigned from the native out data even when the method returns false,
        // so callers must test the returned bool rather than the Record. The key/value Contains
        // overload relies on this pattern.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _out_value_;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), key, out _out_value_, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        value = Conversion.GetObject<MivaNix.Record>(_out_value_); 
        return _returnValue_;
    }
    
    /// <summary>
    /// Attempts to retrieve a value by index.
    /// </summary>
    public override bool TryGetByIndex(int index, out string key, out Record value) {
        // Both the key and the record are marshalled unconditionally, whatever the returned bool
        // says. The KeyValuePair CopyTo calls this once per position and keeps the pair only when
        // the result is true.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _out_value_;
        System.IntPtr _out_key_;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), index, out _out_key_, out _out_value_, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        key = Conversion.GetString(_out_key_);
        value = Conversion.GetObject<MivaNix.Record>(_out_value_); 
        return _returnValue_;
    }
    
    /// <summary>
    /// Returns a reference to the item stored at the given index.
    /// </summary>
    public override Record GetItem(int index) {
        // This positional accessor backs the int indexer getter, GetEnumerator and the
        // Record-array CopyTo. As with Key, bounds are left to native code, so behaviour for a bad
        // index is whatever the cookie reports.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return Conversion.GetObject<MivaNix.Record>(_returnValue_); 
    }
    
    public override void Add(Record value) {
        // The Record is turned into a native pointer with Conversion.ToHandle. No key argument is
        // passed, so the key later returned by Key or matched by ContainsKey is set on the native
        // side. AddRange calls this once per item.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Add_0_const_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value));
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override void Clear() {
        // Clear is a single native call. The Clearing and Cleared events, ids 1 and 2, are
        // documented as firing before and after the whole collection is emptied.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Clear_(Conversion.ToHandle(this));
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override bool Contains(Record item) {
        // Membership is decided by the native call on the Record's native pointer. The
        // KeyValuePair overload of Contains instead compares managed Record objects with the
        // default equality comparer.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Contains_0_const_std_shared_ptr_MivaNix_Record__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
    }
    
    public override int IndexOf(Record item) {
        // The native index is returned unchanged. This wrapper defines no special value for a
        // record that is not present, so callers must rely on the native convention.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        int _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Record__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
    }
    
    public override void Insert(int index, Record value) {
        // The index and the record pointer go to native code without validation. Insertion events,
        // ids 3 and 4, carry an int and a Record in the same shape.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override void setItem(int index, Record value) {
        // Replaces the record at a position. The int indexer setter calls this method, so
        // assigning through this[int] reaches native code here. The replace events, ids 9 and 10,
        // describe such changes.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value));
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override void Move(int fromIndex, int toIndex) {
        // Both indices are passed as they are, and no range or equality check is made here. The
        // move events carry the same two ints, unconverted.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override bool Remove(Record value) {
        // Returns the native bool, so no exception is raised by the wrapper itself when the record
        // is absent, unless the native call reports an error through the cookie.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        bool _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Remove_0_const_std_shared_ptr_MivaNix_Record__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
    }
    
    public override void RemoveAt(int index) {
        // Removal by position is forwarded without a bounds check, unlike CopyTo, which does
        // validate its own arguments in managed code.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override void Reserve(long index) {
        // The parameter named index is forwarded as the 64-bit value of the native Reserve call,
        // the same width as Capacity and the capacity constructor argument.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
        _exceptionCookie.ThrowIfError();
        
    }
    
    /// <summary>
    /// Returns the index of the given key in the collection.
    /// </summary>
    public int IndexOfKey(string key) {
        // Unlike most members here, IndexOfKey is not an override. The key is sent as UTF-8, and
        // the native index is returned without interpretation.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        int _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_IndexOfKey_0_const_std_string_ref_const_(Conversion.ToHandle(this), key, out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return _returnValue_;
    }
    
    public override void ResumeAndRaiseChangedEvent() {
        // No managed bookkeeping accompanies this pair of calls. The suspended state lives on the
        // native side and can be read through ChangedEventSuspended.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
        _exceptionCookie.ThrowIfError();
        
    }
    
    public override void SuspendChangedEvent() {
        // This method and ResumeAndRaiseChangedEvent only forward to native code. Nothing on the
        // managed side counts or checks that calls to them are balanced.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
        _exceptionCookie.ThrowIfError();
        
    }
    
    /// <summary>
    /// Returns the type metadata for this class
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
        // The type metadata object is produced natively and wrapped through Conversion.GetObject
        // as a TypeMeta.
        if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie, _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_returnValue_); 
    }
    #endregion
    
    /// <summary>
    /// Returns a string containing the name, size, and address of this collection
    /// </summary>
    public override string ToString() {
    // Unlike most ToString overrides, this one throws ObjectDisposedException when the handle is
    // null, so formatting a wrapper without a handle, for example in logging, raises an exception.
    if(_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
        Cognex.Rbbt.Interop.InstanceData _exceptionCookie;
        System.IntPtr _returnValue_;
        // Invoking static wrapper method
        _exceptionCookie = MivaNix.RecordCollection.InteropSupport.MivaNix_RecordCollection_ToString_(Conversion.ToHandle(this), out _returnValue_);
        _exceptionCookie.ThrowIfError();
        
        // Marshalling return value
        return Conversion.GetString(_returnValue_);
    }
    
    #region Equals/GetHashCode/IsEqual
    /// <summary>
    /// Returns the hash code for this object
    /// </summary>
    public override int GetHashCode() {
        // The hash is derived only from the native address, so every wrapper around the same
        // native instance gets the same hash. That matches Equals, which also compares addresses.
        if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
        return Handle.Address.GetHashCode();
    }
    
    /// <summary>
    /// Returns true if the given object equals the current one, false otherwise
    /// </summary>
    public override bool Equals(object obj) {
        // Equality is decided by the native address. Only another RecordCollection wrapping the
        // same native instance counts as equal.
        RecordCollection other = obj as RecordCollection;
        // A null argument, or any object that is not a RecordCollection, gives false. Otherwise
        // the hash codes are compared first as a quick check, and then the addresses decide. Both
        // GetHashCode calls throw if either handle is null.
        if ((object) other == null)
            return false;
        else
            return (other.GetHashCode() == this.GetHashCode()) && other.Handle.Address.Equals(this.Handle.Address);
    }
    
    /// <summary>
    /// Returns true if the two objects are referencing the same
    /// instance of a class.
    /// </summary>
    /// <param name="a">Special Case: can be null</param>
    /// <param name="b">Special Case: can be null</param>
    public static bool operator==(RecordCollection a, RecordCollection b) {
        // If both are null, or both are same instance, return true.
        if (ReferenceEquals(a, b)) {
            // ReferenceEquals covers two references to the same wrapper as well as both arguments
            // being null.
            return true;
        }
        // If one is null, but not both, return false.
        if (((object) a == null) || ((object) b == null)) {
            // The casts to object make these comparisons use reference checks rather than calling
            // this overloaded == recursively.
            return false;
        }
        // Otherwise, use the normal .NET equals path
        return a.Equals(b);
    }
    /// <summary>
    /// Returns false if the two objects are referencing the same instance of the class.
    /// </summary>
    /// <param name="a">Special Case: can be null</param>
    /// <param name="b">Special Case: can be null</param>
    public static bool operator !=(RecordCollection a, RecordCollection b) {
        // Defining != as the negation of == keeps the two operators consistent, including the null
        // cases.
        return (!(a == b));
    }
    #endregion

    #region IList<Record> implementation

    /// <summary>
    /// Copies the elements of the <see cref="RecordCollection"/> to an array, starting
    /// at a particular array index.
    /// </summary>
    /// <param name="array">The array to copy the elements into.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public override void CopyTo(MivaNix.Record[] array, int arrayIndex) {
        // check the array argument
        if (array == null) {
            // All argument checks happen before any native call, so invalid input is rejected
            // before the collection is read.
            throw new System.ArgumentNullException("array");
        }

        // check the array index argument
        if (arrayIndex < 0 || arrayIndex > array.Length) {
            // arrayIndex may equal array.Length. For example, copying an empty collection into a
            // 5-element array at index 5 passes this check and copies nothing.
            throw new System.ArgumentOutOfRangeException("arrayIndex");
        }

        // check that we have enough space in the array to accomadate this collection
        if (array.Length - arrayIndex < Count) {
            // Example: with an array of length 10, arrayIndex 7 and Count 4, the free space is 10
            // - 7 = 3, which is less than 4, so this throws before anything is written.
            throw new System.ArgumentOutOfRangeException("arrayIndex");
        }

        // copy it
        int count = Count;
        // Count is read again into a local so the loop bound stays fixed for the whole copy. Each
        // element then costs one native GetItem call.
        for (int i = 0; i < count; i++)
        {
            // Element i lands at arrayIndex + i. For example, with arrayIndex 2, records 0 to 3
            // fill slots 2 to 5.
            array[arrayIndex + i] = this.GetItem(i);
        }
    }

    /// <summary>
    /// Returns an enumerator that iterates through the <see cref="RecordCollection"/>.
    /// </summary>
    /// <returns>A <see cref="IEnumerator{T}"/> that can be used to iterate
    /// through the elements in the <see cref="RecordCollection"/>.</returns>
    public override IEnumerator<MivaNix.Record> GetEnumerator() {
       // Because this is an iterator, the body runs lazily, so Count is read on the first
       // MoveNext, not when GetEnumerator is called. Changes made during enumeration are not
       // tracked, and the loop still runs to that first count.
       int count = Count;

        for (int i = 0; i < count; i++) {
            // Each step is one native GetItem call, so foreach over the collection makes as many
            // native calls as there are elements.
            yield return GetItem(i);
        }
    }

    /// <summary>
    /// Indexer getter/setter
    /// </summary>
    public override Record this[int index] {
        // Reading through the indexer is the same as calling GetItem, including leaving bounds
        // handling to native code.
        get {
            return GetItem(index);
        }
        // Assignment is routed to setItem, so the replace events apply to indexer writes as they
        // do to direct setItem calls.
        set {
            setItem(index, value);
        }
    }

    /// <summary>
    /// Adds multiple values to the <see cref="RecordCollection"/>
    /// </summary>
    /// <param name="items">enumerable collection of objects to be added to the collection.</param>
    public void AddRange(IEnumerable<MivaNix.Record> items) {
        // A null sequence is rejected before any item is added, so this case leaves the collection
        // unchanged.
        if (items == null) {
          throw new System.ArgumentNullException("items");
        }

        // Items are added one at a time through Add, so this is not atomic. If an Add throws
        // partway through, the items added before it stay in the collection.
        foreach (MivaNix.Record item in items) {
          this.Add(item);
        }
    }
    #endregion

    #region IDictionary<string,Record> implementation

    /// <summary>
    /// Returns true if the given key/value pair is in the collection.
    /// </summary>
    public override bool Contains(KeyValuePair<string, Record> item) {
        Record value;
        // The key lookup goes through TryGetValue. A missing key gives false straight away,
        // without comparing values.
        if (!TryGetValue(item.Key, out value)) {
            return false;
        }

        // The value comparison uses the default equality comparer for Record, so it depends on
        // Record's own Equals, not on the native Contains used by the Record overload.
        return EqualityComparer<Record>.Default.Equals(value, item.Value);
    }

        /// <summary>
        /// Copies the items of the collection into the given array starting at the given index.
        /// </summary>
        public override void CopyTo(KeyValuePair<string, Record>[] array, int arrayIndex) {
            // The same bounds rules as the Record-array CopyTo apply, except that a too-small
            // array raises ArgumentException instead of ArgumentOutOfRangeException.
            if (array == null) {
                throw new System.ArgumentNullException("Array is null");
            }
            // This will fail for negative arrayIndex
            if (arrayIndex < 0 || arrayIndex > array.Length) {
                throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
            }
            // This will fail for negative index
            if (array.Length - arrayIndex < Count) {
                // Example: an array of length 4 with arrayIndex 1 and Count 4 leaves 4 - 1 = 3
                // free slots, fewer than 4, so this throws.
                throw new System.ArgumentException("Array is too small");
            }

            // Count is read once more here and used as the loop bound, so each position from 0 to
            // count - 1 is requested exactly once.
            int count = Count;
            for (int i = 0; i < count; i++) {
                string key;
                Record value;
                // A pair is written only when TryGetByIndex returns true, and arrayIndex advances
                // only then, so the written pairs are packed together. For example, if position 1
                // of 3 fails, pairs 0 and 2 land in consecutive slots and the last slot is left
                // untouched.
                if (this.TryGetByIndex(i, out key, out value)) {
                    array[arrayIndex++] = new KeyValuePair<string, Record>(key, value);
                }
            }
        }


        /// <summary>
        /// Indexer returning the item stored under the given key.
        /// </summary>
        /// <param name="key">key to look up.</param>
        /// <returns>item corresponding to key in this collection</returns>
        public override MivaNix.Record this[string key] {
            // This string indexer only has a getter, so entries cannot be set by key here. Reads
            // behave exactly like GetItemByKey.
            get {
                return GetItemByKey(key);
            }
        }

        #endregion

        #region DebugView helper class
        /// <summary>
        /// DebugView takes any Record sequence and turns it into an array for display. It keeps a
        /// reference to the sequence and never copies it up front.
        /// </summary>
        internal class DebugView {
            public DebugView(IEnumerable<MivaNix.Record> t) {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes a debugger show the array's elements directly as children, without
            /// an intermediate Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
        public MivaNix.Record[] Items {
            get {
                // A null target gives an empty array. Otherwise each inspection enumerates the
                // target again, which for a RecordCollection means one native call per element.
                return (_target == null) ? new MivaNix.Record[0] : _target.ToArray<Record>();
            }
        }
        private IEnumerable<MivaNix.Record> _target;
    }
    #endregion

    #region Server API
    /// <summary>
    /// InteropSupport holds the raw extern declarations and the per-event handler classes. Every
    /// extern returns an InstanceData status cookie, and each result comes back through the last
    /// out parameter, so callers must check the cookie before trusting an out value.
    /// </summary>
    private class InteropSupport {
        #region Parameter Layer
        /// <summary>
        /// Constructor initialization function
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Construct_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Construct_([System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData _OutResult_) ;
        /// <summary>
        /// Constructor initialization function
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Construct_0_int64_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Construct_0_int64_t(System.Int64 minimumCapacity, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData _OutResult_) ;
        /// <summary>
        /// Returns the number of items in this RecordCollection
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Get_Count")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Get_Count(System.IntPtr instance, [System.Runtime.InteropServices.OutAttribute()] out int _OutResult_);
        /// <summary>
        /// Returns whether this RecordCollection is read-only or not
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Get_IsReadOnly")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_);
        /// <summary>
        /// Returns the total number of items the collection can hold.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Get_Capacity")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Get_Capacity(System.IntPtr instance, [System.Runtime.InteropServices.OutAttribute()] out System.Int64 _OutResult_);
        /// <summary>
        /// ChangedEventSuspended is returned as a plain int out parameter without a MarshalAs
        /// attribute, unlike the bool results, which are marshalled as single bytes.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Get_ChangedEventSuspended")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.OutAttribute()] out int _OutResult_);
        /// <summary>
        /// Returns true if the given key is in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ContainsKey_0_const_std_string_ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ContainsKey_0_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_) ;
        /// <summary>
        /// Returns the key at the given index in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Key_0_int32_tconst_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Key_0_int32_tconst_(System.IntPtr instance, System.Int32 index, [System.Runtime.InteropServices.OutAttribute()] out System.IntPtr _OutResult_) ;
        /// <summary>
        /// Returns the item in the list for a given key, or null.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Item_0_const_std_string_ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Item_0_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData _OutResult_) ;
        /// <summary>
        /// The parameter order is instance, UTF-8 key, record out value, and finally the one-byte
        /// bool result. TryGetValue's wrapper reads them in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_) ;
        /// <summary>
        /// Attempts to retrieve a value by index.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, System.Int32 index, [System.Runtime.InteropServices.OutAttribute()] out System.IntPtr key, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_) ;
        /// <summary>
        /// Returns a reference to the item stored at the given index.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Item_0_int32_tconst_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Item_0_int32_tconst_(System.IntPtr instance, System.Int32 index, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData _OutResult_) ;
        /// <summary>
        /// Records cross the boundary as raw IntPtr values produced by Conversion.ToHandle, while
        /// results going the other way arrive as InstanceData and are wrapped by
        /// Conversion.GetObject.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Add_0_const_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Add_0_const_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, System.IntPtr value) ;
        /// <summary>
        /// Clear takes only the instance pointer and produces no out value. The status cookie is
        /// the only result.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Clear_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Clear_(System.IntPtr instance) ;
        /// <summary>
        /// Contains and IndexOf take the record by native pointer. Their results come back as a
        /// one-byte bool and a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Contains_0_const_std_shared_ptr_MivaNix_Record__ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Contains_0_const_std_shared_ptr_MivaNix_Record__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_) ;
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Record__ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Record__ref_const_(System.IntPtr instance, System.IntPtr item, [System.Runtime.InteropServices.OutAttribute()] out System.Int32 _OutResult_) ;
        /// <summary>
        /// Insert and setItem share one signature: instance, a 32-bit index and a record pointer,
        /// with no out value.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value) ;
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, System.Int32 index, System.IntPtr value) ;
        /// <summary>
        /// Move takes two 32-bit indices, matching the two ints later delivered to the move event
        /// callbacks.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Move_0_int32_t_1_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, System.Int32 fromIndex, System.Int32 toIndex) ;
        /// <summary>
        /// Remove returns its bool as a single byte, like the other boolean results in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Remove_0_const_std_shared_ptr_MivaNix_Record__ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Remove_0_const_std_shared_ptr_MivaNix_Record__ref_(System.IntPtr instance, System.IntPtr value, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.OutAttribute()] out bool _OutResult_) ;
        /// <summary>
        /// RemoveAt takes only a 32-bit index and returns nothing apart from the status cookie.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_RemoveAt_0_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_RemoveAt_0_int32_t(System.IntPtr instance, System.Int32 index) ;
        /// <summary>
        /// Reserve's argument is 64-bit, unlike the 32-bit indices used elsewhere, and matches
        /// Capacity's type.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Reserve_0_int64_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Reserve_0_int64_t(System.IntPtr instance, System.Int64 index) ;
        /// <summary>
        /// Returns the index of the given key in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_IndexOfKey_0_const_std_string_ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_IndexOfKey_0_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [System.Runtime.InteropServices.OutAttribute()] out int _OutResult_) ;
        /// <summary>
        /// Suspend and resume take only the instance pointer, so any state they change lives in the
        /// native collection.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ResumeAndRaiseChangedEvent_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_SuspendChangedEvent_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_SuspendChangedEvent_(System.IntPtr instance);
        /// <summary>
        /// Returns the type metadata for this class
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_GetTypeMeta_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.OutAttribute()] out Cognex.Rbbt.Interop.InstanceData _OutResult_) ;
        /// <summary>
        /// Returns a string containing the name, size, and address of this collection
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ToString_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.OutAttribute()] out System.IntPtr _OutResult_) ;
        /// <summary>
        /// These two externs take no instance pointer, so the 64-bit values they return do not
        /// belong to any particular collection.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Member_Get_SfItem")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Member_Get_SfItem([System.Runtime.InteropServices.OutAttribute()] out System.Int64 _OutResult_);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_Member_Get_SfCount")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_Member_Get_SfCount([System.Runtime.InteropServices.OutAttribute()] out System.Int64 _OutResult_);
        #endregion
        /// <summary>
        /// Native code calls this delegate back with the sender and a payload as InstanceData.
        /// ChangedEvent converts both to managed objects before raising the event.
        /// </summary>
        public delegate void RecordCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg0);
        /// <summary>
        /// This event fires any time the contents of the collection changes.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ChangedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ChangedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        /// <summary>
        /// The clearing callback carries only the sender, which is why ClearingEvent raises the
        /// event with EventArgs.Empty.
        /// </summary>
        public delegate void RecordCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
        /// <summary>
        /// This event fires immediately before the <see cref="MivaNix.RecordCollection"/> has been cleared.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ClearingEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ClearingEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        public delegate void RecordCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
        /// <summary>
        /// This event fires immediately after the entire <see cref="MivaNix.RecordCollection"/> has been cleared.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ClearedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ClearedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        /// <summary>
        /// The insert callbacks carry an int and one record. The handler classes build
        /// CollectionInsertEventArgs from them in that order.
        /// </summary>
        public delegate void RecordCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1);
        /// <summary>
        /// This event signifies that an object is about to be inserted.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_InsertingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_InsertingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        public delegate void RecordCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1);
        /// <summary>
        /// This event signifies that an object was just inserted.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_InsertedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_InsertedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        /// <summary>
        /// The move callbacks carry two ints and no record, matching the two indices that Move
        /// sends to native code.
        /// </summary>
        public delegate void RecordCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] int arg1);
        /// <summary>
        /// This event signifies that an object is about to be moved.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_MovingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_MovingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        public delegate void RecordCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] int arg1);
        /// <summary>
        /// This event signifies that an object was just moved.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_MovedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_MovedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        /// <summary>
        /// The remove callbacks share the insert shape: an int and a record, wrapped into
        /// CollectionRemoveEventArgs.
        /// </summary>
        public delegate void RecordCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1);
        /// <summary>
        /// This event signifies that an object is about to be removed.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_RemovingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_RemovingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        public delegate void RecordCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1);
        /// <summary>
        /// This event signifies that an object was just removed.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_RemovedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_RemovedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        /// <summary>
        /// The replace callbacks carry an int and two records, which the handler classes pass on to
        /// CollectionReplaceEventArgs in the order received.
        /// </summary>
        public delegate void RecordCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg2);
        /// <summary>
        /// This event signifies that an object is about to be replaced by another.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ReplacingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ReplacingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        public delegate void RecordCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.OutAttribute()] int arg0, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg1, [System.Runtime.InteropServices.OutAttribute()] Cognex.Rbbt.Interop.InstanceData arg2);
        /// <summary>
        /// This event signifies that an object has just been replaced by another.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ReplacedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, RecordCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
        [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_RecordCollection_ReplacedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_RecordCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// Each handler class ties one managed event to its native subscribe and unsubscribe entry
        /// points. EventManager is handed the class as a type argument and drives Subscribe and
        /// Unsubscribe through the InteropEventHandler base.
        /// </summary>
        public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs> {

            #region Event Handling
            /// <summary>
            /// Holding the callback in a field keeps the delegate passed to native code reachable
            /// for as long as this handler object is, rather than leaving it as a temporary built
            /// for each call.
            /// </summary>
            RecordCollectionChangedEventCallback callback;

            /// <summary>
            /// The lambda converts the native sender to an object and the payload to
            /// ChangedEventArgs, then hands both to the base class Raise.
            /// </summary>
            public ChangedEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
            }

            /// <summary>
            /// Registers the stored callback for the given source and subscriber id. A failure
            /// reported through the cookie becomes an exception, so a failed subscription does not
            /// go unnoticed.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            /// <summary>
            /// Detaching needs only the owner pointer and the subscriber id, so the id used here
            /// must match the one given to Subscribe.
            /// </summary>
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// ClearingEvent raises its event with EventArgs.Empty, because its native callback
        /// supplies nothing but the sender.
        /// </summary>
        public class ClearingEvent : InteropEventHandler<System.EventArgs> {

            #region Event Handling
            /// <summary>
            /// This field keeps the delegate given to native code reachable while this handler
            /// exists, as in every handler class here.
            /// </summary>
            RecordCollectionClearingEventCallback callback;

            public ClearingEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// ClearedEvent follows the same pattern as ClearingEvent but is bound to the Cleared
        /// native entry points.
        /// </summary>
        public class ClearedEvent : InteropEventHandler<System.EventArgs> {

            #region Event Handling
            RecordCollectionClearedEventCallback callback;

            public ClearedEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// InsertingItemEvent wraps the native int and record into CollectionInsertEventArgs,
        /// converting the record with Conversion.GetObject.
        /// </summary>
        public class InsertingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionInsertingItemEventCallback callback;

            public InsertingItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// InsertedItemEvent builds the same argument type as InsertingItemEvent but subscribes
        /// through the InsertedItem native functions.
        /// </summary>
        public class InsertedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionInsertedItemEventCallback callback;

            public InsertedItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// MovingItemEvent passes the two native ints straight into CollectionMoveEventArgs, with
        /// no object conversion apart from the sender.
        /// </summary>
        public class MovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> {

            #region Event Handling
            RecordCollectionMovingItemEventCallback callback;

            public MovingItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// MovedItemEvent is identical in shape to MovingItemEvent but attaches to the MovedItem
        /// native entry points.
        /// </summary>
        public class MovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs> {

            #region Event Handling
            RecordCollectionMovedItemEventCallback callback;

            public MovedItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, int arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// RemovingItemEvent wraps the index and record into CollectionRemoveEventArgs before
        /// raising the event.
        /// </summary>
        public class RemovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionRemovingItemEventCallback callback;

            public RemovingItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
               // Unsubscribing reports failure through the cookie just as subscribing does, so a
               // failed detach throws to the caller.
               Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// RemovedItemEvent has the same shape as RemovingItemEvent and is bound to the RemovedItem
        /// native functions.
        /// </summary>
        public class RemovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionRemovedItemEventCallback callback;

            public RemovedItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// ReplacingItemEvent converts both record handles with Conversion.GetObject and passes
        /// them, after the index, to CollectionReplaceEventArgs in the order received.
        /// </summary>
        public class ReplacingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionReplacingItemEventCallback callback;

            public ReplacingItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg2)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }

        /// <summary>
        /// ReplacedItemEvent is the counterpart of ReplacingItemEvent with the same conversions,
        /// bound to the ReplacedItem native entry points.
        /// </summary>
        public class ReplacedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>> {

            #region Event Handling
            RecordCollectionReplacedItemEventCallback callback;

            public ReplacedItemEvent() {
                callback =
                (Cognex.Rbbt.Interop.InstanceData sender, int arg0, Cognex.Rbbt.Interop.InstanceData arg1, Cognex.Rbbt.Interop.InstanceData arg2) =>
                    Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<MivaNix.Record>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(arg2)));
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                  
                _exceptionCookie.ThrowIfError();
            }
            
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                Cognex.Rbbt.Interop.InstanceData _exceptionCookie = InteropSupport.MivaNix_RecordCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
              
                _exceptionCookie.ThrowIfError();
            }
            #endregion
        }
    }
    #endregion
    }
}
#pragma warning restore 0067
#pragma warning restore 0109
