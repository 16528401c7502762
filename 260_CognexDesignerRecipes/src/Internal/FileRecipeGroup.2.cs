using Cognex.Designer.Core;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.Properties;
using Cognex.Designer.Serialization.Json;
using System.IO;
using System.Linq;


namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// Represents a recipe group whose values can be loaded from and saved to files.
    /// </summary>
    [TypeName("RecipeGroup")]
    public class FileRecipeGroup : RecipeGroup, ITransformableProjectComponent
    {
        private readonly DefaultJsonSerializer _serializer;


        /// <summary>
        /// Loads the recipe from the file.
        /// </summary>
        /// <param name="sourceFileName">The source file name.</param>
        [Published("FileSystem")]
        public void LoadFromFile(string sourceFileName)
        {
            // The stream is disposed before the method returns, so the file is not left locked
            // even if deserialization or applying values throws.
            using (var sourceStream = File.OpenRead(sourceFileName))
            {
                var tmp = DataService.DeserializeConfiguration(sourceStream);
                ApplyValues(tmp.Values, true, false);
            }
        }

        /// <summary>
        /// Saves the recipe to the file.
        /// </summary>
        /// <param name="destinationFilename">The file to save to.</param>
        [Published("FileSystem")]
        public void SaveToFile(string destinationFilename)
        {
            // Values are captured before the destination file is created, so a failure here leaves
            // any existing file untouched.
            var tmp = RecipeConfiguration.Create(GetSystemValues());
            // File.Create truncates an existing file; a failure during serialization can leave it
            // partly written.
            using (var destinationStream = File.Create(destinationFilename))
            {
                DataService.SerializeConfiguration(tmp, destinationStream);
            }
        }

        public void TransformContent(ProjectContent content)
        {
            var ingredients = content.Content[IngredientsProperty] as RecipeIngredient[];
            // Content that does not hold a RecipeIngredient array under this key is left
            // unchanged.
            if (ingredients == null)
            {
                return;
            }
            // The converter is called once per ingredient here, when the array is built.
            var convertedIngredients = ingredients.Select(r => new RecipeIngredient
            {
                TypeId = _recipeConverterProvider.GetConverter().ConvertTypeIdToDeviceTypeId(r.TypeId),
                Address = r.Address,
                Id = r.Id
            }).ToArray();
            // The stored value stays a RecipeIngredient array, so a later cast on this key
            // succeeds.
            content.Content[IngredientsProperty] = convertedIngredients;
        }
    }
}
