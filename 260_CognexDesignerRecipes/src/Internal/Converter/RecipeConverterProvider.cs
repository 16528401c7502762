namespace Cognex.Designer.Recipes.Internal.Converter
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    /// <summary>
    /// Helper class to provide converter instance for recipes.
    /// </summary>
    [Export(typeof(IRecipeConverterProvider))]
    public class RecipeConverterProvider : IRecipeConverterProvider
    {
        private readonly IEnumerable<IRecipeIngredientConverter> converters;
        private readonly IRecipeIngredientConverter defaultConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeConverterProvider"/> class.
        /// </summary>
        /// <param name="recipeIngredientConverters">An IEnumerable of RecipeIngredientConverters.</param>
        [ImportingConstructor]
        public RecipeConverterProvider([ImportMany] IEnumerable<IRecipeIngredientConverter> recipeIngredientConverters)
        {
            this.converters = recipeIngredientConverters;
            // Null when no pass-through converter is among the imports, and then GetConverter can
            // return null too.
            this.defaultConverter = this.converters.FirstOrDefault(item => item is DefaultRecipeIngredientConverter);
        }

        /// <summary>
        /// Gets a reference to the default converter that does nothing.
        /// </summary>
        public IRecipeIngredientConverter DefaultConverter => this.defaultConverter;

        /// <summary>
        /// Gets the converter to convert names and units of ingredients in recipes.
        /// </summary>
        /// <returns>null or specific converter.</returns>
        public IRecipeIngredientConverter GetConverter()
        {
            // The sequence is enumerated again on every call and is not cached.
            var specificConverter = (from item in this.converters
                                     where !(item is DefaultRecipeIngredientConverter)
                                     select item).FirstOrDefault();
            // The first registered converter that is not the pass-through one wins, so with
            // several specific converters the result depends on import order. Only when none is
            // registered does the pass-through default come back.
            return specificConverter ?? this.DefaultConverter;
        }
    }
}
