using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.Properties;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Recipes.Internal
{
    using RecipeConfiguration = Cognex.Designer.Recipes.Internal.Data.RecipeConfiguration;
    using Resources = Cognex.Designer.Recipes.Properties.Resources;
    /// <summary>
    /// Defines an application-level object representing a group of ordered triples of (<see cref="RecipeIngredient"/>, address, value) that can be atomically
    /// stored and loaded.
    /// </summary>
    /// <remarks>These objects are meant to function as export interfaces for other applications. As such, they contain the read/write persistence methods,
    /// atomic recipe commands, plus a number of utility functions to help client services.</remarks>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
    public abstract partial class RecipeGroup : ApplicationComponent, IProjectComponent
    {
        /// <summary>
        /// Prefix to apply to <see cref="RecipeTag"/>s created for <see cref="RecipeIngredient"/>s.
        /// </summary>
        protected internal const string RecipeTagPrefix = "Values";
        
        /// <summary>
        /// The names of all contained <see cref="RecipeConfigurationModel"/> objects. Exposed as a Name/Description pair.
        /// </summary>
        protected readonly TagQuery AvailableRecipesQuery;

        /// <summary>
        /// List of all loaded recipe configurations for this recipe group.
        /// </summary>
        private readonly List<RecipeConfigurationModel> recipeConfigurations;
        
        /// <summary>
        /// Mapping of IDs to tags.
        /// </summary>
        private readonly Dictionary<Guid, RecipeTag> recipeTags;
        
        /// <summary>
        /// Mapping of IDs to <see cref="RecipeIngredient"/>s.
        /// </summary>
        private readonly Dictionary<Guid, RecipeIngredient> ingredients;
        
        /// <summary>
        /// Local facade to the recipe service that hides all connection/exception handling.
        /// </summary>
        private IRecipeDataService dataService;
        
        /// <summary>
        /// Store the name.
        /// </summary>
        private string name;
        
        /// <summary>
        /// The current configuration name.
        /// </summary>
        private string currentName;

        /// <summary>
        /// The current configuration description.
        /// </summary>
        private string currentDescription;

        /// <summary>
        /// Set to true once we get the 'register complete' callback.
        /// </summary>
        private bool isRegistered;
        private ISystemInformation systemInformation;
        private static readonly ILogger logger = LogManager.GetLogger(typeof(RecipeGroup));
        private IProjectComponentContainer parent;
        private string lastLoadedRecipe;
        private RecipeStartUpMode startUpMode;
        private TableData configurations;
        private bool shouldSaveUsingLargeObjectByReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroup"/> class.
        /// </summary>
        /// <param name="dataService">Recipe Data Service.</param>
        protected RecipeGroup(IRecipeDataService dataService)
        {
            recipeConfigurations = new List<RecipeConfigurationModel>();
            recipeTags = new Dictionary<Guid, RecipeTag>();
            ingredients = new Dictionary<Guid, RecipeIngredient>();
            systemInformation = Locator.Current.GetInstance<ISystemInformation>();

            // Starts as an empty table with the same three columns that
            // RefreshConfigurationsTableData fills in later.
            configurations = new TableData(new[] { "Name", "Value", "Description" }, new string[0][]);
            AvailableRecipesQuery = new TagQuery(
                "Configurations",
                new[] { new DataColumn("Name", typeof(string)), new DataColumn("Description", typeof(string)) },
                this);
            DataService = dataService;
        }

        /// <summary>
        /// Gets the name of the current configuration.
        /// </summary>
        [Published]
        public string CurrentName
        {
            get
            {
                return currentName;
            }

            private set
            {
                currentName = value;
                OnPropertyChanged("CurrentName");
            }
        }

        /// <summary>
        /// Gets the description of the current configuration.
        /// </summary>
        [Published]
        public string CurrentDescription
        {
            get
            {
                return currentDescription;
            }

            private set
            {
                currentDescription = value;
                OnPropertyChanged("CurrentDescription");
            }
        }

        /// <summary>
        /// Gets or sets the ingredients.
        /// </summary>
        [Saved]
        public RecipeIngredient[] Ingredients
        {
            // Sorted by address, so saved ingredients and the values built from them come out in
            // address order.
            get { return ingredients.Values.OrderBy(r => r.Address).ToArray(); }
            set
            {
                // Every ingredient is removed, tags included, before the new set is added. When
                // registered, AddIngredient creates the tags again.
                var currentItems = ingredients.Values.ToArray();
                foreach (var item in currentItems)
                {
                    RemoveIngredient(item);
                }

                foreach (var ingredient in value)
                {
                    AddIngredient(ingredient);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is registered.
        /// </summary>   
        public bool IsRegistered
        {
            get
            {
                return isRegistered;
            }

            protected set
            {
                isRegistered = value;
            }
        }
        
        /// <summary>
        /// Gets the last loaded recipe name.
        /// </summary>
        public string LastLoadedRecipe
        {
            get { return lastLoadedRecipe; }
            private set
            {
                lastLoadedRecipe = value;
                OnPropertyChanged("Configs");

                // This comparison is case-sensitive, while SaveIndex compares ignoring case.
                foreach (var descriptor in recipeConfigurations)
                {
                    descriptor.IsLastLoaded = descriptor.Name == value;
                }
            }
        }

        /// <summary>
        /// Gets the name with which this component was loaded.
        /// </summary>
        public string Name
        {
            get
            {
                // Once registered, the handle's short name wins. The setter only changes the
                // fallback used before that.
                return Handle != null ? (string)Handle.ShortName : name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        /// <value>Name of the project.</value>
        public IProjectComponentContainer Parent
        {
            get
            {
                return parent;
            }

            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// Gets the recipes.
        /// </summary>
        /// <value>
        /// The recipes.
        /// </value>
        [Published("InSightControllerFunctions")]
        public TableData Configurations
        {
            get
            {
                return configurations;
            }

            private set
            {
                configurations = value;
                OnPropertyChanged("Configurations");
            }
        }

        /// <summary>
        /// Gets the collection of recipe configurations.
        /// </summary>
        public ReadOnlyCollection<RecipeConfigurationModel> ConfigurationCollection
        {
            get
            {
                // The wrapper is a live read-only view of the list, so later additions and
                // removals show through it.
                return new ReadOnlyCollection<RecipeConfigurationModel>(recipeConfigurations);
            }
        }
        
        /// <summary>
        /// Gets or sets a value defining how to load or to interpret the equipment's STARTUP.rcp file after a boot. 
        /// The property only applies to service-oriented communication. In case of native communication, 
        /// it is ignored. You can configure multiple services to use the same RecipeName but different startup options.
        /// </summary>
        [Saved]
        public RecipeStartUpMode StartUpMode
        {
            get { return startUpMode; }

            set
            {
                startUpMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag to indicate whether recipes should be saved using LargeObject by reference.
        /// </summary>
        [Saved]
        public bool ShouldSaveUsingLargeObjectByReference
        {
            get
            {
                return shouldSaveUsingLargeObjectByReference;
            }

            set
            {
                shouldSaveUsingLargeObjectByReference = value;
            }
        }

        /// <summary>
        /// Adds a configuration.
        /// </summary>
        /// <param name="model">Model of configuration to add.</param>
        public void AddRecipe(RecipeConfigurationModel model)
        {
            // The duplicate check ignores case.
            if (Contains(model.Name))
            {
                throw new ArgumentException(
                    "Entry with Name already exists and therefore cannot be added");
            }

            // The model is listed before saving, so SaveIndex includes it. If either save fails,
            // it is taken out again.
            recipeConfigurations.Add(model);
            try
            {
                // A new configuration starts with an empty set of stored values.
                SaveRecipeValues(model.Name, new RecipeValue[0]);
                SaveIndex();
            }
            catch (Exception)
            {
                recipeConfigurations.Remove(model);
                throw;
            }
        }

        /// <summary>
        /// Adds an ingredient.
        /// </summary>
        /// <param name="ingredient">Ingredient to add.</param>
        public void AddIngredient(RecipeIngredient ingredient)
        {
            if (ingredients.ContainsKey(ingredient.Id))
            {
                throw new ArgumentException("Ingredient already exists. ID: " + ingredient.Id.ToString());
            }

            // The duplicate check above runs before an ID is assigned. Every stored ingredient has
            // a non-empty ID, so ingredients arriving with an empty ID never clash.
            if (ingredient.Id == Guid.Empty)
            {
                ingredient.Id = Guid.NewGuid();
            }

            ingredients.Add(ingredient.Id, ingredient);
            ingredient.PropertyChanged += OnIngredientPropertyChanged;
            if (IsRegistered)
            {
                CreateTagFromIngredient(ingredient);
            }
        }

        /// <summary>
        ///   Cleans up the recipe group by remove all recipes from storage.
        /// </summary>
        public void Cleanup()
        {
            // Only stored data is removed. The in-memory configuration list is left as it is.
            DataService.RemoveRecipeGroup(Name);
        }

        /// <summary>
        /// Determines if there is an ingredient with this ID.
        /// </summary>
        /// <param name="id">The Ingredient ID.</param>
        /// <returns>True if the ingredient exists.</returns>
        public bool ContainsIngredient(Guid id)
        {
            return ingredients.ContainsKey(id);
        }

        /// <summary>
        /// Determines if a configuration name is in use.
        /// </summary>
        /// <param name="configurationName">The configuration name to check.</param>
        /// <returns>True if the name is in use, otherwise false.</returns>
        [Published]
        public bool Contains(string configurationName)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException("configurationName");
            }

            return GetRecipe(configurationName) != null;
        }

        /// <summary>
        /// Copies an existing configuration to a new configuration.
        /// </summary>
        /// <param name="existingModel">The source configuration model.</param>
        /// <param name="newName">The new configuration's name.</param>
        /// <returns>A new configuration model.</returns>
        public RecipeConfigurationModel DuplicateConfiguration(RecipeConfigurationModel existingModel, string newName)
        {
            var model = new RecipeConfigurationModel(this, newName);
            model.Description = existingModel.Description;
            recipeConfigurations.Add(model);
            SaveIndex();
            var configuration = ReadConfiguration(existingModel.Name);
            SaveRecipeValues(model.Name, configuration.Values);
            return model;
        }

        /// <summary>
        /// Gets an Ingredient by ID.
        /// </summary>
        /// <param name="ingredientId">The ID of the ingredient to fetch.</param>
        /// <returns>The requested ingredient.</returns>
        public RecipeIngredient GetIngredient(Guid ingredientId)
        {
            return ingredients[ingredientId];
        }

        /// <summary>
        /// Loads the specified configuration.
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        [Published]
        public void Load(string configurationName)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException("configurationName");
            }

            logger.Info("Loading  values from RecipeGroup " + Name + " for configuration " + configurationName);

            var recipeConfigurationModel = GetRecipe(configurationName);
            if (recipeConfigurationModel == null)
            {
                throw new ArgumentException("The configuration '" + configurationName + "' can not be found. Name");
            }

            // The name is stored as passed in, which can differ in case from the stored
            // configuration name.
            CurrentName = configurationName;
            CurrentDescription = recipeConfigurationModel.Description;
            OnLoadRecipe(configurationName);
        }

        /// <summary>
        /// Reads the configuration meta data.
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        /// <returns>>The configuration metadata.</returns>
        public RecipeConfigurationMetaData ReadConfigMetaData(string configurationName)
        {
            return DataService.ReadConfigMetaData(Name, configurationName);
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="recipeName">Name of the recipe.</param>
        /// <returns>The configuration.</returns>
        public RecipeConfiguration ReadConfiguration(string recipeName)
        {
            return DataService.ReadConfiguration(Name, recipeName);
        }

        /// <summary>
        /// Deletes any recipe configurations in the recipe group, and then re-reads then from disk.
        /// </summary>
        /// <remarks>Any configurations that had been deleted since last load will be permanently lost. Any active recipe changes the configuration will be lost.
        /// </remarks>
        public void RefreshFromSource()
        {
            // The list is cleared before reading, so in-memory changes that were never saved to
            // the index are dropped.
            recipeConfigurations.Clear();
            var configs = ReadIndex();

            // A missing index is written out straight away, from the now empty list, so the group
            // has an index for later reads.
            if (configs == null)
            {
                SaveIndex();
                configs = new RecipeConfigurationModel[0];
            }

            foreach (var config in configs)
            {
                // Names that match an earlier entry, ignoring case, are skipped. If several
                // entries are flagged last loaded, the last one read wins, even when it was
                // skipped.
                if (!Contains(config.Name))
                {
                    recipeConfigurations.Add(config);
                }
                else
                {
                    logger.Warn("RefreshFromSource skipped recipe " + config.Name);
                }

                if (config.IsLastLoaded)
                {
                    LastLoadedRecipe = config.Name;
                }
            }

            RefreshConfigurationsTableData();
            OnPropertyChanged(() => ConfigurationCollection);
        }

        /// <summary>
        /// Removes the specified configuration.
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        [Published]
        public void Remove(string configurationName)
        {
            // Null or empty names are ignored silently.
            if (string.IsNullOrEmpty(configurationName))
            {
                return;
            }

            // The stored configuration is removed first. After that the list entry goes, and it is
            // put back if saving the index fails.
            OnRemovingRecipe(configurationName);

            var recipeConfigurationModel = GetRecipe(configurationName);

            if (recipeConfigurationModel != null)
            {
                recipeConfigurations.Remove(recipeConfigurationModel);
            }

            try
            {
                SaveIndex();
            }
            catch (Exception)
            {
                if (recipeConfigurationModel != null)
                {
                    recipeConfigurations.Add(recipeConfigurationModel);
                }

                throw;
            }
        }

        /// <summary>
        /// Renames an existing <see cref="RecipeConfigurationModel"/> configuration and name.
        /// </summary>
        /// <param name="oldName">The original name of the configuration.</param>
        /// <param name="newName">The new name of the configuration.</param>
        public void RenameConfiguration(string oldName, string newName)
        {
            var model = GetRecipe(oldName);
            UpdateRecipe(model, newName, model.Description);
        }

        /// <summary>
        /// Renames the group of recipes.
        /// </summary>
        /// <param name="newName">New name of the group recipes.</param>
        public void RenameRecipeGroup(string newName)
        {
            // This comparison is ordinal and case-sensitive, so a change of case alone still
            // renames. Storage is renamed before the registry name.
            if (!string.Equals(newName, Name))
            {
                DataService.RenameRecipeGroup(Name, newName);
                Host.Register.ChangeComponentName(this, newName);
            }
        }

        /// <summary>
        /// Removes the ingredient with the specified key.
        /// </summary>
        /// <param name="ingredient">Ingredient to remove.</param>
        public void RemoveIngredient(RecipeIngredient ingredient)
        {
            if (ingredient == null)
            {
                throw new ArgumentNullException("Given key ingredient.Id is null");
            }

            if (ingredients.ContainsKey(ingredient.Id))
            {
                ingredients.Remove(ingredient.Id);
                ingredient.PropertyChanged -= OnIngredientPropertyChanged;
            }

            RemoveTag(ingredient);
        }

        /// <summary>
        /// Saves the script runtime configuration.
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        /// <param name="description">Description.</param>
        [Published]
        public void Save(string configurationName, string description)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException("configurationName");
            }

            logger.Info(
                "Saving values in RecipeGroup " + Name + " for configuration " + configurationName);

            // Invalid names are rejected before anything is changed.
            var validationResult = ValidateConfigurationName(configurationName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, "configurationName");
            }

            var recipeToUpdate = GetRecipe(configurationName);
            string oldDescription;

            // A new name gets a new model and an existing one only a new description. In both
            // cases the values are saved and then the index.
            if (!Contains(configurationName))
            {
                RecipeConfigurationModel model = null;
                try
                {
                    model = new RecipeConfigurationModel(this, configurationName) { Description = description };
                    recipeConfigurations.Add(model);
                    OnSavingRecipe(configurationName, description);
                    SaveIndex();
                }
                catch (Exception)
                {
                    if (model != null)
                    {
                        recipeConfigurations.Remove(model);
                    }

                    throw;
                }
            }
            else
            {
                oldDescription = recipeToUpdate.Description;
                recipeToUpdate.Description = description;
                try
                {
                    OnSavingRecipe(configurationName, description);
                    SaveIndex();
                }
                catch (Exception)
                {
                    recipeToUpdate.Description = oldDescription;

                    throw;
                }
            }

            // The current name, description and last loaded recipe are set only after every save
            // has succeeded.
            CurrentName = configurationName;
            CurrentDescription = description;
            LastLoadedRecipe = configurationName;
        }

        /// <summary>
        /// Saves the recipe values.
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        /// <param name="values">Recipe values associated with this configuration.</param>
        public void SaveRecipeValues(string configurationName, RecipeValue[] values)
        {
            var recipeConfiguration = RecipeConfiguration.Create(configurationName, values);
            DataService.SaveConfiguration(this, recipeConfiguration);
        }

        /// <summary>
        /// Submits all changes to the <see cref="RecipeGroup"/>'s active configuration.
        /// </summary>
        /// <param name="valueModels">Current values to save.</param>
        /// <returns>True if there was a change to the <see cref="RecipeGroup"/>.</returns>
        public bool SubmitChanges(RecipeValueModel[] valueModels)
        {
            if (valueModels == null)
            {
                throw new ArgumentNullException("valueModels");
            }

            var arr = valueModels.Select(m => m.Ingredient).ToArray();

            string reason = null;
            if (arr.Any(i => !RecipeValueModel.ValidateIngredientAddress(i.Address, ref reason)))
            {
                throw new ArgumentException("Invalid Ingredient found: " + reason);
            }

            // Two entries count as duplicates when they share an address, or share an ID that is
            // not empty. Entries with empty IDs are compared by address alone.
            var duplicates = arr.Distinct((x, y) => x.Address == y.Address || (x.Id == y.Id && x.Id != Guid.Empty)).Count() != arr.Length;
            if (duplicates)
            {
                throw new ArgumentException("Unique Key 'Name & Ingredient.Id' should not have duplicate values in the same recipe.");
            }

            // Entries without an ID take the ID of a known ingredient with the same address. This
            // must run before new ingredients are picked, or a resubmitted ingredient would be
            // added a second time.
            foreach (var nv in arr.Where(i => i.Id == Guid.Empty))
            {
                var existing = ingredients.Values.FirstOrDefault(h => string.Equals(h.Address, nv.Address));
                if (existing != null)
                {
                    nv.Id = existing.Id;
                }
            }

            // Whatever still has an empty ID is new. AddIngredient gives each one a fresh ID, and
            // the array keeps those same objects.
            RecipeIngredient[] newIngredients = arr.Where(i => i.Id == Guid.Empty).ToArray();

            foreach (var ni in newIngredients)
            {
                AddIngredient(ni);
            }

            // Removals are worked out after the additions, so the newly added ingredients, which
            // now have IDs, are in arr and stay.
            RecipeIngredient[] removedIngredients = ingredients.Values.Except(arr, (x, y) => x.Id == y.Id).ToArray();

            foreach (var ni in removedIngredients)
            {
                RemoveIngredient(ni);
            }

            // The return value reports only added or removed ingredients. Address or value changes
            // to existing ones do not count.
            return newIngredients.Length != 0 || removedIngredients.Length != 0;
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="recipeConfigurationModel">Recipe being updated.</param>
        /// <param name="newName">New name of recipe.</param>
        /// <param name="description">Recipe description.</param>
        public void UpdateRecipe(RecipeConfigurationModel recipeConfigurationModel, string newName, string description)
        {
            var currentName = recipeConfigurationModel.Name;

            var nameChanged = !Contains(currentName);
            var oldDescription = recipeConfigurationModel.Description;
            recipeConfigurationModel.Name = newName;
            recipeConfigurationModel.Description = description;

            if (nameChanged)
            {
                recipeConfigurations.Add(recipeConfigurationModel);
            }

            // Storage is renamed before the index is saved. On failure, the name and description
            // are put back in memory.
            try
            {
                DataService.RenameConfiguration(Name, currentName, newName);
                SaveIndex();
            }
            catch (Exception)
            {
                if (nameChanged)
                {
                    recipeConfigurations.Remove(recipeConfigurationModel);
                }

                recipeConfigurationModel.Name = currentName;
                recipeConfigurationModel.Description = oldDescription;
                throw;
            }
        }

        /// <summary>
        /// Verifies the name is valid given the character set.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <returns>A ValidationResult containing the result of validation.</returns>
        public static ValidationResult ValidateConfigurationName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(Resources.EnterAName);
            }

            // Rules, in order: not empty, at most 40 characters, not NoRecipe or the group index's
            // file name in any case, and a valid file name.
            const int maxRecipeNameLength = 40;
            if (name.Length > maxRecipeNameLength)
            {
                return new ValidationResult(Resources.NameIsTooLongMustBeLessThanOrEqualTo40Characters);
            }

            if (string.Equals(name, "NoRecipe", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, RecipeSerializerSettings.PIndexFileName, StringComparison.OrdinalIgnoreCase))
            {
                return new ValidationResult(string.Format(Resources._0CannotBeUsedForARecipeConfigurationName, name));
            }

            string errorMessage;
            return !Cognex.Designer.UI.Utils.ValidationHelper.ValidateFilename(name, out errorMessage) ? 
                new ValidationResult(errorMessage) : 
                ValidationResult.Success;
        }

        /// <summary>
        /// Verify that the given configuration name is not already used in the collection.
        /// </summary>
        /// <param name="name">Configuration name.</param>
        /// <param name="model">Configuration to check.</param>
        /// <returns>A ValidationResult containing the result of validation.</returns>
        public static ValidationResult CheckForDuplicateConfigurationName(
            string name,
            RecipeConfigurationModel model)
        {
            if (model == null)
            {
                return new ValidationResult(Resources.MissingModel);
            }

            // The model itself is left out, so keeping its own name or changing only its case
            // passes. The comparison ignores case. model.Parent must be set.
            return
                model.Parent.ConfigurationCollection.Any(
                    r => r != model && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase))
                    ? new ValidationResult(Resources.NameAlreadyInUse)
                    : ValidationResult.Success;
        }

        /// <summary>
        /// Verifies that the name has the proper starting character and only has letters, digits, spaces, or colons.
        /// </summary>
        /// <param name="name">Group name.</param>
        /// <returns>ValidationResult containing the result of validation.</returns>
        public static ValidationResult ValidateGroupName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(Resources.EnterAName);
            }

            // Same length limit as for configuration names. After that the registry's short-name
            // rules apply.
            const int maxRecipeNameLength = 40;
            if (name.Length > maxRecipeNameLength)
            {
                return new ValidationResult(Resources.NameIsTooLongMustBeLessThanOrEqualTo40Characters);
            }

            string err = null;
            return !ObjectRegister.IsShortNameValid(name, ref err) ?
                new ValidationResult(err) : 
                ValidationResult.Success;
        }

        /// <summary>
        /// Verifies that the group name is not already in use by verifying its JITAC name.
        /// </summary>
        /// <param name="name">Short name.</param>
        /// <param name="model">Existing recipe group.</param>
        /// <returns>A ValidationResult containing the result of validation.</returns>
        public static ValidationResult CheckForDuplicateRecipeGroupName(string name, RecipeGroup model)
        {
            // A group name is taken when a different component is registered under this key. With
            // a null model, any registration counts as a clash.
            var jitacName = "InSight.Recipes/" + name;

            if (Host.Register.Exists(jitacName) && (model == null || Host.Register.GetComponent(jitacName) != model))
            {
                return new ValidationResult(Resources.NameAlreadyInUse);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Gets the specified data service.
        /// </summary>
        /// <value>Recipe Data Service.</value>
        protected internal IRecipeDataService DataService
        {
            get
            {
                return dataService;
            }

            set
            {
                dataService = value;
            }
        }

        /// <summary>
        /// Called when [register complete].
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Tags for ingredients added before registration are created here. After IsRegistered
            // is set, AddIngredient creates them right away.
            base.OnRegisterComplete();
            logger.Debug("Recipe Group '{0}' Registered as IApplicationComponent", Name);

            foreach (var ingredient in ingredients.Values)
            {
                CreateTagFromIngredient(ingredient);
            }

            // The available-configurations query is registered and exposed as a tag only when the
            // system reports this feature. The query results are still updated on every refresh.
            if (systemInformation.IsFeatureSupported("HighSpeedFocus"))
            {
                Locator.Current.GetInstance<IRegister>().RegisterComponent(AvailableRecipesQuery, AvailableRecipesQuery.QueryName, this);

                // Create available recipes Tag
                var tagManager = Locator.Current.GetInstance<ITagManager>();
                tagManager.AddTag(AvailableRecipesQuery, default(TagCreationOption));
            }

            // IsRegistered is set only after the configurations have been read.
            RefreshFromSource();
            IsRegistered = true;
        }

        /// <summary>
        /// Called when [load recipe].
        /// </summary>
        /// <param name="configurationName">Configuration name.</param>
        protected virtual void OnLoadRecipe(string configurationName)
        {
            // The stored values are pushed both into the ingredients and into the recipe tags.
            var recipeConfiguration = ReadConfiguration(configurationName);
            ApplyValues(recipeConfiguration.Values, true, true);
            LastLoadedRecipe = configurationName;
        }

        /// <summary>
        /// Called when [name changed].
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">EventArgs object containing name-change information.</param>
        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Name");
        }

        /// <summary>
        /// Called when an ingredient's property has changed.
        /// </summary>
        /// <param name="ingredient">The ingredient.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual void OnIngredientPropertyChanged(RecipeIngredient ingredient, string propertyName)
        {
        }

        /// <summary>
        /// Called when [removing recipe].
        /// </summary>
        /// <param name="name">The name.</param>
        protected virtual void OnRemovingRecipe(string name)
        {
            DataService.RemoveConfiguration(Name, name);
        }

        /// <summary>
        /// Called when [saving recipe].
        /// </summary>
        /// <param name="configurationName">Name of the configuration.</param>
        /// <param name="description">Description of the configuration.</param>
        protected virtual void OnSavingRecipe(string configurationName, string description)
        {
            // Current ingredient values are copied into the recipe tags only (toSystem is false)
            // and then written under the configuration name.
            var recipeValues = GetSystemValues();
            ApplyValues(recipeValues, false, true);
            SaveRecipeValues(configurationName, recipeValues);
        }

        /// <summary>
        /// Reads the index from the recipe service.
        /// </summary>
        /// <returns>An array of <see cref="RecipeConfigurationModel"/>s.</returns>
        protected virtual RecipeConfigurationModel[] ReadIndex()
        {
            var index = DataService.ReadGroupIndex(Name);

            // Null means the service holds no index yet. RefreshFromSource then writes one.
            return index != null ? 
                index.Select(descriptor => new RecipeConfigurationModel(this, descriptor.Name) { Description = descriptor.Description, IsLastLoaded = descriptor.IsLastLoaded }).ToArray() : 
                null;
        }

        /// <inheritdoc/>
        protected internal virtual void SaveIndex()
        {
            // Sorted by name. This enumeration is lazy and runs twice below, each time over the
            // same model objects.
            var orderedModels = recipeConfigurations.OrderBy(rc => rc.Name);
            // Flags are recomputed, ignoring case, only when a last-loaded name is known.
            // Otherwise the flags read from the index are kept.
            if (!string.IsNullOrEmpty(LastLoadedRecipe))
            {
                foreach (var model in orderedModels)
                {
                    model.IsLastLoaded = string.Equals(model.Name, LastLoadedRecipe, StringComparison.OrdinalIgnoreCase);
                }
            }

            DataService.SaveGroupIndex(Name, orderedModels.Select(m => m.CreateRecipeConfiguration()).ToArray());

            RefreshConfigurationsTableData();
        }

        /// <inheritdoc/>
        protected RecipeValue[] GetSystemValues()
        {
            // Values follow the order of Ingredients, which is by address.
            var recipeValues = new List<RecipeValue>();
            foreach (var ingredient in Ingredients)
            {
                recipeValues.Add(new RecipeValue { IngredientId = ingredient.Id, Address = ingredient.Address, TypeId = ingredient.TypeId, Value = ingredient.CurrentValue });
            }

            return recipeValues.ToArray();
        }

        /// <inheritdoc/>
        protected void ApplyValues(RecipeValue[] recipeValues, bool toSystem, bool toRecipeTags)
        {
            if (!toSystem && !toRecipeTags)
            {
                return;
            }

            // The map keys are always IDs of current ingredients, so the lookup in the loop below
            // cannot miss.
            Dictionary<Guid, object> idToValue = ToValueDictionary(recipeValues);

            foreach (var item in idToValue)
            {
                object value = item.Value;
                if (toSystem)
                {
                    ingredients[item.Key].CurrentValue = value;
                }

                if (!toRecipeTags || !recipeTags.ContainsKey(item.Key))
                {
                    continue;
                }

                recipeTags[item.Key].SetCurrentValue(value);
            }

            // Recipe tags that got no value from this configuration are reset to the default of
            // their data type, so they keep no stale values from an earlier load.
            if (toRecipeTags)
            {
                foreach (var tag in recipeTags)
                {
                    if (!idToValue.ContainsKey(tag.Key))
                    {
                        tag.Value.SetCurrentValue(TypeHelper.GenerateDefaultValueForType(tag.Value.DataType));
                    }
                }
            }
        }

        /// <summary>
        /// Converts an array of <see cref="RecipeValue"/>s to a dictionary whose keys are RecipeValue IDs.
        /// </summary>
        /// <param name="recipeValues">Array of <see cref="RecipeValue"/>s.</param>
        /// <returns>A dictionary whose keys are RecipeValue IDs.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        private Dictionary<Guid, object> ToValueDictionary(RecipeValue[] recipeValues)
        {
            var newDictionary = new Dictionary<Guid, object>();
            // With no ingredients, any stored values have nothing to land on, so an empty map is
            // returned and a warning is logged. No tags are touched by the caller then except to
            // reset them to defaults.
            if (Ingredients.Length == 0 && recipeValues.Length != 0)
            {
                logger.Warn("Configuration " + Name + " has values but no ingredients to populate are available. Missing Persistent IDs?");
                return newDictionary;
            }

            // Recipe Values
            foreach (var ingr in Ingredients)
            {
                try
                {
                    // A value belongs to an ingredient when their IDs match. A value with an empty
                    // ID is matched by address, ignoring case. Only the first matching value per
                    // ingredient is used.
                    var rv = recipeValues.FirstOrDefault(
                        r => r.IngredientId == ingr.Id ||
                             (r.IngredientId == Guid.Empty && string.Equals(r.Address, ingr.Address, StringComparison.OrdinalIgnoreCase)));
                    if (rv != null)
                    {
                        var value = rv.Value;
                        newDictionary.Add(ingr.Id, value);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while matching one ingredient is logged and the loop moves on to
                    // the next. The other ingredients still get their values.
                    logger.WarnException("Unable to use " + ingr.Id.ToString() + " to find a recipe. Switching to alternate matching", ex);
                }
            }

            // Fallback when not a single value matched: match by address only, here compared
            // case-sensitively, whatever the stored IDs are.
            if (newDictionary.Count == 0)
            {
                // try to match recipes through address because PersistentID may have been removed or changed.
                foreach (var recipeValue in recipeValues)
                {
                    var ingr = Ingredients.FirstOrDefault(i => i.Address == recipeValue.Address);
                    if (ingr != null)
                    {
                        newDictionary.Add(ingr.Id, recipeValue.Value);
                    }
                }

                // The fallback is all or nothing. With 3 ingredients and only 2 address matches,
                // the map is cleared and no values are applied.
                if (newDictionary.Count == Ingredients.Length)
                {
                    logger.Warn("Alternate matching succeed. Saving new recipe values");
                }
                else
                {
                    logger.Warn("Alternate matching failed. Not all values can't be matched into recipes. Skipping recipes");
                    newDictionary.Clear();
                }
            }

            // A partial match from the ID pass is kept as it is. This line only logs it.
            if (newDictionary.Count != 0 && newDictionary.Count != recipeValues.Length)
            {
                logger.Debug("Cannot match all recipe values with ingredients");
            }

            return newDictionary;
        }

        /// <summary>
        /// Refreshes the table data.
        /// </summary>
        private void RefreshConfigurationsTableData()
        {
            // The query rows and the table are both sorted by name. The table's Value column
            // repeats the name.
            var rows = from r in recipeConfigurations.OrderBy(m => m.Name) select new DataRow(AvailableRecipesQuery, r.Name, r.Description);
            AvailableRecipesQuery.UpdateResults(rows.ToArray());
            Configurations = new TableData(new[] { "Name", "Value", "Description" }, recipeConfigurations.OrderBy(r => r.Name).Select(r => new[] { r.Name, r.Name, r.Description }).ToArray());
        }

        /// <summary>
        /// Removes the tag.
        /// </summary>
        /// <param name="ingredient">The ingredient being tagged.</param>
        private void RemoveTag(RecipeIngredient ingredient)
        {
            // Nothing happens for an ingredient without a tag. Otherwise the tag leaves the tag
            // list, then the register, then the map.
            if (!recipeTags.ContainsKey(ingredient.Id))
            {
                return;
            }

            var tag = recipeTags[ingredient.Id];
            Host.Tags.RemoveTag(tag.Handle);
            Host.Register.RemoveComponent(tag.Handle);
            recipeTags.Remove(ingredient.Id);
            ingredient.PropertyChanged -= OnIngredientPropertyChanged;
        }

        /// <summary>
        /// Gets the recipe.
        /// </summary>
        /// <param name="name">The recipe's name.</param>
        /// <returns>The corresponding model or null.</returns>
        private RecipeConfigurationModel GetRecipe(string name)
        {
            // Lookup ignores case, so configuration names are unique regardless of case across
            // Contains, Load, Save and AddRecipe.
            return recipeConfigurations.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Called when [ingredient property changed].
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Related event data.</param>
#pragma warning disable DV2013 // Missing EventHandler exception handling on public method.
        private void OnIngredientPropertyChanged(object sender, PropertyChangedEventArgs e)
#pragma warning restore DV2013 // Missing EventHandler exception handling on private method. Suppression is OK here.
        {
            var ingredient = (RecipeIngredient)sender;
            // Ingredients without a tag are ignored here, including the virtual hook below. Before
            // registration no ingredient has a tag.
            if (!recipeTags.ContainsKey(ingredient.Id))
            {
                return;
            }

            var tag = recipeTags[ingredient.Id];

            if (e.PropertyName == "Name")
            {
                // On a name change, the tag is renamed after the ingredient's address.
                Host.Register.ChangeComponentName(tag, "TagWrapper/" + ingredient.Address);
            }
            else if (e.PropertyName == "TypeId")
            {
                // A type change needs a new tag. The old value is read first and written into the
                // new tag when one was created.
                var value = tag.GetValue();
                RemoveTag(ingredient);
                ingredient.PropertyChanged += OnIngredientPropertyChanged;
                CreateTagFromIngredient(ingredient);
                if (recipeTags.ContainsKey(ingredient.Id))
                {
                    recipeTags[ingredient.Id].SetCurrentValue(value);
                }
            }

            OnIngredientPropertyChanged(ingredient, e.PropertyName);
        }
    }
}
