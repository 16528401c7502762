/*
 * Creates and lists recipe groups, generic over the requested RecipeGroup subtype.
 */
namespace Cognex.Designer.Recipes.Internal
{
    public interface IRecipeService
    {
        T CreateRecipeGroup<T>(string name) where T : RecipeGroup;

        T[] GetRecipeGroups<T>() where T : RecipeGroup;
    }
}
