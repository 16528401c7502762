/*
 * Records which application produced a set of recipe values, plus per-value metadata.
 * CreateDefault takes the application name and API version from the located ISystemInformation
 * and, when values are given, maps each one through RecipeValueMetaData.Create.
 * GetChildMetaAsIngredients turns that stored metadata back into RecipeIngredient objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Recipes.Internal.Data
{
	[DataContract(Name = "RecipeConfigurationMetaData")]
	public class RecipeConfigurationMetaData
	{
		[DataMember(Order = 1)]
		public string ApplicationType { get; set; }

		[DataMember(Order = 2)]
		public string ApplicationVersion { get; set; }

		[DataMember(Order = 5)]
		public RecipeValueMetaData[] ChildMetaDatas { get; set; }

		public static RecipeConfigurationMetaData CreateDefault(RecipeValue[] values = null)
		{
			var meta = new RecipeConfigurationMetaData
			{
				ApplicationType = Locator.Current.GetInstance<ISystemInformation>().Name,
				ApplicationVersion = Locator.Current.GetInstance<ISystemInformation>().ApiVersion.ToString(),
			};

			if (values != null)
			{
				meta.ChildMetaDatas = values.Select(RecipeValueMetaData.Create).ToArray();
			}

			return meta;
		}

		public IEnumerable<RecipeIngredient> GetChildMetaAsIngredients()
        {
            // The query is deferred, so ChildMetaDatas is read only when the result is enumerated;
            // it must be set by then, either directly or by passing values to CreateDefault.
            return ChildMetaDatas.Select(m => new RecipeIngredient
            {
                TypeId = m.TypeId,
                Id = m.IngredientId,
                Address = m.Address
            });
        }
	}
}
