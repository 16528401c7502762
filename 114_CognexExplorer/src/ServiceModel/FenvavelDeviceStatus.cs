/*
 * Carries a device's FENVAVEL state as public auto-properties; nothing is computed or checked, so
 * each getter returns the last value set.
 */
using Cognex.Explorer;
using Cognex.InSight.UserAccess;
using System;
using System.Collections.Generic;

namespace Cognex.Explorer.ServiceModel
{
	public class FenvavelDeviceStatus : ISolmetorFenvavelDeviceStatus
	{
		public bool ConfiguredForFenvavel { get; set; }
		public bool ConfiguredForSecure { get; set; }
		public bool CanConnectToCurrentFenvavel { get; set; }
		public string FenvavelNameOfDevice { get; set; }
		public Uri FenvavelServer { get; set; }
		/// <summary>
		/// Null until a caller assigns a dictionary.
		/// </summary>
		public Dictionary<string, object> Attributes { get; set; }
	}
}
