using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// The settings that the sensor keeps in its resource tree rather than in the settings message.
	/// </summary>
	public sealed partial class SolmetorSettings
	{
		/// <summary>
		/// Reads the resource-backed settings once the ISP client has made its resources: the HMI
		/// settings of a sensor with an HMI server. Settings without an ISP client (copies, settings
		/// made from a model number) keep what they hold.
		/// </summary>
		internal void ReadResources()
		{
			if (mIspClient != null && HmiServerSupported)
			{
				HmiSettings = mIspClient.GetHmiSettings();
			}
		}
	}
}
