using System.IO;

namespace Cognex.Designer.Recipes.Internal.Data
{
    /// <summary>
    /// Recipe data service.
    /// </summary>
    public interface IRecipeDataService
    {
        /// <summary>
        /// Deserializes a configuration from the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>The configuration.</returns>
        RecipeConfiguration DeserializeConfiguration(Stream stream);

        /// <summary>
        /// Reads index of configurations.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        RecipeConfigurationDescriptor[] ReadGroupIndex(string recipeGroupName);

        /// <summary>
        /// Reads configuration meta data.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="configurationName">The configuration name.</param>
        /// <returns>The available configuration meta data.</returns>
        RecipeConfigurationMetaData ReadConfigMetaData(string recipeGroupName, string configurationName);

        /// <summary>
        /// Reads configuration.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="configurationName">The configuration name.</param>
        /// <returns>The read configuration.</returns>
        RecipeConfiguration ReadConfiguration(string recipeGroupName, string configurationName);

        /// <summary>
        /// Removes a recipe group.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        void RemoveRecipeGroup(string recipeGroupName);

        /// <summary>
        /// Removes a configuration.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="configurationName">The configuration name.</param>
        void RemoveConfiguration(string recipeGroupName, string configurationName);

        /// <summary>
        /// Renames a recipe group.
        /// </summary>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        void RenameRecipeGroup(string oldName, string newName);

        /// <summary>
        /// Renames a configuration.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        void RenameConfiguration(string recipeGroupName, string oldName, string newName);

        /// <summary>
        /// Writes index of configurations.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="recipeConfigurations">The recipe configurations.</param>
        void SaveGroupIndex(string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations);

        /// <summary>
        /// Writes recipe configuration data.
        /// </summary>
        /// <param name="recipeGroupName">The recipe group name.</param>
        /// <param name="configurationName">The configuration name.</param>
        /// <param name="configuration">The recipe configuration.</param>
        void SaveConfiguration(string recipeGroupName, string configurationName, RecipeConfiguration configuration);

        /// <summary>
        /// Serializes the configuration into a stream.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="stream">The stream.</param>
        void SerializeConfiguration(RecipeConfiguration configuration, Stream stream);
    }
}
