namespace Cognex.Designer.Recipes.Internal.Data
{
	/// <summary>
	/// The names of the files that <see cref="FileRecipeDataService"/> writes into a recipe group's folder.
	/// </summary>
	internal static class RecipeSerializerSettings
	{
		/// <summary>The extension of a recipe configuration file (the group index uses it too).</summary>
		public const string PFileExtension = ".json";

		/// <summary>The name (without extension) of a recipe group's index file.</summary>
		public const string PIndexFileName = "index";

		/// <summary>The extension of an ingredient file saved by reference.</summary>
		public const string PIngredientFileExtension = ".dat";

		/// <summary>An ingredient file's name: {0} the ingredient id (braces format), {1} its address.</summary>
		public const string PIngredientFileNameFormat = "{0:B}{1}" + PIngredientFileExtension;
	}
}
