/*
 * Extends target locating with a switch for also finding misconfigured targets and a settable
 * array of hand-entered targets.
 */
using Cognex.Explorer.Common;

namespace Cognex.Explorer.CogNamer
{
    public interface INetworkDiscovery : ITargetLocatorService
    {
        bool DiscoverMisconfiguredTargets
        {
            get;
            set;
        }

        IManualTarget[] ManualTargets
        {
            get;
            set;
        }
    }
}
