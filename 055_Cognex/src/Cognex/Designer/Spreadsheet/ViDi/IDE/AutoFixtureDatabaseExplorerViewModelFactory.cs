/*
 * Builds an auto-fixturing database explorer view model for a training database. It picks the
 * Blue, Red or Green tool variant from the interface the database implements and falls back to the
 * plain variant otherwise. Every variant gets the progress manager taken from the service locator.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    using ViDi2.Training;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;
    using Cognex.Designer.Utils.Operations;
    using Cognex.ServiceLocator;

    public class AutoFixtureDatabaseExplorerViewModelFactory : IDatabaseExplorerViewModelFactory
    {
        public IDatabaseExplorerViewModel Create(IDatabase database, RecentFiltersQueue recentFilters = null)
        {
            // This runs before the null check, so the locator is queried even when the method
            // returns null.
            var progressManager = Locator.Current.GetInstance<IOperationProgressManager>();

            // If a database implements more than one tool interface, the first matching check
            // wins.
            if (database is IBlueDatabase blueDb)
            {
                return new AutoFixtureBlueToolDatabaseExplorerViewModel(progressManager, blueDb, recentFilters);
            }

            if (database is IRedDatabase redDb)
            {
                return new AutoFixtureRedToolDatabaseExplorerViewModel(progressManager, redDb, recentFilters);
            }

            if (database is IGreenDatabase greenDb)
            {
                return new AutoFixtureGreenToolDatabaseExplorerViewModel(progressManager, greenDb, recentFilters);
            }

            if (database == null)
            {
                return null;
            }

            return new AutoFixtureDatabaseExplorerViewModel(progressManager, database, recentFilters);
        }
    }
}
