using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// This class defines a symbolic tag for Insight's user data space.
    /// </summary>
    [Guid("D6314073-2EE1-408e-8A04-0CDFAD65C6AD"), Serializable]
    public class SolmetorSymbolicTag
    {
        /// <summary>
        /// All fields are assigned only in the five-argument constructor, so a tag's values never
        /// change after construction.
        /// </summary>
        private readonly string mName;
        private readonly SolmetorCellLocation mLocation;
        private readonly bool mExposeToOpc;

        private readonly bool mInEasyView;

        private readonly bool mAuditMessage;

        /// <summary>
        /// Get the cell location of the tag.
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        /// <summary>
        /// Get the tag's name.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// Get whether the tag is exposed for containment in OPC packets.
        /// </summary>
        public bool ExposeToOpc
        {
            get { return mExposeToOpc; }
        }

        /// <summary>
        /// Gets the audit message flag.
        /// </summary>
        public bool AuditMessage
        {
            get { return mAuditMessage; }
        }

        /// <summary>
        /// Get whether the tag is exposed in EasyView.
        /// </summary>
        public bool InEasyView
        {
            get { return mInEasyView; }
        }

        /// <summary>
        ///  Construct a symbolic tag.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="name"></param>
        public SolmetorSymbolicTag(SolmetorCellLocation location, string name)
            : this(location, name, false, false, false)
        {
        }

        /// <summary>
        ///  Construct a symbolic tag.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="name"></param>
        /// <param name="exposeToOpc"></param>
        public SolmetorSymbolicTag(SolmetorCellLocation location, string name, bool exposeToOpc)
            : this(location, name, exposeToOpc, false, false)
        {
        }

        /// <summary>
        ///  Construct a symbolic tag.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="name"></param>
        /// <param name="exposeToOpc"></param>
        /// <param name="inEasyView"></param>
        public SolmetorSymbolicTag(SolmetorCellLocation location, string name, bool exposeToOpc, bool inEasyView)
            : this(location, name, exposeToOpc, false, inEasyView)
        {
        }

        /// <summary>
        /// Construct a symbolic tag as a copy of another with a different easyView.
        /// </summary>
        /// <param name="original"></param>
        /// <param name="inEasyView"></param>
        public SolmetorSymbolicTag(SolmetorSymbolicTag original, bool inEasyView)
            : this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, inEasyView)
        {
        }

        /// <summary>
        /// Construct a symbolic tag as a copy of another
        /// </summary>
        /// <param name="original"></param>
        public SolmetorSymbolicTag(SolmetorSymbolicTag original)
            : this(original.mLocation, original.mName, original.mExposeToOpc, original.mAuditMessage, original.mInEasyView)
        {
        }

        /// <summary>
        /// Construct a symbolic tag.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="name"></param>
        /// <param name="exposeToOpc"></param>
        /// <param name="auditMessage"></param>
        /// <param name="inEasyView"></param>
        public SolmetorSymbolicTag(SolmetorCellLocation location, string name, bool exposeToOpc, bool auditMessage, bool inEasyView)
        {
            // Every other constructor chains here with arguments in the order exposeToOpc,
            // auditMessage, inEasyView. The four-argument overload passes auditMessage as false
            // and its own last argument as inEasyView. The copy constructors keep the original's
            // auditMessage.
            mLocation = location;
            mName = name;
            mExposeToOpc = exposeToOpc;
            mAuditMessage = auditMessage;
            mInEasyView = inEasyView;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Hashing uses only Location. Tags that differ in name or flags share a bucket yet
            // still compare unequal. Any change to Equals must keep equal tags producing equal
            // hashes.
            return Location.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <returns>true if obj is a tag with the same values; otherwise, false.</returns>
        /// <param name="obj">The object to compare to this instance.</param>
        public override bool Equals(object obj)
        {
            SolmetorSymbolicTag src = obj as SolmetorSymbolicTag;
            // A null value or an object of another type gives false instead of throwing.
            if (src == null) return false;
            // Name uses string ==, which is ordinal and case-sensitive. Location equality must
            // agree with SolmetorCellLocation.GetHashCode for hashing to stay consistent.
            return (Location == src.Location) && (Name == src.Name) && (ExposeToOpc == src.ExposeToOpc) && (AuditMessage == src.AuditMessage) && (InEasyView == src.InEasyView);
        }
    }
}
