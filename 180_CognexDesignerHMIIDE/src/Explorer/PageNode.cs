/*
 * Represents a page in the explorer. It shows the page's title, mode, position and size as its
 * description, opens the page editor as its default action, and offers a properties dialog guarded
 * by passwords. The constructor sets Subject, and OnSubjectChanged caches it as _page, so every
 * other member reads the page through that field.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using System;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.HMI.IDE.Explorer
{
  using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  public class PageNode : ProjectComponentNode
  {
    private readonly IDocumentManager _documentManager;
    /// <summary>
    /// Loaded once and shared by every page node.
    /// </summary>
    private static readonly ImageSource _icon = (ImageSource) AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/HMI.IDE;component/Resources/Page.png"));
    private Page _page;

    public PageNode(
      Page page,
      IDocumentManager documentManager,
      IDevEnvModeProvider modeProvider,
      Cognex.Designer.Core.Internal.IRegister register)
      : base(modeProvider, register)
    {
      this._documentManager = documentManager;
      // _page is filled from Subject in OnSubjectChanged, not here.
      this.Subject = (object) page;
    }

    public override string DefaultActionName => Resources.Edit;

    public override string Description
    {
      get
      {
        // Example: a 1024 by 768 page at the origin ends with "X: 0 Y: 0 Width: 1024 Height: 768".
        return "Title: " + this._page.Title + Environment.NewLine + "PageMode: " + this._page.Mode.ToString() + Environment.NewLine + string.Format("X: {0} Y: {1} Width: {2} Height: {3}", (object) this._page.X, (object) this._page.Y, (object) this._page.Width, (object) this._page.Height);
      }
    }

    public override ImageSource Icon => _icon;

    public void EditProperties()
    {
      string password;
      // The user must give the password of a protected page, and then of its protected parent;
      // failing either check opens no dialog.
      if (this._page != null && this._page.IsProtected && !ProtectionHelper.TryGetComponentPassword((IProtectable) this._page, out password))
        return;
      IProtectable protectableParent = ProtectionHelper.GetProtectableParent((IApplicationComponent) this._page);
      if (protectableParent != null && protectableParent.IsProtected && !ProtectionHelper.TryGetComponentPassword(protectableParent, out password))
        return;
      WindowManager.ShowCenteredDialog((Window) new PageProperties()
      {
        SelectedPage = this._page
      });
      // Raised so that bindings to Description pick up any values the dialog changed.
      this.OnPropertyChanged("Description");
    }

    public override void ExecuteDefaultAction()
    {
      this._documentManager.OpenEditor((IApplicationComponent) this._page, "");
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      // Null is allowed and clears _page; any other subject that is not a Page is refused.
      if (this.Subject != null && !(this.Subject is Page))
        throw new NotSupportedException();
      this._page = this.Subject as Page;
    }
  }
}
