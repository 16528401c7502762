/*
 * Carries three identifying fields of a recipe value in a serializable data contract, and Create
 * copies them from a RecipeValue.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.DataContract;
using Cognex.Designer.Serialization.Json;

namespace Cognex.Designer.Recipes.Internal.Data
{
	[DataContract(Name = "RecipeValueMetaData")]
	public class RecipeValueMetaData
	{
		/// <summary>
		/// The Order values fix the sequence of the members in the serialized output.
		/// </summary>
		[DataMember(Order = 1)]
		public Guid IngredientId { get; set; }

		[DataMember(Order = 2)]
		public string TypeId { get; set; }

		[DataMember(Order = 3)]
		public string Address { get; set; }

		/// <summary>
		/// A null rv throws a NullReferenceException when its properties are read.
		/// </summary>
		public static RecipeValueMetaData Create(RecipeValue rv)
		{
			return new RecipeValueMetaData
			{
				IngredientId = rv.IngredientId,
				TypeId = rv.TypeId,
				Address = rv.Address
			};
		}
	}
}
