/*
 * Static automation entry points that add and remove recipes and their tags by name. Recipes are
 * added to or removed from the recipe service, which is fetched from the host register at
 * Strings.RecipeServicePath and used as a ProjectComponentContainer. Tag changes fetch a recipe
 * from the same register under Strings.RecipeNamePrefix plus its name, cast it to Recipe and call
 * AddTag or RemoveTag.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Recipes.IDE.Internal;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Recipes.IDE.Automation
{
    public static class Recipes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FileRecipe AddRecipe(string name)
        {
            // The recipe is named before it is added to the service's children.
            FileRecipe fileRecipe = new FileRecipe();
            fileRecipe.Name = name;
            ((ProjectComponentContainer)GetRecipeService()).AddChild(fileRecipe);
            return fileRecipe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddTagToRecipe(string recipeName, string tagName)
        {
            ((Recipe)Cognex.Designer.Core.Internal.Host.Register.GetComponent(Strings.RecipeNamePrefix + recipeName)).AddTag(tagName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveTagFromRecipe(string recipeName, string tagName)
        {
            ((Recipe)Cognex.Designer.Core.Internal.Host.Register.GetComponent(Strings.RecipeNamePrefix + recipeName)).RemoveTag(tagName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveRecipe(string name)
        {
            ((ProjectComponentContainer)GetRecipeService()).RemoveChild(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RecipeService GetRecipeService()
        {
            // The cast throws InvalidCastException if the registered component is not a
            // RecipeService.
            return (RecipeService)Cognex.Designer.Core.Internal.Host.Register.GetComponent(Strings.RecipeServicePath);
        }
    }
}
