/*
 * Declares a project component container service under the type name RecipeService, with its
 * service name read from the resource strings.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Recipes.Properties;

namespace Cognex.Designer.Recipes
{
    [Cognex.Designer.Core.TypeName("RecipeService")]
    [Layer(ApplicationLayer.Default, -500000)]
    public class RecipeService : ProjectComponentContainerService
    {
        protected override string GetServiceName()
        {
            return Resources.ServiceName;
        }

    }
}
