/*
 * Wraps a native child-graphics collection behind .NET collection, dictionary, cloning and
 * serialization interfaces, and forwards member calls to a native object reached through a raw
 * interface pointer. Every native access goes through _com(), which rejects disposed instances and
 * creates the native object from the shared static factory the first time it is needed.
 * Serialization writes and restores state through helper calls on that native object. The
 * IDictionary members treat keys as strings and values as ICogGraphicParentChild, then call the
 * typed string-keyed members. Each collection event keeps its handlers in its own private delegate
 * field, changed under a lock and copied to a local before it is invoked.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro {
/// <summary>
/// Collection of child graphics.
/// </summary>
/// <remarks>
///   <para><c>&lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicChildren"]/CONTENT' /&gt;</c></para>
/// </remarks>
[Serializable]
public partial class CogGraphicChildren : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, System.Collections.ICollection, System.Collections.IDictionary, ICogKeyedCollectionEvents {
#region Internal Members
/// <summary>
/// Shared factory that _com() uses to create the native object when an instance has none yet; it is
/// static, so every instance of this class gets its native object from the same factory.
/// </summary>
protected static ccComFactory __factory;
/// <summary>
/// Raw pointer to the native collection. NonSerialized keeps the formatter from writing the
/// pointer, so a deserialized instance starts with null and gets a fresh native object from _com().
/// </summary>
[NonSerialized]
protected unsafe global::ICogGraphicChildren_Disp* __com;
/// <summary>
/// Set once the instance is disposed; after that _com() throws instead of handing out the pointer.
/// </summary>
protected bool __disposed;
/// <summary>
/// Static creator slot of the ICogComanagedCreator type that the nested CreatorClass implements.
/// </summary>
protected static ICogComanagedCreator Creator;
private static long forceInit;

#region Wrapper C++ Interface Members
/// <summary>
/// Single gate for native access: a disposed instance throws ObjectDisposedException, and a null
/// pointer is filled lazily by passing a new factory instance to attachCom. A caller holding the
/// returned pointer should keep the wrapper reachable until the native call finishes, which is why
/// the methods below end with GC.KeepAlive.
/// </summary>
internal virtual unsafe global::ICogGraphicChildren_Disp* _com() {
  if (__disposed)
    throw new System.ObjectDisposedException("CogGraphicChildren");
  if (__com==null)
    attachCom ((global::ICogGraphicChildren_Disp*)__factory.CreateInstance());
  return (global::ICogGraphicChildren_Disp*)__com;
}
#endregion
#endregion Internal Members

#region Constructors, clone, and finalize

#region CogGraphicChildren (SerializationInfo, StreamingContext)
/// <summary>
/// Constructs a new instance of this class by restoring from a serialized state.
/// </summary>
/// <param name="info">serialization info</param>
/// <param name="context">serialization context</param>
private unsafe CogGraphicChildren(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
  // _com() runs first, so the native object exists before the helper copies the serialized state
  // into it. KeepAlive stops the wrapper from being collected while the raw pointer is still in
  // use.
  global::Module1.DeserializeManualHelper((IUnknown*)_com(), info, context);
  GC.KeepAlive(this);
}
#endregion
#region CogGraphicChildren ()
/// <summary>
/// Constructs a new instance of this class.
/// </summary>
public CogGraphicChildren(): base() {}
#endregion

#region CogGraphicChildren (System.IntPtr)
/// <summary>
/// Constructs a new instance of this class using com pointer.
/// </summary>
/// <param name="impl">Instance of C++ implementation</param>
public CogGraphicChildren(System.IntPtr impl) {
  // Passes the given native pointer to SetImpl rather than waiting for lazy creation, so this
  // wrapper uses an existing native object.
  SetImpl(impl);
}
#endregion
#region IDaltaVanInternal.GetImpl
/// <summary>
/// Calling _com() here means asking for the implementation also creates the native object if none
/// exists yet, and it throws on a disposed instance.
/// </summary>
unsafe nint IDaltaVanInternal.GetImpl() {
  return (System.IntPtr)(void*)_com();
}
#endregion

#region private void DisposeManaged ()
/// <summary>
/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
/// </summary>
private void DisposeManaged()
{
    // The managed path does nothing beyond the unmanaged release.
    DisposeUnmanaged();
}
#endregion

#region protected virtual void Dispose (bool)
/// <summary>
/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
/// </summary>
[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
protected virtual void Dispose(bool disposing)
{
    // Disposing is true when called from Dispose() and false on the finalizer path; both branches
    // end in DisposeUnmanaged, the managed one through DisposeManaged.
    if (disposing)
    {
        DisposeManaged();
    }
    else
    {
        DisposeUnmanaged();
    }
}
#endregion

#region public sealed override void Dispose ()
/// <summary>
/// Sealed, so subclasses change cleanup by overriding Dispose(bool). The finalizer is suppressed
/// only after Dispose(true) returns, so an exception during release leaves finalization in place.
/// </summary>
public sealed override void Dispose()
{
    Dispose(true);
    GC.SuppressFinalize(this);
}
#endregion

#region void ISerializable.GetObjectData (SerializationInfo, StreamingContext)
void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
  GetObjectData(info, context);
}
/// <summary>
/// The native helper writes the object's state into info. Calling _com() here means serializing an
/// instance that never had a native object first creates one.
/// </summary>
protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
  global::Module1.GetObjectDataManualHelper((IUnknown*)_com(), info, context);
  // Only a persistence context, such as saving to storage, clears HasChanged; a clone or remoting
  // context leaves the change flag as it was.
  if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence)!=0) {
    ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
  }
  // Keeps the wrapper alive until the helper has finished using the raw pointer.
  GC.KeepAlive(this);
}
#endregion
#region object ICloneable.Clone ()
object ICloneable.Clone () {
  return Clone();
}
#endregion
#region protected virtual object Clone ()
/// <summary>
/// Returns a deep copy of this class instance.  Derived classes that implement
/// Clone should override this method; other clients who wish to clone this instance
/// should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
/// </summary>
protected virtual object Clone() {
  // Passes this instance to a constructor overload that takes a CogGraphicChildren, so the copy's
  // contents come from that overload.
  CogGraphicChildren clone = new CogGraphicChildren(this);
  return clone;
}
#endregion
#endregion

#region State flags collection
/// <summary>
/// Lazily built and shared by every instance of this class; it describes the state flags for the
/// CogGraphicChildren type.
/// </summary>
private static StateFlagsCollection  _stateFlags;

/// <summary>
/// Synchronized on a static method locks on the type, so two threads that first ask at the same
/// time still build only one collection.
/// </summary>
[MethodImpl(MethodImplOptions.Synchronized)]
private static StateFlagsCollection getStateFlags()
{
    if(_stateFlags == null)
    {
        _stateFlags = new StateFlagsCollection(typeof(CogGraphicChildren));
    }
    return _stateFlags;
}
#endregion

#region StateFlags ICogChangedEvent.StateFlags { get; }

/// <summary>
/// Every instance returns the same shared collection from getStateFlags().
/// </summary>
StateFlagsCollection ICogChangedEvent.StateFlags
{
    get
    {
        return getStateFlags();
    }
}
#endregion

#region Wrapper C++ Interface Members

  /// <summary>
  /// Gets a value indicating whether access to this collection is synchronized (thread-safe).
  /// </summary>
#region bool IsSynchronized { get; }
public virtual bool IsSynchronized {
  [return: MarshalAs (UnmanagedType.U1)]
  get {
    // Always false: the collection does no locking of its own, so callers that share it across
    // threads must lock on SyncRoot themselves.
    return false;
  }
}
#endregion

  /// <summary>
  /// Gets an object that can be used to synchronize access to this collection.
  /// </summary>
#region object SyncRoot { get; }
public virtual object SyncRoot {
  get {
    // The instance itself is the lock object, which is also the object the synchronized event add
    // and remove accessors lock on.
    return this;
  }
}
#endregion

  /// <summary>
  /// Copies the contents of this collection to an array.
  /// </summary>
  /// <param name="array">The array into which to copy.</param>
  /// <param name="index">The index from which to start copying.</param>
#region void CopyTo (System.Array array, int index)
public virtual void CopyTo(System.Array array, int index) {
  // Follows the ICollection.CopyTo rules: null array, then negative index, then rank or space,
  // each with its own exception type.
  if ((array == null))
    throw new System.ArgumentNullException();
  if (0 > index)
    throw new System.ArgumentOutOfRangeException();
  int clen;
  int i;
  // Count is read once, so the loop copies that many items even if the collection changes while
  // copying.
  clen = (this).Count;
  // The target must be one-dimensional and hold Count items from index on. For example, with 3
  // items and index 2, an array of length 5 receives them at positions 2, 3 and 4, while an array
  // of length 4 fails with ArgumentException.
  if ((array.Rank <= 1) && ((clen + index) <= array.GetLength(0))) {
    i = 0;
    while ((i < clen)) {
      // Items are read by position through the integer indexer, so their order follows the
      // collection's index order.
      array.SetValue(this._getObjectItem(i), (i + index));
      i = (i + 1);
    }
  }
  else
    throw new System.ArgumentException();
}
#endregion

#endregion Wrapper C++ Interface Members
#region Wrapper Events

#region  public virtual event CogChangedEventHandler Changed
/// <summary>
/// This and each event below follow the same pattern: add and remove are synchronized on the
/// instance and rebuild the delegate with Combine or Remove, so adding and removing at the same
/// time cannot lose a handler.
/// </summary>
public virtual event CogChangedEventHandler Changed {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _changed = (CogChangedEventHandler)System.Delegate.Combine(_changed, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _changed = (CogChangedEventHandler)System.Delegate.Remove(_changed, value);
  }
}
#endregion

#region  protected virtual void raise_Changed
protected virtual void raise_Changed(object sender, CogChangedEventArgs e) {
  // Copying the field into a local first means a handler removed on another thread after the null
  // check cannot cause a null call; every raise_ method below does the same. The sender is passed
  // through as given, not fixed to this.
  CogChangedEventHandler ev = _changed;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before this collection is cleared.
  /// </summary>
#region  public virtual event System.EventHandler Clearing
public virtual event System.EventHandler Clearing {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _clearing = (System.EventHandler)System.Delegate.Combine(_clearing, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _clearing = (System.EventHandler)System.Delegate.Remove(_clearing, value);
  }
}
#endregion

#region  protected virtual void raise_Clearing
protected virtual void raise_Clearing(object sender, System.EventArgs e) {
  System.EventHandler ev = _clearing;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after this collection is cleared.
  /// </summary>
#region  public virtual event System.EventHandler Cleared
public virtual event System.EventHandler Cleared {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _cleared = (System.EventHandler)System.Delegate.Combine(_cleared, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _cleared = (System.EventHandler)System.Delegate.Remove(_cleared, value);
  }
}
#endregion

#region  protected virtual void raise_Cleared
protected virtual void raise_Cleared(object sender, System.EventArgs e) {
  System.EventHandler ev = _cleared;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before an item is inserted into this collection.
  /// </summary>
#region  public virtual event CogCollectionInsertEventHandler InsertingItem
public virtual event CogCollectionInsertEventHandler InsertingItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _inserting_item = (CogCollectionInsertEventHandler)System.Delegate.Combine(_inserting_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _inserting_item = (CogCollectionInsertEventHandler)System.Delegate.Remove(_inserting_item, value);
  }
}
#endregion

#region  protected virtual void raise_InsertingItem
protected virtual void raise_InsertingItem(object sender, CogCollectionInsertEventArgs e) {
  CogCollectionInsertEventHandler ev = _inserting_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after an item is inserted into this collection.
  /// </summary>
#region  public virtual event CogCollectionInsertEventHandler InsertedItem
public virtual event CogCollectionInsertEventHandler InsertedItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _inserted_item = (CogCollectionInsertEventHandler)System.Delegate.Combine(_inserted_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _inserted_item = (CogCollectionInsertEventHandler)System.Delegate.Remove(_inserted_item, value);
  }
}
#endregion

#region  protected virtual void raise_InsertedItem
protected virtual void raise_InsertedItem(object sender, CogCollectionInsertEventArgs e) {
  CogCollectionInsertEventHandler ev = _inserted_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before an item is removed from this collection.
  /// </summary>
#region  public virtual event CogCollectionRemoveEventHandler RemovingItem
public virtual event CogCollectionRemoveEventHandler RemovingItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _removing_item = (CogCollectionRemoveEventHandler)System.Delegate.Combine(_removing_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _removing_item = (CogCollectionRemoveEventHandler)System.Delegate.Remove(_removing_item, value);
  }
}
#endregion

#region  protected virtual void raise_RemovingItem
protected virtual void raise_RemovingItem(object sender, CogCollectionRemoveEventArgs e) {
  CogCollectionRemoveEventHandler ev = _removing_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after an item is removed from this collection.
  /// </summary>
#region  public virtual event CogCollectionRemoveEventHandler RemovedItem
public virtual event CogCollectionRemoveEventHandler RemovedItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _removed_item = (CogCollectionRemoveEventHandler)System.Delegate.Combine(_removed_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _removed_item = (CogCollectionRemoveEventHandler)System.Delegate.Remove(_removed_item, value);
  }
}
#endregion

#region  protected virtual void raise_RemovedItem
protected virtual void raise_RemovedItem(object sender, CogCollectionRemoveEventArgs e) {
  CogCollectionRemoveEventHandler ev = _removed_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before an item is replaced in this collection.
  /// </summary>
#region  public virtual event CogCollectionReplaceEventHandler ReplacingItem
public virtual event CogCollectionReplaceEventHandler ReplacingItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _replacing_item = (CogCollectionReplaceEventHandler)System.Delegate.Combine(_replacing_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _replacing_item = (CogCollectionReplaceEventHandler)System.Delegate.Remove(_replacing_item, value);
  }
}
#endregion

#region  protected virtual void raise_ReplacingItem
protected virtual void raise_ReplacingItem(object sender, CogCollectionReplaceEventArgs e) {
  CogCollectionReplaceEventHandler ev = _replacing_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after an item is replaced in this collection.
  /// </summary>
#region  public virtual event CogCollectionReplaceEventHandler ReplacedItem
public virtual event CogCollectionReplaceEventHandler ReplacedItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _replaced_item = (CogCollectionReplaceEventHandler)System.Delegate.Combine(_replaced_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _replaced_item = (CogCollectionReplaceEventHandler)System.Delegate.Remove(_replaced_item, value);
  }
}
#endregion

#region  protected virtual void raise_ReplacedItem
protected virtual void raise_ReplacedItem(object sender, CogCollectionReplaceEventArgs e) {
  CogCollectionReplaceEventHandler ev = _replaced_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before an item is moved to a new index.
  /// </summary>
#region  public virtual event CogCollectionMoveEventHandler MovingItem
public virtual event CogCollectionMoveEventHandler MovingItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _moving_item = (CogCollectionMoveEventHandler)System.Delegate.Combine(_moving_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _moving_item = (CogCollectionMoveEventHandler)System.Delegate.Remove(_moving_item, value);
  }
}
#endregion

#region  protected virtual void raise_MovingItem
protected virtual void raise_MovingItem(object sender, CogCollectionMoveEventArgs e) {
  CogCollectionMoveEventHandler ev = _moving_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after an item is moved to a new index.
  /// </summary>
#region  public virtual event CogCollectionMoveEventHandler MovedItem
public virtual event CogCollectionMoveEventHandler MovedItem {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _moved_item = (CogCollectionMoveEventHandler)System.Delegate.Combine(_moved_item, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _moved_item = (CogCollectionMoveEventHandler)System.Delegate.Remove(_moved_item, value);
  }
}
#endregion

#region  protected virtual void raise_MovedItem
protected virtual void raise_MovedItem(object sender, CogCollectionMoveEventArgs e) {
  CogCollectionMoveEventHandler ev = _moved_item;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs before an item's key is changed.
  /// </summary>
#region  public virtual event CogCollectionKeyChangeEventHandler KeyChanging
public virtual event CogCollectionKeyChangeEventHandler KeyChanging {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _key_changing = (CogCollectionKeyChangeEventHandler)System.Delegate.Combine(_key_changing, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _key_changing = (CogCollectionKeyChangeEventHandler)System.Delegate.Remove(_key_changing, value);
  }
}
#endregion

#region  protected virtual void raise_KeyChanging
protected virtual void raise_KeyChanging(object sender, CogCollectionKeyChangeEventArgs e) {
  CogCollectionKeyChangeEventHandler ev = _key_changing;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

  /// <summary>
  /// Occurs after an item's key is changed.
  /// </summary>
#region  public virtual event CogCollectionKeyChangeEventHandler KeyChanged
public virtual event CogCollectionKeyChangeEventHandler KeyChanged {
  [MethodImpl(MethodImplOptions.Synchronized)]
  add {
    _key_changed = (CogCollectionKeyChangeEventHandler)System.Delegate.Combine(_key_changed, value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {
    _key_changed = (CogCollectionKeyChangeEventHandler)System.Delegate.Remove(_key_changed, value);
  }
}
#endregion

#region  protected virtual void raise_KeyChanged
protected virtual void raise_KeyChanged(object sender, CogCollectionKeyChangeEventArgs e) {
  CogCollectionKeyChangeEventHandler ev = _key_changed;
  if (ev != null) {
    ev(sender, e);
  }
}
#endregion

#region Event Members
/// <summary>
/// Backing delegates for the events above, one per event; a field is null while its event has no
/// handlers.
/// </summary>
private CogChangedEventHandler _changed;
private System.EventHandler _clearing;
private System.EventHandler _cleared;
private CogCollectionInsertEventHandler _inserting_item;
private CogCollectionInsertEventHandler _inserted_item;
private CogCollectionRemoveEventHandler _removing_item;
private CogCollectionRemoveEventHandler _removed_item;
private CogCollectionReplaceEventHandler _replacing_item;
private CogCollectionReplaceEventHandler _replaced_item;
private CogCollectionMoveEventHandler _moving_item;
private CogCollectionMoveEventHandler _moved_item;
private CogCollectionKeyChangeEventHandler _key_changing;
private CogCollectionKeyChangeEventHandler _key_changed;
#endregion Event Members

#endregion Wrapper Events

#region Wrapper C++ Method Members

#region private System.Object _getObjectItem(int index)
  /// <summary>
  /// Used by CopyTo to fetch each item through the integer indexer as an object.
  /// </summary>
  private object _getObjectItem(int index) {
    return this[index];
  }
#endregion

#region System.Collections.ICollection System.Collections.IDictionary.Keys
System.Collections.ICollection System.Collections.IDictionary.Keys
{
  get
  {
    // A new key-collection wrapper is built on each call and given this instance rather than a
    // copy of the keys.
    return new Cognex.VisionPro.Implementation.Internal.CogGraphicChildrenKeyCollection(this);
  }
}

#endregion

#region System.Collections.ICollection System.Collections.IDictionary.Values
System.Collections.ICollection System.Collections.IDictionary.Values
{
  get
  {
    // The values view is the collection itself, so enumerating Values yields the same items as
    // enumerating the collection.
    return this;
  }
}

#endregion

#region bool System.Collections.IDictionary.Contains(object key)
[return: MarshalAs (UnmanagedType.U1)]
bool System.Collections.IDictionary.Contains(object key)
{
  // A key that is not a string makes the cast throw InvalidCastException instead of returning
  // false; a string key counts as present when IndexOfKey returns 0 or more.
  return IndexOfKey((string)key) >= 0 ? true : false;
}
#endregion

#region System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
{
  // Returns a dictionary enumerator built over this instance, so key/value pairs come from the
  // live collection.
  return new Cognex.VisionPro.Implementation.Internal.CogGraphicChildrenDictionaryEnumerator(this);
}
#endregion

#region bool System.Collections.IDictionary.IsReadOnly
bool System.Collections.IDictionary.IsReadOnly
{
  [return: MarshalAs (UnmanagedType.U1)]
  get 
  {
    return false;
  }
}
#endregion

#region bool System.Collections.IDictionary.IsFixedSize
bool System.Collections.IDictionary.IsFixedSize
{
  [return: MarshalAs (UnmanagedType.U1)]
  get 
  {
    return false;
  }
}
#endregion

#region object System.Collections.IDictionary.this[object key]
object System.Collections.IDictionary.this[object key]
{
  get
  {
    // Both accessors cast the key to string, and the setter also casts the value to
    // ICogGraphicParentChild, so a wrong type throws InvalidCastException before the typed indexer
    // is reached.
    return this[(string)key];
  }
  set
  {
    this[(string)key] = (ICogGraphicParentChild)value;
  }
}
#endregion

#region void System.Collections.IDictionary.Add(object key, object value)
void System.Collections.IDictionary.Add(object key, object value)
{
  // The typed Add takes the value first and the key second, the reverse of the IDictionary
  // argument order.
  Add((ICogGraphicParentChild)value, (string)key);
}
#endregion

#region void System.Collections.IDictionary.Remove(object key)
/// <summary>
/// Removal by key goes to the string overload of Remove once the key has been cast to string.
/// </summary>
void System.Collections.IDictionary.Remove(object key)
{
  Remove((string)key);
}
#endregion

#endregion

#region Nested Type CreatorClass
/// <summary>
/// Creator that takes an existing native pointer and returns a handle to a new managed wrapper
/// around it.
/// </summary>
protected class CreatorClass : ICogComanagedCreator
{
  public virtual nint CreateInstance(nint impl)
  {
    // The wrapper is built with the IntPtr constructor, so it takes over the given native object.
    // The returned GCHandle keeps the wrapper reachable until whoever receives the handle frees
    // it.
    return (nint)System.Runtime.InteropServices.GCHandle.Alloc(new CogGraphicChildren(impl));
  }

  public CreatorClass()
  {
  }
}
#endregion
}
}
