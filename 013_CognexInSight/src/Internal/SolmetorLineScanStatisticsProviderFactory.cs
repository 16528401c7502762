/*
 * Chooses the statistics provider for a sensor from its host version and model number, then
 * attaches the client, which starts the provider's polling timer.
 */
using System;
using CVX = Cognex.InSight.Sensor;
using System.Text.RegularExpressions;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Constructs SolmetorLineScanStatisticsProvider instances.
  /// </summary>
  /// <remarks>
  /// The requested provider depends on the SOLMETOR model number and host release.
  /// </remarks>
  internal static class SolmetorLineScanStatisticsProviderFactory
  {
    public static ISolmetorLineScanStatisticsProvider CreateInstance(SolmetorIspClient isp)
    {
      ISolmetorLineScanStatisticsProvider provider = null;

      if (isp != null)
      {
        String modelNumber = isp.Sensor.ModelNumber;
        // The version test runs first, so a 9602 on host 5.6.1 or later gets the ISP provider;
        // IsMatch finds the digits anywhere in the model number.
        if (isp.Sensor.Version.CompareTo(5, 6, 1) >= 0 || Regex.IsMatch(modelNumber, @"5604"))
        {
          provider = new SolmetorLineScanStatisticsProviderIsp();
        }
        else if (Regex.IsMatch(modelNumber, @"9602"))
        {
          provider = new SolmetorLineScanStatisticsProvider9602();
        }

        if (provider != null)
        {
          provider.IspClient = isp;
        }
      }

      // Null when isp is null or no rule matches, such as an older host whose model number
      // contains neither 5604 nor 9602.
      return provider;
    }
  }
}
