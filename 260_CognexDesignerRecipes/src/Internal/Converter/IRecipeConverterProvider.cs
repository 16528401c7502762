namespace Cognex.Designer.Recipes.Internal.Converter
{
    /// <summary>
    /// Provides methods to get objects implementing IRecipeIngredientConverter.
    /// </summary>
    /// <remarks>
    /// This type-searches for a type implementing this interface, and instantiates the first supporting
    /// one with a public parameterless constructor. If a type doesn't implement IRecipeIngredientConverter, 
    /// and it doesn't have a parameterless constructor, it is not able to be instantiated by the factory.
    /// </remarks>
    public interface IRecipeConverterProvider
    {
        /// <summary>
        /// The default implementation provided by this factory.
        /// </summary>
        IRecipeIngredientConverter DefaultConverter { get; }

        /// <summary>
        /// Discovers and instantiates an object implementing IRecipeIngredientConverter.
        /// </summary>
        IRecipeIngredientConverter GetConverter();
    }
}
