using System.IO;

namespace Cognex.Designer.Recipes
{
    /// <summary>
    /// Where the recipe groups' files lie in a project.
    /// </summary>
    public static class FileRecipeDomainStore
    {
        /// <summary>The project-relative folder that holds one folder a recipe group: Recipes\Recipes,
        /// as FileRecipe.StoragePath names it.</summary>
        public static readonly string DefaultStorageFolder = Path.Combine("Recipes", "Recipes");
    }
}
