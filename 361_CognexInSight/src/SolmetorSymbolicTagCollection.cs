using System;
using System.Collections;
using System.Diagnostics;
using Cognex.Telvaren.Data.Implementation;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Contains a collection of SolmetorSymbolicTags for use in a Client-Viewable-Subset.
    /// </summary>

    [Serializable]
    [Guid("7CC7C958-89B4-4375-A862-C10418297999")]
    [DebuggerStepThrough]
    public class SolmetorSymbolicTagCollection : IEnumerable
    {
        /// <summary>
        /// Every multi-step access locks on this array, so all members share one lock.
        /// </summary>
        private readonly TelvarenHashArray mArray = new TelvarenHashArray();
        #region Constructors
        /// <summary>
        /// Constructor for SolmetorSymbolicTagCollection.
        /// </summary>

        public SolmetorSymbolicTagCollection()
        {
        }


        /// <summary>
        /// Copy Constructor for SolmetorSymbolicTagCollection.
        /// </summary>
        /// <param name="original">SolmetorSymbolicTagCollection (SOLMETOR) to copy from</param>

        public SolmetorSymbolicTagCollection(SolmetorSymbolicTagCollection original)
        {
            // Each tag is copied with the copy constructor, so the new collection holds its own
            // instances, not the original's.
            lock (original.mArray)
            {
                foreach (SolmetorSymbolicTag value in original.mArray)
                {
                    mArray.Add(new SolmetorSymbolicTag(value));
                }
            }
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>

        public int Count 
        {
            // Read without taking the lock.
            get
            {
                return mArray.Count;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Removes all the items in this collection.
        /// </summary>

        public void Clear()
        {
            lock (mArray)
            {
                mArray.Clear();
            }
        }

        /// <summary>
        /// Gets the index for the specified item.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns>The index if found or -1 if not found.</returns>
        
        public int IndexOf(SolmetorSymbolicTag item)
        {
            int val = -1;
            lock (mArray)
            {
                val = mArray.IndexOf(item);
            }
            return val;
        }

        /// <summary>
        /// Adds a new tag entry to this collection.
        /// </summary>
        /// <param name="item">The item to be added.</param>
        
        public void Add(SolmetorSymbolicTag item)
        {
            lock (mArray)
            {
                mArray.Add(item);
            }
        }

        /// <summary>
        /// Remove an item from this collection.
        /// </summary>
        /// <param name="location">The locationof the item to be removed.</param>

        public void Remove(SolmetorCellLocation location)
        {
            lock (mArray)
            {
                // Removes every entry keyed by this location's hash, not only the first match.
                mArray.RemoveAll(location.GetHashCode());
            }
        }

        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="index">Removes the item in the collection with the specified index.</param>
        
        public void RemoveAt(int index)
        {
            lock (mArray)
            {
                mArray.RemoveAt(index);
            }
        }

        /// <summary>
        /// Gets the item that correspondes to the given location.
        /// </summary>
        /// <param name="location">The location to search for.</param>
        /// <returns>The item corresponding to the location if found.</returns>

        public SolmetorSymbolicTag this[SolmetorCellLocation location]
        {
            get
            {
                lock (mArray)
                {
                    return (SolmetorSymbolicTag)mArray.GetItem(location.GetHashCode());
                }
            }
        }

        /// <summary>
        /// Gets the indexed item.
        /// </summary>
        /// <param name="index">The index of the item to get.</param>
        /// <returns>The item corresponding to the index.</returns>

        public SolmetorSymbolicTag this[int index]
        {
            get
            {
                lock (mArray)
                {
                    // Indexes by position; an index out of range is not checked here.
                    return (SolmetorSymbolicTag)mArray[index];
                }
            }
        }

        /// <summary>
        /// Gets a SolmetorSymbolicTag instance for the given name.
        /// </summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>The SolmetorSymbolicTag (Tag) if found, null otherwise.</returns>

        public SolmetorSymbolicTag this[string name]
        {
            get
            {
                lock (mArray)
                {
                    // A linear search that returns the first match, so when two tags share a name,
                    // the earlier one wins; a null name matches a tag whose name is null.
                    foreach (SolmetorSymbolicTag item in mArray)
                    {
                        if (item.Name == name)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gives a name (no OPC exposure) to the SOLMETOR grid cell result or overall result at a specified location.
        /// </summary>
        /// <param name="location">The cell location whose value needs a name.</param>
        /// <param name="name">The name for the value at the provided location.</param>

        public void SetName(SolmetorCellLocation location, string name)
        {
            SetName(location, name, false);
        }

        /// <summary>
        /// Gives a name  to the SOLMETOR grid cell result or overall result at a specified location.
        /// </summary>
        /// <param name="location">The cell location whose value needs a name.</param>
        /// <param name="name">The name for the value at the provided location.</param>
        /// <param name="exposeToOpc">true if this tag should be made available to OPC clients for reading and writing</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc)
        {
            SetName(location, name, exposeToOpc, false);
        }

        /// <summary>
        /// Gives a name  to the SOLMETOR grid cell result or overall result at a specified location.
        /// </summary>
        /// <param name="location">The cell location whose value needs a name.</param>
        /// <param name="name">The name for the value at the provided location.</param>
        /// <param name="exposeToOpc">true to enable the tag for use with OPC</param>
        /// <param name="auditMessage">true to enable the tag to be used with audit messaging</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage)
        {
            // The remove and the add happen under one lock, so a reader never sees the location
            // with both tags or with neither.
            lock (mArray)
            {
                // If the there is already an item with this location, remove it.
                mArray.RemoveAll(location.GetHashCode());

                // A null name only removes the tag, so SetName(location, null) clears a location.
                // New tags always start with inEasyView false.
                if (name != null)
                {
                    // Add this new one.
                    mArray.Add(new SolmetorSymbolicTag(location, name, exposeToOpc, auditMessage, false));
                }
            }
        }

        /// <summary>
        /// Updates a tag to the new location.  Note that this does not make the old tag instance a valid object again.
        /// </summary>
        /// <param name="tag">The tag (within mSymbolicTags) to be modified and set to the new tag.</param>
        /// <param name="location">The new location.</param>
        /// <returns>True if successful, even if the tag was already at the new location.  False, otherwise.</returns>

        public bool UpdateTagLocation(ref SolmetorSymbolicTag tag, SolmetorCellLocation location)
        {
            return UpdateTag(ref tag, location, tag.Name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Updates a tag to the new name.  Note that this does not make the old tag instance a valid object again.
        /// </summary>
        /// <param name="tag">The tag (within mSymbolicTags) to be modified and set to the new tag.</param>
        /// <param name="name">The new name.</param>
        /// <returns>True if successful, false, otherwise.</returns>

        public bool UpdateTagName(ref SolmetorSymbolicTag tag, string name)
        {
            return UpdateTag(ref tag, tag.Location, name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Updates a tag to the new name.  Note that this does not make the old tag instance a valid object again.
        /// </summary>
        /// <param name="oldTag">The tag (within mSymbolicTags) to be modified and set to the new tag.</param>
        /// <param name="location">The new location.</param>
        /// <param name="name">The new name.</param>
        /// <param name="exposeToOpc">Whether the tag should be accessible via OPC.</param>
        /// <param name="auditMessage">Whether the tag should trigger an audit message.</param>
        /// <param name="inEasyView">Whether the tag should appear in the error section of an EasyView.</param>
        /// <returns>True if successful, false, otherwise.</returns>
        public bool UpdateTag(ref SolmetorSymbolicTag oldTag, SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage, bool inEasyView)
        {
            lock( mArray )
            {
                // A null tag or name, or an invalid location, returns false and changes nothing.
                if (oldTag != null && location.IsValid && name != null)
                {
                    // Found by Equals, so a tag equal to one in the collection also matches even
                    // if it is a different instance.
                    int index = mArray.IndexOf(oldTag);
                    if (index > -1)
                    {
                        SolmetorSymbolicTag newTag = new SolmetorSymbolicTag(location, name, exposeToOpc, auditMessage, inEasyView);
                        mArray.RemoveAt(index);
                        // The new tag is appended to the end, so the updated tag loses its old
                        // position in the order.
                        mArray.Add(newTag);
                        // The caller's reference is repointed to the new instance, because the old
                        // one is no longer in the collection.
                        oldTag = newTag;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Iterates the array without the lock, so concurrent changes during a foreach are not
            // guarded.
            return mArray.GetEnumerator();
        }
        #endregion
    }
}
