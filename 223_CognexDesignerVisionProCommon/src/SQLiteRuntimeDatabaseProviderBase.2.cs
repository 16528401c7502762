/*
 * Builds a SQLite database file named database.sqlite in a Database folder under the project's
 * local storage path, and caches it. The Database property creates it on first read. Calling
 * CreateDatabase again builds a fresh instance and disconnects the cached one before replacing it.
 * Construction failures become AbortStartupException with localized messages.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Designer.VisionPro.Interfaces;
using System;
using System.IO;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class SQLiteRuntimeDatabaseProviderBase : IRuntimeDatabaseProvider
    {
        private readonly IComponentFactory componentFactory;

        private readonly IEnvironmentPathConverter pathConvertor;

        private readonly IProjectLocalStorage projectLocalStorage;

        private readonly IRegister register;

        private IDatabase database;

        protected SQLiteRuntimeDatabaseProviderBase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IProjectLocalStorage projectLocalStorage)
        {
            this.componentFactory = componentFactory;
            this.register = register;
            this.pathConvertor = pathConvertor;
            this.projectLocalStorage = projectLocalStorage;
        }

        /// <summary>
        /// Later reads return the cached instance until CreateDatabase runs again.
        /// </summary>
        public IDatabase Database => database ?? (database = CreateDatabase());

        public IDatabase CreateDatabase()
        {
            string databasePath = Path.Combine(projectLocalStorage.ProjectStoragePath, "Database");

            // The folder must exist before the SQLite file can be created inside it.
            if (!Directory.Exists(databasePath))
                Directory.CreateDirectory(databasePath);

            string dbFilename = Path.Combine(databasePath, "database.sqlite");

            IDatabase newDatabase;

            try
            {
                newDatabase = new SQLiteDatabase(componentFactory, register, pathConvertor, null) { Name = "DataBase", Filename = dbFilename, AutoPublish = false };
            }
            catch (BadImageFormatException e)
            {
                throw new AbortStartupException(Resources.UnableToLoadSqlite3dllMismatchingProcessor, e, true);
            }
            catch (Exception e)
            {
                throw new AbortStartupException(Resources.UnableToCreateSqliteDatabase + Environment.NewLine + Resources.PleaseCheckThatTheRequiredMicrosoftVisualC, e, true);
            }

            // The old database is disconnected only after the new one is built, so a failed build
            // leaves the previous instance cached and connected.
            if (database != null)
            {
                database.Disconnect();
                database = null;
            }

            database = newDatabase;
            return database;
        }
    }
}
