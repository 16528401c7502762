namespace Cognex.Designer.Recipes
{
    /// <summary>
    /// The recipe service's names (no part held this class): the service is registered under its
    /// type name, its recipes under the service's path, as the other services' children are.
    /// </summary>
    internal static class Strings
    {
        public const string RecipeServicePath = "RecipeService";
        public const string RecipeNamePrefix = RecipeServicePath + "/";
    }
}
