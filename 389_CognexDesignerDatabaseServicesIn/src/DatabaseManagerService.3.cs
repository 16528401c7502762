/*
 * Keeps the project's database components connected while the service runs. On start, each child
 * IDatabase not yet connected is connected; on stop, each one is disconnected; a database removed
 * from the service is disconnected first. Base start and stop logic runs before the databases are
 * touched.
 */
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ProgressReporting;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// The service that stores databases and the data for them.
    /// </summary>
    [TypeName("DatabaseManagerService")]
    [Layer(ApplicationLayer.DesignTime, -500000d)]
    [AutoImport]
    public class DatabaseManagerService : ProjectComponentContainerService
    {
        public const string DatabaseServiceName = "Databases";

        /// <summary>
        /// Gets the service name by which service manager can find this service.
        /// </summary>
        /// <returns>Name of the service</returns>
        protected override string GetServiceName()
        {
            return DatabaseServiceName;
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            // Disconnecting before the base removal means a database that is no longer a child is
            // not left holding an open connection.
            if (component is IDatabase database)
            {
                database.Disconnect();
            }

            base.OnRemoveChild(component);
        }

        protected override void OnStart()
        {
            base.OnStart();

            foreach (var database in ChildComponents.OfType<IDatabase>())
            {
                // IsConnected is checked so an already open database is not connected twice.
                if (!database.IsConnected)
                {
                    database.Connect();
                }
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            foreach (var database in ChildComponents.OfType<IDatabase>())
            {
                database.Disconnect();
            }
        }
    }
}
