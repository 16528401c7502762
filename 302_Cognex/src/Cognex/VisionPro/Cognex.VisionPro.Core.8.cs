/*
 * Wraps a native data-analysis COM object so .NET code can use it as a collection and as a
 * string-keyed dictionary whose values are CogStatistics. The native pointer is created lazily in
 * GetComPointer, and serialization, deserialization and GetImpl all reach native state through
 * that one method, so each of them first checks for disposal. Each collection event keeps its
 * handlers in a private delegate field: subscription is locked on the instance, and each raise_
 * method copies the field to a local before invoking it. The IDictionary members cast their
 * arguments and forward to the typed indexer, IndexOfKey and Remove. Dispose() and the finalizer
 * both end in FinalizeNative.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#nullable disable

namespace Cognex.VisionPro
{
  [Serializable]
  [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogDataAnalysis\"]/CONTENT' />")]
  [CogDocSummary("The object that performs tolerancing, statistical analysis, and buffering of data values over a set of data analysis channels.")]
  public partial class CogDataAnalysis : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICollection, IDictionary, ICogKeyedCollectionEvents
  {
    /// <summary>
    /// Static factory that GetComPointer uses to make a new native instance when this wrapper does
    /// not yet hold one.
    /// </summary>
    [CogDocNone]
    protected static ccComFactory __factory;
    /// <summary>
    /// Marked NonSerialized because a raw native address means nothing in another process; the
    /// deserialization constructor builds a fresh native object through GetComPointer instead.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    protected unsafe ICogDataAnalysis_Disp* ComPointer;
    /// <summary>
    /// Once this is true, GetComPointer throws ObjectDisposedException, which blocks every member
    /// that needs the native object.
    /// </summary>
    [CogDocNone]
    protected bool __disposed;
    /// <summary>
    /// Static creator of type ICogComanagedCreator, the interface that the nested CreatorClass
    /// implements.
    /// </summary>
    [CogDocNone]
    protected static ICogComanagedCreator Creator;
    /// <summary>
    /// Shared by every instance and built on first request by getStateFlags.
    /// </summary>
    private static StateFlagsCollection _stateFlags;
    /// <summary>
    /// Each event below has its own backing field; a field is null while its event has no
    /// subscribers, which is why every raise_ method checks it first.
    /// </summary>
    private CogChangedEventHandler changed;
    private EventHandler clearing;
    private EventHandler cleared;
    private CogCollectionInsertEventHandler insertingItem;
    private CogCollectionInsertEventHandler insertedItem;
    private CogCollectionRemoveEventHandler removingItem;
    private CogCollectionRemoveEventHandler removedItem;
    private CogCollectionReplaceEventHandler replacingItem;
    private CogCollectionReplaceEventHandler replacedItem;
    private CogCollectionMoveEventHandler movingItem;
    private CogCollectionMoveEventHandler movedItem;
    private CogCollectionKeyChangeEventHandler keyChanging;
    private CogCollectionKeyChangeEventHandler keyChanged;
    /// <summary>
    /// The Sf constants are distinct powers of two, so they can be OR-ed into one mask: for example
    /// 1 | 2 = 3 marks both ChannelBufferLength and NumBufferedValues as possibly changed. Sf0 has
    /// the same value as SfChannelBufferLength.
    /// </summary>
    private const long Sf0 = 1;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ChannelBufferLength may have changed.")]
    public const long SfChannelBufferLength = 1;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumBufferedValues may have changed.")]
    public const long SfNumBufferedValues = 2;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RejectOnInvalidData may have changed.")]
    public const long SfRejectOnInvalidData = 4;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by IndividualResultsEnabled may have changed.")]
    public const long SfIndividualResultsEnabled = 8;
    private static long forceInit;

    [CogDocNone]
    internal virtual unsafe ICogDataAnalysis_Disp* GetComPointer()
    {
      // The disposal check comes before the null check, so a disposed wrapper throws instead of
      // silently creating a new native object.
      if (this.__disposed)
        throw new ObjectDisposedException("CogDataAnalysis");
      // Lazy creation: the first caller makes the native instance through the factory and hands it
      // to attachCom. The method then returns whatever ComPointer holds afterwards.
      if (this.ComPointer == (ICogDataAnalysis_Disp*) 0)
        this.attachCom((ICogDataAnalysis_Disp*) CogDataAnalysis.__factory.CreateInstance());
      return this.ComPointer;
    }

    /// <summary>
    /// Deserialization first calls GetComPointer, which creates an empty native object because
    /// ComPointer is never serialized, and then fills it from info.
    /// </summary>
    private unsafe CogDataAnalysis(SerializationInfo info, StreamingContext context)
    {
      CogObjectBase.__DeserializeObject((IUnknown*) this.GetComPointer(), info, context);
      // Keeps this wrapper reachable until the native call has returned, so the finalizer cannot
      // release the pointer while the call is still running.
      GC.KeepAlive((object) this);
    }

    [CogDocSummary("Constructs a new instance of this class.")]
    public CogDataAnalysis()
    {
    }

    /// <summary>
    /// Wraps a native implementation that already exists, rather than waiting for GetComPointer to
    /// create one.
    /// </summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogDataAnalysis(IntPtr impl) => this.SetImpl(impl);

    /// <summary>
    /// Hands out the native pointer and creates it on first use; a disposed object throws here.
    /// </summary>
    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl() => (IntPtr) ((IntPtr) this.GetComPointer());

    /// <summary>
    /// Only calls FinalizeNative, so explicit disposal and finalization perform the same native
    /// release.
    /// </summary>
    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void DestroyManaged() => this.FinalizeNative();

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) => this.GetObjectData(info, context);

    /// <summary>
    /// Writes the native object's state into info. The pointer comes from GetComPointer, so
    /// serializing a disposed object throws.
    /// </summary>
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      CogObjectBase.__SerializeObject((IUnknown*) this.GetComPointer(), info, context);
      // HasChanged is cleared only when the context carries the Persistence bit; other contexts,
      // such as a clone, leave the change flag as it was.
      if ((context.State & StreamingContextStates.Persistence) != (StreamingContextStates) 0)
        ((ICogHasChanged) this).HasChanged = false;
      GC.KeepAlive((object) this);
    }

    object ICloneable.Clone() => this.Clone();

    /// <summary>
    /// Passes this instance to a constructor that takes a CogDataAnalysis, and returns the result
    /// as the copy.
    /// </summary>
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone() => (object) new CogDataAnalysis(this);

    /// <summary>
    /// Synchronized on a static method locks on the type, so two threads making the first call at
    /// the same moment still build only one StateFlagsCollection.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags()
    {
      if (CogDataAnalysis._stateFlags == null)
        CogDataAnalysis._stateFlags = new StateFlagsCollection(typeof (CogDataAnalysis));
      return CogDataAnalysis._stateFlags;
    }

    StateFlagsCollection ICogChangedEvent.StateFlags => CogDataAnalysis.getStateFlags();

    /// <summary>
    /// The collection does no locking of its own; callers that share an instance across threads can
    /// lock on SyncRoot, which is the instance itself.
    /// </summary>
    [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
    public virtual bool IsSynchronized => false;

    [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
    public virtual object SyncRoot => (object) this;

    [CogDocParam("array", "The array into which to copy.")]
    [CogDocParam("index", "The index from which to start copying.")]
    [CogDocSummary("Copies the contents of this collection to an array.")]
    public virtual void CopyTo(Array array, int index)
    {
      // The checks run in this order: a null array, then a negative index, then the rank and
      // capacity. With Count 3, index 2 and an array of length 4, the test 3 + 2 > 4 throws
      // ArgumentException. With Count 0, an index of 5 on a length-4 array also throws, because 0
      // + 5 > 4.
      if (array == null)
        throw new ArgumentNullException();
      if (index < 0)
        throw new ArgumentOutOfRangeException();
      // Count is read once, so the loop and the capacity check both use the same value.
      int count = this.Count;
      if (array.Rank != 1 || count + index > array.GetLength(0))
        throw new ArgumentException();
      // Items are read by position through the int indexer and stored as objects, so the target
      // array's element type must accept CogStatistics.
      for (int index1 = 0; index1 < count; ++index1)
        array.SetValue(this._getObjectItem(index1), index1 + index);
    }

    public virtual event CogChangedEventHandler Changed
    {
      // Both accessors lock on the instance, so a concurrent add and remove cannot lose each
      // other's change to the delegate field.
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.changed = (CogChangedEventHandler) Delegate.Combine((Delegate) this.changed, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.changed = (CogChangedEventHandler) Delegate.Remove((Delegate) this.changed, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
    {
      // The field is copied to a local first, so an unsubscribe on another thread between the null
      // test and the call cannot leave a null delegate to invoke.
      CogChangedEventHandler handler = this.changed;
      if (handler == null)
        return;
      // Handlers run synchronously, one after another; an exception thrown by a handler stops the
      // rest and propagates out of this method.
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before this collection is cleared.")]
    public virtual event EventHandler Clearing
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.clearing = (EventHandler) Delegate.Combine((Delegate) this.clearing, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.clearing = (EventHandler) Delegate.Remove((Delegate) this.clearing, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_Clearing(object value0, EventArgs value1)
    {
      // Same copy-then-invoke pattern as raise_Changed. It is protected virtual, so a derived
      // class can override it to intercept the event before subscribers see it.
      EventHandler handler = this.clearing;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after this collection is cleared.")]
    public virtual event EventHandler Cleared
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.cleared = (EventHandler) Delegate.Combine((Delegate) this.cleared, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.cleared = (EventHandler) Delegate.Remove((Delegate) this.cleared, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_Cleared(object value0, EventArgs value1)
    {
      EventHandler handler = this.cleared;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before an item is inserted into this collection.")]
    public virtual event CogCollectionInsertEventHandler InsertingItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.insertingItem = (CogCollectionInsertEventHandler) Delegate.Combine((Delegate) this.insertingItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.insertingItem = (CogCollectionInsertEventHandler) Delegate.Remove((Delegate) this.insertingItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_InsertingItem(
      object value0,
      CogCollectionInsertEventArgs value1)
    {
      // The Inserting and Inserted pair brackets one insertion. Each raise method only invokes
      // handlers and does not change the collection itself.
      CogCollectionInsertEventHandler handler = this.insertingItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after an item is inserted into this collection.")]
    public virtual event CogCollectionInsertEventHandler InsertedItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.insertedItem = (CogCollectionInsertEventHandler) Delegate.Combine((Delegate) this.insertedItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.insertedItem = (CogCollectionInsertEventHandler) Delegate.Remove((Delegate) this.insertedItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_InsertedItem(
      object value0,
      CogCollectionInsertEventArgs value1)
    {
      CogCollectionInsertEventHandler handler = this.insertedItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before an item is removed from this collection.")]
    public virtual event CogCollectionRemoveEventHandler RemovingItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.removingItem = (CogCollectionRemoveEventHandler) Delegate.Combine((Delegate) this.removingItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.removingItem = (CogCollectionRemoveEventHandler) Delegate.Remove((Delegate) this.removingItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_RemovingItem(
      object value0,
      CogCollectionRemoveEventArgs value1)
    {
      // Same copy-then-invoke pattern; value1 carries the details of the removal to every
      // subscriber.
      CogCollectionRemoveEventHandler handler = this.removingItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after an item is removed from this collection.")]
    public virtual event CogCollectionRemoveEventHandler RemovedItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.removedItem = (CogCollectionRemoveEventHandler) Delegate.Combine((Delegate) this.removedItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.removedItem = (CogCollectionRemoveEventHandler) Delegate.Remove((Delegate) this.removedItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_RemovedItem(
      object value0,
      CogCollectionRemoveEventArgs value1)
    {
      CogCollectionRemoveEventHandler handler = this.removedItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before an item is replaced in this collection.")]
    public virtual event CogCollectionReplaceEventHandler ReplacingItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.replacingItem = (CogCollectionReplaceEventHandler) Delegate.Combine((Delegate) this.replacingItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.replacingItem = (CogCollectionReplaceEventHandler) Delegate.Remove((Delegate) this.replacingItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_ReplacingItem(
      object value0,
      CogCollectionReplaceEventArgs value1)
    {
      // Same copy-then-invoke pattern, for the replace notification raised before the change.
      CogCollectionReplaceEventHandler handler = this.replacingItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after an item is replaced in this collection.")]
    public virtual event CogCollectionReplaceEventHandler ReplacedItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.replacedItem = (CogCollectionReplaceEventHandler) Delegate.Combine((Delegate) this.replacedItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.replacedItem = (CogCollectionReplaceEventHandler) Delegate.Remove((Delegate) this.replacedItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_ReplacedItem(
      object value0,
      CogCollectionReplaceEventArgs value1)
    {
      CogCollectionReplaceEventHandler handler = this.replacedItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before an item is moved to a new index.")]
    public virtual event CogCollectionMoveEventHandler MovingItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.movingItem = (CogCollectionMoveEventHandler) Delegate.Combine((Delegate) this.movingItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.movingItem = (CogCollectionMoveEventHandler) Delegate.Remove((Delegate) this.movingItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_MovingItem(
      object value0,
      CogCollectionMoveEventArgs value1)
    {
      // Same pattern for the move notification raised before an item changes position.
      CogCollectionMoveEventHandler handler = this.movingItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after an item is moved to a new index.")]
    public virtual event CogCollectionMoveEventHandler MovedItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.movedItem = (CogCollectionMoveEventHandler) Delegate.Combine((Delegate) this.movedItem, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.movedItem = (CogCollectionMoveEventHandler) Delegate.Remove((Delegate) this.movedItem, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_MovedItem(
      object value0,
      CogCollectionMoveEventArgs value1)
    {
      CogCollectionMoveEventHandler handler = this.movedItem;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs before an item's key is changed.")]
    public virtual event CogCollectionKeyChangeEventHandler KeyChanging
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.keyChanging = (CogCollectionKeyChangeEventHandler) Delegate.Combine((Delegate) this.keyChanging, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.keyChanging = (CogCollectionKeyChangeEventHandler) Delegate.Remove((Delegate) this.keyChanging, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_KeyChanging(
      object value0,
      CogCollectionKeyChangeEventArgs value1)
    {
      // Same pattern for key-change notifications; the key concerned is passed in value1.
      CogCollectionKeyChangeEventHandler handler = this.keyChanging;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    [CogDocSummary("Occurs after an item's key is changed.")]
    public virtual event CogCollectionKeyChangeEventHandler KeyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add => this.keyChanged = (CogCollectionKeyChangeEventHandler) Delegate.Combine((Delegate) this.keyChanged, (Delegate) value);
      [MethodImpl(MethodImplOptions.Synchronized)] remove => this.keyChanged = (CogCollectionKeyChangeEventHandler) Delegate.Remove((Delegate) this.keyChanged, (Delegate) value);
    }

    [SpecialName]
    protected virtual void raise_KeyChanged(
      object value0,
      CogCollectionKeyChangeEventArgs value1)
    {
      CogCollectionKeyChangeEventHandler handler = this.keyChanged;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    /// <summary>
    /// Boxes the item found at a position through the int indexer; CopyTo uses it to fill untyped
    /// arrays.
    /// </summary>
    private object _getObjectItem(int index) => this[index];

    /// <summary>
    /// Each call builds a new key-collection wrapper around this instance.
    /// </summary>
    ICollection IDictionary.Keys => (ICollection) new CogDataAnalysisKeyCollection(this);

    /// <summary>
    /// The values view is the collection itself, so enumerating Values walks the same items as
    /// enumerating this object.
    /// </summary>
    ICollection IDictionary.Values => (ICollection) this;

    /// <summary>
    /// A key that is not a string throws InvalidCastException; a lookup that finds nothing yields a
    /// negative index, which is reported as false.
    /// </summary>
    bool IDictionary.Contains(object key) => this.IndexOfKey((string) key) >= 0;

    IDictionaryEnumerator IDictionary.GetEnumerator() => (IDictionaryEnumerator) new CogDataAnalysisDictionaryEnumerator(this);

    bool IDictionary.IsReadOnly => false;

    bool IDictionary.IsFixedSize => false;

    object IDictionary.this[object key]
    {
      // Both accessors cast: a key that is not a string, or a value that is not CogStatistics,
      // throws InvalidCastException before the typed indexer is reached.
      get => (object) this[(string) key];
      set => this[(string) key] = (CogStatistics) value;
    }

    /// <summary>
    /// Adding through IDictionary always throws, even though IsFixedSize and IsReadOnly report
    /// false.
    /// </summary>
    void IDictionary.Add(object key, object value) => throw new NotSupportedException("Cannot Add items to this collection.");

    /// <summary>
    /// Casts the key to string and forwards it to the typed Remove.
    /// </summary>
    void IDictionary.Remove(object key) => this.Remove((string) key);

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool A_0)
    {
      // A_0 is true when called from Dispose() and false when called from the finalizer; both
      // branches end in FinalizeNative.
      if (A_0)
      {
        this.DestroyManaged();
      }
      else
      {
        this.FinalizeNative();
      }
    }

    /// <summary>
    /// Runs only when Dispose() was never called, because Dispose suppresses finalization.
    /// </summary>
    ~CogDataAnalysis() => this.Dispose(false);

    public sealed override void Dispose()
    {
      this.Dispose(true);
      // Suppressing finalization after the release keeps the finalizer from calling FinalizeNative
      // a second time.
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// Builds a wrapper around an existing native implementation and returns a GCHandle to it as an
    /// IntPtr. The handle keeps the wrapper alive until it is freed, so whoever receives the
    /// pointer must free the handle or the wrapper stays in memory.
    /// </summary>
    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl) => (IntPtr) GCHandle.Alloc((object) new CogDataAnalysis(impl));
    }
  }
}
