/*
 * Runs as an application service that, after each project load, looks for file recipe groups whose
 * stored ingredient addresses no longer match the current ingredients. The first configuration of
 * each group serves as the reference. If any of its metadata entries has an ingredient id that
 * matches an ingredient but a different address, every configuration in that group is fetched and
 * saved again. A wait indicator reports progress for each configuration. Work happens only between
 * OnStart and OnStop, the span in which the ProjectChanged handler is attached.
 */
using System;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
	[Layer(ApplicationLayer.Ui, double.NegativeInfinity)]
    internal class FileRecipeMetadataSyncService : ApplicationService
    {
		private static readonly ILogger Log = LogManager.GetLogger<FileRecipeMetadataSyncService>();

        // DI
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly IProjectSource projectSource;
        private readonly IRecipeService recipeService;

        #region Constructors

		public FileRecipeMetadataSyncService(IProjectSource projectSource, IRecipeService recipeService, IBackgroundWaiter backgroundWaiter)
        {
            this.projectSource = projectSource;
            this.backgroundWaiter = backgroundWaiter;
            this.recipeService = recipeService;
        }

        #endregion

        #region Overrides of ApplicationService

        protected override string GetServiceName()
        {
            return nameof(FileRecipeMetadataSyncService);
        }

        protected override void OnStart()
        {
            projectSource.ProjectChanged += this.ProjectSourceProjectChanged;
        }

        protected override void OnStop()
        {
            projectSource.ProjectChanged -= this.ProjectSourceProjectChanged;
        }

        private void ProjectSourceProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            // Other project changes are ignored; the resync runs only once the whole project is
            // loaded.
            if (e.Change == ProjectChange.ProjectLoaded)
            {
                var recipeGroups = recipeService.GetRecipeGroups<FileRecipeGroup>();
                foreach (var recipeGroup in recipeGroups)
                {
                    var ingredients = recipeGroup.Ingredients;

                    var configurations = recipeGroup.ConfigurationCollection;
                    // A group with no configurations has no reference metadata and is skipped.
                    var referenceConfigurationModel = configurations.FirstOrDefault();
                    if (referenceConfigurationModel == null)
                    {
                        continue;
                    }

                    var refConfigMetaData = recipeGroup.ReadConfigMetaData(referenceConfigurationModel.Name);

                    // For example, an ingredient with id 5 that now has address B, while the
                    // reference metadata still lists id 5 at address A, triggers a rewrite. Ids
                    // missing from the metadata never trigger one.
                    if (ingredients.Any(rv => refConfigMetaData.ChildMetaDatas.Any(meta => meta.IngredientId == rv.Id && meta.Address != rv.Address)))
                    {
                        // One-based counter for the progress text, such as "2 of 3".
                        int currentConfiguration = 1;
                        using var configsList = configurations.GetEnumerator();
                        while (configsList.MoveNext())
                        {
                            var config = configsList.Current;
                            
                            var configName = recipeGroup.Name;
                            // Long group names are cut for the progress text. A 20-character name
                            // becomes its first 13 characters plus "...", 16 characters in all.
                            if (configName.Length > 13)
                            {
                                configName = configName.Substring(0, 13) + "...";
                            }

                            // The using declaration lives in the loop body, so each
                            // configuration's wait indicator is disposed before the next one
                            // starts.
                            using var _ = backgroundWaiter.Wait(string.Format(Resources.Updating01Of2, configName, currentConfiguration, configurations.Count));
                            // Values are rebuilt from the configuration's current fetch and saved
                            // under the same name, rewriting them in their current form.
                            var newValues = config.FetchValues(out var metadata).Select(v => v.CreateRecipeValue()).ToArray();
                            recipeGroup.SaveRecipeValues(config.Name, newValues);
                            Log.Info($"Updated configuration {config.Name} in recipe {recipeGroup.Name}");
                            currentConfiguration++;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
