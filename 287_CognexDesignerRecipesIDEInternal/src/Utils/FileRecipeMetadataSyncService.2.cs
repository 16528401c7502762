/*
 * Keeps stored recipe metadata in line with ingredient addresses while the service runs. OnStart
 * subscribes to project changes and OnStop unsubscribes. On a metadata update, each file recipe
 * group's first configuration is checked for an ingredient whose stored address differs from its
 * current one. If one is found, every configuration in that group is read and saved back, with a
 * progress wait shown and a log line written for each.
 */
using System;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Layer(ApplicationLayer.HMIConfiguration, double.NegativeInfinity)]
    internal class FileRecipeMetadataSyncService : ApplicationService
    {
        private static readonly ILogger _logger = LogManager.GetLogger<FileRecipeMetadataSyncService>();
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly IProjectSource _projectSource;
        private readonly IRecipeService _recipeService;

        public FileRecipeMetadataSyncService(IProjectSource projectSource, IRecipeService recipeService, IBackgroundWaiter backgroundWaiter)
        {
            _recipeService = recipeService;
            _projectSource = projectSource;
            _backgroundWaiter = backgroundWaiter;
        }

        protected override string GetServiceName()
        {
            return "Recipe Database Synchronization";
        }

        protected override void OnStart()
        {
            // The handler stays attached only between OnStart and OnStop, so it must be removed in
            // OnStop or it keeps firing after the service stops.
            _projectSource.ProjectChanged += ProjectSourceOnProjectChanged;
        }

        protected override void OnStop()
        {
            _projectSource.ProjectChanged -= ProjectSourceOnProjectChanged;
        }

        private void ProjectSourceOnProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            // Every other kind of project change is ignored.
            if (e.Change == ProjectChange.MetadataUpdate)
            {
                var collection = _recipeService.GetRecipeGroups<FileRecipeGroup>();

                for (var index = 0; index < collection.Length; index++)
                {
                    var recipeGroup = collection[index];
                    var collection1 = recipeGroup.ConfigurationCollection;
                    // Only the first configuration's metadata is checked for the whole group, and
                    // a group with no configurations is skipped.
                    var templateConfig = collection1.FirstOrDefault();
                    if (templateConfig == null)
                    {
                        continue;
                    }

                    var meta = recipeGroup.ReadConfigMetaData(templateConfig.Name);
                    // A resync runs only if some ingredient matched by Id has a different stored
                    // address; ingredients with no metadata entry never trigger it.
                    if (!recipeGroup.Ingredients.Any(rv =>
                        {
                            return meta.ChildMetaDatas.Any(valueMeta => valueMeta.IngredientId == rv.Id && (string)valueMeta.Address != rv.Address);
                        }))
                        continue;

                    var count = 1;
                    foreach (var recipeConfiguration in collection1)
                    {
                        string progressMsg;
                        // Long names are cut for the progress text, so a 20-character name shows
                        // its first 13 characters plus "...", while a 13-character name is shown
                        // whole.
                        if (recipeGroup.Name.Length > 13)
                        {
                            progressMsg = $"{recipeGroup.Name.Substring(0, 13)}...";
                        }
                        else
                        {
                            progressMsg = recipeGroup.Name;
                        }

                        // The count is 1-based, so a group of 5 configurations reports 1 through
                        // 5, and each wait scope closes once its configuration is saved.
                        using (_backgroundWaiter.Wait(string.Format(Resources.Updating01Of2, progressMsg, count, collection1.Count)))
                        {
                            // The fetched values are converted and saved back under the same
                            // configuration name, and the out value is discarded.
                            var recipeValues = recipeConfiguration.FetchValues(out _).Select(v => v.CreateRecipeValue()).ToArray();
                            recipeGroup.SaveRecipeValues(recipeConfiguration.Name, recipeValues);
                            _logger.Info($"Synchronizing Ingredient Metadata for configuration '{recipeConfiguration.Name}' in recipe group '{recipeGroup.Name}");
                        }

                        count++;
                    }
                }
            }
        }
    }
}
