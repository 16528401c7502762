/*
 * Presents a native collection of Image8Grey objects as a managed list, reached only through an
 * interop handle. Each member checks the handle, converts itself and any item to native pointers
 * with Conversion.ToHandle, calls one DllImport entry in the nested InteropSupport class, and
 * passes the returned InstanceData through ThrowIfError before it reads any out value. Eleven
 * collection events travel through EventManager, which pairs a slot number with a nested
 * InteropEventHandler subclass whose stored delegate the native side calls back. CopyTo, the
 * enumerator, the indexer and AddRange are built only from Count, GetItem, setItem and Add, so
 * each element costs one native round trip.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaNix
{
    /// <summary>
    /// Managed proxy for one native collection object; all element storage, ordering and event
    /// raising happen natively, and identity for equality and hashing is the native address behind
    /// Handle rather than the managed reference.
    /// </summary>
    public sealed class Image8GreyCollection : MivaNix.Implementation.CollectionOfImage8GreyPtr, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Null means there is no native object to talk to; every member below that calls into
        /// native code, and every event accessor, tests this field first and throws
        /// ObjectDisposedException("Handle") when it is null.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the field through its interface type; the event accessors pass this value to
        /// EventManager as the event source.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Creates a fresh native collection; ret is checked before the handle is wrapped, so a
        /// failed native construct throws and leaves no half-built wrapper with a handle set.
        /// </summary>
        public Image8GreyCollection()
            
        { Cognex.Rbbt.Interop.InstanceData ret; Cognex.Rbbt.Interop.InstanceData _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Construct_(out _OutResult_); ret.ThrowIfError(); _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_); }
        /// <summary>
        /// Same as the default constructor but forwards the requested starting capacity as a 64-bit
        /// value to a separate native entry; Capacity reports whatever the native side actually
        /// reserved.
        /// </summary>
        public Image8GreyCollection(long @minimumCapacity)
            
        { Cognex.Rbbt.Interop.InstanceData ret; Cognex.Rbbt.Interop.InstanceData _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Construct_0_int64_t(@minimumCapacity, out _OutResult_); ret.ThrowIfError(); _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_); }
            /// <summary>
            /// Adopts a handle that already exists, with no native call; if null is passed, every
            /// checked member of the resulting object throws ObjectDisposedException.
            /// </summary>
            internal Image8GreyCollection(Cognex.Rbbt.Interop.InteropHandle handle)
            { _interopHandle = handle; }
        /// <summary>
        /// Slot numbers 0 to 10 identify each event to EventManager, and add and remove for the
        /// same event must use the same slot and the same handler type, here 0 with ChangedEvent;
        /// giving two events one slot would mix up their subscriptions.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value); } }
/// <summary>
/// Slot 1; ClearingEvent carries no payload, so subscribers receive EventArgs.Empty.
/// </summary>
public override event System.EventHandler<System.EventArgs> Clearing { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(this.Handle, 1, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value); } }
/// <summary>
/// Slot 2; also payload-free, through ClearedEvent.
/// </summary>
public override event System.EventHandler<System.EventArgs> Cleared { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(this.Handle, 2, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value); } }
/// <summary>
/// Slot 3; the native callback supplies an int and an element handle, which InsertingItemEvent
/// turns into CollectionInsertEventArgs with a managed Image8Grey.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>> InsertingItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>, InteropSupport.InsertingItemEvent>(this.Handle, 3, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>>(this.Handle, 3, value); } }
/// <summary>
/// Slot 4; same argument shape as InsertingItem, routed through InsertedItemEvent.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>> InsertedItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>, InteropSupport.InsertedItemEvent>(this.Handle, 4, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>>(this.Handle, 4, value); } }
/// <summary>
/// Slot 5; two ints from the native callback become CollectionMoveEventArgs unchanged.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 5, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 5, value); } }
/// <summary>
/// Slot 6; same two-int payload as MovingItem, via MovedItemEvent.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 6, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 6, value); } }
/// <summary>
/// Slot 7; an int plus an element handle become CollectionRemoveEventArgs with a managed
/// Image8Grey.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>> RemovingItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>, InteropSupport.RemovingItemEvent>(this.Handle, 7, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>>(this.Handle, 7, value); } }
/// <summary>
/// Slot 8; same shape as RemovingItem, via RemovedItemEvent.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>> RemovedItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>, InteropSupport.RemovedItemEvent>(this.Handle, 8, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>>(this.Handle, 8, value); } }
/// <summary>
/// Slot 9; an int and two element handles become CollectionReplaceEventArgs, with the handles
/// converted in the order the callback delivers them.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>> ReplacingItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>, InteropSupport.ReplacingItemEvent>(this.Handle, 9, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>>(this.Handle, 9, value); } }
/// <summary>
/// Slot 10, the last slot; same payload as ReplacingItem, via ReplacedItemEvent.
/// </summary>
public override event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>> ReplacedItem { add { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>, InteropSupport.ReplacedItemEvent>(this.Handle, 10, value); } remove { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>>(this.Handle, 10, value); } }
        /// <summary>
        /// Read from native code on every access and never cached, so callers that loop over the
        /// elements take one snapshot of it first, as CopyTo and GetEnumerator do.
        /// </summary>
        public override int Count { get { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.InstanceData ret; int _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return _OutResult_; } }
        /// <summary>
        /// The native entry writes a one-byte boolean, which is why its out parameter carries
        /// MarshalAs(UnmanagedType.I1).
        /// </summary>
        public override bool IsReadOnly { get { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.InstanceData ret; bool _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Get_IsReadOnly(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return _OutResult_; } }
        /// <summary>
        /// 64-bit, unlike Count, and independent of it; Reserve and the capacity constructor are
        /// the members that pass a 64-bit size in.
        /// </summary>
        public override long Capacity { get { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.InstanceData ret; long _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Get_Capacity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return _OutResult_; } }
        /// <summary>
        /// An int reported by the native side; SuspendChangedEvent and ResumeAndRaiseChangedEvent
        /// are the members whose native entries share this name stem.
        /// </summary>
        public override int ChangedEventSuspended { get { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.InstanceData ret; int _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return _OutResult_; } }
        /// <summary>
        /// Any bounds check on the index happens natively and comes back as an error through
        /// ThrowIfError; on success the returned instance data is mapped to a managed Image8Grey by
        /// Conversion.GetObject.
        /// </summary>
        public override Image8Grey GetItem(int @index)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; Cognex.Rbbt.Interop.InstanceData _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @index, out _OutResult_); ret.ThrowIfError(); return (Image8Grey)Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(_OutResult_); }
        /// <summary>
        /// The item is converted to its native pointer and appended natively; the returned status
        /// is checked inline because there is no out value to read.
        /// </summary>
        public override void Add(Image8Grey @value)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_Add_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(@value)).ThrowIfError(); }
        /// <summary>
        /// One native call empties the collection, instead of a RemoveAt per element from the
        /// managed side.
        /// </summary>
        public override void Clear()
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError(); }
        /// <summary>
        /// Membership is decided natively from the item's handle, so the result depends on the
        /// native comparison, not on the managed Equals of Image8Grey.
        /// </summary>
        public override bool Contains(Image8Grey @item)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; bool _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Contains_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(@item), out _OutResult_); ret.ThrowIfError(); return (bool)_OutResult_; }
        /// <summary>
        /// The position comes from the native side and is returned as the int it writes; like
        /// Contains, the lookup works on the item's handle.
        /// </summary>
        public override int IndexOf(Image8Grey @item)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; int _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(@item), out _OutResult_); ret.ThrowIfError(); return (int)_OutResult_; }
        /// <summary>
        /// Index and item go to native code as given; where in the range an insert is accepted is
        /// decided there and reported through ThrowIfError.
        /// </summary>
        public override void Insert(int @index, Image8Grey @value)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @index, Cognex.Rbbt.Interop.Conversion.ToHandle(@value)).ThrowIfError(); }
        /// <summary>
        /// Overrides the lowercase member of the base class; the indexer setter below routes every
        /// assignment here.
        /// </summary>
        public override void setItem(int @index, Image8Grey @value)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @index, Cognex.Rbbt.Interop.Conversion.ToHandle(@value)).ThrowIfError(); }
        /// <summary>
        /// Both indices are passed unchanged to the native Move entry; the MovingItem and MovedItem
        /// events receive two ints in the same order.
        /// </summary>
        public override void Move(int @fromIndex, int @toIndex)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_Move_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @fromIndex, @toIndex).ThrowIfError(); }
        /// <summary>
        /// Unlike RemoveAt, reports through the native out value whether anything was removed
        /// instead of throwing when the item is absent.
        /// </summary>
        public override bool Remove(Image8Grey @value)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; bool _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_Remove_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(@value), out _OutResult_); ret.ThrowIfError(); return (bool)_OutResult_; }
        /// <summary>
        /// Removes by position; the element itself is not looked up on the managed side first.
        /// </summary>
        public override void RemoveAt(int @index)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_RemoveAt_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @index).ThrowIfError(); }
        /// <summary>
        /// The 64-bit argument is passed unchanged to the native Reserve entry; Capacity shows the
        /// outcome.
        /// </summary>
        public override void Reserve(long @index)
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_Reserve_0_int64_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), @index).ThrowIfError(); }
        /// <summary>
        /// A single native call; any events it leads to reach managed subscribers through the
        /// handler classes in InteropSupport.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError(); }
        /// <summary>
        /// A single native call with no out value; its effect can be observed through
        /// ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent()
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 InteropSupport.MivaNix_Image8GreyCollection_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError(); }
        /// <summary>
        /// The native side returns instance data that Conversion.GetObject maps to a managed
        /// TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; Cognex.Rbbt.Interop.InstanceData _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return (MivaNix.Meta.TypeMeta)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_); }
        /// <summary>
        /// The native side hands back a string pointer rather than a managed string, and
        /// Conversion.GetString turns it into one.
        /// </summary>
        public override string ToString()
            { if (this._interopHandle == null) { throw new System.ObjectDisposedException("Handle"); }
 Cognex.Rbbt.Interop.InstanceData ret; System.IntPtr _OutResult_; ret = InteropSupport.MivaNix_Image8GreyCollection_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_); ret.ThrowIfError(); return (string)Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_); }
        /// <summary>
        /// Hashes the native address, so two wrapper objects over the same native collection
        /// produce the same hash code.
        /// </summary>
        public override int GetHashCode()
            { if (this.Handle == null) { throw new System.ObjectDisposedException("Handle"); } return Handle.Address.GetHashCode(); }
        /// <summary>
        /// Equal only to another Image8GreyCollection over the same native address; null or any
        /// other type gives false. For example, two wrappers built separately around the same
        /// address compare equal even though they are distinct managed objects.
        /// </summary>
        public override bool Equals(object obj) { if (obj == null) { return false; } var other = obj as Image8GreyCollection; if (((object)other) == null) { return false; } return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address); }
        /// <summary>
        /// Casting to object forces reference comparison with null and keeps this operator from
        /// calling itself; two null operands count as equal, and one null operand never does.
        /// </summary>
        public static bool operator ==(Image8GreyCollection a, Image8GreyCollection b) { if (((object)a) != null) { return a.Equals(b); } else { return ((object)b) == null; } }
        /// <summary>
        /// Defined as the exact negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(Image8GreyCollection a, Image8GreyCollection b) { return !(a == b); }
        /// <summary>
        /// Copies by index through GetItem, one native call per element, after checking the target
        /// in three steps: the array is not null, the start index lies within 0 to array.Length,
        /// and enough room remains.
        /// </summary>
        public override void CopyTo(Image8Grey[] array, int arrayIndex) {
    if (array == null) {
        throw new System.ArgumentNullException("array");
    }
    // arrayIndex equal to array.Length passes this check, so copying an empty collection to the
    // end of an array works.
    if (arrayIndex < 0 | arrayIndex > array.Length) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
    }
    // Room check example: array length 5, arrayIndex 3, Count 2 gives 5 - 3 = 2, not less than 2,
    // so copying proceeds into positions 3 and 4; with Count 3 it throws.
    if (array.Length - arrayIndex < Count) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
    }
    // Count is read a second time here rather than reused from the room check, so each read is a
    // separate native call.
    var length = Count;
    for (var index = 0; index < length; index++) {
        array[arrayIndex + index] = GetItem(index);
    }
}
/// <summary>
/// An iterator, so nothing runs until the first MoveNext; the disposed check therefore surfaces
/// then, through Count, and not when GetEnumerator is called. Count is snapshotted once, so
/// elements added during the loop are not visited, and if elements are removed, indices past the
/// new end are left to the native bounds check in GetItem.
/// </summary>
public override System.Collections.Generic.IEnumerator<Image8Grey> GetEnumerator() {
    var count = Count;
    for (var i = 0; i < count; i++) {
        yield return GetItem(i);
    }
}
/// <summary>
/// Both accessors go straight to the native-backed methods, so indexing has the same bounds
/// behaviour and exceptions as GetItem and setItem.
/// </summary>
public override Image8Grey this[int index] { get { return GetItem(index); } set { setItem(index, value); } }
/// <summary>
/// The null check runs before any element is touched; after that, items are added one Add call at a
/// time, so if an Add throws partway, the earlier items stay in the collection.
/// </summary>
public void AddRange(System.Collections.Generic.IEnumerable<Image8Grey> items) {
    if (items == null) {
        throw new System.ArgumentNullException("items");
    }
    foreach (var item in items) {
        Add(item);
    }
}
/// <summary>
/// Holds any sequence of Image8Grey and turns it into an array on request, so a debugger can show
/// the elements of the collection as a list.
/// </summary>
internal class DebugView
{
    /// <summary>
    /// Only stores the sequence; nothing is enumerated until Items is read.
    /// </summary>
    public DebugView(System.Collections.Generic.IEnumerable<Image8Grey> t)
    {
_target = t;
    }

    /// <summary>
    /// RootHidden makes the debugger show the array's elements directly in place of an Items node.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public Image8Grey[] Items
    {
        get
        {
// A null target yields an empty array instead of an exception, so the debugger view still renders.
if (_target != null)
{
    // Enumerating the target here calls GetItem once per element through the collection's own
    // enumerator.
    return System.Linq.Enumerable.ToArray(_target);
}

return new Image8Grey[0];
        }
    }
    
        /// <summary>
        /// The sequence supplied to the constructor; it may be null, a case Items handles.
        /// </summary>
        System.Collections.Generic.IEnumerable<Image8Grey> _target;
}

        /// <summary>
        /// Holds every native entry point used by the wrapper and the per-event handler classes;
        /// each entry returns InstanceData as its status, and results come back through out
        /// parameters.
        /// </summary>
        private class InteropSupport
        {
                                                                                                            /// <summary>
                                                                                                            /// EntryPoint must match the exported symbol name
                                                                                                            /// exactly; a mismatch is only found when the method
                                                                                                            /// is first called, as an
                                                                                                            /// EntryPointNotFoundException.
                                                                                                            /// </summary>
                                                                                                            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Construct_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Takes the requested capacity as a 64-bit value,
                                                                                                                    /// the same width as Capacity and Reserve.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Construct_0_int64_t")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Construct_0_int64_t(long @minimumCapacity, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Like every instance entry below, the first
                                                                                                                    /// argument is the collection's native pointer from
                                                                                                                    /// Conversion.ToHandle.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Get_Count")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// UnmanagedType.I1 marshals the result as one byte
                                                                                                                    /// rather than the default four-byte Windows BOOL;
                                                                                                                    /// the same applies to Contains and Remove.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Get_IsReadOnly")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Get_IsReadOnly(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Get_Capacity")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Get_ChangedEventSuspended")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Hands the element back as instance data that the
                                                                                                                    /// caller maps to a managed object.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Item_0_int32_tconst_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Item_0_int32_tconst_(System.IntPtr instance, int @index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// The item is passed as a raw pointer obtained from
                                                                                                                    /// its own handle.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Add_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Add_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_(System.IntPtr instance, System.IntPtr @value);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Clear_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Clear_(System.IntPtr instance);
                                                                                                                    /// <summary>
                                                                                                                    /// Returns its answer through a one-byte boolean out
                                                                                                                    /// parameter.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Contains_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Contains_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_(System.IntPtr instance, System.IntPtr @item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_IndexOf_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_const_(System.IntPtr instance, System.IntPtr @item, out int _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Argument order is collection, index, item,
                                                                                                                    /// matching how Insert calls it.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_(System.IntPtr instance, int @index, System.IntPtr @value);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_Image8Grey__ref_(System.IntPtr instance, int @index, System.IntPtr @value);
                                                                                                                    /// <summary>
                                                                                                                    /// Both indices are passed as 32-bit ints.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Move_0_int32_t_1_int32_t")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, int @fromIndex, int @toIndex);
                                                                                                                    /// <summary>
                                                                                                                    /// The out value tells the caller whether the item
                                                                                                                    /// was found and removed.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Remove_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Remove_0_const_std_shared_ptr_MivaNix_Image8Grey__ref_(System.IntPtr instance, System.IntPtr @value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_RemoveAt_0_int32_t")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_RemoveAt_0_int32_t(System.IntPtr instance, int @index);
                                                                                                                    /// <summary>
                                                                                                                    /// The size travels as a 64-bit value.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Reserve_0_int64_t")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Reserve_0_int64_t(System.IntPtr instance, long @index);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ResumeAndRaiseChangedEvent_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_SuspendChangedEvent_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_SuspendChangedEvent_(System.IntPtr instance);
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_GetTypeMeta_const_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// The out value is a raw pointer to native text, not
                                                                                                                    /// a managed string; the caller converts it with
                                                                                                                    /// Conversion.GetString.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ToString_")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Static entry with no instance argument; it writes
                                                                                                                    /// a single 64-bit value.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Member_Get_SfItem")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Member_Get_SfItem(out long _OutResult_);
                                                                                                                    /// <summary>
                                                                                                                    /// Same shape as the entry above: no instance, one
                                                                                                                    /// 64-bit out value.
                                                                                                                    /// </summary>
                                                                                                                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_Member_Get_SfCount")]
                                    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_Member_Get_SfCount(out long _OutResult_);
                    /// <summary>
                    /// Registers a callback for one subscriber id on the given native collection;
                    /// the releaseGCHandle pointer is handed over with it.
                    /// </summary>
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ChangedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionChangedEventCallback callback, System.IntPtr releaseGCHandle);
                    /// <summary>
                    /// Removal needs only the collection and the same subscriber id used when
                    /// subscribing.
                    /// </summary>
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ChangedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Bridges the native Changed callback to managed handlers through
                                /// the base class Raise; EventManager uses this type when slot 0 is
                                /// subscribed.
                                /// </summary>
                                public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
        {
            /// <summary>
            /// Keeping the delegate in a field keeps it reachable for as long as this handler
            /// object lives; a delegate marshalled to native code must not be collected while
            /// native code can still call it.
            /// </summary>
            private Image8GreyCollectionChangedEventCallback callback;
            public ChangedEvent() {
                // Converts the native sender to a managed object and the payload to
                // ChangedEventArgs before raising, so subscribers never see instance data.
                callback = (instance, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
            }
            /// <summary>
            /// Passes the stored field instead of a new lambda, so native code holds the same
            /// delegate this object keeps alive.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            /// <summary>
            /// Unsubscribing needs only the owner and the id; the stored callback is not passed
            /// again.
            /// </summary>
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Clearing callbacks take only the sender.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ClearingEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ClearingEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionClearingEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ClearingEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 1; the native callback has no payload, so
                                /// EventArgs.Empty is raised.
                                /// </summary>
                                public class ClearingEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            /// <summary>
            /// Kept in a field for the same reason as in ChangedEvent: native code holds a pointer
            /// to it.
            /// </summary>
            private Image8GreyCollectionClearingEventCallback callback;
            public ClearingEvent() {
                callback = (instance) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), System.EventArgs.Empty);
            }
            /// <summary>
            /// Same subscribe pattern as ChangedEvent, with the Clearing entry.
            /// </summary>
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Same shape as the Clearing entries, for the event after clearing.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ClearedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ClearedEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionClearedEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ClearedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 2; also raises EventArgs.Empty.
                                /// </summary>
                                public class ClearedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            private Image8GreyCollectionClearedEventCallback callback;
            public ClearedEvent() {
                callback = (instance) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), System.EventArgs.Empty);
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Callback type carries an int and an element handle.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_InsertingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionInsertingItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_InsertingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 3; the int is passed through unchanged and the
                                /// element handle becomes a managed Image8Grey inside
                                /// CollectionInsertEventArgs.
                                /// </summary>
                                public class InsertingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionInsertingItemEventCallback callback;
            public InsertingItemEvent() {
                // Each conversion runs inside the callback, so a managed object for the item is
                // created or looked up every time the native side raises.
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Same argument shape as the inserting entries.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_InsertedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionInsertedItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_InsertedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 4, identical in structure to
                                /// InsertingItemEvent.
                                /// </summary>
                                public class InsertedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionInsertedItemEventCallback callback;
            public InsertedItemEvent() {
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionInsertEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Callback carries two ints and no element.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_MovingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_MovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionMovingItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_MovingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 5; both ints go into CollectionMoveEventArgs in
                                /// the order the callback delivers them.
                                /// </summary>
                                public class MovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private Image8GreyCollectionMovingItemEventCallback callback;
            public MovingItemEvent() {
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Same two-int shape as the moving entries.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_MovedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_MovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionMovedItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_MovedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 6, identical in structure to MovingItemEvent.
                                /// </summary>
                                public class MovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
        {
            private Image8GreyCollectionMovedItemEventCallback callback;
            public MovedItemEvent() {
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Callback carries an int and the element being removed.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_RemovingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionRemovingItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_RemovingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 7; builds CollectionRemoveEventArgs from the
                                /// int and the converted element.
                                /// </summary>
                                public class RemovingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionRemovingItemEventCallback callback;
            public RemovingItemEvent() {
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Same shape as the removing entries.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_RemovedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionRemovedItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_RemovedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 8, identical in structure to RemovingItemEvent.
                                /// </summary>
                                public class RemovedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionRemovedItemEventCallback callback;
            public RemovedItemEvent() {
                callback = (instance, arg0, arg1) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionRemoveEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Callback carries an int and two element handles.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ReplacingItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionReplacingItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ReplacingItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 9; both element handles are converted and
                                /// passed in the order received, so the argument positions in
                                /// CollectionReplaceEventArgs follow the native callback.
                                /// </summary>
                                public class ReplacingItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionReplacingItemEventCallback callback;
            public ReplacingItemEvent() {
                callback = (instance, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg2)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

    /// <summary>
    /// Same shape as the replacing entries.
    /// </summary>
    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ReplacedItemEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, long subscriberId, Image8GreyCollectionReplacedItemEventCallback callback, System.IntPtr releaseGCHandle);
                    [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8GreyCollection_ReplacedItemEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8GreyCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
                                /// <summary>
                                /// Handler for slot 10, identical in structure to
                                /// ReplacingItemEvent.
                                /// </summary>
                                public class ReplacedItemEvent : Cognex.Rbbt.Interop.InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>>
        {
            private Image8GreyCollectionReplacedItemEventCallback callback;
            public ReplacedItemEvent() {
                callback = (instance, arg0, arg1, arg2) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(instance), new Cognex.Rbbt.CollectionReplaceEventArgs<Image8Grey>(arg0, Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg1), Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(arg2)));
            }
            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                MivaNix_Image8GreyCollection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }
            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                MivaNix_Image8GreyCollection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

/// <summary>
/// Callback signatures as the native side calls them; each parameter list must match what the
/// matching Subscribe entry expects, or marshalling will read the wrong values.
/// </summary>
public delegate void Image8GreyCollectionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
/// <summary>
/// Sender only, matching the payload-free Clearing event.
/// </summary>
public delegate void Image8GreyCollectionClearingEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
public delegate void Image8GreyCollectionClearedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
/// <summary>
/// The int and element-handle pair used by both insert events.
/// </summary>
public delegate void Image8GreyCollectionInsertingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1);
public delegate void Image8GreyCollectionInsertedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1);
/// <summary>
/// The two-int pair used by both move events.
/// </summary>
public delegate void Image8GreyCollectionMovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] int arg1);
public delegate void Image8GreyCollectionMovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] int arg1);
/// <summary>
/// The int and element-handle pair used by both remove events.
/// </summary>
public delegate void Image8GreyCollectionRemovingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1);
public delegate void Image8GreyCollectionRemovedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1);
/// <summary>
/// An int and two element handles, used by both replace events.
/// </summary>
public delegate void Image8GreyCollectionReplacingItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1, [Out] Cognex.Rbbt.Interop.InstanceData arg2);
public delegate void Image8GreyCollectionReplacedItemEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] int arg0, [Out] Cognex.Rbbt.Interop.InstanceData arg1, [Out] Cognex.Rbbt.Interop.InstanceData arg2);
    }

    }
}
