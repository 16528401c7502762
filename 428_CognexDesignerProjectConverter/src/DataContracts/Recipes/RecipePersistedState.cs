/*
 * Holds one recipe group (its name, storage mode, storage path and ingredient items) for
 * data-contract serialization under the name RecipeGroup. It turns itself into a ProjectContent
 * for project output through ToSerializableObject. That method first forces StoragePath to match
 * the name-based file name, so the group it hands back always carries that path.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Recipes
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	using Cognex.Designer.ProjectConverter.Core;
	using Cognex.Designer.ProjectConverter.DataContracts.Core;

	using NLog;

	[DataContract(Name = "RecipeGroup")]
	public class RecipePersistedState : ICustomSerializable
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RecipePersistedState()
		{
			// Items starts as an empty array, so a newly constructed group has no null Items.
			this.Items = new RecipeTagItem[0];
		}

		[DataMember(Order = 1)]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 2)]
		public int StorageMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 3)]
		public string StoragePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 4)]
		[Content(contentProperty: "Ingredients")]
		public RecipeTagItem[] Items
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ToSerializableObject()
		{
			// The expected path is "recipe_" followed by Name, so Name "Mix" gives "recipe_Mix"; a
			// null Name gives "recipe_" because string.Concat treats null as empty.
			string fileName = string.Concat("recipe_", this.Name);
			// The comparison ignores case, so a stored "RECIPE_Mix" counts as a match and is kept
			// without a warning.
			if (!string.Equals(this.StoragePath, fileName, StringComparison.OrdinalIgnoreCase))
			{
				Logger.Warn("Invalid storage path {0} for recipe {1}", this.StoragePath, this.Name);
				// The correction changes this instance, which is also the content returned below.
				this.StoragePath = fileName;
			}

			// The group itself is the content, keyed by its Name and carrying the alias
			// RecipeGroup.
			return new ProjectContent(
				localName: this.Name,
				alias: "RecipeGroup",
				content: this);
		}
	}
}
