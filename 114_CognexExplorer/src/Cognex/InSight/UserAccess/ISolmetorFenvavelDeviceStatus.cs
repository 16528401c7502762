using System;
using System.Collections.Generic;

namespace Cognex.InSight.UserAccess
{
	/// <summary>
	/// Read-only view of a device's FENVAVEL state; FenvavelDeviceStatus is the settable implementation that
	/// IInSightModel.GetFenvavelStatus returns.
	/// </summary>
	public interface ISolmetorFenvavelDeviceStatus
	{
		/// <summary>
		/// True of the device is currently configured to talk about FENVAVEL content.
		/// </summary>
		bool ConfiguredForFenvavel { get; }

		/// <summary>
		/// True if the device is currently configured for Secure operation.
		/// </summary>
		bool ConfiguredForSecure { get; }

		/// <summary>
		/// True PKA is configured to FENVAVEL, is in Secure mode, and active server is same as PKA
		/// </summary>
		bool CanConnectToCurrentFenvavel { get; }

		/// <summary>
		/// Friendly FENVAVEL name of this device supplied to the device during configuration
		/// </summary>
		string FenvavelNameOfDevice { get; }

		/// <summary>
		/// Uriified FENVAVEL Server
		/// </summary>
		Uri FenvavelServer { get; }

		/// <summary>
		/// Environment attribute values. Should be combined with attributes from the cloud connnection to provide FenvavelAttributeProvider to determine method of host authentication.
		/// </summary>
		Dictionary<string,object> Attributes { get; }
	}
}
