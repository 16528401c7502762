using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// This class encapsulates a collection of strings and supports
    /// searching and comparing operations.
    /// </summary>
    [Guid("88E28772-A4FD-4624-B35D-B9717767C3EA"), Serializable]
    public class SolmetorStringCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Get/Set the element at the specified index.
        /// </summary>
        /// <param name="index">0-based index value of the string element in the collection</param>
        /// <returns>string value at location specified by index</returns>
        public string this[int index]
        {
            // Strings placed through the IList interface are cast here, so a non-string stored
            // that way throws InvalidCastException on read.
            get { return (string)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Add a string into the collection.
        /// </summary>
        /// <param name="value">string element to be added</param>
        /// <returns>the 0-based index value of the string added to the collection.</returns>
        public int Add(string value)
        {
            // Duplicates are kept. The returned index is the element's position at the end of the
            // list.
            return List.Add(value);
        }

        /// <summary>
        /// Add a specified range of strings into the collection.
        /// </summary>
        /// <param name="value">string array containing the range of strings.</param>
        public void AddRange(string[] value)
        {
            // A null array throws before anything is added.
            foreach (string item in value)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Locates a specified string within the collection.
        /// </summary>
        /// <param name="value">string value to be located</param>
        /// <returns>the 0-based index value of the located string</returns>
        public int IndexOf(string value)
        {
            // Returns the first match, or -1 when absent.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Add a string value into the collection at the specified index.
        /// </summary>
        /// <param name="index">0-based index where the string will be added</param>
        /// <param name="value">string element to be added</param>
        public void Insert(int index, string value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Remove the given string from the collection.
        /// </summary>
        /// <param name="value">string point to be removed.</param>
        public void Remove(string value)
        {
            // Only the first matching element is removed.
            List.Remove(value);
        }

        /// <summary>
        /// Check to see whether the collection contains a specified string.
        /// </summary>
        /// <param name="value">string to be located.</param>
        /// <returns>true if the string is contained in the collection, otherwise false.</returns>
        public bool Contains(string value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Convert the elements of a string collection to a string array.
        /// </summary>
        /// <returns>a string array containing the elements of the collection</returns>
        public string[] ToArray()
        {
            // An empty collection yields null, not an empty array, so callers must test for null.
            if (List.Count == 0)
            {
                return null;
            }
            // The array is a separate copy, so later changes to the collection do not affect it.
            string[] res=new string[List.Count];
            for(int i=0; i<List.Count; i++)
            {
                res[i] = (string)List[i];
            }
            return res;
        }
    }
}
