/*
 * Extension returning true only when the sensor's Fenvavel settings contain every requested flag;
 * a null sensor or null settings gives false.
 */
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Net {
  internal static class SolmetorNetworkDeviceHelper {
    internal static bool AreFenvavelSettingsSupported(this SolmetorHostSensor sensor, Net.Attributes.FenvavelSettings fenvavelSettings) {
      if (sensor == null || sensor.FenvavelSettings == null)
        return false;
      return ((sensor.FenvavelSettings.Settings & fenvavelSettings) == fenvavelSettings);
    }
  }
}
