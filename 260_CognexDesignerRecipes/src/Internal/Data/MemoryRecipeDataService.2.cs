using Cognex.Designer.Core.Localization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Data;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Recipes.Data;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Cognex.Designer.Recipes.Internal.Data
{
  /// <summary>
  /// Holds recipe groups in two separate maps: the group index (descriptors per group) and the
  /// stored configurations (per group, keyed by name). The two are updated independently, so a
  /// group can be present in one map and absent from the other.
  /// </summary>
  public class MemoryRecipeDataService : IRecipeDataService
  {
    public void RemoveRecipeGroup(string recipeGroupName)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      // Removing an unknown group is a no-op; both maps are cleared of the name independently.
      if (_recipeGroupsData.ContainsKey(recipeGroupName))
        _recipeGroupsData.Remove(recipeGroupName);
      if (_recipeConfigurationValuesData.ContainsKey(recipeGroupName))
        _recipeConfigurationValuesData.Remove(recipeGroupName);
    }

    /// <summary>
    /// Removes given configuration from recipe group.
    /// </summary>
    /// <param name="recipeGroupName">The name of the recipe group containing recipe specified.</param>
    /// <param name="configurationName">The configuration name to be removed.</param> 
    public void RemoveConfiguration(string recipeGroupName, string configurationName)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      if (configurationName == null)
        throw new ArgumentNullException(nameof(configurationName));

      // Nothing happens unless the descriptor exists in the index; a stored configuration whose
      // name has no descriptor is left in place.
      if (!_recipeGroupsData.ContainsKey(recipeGroupName))
        return;
      var metaData = _recipeGroupsData[recipeGroupName].FirstOrDefault(r => r.Name == configurationName);
      if (metaData == null)
        return;
      _recipeGroupsData[recipeGroupName].Remove(metaData);
      if (_recipeConfigurationValuesData.ContainsKey(recipeGroupName))
        _recipeConfigurationValuesData[recipeGroupName].Remove(configurationName);
    }

    /// <summary>
    /// Renames given configuration in a recipe group.
    /// </summary>
    /// <param name="recipeGroupName">The name of the recipe group containing recipe specified.</param>
    /// <param name="oldName">The old configuration name to be replaced.</param>
    /// <param name="newName">The new configuration name for the configuration.</param>     
    public void RenameConfiguration(string recipeGroupName, string oldName, string newName)
    {
      // Validate the recipe group name.
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));

      // Validate the configuration names
      if (oldName == null)
        throw new ArgumentNullException(nameof(oldName));
      if (newName == null)
        throw new ArgumentNullException(nameof(newName));

      // Validate that oldname != newname
      if (oldName == newName)
        return;

      // Renaming only touches stored configurations, never the group index, so descriptors keep
      // the old name.
      if (!_recipeConfigurationValuesData.ContainsKey(recipeGroupName))
        return;
      var configs = _recipeConfigurationValuesData[recipeGroupName];

      // An existing target name wins: the rename is silently skipped rather than overwriting that
      // configuration.
      if (configs.ContainsKey(newName))
        return;

      //replace the configuration
      if (configs.ContainsKey(oldName))
      {
        var configData = configs[oldName];
        // Configuration names go through the same rule as group names. The check runs only when
        // the old name exists, so a bad new name for a missing configuration passes without error.
        var nameValidationResult = RecipeGroup.ValidateGroupName(newName);
        if (nameValidationResult != ValidationResult.Success)
          throw new ArgumentException(nameValidationResult.ErrorMessage, nameof(newName));
        // Remove before Add so the entry moves to the new key; Add would throw if the key were
        // still present.
        configs.Remove(oldName);
        configs.Add(newName, configData);
      }
    }

    /// <summary>
    /// Renames a recipe group
    /// </summary>
    /// <param name="oldName">old name of the recipe group</param>
    /// <param name="newName">new name of the recipe group</param>       
    public void RenameRecipeGroup(string oldName, string newName)
    {
      if (oldName == null)
        throw new ArgumentNullException(nameof(oldName));
      if (newName == null)
        throw new ArgumentNullException(nameof(newName));
      if (!_recipeGroupsData.ContainsKey(oldName))
        return;
      // The comparison ignores case, so a case-only rename such as "Recipe" to "recipe" is dropped
      // and the group keeps its old key.
      if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
        return;

      var nameValidationResult = RecipeGroup.ValidateGroupName(newName);
      if (nameValidationResult != ValidationResult.Success)
        throw new ArgumentException(nameValidationResult.ErrorMessage, nameof(newName));

      var metaData = _recipeGroupsData[oldName];
      // Add throws if a group with newName already exists in the index, and that happens before
      // the configuration map is touched.
      _recipeGroupsData.Add(newName, metaData);
      _recipeGroupsData.Remove(oldName);

      if (!_recipeConfigurationValuesData.ContainsKey(oldName))
        return;

      var recipes = _recipeConfigurationValuesData[oldName];
      _recipeConfigurationValuesData.Remove(oldName);
      // The indexer is used here, so an existing configuration set under newName is overwritten.
      _recipeConfigurationValuesData[newName] = recipes;
    }

    /// <summary>
    /// Returns an array of <see cref="RecipeConfigurationDescriptor"/> instances for the requested recipe group.
    /// <remarks>If the recipe group is unknown, returns null.</remarks>
    /// </summary>
    /// <param name="recipeGroupName">The name of the recipe group to read the index for.</param>
    /// <returns>An array of all recipe configurations in the <see cref="RecipeGroup"/>.</returns>
    public RecipeConfigurationDescriptor[] ReadGroupIndex(string recipeGroupName)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      if (!_recipeGroupsData.ContainsKey(recipeGroupName))
        return null;
      // Returns a new array, but the descriptors are the stored instances and are not cloned.
      return _recipeGroupsData[recipeGroupName].ToArray();
    }

    /// <summary>
    /// Returns an instance of <see cref="RecipeConfigurationMetaData"/> for the requested recipe configuration.
    /// </summary>
    /// <param name="recipeGroupName">Name of the recipe group containing recipe specified.</param>
    /// <param name="configurationName">The name of the configuration to be read.</param>
    /// <returns>An instance of <see cref="RecipeConfigurationMetaData"/>.</returns>
    public RecipeConfigurationMetaData ReadConfigMetaData(string recipeGroupName, string configurationName)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      if (configurationName == null)
        throw new ArgumentNullException(nameof(configurationName));

      if (!(_recipeConfigurationValuesData.ContainsKey(recipeGroupName) &&
            _recipeConfigurationValuesData[recipeGroupName].ContainsKey(configurationName)))
      {
        return null;
      }

      var metaData = _recipeConfigurationValuesData[recipeGroupName][configurationName].MetaData;
      // Returns a deep copy so callers cannot change the stored metadata.
      return _serializer.DeepClone(metaData);
    }

    /// <summary>
    /// Returns an instance of <see cref="RecipeConfiguration"/> for the requested recipe configuration.
    /// </summary>
    /// <param name="recipeGroupName">Name of the recipe group containing recipe specified.</param>
    /// <param name="configurationName">The name of the configuration to be read.</param>
    /// <returns>An instance of <see cref="RecipeConfiguration"/>.</returns>
    public RecipeConfiguration ReadConfiguration(string recipeGroupName, string configurationName)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      if (configurationName == null)
        throw new ArgumentNullException(nameof(configurationName));

      if (!(_recipeConfigurationValuesData.ContainsKey(recipeGroupName) &&
            _recipeConfigurationValuesData[recipeGroupName].ContainsKey(configurationName)))
      {
        return null;
      }

      RecipeConfiguration data = _recipeConfigurationValuesData[recipeGroupName][configurationName];
      // Converts the stored values in place before cloning, so the stored configuration itself
      // keeps the converted types across later reads.
      CheckValuesTypes(recipeGroupName, data);

      // A deep copy keeps caller edits from reaching the stored configuration.
      return _serializer.DeepClone(data);
    }

    /// <summary>
    /// Replaces the recipe group index with the given index.
    /// <remarks>The assumption: New configurations are not added here. Only rename and remove operations.</remarks>
    /// </summary>
    /// <param name="recipeGroupName">The name of the recipe group to save the index for.</param>
    /// <param name="recipeConfigurations">The index containing recipe group name and list of configurations.</param>
    public void SaveGroupIndex(string recipeGroupName, RecipeConfigurationDescriptor[] recipeConfigurations)
    {
      if (recipeGroupName == null)
        throw new ArgumentNullException(nameof(recipeGroupName));
      if (recipeConfigurations == null)
        throw new ArgumentNullException(nameof(recipeConfigurations));
      var nameValidationResult = RecipeGroup.ValidateGroupName(recipeGroupName);
      if (nameValidationResult != ValidationResult.Success)
        throw new ArgumentException(nameValidationResult.ErrorMessage, nameof(recipeGroupName));

      // The stored list is cleared and refilled rather than replaced; an empty array leaves the
      // group present with no configurations.
      if (!_recipeGroupsData.ContainsKey(recipeGroupName))
        AddRecipeGroup(recipeGroupName);
      else
        _recipeGroupsData[recipeGroupName].Clear();

      _recipeGroupsData[recipeGroupName].AddRange(recipeConfigurations);
    }

    /// <summary>
    /// Writes a recipe configuration.
    /// </summary>
    /// <param name="recipeGroup">Recipe group containing recipe specified.</param>
    /// <param name="configuration">The recipe configuration to be written.</param>
    public void SaveConfiguration(RecipeGroup recipeGroup, RecipeConfiguration configuration)
    {
      if (recipeGroup == null)
        throw new ArgumentNullException(nameof(recipeGroup));
      if (configuration == null)
        throw new ArgumentNullException(nameof(configuration));
      // A missing name is reported as a null configuration argument, using the message for
      // unvalidated data objects.
      if (configuration.Name == null)
        throw new ArgumentNullException(nameof(configuration), Resources.NotValidatedDataObject);
      var nameValidationResult = RecipeGroup.ValidateGroupName(configuration.Name);
      if (nameValidationResult != ValidationResult.Success)
        throw new ArgumentException(nameValidationResult.ErrorMessage, "configurationName");
      if (!_recipeConfigurationValuesData.ContainsKey(recipeGroup.Name))
        _recipeConfigurationValuesData.Add(recipeGroup.Name, new Dictionary<string, RecipeConfiguration>());
      // Ensures the key exists, then assigns, so saving under an existing name replaces that
      // configuration. The instance is stored by reference without copying, and the group index is
      // not updated.
      if (!_recipeConfigurationValuesData[recipeGroup.Name].ContainsKey(configuration.Name))
        _recipeConfigurationValuesData[recipeGroup.Name].Add(configuration.Name, null);

      _recipeConfigurationValuesData[recipeGroup.Name][configuration.Name] = configuration;
    }

    #region Private methods

    private void AddRecipeGroup(string recipeGroupName)
    {
      _recipeGroupsData.Add(recipeGroupName, new List<RecipeConfigurationDescriptor>());
    }


    private static void ConvertLargeObjectValue(ILargeObjectConverter converter, LargeObject valueFromFile,
      RecipeValue value)
    {
      if (converter == null)
        throw new ArgumentNullException(nameof(converter));
      if (valueFromFile == null)
        throw new ArgumentNullException(nameof(valueFromFile));
      if (value == null)
        throw new ArgumentNullException(nameof(value));

      Type type = SystemTypeResolver.TypeFromName(value.TypeId);

      // Any failure, including an unsupported large-object kind, falls back to the default value
      // of the declared type instead of propagating.
      try
      {
        if (!(valueFromFile is LargeObjectValue lor))
        {
          throw new NotSupportedException(string.Format(Resources.LargeObjectValueUnsupported,
            valueFromFile.GetType()));
        }


        value.Value = converter.ToObject(type, lor.Data);
      }
      catch (Exception e)
      {
        _logger.WarnException(Resources.ConvertLargeObjectToRecipeValueFailed, e);
        // Converting null gives the declared type's default value when conversion fails.
        value.Value = ConvertEx.ChangeType(null, type);
      }
    }

    /// <summary>
    /// Brings each value to its declared type. Plain values are changed with ConvertEx, and large
    /// objects are decoded through the default converter.
    /// </summary>
    private void CheckValuesTypes(string recipeGroupName, RecipeConfiguration recipeConfigurationValue)
    {
      var converter = LargeObjectConverters.DefaultConverter;
      var valuesFromFile = recipeConfigurationValue.Values;

      for (int i = 0; i < valuesFromFile.Length; ++i)
      {
        RecipeValue value = valuesFromFile[i];

        // Plain values are converted to their declared type
        if (!(value.Value is LargeObject valueFromFile))
        {
          Type type = SystemTypeResolver.TypeFromName(value.TypeId);
          // Null values and values already of the declared type are left as they are.
          if (value.Value == null || type == value.Value.GetType())
            continue;

          try
          {
            // On failure the original value is kept and only a warning is logged.
            value.Value = ConvertEx.ChangeType(value.Value, type, null, false);
          }
          catch (Exception e)
          {
            _logger.WarnException("Recipe value could not be converted to its declared type.", e);
          }
          continue;
        }

        // Large objects of a kind the converter cannot handle are logged and replaced with null.
        if (!converter.CanConvert(valueFromFile.DataType))
        {
          value.Value = null;
          _logger.Warn("Recipe " + recipeGroupName + ": Unknown large object is replaced with null; Recipe parameter '" +
                       value.Address + "'");
          continue;
        }

        ConvertLargeObjectValue(converter, valueFromFile, value);
      }
    }

    #endregion

    public MemoryRecipeDataService()
    {
      _serializer = new DefaultJsonSerializer();
      _recipeGroupsData = new Dictionary<string, List<RecipeConfigurationDescriptor>>();
      _recipeConfigurationValuesData = new Dictionary<string, Dictionary<string, RecipeConfiguration>>();
    }

    static MemoryRecipeDataService()
    {
      _logger = LogManager.GetLogger(typeof(MemoryRecipeDataService));
    }

    private readonly DefaultJsonSerializer _serializer;
    private readonly Dictionary<string, List<RecipeConfigurationDescriptor>> _recipeGroupsData;

    private readonly Dictionary<string, Dictionary<string, RecipeConfiguration>> _recipeConfigurationValuesData;
    private static readonly ILogger _logger;
  }
}
