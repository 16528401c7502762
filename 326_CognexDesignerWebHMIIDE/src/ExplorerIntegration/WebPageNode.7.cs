/*
 * Represents one WebPage in the project explorer, with a description and icon derived from the
 * page's title, mode, size and default flag. The node listens to the page's PropertyChanged from
 * OnSubjectChanged until OnSubjectChanging, so its tooltip and icon refresh when the page changes.
 * Its actions open the page editor, edit properties, make the page the startup page, and delete
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
  using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  public class WebPageNode : ProjectComponentNode
  {
    private readonly IDocumentManager _documentManager;
    private WebPage _page;

    public WebPageNode(WebPage page, IDevEnvModeProvider modeProvider, IRegister register,
      IDocumentManager documentManager)
      : base(modeProvider, register)
    {
      Subject = page;
      _documentManager = documentManager;
      _page = page;
    }

    public override string Description
    {
      get
      {
        // Formats the title, a line break, the mode name, the width and the height into the
        // localized Title01Mode213x4 template.
        return string.Format(Resources.Title01Mode213x4, _page.Title, Environment.NewLine, _page.Mode.ToString(),
          _page.Width, _page.Height);
      }
    }

    public override ImageSource Icon
    {
      get
      {
        // this is a resource url to the image file
        var imageUris = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard32x32.png";
        // Popup modes take precedence over the default flag, so a default page in a popup mode
        // still shows its popup icon; only a default page in another mode gets the startup icon.
        if (_page.Mode == PageMode.MoveablePopup)
        {
          imageUris = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Moveable_Popup32x32.png";
        }
        else if (_page.Mode == PageMode.Popup)
        {
          imageUris = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Popup32x32.png";
        }
        else if (_page.IsDefault)
        {
          imageUris = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard_Startup32x32.png";
        }

        return AssemblyResourceLoader.GetImage(new Uri(imageUris));
      }
    }

    public override string DefaultActionName => Resources.Edit;

    public override void ExecuteDefaultAction()
    {
      // Opens with an empty path, the only path WebUIDocumentProvider.CanOpen accepts.
      Locator.Current.GetInstance<IDocumentManager>((string) null).OpenEditor((IApplicationComponent) _page, "");
    }

    public override bool RemoveRequiresConfirmation()
    {
      // Confirmation is asked only in Program mode; other modes remove the node without asking.
      return base.ModeProvider.Mode == DevEnvMode.Program;
    }

    public override bool CanDelete()
    {
      return true;
    }

    public override void Delete()
    {
      // Default-page handling and closing the page's editor both run before the base removal.
      WebUIService.FindAndSetNewDefaultPage(_page);
      _documentManager.CloseEditor(_page, "");
      base.Delete();
    }

    public void EditProperties()
    {
      WebPages.EditPage(_page);
    }

    public bool CanSetAsStartupPage()
    {
      return WebUIService.CanSetAsDefaultPage(_page);
    }

    public void SetAsStartupPage()
    {
      WebUIService.SetNewDefaultPage(_page);
    }

    protected override void OnSubjectChanging()
    {
      base.OnSubjectChanging();
      if (_page != null)
      {
        // Unhook from the outgoing page so that it no longer triggers refreshes on this node.
        _page.PropertyChanged -= Page_PropertyChanged;
      }
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      // A null subject is allowed and leaves the node without a page; any other non-WebPage
      // subject is rejected.
      if (Subject != null && !(Subject is WebPage))
      {
        throw new NotSupportedException("Subject has to be WebPage.");
      }

      _page = Subject as WebPage;
      if (_page != null)
      {
        _page.PropertyChanged += Page_PropertyChanged;
      }
    }

    protected override void ExecuteOpenProperties()
    {
      EditProperties();
    }

    private void Page_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Raised for every page property change, not only for the properties the description and
      // icon read.
      OnPropertyChanged("ToolTip");
      OnPropertyChanged("Icon");
    }
  }
}
