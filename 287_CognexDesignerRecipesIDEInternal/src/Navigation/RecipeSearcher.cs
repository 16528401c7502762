/*
 * Checks recipe groups for problems and finds their ingredients whose addresses match a search
 * pattern. FindErrors first validates each ingredient address, then compares every configuration's
 * stored metadata against the group's own ingredient list, then checks address lengths for
 * save-by-reference. Each configuration reports at most one comparison error, because the checks
 * run in a fixed order and stop at the first that fires. IngredientComparer, IngredientTypeExists
 * and IngredientIdExists supply the matching rules for those comparisons, keyed on ingredient Id,
 * address and type name. Every error is built through CreateErrorInformation, so all of them carry
 * the same category and the group's handle name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Recipes.IDE.Internal.Navigation
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [System.Composition.Export(typeof(ISystemSearcher))]
    internal class RecipeSearcher : ComponentReferenceSearcher<RecipeGroup>
    {
        /// <summary>
        /// Runs every check in order and collects their errors into one array; a group with no
        /// problems gives an empty array, not null.
        /// </summary>
        public override ErrorInformation[] FindErrors(RecipeGroup recipeGroup)
        {
            List<ErrorInformation> errors = new List<ErrorInformation>();
            string message = string.Empty;

            foreach (var ingredient in recipeGroup.Ingredients)
            {
                // ValidateIngredientAddress can fill message through the ref parameter, and that
                // text then becomes the last argument of the formatted error.
                if (!RecipeValueModel.ValidateIngredientAddress(ingredient.Address, ref message))
                {
                    message = string.Format(Resources.InvalidIngredient0InTheRecipe12, ingredient.Address, recipeGroup.Name, message);
                    errors.Add(CreateErrorInformation(recipeGroup, message));
                }
            }

            // Configuration checks run before the large-object check, so their errors come first
            // in the result.
            CheckForSaveByRefStringConfig(recipeGroup, errors);
            CheckForLargeObjectIngredients(recipeGroup, errors);
            
            return errors.ToArray();
        }

        /// <summary>
        /// A null group returns null before the filter is checked, so a null filter throws only
        /// when a group is given.
        /// </summary>
        public override TagSearchReference[] FindWithFilter(RecipeGroup recipeGroup, Regex filter)
        {
            if(recipeGroup == null)
            {
                return null;
            }

            if(filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            List<TagSearchReference> references = new List<TagSearchReference>();
            foreach (var ingredient in recipeGroup.Ingredients)
            {
                // The address must match the pattern and also pass CheckReference under the
                // current UseReferenceSearch setting; each passing ingredient adds one reference
                // with no navigation parameters.
                if (filter.IsMatch(ingredient.Address) && CheckReference(ingredient.Address, this.UseReferenceSearch, filter))
                {
                    references.Add(new TagSearchReference(recipeGroup.Handle.Name, ingredient.Address, Resources.RecipeIngredient, new NavigationParameter[] { }));
                }
            }

            return references.ToArray();
        }

        private void CheckForSaveByRefStringConfig(RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            // The group's own ingredient list is the reference that every configuration is
            // compared against.
            var firstConfigIngreds = recipeGroup.Ingredients;

            foreach (var configModel in recipeGroup.ConfigurationCollection)
            {
                string configName = configModel.Name;
                var configMetaData = recipeGroup.ReadConfigMetaData(configName);
                if (configMetaData == null) //Need to synch the config
                {
                    string message = string.Format(Resources.HeaderInformationIsMissingFromTheConfiguration0 + Resources.OpenAndCloseItInTheEditorToUpdateIt, configName, recipeGroup.Name);
                    errors.Add(CreateErrorInformation(recipeGroup, message));
                    // With no metadata there is nothing to compare, so this configuration gets
                    // only the missing-header error.
                    continue;
                }

                var currentConfigIngreds = configMetaData.GetChildMetaAsIngredients().ToArray();

                // The empty bodies make the chain stop at the first check that reports. For
                // example, a configuration that both lacks an ingredient and has a type clash
                // reports only the missing ingredient. Once that is fixed, the next validation
                // shows the type clash.
                if (CheckForMissingIngredients(currentConfigIngreds, firstConfigIngreds, configName, recipeGroup, errors)) { }
                else if (CheckForExtraIngredients(currentConfigIngreds, firstConfigIngreds, configName, recipeGroup, errors)) { }
                else if (CheckForIngredientTypeMismatch(currentConfigIngreds, firstConfigIngreds, configName, recipeGroup, errors)) { }
                else if (CheckForIngredientIdMismatch(currentConfigIngreds, firstConfigIngreds, configName, recipeGroup, errors)) { }
            }
        }

        /// <summary>
        /// Does nothing unless the group saves large objects by reference. Otherwise it reports, in
        /// a single error, every ingredient whose type the default converter can handle and whose
        /// address is longer than the save-by-reference limit.
        /// </summary>
        private void CheckForLargeObjectIngredients(RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            if (!recipeGroup.ShouldSaveUsingLargeObjectByReference)
            {
                return;
            }

            var largeObjectConverter = LargeObjectConverters.DefaultConverter;
            // Type names are resolved to runtime types so the converter can decide whether the
            // type counts as a large object.
            var problemIngreds = recipeGroup.Ingredients.
                Where(i => largeObjectConverter.CanConvert(SystemTypeResolver.TypeFromName(i.TypeId))).
                Where(i => i.Address.Length > FileRecipeDataService.MaxIngredientAddressForSaveByReference ).ToArray();

            if (problemIngreds.Any())
            {
                // The first argument adds the plural suffix only for two or more ingredients. For
                // example, addresses A and B give Resources.Plural and the list "A, B".
                string message = string.Format(Resources.Address01ForRecipe2TooLongToSaveByRef
                                              + Resources.OpenTheConfigurationEditorToResolveIssue,
                                              problemIngreds.Length > 1 ? Resources.Plural :  "",
                                              string.Join(", ", problemIngreds.Select(i => i.Address)),
                                              recipeGroup.Name);
                errors.Add(CreateErrorInformation(recipeGroup, message));
            }
        }

        private ErrorInformation CreateErrorInformation(RecipeGroup group, string message) => new ErrorInformation(Resources.RecipeIngredient, message, group.Handle.Name, true);

        /// <summary>
        /// Lists group ingredients that have no counterpart in the configuration under
        /// IngredientComparer. Because that comparer also accepts a same-address, same-type entry
        /// with a different Id, a changed Id alone is not reported here.
        /// </summary>
        private bool CheckForMissingIngredients(RecipeIngredient[] currentConfigIngreds, RecipeIngredient[] firstConfigIngreds, string configName, RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            var missingIngreds = firstConfigIngreds.Except(currentConfigIngreds, IngredientComparer).ToArray();
            if (missingIngreds.Any())
            {
                string message = string.Format(Resources.MissingIngredient01FromTheConfiguration2ForRecipe3
                                              + Resources.OpenTheConfigurationEditorToResolveIssue,
                                              missingIngreds.Length > 1 ? Resources.Plural : "",
                                              string.Join(", ", missingIngreds.Select(i => i.Address)),
                                              configName, recipeGroup.Name);
                errors.Add(CreateErrorInformation(recipeGroup, message));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like the missing check in the other direction: configuration ingredients with no
        /// counterpart in the group. Its message advises creating a new configuration instead of
        /// opening the editor.
        /// </summary>
        private bool CheckForExtraIngredients(RecipeIngredient[] currentConfigIngreds, RecipeIngredient[] firstConfigIngreds, string configName, RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            var extraIngreds = currentConfigIngreds.Except(firstConfigIngreds, IngredientComparer).ToArray();
            if (extraIngreds.Any())
            {
                string message = string.Format(Resources.ExtraIngredient01ExistInTheConfiguration2ForRecipe3
                                               + Resources.CreateANewConfigurationAndAddMissingIngre,
                                               extraIngreds.Length > 1 ? Resources.Plural : "",
                                               string.Join(", ", extraIngreds.Select(i => i.Address)),
                                               configName, recipeGroup.Name);
                errors.Add(CreateErrorInformation(recipeGroup, message));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flags configuration ingredients whose Id exists in the group but resolves to a different
        /// runtime type. Ids absent from the group are not flagged here.
        /// </summary>
        private bool CheckForIngredientTypeMismatch(RecipeIngredient[] currentConfigIngreds, RecipeIngredient[] firstConfigIngreds, string configName, RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            var typeMismatchIngreds = currentConfigIngreds.Where(ci => !IngredientTypeExists(ci, firstConfigIngreds)).ToArray();
            if (typeMismatchIngreds.Any())
            {
                string message = string.Format(Resources.TypeMismatch0For1InTheConfiguration2ForRecipe3
                                               + Resources.OpenTheConfigurationEditorToResolveIssue,
                                               typeMismatchIngreds.Length > 1 ? Resources.Plural : "",
                                               string.Join(", ", typeMismatchIngreds.Select(i => i.Address)),
                                               configName, recipeGroup.Name);
                errors.Add(CreateErrorInformation(recipeGroup, message));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flags group ingredients whose Id appears nowhere in the configuration, listing each as
        /// its address plus Id. For example, group entry "Cam.Exposure" with Id 7, against a
        /// configuration holding "Cam.Exposure" with Id 9 and the same type, passes the earlier
        /// checks and lands here as "Cam.Exposure of ID 7".
        /// </summary>
        private bool CheckForIngredientIdMismatch(RecipeIngredient[] currentConfigIngreds, RecipeIngredient[] firstConfigIngreds, string configName, RecipeGroup recipeGroup, List<ErrorInformation> errors)
        {
            var idMismatchIngreds = firstConfigIngreds.Where(ci => !IngredientIdExists(ci, currentConfigIngreds)).ToArray();
            if(idMismatchIngreds.Any())
            {
                string message = string.Format(Resources.IngredientIDMismatch01InTheConfiguration2ForRecipe3
                                               + Resources.OpenTheConfigurationEditorToResolveIssue,
                                               idMismatchIngreds.Length > 1 ? Resources.Plural : "",
                                               string.Join(", ", idMismatchIngreds.Select(i => string.Format("{0} of ID {1}", i.Address, i.Id))),
                                               configName, recipeGroup.Name);
                errors.Add(CreateErrorInformation(recipeGroup, message));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two ingredients match when their Ids are equal. Otherwise they match only when y has a
        /// non-null address and both the address and the TypeId strings are equal. For example, Ids
        /// 3 and 5 with the same address and TypeId match, while a null address on y never matches
        /// across different Ids.
        /// </summary>
        private bool IngredientComparer(RecipeIngredient x, RecipeIngredient y)
        {
            if (y.Id != x.Id)
            {
                return y.Address != null && y.Address == x.Address && y.TypeId == x.TypeId;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when values holds an ingredient with the same Id and its type
        /// resolves to a different runtime type. An Id with no match counts as true, since missing
        /// or extra entries belong to the other checks.
        /// </summary>
        private bool IngredientTypeExists(RecipeIngredient x, RecipeIngredient[] values)
        {
            var compareTarget = values.FirstOrDefault(i => i.Id == x.Id);
            if(compareTarget != null)
            {
                // Comparison is on resolved types rather than TypeId strings, so two different
                // names that resolve to the same type do not clash.
                if (SystemTypeResolver.TypeFromName(compareTarget.TypeId) != SystemTypeResolver.TypeFromName(x.TypeId))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Matches on Id alone; address and type are ignored.
        /// </summary>
        private bool IngredientIdExists(RecipeIngredient x, RecipeIngredient[] values)
        {
            var compareTarget = values.FirstOrDefault(i => i.Id == x.Id);

            return (compareTarget != null);
        }
    }
}
