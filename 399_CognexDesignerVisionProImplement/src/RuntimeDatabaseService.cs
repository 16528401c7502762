using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Application service that creates, registers and starts the runtime database.
    /// </summary>
    [Layer(ApplicationLayer.ApplicationServer)]
    public class RuntimeDatabaseService : ApplicationService, IRuntimeDatabaseService
    {
        #region IRuntimeDatabaseService Members
        /// <summary>
        /// Gets the runtime database.
        /// </summary>
        /// <value>
        /// The runtime database.
        /// </value>
        /// <remarks>
        /// Do not rely on this property inside the Initialize method.
        /// </remarks>
        public IDatabase Database
        {
            get
            {
                return _database;
            }
            private set
            {
                _database = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets the name of this service.
        /// </summary>
        /// <returns>Database</returns>
        protected override string GetServiceName()
        {
            // This matches the key the database is registered under in OnStart and OnStop.
            return "Database";
        }

        /// <summary>
        /// Called when [start].
        /// </summary>
        protected override void OnStart()
        {
            // This method will be called if the database creation failed and Start is called again.
            // The database is re-created from the start.
            Database = _runtimeDatabaseProvider.CreateDatabase();

            // The database could have already been registered if Stop had not been called after the last time the service was started.
            // If this is the case, then we replace the old database with this one.
            if (_register.Exists("Database"))
            {
                // The reference comparison keeps an entry that already holds this exact database.
                // Any other object under the name is removed so the registration below does not
                // collide with it.
                if (_register.GetComponent("Database") != (object)Database)
                {
                    var previousDatabase = _register.GetComponent("Database") as IDatabase;
                    _register.RemoveComponent("Database");
                    if (previousDatabase != null)
                    {
                        previousDatabase.Disconnect();
                    }
                }
            }
            // After the old entry is cleared, the name "Database" always refers to the database
            // created by this start.
            _register.RegisterComponent((IApplicationComponent)Database, "Database");
        }

        /// <summary>
        /// Called when [stop].
        /// </summary>
        protected override void OnStop()
        {
            // The guard lets stop run even when nothing is registered under the name.
            if (_register.Exists("Database"))
            {
                _register.RemoveComponent("Database");
            }
            // The entry is removed first, so the register no longer hands out the database once it
            // is disconnected.
            Database.Disconnect();
            // Database reads null between a stop and the next start, and the next OnStart creates
            // a new database rather than reusing this one.
            Database = null;
        }

        #region Private fields
        private readonly IRegister _register;
        private readonly IRuntimeDatabaseProvider _runtimeDatabaseProvider;
        #endregion

        #region Private members
        private IDatabase _database;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeDatabaseService" /> class.
        /// </summary>
        /// <param name="register">Register.</param>
        /// <param name="runtimeDatabaseProvider">The provider for the runtime database.</param>
        public RuntimeDatabaseService(IRegister register, IRuntimeDatabaseProvider runtimeDatabaseProvider)
        {
            _register = register;
            _runtimeDatabaseProvider = runtimeDatabaseProvider;
        }
        #endregion
    }
}
