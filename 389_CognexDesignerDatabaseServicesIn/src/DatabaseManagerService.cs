using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.ComponentModel;
using System.Linq;
using System.Resources;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// The base removal runs only after the database is disconnected, so the removed component's
    /// connection does not outlive its place in the project. Other children are passed straight to
    /// the base.
    /// </summary>
    [Layer(ApplicationLayer.Engine, -500000)]
    [AutoImport(ConflictResolution.ReplaceIfChanged)]
    [TypeName("DatabaseManagerService")]
    public class DatabaseManagerService : ProjectComponentContainerService
    {
        #region Constants
        public const string DatabaseServiceName = "Databases";
        #endregion

        #region ProjectComponentContainerService

        /// <summary>
        /// Gets the name of the service in Project components collection
        /// </summary>
        /// <returns> Service name </returns>
        protected override string GetServiceName()
        {
            return Properties.Resources.DatabaseService;
        }

        /// <summary>
        /// Invoked after the component has been sucessfully removed from the project.
        /// </summary>
        /// <param name="component">Removed component.</param>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            var database = component as IDatabase;
            if (database != null)
            {
                database.Disconnect();
            }

            base.OnRemoveChild(component);
        }

        /// <summary>
        /// Invoked during project start. Connects to all databases.
        /// </summary>
        protected override void OnStart()
        {
            // The base start runs first, and the databases are connected afterwards.
            base.OnStart();

            var databases = ChildComponents.OfType<IDatabase>();
            foreach (var database in databases)
            {
                // Databases that are already connected are skipped, so a repeated start does not
                // reconnect them.
                if (database.IsConnected == false)
                {
                    database.Connect();
                }
            }
        }

        /// <summary>
        /// Disconnects from all databases.
        /// </summary>
        protected override void OnStop()
        {
            var databases = ChildComponents.OfType<IDatabase>();
            foreach (var database in databases)
            {
                // Every database gets Disconnect whatever its IsConnected state, and the base stop
                // runs only after all of them.
                database.Disconnect();
            }

            base.OnStop();
        }

        #endregion // ProjectComponentContainerService
    }
}
