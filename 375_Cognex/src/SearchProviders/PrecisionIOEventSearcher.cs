/*
 * Search provider for configurable precision IO devices. It reports invalid event configurations
 * as errors and never returns tag matches.
 */
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.IDE.Internal.Search;

namespace SearchProviders
{
  [Export(typeof (ISystemSearcher))]
  internal class PrecisionIOEventSearcher : SystemSearcher<IConfigurablePrecisionIODevice>
  {
    public override ErrorInformation[] FindErrors(IConfigurablePrecisionIODevice device)
    {
      // A valid event collection yields an empty array, never null.
      if (device.EventCollectionValid)
        return new ErrorInformation[0];
      List<ErrorInformation> errorInformationList = new List<ErrorInformation>();
      // Each validation message becomes one ErrorInformation that carries the CC24ConfiguredEvent
      // resource text and the device's handle name.
      string[] strArray = (string[]) device.ValidationErrorMsg;
      for (int index = 0; index < strArray.Length; ++index)
      {
        string str = strArray[index];
        errorInformationList.Add(new ErrorInformation(Cognex.Designer.Devices.IO.IDE.Properties.Resources.CC24ConfiguredEvent, str, device.Handle.Name, false));
      }
      return errorInformationList.ToArray();
    }

    public override TagSearchReference[] FindWithFilter(
      IConfigurablePrecisionIODevice device,
      Regex filter)
    {
      // No tag references are returned for any filter.
      return new TagSearchReference[0];
    }
  }
}
