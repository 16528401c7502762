/*
 * Keeps recipe groups in memory in two dictionaries keyed by group name. One holds each group's
 * ordered list of configuration descriptors (the index); the other maps configuration names to
 * configuration objects. Index and configurations are written by separate calls, SaveGroupIndex
 * and SaveConfiguration, while group removal and group rename touch both maps. Reads pass stored
 * objects through the serializer's DeepClone before returning them, and stream serialization
 * always throws NotSupportedException.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Recipes;
using Cognex.Designer.Serialization.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Recipes.Internal.Data
{
    public class MemoryRecipeDataSerivce : IRecipeDataService
    {
        /// <summary>
        /// Used by ReadConfigMetaData and ReadConfiguration to pass stored objects through
        /// DeepClone before returning them.
        /// </summary>
        private readonly DefaultJsonSerializer serializer = new DefaultJsonSerializer();

        /// <summary>
        /// Group name to descriptor list, in the order last saved; keys use the default
        /// case-sensitive string comparison.
        /// </summary>
        private readonly Dictionary<string, List<RecipeConfigurationDescriptor>> recipeGroups = new Dictionary<string, List<RecipeConfigurationDescriptor>>();

        /// <summary>
        /// Group name to configuration name to configuration; the outer entry is created by the
        /// first SaveConfiguration for a group, whether or not that group has an index.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, RecipeConfiguration>> recipeConfigurations = new Dictionary<string, Dictionary<string, RecipeConfiguration>>();

        /// <summary>
        /// A name missing from either map is skipped, so a second call with the same name has no
        /// effect.
        /// </summary>
        public void RemoveRecipeGroup(string recipeGroupName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (this.recipeGroups.ContainsKey(recipeGroupName))
            {
                this.recipeGroups.Remove(recipeGroupName);
            }

            if (this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                this.recipeConfigurations.Remove(recipeGroupName);
            }
        }

        /// <summary>
        /// A configuration is removed only when its group index lists it: with no index entry or no
        /// matching descriptor, the method returns before the configuration map is touched.
        /// </summary>
        public void RemoveConfiguration(string recipeGroupName, string configurationName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            if (!this.recipeGroups.ContainsKey(recipeGroupName))
            {
                return;
            }

            // The == comparison is case-sensitive, and FirstOrDefault takes the first match, so
            // only one of several same-named descriptors is removed per call.
            var config = this.recipeGroups[recipeGroupName].FirstOrDefault(r => r.Name == configurationName);
            if (config == null)
            {
                return;
            }

            this.recipeGroups[recipeGroupName].Remove(config);

            if (!this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                return;
            }

            if (!this.recipeConfigurations[recipeGroupName].ContainsKey(configurationName))
            {
                return;
            }

            this.recipeConfigurations[recipeGroupName].Remove(configurationName);
        }

        /// <summary>
        /// Returns silently when the names are equal, the group has no configurations, newName is
        /// already taken or oldName is absent; all name comparisons here are case-sensitive.
        /// </summary>
        public void RenameConfiguration(string recipeGroupName, string oldName, string newName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (oldName == null)
            {
                throw new ArgumentNullException(nameof(oldName));
            }

            if (newName == null)
            {
                throw new ArgumentNullException(nameof(newName));
            }

            if (oldName == newName)
            {
                return;
            }

            if (!this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                return;
            }

            var recipeConfigurations = this.recipeConfigurations[recipeGroupName];
            if (recipeConfigurations.ContainsKey(newName))
            {
                return;
            }

            if (!recipeConfigurations.ContainsKey(oldName))
            {
                return;
            }

            var recipeConfiguration = recipeConfigurations[oldName];

            // Validation runs after the silent checks, so an invalid newName for a missing
            // configuration returns without throwing.
            var validationResult = RecipeGroup.ValidateGroupName(newName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, nameof(newName));
            }

            // The same object moves to the new key; newName was checked as free, so Add cannot hit
            // a duplicate key.
            recipeConfigurations.Remove(oldName);
            recipeConfigurations.Add(newName, recipeConfiguration);
        }

        /// <summary>
        /// Returns without change when oldName has no index entry, even if configurations are
        /// stored under it.
        /// </summary>
        public void RenameRecipeGroup(string oldName, string newName)
        {
            if (oldName == null)
            {
                throw new ArgumentNullException(nameof(oldName));
            }

            if (newName == null)
            {
                throw new ArgumentNullException(nameof(newName));
            }

            if (!this.recipeGroups.ContainsKey(oldName))
            {
                return;
            }

            // Renaming "Line1" to "LINE1" counts as no change and returns, so the stored key keeps
            // its original casing.
            if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var validationResult = RecipeGroup.ValidateGroupName(newName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, nameof(newName));
            }

            var recipeGroup = this.recipeGroups[oldName];
            // Add comes before Remove: if newName already names another group, Add throws
            // ArgumentException and the old entry stays in place.
            this.recipeGroups.Add(newName, recipeGroup);
            this.recipeGroups.Remove(oldName);

            if (this.recipeConfigurations.ContainsKey(oldName))
            {
                var recipeConfigurations = this.recipeConfigurations[oldName];
                this.recipeConfigurations.Remove(oldName);
                // Indexer assignment overwrites any configurations already stored under newName.
                this.recipeConfigurations[newName] = recipeConfigurations;
            }
        }

        /// <summary>
        /// Stream-based loading is not offered by this in-memory service; every call throws.
        /// </summary>
        public RecipeConfiguration DeserializeConfiguration(Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns null, not an empty array, for an unknown group; ToArray gives the caller a new
        /// array holding the stored descriptor objects.
        /// </summary>
        public RecipeConfigurationDescriptor[] ReadGroupIndex(string recipeGroupName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (!this.recipeGroups.ContainsKey(recipeGroupName))
            {
                return null;
            }

            return this.recipeGroups[recipeGroupName].ToArray();
        }

        /// <summary>
        /// Null when either the group or the configuration is unknown; otherwise the stored
        /// configuration's MetaData passed through DeepClone.
        /// </summary>
        public RecipeConfigurationMetaData ReadConfigMetaData(string recipeGroupName, string configurationName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            if (!this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                return null;
            }

            if (!this.recipeConfigurations[recipeGroupName].ContainsKey(configurationName))
            {
                return null;
            }

            var configuration = this.recipeConfigurations[recipeGroupName][configurationName].MetaData;
            return this.serializer.DeepClone(configuration);
        }

        /// <summary>
        /// Same lookups and null results as ReadConfigMetaData, but returns the whole configuration
        /// passed through DeepClone.
        /// </summary>
        public RecipeConfiguration ReadConfiguration(string recipeGroupName, string configurationName)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            if (!this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                return null;
            }

            if (!this.recipeConfigurations[recipeGroupName].ContainsKey(configurationName))
            {
                return null;
            }

            var configuration = this.recipeConfigurations[recipeGroupName][configurationName];
            return this.serializer.DeepClone(configuration);
        }

        /// <summary>
        /// Replaces the group's whole index with the given descriptors; an empty array leaves the
        /// group present with no entries.
        /// </summary>
        public void SaveGroupIndex(string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (recipeConfigurations == null)
            {
                throw new ArgumentNullException(nameof(recipeConfigurations));
            }

            // The group name must pass RecipeGroup.ValidateGroupName before anything is stored.
            var validationResult = RecipeGroup.ValidateGroupName(recipeGroupName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, nameof(recipeGroupName));
            }

            if (!this.recipeGroups.ContainsKey(recipeGroupName))
            {
                this.AddGroupIndex(recipeGroupName);
            }

            // Clear then AddRange keeps the same list instance in the dictionary and takes the
            // array's order.
            this.recipeGroups[recipeGroupName].Clear();
            this.recipeGroups[recipeGroupName].AddRange(recipeConfigurations);
        }

        /// <summary>
        /// Creates the group and configuration entries as needed and stores the given object
        /// reference; the group index is left unchanged.
        /// </summary>
        public void SaveConfiguration(string recipeGroupName, string configurationName, RecipeConfiguration configuration)
        {
            if (recipeGroupName == null)
            {
                throw new ArgumentNullException(nameof(recipeGroupName));
            }

            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // Configuration names must pass the same check used for group names; the group name is
            // not validated in this method.
            var validationResult = RecipeGroup.ValidateGroupName(configurationName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, nameof(configurationName));
            }

            if (!this.recipeConfigurations.ContainsKey(recipeGroupName))
            {
                this.recipeConfigurations.Add(recipeGroupName, new Dictionary<string, RecipeConfiguration>());
            }

            if (!this.recipeConfigurations[recipeGroupName].ContainsKey(configurationName))
            {
                this.recipeConfigurations[recipeGroupName].Add(configurationName, null);
            }

            // Replaces any configuration stored earlier under this name.
            this.recipeConfigurations[recipeGroupName][configurationName] = configuration;
        }

        /// <summary>
        /// Writing to a stream is not offered here either; every call throws.
        /// </summary>
        public void SerializeConfiguration(RecipeConfiguration configuration, Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Called only when the group is absent, since Dictionary.Add throws on an existing key.
        /// </summary>
        private void AddGroupIndex(string recipeGroupName)
        {
            this.recipeGroups.Add(recipeGroupName, new List<RecipeConfigurationDescriptor>());
        }
    }
}
