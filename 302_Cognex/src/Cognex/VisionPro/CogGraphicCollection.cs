/*
 * Wraps a native graphic collection object in a managed class that can be serialized, cloned,
 * disposed and enumerated like a standard collection. The native object is either adopted from a
 * pointer given to the constructor or created lazily through a shared factory the first time _com
 * runs, and each native call site goes through _com so a disposed instance fails with
 * ObjectDisposedException. Serialization hands the native pointer to IUnknown helpers. Each
 * collection-change event keeps its own delegate field behind add and remove accessors that lock
 * the instance. Both explicit disposal and finalization end in __Dispose__.
 */
#pragma warning disable 1591
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.CompilerServices;

using Runtime = System.Runtime;
namespace Cognex.VisionPro {
  [Serializable()]
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogGraphicCollection""]/CONTENT' />")]
  [CogDocSummaryAttribute("Collection of graphics.")]
  public partial class CogGraphicCollection : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent, System.Collections.ICollection, ICogCollectionEvents{
    [CogDocNoneAttribute()]
    protected static ccComFactory __factory;
    [CogDocNoneAttribute()]
    unsafe internal virtual ICogGraphicCollection_Disp* _com() {
      if (this.__disposed) throw new ObjectDisposedException("CogGraphicCollection");
      if (this.comPointer == null) attachCom((ICogGraphicCollection_Disp*)CogGraphicCollection.__factory.CreateInstance());
      return this.comPointer;
    }
    [CogDocNoneAttribute()]
    [NonSerialized()]
    protected unsafe ICogGraphicCollection_Disp* comPointer;
    [CogDocNoneAttribute()]
    protected bool __disposed;
    /// <summary>
    /// Calling _com here first creates a fresh native instance from the factory, which
    /// deserializeObject then fills from the serialized data.
    /// </summary>
    unsafe private CogGraphicCollection(Runtime.Serialization.SerializationInfo info, Runtime.Serialization.StreamingContext context) {
      IUnknown.deserializeObject((IUnknown*)this._com(), info, context);
      // Keeps this managed object reachable until the native call above returns, so the finalizer
      // cannot release the pointer while it is still in use.
      GC.KeepAlive(this);
    }
    [CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public CogGraphicCollection() { }
    [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogGraphicCollection(IntPtr impl) { this.SetImpl(impl); }
    [CogDocNoneAttribute()]
    unsafe IntPtr IDaltaVanInternal.GetImpl() {
      IntPtr retVal_comp = new IntPtr(this._com());
      return retVal_comp;
    }
    [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an" +
     " object after it has been disposed.")]
    private void __CogGraphicCollection__() {
      this.__Dispose__();
    }
    void Runtime.Serialization.ISerializable.GetObjectData(Runtime.Serialization.SerializationInfo info, Runtime.Serialization.StreamingContext context) {
      this.GetObjectData(info, context);
    }
    /// <summary>
    /// Writes the native state into info, then clears HasChanged only when the context's state
    /// includes the Persistence flag; a context whose state is only Clone serializes the data but
    /// leaves HasChanged as it was.
    /// </summary>
    unsafe protected virtual void GetObjectData(Runtime.Serialization.SerializationInfo info, Runtime.Serialization.StreamingContext context) {
      IUnknown.serializeObject((IUnknown*)this._com(), info, context);
      if ((((Runtime.Serialization.StreamingContextStates)((context.State & Runtime.Serialization.StreamingContextStates.Persistence))) != ((Runtime.Serialization.StreamingContextStates)0))) {
        ((ICogHasChanged)(this)).HasChanged = false;
      }
      GC.KeepAlive(this);
    }
    object System.ICloneable.Clone() {
      return this.Clone();
    }
    [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement" +
     " Clone should override this method; other clients who wish to clone this instan" +
     "ce should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone() {
      return new CogGraphicCollection(this);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags() {
      if ((CogGraphicCollection._stateFlags == null))
        CogGraphicCollection._stateFlags = new StateFlagsCollection(typeof(CogGraphicCollection));
      return CogGraphicCollection._stateFlags;
    }
    private static StateFlagsCollection _stateFlags;
    StateFlagsCollection ICogChangedEvent.StateFlags {
      get {
        return getStateFlags();
      }
    }
    [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (" +
     "thread-safe).")]
    public virtual bool IsSynchronized {
      get {return false;}
    }
    [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
    public virtual object SyncRoot {
      get {return this;}
    }
    [CogDocParamAttribute("index", "The index from which to start copying.")]
    [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
    [CogDocParamAttribute("array", "The array into which to copy.")]
    public virtual void CopyTo(System.Array array, int index) {
      if ((array == null))
        throw new System.ArgumentNullException();
      if ((index < 0))
        throw new System.ArgumentOutOfRangeException();
      {
        int count_comp = this.Count;
        // With Count 3 and index 2, a five-slot array passes because 3 + 2 = 5, and it receives
        // items in slots 2, 3 and 4; a four-slot array is rejected. An empty collection still
        // needs index to be no greater than the array length.
        if (((array.Rank <= 1) 
                    && ((count_comp + index) <= array.GetLength(0)))) {
          {
            int i_comp = 0;
            // Needed because the do-while body would otherwise run once on an empty collection.
            if ((0 < count_comp)) {
              do {
                array.SetValue(this._getObjectItem(i_comp), (i_comp + index));
                i_comp = (i_comp + 1);
              } while ((i_comp < count_comp));
            }
          }
        }
        else
        throw new System.ArgumentException();
      }
    }
    /// <summary>
    /// Add and remove are Synchronized on this instance, so concurrent subscribers cannot lose each
    /// other's Combine or Remove on the backing field; every event below follows the same pattern.
    /// </summary>
    public virtual event CogChangedEventHandler Changed {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjh = ((CogChangedEventHandler)(System.Delegate.Combine(this.cjh, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjh = ((CogChangedEventHandler)(System.Delegate.Remove(this.cjh, value)));
      }
    }
    /// <summary>
    /// Null while nobody is subscribed; removing the last handler sets it back to null.
    /// </summary>
    private CogChangedEventHandler cjh;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
      CogChangedEventHandler temp_event_comp = this.cjh;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs before this collection is cleared.")]
    public virtual event System.EventHandler Clearing {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cji = ((System.EventHandler)(System.Delegate.Combine(this.cji, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cji = ((System.EventHandler)(System.Delegate.Remove(this.cji, value)));
      }
    }
    private System.EventHandler cji;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_Clearing(object value0, System.EventArgs value1) {
      System.EventHandler temp_event_comp = this.cji;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs after this collection is cleared.")]
    public virtual event System.EventHandler Cleared {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjj = ((System.EventHandler)(System.Delegate.Combine(this.cjj, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjj = ((System.EventHandler)(System.Delegate.Remove(this.cjj, value)));
      }
    }
    private System.EventHandler cjj;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_Cleared(object value0, System.EventArgs value1) {
      System.EventHandler temp_event_comp = this.cjj;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs before an item is inserted into this collection.")]
    public virtual event CogCollectionInsertEventHandler InsertingItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjk = ((CogCollectionInsertEventHandler)(System.Delegate.Combine(this.cjk, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjk = ((CogCollectionInsertEventHandler)(System.Delegate.Remove(this.cjk, value)));
      }
    }
    private CogCollectionInsertEventHandler cjk;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_InsertingItem(object value0, CogCollectionInsertEventArgs value1) {
      CogCollectionInsertEventHandler temp_event_comp = this.cjk;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs after an item is inserted into this collection.")]
    public virtual event CogCollectionInsertEventHandler InsertedItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjl = ((CogCollectionInsertEventHandler)(System.Delegate.Combine(this.cjl, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjl = ((CogCollectionInsertEventHandler)(System.Delegate.Remove(this.cjl, value)));
      }
    }
    private CogCollectionInsertEventHandler cjl;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_InsertedItem(object value0, CogCollectionInsertEventArgs value1) {
      CogCollectionInsertEventHandler temp_event_comp = this.cjl;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs before an item is removed from this collection.")]
    public virtual event CogCollectionRemoveEventHandler RemovingItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjm = ((CogCollectionRemoveEventHandler)(System.Delegate.Combine(this.cjm, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjm = ((CogCollectionRemoveEventHandler)(System.Delegate.Remove(this.cjm, value)));
      }
    }
    private CogCollectionRemoveEventHandler cjm;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_RemovingItem(object value0, CogCollectionRemoveEventArgs value1) {
      CogCollectionRemoveEventHandler temp_event_comp = this.cjm;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs after an item is removed from this collection.")]
    public virtual event CogCollectionRemoveEventHandler RemovedItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjn = ((CogCollectionRemoveEventHandler)(System.Delegate.Combine(this.cjn, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjn = ((CogCollectionRemoveEventHandler)(System.Delegate.Remove(this.cjn, value)));
      }
    }
    private CogCollectionRemoveEventHandler cjn;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_RemovedItem(object value0, CogCollectionRemoveEventArgs value1) {
      CogCollectionRemoveEventHandler temp_event_comp = this.cjn;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs before an item is replaced in this collection.")]
    public virtual event CogCollectionReplaceEventHandler ReplacingItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjo = ((CogCollectionReplaceEventHandler)(System.Delegate.Combine(this.cjo, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjo = ((CogCollectionReplaceEventHandler)(System.Delegate.Remove(this.cjo, value)));
      }
    }
    private CogCollectionReplaceEventHandler cjo;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_ReplacingItem(object value0, CogCollectionReplaceEventArgs value1) {
      CogCollectionReplaceEventHandler temp_event_comp = this.cjo;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs after an item is replaced in this collection.")]
    public virtual event CogCollectionReplaceEventHandler ReplacedItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjp = ((CogCollectionReplaceEventHandler)(System.Delegate.Combine(this.cjp, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjp = ((CogCollectionReplaceEventHandler)(System.Delegate.Remove(this.cjp, value)));
      }
    }
    private CogCollectionReplaceEventHandler cjp;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_ReplacedItem(object value0, CogCollectionReplaceEventArgs value1) {
      CogCollectionReplaceEventHandler temp_event_comp = this.cjp;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs before an item is moved to a new index.")]
    public virtual event CogCollectionMoveEventHandler MovingItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjq = ((CogCollectionMoveEventHandler)(System.Delegate.Combine(this.cjq, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjq = ((CogCollectionMoveEventHandler)(System.Delegate.Remove(this.cjq, value)));
      }
    }
    private CogCollectionMoveEventHandler cjq;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_MovingItem(object value0, CogCollectionMoveEventArgs value1) {
      CogCollectionMoveEventHandler temp_event_comp = this.cjq;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    [CogDocSummaryAttribute("Occurs after an item is moved to a new index.")]
    public virtual event CogCollectionMoveEventHandler MovedItem {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.cjr = ((CogCollectionMoveEventHandler)(System.Delegate.Combine(this.cjr, value)));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.cjr = ((CogCollectionMoveEventHandler)(System.Delegate.Remove(this.cjr, value)));
      }
    }
    private CogCollectionMoveEventHandler cjr;
    [System.Runtime.CompilerServices.SpecialName()]
    protected virtual void raise_MovedItem(object value0, CogCollectionMoveEventArgs value1) {
      CogCollectionMoveEventHandler temp_event_comp = this.cjr;
      if ((temp_event_comp != null)) temp_event_comp(value0, value1);

    }
    /// <summary>
    /// Returns the item through the class's indexer as an object, so any index checks the indexer
    /// makes apply to each slot CopyTo fills.
    /// </summary>
    private object _getObjectItem(int index) {
      return this[index];
    }
    [Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        this.__CogGraphicCollection__();
      }
      else {
        this.__Dispose__();
      }
    }
    /// <summary>
    /// Sealed, so derived classes extend cleanup by overriding Dispose(bool); SuppressFinalize
    /// stops the finalizer from disposing again after an explicit call.
    /// </summary>
    public sealed override void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Runs only if Dispose() was never called.
    /// </summary>
    ~CogGraphicCollection() {
      this.Dispose(false);
    }
    private static long forceInit;
    [CogDocNoneAttribute()]
    protected class CreatorClass : ICogComanagedCreator {
      unsafe public virtual IntPtr CreateInstance(IntPtr impl) {
        // Wraps impl in a new collection and returns an allocated GCHandle as an IntPtr; that
        // handle keeps the wrapper alive until its holder frees it.
        return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogGraphicCollection(impl));
      }
    }
    [CogDocNoneAttribute()]
    protected static ICogComanagedCreator Creator;
  }
}



#pragma warning restore 1591
