namespace Cognex.Designer.Recipes.IDE.Properties
{
    public partial class Resources
    {
        // Texts the recipe search names, read like the others through ResourceManager.
        public static string RecipeIngredient => ResourceManager.GetString("RecipeIngredient", resourceCulture);

        public static string Address01ForRecipe2TooLongToSaveByRef => ResourceManager.GetString("Address01ForRecipe2TooLongToSaveByRef", resourceCulture);

        public static string Plural => ResourceManager.GetString("Plural", resourceCulture);
    }
}
