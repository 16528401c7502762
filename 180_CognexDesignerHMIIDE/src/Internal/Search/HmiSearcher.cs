/*
 * Checks the HMI service during project search. FindErrors reports one error when no page in
 * UIService.Pages is marked as default, and FindWithFilter finds no tag references.
 */
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Diagnostics;
using System.Composition;
using System.Text.RegularExpressions;

namespace Cognex.Designer.HMI.IDE.Internal.Search
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof (ISystemSearcher))]
  internal class HmiSearcher : SystemSearcher<UIService>
  {
    public override ErrorInformation[] FindErrors(UIService uiService)
    {
      bool flag = false;
      // The loop stops at the first default page; an empty page list leaves the flag false and
      // yields the error.
      foreach (Page page in UIService.Pages)
      {
        if (page.IsDefault)
        {
          flag = true;
          break;
        }
      }
      if (flag)
        return new ErrorInformation[0];
      return new ErrorInformation[1]
      {
        new ErrorInformation(typeof (HmiSearcher).Name, Resources.TheProjectDoesNotHaveAStartupPageSetAccessThePage, "Page", false)
      };
    }

    public override TagSearchReference[] FindWithFilter(UIService uiService, Regex filter)
    {
      // No tag references are searched here, whatever the filter.
      return new TagSearchReference[0];
    }
  }
}
