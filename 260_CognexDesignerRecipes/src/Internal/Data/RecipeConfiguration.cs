/*
 * Holds one named recipe configuration, its metadata and its values, as a data contract. Create
 * builds one whose metadata is defaulted from the given values.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal.Data
{
	[DataContract(Name = "RecipeConfiguration")]
	public class RecipeConfiguration
	{
		private RecipeConfigurationMetaData metaData;

		private RecipeValue[] values;

		private string name;

		public static RecipeConfiguration Create(string configurationName, RecipeValue[] recipeValues)
		{
			return new RecipeConfiguration
			{
				Name = configurationName,
				MetaData = RecipeConfigurationMetaData.CreateDefault(recipeValues),
				Values = recipeValues
			};
		}

		/// <summary>
		/// Order places MetaData before Values in serialized output.
		/// </summary>
		[DataMember(Order = 1)]
		public RecipeConfigurationMetaData MetaData
		{
			get
			{
				return metaData;
			}
			set
			{
				metaData = value;
			}
		}

		[DataMember(Order = 2)]
		public RecipeValue[] Values
		{
			get
			{
				return values;
			}
			set
			{
				values = value;
			}
		}

		/// <summary>
		/// Name has no DataMember attribute, so data-contract serialization leaves it out.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
