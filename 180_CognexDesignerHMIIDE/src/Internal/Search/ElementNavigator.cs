/*
 * Lets search results jump to a single element on a page. It lists each element as one entry with
 * its handle name, an empty path and a control icon. It navigates by finding the element's page,
 * getting that page's editor from the document manager, and asking the editor to go to the
 * element.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Internal.Search
{
  [Export(typeof (INavigator))]
  internal class ElementNavigator : INavigator
  {
    private readonly IDocumentManager _documentManager;

    [ImportingConstructor]
    public ElementNavigator(IDocumentManager documentManager)
    {
      this._documentManager = documentManager;
    }

    public bool CanList(IApplicationComponent component) => component is IElement;

    public bool CanNavigate(IApplicationComponent component, string path)
    {
      // Pages are elements too but are excluded here, which leaves them to PageNavigator; only an
      // empty path is accepted.
      return component is IElement && string.IsNullOrEmpty(path) && !(component is Page);
    }

    public NavigationPath[] List(IApplicationComponent component)
    {
      return new NavigationPath[1]
      {
        new NavigationPath(component.Handle.Name, "", AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/HMI.IDE;component/Resources/Standard_Control.png"), 16))
      };
    }

    public void NavigateTo(
      IApplicationComponent component,
      string path,
      NavigationParameterDictionary parameters = null)
    {
      Page page = ((IElement) component).GetPage();
      // If the editor is not a UIEditor, nothing happens.
      if (!(this._documentManager.GetEditor((IApplicationComponent) page, "", true) is UIEditor editor))
        return;
      editor.GoToElement((IElement) component);
    }
  }
}
