/*
 * Static IDE actions that let a user add, edit, reconnect and delete databases, tables and
 * queries, each driven by a modal dialog whose confirmation gates the change. Each method opens a
 * window, reads its results only when the dialog returns true, and then calls the database manager
 * service, a database or a table proxy. Slow work such as connecting or rewriting columns runs
 * inside a WaitingDialog or an UpdateTableProgressWindow. ChangePath stores exceptions from that
 * work in a local and rethrows them after the dialog closes, so one outer handler reports them.
 * All methods share three static fields: a logger, one DatabaseTypesProvider handed to the query
 * and table editors, and a telemetry service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.IDE.Windows;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Microsoft.Win32;

namespace Cognex.Designer.Database.IDE.Internal.Actions;
using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
using DatabaseManagerService = Cognex.Designer.Database.Services.Internal.DatabaseManagerService;
using SQLiteDatabase = Cognex.Designer.Database.Services.Internal.SQLiteDatabase;

/// <summary>
/// Holder of static action methods; apart from the three static fields it keeps no state between
/// calls, so each action is independent of the others.
/// </summary>
internal class Database
{
    #region Private Members
    /// <summary>
    /// Errors from the add and edit actions are logged under this fixed category name, whatever the
    /// namespace of this class is.
    /// </summary>
    private static readonly Diagnostics.Logging.ILogger LOGGER = Diagnostics.Logging.LogManager.GetLogger("Cognex.Designer.Core.IDE.Actions.Database");
    /// <summary>
    /// A single provider instance is created once and passed to every QueryBuilderWindow and
    /// TableDefinitionEditorWindow this class opens.
    /// </summary>
    private static readonly IDatabaseTypesProvider DATABASE_TYPE_PROVIDER = new DatabaseTypesProvider();
    private static readonly ITelemetryService Telemetry = TelemetryServiceManager.GetInstance();
    #endregion

    #region Public Interface

    /// <summary>
    /// Add a new database of the type that is being requested.
    /// </summary>
    public static void AddNewDataBase()
    {
        // The service is looked up by string key and cast before the dialog opens and outside the
        // try block, so a failed lookup or cast is not turned into the error message box below.
        DatabaseManagerService service = (DatabaseManagerService)Host.Register.GetComponent("DatabaseManagerService");
        NewSqliteDatabaseWindow window = new NewSqliteDatabaseWindow();
        bool? result = WindowManager.ShowCenteredDialog(window);
        // Comparing the nullable result with true means both false and null (no result) skip the
        // add.
        if (result == true)
        {
            try
            {
                // The database name is the chosen file name without its extension, e.g. a path
                // ending in Parts.db gives the name Parts.
                string name = Path.GetFileNameWithoutExtension(window.Path);

                // Dependencies are resolved from the locator at the moment of the call; if
                // construction or AddChild throws, the telemetry event is skipped and the catch
                // block reports the error instead.
                service.AddChild(new SQLiteDatabase(Locator.Current.GetInstance<IComponentFactory>(),
                                                    Locator.Current.GetInstance<IRegister>(),
                                                    Locator.Current.GetInstance<IEnvironmentPathConverter>(),
                                                    Locator.Current.GetInstance<IDatabaseRecorderService>())
                {
                    Name = name,
                    UnsafeWrite = window.UnsafeMode,
                    Filename = window.Path
                });

                bool isUnsafe = window.UnsafeMode;
                // Telemetry is sent only after the database was added without an exception, and
                // records whether unsafe writing was chosen.
                Telemetry.Track("Client_Adds_Database", new Dictionary<string, string>
                {
                    {"Type", "SQLite"},
                    {"Unsafe_Mode", isUnsafe.ToString()}
                });
            }
            catch (Exception e)
            {
                LOGGER.Error("AddNewDatabase", e);
                // The format string receives a line break and the exception message as its two
                // arguments.
                MessageBoxHelper.ShowError(string.Format(Properties.Resources.UnableToOpenDatabase01,
                                                         Environment.NewLine, e.Message), Properties.Resources.Error);
            }
        }
    }

    /// <summary>
    /// Add a new database connection to an mssql database.
    /// </summary>
    public static void AddNewDataBaseConnection()
    {
        DatabaseManagerService service = (DatabaseManagerService)Host.Register.GetComponent("DatabaseManagerService");
        NewDatabaseConnectionWindow window = new NewDatabaseConnectionWindow();
        bool? result = WindowManager.ShowCenteredDialog(window);
        WaitingDialog waitingDialog;
        if (result == true)
        {
            // The dialog values are copied into locals here, and the task below reads these locals
            // rather than the window.
            int commandTimeout = window.CommandTimeout;
            string connectionString = window.ConnectionString;
            // When no initial catalog was entered, the connection is named Database.
            string name = window.InitialCatalog ?? "Database";
            waitingDialog = new WaitingDialog { Message = Properties.Resources.ConnectingPleaseWait };
            // Unlike ChangePath, this task handles its own failure: the exception is logged and
            // shown from inside the lambda, and nothing is rethrown after the waiting dialog
            // closes.
            waitingDialog.TaskToExecute = () =>
                                          {
                                              try
                                              {
                                                  SqlServerDatabase database = new SqlServerDatabase(Locator.Current.GetInstance<IComponentFactory>(),
                                                                                                      Locator.Current.GetInstance<IRegister>(),
                                                                                                      Locator.Current.GetInstance<IDatabaseRecorderService>())
                                                  {
                                                      Name = name,
                                                      CommandTimeout = commandTimeout,
                                                      ConnectionString = connectionString
                                                  };

                                                  // The database is added to the service only after
                                                  // its construction succeeded, so a throwing
                                                  // constructor leaves the service unchanged.
                                                  service.AddChild(database);

                                                  Telemetry.Track("Client_Adds_Database", new Dictionary<string, string>
                                                  {
                                                      {"Type", "SQL Server"}
                                                  });
                                              }
                                              catch (Exception e)
                                              {
                                                  LOGGER.Error("AddNewDatabaseConnection", e);
                                                  MessageBoxHelper.ShowError(string.Format(Properties.Resources.UnableToOpenDatabase01,
                                                                                           Environment.NewLine, e.Message), Properties.Resources.Error);
                                              }
                                          };
            ((IServiceLocator)Locator.Current).GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog);
        }
    }

    /// <summary>
    /// Adds a new query to the provided table.
    /// </summary>
    /// <param name="table">The table to add the new query to.</param>
    public static void AddNewQuery(ITableProxy table)
    {
        // The window is bound to the table, but the resulting query is added to the table's parent
        // database rather than to the table itself.
        QueryBuilderWindow window = new QueryBuilderWindow(DATABASE_TYPE_PROVIDER) { Table = table };
        bool? result = WindowManager.ShowCenteredDialog(window);
        if (result == true)
        {
            table.Parent.AddChild(window.GetQuery());
        }
    }

    /// <summary>
    /// Add a new table to the selected database.
    /// </summary>
    /// <param name="database">The database to add a new table to</param>
    public static void AddNewTable(IDatabase database)
    {
        // ParentPath comes from the database's handle name; the cast throws if the database does
        // not implement IApplicationComponent.
        TableDefinitionEditorWindow window = new TableDefinitionEditorWindow(DATABASE_TYPE_PROVIDER) { ParentPath = ((IApplicationComponent)database).Handle.Name };
        bool? result = WindowManager.ShowCenteredDialog(window);
        if (result == true)
        {
            // The table is created first and then a default query for it is added; e.g. a table
            // named Results gets a query also named Results with the text SELECT * FROM Results,
            // no parameters and no published rows.
            database.CreateTable(window.TableName, window.DataColumns.ToArray());
            var newQuery = new Query(null)
            {
                Name = window.TableName,
                QueryText = $"SELECT * FROM {window.TableName}",
                QueryParameters = Array.Empty<QueryParameter>(),
                ReverseIndex = false,
                NumberRowsToPublish = 0,
                IsUpdateOnParameterValueChangedEnabled = false,
                ParameterValueChangedWaitPeriod = 0,
                SelectedTable = window.TableName
            };
            database.AddChild(newQuery);
        }
    }

    /// <summary>
    /// Change path of the database.
    /// </summary>
    /// <param name="database">The database that is to have its path changed.</param>
    public static void ChangePath(IDatabase database)
    {
        // The outer try collects every failure of this method, including the rethrown connect
        // errors and the unsupported-type exception, into one error box.
        try
        {
            if (database is SQLiteDatabase liteDatabase)
            {
                // With OverwritePrompt off and CheckFileExists on, the user must pick an existing
                // file and is not asked about overwriting it.
                SaveFileDialog dialog = new SaveFileDialog
                {
                    Filter = Resources.SQLiteDatabaseFileFilter,
                    RestoreDirectory = true,
                    OverwritePrompt = false,
                    CheckFileExists = true
                };

                // The waiting-dialog task cannot report errors directly, so it records them here
                // for the code after the dialog.
                Exception path_exception = null;
                // The dialog starts in the folder of the current absolute file name and preselects
                // that file.
                dialog.InitialDirectory = Path.GetDirectoryName((string)liteDatabase.AbsoluteFilename);
                dialog.FileName = Path.GetFileName((string)liteDatabase.AbsoluteFilename);

                bool? result;
                // If showing the dialog throws with the current folder, it is shown once more
                // starting in the project folder; a second failure goes to the outer catch.
                try
                {
                    result = dialog.ShowDialog();
                }
                catch
                {
                    dialog.InitialDirectory = Locator.Current.GetInstance<IProjectSource>().ProjectPath.LocalPath;
                    result = dialog.ShowDialog();
                }

                if (result == true)
                {
                    string path = dialog.FileName;
                    WaitingDialog waitingDialog = new WaitingDialog { Message = Resources.ConnectingPleaseWait };
                    waitingDialog.TaskToExecute = () =>
                                                  {
                                                      try
                                                      {
                                                          // The order is disconnect, set the new file name,
                                                          // then connect; if Connect throws, Filename already
                                                          // holds the new path.
                                                          liteDatabase.Disconnect();
                                                          liteDatabase.Filename = path;
                                                          liteDatabase.Connect();
                                                      }
                                                      catch (Exception e)
                                                      {
                                                          path_exception = e;
                                                      }
                                                  };
                    ((IServiceLocator)Locator.Current).GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog);

                    // Rethrowing after the waiting dialog has closed hands the error to the outer
                    // catch, which shows it.
                    if (path_exception != null)
                    {
                        throw path_exception;
                    }
                }
            }
            else if (database is SqlServerDatabase sqlServerDatabase)
            {
                // The connection window is prefilled with the database's current connection string
                // so the user edits rather than retypes it.
                NewDatabaseConnectionWindow connectionWindow = new NewDatabaseConnectionWindow
                {
                    ConnectionString = database.ConnectionString
                };

                var result = WindowManager.ShowCenteredDialog(connectionWindow);
                if (result == true)
                {
                    string connectionStr = connectionWindow.ConnectionString;
                    WaitingDialog waitingDialog = new WaitingDialog
                    {
                        Message = Resources.ConnectingPleaseWait
                    };

                    Exception connection_exception = null;
                    waitingDialog.TaskToExecute = () =>
                                                  {
                                                      try
                                                      {
                                                          // Same disconnect, update, reconnect order as the
                                                          // SQLite branch, using the connection string instead
                                                          // of the file name.
                                                          sqlServerDatabase.Disconnect();
                                                          sqlServerDatabase.ConnectionString = connectionStr;
                                                          sqlServerDatabase.Connect();
                                                      }
                                                      catch (Exception e)
                                                      {
                                                          connection_exception = e;
                                                      }
                                                  };

                    ((IServiceLocator)Locator.Current).GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog);
                    if (connection_exception != null)
                    {
                        throw connection_exception;
                    }
                }
            }
            else
            {
                // Any database that is neither SQLite nor SQL Server ends here, and the outer
                // catch shows this message with the runtime type name.
                throw new Exception($"Unable to change the path of (or connection info for) an instance of type {database.GetType().Name}");
            }
        }
        catch (Exception e)
        {
            // Only the exception message is shown; nothing in this method logs the failure.
            MessageBoxHelper.ShowError(string.Format(Properties.Resources.ErrorChangingPath0, e.Message),
                                       Properties.Resources.PathChangeError);
        }
    }

    /// <summary>
    /// Delete the provided table.
    /// </summary>
    /// <param name="table">The table to be deleted.</param>
    public static void DeleteTable(ITableProxy table)
    {
        // AccessMode is a flag set; the table is deleted only if the Delete bit is set, whatever
        // other bits it has.
        if ((table.AccessMode & TableAccessMode.Delete) != 0)
        {
            table.Parent.DeleteTable(table.Name);
        }
        else
        {
            // Without delete access the table is left in place and an error box with the stop icon
            // is shown.
            MessageBox.Show(Properties.Resources.YouDoNotHaveTheRequiredAccessToDeleteThisTable, Resources.ErrorDeletingTable, MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }

    /// <summary>
    /// Disables the table's buffer.
    /// </summary>
    public static void DisableTableBuffer(ITableProxy table)
    {
        // Zero is the size this class writes to mean no buffer; EnableTableBuffer writes the size
        // the user enters.
        table.BufferSize = 0;
    }

    /// <summary>
    /// Opens a window allowing the provided query to be edited. When the edit
    /// is confirmed, the query is removed from its database and the edited
    /// query is added to the table's database.
    /// </summary>
    public static void EditQuery(Query query)
    {
        // The table is read from the query before the dialog, so the edited query goes to the
        // database of that table.
        Query q = query;
        ITableProxy table = query.Table;

        QueryBuilderWindow window = new QueryBuilderWindow(DATABASE_TYPE_PROVIDER) { Table = table };
        // The original query is loaded into the builder; it is removed only after the user
        // confirms, so cancelling leaves it untouched.
        window.SetQuery(q);

        bool? result = WindowManager.ShowCenteredDialog(window);
        if (result == true)
        {
            // The edit replaces the query: the old object is removed from its own database and a
            // new one from the window is added.
            q.Database.RemoveChild(q);
            table.Parent.AddChild(window.GetQuery());
        }
    }

    /// <summary>
    /// Opens a window allowing the provided table to be edited.
    /// </summary>
    public static void EditTable(ITableProxy table)
    {
        // Databases that report themselves as not editable get an error message instead of the
        // editor.
        if (table.Parent.IsEditable)
        {
            TableDefinitionEditorWindow window = new TableDefinitionEditorWindow(DATABASE_TYPE_PROVIDER);
            window.SetTable(table);
            bool? result = WindowManager.ShowCenteredDialog(window);
            if (result == true)
            {
                // SequenceEqual compares the columns pairwise in order; if the edited list matches
                // the current one, the method returns without touching the database.
                if (window.DataColumns.SequenceEqual(table.DataColumns))
                {
                    return;
                }

                IDatabase database = table.Parent;
                string tableName = window.TableName;

                UpdateTableProgressWindow progressWindow = new UpdateTableProgressWindow();
                progressWindow.Title = Properties.Resources.PleaseWait;
                progressWindow.ExecuteAction = () =>
                {
                    // UpdateColumns progress is scaled into 0–95 so the final step can report 100;
                    // e.g. p = 50 gives 95 × 50 / 100 = 47.5, which the int cast truncates to 47.
                    database.UpdateColumns(tableName, window.DataColumns, (m, p) => progressWindow.ReportProgress(m, (int)(95.0 * p / 100.0)));
                    progressWindow.ReportProgress(Properties.Resources.Completed, 100);
                };

                // A failed update is rethrown by the progress window once it closes.
                try
                {
                    WindowManager.ShowCenteredDialog(progressWindow);
                }
                catch (Exception e)
                {
                    // The failure is logged with its full exception, while the user sees only its
                    // message.
                    LOGGER.Error("EditTable", e);
                    MessageBoxHelper.ShowError(e.Message, Properties.Resources.UnableToModifyDatabase);
                }
            }
        }
        else
        {
            MessageBoxHelper.ShowError(string.Format(Properties.Resources.YouCannotEditTheStructureOfAnMSSQLDatabase), Properties.Resources.UnableToModifyDatabase);
        }
    }

    /// <summary>
    /// Enable the buffer for the provided table.
    /// </summary>
    public static void EnableTableBuffer(ITableProxy table)
    {
        ParameterConfigurationDialog bufferSizeDialog = new ParameterConfigurationDialog();

        // The parameter is typed as int, and its name doubles as the key used to read the entered
        // value back from the dialog.
        Cognex.Designer.Core.Parameter bufferSizeParam = new Core.Parameter(0.0f, Properties.Resources.BufferSize, Properties.Resources.BufferSize, typeof(int), 100);

        bufferSizeDialog.SetParameters(new[] { bufferSizeParam }, null);

        bufferSizeDialog.Title = Properties.Resources.ConfigureBuffer;
        bool? result = WindowManager.ShowCenteredDialog(bufferSizeDialog);
        if (result == true)
        {
            // The value is looked up under the same resource string used as the parameter name;
            // Convert.ToInt32 throws if the stored value cannot be converted to an int.
            table.BufferSize = Convert.ToInt32(bufferSizeDialog.Values[Properties.Resources.BufferSize]);
        }
    }
    #endregion
}
