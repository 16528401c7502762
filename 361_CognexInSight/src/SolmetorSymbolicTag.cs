#region Imports

using System;
using System.Runtime.InteropServices;

#endregion

namespace Cognex.InSight
{
    /// <summary>
    /// A tag entry that comes from a collection of tags through SolmetorSymbolicTagCollection.
    /// </summary>

    [Serializable]
    [Guid("D6314073-2EE1-408e-8A04-0CDFAD65C6AD")]
    public class SolmetorSymbolicTag
    {
        /// <summary>
        /// All fields are readonly, so a tag never changes once built; the collection's update
        /// methods replace a tag rather than edit it.
        /// </summary>
        private readonly SolmetorCellLocation mLocation;
        private readonly string mName;
        private readonly bool mExposeToOpc;
        private readonly bool mInEasyView;
        private readonly bool mAuditMessage;

        #region Constructor
        /// <summary>
        /// Constructor for SolmetorSymbolicTag.
        /// </summary>
        /// <param name="location">The SOLMETOR location of the result object for this tag.</param>
        /// <param name="name">The name given to this result.</param>

        public SolmetorSymbolicTag(SolmetorCellLocation location, String name)
            : this(location, name, false, false, false)
        {
        }


        /// <summary>
        /// Constructor for SolmetorSymbolicTag.
        /// </summary>
        /// <param name="location">The SOLMETOR location of the result object for this tag.</param>
        /// <param name="name">The name given to this result.</param>
        /// <param name="exposeToOpc">be read/write accessible via OPC</param>
        public SolmetorSymbolicTag(SolmetorCellLocation location, String name, bool exposeToOpc)
            : this(location, name, exposeToOpc, false, false)
        {
        }

        /// <summary>
        /// Audit messaging is always false through this overload.
        /// </summary>
        internal SolmetorSymbolicTag(SolmetorCellLocation location, String name, bool exposeToOpc, bool inEasyView)
            : this(location, name, exposeToOpc, false, inEasyView) { }

        /// <summary>
        /// Keeps every field of the original except inEasyView, which comes from the argument.
        /// </summary>
        internal SolmetorSymbolicTag(SolmetorSymbolicTag original, bool inEasyView)
            : this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, inEasyView) { }

        /// <summary>
        /// Copy Constructor. 
        /// </summary>
        /// <param name="original">SolmetorSymbolicTag to copy from</param>
        
        public SolmetorSymbolicTag( SolmetorSymbolicTag original )
            : this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, original.mInEasyView)
        {
        }

        /// <summary>
        /// Note the order: auditMessage comes before inEasyView, unlike the four-argument overload,
        /// which takes inEasyView last.
        /// </summary>
        internal SolmetorSymbolicTag(SolmetorCellLocation location, String name, bool exposeToOpc, bool auditMessage,  bool inEasyView)
        {
            mLocation = location;
            mName = name;
            mExposeToOpc = exposeToOpc;
            mAuditMessage = auditMessage;
            mInEasyView = inEasyView;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the hash code for this item.
        /// </summary>
        /// <returns>Returns the hash code of the location of this tag.</returns>

        public override int  GetHashCode()
        {
            // Hashes only the location while Equals also compares name and flags, so tags at the
            // same location share a hash but may still be unequal. The collection relies on this
            // hash as the key for a location.
            return Location.GetHashCode();
        }

        /// <summary>
        /// Compares this tag with another.
        /// </summary>
        /// <param name="obj">The object to compare this tag to.</param>
        /// <returns>True if they are identical, false otherwise.</returns>

        public override bool Equals(object obj)
        {
            SolmetorSymbolicTag cst = obj as SolmetorSymbolicTag;
            // Location is compared with ==, which checks reference equality unless SolmetorCellLocation
            // overloads that operator.
            return (cst != null) && (Location == cst.Location) && (Name == cst.Name) && (mExposeToOpc == cst.mExposeToOpc) && (mAuditMessage == cst.mAuditMessage) && (mInEasyView == cst.mInEasyView);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The SOLMETOR location of the result object for this tag.
        /// </summary>

        public SolmetorCellLocation Location
        {
            get
            {
                return mLocation;
            }
        }

        /// <summary>
        /// The name given to this tag.
        /// </summary>

        public string Name
        {
            get
            {
                return mName;
            }
        }

        /// <summary>
        /// Whether this tag should be read/write accessible via OPC.
        /// </summary>

        public bool ExposeToOpc
        {
            get
            {
                return mExposeToOpc;
            }
        }

        /// <summary>
        /// Whether this tag should be used to populate an audit message.
        /// </summary>
        public bool AuditMessage
        {
            get
            {
                return mAuditMessage;
            }
        }

        /// <summary>
        /// Whether this tag should be viewable in the error section of the EasyView
        /// <para>Only valid in SOLMETOR files.</para>
        /// </summary>
        public bool InEasyView
        {
            get
            {
                return mInEasyView;
            }
        }
        #endregion
    }
}
