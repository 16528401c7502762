using Cognex.Designer.Core;

namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// The startup mode for a recipe.
    /// </summary>
    public enum RecipeStartUpMode
    {
        /// <summary>
        /// Nothing happens.
        /// </summary>
        [DescriptionAttribute(typeof(Properties.Resources), nameof(None))]
        None,

        /// <summary>
        /// The default value. The recipe's last configuration will be restored, if the configuration has not been updated yet.
        /// </summary>
        [DescriptionAttribute(typeof(Properties.Resources), nameof(RestoreLast))]
        RestoreLast,
    }
}
