/*
 * Declares persistence for recipe configurations and recipe groups: serializing and deserializing
 * a configuration to and from a stream, reading, saving, removing and renaming single
 * configurations, reading its metadata, keeping a per-group index of configuration descriptors,
 * and removing or renaming whole groups. Configurations are addressed by group name plus
 * configuration name.
 */
using System.IO;

namespace Cognex.Designer.Recipes.Internal.Data
{
    public interface IRecipeDataService
    {
        /// <summary>
        /// Unlike most members, serialization and saving take the group object rather than a group
        /// name.
        /// </summary>
        void SerializeConfiguration( RecipeConfiguration configuration, Stream stream, RecipeGroup recipeGroup );

        RecipeConfiguration DeserializeConfiguration( Stream stream, string recipeGroupName, string configurationName );

        RecipeConfiguration ReadConfiguration( string recipeGroupName, string configurationName );

        RecipeConfigurationMetaData ReadConfigMetaData( string recipeGroupName, string configurationName );

        void SaveConfiguration( RecipeGroup recipeGroup, RecipeConfiguration configuration );

        void RemoveConfiguration( string recipeGroupName, string configurationName );

        void RenameConfiguration( string recipeGroupName, string oldName, string newName );

        RecipeConfigurationDescriptor[] ReadGroupIndex( string recipeGroupName );

        void SaveGroupIndex( string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations );

        void RemoveRecipeGroup( string recipeGroupName );

        void RenameRecipeGroup( string oldName, string newName );
    }
}
