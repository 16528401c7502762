/*
 * Keeps a named group of recipe ingredients (addressed values with a type id) and a list of named
 * recipe configurations, and moves ingredient values between the live system, per-ingredient tags
 * and stored configurations. Stored data goes through the injected data service: each
 * configuration holds a set of recipe values, and a group index lists the configurations with
 * their descriptions and a last-loaded flag. When registration completes, each ingredient whose
 * type is a value type or string gets a tag under the "Values" prefix, and the index is read into
 * memory. Most mutating methods change the in-memory list first, then write through the data
 * service, and undo the in-memory change if a write throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Recipes.Internal.Converter;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.Properties;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Recipes.Internal
{
    public abstract class RecipeGroup : ApplicationComponent, IProjectComponent
    {
        #region Constructors

        /// <summary>
        /// Starts with no ingredients, tags or configurations. The Configurations table has its
        /// three column headers and no rows until the index is read. The query's two columns match
        /// the order of the values that CreateDataRow supplies.
        /// </summary>
        protected RecipeGroup(IRecipeDataService dataService, IRecipeConverterProvider recipeConverterProvider)
        {
            this.ingredients = new Dictionary<Guid, RecipeIngredient>();
            this.availableRecipes = new List<RecipeConfigurationModel>();
            this.recipeTags = new Dictionary<Guid, RecipeTag>();

            systemInformation = Locator.Current.GetInstance<ISystemInformation>();

            this.DataService = dataService;
            this.configurations = new TableData(new[] { "Name", "Value", "Description" }, new string[0][]);
            this._recipeConverterProvider = recipeConverterProvider;
            var columns = new DataColumn[]
                {
                    new DataColumn("Name", typeof(string)),
                    new DataColumn("Description", typeof(string))
                };
            AvailableRecipesQuery = new TagQuery(nameof(this.Configurations), columns, this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the configuration most recently loaded or saved in this instance. Only Load and
        /// Save set it, and each set raises a change notification.
        /// </summary>
        [Published]
        public string CurrentName
        {
            get => this.currentName;
            private set
            {
                this.currentName = value;
                this.OnPropertyChanged(nameof(this.CurrentName));
            }
        }

        [Published]
        public string CurrentDescription
        {
            get => this.currentDescription;
            private set
            {
                this.currentDescription = value;
                this.OnPropertyChanged(nameof(this.CurrentDescription));
            }
        }

        /// <summary>
        /// The getter builds a fresh array sorted by Address on every call, so callers that loop
        /// over it do not see later changes. The setter first removes every current ingredient
        /// along with its tag, then adds each new one through AddIngredient. So a duplicate id in
        /// the value throws partway through, and an empty id is given a new Guid.
        /// </summary>
        [Saved]
        public RecipeIngredient[] Ingredients
        {
            get
            {
                return this.ingredients.Values.OrderBy(r => r.Address).ToArray();
            }

            set
            {
                var ingredients = this.ingredients.Values.ToArray();
                for (int i = 0; i < ingredients.Length; i++)
                {
                    var ingredient = ingredients[i];
                    this.RemoveIngredient(ingredient);
                }

                for (int i = 0; i < value.Length; i++)
                {
                    var recipeIngredient = value[i];
                    this.AddIngredient(recipeIngredient);
                }
            }
        }

        /// <summary>
        /// Becomes true at the end of OnRegisterComplete. While it is false, AddIngredient does not
        /// create tags.
        /// </summary>
        public bool IsRegistered
        {
            get => this.isRegistered;
            protected set => this.isRegistered = value;
        }

        /// <summary>
        /// Setting it raises a change for Configurations rather than for this property. It also
        /// recomputes IsLastLoaded on every known model by ordinal, case-sensitive name match:
        /// models equal to the value are flagged and all others are cleared.
        /// </summary>
        public string LastLoadedRecipe
        {
            get => this.lastLoadedRecipe;
            private set
            {
                this.lastLoadedRecipe = value;
                this.OnPropertyChanged("Configurations");

                foreach (var model in this.availableRecipes)
                {
                    model.IsLastLoaded = string.Equals(model.Name, value);
                }
            }
        }

        /// <summary>
        /// While the component has a handle, the handle's ShortName is returned. The stored string
        /// is returned only when Handle is null, so setting Name has no visible effect once a
        /// handle exists.
        /// </summary>
        public string Name
        {
            get => this.Handle != null ? this.Handle.ShortName : this.nameString;
            set => this.nameString = value;
        }

        public IProjectComponentContainer Parent { get => this.parent; set => this.parent = value; }

        /// <summary>
        /// UpdateConfigurationsTable rebuilds the rows as Name, Value, Description, where Value
        /// repeats the name.
        /// </summary>
        [Published(new[] { "InSightControllerFunctions" })]
        public TableData Configurations
        {
            get
            {
                return this.configurations;
            }

            private set
            {
                this.configurations = value;
                this.OnPropertyChanged(nameof(this.Configurations));
            }
        }

        /// <summary>
        /// Wraps the live list on each call, so the view reflects later additions and removals but
        /// cannot make them.
        /// </summary>
        public ReadOnlyCollection<RecipeConfigurationModel> ConfigurationCollection => new ReadOnlyCollection<RecipeConfigurationModel>(this.availableRecipes);

        [Saved]
        public RecipeStartUpMode StartUpMode { get => this.startUpMode; set => this.startUpMode = value; }

        #endregion

        #region Methods

        /// <summary>
        /// Rejects a name that is already present in any casing. It then appends the model, stores
        /// an empty value set under its name and rewrites the index. If either write throws, the
        /// model is taken back out of the list before the exception is rethrown.
        /// </summary>
        public void AddRecipe(RecipeConfigurationModel model)
        {
            if (this.Contains(model.Name))
            {
                throw new ArgumentException("A recipe configuration with the same name already exists.");
            }

            this.availableRecipes.Add(model);

            try
            {
                this.SaveRecipeValues(model.Name, new RecipeValue[0]);

                this.SaveIndex();
            }
            catch (Exception)
            {
                this.availableRecipes.Remove(model);
                throw;
            }
        }

        /// <summary>
        /// The duplicate check runs before an empty id is replaced. An ingredient with Guid.Empty
        /// therefore always passes it and is given a fresh Guid, which changes the caller's object.
        /// Before registration only the dictionary entry and the handler are set up;
        /// OnRegisterComplete later creates tags for every ingredient present at that time.
        /// </summary>
        public void AddIngredient(RecipeIngredient ingredient)
        {
            if (this.ingredients.ContainsKey(ingredient.Id))
            {
                throw new ArgumentException("Ingredient already exists with id: " + ingredient.Id.ToString());
            }

            if (ingredient.Id == Guid.Empty)
            {
                ingredient.Id = Guid.NewGuid();
            }

            // Add ingredient to list of ingredients
            this.ingredients.Add(ingredient.Id, ingredient);

            // Advise tag to when we connect to tag monitor, we can update values.
            ingredient.PropertyChanged += this.Ingredient_PropertyChanged;

            // If the recipe group is registered, create the tag
            if (this.IsRegistered)
            {
                this.CreateTagFromIngredient(ingredient);
            }
        }

        /// <summary>
        /// Removes the group's stored data by name through the data service. The in-memory lists
        /// and tags are left as they are.
        /// </summary>
        public void Cleanup()
        {
            // Remove the recipe group from the open project.
            this.DataService.RemoveRecipeGroup(this.Name);
        }

        /// <summary>
        /// Returns information about whether or not an ingredient is in the recipe group, based on identifier.
        /// </summary>
        /// <param name="id">the identifier of the ingredient to find.</param>
        /// <returns>true if the recipe group contains the ingredient, false otherwise.</returns>
        public bool ContainsIngredient(Guid id)
        {
            return this.ingredients.ContainsKey(id);
        }
        
        /// <summary>
        /// Uses a case-insensitive ordinal match, so "Day" and "DAY" count as the same
        /// configuration. A null name throws instead of returning false.
        /// </summary>
        [Published]
        public bool Contains(string configurationName)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            return this.availableRecipes.FirstOrDefault(a => string.Equals(a.Name, configurationName, StringComparison.OrdinalIgnoreCase)) != null;
        }

        /// <summary>
        /// The new model is listed and the index written first. The source configuration's values
        /// are then read by the existing model's name and stored under the new name.
        /// </summary>
        public RecipeConfigurationModel DuplicateConfiguration(RecipeConfigurationModel existingModel, string newName)
        {
            RecipeConfigurationModel newModel = new RecipeConfigurationModel(this, newName);
            newModel.Description = existingModel.Description;

            // Ensure that we also add the new recipe config to the recipe group.
            this.availableRecipes.Add(newModel);
            this.SaveIndex();

            // Copy the values of the existing configuration into the new one.
            RecipeConfiguration existingConfig = this.ReadConfiguration(existingModel.Name);
            this.SaveRecipeValues(newModel.Name, existingConfig.Values);

            return newModel;
        }
        
        /// <summary>
        /// Returns the ingredient corresponding to the provided identifier, if it is defined by the recipe group, throws an exception otherwise.
        /// </summary>
        /// <param name="ingredientId">the identifier to lookup.</param>
        /// <returns>the ingredient corresponding to the identifier, if defined by the recipe group, throws exceptions otherwise.</returns>
        public RecipeIngredient GetIngredient(Guid ingredientId)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown id. Call
            // IngredientExists or ContainsIngredient first when the id may be absent.
            return this.ingredients[ingredientId];
        }

        /// <summary>
        /// Returns whether or not an ingredient exists in the recipe group, based on identifier.
        /// </summary>
        /// <param name="ingredientId">the identifier to check.</param>
        /// <returns>true if the ingredient is defined by the recipe group, false otherwise.</returns>
        public bool IngredientExists(Guid ingredientId)
        {
            // Gives the same answer as ContainsIngredient, but scans every key instead of doing a
            // hash lookup.
            return this.ingredients.Keys.Any(key => key.Equals(ingredientId));
        }

        /// <summary>
        /// Throws for a null name, or for a name not found in the list (matched ignoring case).
        /// Otherwise it records the requested spelling as CurrentName, together with the model's
        /// description. The actual read and apply are handed to OnLoadRecipe.
        /// </summary>
        [Published]
        public void Load(string configurationName)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            debugger.Info($"Loading recipe {this.Name}: {configurationName}");

            RecipeConfigurationModel model = this.FindConfiguration(configurationName);
            if (model == null)
            {
                throw new ArgumentException("The recipe configuration could not be found: '" + configurationName + "'");
            }

            this.CurrentName = configurationName;
            this.CurrentDescription = model.Description;

            this.OnLoadRecipe(configurationName);
        }

        /// <summary>
        /// Returns the service's metadata object after adjusting its children in place. For each
        /// child whose ingredient exists, a temporary ingredient with the stored TypeId and the
        /// current Address is passed to the converter. The child's TypeId is replaced only when the
        /// converter returns a non-empty name equal to the current ingredient's TypeId. Children of
        /// unknown ingredients, or whose converted name is empty or different, keep their stored
        /// TypeId.
        /// </summary>
        public RecipeConfigurationMetaData ReadConfigMetaData(string configurationName)
        {
            var configMetaData = this.DataService.ReadConfigMetaData(this.Name, configurationName);
            if (configMetaData == null)
            {
                return null;
            }

            var childMetaDatas = configMetaData.ChildMetaDatas;
            for (int i = 0; i < childMetaDatas.Length; i++)
            {
                var childMetaData = childMetaDatas[i];
                if (!this.IngredientExists(childMetaData.IngredientId))
                {
                    continue;
                }

                var ingredient = this.GetIngredient(childMetaData.IngredientId);
                var savedIngredient = new RecipeIngredient
                {
                    TypeId = childMetaData.TypeId,
                    Id = childMetaData.IngredientId,
                    Address = ingredient.Address
                };
                var cdlTypeString = this._recipeConverterProvider.GetConverter().GetCdlTypeName(savedIngredient);
                if (string.IsNullOrEmpty(cdlTypeString) || ingredient.TypeId != cdlTypeString)
                {
                    continue;
                }

                // Map the serialized value's old TypeId to the new value type.
                childMetaData.TypeId = cdlTypeString;
            }

            return configMetaData;
        }

        public RecipeConfiguration ReadConfiguration(string recipeName)
        {
            return this.DataService.ReadConfiguration(this.Name, recipeName);
        }

        /// <summary>
        /// Rebuilds the in-memory list from the stored index. A null index means none is stored, so
        /// an empty one is written (SaveIndex also refreshes the tables) and the loop runs over
        /// nothing.
        /// </summary>
        public void RefreshFromSource()
        {
            this.availableRecipes.Clear();

            var recipes = this.ReadIndex();
            if (recipes == null)
            {
                // Bring our index back in sync with the empty list.
                this.SaveIndex();
                recipes = new RecipeConfigurationModel[] { };
            }

            foreach (var descriptor in recipes)
            {
                var model = descriptor;

                // An entry that matches an earlier name ignoring case is logged and skipped. For
                // example, an index holding "Run" and then "RUN" keeps only "Run".
                if (this.Contains(model.Name))
                {
                    debugger.Warn("Duplicate Recipe: " + model.Name);
                }
                else
                {
                    this.availableRecipes.Add(model);
                }

                // Checked even for a skipped duplicate. The setter only re-flags models added so
                // far, so later entries keep the IsLastLoaded value read from the index.
                if (model.IsLastLoaded)
                {
                    this.LastLoadedRecipe = model.Name;
                }
            }

            this.UpdateConfigurationsTable();
            this.OnPropertyChanged(() => this.ConfigurationCollection);
        }

        /// <summary>
        /// A null or empty name is silently ignored. OnRemovingRecipe runs first and, by default,
        /// deletes the stored configuration; the model is then dropped from the list and the index
        /// rewritten. If the index write throws, the model is appended back at the end of the list,
        /// not at its old position, before the exception is rethrown.
        /// </summary>
        [Published]
        public void Remove(string configurationName)
        {
            if (string.IsNullOrEmpty(configurationName))
            {
                return;
            }

            this.OnRemovingRecipe(configurationName);
            RecipeConfigurationModel item = this.FindConfiguration(configurationName);

            if (item != null)
            {
                this.availableRecipes.Remove(item);
            }

            try
            {
                this.SaveIndex();
            }
            catch (Exception)
            {
                if (item != null)
                {
                    this.availableRecipes.Add(item);
                }

                throw;
            }
        }

        /// <summary>
        /// Each step runs only when the new name differs under ordinal, case-sensitive comparison,
        /// so a change of casing alone still renames. The stored data is renamed first, then the
        /// registered component name, with the condition evaluated again before the second step.
        /// </summary>
        public static void RenameRecipeGroup(RecipeGroup group, string newName)
        {
            if (!string.Equals(newName, group.Name))
            {
                group.DataService.RenameRecipeGroup(group.Name, newName);
            }

            if (!string.Equals(newName, group.Name))
            {
                Host.Register.ChangeComponentName(group, newName);
            }
        }

        /// <summary>
        /// A null ingredient throws. The dictionary entry and the handler are removed only when the
        /// id is known. The tag lookup runs regardless, so a tag keyed by the same id is destroyed
        /// either way.
        /// </summary>
        public void RemoveIngredient(RecipeIngredient ingredient)
        {
            if (ingredient == null)
            {
                throw new ArgumentNullException(nameof(ingredient));
            }

            if (this.ingredients.ContainsKey(ingredient.Id))
            {
                this.ingredients.Remove(ingredient.Id);

                ingredient.PropertyChanged -= this.Ingredient_PropertyChanged;
            }

            this.DestroyTagBackingIngredient(ingredient);
        }

        /// <summary>
        /// Validation runs before any state changes. An existing model, matched ignoring case, only
        /// has its description replaced; otherwise a new model is appended. OnSavingRecipe writes
        /// the values and then the index is rewritten. If either throws, the old description is put
        /// back or the new model removed, and the current name, description and last-loaded name
        /// keep their previous values.
        /// </summary>
        [Published]
        public void Save(string configurationName, string description)
        {
            if (configurationName == null)
            {
                throw new ArgumentNullException(nameof(configurationName));
            }

            debugger.Info($"Saving recipe {this.Name}: {configurationName}");

            var validationResult = ValidateConfigurationName(configurationName);
            if (validationResult != ValidationResult.Success)
            {
                throw new ArgumentException(validationResult.ErrorMessage, nameof(configurationName));
            }

            RecipeConfigurationModel configToSave = this.FindConfiguration(configurationName);
            RecipeConfigurationModel newConfig = null;
            string originalDescription = null;

            if (configToSave != null)
            {
                originalDescription = configToSave.Description;
                configToSave.Description = description;
            }
            else
            {
                newConfig = new RecipeConfigurationModel(this, configurationName);
                newConfig.Description = description;
                this.availableRecipes.Add(newConfig);
            }

            try
            {
                this.OnSavingRecipe(configurationName, description);
                this.SaveIndex();
            }
            catch (Exception)
            {
                if (configToSave != null)
                {
                    configToSave.Description = originalDescription;
                }

                if (newConfig != null)
                {
                    this.availableRecipes.Remove(newConfig);
                }

                throw;
            }

            // Reached only after both the values and the index were written without an exception.
            this.CurrentName = configurationName;
            this.CurrentDescription = description;
            this.LastLoadedRecipe = configurationName;
        }

        public void SaveRecipeValues(string configurationName, RecipeValue[] values)
        {
            this.DataService.SaveConfiguration(this.Name, configurationName, RecipeConfiguration.Create(values));
        }

        /// <summary>
        /// Validates the incoming ingredients, then reconciles the group's ingredients so they
        /// match the ingredients of the given models. Returns whether any ingredient was added or
        /// removed.
        /// </summary>
        public bool SubmitChanges(RecipeValueModel[] valueModels)
        {
            if (valueModels == null)
            {
                throw new ArgumentNullException(nameof(valueModels));
            }

            var valueModelIngredients = valueModels.Select(m => m.Ingredient).ToArray();
            string unsupportedAddress = null;
            // An unsupported address stops the whole call before anything changes. The ref
            // parameter carries the offending address into the message.
            if (!Array.TrueForAll(valueModelIngredients, i => RecipeValueModel.ValidateIngredientAddress(i.Address, ref unsupportedAddress)))
            {
                throw new ArgumentException("Ingredient list contains unsupported address format: " + unsupportedAddress);
            }

            // Two ingredients may not share an address or a valid identifier.
            var distinctCount = valueModelIngredients
                .Distinct((a, b) => a.Address == b.Address || (a.Id == b.Id && a.Id != Guid.Empty))
                .Count();
            // Example: two models at address "A" with empty ids count as one, so 1 != 2 and the
            // call throws. Two models that share an empty id but have different addresses are not
            // treated as duplicates.
            if (distinctCount != valueModelIngredients.Length)
            {
                throw new ArgumentException("Ingredient list contains duplicates.");
            }

            // Reuse the identifiers of known ingredients at the same address.
            foreach (var ingredientRecipeValue in valueModelIngredients.Where(i => i.Id == Guid.Empty))
            {
                // The address match is ordinal and case-sensitive. A matched incoming ingredient
                // takes the stored id, so it is neither added below nor removed at the end.
                var ingredientInList = this.ingredients.Values.FirstOrDefault(existing => string.Equals(existing.Address, ingredientRecipeValue.Address));
                if (ingredientInList != null)
                {
                    ingredientRecipeValue.Id = ingredientInList.Id;
                }
            }

            // Add any new ingredients
            var ingredientsToAdd = valueModelIngredients.Where((i) => i.Id == Guid.Empty).ToArray();
            // Only ingredients still without an id are new. AddIngredient gives each a fresh Guid
            // and, once the group is registered, a tag. The array is taken before those ids are
            // assigned, so it holds exactly the ingredients being added.
            for (int i = 0; i < ingredientsToAdd.Length; i++)
            {
                var ingredient = ingredientsToAdd[i];
                this.AddIngredient(ingredient);
            }

            // Every stored ingredient whose id is absent from the incoming list is removed along
            // with its tag. An incoming ingredient that arrives with a non-empty id is matched
            // only by that id and is not added here.
            var ingredientsToRemove = this.ingredients.Values
                .Except(valueModelIngredients, (a, b) => a.Id == b.Id)
                .ToArray();
            for (int i = 0; i < ingredientsToRemove.Length; i++)
            {
                var ingredient = ingredientsToRemove[i];
                this.RemoveIngredient(ingredient);
            }

            // Returns false when the incoming list already matched the stored ids one for one.
            return ingredientsToAdd.Length > 0 || ingredientsToRemove.Length > 0;
        }
        
        /// <summary>
        /// The model is appended only when no listed configuration has its old name (ignoring
        /// case), for example a model not yet in the group. The stored configuration is renamed
        /// from the old name to the new one and the index rewritten. On failure the model's old
        /// name and description are restored and any append is undone.
        /// </summary>
        public void UpdateRecipe(RecipeConfigurationModel recipeConfigurationModel, string name, string description)
        {
            var currentName = recipeConfigurationModel.Name;
            var currentDescription = recipeConfigurationModel.Description;

            var updateNecessary = !this.Contains(currentName);
            recipeConfigurationModel.Name = name;
            recipeConfigurationModel.Description = description;

            if (updateNecessary)
            {
                this.availableRecipes.Add(recipeConfigurationModel);
            }

            try
            {
                this.DataService.RenameConfiguration(this.Name, currentName, name);
                this.SaveIndex();
            }
            catch (Exception)
            {
                if (updateNecessary)
                {
                    this.availableRecipes.Remove(recipeConfigurationModel);
                }

                recipeConfigurationModel.Name = currentName;
                recipeConfigurationModel.Description = currentDescription;

                throw;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure is returned: empty, longer than 40 characters
        /// (exactly 40 is allowed), reserved words, then file-name rules.
        /// </summary>
        public static ValidationResult ValidateConfigurationName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(Resources.EnterAName);
            }

            if (name.Length > 40)
            {
                return new ValidationResult(Resources.NameIsTooLongMustBeLessThanOrEqualTo40Characters);
            }

            // "All" and the group index's file name are refused in any casing.
            if (string.Equals(name, "All", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, RecipeSerializerSettings.PIndexFileName, StringComparison.OrdinalIgnoreCase))
            {
                return new ValidationResult(string.Format(Resources._0CannotBeUsedForARecipeConfigurationName, name));
            }

            string cannotUseCharacterssMessage;
            // When the name breaks the helper's file-name rules, the helper leaves a message in
            // the out variable. An empty or whitespace message means the name passed.
            FileHelper.ValidateFilename(name, out cannotUseCharacterssMessage, (char[])null);

            // The pattern is unanchored and has no IgnoreCase option. It matches the lowercase
            // device words or a dot anywhere in the name, so "a.b" is refused because of the dot.
            if (InvalidFilenames.IsMatch(name))
            {
                var characters = InvalidFilenames.Matches(name);
                if (string.IsNullOrWhiteSpace(cannotUseCharacterssMessage))
                {
                    cannotUseCharacterssMessage = Utils.Properties.Resources.NameContainsTheFollowingInvalidCharacters + Environment.NewLine;
                }

                // Each match is appended with a trailing comma unless the message already contains
                // it. For example, "nul.nul" yields three matches, and the second "nul" is skipped
                // because it is already in the message.
                foreach (Match capture in characters)
                {
                    if (cannotUseCharacterssMessage.Contains(capture.Value))
                    {
                        continue;
                    }

                    cannotUseCharacterssMessage = cannotUseCharacterssMessage + capture.Value + ",";
                }
            }

            if (string.IsNullOrWhiteSpace(cannotUseCharacterssMessage))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(cannotUseCharacterssMessage);
        }


        /// <summary>
        /// A null model yields an error result rather than an exception. The name is compared,
        /// ignoring case, with every other configuration of the model's parent group. The model
        /// itself is excluded by reference, so keeping its own name passes.
        /// </summary>
        public static ValidationResult CheckForDuplicateConfigurationName(string name, RecipeConfigurationModel model)
        {
            if (model == null)
            {
                return new ValidationResult(Resources.MissingModel);
            }

            if (
                model.Parent.ConfigurationCollection.Any(
                    r => r != model && String.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                return new ValidationResult(Resources.NameAlreadyInUse);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Length is checked first, so a name over 40 characters fails without consulting the
        /// register. Within the limit, the register's short-name rules decide and supply the error
        /// text.
        /// </summary>
        public static ValidationResult ValidateGroupName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(Resources.EnterAName);
            }

            if (name.Length <= 40)
            {

                string shortNameErrorMessage = null;
                if (ObjectRegister.IsShortNameValid(name, ref shortNameErrorMessage))
                {
                    return ValidationResult.Success;
                }

                return new ValidationResult(shortNameErrorMessage);
            }
            else
            {
                return new ValidationResult(
                    Resources.NameIsTooLongMustBeLessThanOrEqualTo40Characters);
            }
        }



        /// <summary>
        /// Groups are looked up under "Recipe:" plus the name. A taken name still passes when the
        /// registered component is the given group itself, so re-validating a group's current name
        /// succeeds. A null model never gets that exemption.
        /// </summary>
        public static ValidationResult CheckForDuplicateRecipeGroupName(string name, RecipeGroup model)
        {
            var componentName = "Recipe:" + name;
            if (!Host.Register.Exists(componentName))
            {
                return ValidationResult.Success;
            }

            if (model != null && Host.Register.GetComponent(componentName) == model)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(Resources.NameAlreadyInUse);
        }
        #endregion

        #region ApplicationComponent Members

        /// <summary>
        /// The order of steps matters. Tags are first created for ingredients added before
        /// registration. The configuration query is registered and added as a tag only when the
        /// "HMI" feature is supported. The index is then read, and IsRegistered is set last, so
        /// only ingredients added afterwards create their own tags through AddIngredient.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            debugger.Debug("Initializing recipe group {0}", new object[] { this.Name });

            foreach (var ingredient in this.ingredients.Values)
            {
                this.CreateTagFromIngredient(ingredient);
            }

            if (this.systemInformation.IsFeatureSupported("HMI"))
            {
                Locator.Current.GetInstance<IRegister>().RegisterComponent(this.AvailableRecipesQuery, this.AvailableRecipesQuery.QueryName, this);
                Locator.Current.GetInstance<ITagManager>().AddTag(this.AvailableRecipesQuery, TagCreationOption.None);
            }

            this.RefreshFromSource();
            this.IsRegistered = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies the stored values to both the ingredients and their tags. ApplyValues resets the
        /// tags of ingredients that have no stored value to defaults.
        /// </summary>
        protected virtual void OnLoadRecipe(string configurationName)
        {
            var config = this.ReadConfiguration(configurationName);
            this.ApplyValues(config.Values, toSystem: true, toRecipeTags: true);
            this.LastLoadedRecipe = configurationName;
        }

        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(this.Name));
        }

        protected virtual void OnIngredientPropertyChanged(RecipeIngredient ingredient, string propertyName)
        {
            // derrived classes need to override this to provide specialized
            // handling of ingredients. The default implementation does nothing
            // here.
        }

        /// <summary>
        /// The default removal deletes the stored configuration before Remove changes the list.
        /// Overrides replace this step.
        /// </summary>
        protected virtual void OnRemovingRecipe(string name)
        {
            this.DataService.RemoveConfiguration(this.Name, name);
        }

        /// <summary>
        /// Captures the ingredients' current values and stores them under the name. The same values
        /// are then copied into the tags only, because the ingredients already hold them.
        /// </summary>
        protected virtual void OnSavingRecipe(string configurationName, string description)
        {
            var values = this.GetSystemValues();

            this.SaveRecipeValues(configurationName, values);

            this.ApplyValues(values, toSystem: false, toRecipeTags: true);
        }

        /// <summary>
        /// Returns null when the service has no index, which RefreshFromSource treats as an empty
        /// list to be written. Each stored entry becomes a new model owned by this group, carrying
        /// its description and last-loaded flag.
        /// </summary>
        protected virtual RecipeConfigurationModel[] ReadIndex()
        {
            var recipeValues = this.DataService.ReadGroupIndex(this.Name);
            if (recipeValues == null)
            {
                return null;
            }
            
            return recipeValues.Select(a => new RecipeConfigurationModel(this, a.Name) { Description = a.Description, IsLastLoaded = a.IsLastLoaded }).ToArray();
        }

        /// <summary>
        /// Produces one value per ingredient, in Address order, carrying the id, address, type and
        /// the ingredient's current value.
        /// </summary>
        protected RecipeValue[] GetSystemValues()
        {
            List<RecipeValue> values = new List<RecipeValue>();

            RecipeIngredient[] ingredients = this.Ingredients;
            for (int i = 0; i < ingredients.Length; i++)
            {
                RecipeIngredient ingredient = ingredients[i];
                values.Add(new RecipeValue()
                {
                    IngredientId = ingredient.Id,
                    Address = ingredient.Address,
                    TypeId = ingredient.TypeId,
                    Value = ingredient.CurrentValue
                });
            }

            return values.ToArray();
        }

        /// <summary>
        /// Reads a set of recipe values into the either this RecipeGroup's Ingredients and/or each their corresponding tags
        /// </summary>
        /// <param name="recipeValues">the set of RecipeValues to read into this RecipeGroups Ingredients and/or their tags</param>
        /// <param name="toSystem">Whether or not to apply these values to this RecipeGroup's Ingredients.  Note: The underlying tag has some additional valdiation steps that prevent this from
        ///  failing when an Ingredient's CurrentValue does not match the type of the underlying Tag.</param>
        /// <param name="toRecipeTags">Whether or not to apply these values to the underlying tags</param>
        protected void ApplyValues(RecipeValue[] recipeValues, bool toSystem, bool toRecipeTags)
        {
            if (!toSystem && !toRecipeTags)
            {
                return;
            }

            // Create collection of current value for each ingredient
            var valueDictionary = this.toDictionary(recipeValues);

            // Large objects are resolved into their values before use; other values pass through
            // unchanged.
            var largeObjectValueTable = new LargeObjectValueTable(LargeObjectConverters.DefaultConverter);
            foreach (KeyValuePair<Guid, object> pair in valueDictionary)
            {
                var lo = pair.Value as LargeObject;
                object value = pair.Value;
                if (lo != null)
                {
                    value = largeObjectValueTable.GetValue(lo);
                }

                if (toSystem)
                {
                    // The keys come from toDictionary, which only uses ids of this group's
                    // ingredients, so the indexer finds each one.
                    this.ingredients[pair.Key].CurrentValue = value;
                }

                // Ingredients without a tag (types other than value types and string) only receive
                // the system value.
                if (toRecipeTags && this.recipeTags.ContainsKey(pair.Key))
                {
                    this.recipeTags[pair.Key].SetCurrentValue(value);
                }
            }

            // Every tag whose ingredient received no value is set to its data type's default. For
            // example, when toDictionary returns an empty map because its fallback could not match
            // every ingredient, no ingredient changes but every tag is reset.
            if (toRecipeTags)
            {
                // Reset the tags of any ingredients not specified (not in recipeValues)
                foreach (var tagValues in this.recipeTags)
                {
                    if (!valueDictionary.ContainsKey(tagValues.Key))
                    {
                        tagValues.Value.SetCurrentValue(
                            TypeHelper.GenerateDefaultValueForType(tagValues.Value.DataType));
                    }
                }
            }
        }

        /// <summary>
        /// A failed type resolution and a null result both fall back to UnsupportedType. Only value
        /// types and string get a tag, registered as "Values.&lt;Address&gt;" under this group and
        /// stored by ingredient id. Other ingredients have no tag, and the rest of the class checks
        /// for that through the recipeTags dictionary.
        /// </summary>
        private void CreateTagFromIngredient(RecipeIngredient ingredient)
        {
            Type tagNativeType;
            try
            {

                tagNativeType = SystemTypeResolver.TypeFromName(ingredient.TypeId);
            }
            catch (Exception ex)
            {
                debugger.WarnException(
                    "RecipeGroup: Unable to find type named: " + (ingredient.TypeId ?? "null") +
                    ", the tag will default to the Tag Browser's unsupported type.", ex);
                tagNativeType = typeof(UnsupportedType);
            }

            if (tagNativeType == null)
            {
                tagNativeType = typeof(UnsupportedType);
            }

            if (tagNativeType.IsValueType || tagNativeType == typeof(string))
            {
                var recipeTag = new RecipeTag(this, tagNativeType);
                Host.Register.RegisterComponent(recipeTag, $"{RecipeTagPrefix}.{ingredient.Address}", this);
                Host.Tags.AddTag(recipeTag, TagCreationOption.None);
                this.recipeTags.Add(ingredient.Id, recipeTag);
            }
        }

        /// <summary>
        /// Removes the tag from the tag manager and the register, drops it from the dictionary,
        /// then detaches the ingredient's change handler. An ingredient without a tag is left
        /// untouched, handler included.
        /// </summary>
        private void DestroyTagBackingIngredient(RecipeIngredient ingredient)
        {
            if (this.recipeTags.ContainsKey(ingredient.Id))
            {
                var recipeTag = this.recipeTags[ingredient.Id];
                Host.Tags.RemoveTag(recipeTag.Handle.Ptr);
                Host.Register.RemoveComponent(recipeTag.Handle);
                this.recipeTags.Remove(ingredient.Id);
                ingredient.PropertyChanged -= this.Ingredient_PropertyChanged;
            }
        }

        /// <summary>
        /// Uses the same case-insensitive ordinal match as Contains. Returns null when no
        /// configuration matches.
        /// </summary>
        private RecipeConfigurationModel FindConfiguration(string configurationName)
        {
            return this.availableRecipes.FirstOrDefault(r => string.Equals(r.Name, configurationName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only ingredients that have a tag are handled, so changes on a tagless ingredient never
        /// reach OnIngredientPropertyChanged. An address change renames the tag to follow the
        /// "Values.&lt;Address&gt;" pattern.
        /// </summary>
        private void Ingredient_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var ingredient = (RecipeIngredient)sender;

            if (!this.recipeTags.ContainsKey(ingredient.Id))
            {
                return;
            }

            var tag = this.recipeTags[ingredient.Id];
            if (e.PropertyName == nameof(RecipeIngredient.Address))
            {
                Host.Register.ChangeComponentName(tag, $"{RecipeTagPrefix}.{ingredient.Address}");
            }
            else if (e.PropertyName == nameof(RecipeIngredient.TypeId))
            {
                // Recreate the tag, keeping its current value.
                var value = tag.GetValue();
                // Destroying the tag also unsubscribes this handler from the ingredient, and
                // CreateTagFromIngredient does not subscribe again, so it is subscribed here.
                this.DestroyTagBackingIngredient(ingredient);
                this.CreateTagFromIngredient(ingredient);
                ingredient.PropertyChanged += this.Ingredient_PropertyChanged;
                // The new type may not qualify for a tag; in that case the saved value is not
                // restored anywhere.
                if (this.recipeTags.ContainsKey(ingredient.Id))
                {
                    this.recipeTags[ingredient.Id].SetCurrentValue(value);
                }
            }

            this.OnIngredientPropertyChanged(ingredient, e.PropertyName);
        }

        /// <summary>
        /// Maps ingredient id to stored value. In the first pass, each ingredient (in Address
        /// order) takes the first value with the same id, or else one with an empty id and the same
        /// address ignoring case.
        /// </summary>
        private Dictionary<Guid, object> toDictionary(RecipeValue[] recipeValues)
        {
            var valueDictionary = new Dictionary<Guid, object>();
            var recipeIngredients = this.Ingredients;
            for (int i = 0; i < recipeIngredients.Length; i++)
            {
                RecipeIngredient ingredient = recipeIngredients[i];
                try
                {
                    RecipeValue recipeValue = recipeValues.FirstOrDefault(rv => rv.IngredientId == ingredient.Id
                        || (rv.IngredientId == Guid.Empty && string.Equals(rv.Address, ingredient.Address, StringComparison.OrdinalIgnoreCase)));
                    if (recipeValue != null)
                    {
                        object value = recipeValue.Value;
                        valueDictionary.Add(ingredient.Id, value);
                    }
                }
                catch (Exception ex)
                {
                    debugger.WarnException(nameof(RecipeGroup) + ": Invalid recipe, Unable to find ingredient for ID \'" + ingredient.Id.ToString() + "\'.", ex);
                }
            }

            // this maybe indicates a problem.  legacy data may include values that are now missing a recipe ingredient!
            if (valueDictionary.Count == 0)
            {
                // The fallback matches by exact, case-sensitive address regardless of id, and
                // keeps its result only if every ingredient got a value. Example: with 3
                // ingredients and stored values whose ids are all stale but whose addresses match
                // 2 of them, 2 != 3, so the map is cleared and nothing is applied.
                debugger.Warn("RecipeGroup: attempt to read values for nonexisting recipe ingredient, falling back to sequential read of recipe values by index.");                
                foreach (var value in recipeValues)
                {
                    // fallback for invalid data due to defect: fallback, lookup the ingredient by address and apply value.
                    RecipeIngredient ingredient = this.Ingredients.FirstOrDefault(i => i.Address == value.Address);
                    if (ingredient != null)
                    {
                        valueDictionary.Add(ingredient.Id, value.Value);
                    }
                }

                if (valueDictionary.Count != this.Ingredients.Length)
                {
                    // we were unable to read all values
                    valueDictionary.Clear();
                }
            }            

            return valueDictionary;
        }

        /// <summary>
        /// Builds both views sorted by name. The query rows hold Name and Description, and the
        /// published table holds Name, Value (the name again) and Description.
        /// </summary>
        private void UpdateConfigurationsTable()
        {
            var rows = this.availableRecipes
                .OrderBy(r => r.Name)
                .Select(r => this.CreateDataRow(r))
                .ToArray();
            this.AvailableRecipesQuery.UpdateResults(rows);

            var data = this.availableRecipes
                .OrderBy(r => r.Name)
                .Select(r => new[] { r.Name, r.Name, r.Description })
                .ToArray();
            this.Configurations = new TableData(new[] { "Name", "Value", "Description" }, data);
        }

        private DataRow CreateDataRow(RecipeConfigurationModel model)
        {
            return new DataRow(this.AvailableRecipesQuery, new object[] { model.Name, model.Description });
        }

        /// <summary>
        /// Sorts by name with the default comparer before writing. IsLastLoaded flags are
        /// recomputed, ignoring case, only when a last-loaded name is known; otherwise the flags
        /// already on the models are written unchanged. Both tables are rebuilt only after the
        /// write returns without an exception.
        /// </summary>
        protected internal virtual void SaveIndex()
        {
            var orderedRecipes = this.availableRecipes.OrderBy(r => r.Name);

            if (!string.IsNullOrEmpty(this.LastLoadedRecipe))
            {
                foreach (var model in orderedRecipes)
                {
                    model.IsLastLoaded = string.Equals(model.Name, this.LastLoadedRecipe, StringComparison.OrdinalIgnoreCase);
                }
            }

            this.DataService.SaveGroupIndex(this.Name, orderedRecipes.Select(m => m.CreateRecipeConfiguration()).ToArray());
            this.UpdateConfigurationsTable();
        }

        protected internal IRecipeDataService DataService { get; set; }
        protected readonly IRecipeConverterProvider _recipeConverterProvider;
        protected readonly TagQuery AvailableRecipesQuery;

        /// <summary>
        /// Keyed by ingredient id. No key is Guid.Empty once added, because AddIngredient replaces
        /// an empty id.
        /// </summary>
        private readonly Dictionary<Guid, RecipeIngredient> ingredients;
        /// <summary>
        /// Holds a tag only for ingredients whose resolved type got one; a missing key means the
        /// ingredient has no tag.
        /// </summary>
        private readonly Dictionary<Guid, RecipeTag> recipeTags;
        /// <summary>
        /// Kept in insertion order. Sorted copies are made for the index and the tables.
        /// </summary>
        private readonly List<RecipeConfigurationModel> availableRecipes;
        private readonly ISystemInformation systemInformation;
        private TableData configurations;
        private string lastLoadedRecipe;
        private string currentName;
        private string currentDescription;
        private string nameString;
        private static readonly Regex InvalidFilenames = new Regex("(com[1-9])|(lpt[1-9])|(aux)|(con)|(con)|(nul)|(nul)|(prn)|([.])");
        private bool isRegistered;
        private static readonly ILogger debugger = LogManager.GetLogger(typeof(RecipeGroup));
        private IProjectComponentContainer parent;
        private RecipeStartUpMode startUpMode;

        #endregion

        #region Constants
        /// <summary>
        /// Prefix of every tag name, joined to the ingredient address with a dot; for example,
        /// address "X1" gives "Values.X1".
        /// </summary>
        protected internal const string RecipeTagPrefix = "Values";
        #endregion

    }
}
