/*
 * Explorer category node, exported as a shared IDevService, that lists the project's WebPage
 * components under the WebUIService. It creates a WebPageNode for each page and clears the default
 * flag on any page other than the first default page. New pages are started through WebHMIActions.
 * When the service unloads, the node drops its folder children.
 */
using System;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
  using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [Export(typeof(IDevService))]
  [Shared]
  public class WebPagesCategoryNode : ServiceCategoryNode
  {
    private readonly IDocumentManager _documentManager;
    private readonly WebUIService _webService;

    [ImportingConstructor]
    public WebPagesCategoryNode(IDevEnvModeProvider modeProvider, IRegister register,
      WebUIService webService, IDocumentManager documentManager)
      : base(Resources.WebPages, modeProvider, register)
    {
      _webService = webService;
      _documentManager = documentManager;

      Subject = _webService;

      AddCompatibleType(typeof(WebPageNode));

      // project unloading event subscription
      _webService.Unloaded += WebUIServiceUnloaded;
    }

    public override string Description => Resources.ApplicationWebHMIPages;

    public override string HelpTopic => "WebHMIBuilder";

    public override int Index => 400;

    public override ImageSource Icon => AssemblyResourceLoader.GetImage(
      new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/Explorer_Pages.png"));

    protected override void OnStart()
    {
    }

    protected override void OnStop()
    {
    }

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      // pathToFolder defaults to null and is passed through unchanged.
      WebHMIActions.NewWebPage(pathToFolder);
    }

    protected override IBaseNode CreateNode(object subject)
    {
      var page = subject as WebPage;
      if (page == null)
      {
        throw new ArgumentException("Expected type to be WebPage.", "subject");
      }

      //NOTE: Make sure there is only one default page at a time
      var existingDefaultPage = ((WebUIService) Host.Register.GetComponent("WebPages")).ChildComponents
        .OfType<WebPage>().FirstOrDefault(a => a.IsDefault);

      // Keeps the flag only on the first default page in ChildComponents order. For example, if
      // pages A and B are both default and A is listed first, creating B's node clears B's
      // IsDefault while A's stays set.
      if (page.IsDefault && page != existingDefaultPage)
        page.IsDefault = false;

      return new WebPageNode(page, ModeProvider, Register, _documentManager);
    }

    private void WebUIServiceUnloaded(object sender, EventArgs e)
    {
      // ToArray takes a snapshot because Remove changes Children during the loop; only folder
      // nodes are removed, and all other children stay.
      foreach (var child in Children.ToArray())
      {
        if (child is ExplorerFolderNode)
        {
          child.Remove();
        }
      }
    }
  }
}
