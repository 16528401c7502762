/*
 * Supplies explorer tree data for a web page: a path of name segments with display folders spliced
 * in, a filter test, a default open action and an icon chosen from the page mode. The icon is
 * refreshed from the page's PropertyChanged events, and Dispose detaches that handler.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.Internal {
  public partial class WebPageNodeInfoProvider : ComponentNodeInfoProvider<IApplicationComponent> {
    internal WebPage WebPage => webPage;

    /// <summary>
    /// Folders are inserted after the first name segment: a handle named "App.Page1" with
    /// DisplayFolder "A/B" yields ["App", "A", "B", "Page1"]; with no display folder it yields
    /// ["App", "Page1"].
    /// </summary>
    public override string[] Path {
      get {
        List<String> path = null;

        if (WebPage?.Handle != null) {
          path = WebPage.Handle.Name.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
          var webPageFolders = WebPage.DisplayFolder?.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
          if (webPageFolders == null) {
            webPageFolders = new List<string>();
          }
          path.InsertRange(1, webPageFolders);
        }

        // With no page or no handle the path is an empty array, not null.
        return path != null ? path.ToArray() : new string[] { };
      }
    }

    /// <summary>
    /// The node is hidden when web pages are disabled; a web page filter matches on the handle name
    /// alone; the register browser also needs its IncludeNode delegate to accept this node; any
    /// other filter type hides it.
    /// </summary>
    public override bool Filter(IRegisterBrowserFilter filter) {
      if (!filter.EnableWebPages) {
        return false;
      }
      if (filter is IWebPageBrowserFilter) {
        return StringUtil.SearchTermMatches(WebPage.Handle.Name, filter.FilterText);
      }
      if (filter is RegisterBrowserViewModel) {
        return filter.IncludeNode != null && filter.IncludeNode(this) && StringUtil.SearchTermMatches(WebPage.Handle.Name, filter.FilterText);
      }
      return false;
    }

    public override void ExecuteDefaultAction() {
      // Outside Program mode the default action does nothing.
      if (DevEnvModeProvider.Mode == DevEnvMode.Program) {
        DocumentManager.OpenEditor(WebPage, String.Empty);
      }
    }

    protected override void Dispose(bool disposing) {
      WebPage.PropertyChanged -= WebPage_PropertyChanged;
      base.Dispose(disposing);
    }

    /// <summary>
    /// The four icons are loaded once and shared by every instance.
    /// </summary>
    static WebPageNodeInfoProvider() {
      DefaultPageIcon = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/images/WebPage_16.bmp", UriKind.Relative));
      PageIcon = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/Resources/Images/WebPage_16.png", UriKind.Relative));
      LockedPageIcon = AssemblyResourceLoader.GetImage(new Uri(@"/Cognex.Designer.WebHMI.IDE;component/ToolWindows/WebPageEditor/Resources/open.png", UriKind.Relative));
      DynamicPageIcon = AssemblyResourceLoader.GetImage(new Uri(@"/Cognex.Designer.WebHMI.IDE;component/ToolWindows/WebPageEditor/Resources/edit.png", UriKind.Relative));
    }

    private void WebPage_PropertyChanged(object sender, PropertyChangedEventArgs e) {
      // Events from any object other than this node's page are ignored.
      if (sender.Equals(WebPage)) {
        if (e.PropertyName == "DefaultPage" || e.PropertyName == "Mode") {
          UpdateIconAndToolTip();
        }
      }
    }

    private void UpdateIconAndToolTip() {
      // Normal mode chooses between the default and plain page icons; a mode not listed here
      // leaves the icon unchanged.
      switch (WebPage.Mode) {
        case Cognex.Designer.WebHMI.Controls.Internal.PageMode.Normal:
          Icon = WebPage.IsDefault ? DefaultPageIcon : PageIcon;
          break;
        case Cognex.Designer.WebHMI.Controls.Internal.PageMode.Locked:
          Icon = LockedPageIcon;
          break;
        case Cognex.Designer.WebHMI.Controls.Internal.PageMode.Dynamic:
          Icon = DynamicPageIcon;
          break;
      }
    }
  }
}
