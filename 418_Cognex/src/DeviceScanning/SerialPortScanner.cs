/*
 * Turns the serial port names the operating system reports into device addresses, reporting each
 * port name only the first time it is seen. InternalScan records new names under a lock, then
 * passes the batch to NotifyDevicesFound outside the lock.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using NLog;
using System.Collections.Generic;
using System.IO.Ports;

namespace DeviceScanning
{
  /// <summary>
  /// Provides a list of available serial port devices for the Cognex Designer.
  /// </summary>
  internal class SerialPortScanner : DeviceScanner
  {
    /// <summary>
    /// Names are only ever added, so a port that disappears and returns is not reported again.
    /// </summary>
    private readonly List<string> _foundPorts = new List<string>();
    private readonly object _lock = new object();
    private readonly Logger m_logger = SystemLog.GetCurrentClassLogger();

    /// <summary>
    /// Gets the device category of this scanner.
    /// </summary>
    protected override string GetCategory()
    {
      return Strings.DeviceCategory;
    }

    /// <summary>
    /// Performs the actual scanning operation
    /// </summary>
    protected override void InternalScan()
    {
      List<DeviceAddress> newPorts = new List<DeviceAddress>();
      int order = 0;

      // Keeps concurrent scans from both reporting the same port.
      lock (_lock)
      {
        string[] ports = SerialPort.GetPortNames();

        foreach (string port in ports)
        {
          if (_foundPorts.Contains(port))
          {
            continue;
          }

          DeviceAddress newPort = new DeviceAddress();
          newPort.DeviceCategory = DeviceCategory;
          newPort.UID = port;
          newPort.DisplayName = port;
          // Counts new ports of this scan only, so its first new port gets 0.
          newPort.Order = order++;
          newPort.ExtendedParameters.Add("Port", port);
          newPort.ExtendedParameters.Add(Strings.PortParameterKey, port);
          newPorts.Add(newPort);
          _foundPorts.Add(port);
          m_logger.Info(Strings.PreviouslyDiscovered + port);
        }
      }

      // A scan with no new ports sends no notification.
      if (newPorts.Count <= 0)
      {
        return;
      }

      NotifyDevicesFound(newPorts.ToArray());
    }
  }
}
