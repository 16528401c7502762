/*
 * Lets search results open a whole page: it accepts only Page components with an empty path, and
 * it opens the page's editor through the document manager.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Internal.Search
{
  [Export(typeof (INavigator))]
  internal class PageNavigator : INavigator
  {
    private readonly IDocumentManager _documentManager;

    [ImportingConstructor]
    public PageNavigator(IDocumentManager documentManager) => this._documentManager = documentManager;

    /// <summary>
    /// Returns false for every component, and List returns an empty array to match.
    /// </summary>
    public bool CanList(IApplicationComponent component) => false;

    public bool CanNavigate(IApplicationComponent component, string path)
    {
      return component is Page && string.IsNullOrEmpty(path);
    }

    public NavigationPath[] List(IApplicationComponent component) => new NavigationPath[0];

    public void NavigateTo(
      IApplicationComponent component,
      string path,
      NavigationParameterDictionary parameters = null)
    {
      // Relies on CanNavigate having accepted the component, since this opens any component passed
      // in.
      this._documentManager.OpenEditor(component, "");
    }
  }
}
