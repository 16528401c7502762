namespace Cognex.InSight
{
  using System;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Sensor;

  /// <summary>
  /// Provides a collection of extension methods for the <see cref="SolmetorInSightPorts"/> enumeration.
  /// </summary>
  [Guid("33EDC955-31AB-4979-ACC8-1811CB11ECA5")]
  public static class SolmetorInSightPortsExtensions
  {
    /// <summary>
    /// Gets the port number associated with a specific <see cref="SolmetorInSightPorts"/> value from a vision
    /// sensor's settings.
    /// </summary>
    public static int GetPortNumber(this SolmetorInSightPorts port, SolmetorSettings settings)
    {
      if (settings == null)
      {
        throw new ArgumentNullException("settings");
      }

      // The enum value itself is the fallback port number for any port not handled below.
      var portNumber = (int)port;

      switch (port)
      {
        case SolmetorInSightPorts.Ftp:
          // Unlike the HMI cases, NetworkSettings is used without a null check here.
          portNumber = settings.NetworkSettings.FtpSettings.LocalPort;
          break;

        case SolmetorInSightPorts.Telnet:
          portNumber = settings.NetworkSettings.TelnetPort;
          break;

        case SolmetorInSightPorts.HmiServer:
          // While the HMI server is disabled or its settings are missing, the enum's built-in
          // value is returned instead.
          if (settings.HmiSettings != null && settings.HmiSettings.ServerEnabled)
          {
            portNumber = settings.HmiSettings.PortNumber;
          }

          break;

        case SolmetorInSightPorts.Https:
          if (settings.HmiSettings != null && settings.HmiSettings.ServerEnabled)
          {
            portNumber = settings.HmiSettings.SecurePortNumber;
          }

          break;
      }

      return portNumber;
    }
  }
}
