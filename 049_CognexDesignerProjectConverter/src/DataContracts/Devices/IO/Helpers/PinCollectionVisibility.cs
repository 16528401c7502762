/*
 * Records which pin names are visible and which are available, serialized as two string lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.PinCollectionVisibility, Cognex.Designer.Devices.IO")]
	public class PinCollectionVisibility
	{
		/// <summary>
		/// Both lists start empty, so a freshly constructed instance has no null collections.
		/// </summary>
		public PinCollectionVisibility()
		{
			VisiblePins = new List<string>();
			AvailablePins = new List<string>();
		}

		[DataMember(Order = 1)]
		public IEnumerable<string> VisiblePins { get; set; }

		[DataMember(Order = 2)]
		public IEnumerable<string> AvailablePins { get; set; }
	}
}
