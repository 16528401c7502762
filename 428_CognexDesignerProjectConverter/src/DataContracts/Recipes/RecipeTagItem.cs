/*
 * One recipe ingredient: a tag address and a type identifier. Setting TypeID maps the value
 * through SystemTypeResolver.GetNewName, so the stored id is the resolved name.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Recipes
{
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	using Newtonsoft.Json;

	[DataContract(Name = "RecipeIngredient")]
	public class RecipeTagItem
	{
		private string typeId;

		/// <summary>
		/// Json.NET uses the key Address for this property.
		/// </summary>
		[DataMember(Order = 1)]
		[JsonProperty("Address")]
		public string TagName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 2)]
		public string TypeID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.typeId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The mapping runs on every assignment, including when a serializer fills the
				// property, so reading TypeID back may not give the string that was assigned.
				this.typeId = SystemTypeResolver.GetNewName(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecipeTagItem()
		{
		}
	}
}
