/*
 * Feeds precision I/O device configuration errors into the designer's system search: an invalid
 * event collection yields one error per validation message, labelled with the device's name, while
 * tag filtering finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Internal.Search;

namespace PrecisionIoSearch
{
	[Export(typeof(ISystemSearcher))]
	internal class PrecisionIoErrorSearcher : SystemSearcher<IConfigurablePrecisionIODevice>
	{
		public override ErrorInformation[] FindErrors(IConfigurablePrecisionIODevice device)
		{
			// When the collection is valid, the validation messages are never read and an empty
			// array is returned.
			if (device.EventCollectionValid)
			{
				return new ErrorInformation[0];
			}
			List<ErrorInformation> list = new List<ErrorInformation>();
			foreach (string validationMsg in device.ValidationErrorMsg)
			{
				list.Add(new ErrorInformation(Resources.CC24ConfiguredEvent, validationMsg, device.Handle.Name, false, Array.Empty<NavigationParameter>()));
			}
			return list.ToArray();
		}

		public override TagSearchReference[] FindWithFilter(IConfigurablePrecisionIODevice device, Regex filter)
		{
			return new TagSearchReference[0];
		}
	}
}
