using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal.Data
{
    /// <summary>
    /// Holds everything in a RecipeValue except the value itself.
    /// </summary>
    [DataContract(Name = "RecipeValueMetaData")]
    public class RecipeValueMetaData
    {
        private Guid _ingredientId;
        private string _typeId;

        public RecipeValueMetaData()
        {
            
        }

        /// <summary>
        /// Copies both fields from metaData, which must not be null.
        /// </summary>
        public RecipeValueMetaData(RecipeValueMetaData metaData)
        {
            IngredientId = metaData.IngredientId;
            TypeId = metaData.TypeId;
            Address = metaData.Address;
        }

        /// <summary>
        /// Gets or sets to ingredient id this value belongs to
        /// </summary>
        [DataMember(Order=1)]
        public Guid IngredientId
        {
            get { return _ingredientId; }
            set { _ingredientId = value; }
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
        /// Gets or sets the address the value had when it was saved (the metadata sync compares it with the current one).
        /// </summary>
        [DataMember(Order = 3)]
        public string Address { get; set; }

        /// <summary>
        /// Takes the id, type and address from rv, which must not be null, and drops its value.
        /// </summary>
        public static RecipeValueMetaData Create(RecipeValue rv)
        {
            RecipeValueMetaData recipeValueMetaData = new RecipeValueMetaData();

            recipeValueMetaData.IngredientId = rv.IngredientId;
            recipeValueMetaData.TypeId = rv.TypeId;
            recipeValueMetaData.Address = rv.Address;

            return recipeValueMetaData;
        }

    }
}
