/*
 * Settings made of a language id, a flag for misconfigured devices and a sequence of RemoteSubnet
 * entries.
 */
using System.Collections.Generic;

namespace Cognex.CogNamerProvider.Common
{
    public class DiscoveryOptions
    {
        public string selectedLanguageId { get; set; }

        public bool misconfiguredDiscovery { get; set; }

        public IEnumerable<RemoteSubnet> remoteSubnets { get; set; }

    }
}
