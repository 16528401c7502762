/*
 * Lets IDE search and navigation list and open recipe groups. Any RecipeGroup can be listed and
 * navigated. List exposes one entry named after the component's handle, with an empty path and no
 * icon. NavigateTo asks the document manager to open an editor for the component.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Navigation {
    using System.Collections.Generic;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Recipes.Internal;
    using System.Composition;

    [Export(typeof(INavigator))]
    internal class RecipeNavigator : INavigator
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public RecipeNavigator(IDocumentManager documentManager)
        {
            this._documentManager = documentManager;
        }

        public bool CanList(IApplicationComponent component) => component is RecipeGroup;

        public bool CanNavigate(IApplicationComponent component, string path) => component is RecipeGroup;

        public NavigationPath[] List(IApplicationComponent component) => new[] { new NavigationPath(component.Handle.Name, "", (ImageSource)null) };

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // A non-empty path is used as given; otherwise an optional "testInterfaceKey"
            // parameter supplies the path, and if that key is absent the empty or null path is
            // passed through unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                this._documentManager.GetEditor(component, path, true, null);
            }
            else
            {
                if (parameters != null)
                {
                    if (parameters.ContainsKey("testInterfaceKey"))
                    {
                        path = parameters["testInterfaceKey"].ToString();
                    }
                }

                this._documentManager.GetEditor(component, path, true, null);
            }
        }
    }
}
