using System;

namespace Cognex.InSight.UserAccess.Internal
{
    public static partial class SolmetorUserAccessFactory
    {
        /// <summary>The controller of the directory server at the address (the current server when null).</summary>
        public static ISolmetorUserAccessController GetController(Uri server)
        {
            server = server ?? CurrentLDAPServerAddress;
            if (server == null)
                throw new ArgumentNullException("server");
            return new FenvavelController(server);
        }
    }
}
