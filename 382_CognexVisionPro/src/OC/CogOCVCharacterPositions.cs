/*
 * Wraps a native collection of OCV character positions as a managed ICollection. _com creates the
 * native object from the shared factory on first use and throws once __disposed is set.
 * Serialization passes the native object through the Module1 helpers, and disposal from either
 * path ends in rp. On top of that the class implements the non-generic collection contract, with
 * CopyTo reading items one by one through the indexer. It also declares before and after events
 * for clearing, inserting, removing, replacing and moving items, each raised through an
 * overridable protected raise_ method.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Collections;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.OC {
/// <summary>
/// Collection of character positions to be verified by OCV.  Character positions are verified in the order in which they are listed in the collection.  An exception is blank models, which are verified only after all non-blank models have been verified.
/// </summary>
/// <remarks>
/// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCVCharacterPositions"]/CONTENT' />
/// </remarks>
[Serializable()]
unsafe public partial class CogOCVCharacterPositions : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, System.ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent, ICollection, ICogCollectionEvents {
  /// <summary>
  /// Shared by all instances; _com creates the native collection from it when a wrapper has none.
  /// </summary>
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
  /// <summary>
  /// Excluded from serialization because a raw pointer cannot be serialized; GetObjectData and the
  /// serialization constructor carry the state instead.
  /// </summary>
  [CogDocNone]
  [NonSerialized()]
  protected global::ICogOCVCharacterPositions_Disp* __com;
  /// <summary>
  /// When true, _com throws ObjectDisposedException rather than creating a new native collection.
  /// </summary>
  [CogDocNone]
  protected bool __disposed;
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
  /// <summary>
  /// The native calls shown in this class reach the collection through here, so the first use of a
  /// new wrapper creates it and any use after disposal fails fast.
  /// </summary>
  [CogDocNone]
  internal virtual global::ICogOCVCharacterPositions_Disp* _com() {
    if (__disposed) {
      throw new System.ObjectDisposedException("CogOCVCharacterPositions");
    }
    if (__com == null) {
      attachCom((global::ICogOCVCharacterPositions_Disp*) __factory.CreateInstance());
    }
    return __com;
  }
  private static StateFlagsCollection _stateFlags;
  private static long forceInit;
  /// <summary>
  /// Constructs a new instance of this class.
  /// </summary>
  public  CogOCVCharacterPositions() {
  }
  /// <summary>
  /// Constructs a new instance of this class using com pointer.
  /// </summary>
  public  CogOCVCharacterPositions(IntPtr impl)
  {
    // CreatorClass calls this to wrap a native collection pointer that already exists.
    SetImpl(impl);
  }
  [CogDocNone]
  IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
    // Goes through _com, so an unused wrapper creates its native collection before returning the
    // pointer.
    return new IntPtr(this._com());
  }
  /// <summary>
  /// _com creates the native collection if none is attached, and Module1.je receives it along with
  /// the saved info; KeepAlive stops the finalizer from releasing it while that native call runs.
  /// </summary>
  private  CogOCVCharacterPositions(SerializationInfo info, StreamingContext context) {
    global::Module1.je((global::IUnknown*) this._com(), info, context);
    System.GC.KeepAlive(this);
  }
  /// <summary>
  /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
  /// </summary>
  private void ReleaseAll() {
    this.rp();
  }
  /// <summary>
  /// Module1.jd receives the native collection and the info; a persistence save then clears
  /// HasChanged, while other streaming contexts leave it alone, and KeepAlive holds the wrapper
  /// until the native call is done.
  /// </summary>
  protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
    global::Module1.jd((global::IUnknown*) this._com(), info, context);
    if ((context.State & StreamingContextStates.Persistence) != 0) {
      ((Cognex.VisionPro.Implementation.ICogHasChanged) this).HasChanged = false;
    }
    System.GC.KeepAlive(this);
  }
  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
    GetObjectData(info, context);
  }
  /// <summary>
  /// Forwards to the virtual Clone, so a derived override decides what ICloneable callers receive.
  /// </summary>
  object ICloneable.Clone() {
    return Clone();
  }
  /// <summary>
  /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
  /// </summary>
  protected virtual object Clone() {
    return new CogOCVCharacterPositions(this);
  }
  /// <summary>
  /// Synchronized on a static method locks on the type, so concurrent first calls build only one
  /// StateFlagsCollection, and later calls return the cached one.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  private static StateFlagsCollection getStateFlags() {
    if (_stateFlags == null) {
      _stateFlags = new StateFlagsCollection(typeof(CogOCVCharacterPositions));
    }
    return _stateFlags;
  }
  StateFlagsCollection ICogChangedEvent.StateFlags {
    get {
      return getStateFlags();
    }
  }
  /// <summary>
  /// Always false: callers sharing the collection across threads must lock SyncRoot, which is the
  /// collection itself, around every access including CopyTo.
  /// </summary>
  [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe)" +
    ".")]
  public virtual bool IsSynchronized {
    get {
      return false;
    }
  }
  [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
  public virtual object SyncRoot {
    get {
      return this;
    }
  }
  /// <summary>
  /// Copies the items into a one-dimensional array starting at index, after checking arguments in
  /// this order: null array, then negative index, then rank and room.
  /// </summary>
  [CogDocParam("index", "The index from which to start copying.")]
  [CogDocParam("array", "The array into which to copy.")]
  [CogDocSummary("Copies the contents of this collection to an array.")]
  public virtual void CopyTo(Array array, int index) {
    if ((array == null)) {
      throw new System.ArgumentNullException();
    }
    if ((index < 0)) {
      throw new System.ArgumentOutOfRangeException();
    }
    int i;
    // Count is read once, so the loop copies exactly that many items; with 3 items and index 2, an
    // array of length 5 passes (3 + 2 <= 5) and fills slots 2, 3 and 4, while an array of length 4
    // or any two-dimensional array gets ArgumentException.
    int length = Count;
    if (((array.Rank <= 1) &&  ((length + index) <= (array.GetLength(0))))) {
      for (i = 0; (i < length); i = (i + 1)) {
        // Items come from the indexer by way of _getObjectItem, and SetValue throws
        // InvalidCastException if the array's element type cannot hold one.
        System.Object _value_0 = _getObjectItem(i);
        array.SetValue(_value_0, i + index);
      }
    }
    else {
      throw new System.ArgumentException();
    }
  }
  public virtual event CogChangedEventHandler Changed;
  protected virtual void raise_Changed(global::System.Object sender, Cognex.VisionPro.CogChangedEventArgs e)
  {
    // The handler is copied to a local before the null test, so an unsubscribe on another thread
    // cannot leave a null delegate to invoke; the raise_ methods below follow the same pattern.
    Cognex.VisionPro.CogChangedEventHandler __ev = Changed;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  /// <summary>
  /// Clearing, InsertingItem, RemovingItem, ReplacingItem and MovingItem are the before halves of
  /// before/after pairs; each raise_ method is virtual, so a derived class can add work around the
  /// notification.
  /// </summary>
  [CogDocSummary("Occurs before this collection is cleared.")]
  public virtual event System.EventHandler Clearing;
  protected virtual void raise_Clearing(global::System.Object sender, System.EventArgs e)
  {
    System.EventHandler __ev = Clearing;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs after this collection is cleared.")]
  public virtual event System.EventHandler Cleared;
  protected virtual void raise_Cleared(global::System.Object sender, System.EventArgs e)
  {
    System.EventHandler __ev = Cleared;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs before an item is inserted into this collection.")]
  public virtual event CogCollectionInsertEventHandler InsertingItem;
  protected virtual void raise_InsertingItem(global::System.Object sender, Cognex.VisionPro.CogCollectionInsertEventArgs e)
  {
    Cognex.VisionPro.CogCollectionInsertEventHandler __ev = InsertingItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs after an item is inserted into this collection.")]
  public virtual event CogCollectionInsertEventHandler InsertedItem;
  protected virtual void raise_InsertedItem(global::System.Object sender, Cognex.VisionPro.CogCollectionInsertEventArgs e)
  {
    Cognex.VisionPro.CogCollectionInsertEventHandler __ev = InsertedItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs before an item is removed from this collection.")]
  public virtual event CogCollectionRemoveEventHandler RemovingItem;
  protected virtual void raise_RemovingItem(global::System.Object sender, Cognex.VisionPro.CogCollectionRemoveEventArgs e)
  {
    Cognex.VisionPro.CogCollectionRemoveEventHandler __ev = RemovingItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs after an item is removed from this collection.")]
  public virtual event CogCollectionRemoveEventHandler RemovedItem;
  protected virtual void raise_RemovedItem(global::System.Object sender, Cognex.VisionPro.CogCollectionRemoveEventArgs e)
  {
    Cognex.VisionPro.CogCollectionRemoveEventHandler __ev = RemovedItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs before an item is replaced in this collection.")]
  public virtual event CogCollectionReplaceEventHandler ReplacingItem;
  protected virtual void raise_ReplacingItem(global::System.Object sender, Cognex.VisionPro.CogCollectionReplaceEventArgs e)
  {
    Cognex.VisionPro.CogCollectionReplaceEventHandler __ev = ReplacingItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs after an item is replaced in this collection.")]
  public virtual event CogCollectionReplaceEventHandler ReplacedItem;
  protected virtual void raise_ReplacedItem(global::System.Object sender, Cognex.VisionPro.CogCollectionReplaceEventArgs e)
  {
    Cognex.VisionPro.CogCollectionReplaceEventHandler __ev = ReplacedItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs before an item is moved to a new index.")]
  public virtual event CogCollectionMoveEventHandler MovingItem;
  protected virtual void raise_MovingItem(global::System.Object sender, Cognex.VisionPro.CogCollectionMoveEventArgs e)
  {
    Cognex.VisionPro.CogCollectionMoveEventHandler __ev = MovingItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  [CogDocSummary("Occurs after an item is moved to a new index.")]
  public virtual event CogCollectionMoveEventHandler MovedItem;
  protected virtual void raise_MovedItem(global::System.Object sender, Cognex.VisionPro.CogCollectionMoveEventArgs e)
  {
    Cognex.VisionPro.CogCollectionMoveEventHandler __ev = MovedItem;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  private System.Object _getObjectItem( int index ) {
    return this[index];
  }
  ~CogOCVCharacterPositions() {
    Dispose(false);
  }
  /// <summary>
  /// Explicit disposal (true) releases through ReleaseAll and the finalizer path (false) calls rp
  /// directly, so both end in the same release.
  /// </summary>
  [HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs (UnmanagedType.U1)] bool A_0) {
    if (A_0) {
      this.ReleaseAll();
    }
    else {
      this.rp();
    }
  }
  /// <summary>
  /// Sealed, so subclasses extend cleanup by overriding Dispose(bool); SuppressFinalize afterwards
  /// stops the finalizer from releasing again.
  /// </summary>
  sealed override public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize (this);
  }
  /// <summary>
  /// Wraps an existing native collection pointer in a new managed object and returns a GCHandle to
  /// it as an IntPtr; the wrapper stays reachable until the receiver frees that handle.
  /// </summary>
  [CogDocNone]
  protected class CreatorClass : ICogComanagedCreator {
    public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
      return (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogOCVCharacterPositions(impl));
    }
  }
} // class CogOCVCharacterPositions
} // namespace Cognex.VisionPro.OC
