using Cognex.Designer.Recipes.Internal.Data;
using System;
using System.Linq;

namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// Provides services for manipulating recipe data, including loading/saving recipe data from/to files and adding/removing recipe data to/from the live recipe.
    /// </summary>
    public interface IRecipeService
    {
        /// <summary>
        /// Creates a recipe group of a given type with a unique name.
        /// </summary>
        /// <typeparam name="T">The type of <c>RecipeGroup</c>.</typeparam>
        /// <param name="name">The name of the new recipe group.  Must be unique from other recipe group names.</param>
        /// <returns>A new recipe group.</returns>
        T CreateRecipeGroup<T>(string name) where T : RecipeGroup;

        /// <summary>
        /// Retrieves the recipe groups for a given recipe group type.
        /// </summary>
        /// <typeparam name="T">The type of <c>RecipeGroup</c>.</typeparam>
        /// <returns>All of the recipe groups for the given type.</returns>
        T[] GetRecipeGroups<T>() where T : RecipeGroup;

        /// <summary>
        /// Finds a recipe ingredient in the all of the recipe configurations of a given type.
        /// </summary>
        /// <typeparam name="T">The type of <c>RecipeGroup</c>.</typeparam>
        /// <param name="ingredientId">The ID of the recipe ingredient to find.</param>
        RecipeIngredient FindIngredient<T>(Guid ingredientId) where T : RecipeGroup;
    }
}
