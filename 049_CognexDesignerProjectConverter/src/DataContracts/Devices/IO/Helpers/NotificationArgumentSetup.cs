/*
 * Holds one notification argument's name, type name, DataState value and pin flag for
 * serialization.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.NotificationArgumentSetup, Cognex.Designer.Devices.IO")]
	public class NotificationArgumentSetup
	{
		[DataMember(Order = 1)]
		public string ArgumentName { get; set; }

		/// <summary>
		/// JSON uses the key "State" for this value, while the data contract keeps the member name
		/// ValueState.
		/// </summary>
		[DataMember(Order = 2)]
		[JsonProperty("State")]
		public DataState ValueState { get; set; }

		[DataMember(Order = 3)]
		public bool ShowAsPin { get; set; }

		[DataMember(Order = 4)]
		public string ArgumentType { get; set; }
	}
}
