using System;
using Cognex.VisionPro.Implementation;
using System.Collections;
using System.Runtime.Serialization;

using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// A list of Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement        
    /// </summary>
    [Serializable()]
    public class CogIOStreamElementList : CogSerializableChangedEventBase, IEnumerable
    {
        private const long Sf0 = 1L << 0;

        /// <summary>
        /// First state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = 1L << 7;

        /// <summary>
        /// Returns an IEnumerator so that you can iterate through the items in the list
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIOStreamElementList() : base() {
            list = new ArrayList();
        }

        /// <summary>
        /// For serialization only
        /// </summary>
        protected CogIOStreamElementList(SerializationInfo info, StreamingContext context) : 
            base(info, context) { }
        
        #region IList implementation
        /// <summary>
        /// Appends an element to the list.  The element must not already exist in the 
        /// list.  
        /// </summary>
        public void Add(CogIOStreamElement value) {
            // The same instance cannot appear twice, so IndexOf and the swap by element stay
            // unambiguous.
            AssertArgument	(!list.Contains(value), "RkElementAlreadyExists");
            list.Add(value);
            // Order is renumbered before the event is raised, so handlers see positions 0 to Count
            // - 1 matching list order.
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfAddElement, value));
        }

        /// <summary>
        /// State flag for an element added to the list.
        /// </summary>
        public const long SfAddElement = 1L << 0;

        /// <summary>
        /// Swaps the positions of two elements of the list.
        /// </summary>
        public void Swap(CogIOStreamElement from, CogIOStreamElement to)
        {
            AssertArgument(list.Contains(from), "RkNotContainElement");
            AssertArgument(list.Contains(to), "RkNotContainElement");

            // The index of from is captured before any write; after the first assignment,
            // IndexOf(from) would find the moved copy.
            int ti = list.IndexOf(from);
            // Swapping an element with itself leaves the list unchanged but still renumbers and
            // raises SfSwap.
            list[list.IndexOf(to)] = (CogIOStreamElement)from;
            list[ti] = (CogIOStreamElement)to;
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfSwap, from));
        }

        /// <summary>
        /// Swaps the elements at two indices of the list.
        /// </summary>
        public void Swap(int from, int to)
        {
			if(list.Count < from || list.Count < to || from < 0 || to < 0) 
			{
				throw new ArgumentOutOfRangeException("from(" + from.ToString() + ") and/or to(" + to.ToString());
            }
            // Indexes equal to Count pass the guard above but fail here with the ArrayList's own
            // exception.
            object o = list[from];
            list[from] = list[to];
            list[to] = o;
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfSwap, (CogIOStreamElement)list[from]));
        }

        /// <summary>
        /// Removes all elements.
        /// </summary>
        public void Clear() {
            list.Clear();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfClear));
        }

        /// <summary>
        /// Returns true if the list contains the element.
        /// </summary>
        public bool Contains(CogIOStreamElement value) {
            return list.Contains(value);
        }

        /// <summary>
        /// Returns the index of the element, or -1.
        /// </summary>
        public int IndexOf(CogIOStreamElement value) {
            return list.IndexOf(value);
        }

        /// <summary>
        ///   State flag for an element removed from the list.
        /// </summary>
        public const long SfRemoveElement = 1L << 2;

        /// <summary>
        /// Inserts an element at the given index.
        /// </summary>
        public void Insert(int index, CogIOStreamElement value) {
            // The index is not checked here; the ArrayList accepts 0 through Count and throws
            // outside that range.
            list.Insert(index, value);
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfInsertElement, value, index));
        }

        /// <summary>
        /// State flag for an element inserted into the list.
        /// </summary>
        public const long SfInsertElement = 1L << 3;

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsFixedSize {
            get {
                return false;
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsReadOnly {
            get {
                return false;
            }
        }

        /// <summary>
        /// Removes an element from the list.
        /// </summary>
        public void Remove(CogIOStreamElement value) {
            AssertArgument(list.Contains(value), "RkNotContainElement");
            list.Remove(value);
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfRemoveElement, value));
        }

        /// <summary>
        /// Removes the element at the given index.
        /// </summary>
        public void RemoveAt(int index) {
            // Only the upper bound is checked; a negative index is refused by the ArrayList
            // itself.
            AssertArgumentOutOfRange((index < list.Count), "RkIndexIsOutOfRange",  "index");
            // The element is read before removal so the event can report what was removed and
            // where it was.
            CogIOStreamElement el = list[index] as CogIOStreamElement;
            list.RemoveAt(index);
            ResetOrder();
            OnChanged(new CogIOStreamElementListChangedEventArgs(SfRemoveElement, el, index));
        }

		/// <summary>
		/// Returns and item in the list.  Valid values are between 0 and Length -1. 
		/// <seealso cref="CogIOStreamElementList.Count"/>
		/// </summary>
		/// <parameter name="index">The index to a item in the list</parameter>
        public CogIOStreamElement this[int index] 
        {
            get 
			{
				// Only the upper bound is checked here.
				AssertArgument	(index < list.Count, "RkElementAlreadyExists");
				return list[index] as CogIOStreamElement;
			}
            
            set
			{
				// Reference comparison: assigning the same instance again skips renumbering and
				// the event.
				if (list[index] != (object)value) 
				{
					AssertArgument	(!list.Contains(value), "RkElementAlreadyExists");
					list[index] = value;
					ResetOrder();
					OnChanged(new CogIOStreamElementListChangedEventArgs(SfReplaceElement, value, index));
				}
			}
		}

        /// <summary>
        /// State flag for an element replaced in the list.
        /// </summary>
        public const long SfReplaceElement = 1L << 4;

        /// <summary>
        /// Copies the elements into an array.
        /// </summary>
        public void CopyTo(CogIOStreamElement[] array, int index) {
            list.CopyTo(array, index);
        }
        
        /// <summary>
        /// The number of elements in the list.
        /// </summary>
        public int Count {
            get {
                return list.Count;
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsSynchronized {
            get {
                return false;
            }
        }

        /// <summary>
        /// Object to synchronize access to the list.
        /// </summary>
        public object SyncRoot {
            get {
                return syncRoot;
            }
        }

        // methods
        private void AssertArgument(bool condition, string key) {
            if (!condition) {
				throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), key));
            }
        }

        private void AssertArgumentOutOfRange(bool condition, string key, string argName) {
            if (!condition) {
				throw new ArgumentOutOfRangeException(argName, CogLocalizer.GetString(typeof(Resources.CogResourceKeys),key));
            }
        }

        // private members
        private ArrayList list;
        /// <summary>
        /// The list itself never locks on this object; callers that share the list must lock it
        /// themselves.
        /// </summary>
        private object syncRoot = new object();

        /// <summary>
        /// After this, each element's Order equals its index, e.g. removing index 1 of three makes
        /// the old index 2 report Order 1.
        /// </summary>
        private void ResetOrder() {
            for (int i = 0; i < list.Count; i++) {
                ((CogIOStreamElement)list[i]).Order = i;
            }
        }

        /// <summary>
        /// State flag for two elements swapped in the list.
        /// </summary>
        public const long SfSwap = 1L << 5;

        /// <summary>
        /// State flag for the list being cleared.
        /// </summary>
        public const long SfClear = 1L << 6;
        #endregion
    }
}
