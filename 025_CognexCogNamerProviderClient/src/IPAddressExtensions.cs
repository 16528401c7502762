/*
 * Tests for IPv4 link-local addresses by checking the dotted text prefix 169.254.
 */
using System.Net;

namespace Cognex.CogNamerProvider.Client
{
    internal static class IPAddressExtensions
    {
        public static bool IsLinkLocal(this IPAddress address)
        {
            return address.ToString().StartsWith("169.254.");
        }
    }
}
