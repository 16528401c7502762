namespace Cognex.Designer.Recipes.Internal
{
    // The recipe explorer nodes' names (no part held these classes; the menu items name
    // Cognex.Designer.Recipes.Internal.Constants).

    /// <summary>Icons of the recipe explorer nodes, in the recipes IDE's resources.</summary>
    internal static class Constants
    {
        public const string Recipe16Plus = "pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Resources/RecipeServiceCategory.ico";
        public const string Recipe16Icon = "pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Resources/RecipeGroup.ico";
    }

    /// <summary>Register names of the recipe components.</summary>
    internal static class CompConstants
    {
        /// <summary>The recipe service, registered under its type name.</summary>
        public const string Recipe = Strings.RecipeServicePath;
    }

    /// <summary>Help topics of the recipe nodes.</summary>
    internal static class HelpTopics
    {
        public const string WorkingWithRecipes = "WorkingWithRecipes.htm";
    }
}
