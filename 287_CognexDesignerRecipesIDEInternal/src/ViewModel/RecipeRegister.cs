namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    /// <summary>
    /// The register browser's settings for choosing recipe ingredients (no part held this class).
    /// </summary>
    internal static class RecipeRegister
    {
        /// <summary>The browser's columns (automation IDs of RegisterBrowserFlatTree) for ingredients.</summary>
        public const string IngredientsRegisterBrowserColumnsKey = "Name,Type,Description,Path";
    }
}
