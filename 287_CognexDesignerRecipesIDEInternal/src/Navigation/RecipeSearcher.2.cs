using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Recipes.Internal;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Utils;
using Cognex.Designer.Recipes.Internal.Data;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{
    /// <summary>
    /// Exported through MEF so the system search finds recipe groups. It reports ingredient errors
    /// and matches addresses against search filters.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    class RecipeSearcher : ComponentReferenceSearcher<RecipeGroup>
    {
        public override ErrorInformation[] FindErrors(RecipeGroup recipeGroup)
        {
            var res = new List<ErrorInformation>();

            string errorText = string.Empty;
            var ingredients = recipeGroup.Ingredients;
            foreach (var i in ingredients)
            {
                // Does address exist in the interlace server?
                if (!RecipeValueModel.ValidateIngredientAddress(i.Address, ref errorText))
                {
                    errorText = string.Format(Properties.Resources.InvalidIngredient0InTheRecipe12, i.Address, recipeGroup.Name, errorText);
                    res.Add(CreateErrorInformation(recipeGroup, errorText));
                    continue;
                }
            }

            // Check recipe config that the ingredients are all included in the config.
            var configurationCollection = recipeGroup.ConfigurationCollection;
            foreach (var config in configurationCollection)
            {
                var configName = config.Name;
                // Metadata without a header can't be compared with the recipe. The configuration
                // is reported once and the remaining checks are skipped for it.
                var configMetaData = recipeGroup.ReadConfigMetaData(configName);

                // Does the configuration contain information which can tell us it's a configuration for this recipe?
                if (configMetaData == null)
                {
                    // The two resources are joined before formatting, so the placeholders of the
                    // combined text are numbered across both parts.
                    var headerErrorText = string.Format(Properties.Resources.HeaderInformationIsMissingFromTheConfiguration0
                        + Properties.Resources.OpenAndCloseItInTheEditorToUpdateIt,
                        configName,
                        recipeGroup.Name);
                    res.Add(CreateErrorInformation(recipeGroup, headerErrorText, configName));
                    continue;
                }

                var recipeIngredients = recipeGroup.Ingredients;
                var configIngredientDatas = configMetaData.GetChildMetaAsIngredients();
                var configIngredients = configIngredientDatas.ToArray();

                // Compare ingredients in Recipe versus the ingredients which have been configured.
                if (HasIngredientsMissingFromPlaceholders(configIngredients, recipeIngredients, configName, recipeGroup, res)) { continue; }

                // Compare ingredients in Recipe versus ingredient definitions configured (in case they have been removed in the other cog)
                if (HasExtraIngredientsConfigured(recipeIngredients, configIngredients, configName, recipeGroup, res)) { continue; }

                // Iterate through the configured ingredient definitions and see if anything doesn't match.
                foreach (var configIngredient in configIngredients)
                {
                    var ingredientId = configIngredient.Id;
                    // The missing and extra checks above have already passed, so every configured
                    // Id has a recipe ingredient here. The lookup therefore has a match, and the
                    // cast assumes GetIngredient returns a RecipeIngredient.
                    var ingredient = (RecipeIngredient)recipeGroup.GetIngredient(ingredientId);

                    // Find if the type of the ingredient is different.
                    if (configIngredient.TypeId != ingredient.TypeId)
                    {
                        var errorString = string.Format(
                            Properties.Resources.TheIngredient2InTheConfiguration0ForRecipe1 + Properties.Resources.OpenTheConfigurationEditorToResolveIssue,
                            configName,
                            recipeGroup.Name,
                            ingredient.Address);

                        res.Add(CreateErrorInformation(recipeGroup, errorString, configName));
                    }
                }
            }

            return res.ToArray();
        }

        /// <summary>
        /// Search the recipe group for a ingredient names and their corresponding addresses
        /// </summary>
        /// <param name="recipeGroup">The recipe element to search</param>
        /// <param name="filter">A filter regular expression that must match the address of the ingredient</param>
        /// <returns>A collection of search references within the recipe group, or null when there is no recipe group</returns>
        public override TagSearchReference[] FindWithFilter(RecipeGroup recipeGroup, Regex filter)
        {
            // A null group returns null rather than an empty array, as the summary states. A null
            // filter, however, is a caller error and throws.
            if (recipeGroup == null) return null;
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            var addressReferencesList = new List<TagSearchReference>();

            var ingredients = recipeGroup.Ingredients;
            for (int i = 0; i < ingredients.Length; i++)
            {
                var ingredient = ingredients[i];
                  
                // The address must match the filter itself before the reference check runs. Only
                // addresses that pass both checks are reported.
                if (!filter.IsMatch(ingredient.Address))
                    continue;

                if (CheckReference(ingredient.Address, base.UseReferenceSearch, filter))
                {
                    addressReferencesList.Add(new TagSearchReference(recipeGroup.Handle.Name, ingredient.Address, nameof(RecipeIngredient.Address)));
                }
            }
            return addressReferencesList.ToArray();
        }

        #region Utility

        private ErrorInformation CreateErrorInformation(RecipeGroup recipeGroup, string errorText, string configName = null, string navigationExtra = null)
        {
            // Warnings about an ingredient address carry no configuration, so they get no
            // navigation parameter. Configuration warnings navigate to RecipeGroupPropertiesView
            // instead.
            if (configName == null)
            {
                return new ErrorInformation(nameof(RecipeIngredient.Address), errorText, recipeGroup.Handle.Name, true);
            }

            // The parameter has the form "config.extra". With no extra it becomes "config.", and
            // the TrimEnd below drops that dot, so "Main." becomes "Main".
            var navigationParameter = configName + "." + navigationExtra;

            var navigationParam = new NavigationParameter(nameof(Internal.View.RecipeGroupPropertiesView),
                navigationParameter.TrimEnd('.'));

            return new ErrorInformation(nameof(RecipeIngredient.Address), errorText, recipeGroup.Handle.Name, true, navigationParam);
        }

        private bool HasExtraIngredientsConfigured(RecipeIngredient[] recipeIngredients, RecipeIngredient[] configContainsIngredients, string configName, RecipeGroup recipeGroup, List<ErrorInformation> res)
        {
            // Keeps configured entries whose Id matches no recipe ingredient. These are reported
            // by Id, because they have no address in the recipe.
            var extraIngredients = configContainsIngredients.Except(recipeIngredients, (c, r) => r.Id == c.Id).ToArray(); // Find any configured ingredients which don't have a corresponding ingredient in the recipe.
            if (extraIngredients.Any())
            {
                string errorText = string.Format(
                    Properties.Resources.InvalidIngredient01ExistsInTheConfiguration2 + Properties.Resources.OpenTheConfigurationEditorToResolveIssue,
                    (extraIngredients.Length > 1) ? "s" : "",
                    string.Join(", ", extraIngredients.Select(i => i.Id)),
                    configName,
                    recipeGroup.Name);
                res.Add(CreateErrorInformation(recipeGroup, errorText, configName));
                return true;
            }
            return false;
        }

        private bool HasIngredientsMissingFromPlaceholders(RecipeIngredient[] configurationContainsIngredients, RecipeIngredient[] recipeIngredients, string configName, RecipeGroup recipeGroup, List<ErrorInformation> res)
        {
            // Keeps recipe ingredients whose Id matches no configured entry. These are reported by
            // Address, since they still exist in the recipe.
            var missingIngredients = recipeIngredients.Except(configurationContainsIngredients, (r, c) => r.Id == c.Id).ToArray(); // Find any ingredients which don't have a corresponding entry in the configuration.
            if (missingIngredients.Any())
            {
                string errorText = string.Format(
                    Properties.Resources.TheIngredient01IsMissingFromTheConfiguration + Properties.Resources.OpenTheConfigurationEditorToResolveIssue,
                    (missingIngredients.Length > 1) ? "s" : "",
                    string.Join(", ", missingIngredients.Select(c => c.Address)),
                    configName,
                    recipeGroup.Name);
                res.Add(CreateErrorInformation(recipeGroup, errorText, configName));
                return true;
            }
            return false;
        }

        #endregion
    }
}
