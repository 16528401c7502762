/*
 * Dictionary that maps pin names to pin values; FromPins fills it from a set of pins.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{

	[System.Runtime.Serialization.DataContractAttribute]
	[Cognex.Designer.Core.TypeNameAttribute("PinResultCollection")]
	public class PinResultCollection : Dictionary<string, Object>
	{
		public static PinResultCollection FromPins(IEnumerable<Pin> pins)
		{
			var r = new PinResultCollection();

			foreach (var pin in pins)
				r[pin.Name] = pin.Value;

			return r;
		}

	}
}
