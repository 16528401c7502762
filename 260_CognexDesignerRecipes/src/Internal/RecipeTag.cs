using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// The tag that mirrors one recipe ingredient's value (written by the recipe group, or a recipe,
    /// that owns it when a configuration is loaded); a writable tag held in memory.
    /// </summary>
    public class RecipeTag : ManagedTag
    {
        public RecipeTag(IApplicationComponent owner, Type dataType)
            : base(owner, dataType, false)
        {
        }

        /// <summary>Sets the value and raises the tag's value change.</summary>
        public void SetCurrentValue(object value)
        {
            UpdateValue(value);
        }
    }
}
