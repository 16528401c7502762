/*
 * Declares abstract collection contracts over metadata objects in two shapes. The read-only shape
 * holds TypeMeta, ParameterMeta, MethodMeta, PropertyMeta and IMemberMeta items. The mutable,
 * event-raising shape holds FakePropertyMeta, IMemberMeta, MethodMeta, ParameterMeta, PropertyMeta
 * and TypeMeta items. The read-only shape offers only count, indexed get, copy, enumeration and an
 * interop handle. The mutable shape adds the full list API, before and after events for each kind
 * of change, and the changed-event suspension members declared by ChangedEventShareableBase. In
 * both shapes the only method with a body is the non-generic enumerator forwarding to the generic
 * one, so every derived class supplies storage and behaviour; every item type except
 * FakePropertyMeta appears in both shapes.
 */
using System;
using System.Collections.Generic;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Meta.Implementation
{
    /// <summary>
    /// Read-only shape: it has no base class, no setter, no add, remove or clear, and no change
    /// events, so nothing declared here alters contents. Handle is a plain abstract property rather
    /// than an override because there is no base member to override.
    /// </summary>
    public abstract class ReadOnlyCollectionOfTypeMetaPtr : Cognex.Rbbt.IReadOnlyCollection<TypeMeta>, IReadOnlyList<TypeMeta>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        /// <summary>
        /// GetItem reads by int index; what happens for a negative index or one at or past Count is
        /// set by the derived class.
        /// </summary>
        public abstract TypeMeta GetItem(int index);
        /// <summary>
        /// CopyTo is abstract, so checks for a null array, a negative arrayIndex or too little room
        /// after it are left to the derived class.
        /// </summary>
        public abstract void CopyTo(TypeMeta[] array, int arrayIndex);
        public abstract IEnumerator<TypeMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        /// <summary>
        /// The indexer is get-only, which is all IReadOnlyList&lt;T&gt; needs. GetItem is a second
        /// read path of the same shape, and this class does not route one through the other.
        /// </summary>
        public abstract TypeMeta this[int index] { get; }
    }
    /// <summary>
    /// Same member set as the read-only TypeMeta list with ParameterMeta items; the five read-only
    /// classes here differ only in item type.
    /// </summary>
    public abstract class ReadOnlyCollectionOfParameterMetaPtr : Cognex.Rbbt.IReadOnlyCollection<ParameterMeta>, IReadOnlyList<ParameterMeta>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract ParameterMeta GetItem(int index);
        public abstract void CopyTo(ParameterMeta[] array, int arrayIndex);
        public abstract IEnumerator<ParameterMeta> GetEnumerator();
        /// <summary>
        /// The explicit non-generic GetEnumerator returns the abstract generic enumerator, so both
        /// ways of enumerating yield the same items.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract ParameterMeta this[int index] { get; }
    }
    /// <summary>
    /// Mutable shape for FakePropertyMeta, built on ChangedEventShareableBase. Of the item types in
    /// this file it is the one with no read-only partner, so it is exposed only through this
    /// mutable type or the interfaces it implements.
    /// </summary>
    public abstract class CollectionOfFakePropertyMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<FakePropertyMeta>, IReadOnlyList<FakePropertyMeta>, Cognex.Rbbt.ICollection<FakePropertyMeta>, IList<FakePropertyMeta>, ICollectionEvents<FakePropertyMeta>
    {
        /// <summary>
        /// Being const, SfItem and SfCount are compiled into the code that reads them, so a changed
        /// value reaches other assemblies only after they are rebuilt. Each mutable class here
        /// declares the same 1 and 2.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity is long and Reserve takes a long parameter named index, while Count is int.
        /// Nothing in this class ties Reserve's argument to Capacity or to Count.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract FakePropertyMeta GetItem(int index);
        public abstract void Add(FakePropertyMeta value);
        public abstract void Clear();
        public abstract bool Contains(FakePropertyMeta item);
        public abstract void CopyTo(FakePropertyMeta[] array, int arrayIndex);
        public abstract IEnumerator<FakePropertyMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        /// <summary>
        /// A get-and-set indexer meets IList&lt;T&gt;, which needs a setter, and
        /// IReadOnlyList&lt;T&gt;, which needs only the getter, with a single member. setItem is a
        /// separate abstract write path.
        /// </summary>
        public abstract FakePropertyMeta this[int index] { get; set; }
        public abstract int IndexOf(FakePropertyMeta item);
        public abstract void Insert(int index, FakePropertyMeta value);
        public abstract void setItem(int index, FakePropertyMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        /// <summary>
        /// Insert, remove and replace event arguments are generic over the item type, so handlers
        /// get typed FakePropertyMeta values. Move arguments are non-generic, and Clearing and
        /// Cleared carry plain EventArgs with no item data.
        /// </summary>
        public abstract event System.EventHandler<CollectionInsertEventArgs<FakePropertyMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<FakePropertyMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<FakePropertyMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<FakePropertyMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<FakePropertyMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<FakePropertyMeta>> ReplacedItem;
        /// <summary>
        /// Move is not an IList&lt;T&gt; member, so code holding the collection only as
        /// IList&lt;T&gt; cannot reach it.
        /// </summary>
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(FakePropertyMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        /// <summary>
        /// GetTypeMeta takes no argument, so what it returns is not tied to any index or single
        /// item. It is re-declared abstract so every derived class supplies it.
        /// </summary>
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Read-only MethodMeta list. It shares no base class with the mutable MethodMeta list further
    /// down, so a cast from one to the other does not compile.
    /// </summary>
    public abstract class ReadOnlyCollectionOfMethodMetaPtr : Cognex.Rbbt.IReadOnlyCollection<MethodMeta>, IReadOnlyList<MethodMeta>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract MethodMeta GetItem(int index);
        public abstract void CopyTo(MethodMeta[] array, int arrayIndex);
        public abstract IEnumerator<MethodMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract MethodMeta this[int index] { get; }
    }
    /// <summary>
    /// Read-only PropertyMeta list. Both it and the mutable PropertyMeta list implement
    /// IReadOnlyList&lt;PropertyMeta&gt;, the common type through which code can accept either.
    /// </summary>
    public abstract class ReadOnlyCollectionOfPropertyMetaPtr : Cognex.Rbbt.IReadOnlyCollection<PropertyMeta>, IReadOnlyList<PropertyMeta>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract PropertyMeta GetItem(int index);
        public abstract void CopyTo(PropertyMeta[] array, int arrayIndex);
        public abstract IEnumerator<PropertyMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract PropertyMeta this[int index] { get; }
    }
    /// <summary>
    /// Mutable list typed by the IMemberMeta interface, so any implementing type can be added. This
    /// class defines no comparison, so how Contains, IndexOf and Remove decide that two members
    /// match is left to the derived class.
    /// </summary>
    public abstract class CollectionOfIMemberMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<IMemberMeta>, IReadOnlyList<IMemberMeta>, Cognex.Rbbt.ICollection<IMemberMeta>, IList<IMemberMeta>, ICollectionEvents<IMemberMeta>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract IMemberMeta GetItem(int index);
        public abstract void Add(IMemberMeta value);
        public abstract void Clear();
        public abstract bool Contains(IMemberMeta item);
        public abstract void CopyTo(IMemberMeta[] array, int arrayIndex);
        public abstract IEnumerator<IMemberMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract IMemberMeta this[int index] { get; set; }
        public abstract int IndexOf(IMemberMeta item);
        public abstract void Insert(int index, IMemberMeta value);
        public abstract void setItem(int index, IMemberMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<IMemberMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<IMemberMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<IMemberMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<IMemberMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<IMemberMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<IMemberMeta>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(IMemberMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Read-only IMemberMeta list. A class can derive from only one base class, so no single object
    /// can be both this and the mutable IMemberMeta list, though both can be passed as
    /// IReadOnlyList&lt;IMemberMeta&gt;.
    /// </summary>
    public abstract class ReadOnlyCollectionOfIMemberMetaPtr : Cognex.Rbbt.IReadOnlyCollection<IMemberMeta>, IReadOnlyList<IMemberMeta>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract IMemberMeta GetItem(int index);
        public abstract void CopyTo(IMemberMeta[] array, int arrayIndex);
        public abstract IEnumerator<IMemberMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract IMemberMeta this[int index] { get; }
    }
    /// <summary>
    /// Mutable MethodMeta list with the same member set as the other mutable classes; only the item
    /// type in parameters, returns and event arguments differs.
    /// </summary>
    public abstract class CollectionOfMethodMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<MethodMeta>, IReadOnlyList<MethodMeta>, Cognex.Rbbt.ICollection<MethodMeta>, IList<MethodMeta>, ICollectionEvents<MethodMeta>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract MethodMeta GetItem(int index);
        public abstract void Add(MethodMeta value);
        public abstract void Clear();
        public abstract bool Contains(MethodMeta item);
        public abstract void CopyTo(MethodMeta[] array, int arrayIndex);
        public abstract IEnumerator<MethodMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract MethodMeta this[int index] { get; set; }
        public abstract int IndexOf(MethodMeta item);
        public abstract void Insert(int index, MethodMeta value);
        public abstract void setItem(int index, MethodMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<MethodMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<MethodMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<MethodMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<MethodMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<MethodMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<MethodMeta>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(MethodMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Mutable ParameterMeta list. Insert and setItem take the index first and the value second,
    /// while Add and Remove take only the value.
    /// </summary>
    public abstract class CollectionOfParameterMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<ParameterMeta>, IReadOnlyList<ParameterMeta>, Cognex.Rbbt.ICollection<ParameterMeta>, IList<ParameterMeta>, ICollectionEvents<ParameterMeta>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract ParameterMeta GetItem(int index);
        public abstract void Add(ParameterMeta value);
        public abstract void Clear();
        public abstract bool Contains(ParameterMeta item);
        public abstract void CopyTo(ParameterMeta[] array, int arrayIndex);
        public abstract IEnumerator<ParameterMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract ParameterMeta this[int index] { get; set; }
        public abstract int IndexOf(ParameterMeta item);
        public abstract void Insert(int index, ParameterMeta value);
        public abstract void setItem(int index, ParameterMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<ParameterMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<ParameterMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<ParameterMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<ParameterMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<ParameterMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<ParameterMeta>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(ParameterMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Mutable PropertyMeta list, a different class from the FakePropertyMeta list, so a collection
    /// typed as one is not accepted where the other is expected.
    /// </summary>
    public abstract class CollectionOfPropertyMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<PropertyMeta>, IReadOnlyList<PropertyMeta>, Cognex.Rbbt.ICollection<PropertyMeta>, IList<PropertyMeta>, ICollectionEvents<PropertyMeta>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract PropertyMeta GetItem(int index);
        public abstract void Add(PropertyMeta value);
        public abstract void Clear();
        public abstract bool Contains(PropertyMeta item);
        public abstract void CopyTo(PropertyMeta[] array, int arrayIndex);
        public abstract IEnumerator<PropertyMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract PropertyMeta this[int index] { get; set; }
        public abstract int IndexOf(PropertyMeta item);
        public abstract void Insert(int index, PropertyMeta value);
        public abstract void setItem(int index, PropertyMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<PropertyMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<PropertyMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<PropertyMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<PropertyMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<PropertyMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<PropertyMeta>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(PropertyMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Mutable TypeMeta list, where the item type is also what GetTypeMeta returns. Nothing here
    /// requires that returned value to be, or not to be, one of the items.
    /// </summary>
    public abstract class CollectionOfTypeMetaPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<TypeMeta>, IReadOnlyList<TypeMeta>, Cognex.Rbbt.ICollection<TypeMeta>, IList<TypeMeta>, ICollectionEvents<TypeMeta>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        /// <summary>
        /// IsReadOnly is abstract and nothing in this class checks it before Add, Insert, Clear or
        /// the removals. Any refusal of changes when it reports true must come from the derived
        /// class.
        /// </summary>
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract TypeMeta GetItem(int index);
        public abstract void Add(TypeMeta value);
        public abstract void Clear();
        public abstract bool Contains(TypeMeta item);
        public abstract void CopyTo(TypeMeta[] array, int arrayIndex);
        public abstract IEnumerator<TypeMeta> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract TypeMeta this[int index] { get; set; }
        public abstract int IndexOf(TypeMeta item);
        public abstract void Insert(int index, TypeMeta value);
        public abstract void setItem(int index, TypeMeta value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<TypeMeta>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<TypeMeta>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<TypeMeta>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<TypeMeta>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<TypeMeta>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<TypeMeta>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(TypeMeta value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        /// <summary>
        /// ChangedEventSuspended is an int rather than a bool, beside SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent. How its value moves and when Changed fires are set by the
        /// derived class.
        /// </summary>
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        /// <summary>
        /// ToString is abstract override, so a derived class cannot call base.ToString() here and
        /// must build its own text instead of inheriting the base or object version.
        /// </summary>
        public abstract override string ToString();
    }
}
