using System;
using System.Runtime.Serialization;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.Internal.Data
{
    /// <summary>
    /// Defines one piece of data that can be saved or set within the context of a recipe
    /// </summary>
    [DataContract(Name = "RecipeValue")]
    public class RecipeValue
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(RecipeValue));

        private Guid _ingredientId;
        private string _address;
        private string _typeId;
        private object _value;

        /// <summary>
        /// Creates a new RecipeValue with default settings
        /// </summary>
        public RecipeValue()
        {
#pragma warning disable
            // Empty marks a value not yet linked to any ingredient.
            IngredientId = Guid.Empty;
#pragma warning restore
        }

        /// <summary>
        /// Creates a new RecipeValue with setting from another
        /// </summary>
        /// <param name="recipeValue"></param>
        public RecipeValue(RecipeValue recipeValue)
        {
#pragma warning disable
            IngredientId = recipeValue.IngredientId;
            Address = recipeValue.Address;
            TypeId = recipeValue.TypeId;
#pragma warning restore
            // Only the reference to Value is copied, so a mutable value object is shared between
            // the two instances.
            Value = recipeValue.Value;
        }

        /// <summary>
        /// Gets or sets to ingredient id this value belongs to
        /// </summary>
        [DataMember(Order = 0)]
        public Guid IngredientId
        {
            get { return _ingredientId; }
            set { _ingredientId = value; }
        }

        /// <summary>
        /// Gets or sets the address associated with the ingredient
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Gets or sets the typeid 
        /// </summary>
        /// <remarks>
        /// Needed in case of a disconnected tag that becomes connected while the recipe is active.
        /// The TypeId informs what datatype the outside reference is when reconnected.
        /// </remarks>
        [DataMember(Order = 2)]
        public string TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [DataMember(Order = 3)]
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Returns a string representation of this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null address prints as empty; the type and value are left out of the text.
            return string.Format("[IngredientId: {0}, Address: {1}]", IngredientId, Address ?? string.Empty);
        }
    }
}
