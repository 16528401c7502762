/*
 * Keeps recipe groups and their configurations in memory, implementing IRecipeDataService with no
 * file storage. State lives in two dictionaries: one maps each group to its ordered descriptor
 * list, the other maps group name to configuration name to configuration. The remove and
 * group-rename methods update both. SaveConfiguration keeps the caller's object by reference,
 * while reads return deep clones from the JSON serializer, after ResolveValueTypes has coerced
 * each stored value to the type named by its TypeId. The stream-based serialize and deserialize
 * methods throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.Internal.Data
{
	public class MemoryRecipeDataService : IRecipeDataService
	{
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(MemoryRecipeDataService));

		private readonly DefaultJsonSerializer serializer = new DefaultJsonSerializer();

		/// <summary>
		/// Group name to descriptor list. SaveGroupIndex creates and fills entries, and
		/// ReadGroupIndex copies them out.
		/// </summary>
		private readonly Dictionary<string, List<RecipeConfigurationDescriptor>> groupIndexes = new Dictionary<string, List<RecipeConfigurationDescriptor>>();

		/// <summary>
		/// Group name to configuration name to stored configuration. Entries are created
		/// independently of groupIndexes, so a group can exist in one dictionary and not the other.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, RecipeConfiguration>> configurations = new Dictionary<string, Dictionary<string, RecipeConfiguration>>();

		/// <summary>
		/// Drops the group from both dictionaries. A name unknown to either dictionary is ignored
		/// rather than reported.
		/// </summary>
		public void RemoveRecipeGroup(string recipeGroupName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (groupIndexes.ContainsKey(recipeGroupName))
			{
				groupIndexes.Remove(recipeGroupName);
			}

			if (!configurations.ContainsKey(recipeGroupName))
			{
				return;
			}

			configurations.Remove(recipeGroupName);
		}

		public void RemoveConfiguration(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (configurationName == null)
			{
				throw new ArgumentNullException("configurationName");
			}

			// Descriptors are matched by Name. Only the first match is removed, so a duplicated
			// descriptor name leaves later copies in the list.
			if (groupIndexes.ContainsKey(recipeGroupName))
			{
				var recipeConfigurationDescriptor = groupIndexes[recipeGroupName].FirstOrDefault((RecipeConfigurationDescriptor r) => r.Name == configurationName);
				if (recipeConfigurationDescriptor != null)
				{
					groupIndexes[recipeGroupName].Remove(recipeConfigurationDescriptor);
				}
			}

			if (!configurations.ContainsKey(recipeGroupName))
			{
				return;
			}

			if (!configurations[recipeGroupName].ContainsKey(configurationName))
			{
				return;
			}

			configurations[recipeGroupName].Remove(configurationName);
		}

		public void RenameConfiguration(string recipeGroupName, string oldName, string newName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (oldName == null)
			{
				throw new ArgumentNullException("oldName");
			}

			if (newName == null)
			{
				throw new ArgumentNullException("newName");
			}

			// Equal names, a missing group, a taken target or a missing source all return
			// silently; only an invalid new name throws. Descriptors in groupIndexes keep the old
			// name.
			if (oldName == newName)
			{
				return;
			}

			if (!configurations.ContainsKey(recipeGroupName))
			{
				return;
			}

			var dictionary = configurations[recipeGroupName];
			if (dictionary.ContainsKey(newName))
			{
				return;
			}

			if (!dictionary.ContainsKey(oldName))
			{
				return;
			}

			var recipeConfiguration = dictionary[oldName];
			var validationResult = RecipeGroup.ValidateGroupName(newName);
			if (validationResult != ValidationResult.Success)
			{
				throw new ArgumentException(validationResult.ErrorMessage, "newName");
			}

			// The stored object moves to the new key, but its own Name property is not changed
			// here.
			dictionary.Remove(oldName);
			dictionary.Add(newName, recipeConfiguration);
		}

		public void RenameRecipeGroup(string oldName, string newName)
		{
			if (oldName == null)
			{
				throw new ArgumentNullException("oldName");
			}

			if (newName == null)
			{
				throw new ArgumentNullException("newName");
			}

			if (!groupIndexes.ContainsKey(oldName))
			{
				return;
			}

			// The comparison ignores case, so renaming "Parts" to "parts" returns with no change,
			// even though the dictionaries compare keys exactly.
			if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			var validationResult = RecipeGroup.ValidateGroupName(newName);
			if (validationResult != ValidationResult.Success)
			{
				throw new ArgumentException(validationResult.ErrorMessage, "newName");
			}

			// Add runs before Remove. If newName is already a key, Dictionary.Add throws
			// ArgumentException and the old entry stays intact.
			var recipeConfigurationEntries = groupIndexes[oldName];
			groupIndexes.Add(newName, recipeConfigurationEntries);
			groupIndexes.Remove(oldName);

			// Configurations move only after the index has moved. A group that has configurations
			// but no index entry stays under its old name, because of the early return when
			// oldName has no index entry.
			if (!configurations.ContainsKey(oldName))
			{
				return;
			}

			var value = configurations[oldName];
			configurations.Remove(oldName);
			// If configurations already has an entry under newName, the moved configurations
			// overwrite it.
			if (!configurations.ContainsKey(newName))
			{
				configurations.Add(newName, null);
			}

			configurations[newName] = value;
		}

		public RecipeConfiguration DeserializeConfiguration(Stream stream, string recipeGroupName, string configurationName)
		{
			throw new NotSupportedException();
		}

		public RecipeConfigurationDescriptor[] ReadGroupIndex(string recipeGroupName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (!groupIndexes.ContainsKey(recipeGroupName))
			{
				return null;
			}

			// ToArray gives the caller a new array, so changing it leaves the stored list alone,
			// though the descriptor objects are shared.
			return groupIndexes[recipeGroupName].ToArray();
		}

		public RecipeConfigurationMetaData ReadConfigMetaData(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (configurationName == null)
			{
				throw new ArgumentNullException("configurationName");
			}

			if (!configurations.ContainsKey(recipeGroupName))
			{
				return null;
			}

			if (!configurations[recipeGroupName].ContainsKey(configurationName))
			{
				return null;
			}

			// The clone keeps caller edits to the returned metadata from reaching the stored
			// configuration.
			var metaData = configurations[recipeGroupName][configurationName].MetaData;
			return serializer.DeepClone(metaData);
		}

		public RecipeConfiguration ReadConfiguration(string recipeGroupName, string configurationName)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (configurationName == null)
			{
				throw new ArgumentNullException("configurationName");
			}

			if (!configurations.ContainsKey(recipeGroupName))
			{
				return null;
			}

			if (!configurations[recipeGroupName].ContainsKey(configurationName))
			{
				return null;
			}

			var configuration = configurations[recipeGroupName][configurationName];
			// Resolution runs on the stored object before cloning, so the conversions stay in
			// memory and later reads see the converted values.
			ResolveValueTypes(recipeGroupName, configuration);
			return serializer.DeepClone(configuration);
		}

		public void SaveGroupIndex(string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations)
		{
			if (recipeGroupName == null)
			{
				throw new ArgumentNullException("recipeGroupName");
			}

			if (recipeConfigurations == null)
			{
				throw new ArgumentNullException("recipeConfigurations");
			}

			var validationResult = RecipeGroup.ValidateGroupName(recipeGroupName);
			if (validationResult != ValidationResult.Success)
			{
				throw new ArgumentException(validationResult.ErrorMessage, "recipeGroupName");
			}

			// The first save creates an empty list. Its contents are then replaced wholesale, so
			// passing an empty array clears the index but keeps the group key.
			if (!groupIndexes.ContainsKey(recipeGroupName))
			{
				AddGroup(recipeGroupName);
			}

			groupIndexes[recipeGroupName].Clear();
			groupIndexes[recipeGroupName].AddRange(recipeConfigurations);
		}

		public void SaveConfiguration(RecipeGroup recipeGroup, RecipeConfiguration configuration)
		{
			if (recipeGroup == null)
			{
				throw new ArgumentNullException("recipeGroup");
			}

			if (configuration == null)
			{
				throw new ArgumentNullException("configuration.Name");
			}

			if (configuration.Name == null)
			{
				throw new ArgumentNullException("configuration.Name", "configuration");
			}

			// The configuration name goes through the same ValidateGroupName check used for group
			// names.
			var validationResult = RecipeGroup.ValidateGroupName(configuration.Name);
			if (validationResult != ValidationResult.Success)
			{
				throw new ArgumentException(validationResult.ErrorMessage, "configurationName");
			}

			// recipeGroup.Name is not validated here. The group's entry is created on its first
			// saved configuration.
			if (!configurations.ContainsKey(recipeGroup.Name))
			{
				configurations.Add(recipeGroup.Name, new Dictionary<string, RecipeConfiguration>());
			}

			if (!configurations[recipeGroup.Name].ContainsKey(configuration.Name))
			{
				configurations[recipeGroup.Name].Add(configuration.Name, null);
			}

			// Stores the caller's own object, not a copy, so the caller's later changes show up in
			// subsequent reads. Saving again under the same name replaces the entry.
			configurations[recipeGroup.Name][configuration.Name] = configuration;
		}

		public void SerializeConfiguration(RecipeConfiguration configuration, Stream stream, RecipeGroup recipeGroup)
		{
			throw new NotSupportedException();
		}

		private void AddGroup(string recipeGroupName)
		{
			groupIndexes.Add(recipeGroupName, new List<RecipeConfigurationDescriptor>());
		}

		private void ConvertLargeObjectValue(ILargeObjectConverter converter, LargeObject largeObjectValue, RecipeValue value)
		{
			if (converter == null)
			{
				throw new ArgumentNullException("converter");
			}

			if (largeObjectValue == null)
			{
				throw new ArgumentNullException("largeObjectValue");
			}

			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			// The type is resolved before the try, so a failure here escapes the fallback below.
			var type = SystemTypeResolver.TypeFromName(value.TypeId);
			try
			{
				// Only a LargeObjectValue carries Data to convert. Any other LargeObject subtype
				// throws inside the try and takes the fallback path.
				var largeObjectValue2 = largeObjectValue as LargeObjectValue;
				if (largeObjectValue2 != null)
				{
					value.Value = converter.ToObject(type, largeObjectValue2.Data);
				}
				else
				{
					throw new NotSupportedException(string.Format("{0} isn't supported", largeObjectValue.GetType()));
				}
			}
			catch (Exception exception)
			{
				Logger.WarnException("LargeObject conversion error.", exception);
				value.Value = ConvertEx.ChangeType(null, type, null, false);
			}
		}

		/// <summary>
		/// Walks each value in order. A LargeObject goes through the default converter when
		/// CanConvert accepts its DataType; otherwise a warning naming group.address is logged and
		/// the value is kept. Plain values whose runtime type differs from the TypeId type are
		/// converted in place.
		/// </summary>
		private void ResolveValueTypes(string recipeGroupName, RecipeConfiguration configuration)
		{
			var converter = LargeObjectConverters.DefaultConverter;
			var array = configuration.Values;
			var i = 0;
			while (i < array.Length)
			{
				var recipeValue = array[i];
				var largeObject = recipeValue.Value as LargeObject;
				if (largeObject != null)
				{
					if (converter.CanConvert(largeObject.DataType))
					{
						ConvertLargeObjectValue(converter, largeObject, recipeValue);
					}
					else
					{
						Logger.Warn("Value conversion of " + recipeGroupName + "." + recipeValue.Address + " to large object type is not supported.");
					}
				}
				else
				{
					var type = SystemTypeResolver.TypeFromName(recipeValue.TypeId);
					// Null values are skipped, and conversion is tried only on a type mismatch,
					// such as a value held as string "5" while TypeId names Int32. A failed
					// conversion is logged and leaves the value unchanged.
					if (recipeValue.Value != null)
					{
						if (type != recipeValue.Value.GetType())
						{
							try
							{
								recipeValue.Value = ConvertEx.ChangeType(recipeValue.Value, type, null, false);
							}
							catch (Exception exception)
							{
								Logger.WarnException("Recipe data was damaged: ", exception);
							}
						}
					}
				}

				i++;
			}
		}
	}
}
