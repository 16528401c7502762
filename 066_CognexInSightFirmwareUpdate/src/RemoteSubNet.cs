/*
 * Holds an IP address and a subnet mask to meet the ICogNamerRemoteSubnet interface; both are
 * unvalidated auto-properties that start as null.
 */
using System.Net;
using Cognex.CogNamer.Client;

namespace Cognex.InSight.FirmwareUpdate
{
    public class RemoteSubNet : ICogNamerRemoteSubnet
    {
        #region Implementation of ICogNamerRemoteSubnet

        /// <summary>
        /// ipaddress.
        /// </summary>
        public IPAddress IPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// subnet mask.
        /// </summary>
        public IPAddress Mask
        {
            get;
            set;
        }
        #endregion
    }
}
