/*
 * Data contracts for notification setup: each argument has a name, type, value state and pin flag,
 * grouped with a method type and camera count. The DataMember Order values fix the element order
 * on output.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
	/// <summary>
	/// The contract name is a full type-and-assembly string, so serialized data uses that name, not
	/// this class name.
	/// </summary>
	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.NotificationArgumentSetup, Cognex.Designer.Devices.IO")]
	public class NotificationArgumentSetup
	{
		[DataMember(Order = 1)]
		public string ArgumentName { get; set; }

		/// <summary>
		/// Json.NET writes this property as "State"; the data contract keeps the name ValueState.
		/// </summary>
		[JsonProperty("State")]
		[DataMember(Order = 2)]
		public DataState ValueState { get; set; }

		[DataMember(Order = 3)]
		public bool ShowAsPin { get; set; }

		[DataMember(Order = 4)]
		public string ArgumentType { get; set; }
	}

	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.NotificationSettings, Cognex.Designer.Devices.IO")]
	public class NotificationSettings
	{
		public NotificationSettings()
		{
			// Starts as an empty list so a new instance never has null Arguments.
			Arguments = new List<NotificationArgumentSetup>();
		}

		/// <summary>
		/// Order 3 writes Arguments after MethodType and NbrOfCameras, whatever the declaration
		/// order.
		/// </summary>
		[DataMember(Order = 3)]
		public IEnumerable<NotificationArgumentSetup> Arguments { get; set; }

		[DataMember(Order = 1)]
		public NotificationMethodTypeConstants MethodType { get; set; }

		[DataMember(Order = 2)]
		public int NbrOfCameras { get; set; }
	}
}
