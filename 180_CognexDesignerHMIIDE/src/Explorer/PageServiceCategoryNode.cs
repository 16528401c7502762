/*
 * Provides the shared explorer category for application pages, exported as a development service.
 * AddNewItemToParent creates a page from the service locator, sizes it 1024 by 768, files it under
 * the given display folder, adds it to the subject container and opens its editor. CreateNode
 * turns each stored page into a PageNode that shares this node's document manager.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.HMI.IDE.Explorer
{
  [Export(typeof (IDevService))]
  [Shared]
  public class PageServiceCategoryNode : ServiceCategoryNode, IDevService
  {
    private readonly IDocumentManager _documentManager;

    public override string Description => Resources.ApplicationHMIPages;

    public override string HelpTopic => "IDE_Reference_Application_Pages_Service";

    public override ImageSource Icon
    {
      get
      {
        return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/HMI.IDE;component/Resources/Page.png"));
      }
    }

    public override int Index => 4;

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      Page instance = Locator.Current.GetInstance<Page>();
      instance.Width = 1024.0;
      instance.Height = 768.0;
      instance.DisplayFolder = pathToFolder;
      // If the subject is not a component container, the new page is dropped before anything is
      // added or opened.
      if (!(this.Subject is IProjectComponentContainer projectComponentContainer))
        return;
      projectComponentContainer.AddChild((IProjectComponent) instance);
      this._documentManager.OpenEditor((IApplicationComponent) instance, "");
    }

    protected override IBaseNode CreateNode(object subject)
    {
      // Any subject other than a Page, including null, raises ArgumentException.
      return !(subject is Page page) ? throw new ArgumentException("subject should be type of \"Page\".", nameof (subject)) : (IBaseNode) new PageNode(page, this._documentManager, (IDevEnvModeProvider) this.ModeProvider, this.Register);
    }

    protected override void OnStop()
    {
    }
  }
}
