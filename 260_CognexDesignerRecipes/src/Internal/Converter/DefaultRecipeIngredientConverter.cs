namespace Cognex.Designer.Recipes.Internal.Converter
{
    using System;
    using System.Composition;
    using Cognex.Designer.Recipes.Internal.Data;

    /// <summary>
    /// Default implementation that passes ingredient ids and values through unchanged.
    /// </summary>
    [Export(typeof(IRecipeIngredientConverter))]
    public class DefaultRecipeIngredientConverter : IRecipeIngredientConverter
    {
        /// <inheritdoc/>
        public string GetCdlTypeName(RecipeIngredient ingredient) => ingredient.TypeId;

        /// <inheritdoc/>
        public string ConvertTypeIdToDeviceTypeId(string ingredientId) => ingredientId;

        /// <inheritdoc/>
        public object ConvertValueToDeviceValue(string typeId, object value) => value;

        /// <inheritdoc/>
        public object ConvertValueToDeviceValue(Type type, object value) => value;

        /// <inheritdoc/>
        public object ConvertValueFromDeviceValue(string typeId, object value) => value;
    }
}
