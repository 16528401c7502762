using Cognex.Designer.Core;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// Generic services needed for recipe content.
    /// </summary>
    public interface IRecipeContent : IApplicationComponent
    {
        /// <summary>
        /// The type of data that this content type represents.
        /// </summary>
        Type DataType { get; }

        /// <summary>
        /// Gets the value represented by this <c>IRecipeContent</c> object.
        /// </summary>
        /// <returns>The value or <c>null</c>.</returns>
        object GetValue();

        /// <summary>
        /// Sets the value for this <c>IRecipeContent</c> object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if value was set, otherwise <c>false</c>.</returns>
        bool SetValue(object value);

        /// <summary>
        /// If <c>true</c>, the recipe service will call SetValue
        /// and pass in a <see cref="System.Runtime.Serialization.StreamingContext"/> to set all of the
        /// of the values at once. This gives the object the chance to set all of the modified values at
        /// once.
        /// </summary>
        bool SupportsBatchUpdate { get; }
    }
}
