namespace Cognex.Designer.Recipes.Internal.Data
{
    public partial class FileRecipeDataService
    {
        /// <summary>The project-relative folder of the recipe groups' folders.</summary>
        private static string RecipeEditorLocalProjectDataFolder => FileRecipeDomainStore.DefaultStorageFolder;
    }
}
