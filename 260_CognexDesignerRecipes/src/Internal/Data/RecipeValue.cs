/*
 * Serializable snapshot of one recipe entry: ingredient id, address, type name and stored value.
 * It can be built from an address and a value, taking the type name from the value's runtime type,
 * or from a RecipeIngredient's current address, type and id.
 */
using System;
using System.Runtime.Serialization;

using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Recipes.Internal.Data
{
	[DataContract(Name = "RecipeValue")]
	public class RecipeValue
	{
		private static readonly ILogger logger = LogManager.GetLogger(typeof(RecipeValue));

		[DataMember(Order = 0)]
		public Guid IngredientId { get; set; }

		/// <summary>
		/// Address is omitted from the output when null.
		/// </summary>
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string Address { get; set; }

		[DataMember(Order = 2)]
		public string TypeId { get; set; }

		[DataMember(Order = 3)]
		public object Value { get; set; }

		public RecipeValue()
		{
			IngredientId = Guid.Empty;
		}

		public RecipeValue(string address, object value) : this()
		{
			Address = address;
			Value = value;
			// Value must be non-null here, because its runtime type is read.
			TypeId = SystemTypeResolver.TypeToName(Value.GetType());
		}

		/// <summary>
		/// Does not chain to this(), but it assigns IngredientId itself.
		/// </summary>
		public RecipeValue(RecipeIngredient ingredient, object value) 
		{
			Address = ingredient.Address;
			Value = value;
			TypeId = ingredient.TypeId;
			IngredientId = ingredient.Id;

		}

		public override string ToString()
		{
			return $"id: {IngredientId}, address: {Address ?? string.Empty}";
		}
	}
}
