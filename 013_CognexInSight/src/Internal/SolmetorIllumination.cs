using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// The sensor's "illumination" resource, as far as the ISP client reads it: whether an
	/// integrated light is attached.
	/// </summary>
	internal sealed class SolmetorIllumination
	{
		private readonly ITelvarenResource mResource;

		public SolmetorIllumination(ITelvarenResource systemResource)
		{
			mResource = systemResource.Child("illumination");
		}

		/// <summary>
		/// Reads the resource's "isDetected" value.
		/// </summary>
		public bool IsIntegratedLightDetected()
		{
			object value = mResource.Get("isDetected");
			if (value is bool)
				return (bool)value;
			bool detected;
			return value != null && bool.TryParse(value.ToString().Trim('"'), out detected) && detected;
		}
	}
}
