#region Using Directives

using System;
using System.Collections;
using Cognex.Telvaren.Data.Implementation;
#endregion

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Instances never change after construction; updates swap in a new instance instead.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SymbolicTagMap
    {
        private SolmetorCellLocation mLocation;
        private string mName;
        private bool mExposeToOpc;
        private bool mInEasyView;
        private bool mAuditMessage;

        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        public string Name
        {
            get { return mName; }
        }

        public bool ExposeToOpc
        {
            get { return mExposeToOpc; }
        }

        public bool AuditMessage
        {
            get { return mAuditMessage; }
        }

        public bool InEasyView
        {
            get { return mInEasyView; }
        }

        public SymbolicTagMap(SolmetorCellLocation location, string name) : 
            this(location, name, false, false, false)
        {
        }

        public SymbolicTagMap(SolmetorCellLocation location, string name, bool exposeToOpc) :
            this(location, name, exposeToOpc, false, false)
        {
        }

        /// <summary>
        /// This overload leaves auditMessage false and passes inEasyView in the last position.
        /// </summary>
        public SymbolicTagMap(SolmetorCellLocation location, string name, bool exposeToOpc, bool inEasyView) :
            this(location, name, exposeToOpc, false, inEasyView)
        {
        }

        /// <summary>
        /// Copies every field except the EasyView flag, which the caller supplies.
        /// </summary>
        public SymbolicTagMap(SymbolicTagMap original, bool inEasyView) :
            this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, inEasyView)
		{
		}


        public SymbolicTagMap(SymbolicTagMap original) :
            this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, original.mInEasyView)
		{
		}

        public SymbolicTagMap(SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage, bool inEasyView)
        {
            mLocation = location;
            mName = name;
            mExposeToOpc = exposeToOpc;
            mAuditMessage = auditMessage;
            mInEasyView = inEasyView;
        }

        /// <summary>
        /// Hashing by location alone agrees with Equals, because equal tags always share a
        /// location. The collection also keys its storage on this same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Location.GetHashCode();
        }

        /// <summary>
        /// Every field must match, so two tags at one location with different flags are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SymbolicTagMap other = obj as SymbolicTagMap;
            return other != null && Location == other.Location && Name == other.Name && mExposeToOpc == other.mExposeToOpc && mAuditMessage == other.mAuditMessage && mInEasyView == other.mInEasyView;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class SymbolicTagMapCollection : IEnumerable
    {
        private TelvarenHashArray mArray = new TelvarenHashArray();

        public SymbolicTagMapCollection()
        {
        }

        /// <summary>
        /// Builds new tag instances from the original, so the two collections hold separate
        /// objects.
        /// </summary>
        public SymbolicTagMapCollection(SymbolicTagMapCollection original)
        {
            foreach (SymbolicTagMap tag in original.mArray)
                mArray.Add(new SymbolicTagMap(tag));
        }

        public int Count
        {
            get { return mArray.Count; }
        }

        public void Clear()
        {
            mArray.Clear();
        }

        public int IndexOf(SymbolicTagMap map)
        {
            return mArray.IndexOf(map);
        }

        public void Add(SymbolicTagMap map)
        {
            mArray.Add(map);
        }

        public void Remove(SolmetorCellLocation location)
        {
            // Removes every entry whose key is this location's hash, not only the first.
            mArray.RemoveAll(location.GetHashCode());
        }

        public void RemoveAt(int index)
        {
            mArray.RemoveAt(index);
        }

        public SymbolicTagMap this[SolmetorCellLocation location]
        {
            // Looks the entry up by the location's hash code rather than by comparing tags.
            get { return (SymbolicTagMap)mArray.GetItem(location.GetHashCode()); }
        }

        public SymbolicTagMap this[int index]
        {
            get 
            { 
                return (SymbolicTagMap)mArray[index]; 
            }
        }

        public SymbolicTagMap this[string name]
        {
            get 
            {
                // A linear scan that returns the first tag with this name, or null when none
                // matches.
                foreach (SymbolicTagMap map in mArray)
                    if (map.Name == name)
                        return map;
                return null;
            }
        }

        /// <summary>
        /// Name the cell at a given location. Removes any existing tag at 
        /// that location. If name is null, no tag is added.
        /// </summary>
        /// <param name="location">Cell location (row, column, worksheet)</param>
        /// <param name="name">Tag name</param>
        public void SetName(SolmetorCellLocation location, string name)
        {
            SetName(location, name, false);
        }


        /// <summary>
        /// Name the cell at a given location. Removes any existing tag at 
        /// that location. If name is null, no tag is added.
        /// </summary>
        /// <param name="location">Cell location (row, column, worksheet)</param>
        /// <param name="name">Tag name</param>
        /// <param name="exposeToOpc">Include OPC access for cell</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc)
        {
            SetName(location, name, exposeToOpc, false);
        }

        /// <summary>
        /// Name the cell at a given location. Removes any existing tag at 
        /// that location. If name is null, no tag is added.
        /// </summary>
        /// <param name="location">Cell location (row, column, worksheet)</param>
        /// <param name="name">Tag name</param>
        /// <param name="exposeToOpc">Include OPC access for cell</param>
        /// <param name="auditMessage">Include audit message on change</param>
        public void SetName(SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage)
        {
            // Clearing the location first means a location gets a new tag without keeping the old
            // one. With a null name the call only removes.
            mArray.RemoveAll(location.GetHashCode());

            if (name != null)
                mArray.Add(new SymbolicTagMap(location, name, exposeToOpc, auditMessage, false));
        }

        /// <summary>
        /// Update a tag's Location
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public bool UpdateTagLocation(ref SymbolicTagMap tag, SolmetorCellLocation location)
        {
            return this.UpdateTag(ref tag, location, tag.Name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Update a tag's Name
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool UpdateTagName(ref SymbolicTagMap tag, string name)
        {
            return this.UpdateTag(ref tag, tag.Location, name, tag.ExposeToOpc, tag.AuditMessage, tag.InEasyView);
        }

        /// <summary>
        /// Update a tag with new data.
        /// </summary>
        /// <param name="oldTag">the old tag (changed to new tag in function)</param>
        /// <param name="location">the cell's new location</param>
        /// <param name="name">the cell's new name</param>
        /// <param name="exposeToOpc">whether the cell is exported to OPC</param>
        /// <param name="auditMessage">whether to send an audit message on a change</param>
        /// <param name="inEasyView">whether the cell is shown in EasyView</param>
        /// <returns>TRUE if the tag was found and updated.  False if the tag was not updated.</returns>
        public bool UpdateTag(ref SymbolicTagMap oldTag, SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage, bool inEasyView)
        {
            // Returns false without changing anything for a null tag, an invalid location or a
            // null name.
            if (oldTag != null && location.IsValid && name != null)
            {
                int index = mArray.IndexOf(oldTag);
                if (index > -1)
                {
                    SymbolicTagMap tempTag = new SymbolicTagMap(location, name, exposeToOpc, auditMessage, inEasyView);
                    // The replacement is appended at the end, so the tag's index changes after an
                    // update.
                    this.mArray.RemoveAt(index);
                    this.mArray.Add(tempTag);
                    // Update the map to the new tag.
                    oldTag = tempTag;
                    // TRUE, it was updated.
                    return true;
                }
            }
            return false;
        }

        #region IEnumerator

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mArray.GetEnumerator();
        }

        #endregion
    }
}
