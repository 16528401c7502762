using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Recipes.Internal.Data;

namespace Cognex.Designer.Recipes.Internal
{
    public abstract partial class RecipeGroup
    {
        /// <summary>
        /// Creates the tag of an ingredient, registered under "TagWrapper/address" (the name that a
        /// rename gives it); only value types and strings get one.
        /// </summary>
        private void CreateTagFromIngredient(RecipeIngredient ingredient)
        {
            Type type;
            try
            {
                type = SystemTypeResolver.TypeFromName(ingredient.TypeId);
            }
            catch (Exception ex)
            {
                logger.Warn("RecipeGroup: no type named {0}: {1}", ingredient.TypeId ?? "null", ex.Message);
                return;
            }

            if (type == null || !(type.IsValueType || type == typeof(string)))
            {
                return;
            }

            var tag = new RecipeTag(this, type);
            Host.Register.RegisterComponent(tag, "TagWrapper/" + ingredient.Address, this);
            Host.Tags.AddTag(tag, TagCreationOption.None);
            recipeTags.Add(ingredient.Id, tag);
        }
    }
}
