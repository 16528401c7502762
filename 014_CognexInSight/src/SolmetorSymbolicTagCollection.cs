namespace Cognex.InSight
{
    #region Using directives

    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Cognex.Telvaren.Data.Implementation;

    #endregion

    /// <summary>
    /// A <see cref="SolmetorSymbolicTag">tag</see> collection that provides direct access to the tags by <see cref="SolmetorCellLocation">location</see>.
    /// </summary>
    [Serializable]
    [GuidAttribute("7CC7C958-89B4-4375-A862-C10418297999")]
    [DebuggerStepThrough]
    public class SolmetorSymbolicTagCollection : IEnumerable
    {
        #region Fields

        /// <summary>
        /// Tags are stored in a hash array keyed by the hash code of each tag's cell location, so
        /// lookups and removals by location go through that hash rather than a scan.
        /// </summary>
        private readonly TelvarenHashArray mArray = new TelvarenHashArray();

        #endregion

        #region Constructors

        /// <summary>
        /// Construct an empty collection
        /// </summary>
        public SolmetorSymbolicTagCollection()
        {
        }

        /// <summary>
        /// Construct a new collection that's a deep copy of the original collection
        /// </summary>
        /// <param name="original">The original collection</param>
        public SolmetorSymbolicTagCollection(SolmetorSymbolicTagCollection original)
        {
            // The original's array is locked for the whole copy so that no other thread can add or
            // remove tags while they are being enumerated.
            lock (original.mArray)
            {
                foreach (SolmetorSymbolicTag originalValue in original.mArray)
                {
                    // Each tag is copied through its copy constructor, so the new collection does
                    // not share tag instances with the original.
                    this.mArray.Add(new SolmetorSymbolicTag(originalValue));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes all tags from the collection
        /// </summary>
        public void Clear()
        {
            lock (this.mArray) this.mArray.Clear();
        }

        /// <summary>
        /// Find the index of the tag in the collection
        /// </summary>
        /// <param name="item">The tag</param>
        /// <returns>The index of the tag, or -1 if the tag is not contained in the collection.</returns>
        public int IndexOf(SolmetorSymbolicTag item)
        {
            int result = -1;
            // The lock is taken only around the search; the result is returned after it is
            // released.
            lock (this.mArray) result = this.mArray.IndexOf(item);
            return result;
        }

        /// <summary>
        /// Add a tag to the collection
        /// </summary>
        /// <param name="item">The tag</param>
        public void Add(SolmetorSymbolicTag item)
        {
            lock (this.mArray) this.mArray.Add(item);
        }

        /// <summary>
        /// Removes the tag at the specified location
        /// </summary>
        /// <param name="location">The cell location</param>
        public void Remove(SolmetorCellLocation location)
        {
            // Every tag whose key matches the location's hash code is removed, not just the first
            // one.
            lock (this.mArray) this.mArray.RemoveAll(location.GetHashCode());
        }

        /// <summary>
        /// Removes the tag at the specified index
        /// </summary>
        /// <param name="index">The index</param>
        public void RemoveAt(int index)
        {
            lock (this.mArray) this.mArray.RemoveAt(index);
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// The number of tags in the collection
        /// </summary>
        public int Count
        {
            // Count is read without taking the lock, so it can be out of date by the time a caller
            // uses it.
            get { return this.mArray.Count; }
        }

        /// <summary>
        /// Indexer that returns the tag at the specified cell location
        /// </summary>
        /// <value>The <see cref="SolmetorSymbolicTag"/> or <c>null</c> if the cell has no tag.</value>
        public SolmetorSymbolicTag this[SolmetorCellLocation location]
        {
            get
            {
                SolmetorSymbolicTag result;
                // A location with no tag gives null here rather than throwing.
                lock (this.mArray) result = (SolmetorSymbolicTag)this.mArray.GetItem(location.GetHashCode());
                return result;
            }
        }
        
        /// <summary>
        /// Indexer that returns the tag at the specified index.
        /// </summary>
        /// <value>The <see cref="SolmetorSymbolicTag"/> at the specified index</value>
        public SolmetorSymbolicTag this[int index]
        {
            get
            {
                SolmetorSymbolicTag result;
                // Unlike the location indexer, an index out of range is passed straight to the
                // array.
                lock(this.mArray) result = (SolmetorSymbolicTag)this.mArray[index];
                return result;
            }
        }

        /// <summary>
        /// Indexer that returns the tag with the specified name.
        /// </summary>
        /// <value>The <see cref="SolmetorSymbolicTag"/> with the specified name, or <c>null</c> if there is none</value>
        public SolmetorSymbolicTag this[string name]
        {
            get
            {
                lock (this.mArray)
                {
                    // Names are matched by a linear scan with ordinal string equality, and the
                    // first match wins if two tags share a name.
                    foreach (SolmetorSymbolicTag tag in this.mArray)
                    {
                        if (tag.Name == name)
                            return tag;
                    }
                }
                return null;
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an <see cref="IEnumerator"/> over the tags
        /// </summary>
        /// <returns>The enumerator</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The enumerator is returned without taking the lock, so callers that enumerate while
            // other threads modify the collection must lock the array themselves.
            return this.mArray.GetEnumerator();
        }

        #endregion

        #region Tag maintenance helpers

        /// <summary>
        /// Set the name associated with a cell
        /// </summary>
        /// <param name="location">The cell location</param>
        /// <param name="name">The symbolic name (or null to disassociate the name with the cell)</param>
        public void SetName(SolmetorCellLocation location, string name)
        {
            // Tags set through this overload are not exposed to OPC and are not part of the audit
            // message.
            SetName(location, name, false);
        }

        /// <summary>
        /// Set the name associated with a cell
        /// </summary>
        /// <param name="location">The cell location</param>
        /// <param name="name">The symbolic name (or null to disassociate the name with the cell)</param>
        /// <param name="exposeToOpc">Whether to expose the tag to OPC</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc)
        {
            SetName(location, name, exposeToOpc, false);
        }

        /// <summary>
        /// Set the name associated with a cell
        /// </summary>
        /// <param name="location">The cell location</param>
        /// <param name="name">The symbolic name (or null to disassociate the name with the cell)</param>
        /// <param name="exposeToOpc">Whether to expose the tag to OPC</param>
        /// <param name="auditMessage">Whether the tag is part of the audit message</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage)
        {
            lock (this.mArray)
            {
                // Any existing tag at the location is removed first, so each cell holds at most
                // one tag; a null name leaves the cell untagged.
                this.mArray.RemoveAll(location.GetHashCode());
                if (name != null)
                    this.mArray.Add(new SolmetorSymbolicTag(location, name, exposeToOpc, auditMessage, false));
            }
        }

        /// <summary>
        /// Change the location of a tag
        /// </summary>
        /// <param name="tag">The existing tag (it will be updated with the new tag if it is matched)</param>
        /// <param name="location">The new location</param>
        /// <returns><c>true</c> if the tag was updated, <c>false</c> if the original tag is not found</returns>
        public bool UpdateTagLocation(ref SolmetorSymbolicTag tag, SolmetorCellLocation location)
        {
            // Every other property of the tag is carried over unchanged; only the location
            // differs.
            return UpdateTag(ref tag, location, tag.Name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Change the name of a tag
        /// </summary>
        /// <param name="tag">The existing tag (it will be updated with the new tag if it is matched)</param>
        /// <param name="name">The new name</param>
        /// <returns><c>true</c> if the tag was updated, <c>false</c> if the original tag is not found</returns>
        public bool UpdateTagName(ref SolmetorSymbolicTag tag, string name)
        {
            return UpdateTag(ref tag, tag.Location, name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }
        
        /// <summary>
        /// Change the name and location of a tag
        /// </summary>
        /// <param name="oldTag">The existing tag (it will be updated with the new tag if it is matched)</param>
        /// <param name="location">The new location</param>
        /// <param name="name">The new name</param>
        /// <param name="exposeToOpc">Whether to expose the tag to OPC</param>
        /// <param name="auditMessage">Whether the tag is part of the audit message</param>
        /// <param name="inEasyView">Whether the tag is viewable from EasyBuilder</param>
        /// <returns><c>true</c> if the tag was updated, <c>false</c> if the original tag is not found</returns>
        public bool UpdateTag(ref SolmetorSymbolicTag oldTag, SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage, bool inEasyView)
        {
            lock (this.mArray)
            {
                // A null tag, an invalid location or a null name leaves the collection unchanged
                // and returns false.
                if (oldTag != null && location.IsValid && name != null)
                {
                    // The old tag is located by IndexOf on the array before it is replaced.
                    int index = this.mArray.IndexOf(oldTag);
                    if (index > -1)
                    {
                        SolmetorSymbolicTag newTag = new
                            SolmetorSymbolicTag(location, name, exposeToOpc, auditMessage, inEasyView);
                        // The replacement is added at the end rather than at the old index, so the
                        // tag indexes of the collection shift after an update.
                        this.mArray.RemoveAt(index);
                        this.mArray.Add(newTag);

                        // The caller's reference is swapped to the new tag only when the
                        // replacement actually happened.
                        oldTag = newTag;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
