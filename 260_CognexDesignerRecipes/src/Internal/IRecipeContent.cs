/*
 * Describes a recipe value as an application component with typed get and set access.
 */
using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.Recipes.Internal
{
    public interface IRecipeContent : IApplicationComponent
    {
        Type DataType { get; }

        bool SupportsBatchUpdate { get; }

        object GetValue();

        bool SetValue(object value);
    }
}
