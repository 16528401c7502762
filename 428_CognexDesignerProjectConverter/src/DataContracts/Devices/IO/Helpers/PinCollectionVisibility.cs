/*
 * Data contract listing the visible pins and the available pins, written in that order; neither
 * list is initialised, so both can be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.IO.Helpers
{
	[DataContract(Name = "Cognex.Designer.Devices.IO.Helpers.PinCollectionVisibility, Cognex.Designer.Devices.IO")]
	public class PinCollectionVisibility
	{
		[DataMember(Order = 1)]
		public IEnumerable<string> VisiblePins { get; set; }
 		[DataMember(Order = 2)]
		public IEnumerable<string> AvailablePins { get; set; }
 	}
}
