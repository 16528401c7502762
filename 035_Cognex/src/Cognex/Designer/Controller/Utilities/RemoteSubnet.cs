/*
 * Plain data holder implementing ICogNamerRemoteSubnet: an IP address and subnet mask, each freely
 * settable.
 */
using Cognex.CogNamer.Client;

namespace Cognex.Designer.Controller.Utilities
{
    internal class RemoteSubnet : ICogNamerRemoteSubnet
    {
        public System.Net.IPAddress IPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Not checked against IPAddress; both start null until assigned.
        /// </summary>
        public System.Net.IPAddress Mask
        {
            get;
            set;
        }
    }
}
