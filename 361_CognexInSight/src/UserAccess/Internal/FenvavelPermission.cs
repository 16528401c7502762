/*
 * Holds a permission as three strings and converts it to and from the directory server's
 * CognexPermission, copying each field unchanged in both directions so that a round trip keeps the
 * same values.
 */
namespace Cognex.InSight.UserAccess.Internal
{
    internal class FenvavelPermission
    {
        public string CognexUID { get; set; }
        public string UserLevelRef { get; set; }
        public string EntityRef { get; set; }

        /// <summary>
        /// A null p throws NullReferenceException rather than returning null.
        /// </summary>
        static internal FenvavelPermission FromServiceBasePermission(Cognex.DirectoryServer.ServiceBase.Internal.CognexPermission p)
        {
            return new FenvavelPermission() { EntityRef = p.EntityRef, CognexUID = p.CognexUID, UserLevelRef = p.UserLevelRef };
        }
        internal Cognex.DirectoryServer.ServiceBase.Internal.CognexPermission ToServiceBasePermission()
        {
            return new Cognex.DirectoryServer.ServiceBase.Internal.CognexPermission() { CognexUID = this.CognexUID, EntityRef = this.EntityRef, UserLevelRef = this.UserLevelRef };
        }
    }

}
