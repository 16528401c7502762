namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    /// <summary>
    /// How a recipe row's value is edited: not at all, in place (a tag), by import/export (a recipe content), or by
    /// navigating to the component.
    /// </summary>
    public enum RecipeEditType
    {
        None,
        InPlaceEdit,
        ImportExport,
        Navigable,
    }
}
