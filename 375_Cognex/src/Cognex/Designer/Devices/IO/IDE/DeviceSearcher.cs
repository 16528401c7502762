/*
 * Turns a device's event validation into search errors: a valid event collection gives an empty
 * array, otherwise each validation message becomes one error tied to the device's handle name.
 */
using Cognex.Designer.Devices.IO;
using Cognex.Designer.IDE.Internal.Search;
using System;
using System.Composition;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Devices.IO.IDE
{
	/// <summary>
	/// <para>DeviceSearcher reports invalid event configurations on devices as errors</para>
	/// </summary>
	[Export(typeof(ISystemSearcher))]
	class DeviceSearcher : SystemSearcher<IConfigurablePrecisionIODevice>
	{
		public override ErrorInformation[] FindErrors(IConfigurablePrecisionIODevice device)
		{
			// Checking validity first means ValidationErrorMsg is read only when events are
			// invalid.
			if (device.EventCollectionValid)
			{
				return new ErrorInformation[0];
			}

			string[] errorList = device.ValidationErrorMsg;
			System.Collections.Generic.List<ErrorInformation> outList = new System.Collections.Generic.List<ErrorInformation>();

			for (int i = 0; i < errorList.Length; ++i)
			{
				string error = errorList[i];
				// Every entry shares the resource title, device name, false flag and empty
				// navigation parameters; only the message text differs.
				outList.Add(new ErrorInformation(Properties.Resources.CC24ConfiguredEvent, error, device.Handle.Name, false, Array.Empty<NavigationParameter>()));
			}

			return outList.ToArray();
		}

		public override TagSearchReference[] FindWithFilter(IConfigurablePrecisionIODevice device, Regex filter)
		{
			// The filter is ignored; this searcher never returns tag matches.
			return new TagSearchReference[0];
		}
	}
}
