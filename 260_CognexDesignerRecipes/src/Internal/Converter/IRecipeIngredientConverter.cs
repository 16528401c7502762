using Cognex.Designer.Recipes.Internal.Data;
using System;
using System.Linq;

namespace Cognex.Designer.Recipes.Internal.Converter
{
    /// <summary>
    /// Convert between representations of recipe ingredients and values.
    /// </summary>
    public interface IRecipeIngredientConverter
    {
        /// <summary>
        /// Determine the .NET type name for a CDL-defined ingredient type.
        /// </summary>
        /// <param name="ingredient">The ingredient.</param>
        /// <returns>The CDL-defined type name.</returns>
        string GetCdlTypeName(RecipeIngredient ingredient);

        /// <summary>
        /// Converts a type ID from the Recipe API to the device's type ID.
        /// </summary>
        /// <param name="ingredientId">The ingredient identifier.</param>
        /// <returns>The device's type ID.</returns>
        string ConvertTypeIdToDeviceTypeId(string ingredientId);

        /// <summary>
        /// Converts recipe ingredient value to a value which can be sent to the device.
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <param name="value">The value.</param>
        object ConvertValueToDeviceValue(string typeId, object value);

        /// <summary>
        /// Converts value to device value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        object ConvertValueToDeviceValue(Type type, object value);

        /// <summary>
        /// Converts a value from the device to a value which can be used by recipes.
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <param name="value">The value.</param>
        object ConvertValueFromDeviceValue(string typeId, object value);
    }
}
