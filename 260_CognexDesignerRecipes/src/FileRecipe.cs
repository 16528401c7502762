/*
 * Stores recipe tag values as JSON files in a per-recipe folder and keeps a JSON list of named
 * configurations beside them. SaveConfiguration writes the current tag values to "<name>.json",
 * records the name and description in an in-memory dictionary and rewrites "Recipes.json".
 * LoadConfiguration reads a named file back into the tags. Once registration completes,
 * LoadFileRecipe fills the dictionary from "Recipes.json", converting a ".cognexrecipe" list first
 * if only that exists. Every change to the list also goes to AvailableRecipes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Implementation;
using Cognex.Designer.Recipes.Data;
using Cognex.Designer.Serialization.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Recipes
{
	[TypeName("RecipeGroup")]
	public class FileRecipe : Recipe
	{
		private static readonly Logger logger = SystemLog.GetCurrentClassLogger();

		/// <summary>
		/// Maps configuration names to their entries; it is filled from "Recipes.json" and
		/// rewritten to that file after each save or remove.
		/// </summary>
		private readonly Dictionary<string, RecipeConfiguration> configurationDictionary;

		private readonly DefaultJsonSerializer jsonSerializer;

		/// <summary>
		/// For a recipe named "Line1" this is "Recipes/Recipes/Line1"; AbsoluteFilePath passes it
		/// to HostEnvironment.ConvertToAbsoluteFilePath.
		/// </summary>
		public string StoragePath => Path.Combine("Recipes", "Recipes", Name);

		public string AbsoluteFilePath => HostEnvironment.ConvertToAbsoluteFilePath(StoragePath);

		[Published]
		public void LoadFromFile(string sourceFileName)
		{
			// If the JSON file is absent but a ".cognexrecipe" file with the same base name
			// exists, that file is converted to the JSON path first. If neither exists,
			// File.OpenRead throws FileNotFoundException.
			if (!File.Exists(sourceFileName))
			{
				string text = Path.ChangeExtension(sourceFileName, ".cognexrecipe");
				if (File.Exists(text))
				{
					ConversionTool.ConvertRecipe(text, sourceFileName);
				}
			}
			using (FileStream source = File.OpenRead(sourceFileName))
			{
				// Each deserialized address and value pair is applied to the matching tag by
				// SetValues.
				SetValues(jsonSerializer.Deserialize<RecipeValue[]>(source));
			}
		}

		[Published]
		public void SaveToFile(string destinationFilename)
		{
			using (FileStream target = File.Create(destinationFilename))
			{
				jsonSerializer.Serialize(GetCurrentRecipeValues(), target);
			}
		}

		protected override bool ContainsConfiguration(string configurationName)
		{
			return configurationDictionary.ContainsKey(configurationName);
		}

		/// <summary>
		/// Names not in the dictionary raise ArgumentException before any file is read.
		/// </summary>
		protected override void LoadConfiguration(string configurationName, ref string description)
		{
			if (!configurationDictionary.ContainsKey(configurationName))
			{
				throw new ArgumentException("configurationName");
			}
			description = configurationDictionary[configurationName].Description;
			LoadFromFile(ComposeFilePath(configurationName));
		}

		protected override void RemoveConfiguration(string name)
		{
			// Only the list entry goes; the configuration's ".json" values file stays on disk. An
			// unknown name still causes the list to be rewritten.
			configurationDictionary.Remove(name);
			SerializeConfiguration();
		}

		protected override void SaveConfiguration(string configurationName, string description)
		{
			// "Recipes" is refused, case-insensitively, because ComposeFilePath("Recipes") is the
			// configuration list file and saving under that name would overwrite it.
			if (string.Equals(configurationName, "Recipes", StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("configurationName");
			}
			// Values are written before the list is touched, so if this write throws, the
			// dictionary and "Recipes.json" stay unchanged.
			SaveToFile(ComposeFilePath(configurationName));
			if (configurationDictionary.ContainsKey(configurationName))
			{
				RecipeConfiguration recipeConfiguration = new RecipeConfiguration();
				recipeConfiguration.Name = configurationName;
				recipeConfiguration.Description = description;
				configurationDictionary[configurationName] = recipeConfiguration;
			}
			else
			{
				RecipeConfiguration recipeConfiguration = new RecipeConfiguration();
				recipeConfiguration.Name = configurationName;
				recipeConfiguration.Description = description;
				RecipeConfiguration value = recipeConfiguration;
				configurationDictionary.Add(configurationName, value);
			}
			SerializeConfiguration();
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// The configuration list is read only after the base registration has run.
			LoadFileRecipe();
		}

		private RecipeValue[] GetCurrentRecipeValues()
		{
			List<RecipeValue> list = new List<RecipeValue>();
			LargeObjectValueTable largeObjectValueTable = new LargeObjectValueTable(LargeObjectConverters.DefaultConverter);
			foreach (KeyValuePair<string, RecipeTagItem> item in TagsInRecipe)
			{
				object obj = item.Value.CurrentValue;
				// Null values are kept as they are. Values the default large-object converter
				// accepts are replaced by what StoreObject returns for the tag's address.
				if (obj != null && LargeObjectConverters.DefaultConverter.CanConvert(obj.GetType()))
				{
					obj = largeObjectValueTable.StoreObject(item.Key, obj);
				}
				list.Add(new RecipeValue
				{
					Address = item.Key,
					Value = obj
				});
			}
			return list.ToArray();
		}

		private void SetValues(RecipeValue[] values)
		{
			LargeObjectValueTable largeObjectValueTable = null;
			// Addresses with no matching tag are skipped. The large-object table is created only
			// when the first LargeObject value appears.
			for (int i = 0; i < values.Length; i++)
			{
				RecipeValue recipeValue = values[i];
				if (TagsInRecipe.ContainsKey(recipeValue.Address))
				{
					if (!(recipeValue.Value is LargeObject largeObject))
					{
						TagsInRecipe[recipeValue.Address].CurrentValue = recipeValue.Value;
					}
					else
					{
						if (largeObjectValueTable == null)
						{
							largeObjectValueTable = new LargeObjectValueTable(LargeObjectConverters.DefaultConverter);
						}
						TagsInRecipe[recipeValue.Address].CurrentValue = largeObjectValueTable.GetValue(largeObject);
					}
				}
			}
		}

		private void LoadFileRecipe()
		{
			string tagsFile = ComposeFilePath("Recipes");
			if (!Directory.Exists(AbsoluteFilePath))
			{
				Directory.CreateDirectory(AbsoluteFilePath);
			}
			string legacyFile = Path.ChangeExtension(tagsFile, ".cognexrecipe");
			// A legacy list is converted only when no JSON list exists, so an existing
			// "Recipes.json" is never overwritten here.
			if (!File.Exists(tagsFile) && File.Exists(legacyFile))
			{
				ConversionTool.ConvertRecipeList(legacyFile, tagsFile);
			}
			if (!File.Exists(tagsFile))
			{
				return;
			}
			using (FileStream fileStream = File.OpenRead(tagsFile))
			{
				RecipeConfiguration[] array = jsonSerializer.Deserialize<RecipeConfiguration[]>(fileStream);
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						RecipeConfiguration recipeConfiguration = array[i];
						// On a duplicate name the first entry is kept. AvailableRecipes still
						// receives the array as read, duplicates included.
						if (configurationDictionary.ContainsKey(recipeConfiguration.Name))
						{
							logger.Warn("Duplicate recipe configurations found: " + recipeConfiguration.Name);
						}
						else
						{
							configurationDictionary.Add(recipeConfiguration.Name, recipeConfiguration);
						}
					}
					AvailableRecipes.UpdateConfigurations(array);
				}
				else
				{
					AvailableRecipes.UpdateConfigurations(new RecipeConfiguration[0]);
				}
			}
		}

		private string ComposeFilePath(string configurationName)
		{
			// Configuration "Setup" of recipe "Line1" maps to "<absolute
			// Recipes/Recipes/Line1>/Setup.json".
			return Path.Combine(AbsoluteFilePath, configurationName + ".json");
		}

		private void WriteConfigurations(RecipeConfiguration[] configurations)
		{
			using (FileStream target = File.Create(ComposeFilePath("Recipes")))
			{
				jsonSerializer.Serialize(configurations, target);
			}
		}

		private void SerializeConfiguration()
		{
			// The list is written in the dictionary's enumeration order and then passed to
			// AvailableRecipes, so the file and AvailableRecipes get the same entries.
			RecipeConfiguration[] array = Enumerable.ToArray(configurationDictionary.Values);
			WriteConfigurations(array);
			AvailableRecipes.UpdateConfigurations(array);
		}
	}
}
