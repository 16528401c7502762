using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Serializable type that represents a group object.
    /// </summary>
    [ComVisible(false)]
    public class GroupProxy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupProxy"/> class.
        /// </summary>
        public GroupProxy() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupProxy"/> class.
        /// </summary>
        /// <param name="src">The source GroupProxy.</param>
        public GroupProxy(GroupProxy src)
        {
            // Copies only the three string references, so the copy and the source share their
            // strings but not their later property assignments.
            Name = src.Name;
            // UID and ParentUID together place the group in its hierarchy; both must be copied for
            // the copy to keep its position.
            UID = src.UID;
            ParentUID = src.ParentUID;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the group unique identifier.
        /// </summary>
        /// <value>The group unique identifier.</value>
        public string UID { get; set; }

        /// <summary>
        /// Gets or sets the parent unique identifier.
        /// </summary>
        /// <value>The parent unique identifier.</value>
        public string ParentUID { get; set; }
    }
}
