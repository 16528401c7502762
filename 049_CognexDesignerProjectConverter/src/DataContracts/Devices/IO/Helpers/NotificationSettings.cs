using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
	/// <summary>
	/// Contract name must match the saved type name exactly, assembly part included.
	/// </summary>
	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.NotificationSettings, Cognex.Designer.Devices.IO")]
	public class NotificationSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NotificationSettings"/> class.
		/// </summary>
		public NotificationSettings()
		{
			// Starts empty so a saved entry with no arguments still gives a list, not null.
			Arguments = new List<NotificationArgumentSetup>();
		}

		/// <summary>
		/// Gets or sets a list of <see cref="NotificationArgumentSetup"/> objects/argument.
		/// </summary>
		[DataMember(Order = 3)]
		public IEnumerable<NotificationArgumentSetup> Arguments { get; set; }

		/// <summary>
		/// Gets or sets the method type.
		/// </summary>
		[DataMember(Order = 1)]
		public NotificationMethodTypeConstants MethodType { get; set; }

		/// <summary>
		/// Order 2 sits between MethodType and Arguments; numbers set the read order, not
		/// declaration order.
		/// </summary>
		[DataMember(Order = 2)]
		public int NbrOfCameras { get; set; }
	}
}
