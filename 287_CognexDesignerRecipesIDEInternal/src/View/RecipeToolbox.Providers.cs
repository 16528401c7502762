using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.ViewModel;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    // The toolbox's node info providers (no copy of the class held them): those of the IDE's
    // registered factories, as the tag browser windows use.
    public partial class RecipeToolbox
    {
        private IEnumerable<ITreeNodeInfoProvider> RegisterBrowserControllerFactory(IApplicationComponent component)
        {
            return NodeInfoProviderFactory.Instance.CreateNodeInfoProvider(component);
        }
    }
}
