// Stand-in: the plug-in's hosting of the firmware update server (a service that no part holds).
// Starting and stopping keep count of the firmware servers that asked for it; no server runs, so
// the plug-in-wide server is never there.
using System;

namespace Cognex.Explorer.InSight
{
  public partial class SolmetorInSightPlugin
  {
    int mFirmwareServerUsers;

    /// <summary>
    /// The firmware server that the plug-in runs; throws InvalidOperationException when none runs.
    /// </summary>
    internal static IFirmwareServer FirmwareServer
    {
      get { throw new InvalidOperationException("No firmware update server is running."); }
    }

    /// <summary>Asks for the firmware update server (one call for each firmware server).</summary>
    public void StartFirmwareServer()
    {
      lock (sPlugin) mFirmwareServerUsers++;
    }

    /// <summary>Releases the firmware update server asked for by StartFirmwareServer.</summary>
    public void StopFirmwareServer()
    {
      lock (sPlugin) mFirmwareServerUsers = Math.Max(0, mFirmwareServerUsers - 1);
    }
  }
}
