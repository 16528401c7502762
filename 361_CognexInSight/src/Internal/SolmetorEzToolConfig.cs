using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Sensor;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class encapsulates access to priviliged configuration values for EasyBuilder.
	/// </summary>
	[ComVisible(false)]
	public class SolmetorEzToolConfig
	{
		private const string EasyBuilderResource = "/config/EasyBuilder";
		private const string AllowedTools = "allowedTools";
		private static readonly SolmetorEzToolSettings[] sEmptySettings = new SolmetorEzToolSettings[0];
		private readonly ITelvarenResource mResource;

		public SolmetorEzToolConfig(ITelvarenResource systemResource)
		{
			mResource = systemResource.Child(EasyBuilderResource);
		}

		/// <summary>
		/// Reads the allowed-tools JSON array from the device. A missing value becomes an empty
		/// string, and Json.NET gives null for that, so an empty array comes back. A malformed
		/// array is reported as a network failure.
		/// </summary>
		public SolmetorEzToolSettings[] GetAllowedTools()
		{
			var json = (object)mResource.Get(AllowedTools) ?? string.Empty;
			try
			{
				return JsonConvert.DeserializeObject<SolmetorEzToolSettings[]>(json.ToString()) ?? sEmptySettings;
			}
			catch (JsonException ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// Uses the built-in tool tables instead of asking the device. Any family without a case
		/// here gets an empty array, and that list must match
		/// CanProvideAllowedToolsForEzOnlySensor.
		/// </summary>
		public SolmetorEzToolSettings[] GetAllowedTools(SolmetorInSightFeatureFamily family, bool isColor, SolmetorHostVersion version)
		{
			switch (family)
			{
				case SolmetorInSightFeatureFamily.Is2000_110:
					return EzTools.Is2000_110.Tools;

				case SolmetorInSightFeatureFamily.Is2000_120:
					return isColor ? EzTools.Is2000_120C.Tools : EzTools.Is2000_120.Tools;

				case SolmetorInSightFeatureFamily.Is2000_130:
					// Firmware 5.3.0 and later uses a separate table for this family.
					if (version.CompareTo(5, 3, 0) >= 0)
						return isColor ? EzTools.Is2000_130Cv530.Tools : EzTools.Is2000_130v530.Tools;
					else
						return isColor ? EzTools.Is2000_130C.Tools : EzTools.Is2000_130.Tools;

				case SolmetorInSightFeatureFamily.Is2000_130PlusBlob:
					return EzTools.Is2000_139.Tools;
			}
			return sEmptySettings;
		}

		/// <summary>
		/// Do we have a list of allowed tools for the given sensor family that supports EasyBuilder only?
		/// </summary>
		/// <param name="family">Sensor family to test for?</param>
		/// <returns>True if there are tools to be shown for the given family. False if the family is not in the list and we cannot show tools for it.</returns>
		internal static bool CanProvideAllowedToolsForEzOnlySensor(SolmetorInSightFeatureFamily family)
		{
			switch (family)
			{
				case SolmetorInSightFeatureFamily.Is2000_110:
				case SolmetorInSightFeatureFamily.Is2000_120:
				case SolmetorInSightFeatureFamily.Is2000_130:
				case SolmetorInSightFeatureFamily.Is2000_130PlusBlob:
					return true;
			}
			return false;
		}
	}
}
