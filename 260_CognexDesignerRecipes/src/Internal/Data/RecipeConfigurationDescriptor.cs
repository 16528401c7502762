/*
 * Data contract named "Recipe" holding a recipe's name, description and an internal last-loaded
 * flag.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal.Data
{
	[DataContract(Name = "Recipe")]
	public class RecipeConfigurationDescriptor
	{
		[DataMember]
		public string Name
		{
			get;
			set;
		}

		[DataMember]
		public string Description { get; set; }
	    
		/// <summary>
		/// The flag is left out of the serialized output while it is false.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		internal bool IsLastLoaded { get; set; }
	}
}
