/*
 * Builds and caches the SQLite database file kept under the project's local storage folder. The
 * Database property creates it on first read through CreateDatabase. CreateDatabase can also be
 * called directly, and it then replaces the cached instance. Construction failures are rethrown as
 * AbortStartupException.
 */
using System;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Designer.VisionPro.Interfaces;
using NLog;
using IDatabase = Cognex.Designer.Database.IDatabase;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class SQLiteRuntimeDatabaseProviderBase : IRuntimeDatabaseProvider
    {
        private readonly IComponentFactory componentFactory;
        private readonly IEnvironmentPathConverter pathConvertor;
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly IRegister register;

        private IDatabase databaseBacking;

        protected SQLiteRuntimeDatabaseProviderBase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IProjectLocalStorage projectLocalStorage)
        {
            this.componentFactory = componentFactory;
            this.register = register;
            this.pathConvertor = pathConvertor;
            this.projectLocalStorage = projectLocalStorage;
        }

        /// <summary>
        /// The first read calls CreateDatabase, which sets databaseBacking itself; later reads
        /// return that cached instance until CreateDatabase runs again.
        /// </summary>
        public IDatabase Database => databaseBacking ??= CreateDatabase();

        public IDatabase CreateDatabase()
        {
            // The file ends up at ProjectStoragePath/VisionProCache/VisionProCache.sqlite; the
            // folder is created first if it is missing.
            var path = Path.Combine(projectLocalStorage.ProjectStoragePath, "VisionProCache");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var databaseFile = Path.Combine(path, "VisionProCache.sqlite");

            IDatabase result;
            try
            {
                result = new SQLiteDatabase(componentFactory, register, pathConvertor, null)
                         {
                             Name = "CommonSQLiteDatabase",
                             Filename = databaseFile,
                             AutoPublish = false
                         };
            }
            catch (BadImageFormatException ex)
            {
                // A BadImageFormatException means a native library built for another processor
                // architecture failed to load, so it gets its own message instead of the generic
                // one below.
                throw new AbortStartupException(Properties.Resources.UnableToLoadSqlite3dllMismatchingProcessor, ex, true);
            }
            catch (Exception ex)
            {
                // Any other construction failure also aborts startup, joining two resource
                // messages with a newline and keeping the original exception as the inner one.
                throw new AbortStartupException(Properties.Resources.UnableToCreateSqliteDatabase + Environment.NewLine +
                                                Properties.Resources.PleaseCheckThatTheRequiredMicrosoftVisualC, ex, true);
            }
            // The old database is disconnected only after the new one has been built, so a failed
            // creation throws before the previous instance is touched.
            if (databaseBacking != null)
            {
                databaseBacking.Disconnect();
                databaseBacking = null;
            }
            databaseBacking = result;
            return databaseBacking;
        }
    }
}
