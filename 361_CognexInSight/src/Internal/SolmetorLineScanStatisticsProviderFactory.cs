using System.Text.RegularExpressions;

namespace Cognex.InSight.Internal
{
	internal static class SolmetorLineScanStatisticsProviderFactory
	{
		/// <summary>
		/// Construct a line scan statistics provider (or null if unsupported) based on the ISP connection.
		/// </summary>
		/// <param name="isp">Connection information</param>
		/// <returns>Provider for the selected form, or null if not supported</returns>
		public static ISolmetorLineScanStatisticsProvider CreateInstance(SolmetorIspClient isp)
		{
			// Checks in order: firmware 5.6.1 or later, or a model containing "5604", uses ISP
			// messages. Otherwise a model containing "9602" uses EV commands. Any other model gets
			// null. The match is a substring match, so "5604" is found inside
			// "5604-1300w-1200h-mono".
			ISolmetorLineScanStatisticsProvider provider = null;

			// examples of 14076.5.6.1c:
			//   5604-1300w-1200h-mono
			//   5610<VS>-0W350Q-500w-5604<CS>
			//   5610-0W350Q-500w-350h-mono
			//   5610-0W350Q-500w-350h-mono-aggphc-ooa315
			//   5610-0W350Q-500w-350h-mono-aggpl-ooa315
			//   5610<CS>-0W350Q-500w-350h-mono
			//   5610<CS>-0W354Q-500w-350h-mono
			//   5610<CS>-0W358Q-500w-350h-mono
			//   5610<CS>-LOWPOWER-0W35FQ-500w-350h-mono
			//   5603300<VS>-1W356Q-300h-mono<CS>  (XXX: buggy '<' comes from quoting model code with '<' and '>')

			if (isp != null)
			{
				var ispVer = isp.Sensor.Version;
				var modelNumber = isp.Sensor.ModelNumber;

				// we use a substring match on the "5604" because since the 14076 release, we will have a manufactured model name
				// like '5604  ' or '5610  ' with trailing spaces, and we don't want to bother with the logic to pad the
				// model name out for the regex match.
				if (ispVer.CompareTo(5, 6, 1) >= 0 || Regex.IsMatch(modelNumber, "5604"))
				{
					provider = new SolmetorLineScanStatisticsProviderIsp();
				}
				else if (Regex.IsMatch(modelNumber, "9602"))
				{
					provider = new SolmetorLineScanStatisticsProvider9602();
				}

				if (provider != null)
				{
					provider.IspClient = isp;
				}
			}

			return provider;
		}
	}
}
