using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Interface between Web Service and the Local Property Server
    /// </summary>
    [ComVisible(false)]
    public class PermissionProxy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionProxy"/> class.
        /// </summary>
        public PermissionProxy() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionProxy"/> class.
        /// </summary>
        /// <param name="src">The source.</param>
        public PermissionProxy(PermissionProxy src)
        {
            // Copies the three references that tie an identifier to a user level and an entity.
            CognexUID = src.CognexUID;
            UserLevelRef = src.UserLevelRef;
            // EntityRef names the item the permission applies to; without it the record grants
            // access to nothing identifiable.
            EntityRef = src.EntityRef;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the Cognex UID.
        /// </summary>
        /// <value>The Cognex UID.</value>
        public string CognexUID { get; set; }
        /// <summary>
        /// Gets or sets the User Level ref.
        /// </summary>
        /// <value>The User Level ref.</value>
        public string UserLevelRef { get; set; }
        /// <summary>
        /// Gets or sets the EntityReference ref.
        /// </summary>
        /// <value>The access ref.</value>
        public string EntityRef { get; set; }
        #endregion
    }
}
