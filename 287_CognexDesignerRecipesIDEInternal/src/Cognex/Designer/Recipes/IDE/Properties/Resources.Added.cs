namespace Cognex.Designer.Recipes.IDE.Properties
{
    public partial class Resources
    {
        // Texts the recipe search names, read like the others through ResourceManager.
        public static string RecipeIngredient => ResourceManager.GetString("RecipeIngredient", resourceCulture);

        public static string Address01ForRecipe2TooLongToSaveByRef => ResourceManager.GetString("Address01ForRecipe2TooLongToSaveByRef", resourceCulture);

        public static string Plural => ResourceManager.GetString("Plural", resourceCulture);

        public static string CreateANewConfigurationAndAddMissingIngre => ResourceManager.GetString("CreateANewConfigurationAndAddMissingIngre", resourceCulture);

        public static string ExtraIngredient01ExistInTheConfiguration2ForRecipe3 => ResourceManager.GetString("ExtraIngredient01ExistInTheConfiguration2ForRecipe3", resourceCulture);

        public static string IngredientIDMismatch01InTheConfiguration2ForRecipe3 => ResourceManager.GetString("IngredientIDMismatch01InTheConfiguration2ForRecipe3", resourceCulture);

        public static string MissingIngredient01FromTheConfiguration2ForRecipe3 => ResourceManager.GetString("MissingIngredient01FromTheConfiguration2ForRecipe3", resourceCulture);

        public static string TypeMismatch0For1InTheConfiguration2ForRecipe3 => ResourceManager.GetString("TypeMismatch0For1InTheConfiguration2ForRecipe3", resourceCulture);

        public static string Updating01Of2 => ResourceManager.GetString("Updating01Of2", resourceCulture);

        public static string ExpectingToCreateNodeForModelComponent => ResourceManager.GetString("ExpectingToCreateNodeForModelComponent", resourceCulture);
    }
}
