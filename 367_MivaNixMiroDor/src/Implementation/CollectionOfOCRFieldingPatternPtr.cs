using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using MivaNix.Meta;
using System.Collections.Generic;
using System.Linq;
namespace MivaNix.MiroDor.Implementation
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// A variant container representing a dyanimic ordered list of OCRFieldingPattern.
    /// </summary>
    public abstract class CollectionOfOCRFieldingPatternPtr : ChangedEventShareableBase, Cognex.Rbbt.ICollection<OCRFieldingPattern>, IList<OCRFieldingPattern>
    {
        #region C++/CLI InterfacePointers
        #endregion C++/CLI InterfacePointers
        #region C++/CLI StaticPropertiesMethods
        /// <summary>
        /// The property flag bit value for property Item.
        /// </summary>
        public const long SfItem = 1L;
        /// <summary>
        /// The property flag bit value for property Count.
        /// </summary>
        public const long SfCount = 2L;
        #endregion C++/CLI StaticPropertiesMethods
        #region C++/CLI InstancePropertyMethods
        /// <summary>
        /// Native interaction interface (internal).
        /// </summary>
        /// <remarks>
        /// Type: IInteropHandle (read-only)<br />
        /// </remarks>
        public abstract override IInteropHandle Handle { get; }
        #endregion C++/CLI InstancePropertyMethods
        #region C++/CLI IndexerPropertyMethods
        #endregion C++/CLI IndexerPropertyMethods
        #region C++/CLI NormalMethods
        /// <summary>
        /// Occurs when the container has changed because of a container-specific item operation or manual state change.
        /// </summary>
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        /// <summary>
        /// Occurs before the collection is cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Clearing;
        /// <summary>
        /// Occurs after the collection is cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Cleared;
        /// <summary>
        /// Occurs before an item is inserted into the collection.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<OCRFieldingPattern>> InsertingItem;
        /// <summary>
        /// Occurs after an item is inserted into the collection.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<OCRFieldingPattern>> InsertedItem;
        /// <summary>
        /// Occurs before an item is moved within the collection.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        /// <summary>
        /// Occurs after an item is moved within the collection.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        /// <summary>
        /// Occurs before an item is removed from the collection.
        /// </summary>
        public abstract event EventHandler<CollectionRemoveEventArgs<OCRFieldingPattern>> RemovingItem;
        /// <summary>
        /// Occurs after an item is removed from the collection.
        /// </summary>
        public abstract event EventHandler<CollectionRemoveEventArgs<OCRFieldingPattern>> RemovedItem;
        /// <summary>
        /// Occurs before an item is replaced with another item in the collection.
        /// </summary>
        public abstract event EventHandler<CollectionReplaceEventArgs<OCRFieldingPattern>> ReplacingItem;
        /// <summary>
        /// Occurs after an item is replaced with another item in the collection.
        /// </summary>
        public abstract event EventHandler<CollectionReplaceEventArgs<OCRFieldingPattern>> ReplacedItem;
        /// <summary>
        /// Returns the number of items in the object.
        /// </summary>
        /// <value>The number of items in the object.</value>
        public abstract int Count { get; }
        /// <summary>
        /// Gets a value indicating whether the object is read-only.
        /// </summary>
        /// <value>True if the object is read-only, <c>false</c> otherwise.</value>
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Returns the capacity of the collection.
        /// </summary>
        /// <value>The integer value representing collection capacity.</value>
        public abstract long Capacity { get; }
        /// <summary>
        /// Informs if the Changed event is suspended.
        /// </summary>
        /// <value>The integer value representing changed event suspension count.</value>
        public abstract override int ChangedEventSuspended { get; }
        /// <summary>
        /// Returns an item stored at a given index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <returns>The value of type OCRFieldingPattern.</returns>
        public abstract OCRFieldingPattern GetItem(int index);
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        public abstract void Add(OCRFieldingPattern value);
        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public abstract void Clear();
        /// <summary>
        /// Returns a value whether the collection contains a match for the specified item.
        /// </summary>
        /// <param name="item">The value of type OCRFieldingPattern.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool Contains(OCRFieldingPattern item);
        /// <summary>
        /// Returns the first zero-based index of an item in the collection.  A negative
        /// value indicates that the item was not found.
        /// </summary>
        /// <param name="item">The value of type OCRFieldingPattern.</param>
        /// <returns>The value of type Int32.</returns>
        public abstract int IndexOf(OCRFieldingPattern item);
        /// <summary>
        /// Inserts an item to the collection at the specified index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        public abstract void Insert(int index, OCRFieldingPattern value);
        /// <summary>
        /// Replaces an item at a given index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        public abstract void setItem(int index, OCRFieldingPattern value);
        /// <summary>
        /// Moves an item within the collection.
        /// </summary>
        /// <param name="fromIndex">The value of type Int32.</param>
        /// <param name="toIndex">The value of type Int32.</param>
        public abstract void Move(int fromIndex, int toIndex);
        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool Remove(OCRFieldingPattern value);
        /// <summary>
        /// Removes an item from the collection at the specified index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        public abstract void RemoveAt(int index);
        /// <summary>
        /// Sets the capacity of the collection to at least the specified count; the
        /// count can grow beyond the specified capacity as items are added to the collection.
        /// </summary>
        /// <param name="index">The value of type Int64.</param>
        public abstract void Reserve(long index);
        /// <summary>
        /// Decrements manual suspension of the Changed event, and raises a single Changed
        /// event notification if event suspension was previously suspended.
        /// </summary>
        public abstract override void ResumeAndRaiseChangedEvent();
        /// <summary>
        /// Increments manual suspension of the Changed event.
        /// </summary>
        public abstract override void SuspendChangedEvent();
        /// <summary>
        /// Returns type meta information for the object.
        /// </summary>
        /// <returns>Type meta information.</returns>
        public abstract override TypeMeta GetTypeMeta();
        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        /// <returns>The String representation of the value of this instance, consisting
        /// of a sequence of characters ending with a null character.</returns>
        public abstract override string ToString();
        /// <summary>
        /// Copies elements of a collection to a caller-provided array.
        /// </summary>
        /// <param name="array">The value of type OCRFieldingPattern[].</param>
        /// <param name="arrayIndex">The value of type Int32.</param>
        public abstract void CopyTo(OCRFieldingPattern[] array, int arrayIndex);
        /// <summary>
        /// Returns an enumerator that enumerates the elements of this list (implements
        /// <see cref="System.Collections.Generic.IEnumerable" />).
        /// </summary>
        public abstract IEnumerator<OCRFieldingPattern> GetEnumerator();
        #endregion C++/CLI NormalMethods
        #region C++/CLI IndexerMethods
        /// <summary>
        /// A caller-provided index value.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <value>The value of type OCRFieldingPattern.</value>
        public abstract OCRFieldingPattern this[int index] { get; set; }
        /// <summary>
        /// Returns an enumerator that enumerates the elements of this collection (implements
        /// <see cref="System.Collections.IEnumerable" />).
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration forwards to the abstract generic GetEnumerator, so untyped
            // callers such as a plain foreach over IEnumerable or list-binding code see the same
            // OCRFieldingPattern items in the same order. A derived class therefore implements
            // enumeration once, and any ordering rule it keeps holds for both paths. The call
            // binds to the public generic method rather than to this explicit implementation, so
            // it does not recurse. Item edits made through Add, Insert, Move, RemoveAt or the
            // indexer during enumeration follow whatever the generic enumerator allows. This
            // method adds no checks of its own.
            return GetEnumerator();
        }
        #endregion C++/CLI IndexerMethods
    }
}
