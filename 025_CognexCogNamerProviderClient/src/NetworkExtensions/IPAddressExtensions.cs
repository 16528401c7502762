/*
 * Tests whether an address's text form begins with "169.".
 */
using System.Net;

namespace NetworkExtensions;

internal static class IPAddressExtensions
{
    public static bool MatchesPrefix(this IPAddress ipAddress) => ipAddress.ToString().StartsWith("169.");
}
