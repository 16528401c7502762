/*
 * Supplies the name of the recipe service, a project component container service, by overriding
 * GetServiceName to return a string from the project's resources.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Recipes
{
    using Resources = Cognex.Designer.Recipes.Properties.Resources;
    [Cognex.Designer.Core.TypeName("RecipeService")]
    [Layer(ApplicationLayer.AfterProjectComponentContainerService, -500000)]
    public class RecipeService : ProjectComponentContainerService
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetServiceName()
        {
            return Resources.RECIPE_SERVICE_NAME;
        }
    }
}
