using System;
using System.Collections;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// A list of Cognex.VisionPro.QuickBuild.IO.CogIODiscreteElement.
    /// </summary>
    [Serializable()]
    public class CogIODiscreteElementList : CogSerializableChangedEventBase, IEnumerable
    {
        /// <summary>
        /// Private flag at bit 0, the same bit SfNextSf offers to derived classes.
        /// </summary>
        private const long Sf0 = 1L << 0;

        /// <summary>
        /// First state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = 1L << 0;

        private ArrayList _elementList;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIODiscreteElementList() : base()
        {
            _elementList = new ArrayList();
        }

        /// <summary>
        /// For serialization only
        /// </summary>
        protected CogIODiscreteElementList(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}

        /// <summary>
        /// Returns and item in the list.  Valid values are between 0 and Length -1. 
        /// <seealso cref="CogIODiscreteElementList.Count"/>
        /// </summary>
        /// <parameter name="index">The index to a item in the list</parameter>
        public CogIODiscreteElement this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1; an empty list refuses every index.
                if ((index < 0) || (index >= _elementList.Count))
                    throw new ArgumentOutOfRangeException("Index", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIndexIsOutOfRange));

                return _elementList[index] as CogIODiscreteElement;
            }
            set
            {
                if ((index < 0) || (index >= _elementList.Count))
                    throw new ArgumentOutOfRangeException("Index", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIndexIsOutOfRange));

                // Null is refused here, but the list raises no change notification for a
                // replacement.
                if (value == null)
                    throw new ArgumentNullException("CogIODiscreteElement");

                _elementList[index] = value as Object;
            }
        }

        /// <summary>
        /// Adds a <see cref="CogIODiscreteElement"/> to the list.  Items can't be added if 
        /// the list already contains that element
        /// </summary>
        public void Add(CogIODiscreteElement element)
        {
            // Contains uses Equals, so the same instance cannot be added twice, but two distinct
            // elements with the same line and property can.
            if (_elementList.Contains(element))
                throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkElementAlreadyExists));

            _elementList.Add(element as Object);
        }

        /// <summary>
        /// Adds a new <see cref="CogIODiscreteElement"/> to the list.
        /// </summary>
        /// <param name="line">The input or output line number</param>
        /// <param name="property">The input or output property.  One of the Cognex.VisionPro.QuickBuild Terminal Property substitution tokens</param>
        /// <remarks>This function is not threadsafe.</remarks>
        public void Add(int line, string property)
        {
            Add(new CogIODiscreteElement(line, property));
        }

        /// <summary>
        /// Removes an element from the list.  Will throw an exception if the element 
        /// doesn't exist.
        /// </summary>
        public void Remove(CogIODiscreteElement element)
        {
            // Removing an element that is not in the list throws rather than doing nothing
            // silently.
            if (!_elementList.Contains(element))
                throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkNotContainElement));

            _elementList.Remove(element);
        }

        /// <summary>
        /// Removes an element from the list at Index.  Will throw an exception if the index 
        /// is out of range.
        /// </summary>
        public void Remove(int index)
        {
            if ((index < 0) || (index >= _elementList.Count))
                throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIndexIsOutOfRange));

            _elementList.RemoveAt(index);
        }

        /// <summary>
        /// Removes the first CogIODiscreteElement that has the same line
        /// and property as passed into the parameters
        /// </summary>
        /// <param name="line">The input or output line number</param>
        /// <param name="property">The input or output property.  One of the Cognex.VisionPro.QuickBuild Terminal Property substitution tokens</param>
        public void Remove(int line, string property)
        {
            // The line is checked, but the property is not; a null or missing property simply
            // matches nothing.
            if (line < 0)
            {
                throw new ArgumentOutOfRangeException("line", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkIndexIsOutOfRange));
            }

            // Leaving the loop with break right after the removal keeps the enumerator from being
            // used after the list has changed. Only the first match is removed, and no match is
            // not an error.
            foreach (CogIODiscreteElement e in this)
            {
                if ((e.Line == line) &&
                    (e.Property == property))
                {
                    _elementList.Remove(e);
                    break;
                }
            }
        }

        #region IEnumerable Members

        /// <summary>
        /// Returns IEnumerator for this class
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Explicit implementation, so foreach works but GetEnumerator is not visible on the
            // class itself.
            return _elementList.GetEnumerator();
        }

        /// <summary>
        /// Returns the number of items in the list
        /// </summary>
        public int Count
        {
            get
            {
                return _elementList.Count;
            }
        }

        /// <summary>
        /// Clears the list of elements
        /// </summary>
        public void Clear()
        {
            // None of the add, remove or clear operations of this list raise a change
            // notification.
            _elementList.Clear();
        }

        #endregion IEnumerable Members
    }


}
