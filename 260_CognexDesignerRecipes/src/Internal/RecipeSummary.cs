/*
 * Holds two counts, ingredients and configurations, set once at construction through getter-only
 * properties.
 */
namespace Cognex.Designer.Recipes.Internal
{
  internal class RecipeSummary
  {
    /// <summary>
    /// Ingredients come first, then configurations; values are stored unchecked, so negatives are
    /// kept.
    /// </summary>
    public RecipeSummary(int ingredientCount, int configurationCount)
    {
      IngredientCount = ingredientCount;
      ConfigurationCount = configurationCount;
    }


    public int ConfigurationCount { get; }

    public int IngredientCount { get; }
  }
}
