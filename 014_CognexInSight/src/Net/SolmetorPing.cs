using System.Net;

namespace Cognex.InSight.Net
{
  internal abstract class SolmetorPing
  {
    /// <summary>
    /// Reports whether the host at the given address is reachable. On this platform the
    /// host is always reported as reachable.
    /// </summary>
    public static bool PingHost (IPAddress address, int timeToWait)
    {
      // Never probes the network; timeToWait is ignored and every host counts as reachable.
      return true;
    }
  }
}
