using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Serializable type that represents an InSight object.
    /// </summary>
    [ComVisible(false)]
    public class InSightProxy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InSightProxy"/> class.
        /// </summary>
        public InSightProxy() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InSightProxy"/> class.
        /// </summary>
        /// <param name="src">The source InSightProxy.</param>
        public InSightProxy(InSightProxy src)
        {
            // The copy takes every field, including the network details, so it addresses the same
            // camera as the source.
            Name = src.Name;
            UID = src.UID;
            ParentUID = src.ParentUID;
            PhysicalID = src.PhysicalID;
            // The address is kept as text and is not parsed or checked here.
            IpAddress = src.IpAddress;
        }

        /// <summary>
        /// Gets or sets the InSight name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public string UID { get; set; }

        /// <summary>
        /// Gets or sets the parent unique identifier.
        /// </summary>
        /// <value>The parent unique identifier.</value>
        public string ParentUID { get; set; }

        /// <summary>
        /// Gets or sets the physical ID.
        /// </summary>
        /// <value>The physical ID.</value>
        public string PhysicalID { get; set; }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IpAddress { get; set; }
    }
}
