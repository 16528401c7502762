/*
 * Holds a remote subnet's network address and mask as two settable IPAddress properties.
 */
using System.Net;
using Cognex.CogNamer.Client;

namespace Cognex.CogNamerProvider.Client
{
    internal class CogNamerRemoteSubnet : ICogNamerRemoteSubnet
    {
        public IPAddress IPAddress { get; set; }
        public IPAddress Mask { get; set; }
    }
}
