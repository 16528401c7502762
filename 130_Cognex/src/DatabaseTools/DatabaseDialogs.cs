/*
 * Static entry points that open the database plugin's dialogs and apply what the user confirms to
 * the project's databases, tables and queries. Each method shows a modal dialog and proceeds only
 * when the result is true. A null or false result leaves everything unchanged. Connection changes
 * and column updates run as a task inside a waiting or progress dialog. Failures in those tasks
 * are captured, then shown in an error message box instead of reaching the caller. All the query
 * and table editors share one static types provider.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using App.Progress;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using Cognex.Diagnostics.Logging;
using QueryEditor;
using ResourceAccess;
using Query = Cognex.Designer.Database.Internal.Query;

namespace DatabaseTools
{
    /// <summary>
    /// The configuration part of the database plugin.
    /// </summary>
    internal class DatabaseDialogs
    {
        private static readonly ILogger log = LogManager.GetLogger("Cognex.Designer.Database.Ide");
        /// <summary>
        /// One provider instance is passed to every query editor and table definition dialog this
        /// class opens.
        /// </summary>
        private static readonly IDatabaseTypesProvider databaseTypesProvider = new DatabaseTypesProvider();

        /// <summary>
        /// Adds a new SQLite database to the project.
        /// </summary>
        public static void AddSqlLiteDatabase()
        {
            // The database manager is fetched from the host register by a numeric resource key;
            // the new database becomes one of its children.
            var dbManager = (DatabaseManagerService)Host.Register.GetComponent(ResourceLookup.GetString(2918));
            var optionsDialog = new DatabaseOptionsDialog();
            var dialogResult = WindowManager.ShowCenteredDialog(optionsDialog);

            if (dialogResult == true)
            {
                try
                {
                    // The database is named after the chosen file without its extension, so
                    // "C:\data\parts.sqlite" gives the name "parts", while Filename keeps the full
                    // path.
                    var fileName = Path.GetFileNameWithoutExtension(optionsDialog.Path);

                    var db = new SQLiteDatabase(Locator.Current.GetInstance<IComponentFactory>(), Locator.Current.GetInstance<IRegister>(), Locator.Current.GetInstance<IEnvironmentPathConverter>())
                    {
                        Name = fileName,
                        UnsafeWrite = optionsDialog.UnsafeMode,
                        Filename = optionsDialog.Path
                    };

                    dbManager.AddChild(db);
                }
                catch (Exception ex)
                {
                    // Any exception from building or adding the database is logged and shown to
                    // the user, so the caller never sees it.
                    log.Error(Resources.ErrorAddingDatabase01, ex);
                    MessageBoxHelper.ShowError(String.Format(Resources.UnableToOpenDatabase01, Environment.NewLine, ex.Message), Resources.Error);
                }
            }
        }

        /// <summary>
        /// Adds a new SQL Server database to the project.
        /// </summary>
        public static void ConnectSqlServerDatabase()
        {
            var dbManager = (DatabaseManagerService)Host.Register.GetComponent(ResourceLookup.GetString(2918));
            var optionsDialog = new SqlServerOptionsDialog();
            var dialogResult = WindowManager.ShowCenteredDialog(optionsDialog);

            if (dialogResult == true)
            {
                // The timeout, connection string and name are read from the dialog before the task
                // is built, so the task works only on these captured values.
                var timeout = optionsDialog.CommandTimeout;
                var connectionString = optionsDialog.GetConnectionString();
                // When the dialog supplies no database name, a fallback name from the resource
                // table is used.
                var dbName = optionsDialog.GetDatabaseName() ?? ResourceLookup.GetString(6922);
                var waitingDialog = new WaitingDialog();
                waitingDialog.Message = Resources.ConnectingPleaseWait;
                // Construction and AddChild run as the waiting dialog's task, with the
                // "connecting" message shown meanwhile; errors are handled inside the task itself.
                waitingDialog.TaskToExecute = () =>
                {
                    try
                    {
                        var db = new SqlServerDatabase(Locator.Current.GetInstance<IComponentFactory>(), Locator.Current.GetInstance<IRegister>())
                        {
                            Name = dbName,
                            CommandTimeout = timeout,
                            ConnectionString = connectionString
                        };

                        dbManager.AddChild(db);
                    }
                    catch (Exception ex)
                    {
                        log.Error(Resources.ErrorAddingDatabase01, ex);
                        MessageBoxHelper.ShowError(String.Format(Resources.UnableToOpenDatabase01, Environment.NewLine, ex.Message), Resources.Error);
                    }
                };
                var windowManager = Locator.Current.GetInstance<IWindowManager>();
                windowManager.ShowCenteredDialog(waitingDialog);
            }
        }

        /// <summary>
        /// Adds a new query on a table.
        /// </summary>
        /// <param name="table">A table proxy instance.</param>
        public static void AddTableQuery(ITableProxy table)
        {
            var editor = new QueryEditorDialog(databaseTypesProvider);
            // The table is preselected so the query the editor builds is tied to it; the result is
            // added to the table's parent database.
            editor.SetSelectedTable(table);
            var dialogResult = WindowManager.ShowCenteredDialog(editor);
            if (dialogResult == true)
            {
                ((IProjectComponentContainer)table.Parent).AddChild((IProjectComponent)editor.BuildQuery());
            }
        }

        /// <summary>
        /// Creates a new database table.
        /// </summary>
        /// <param name="database">A database instance.</param>
        public static void CreateTableFromDesigner(IDatabase database)
        {
            var tableDefEditor = new TableDefinitionDialog(databaseTypesProvider);
            var component = (IApplicationComponent)database;
            // The dialog is told the database's handle name so the new table is defined against
            // that database.
            tableDefEditor.SetDatabaseName(component.Handle.Name);
            var dialogResult = WindowManager.ShowCenteredDialog(tableDefEditor);
            if (dialogResult == true)
            {
                // The table is created first; a default query selecting the new table is then
                // attached to the same database.
                database.CreateTable(tableDefEditor.TableName, tableDefEditor.DataColumns.ToArray());

                // The null is cast to IPublisher to pick that constructor overload; the query gets
                // a resource-supplied name and text and an empty parameter array.
                var query = new Query((IPublisher)null)
                {
                    Name = ResourceLookup.GetString(6944),
                    QueryText = ResourceLookup.GetString(6966),
                    QueryParameters = new QueryParameter[0]
                };
                // These settings leave the default query with zero rows to publish, no reverse
                // index and no re-run when parameter values change.
                query.ReverseIndex = false;
                query.NumberRowsToPublish = 0;
                query.IsUpdateOnParameterValueChangedEnabled = false;
                query.ParameterValueChangedWaitPeriod = 0;
                query.SelectedTable = tableDefEditor.TableName;

                ((IProjectComponentContainer)database).AddChild(query);
            }
        }

        /// <summary>
        /// Changes the location of the database.
        /// </summary>
        /// <param name="database">A database instance.</param>
        public static void ChangeDatabaseLocation(IDatabase database)
        {

            try
            {
                // Only SQLite and SQL Server databases are handled; any other type throws into the
                // outer catch and is reported there.
                if (database is SQLiteDatabase)
                {
                    var saveFileDialog = new SaveFileDialog();
                    // With CheckFileExists set and OverwritePrompt cleared, the save dialog only
                    // accepts a file that already exists, so this picks an existing database file
                    // rather than creating one.
                    saveFileDialog.Filter = "SQLite File|*.sqlite";
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.OverwritePrompt = false;
                    saveFileDialog.CheckFileExists = true;
                    var sqLiteDb = (SQLiteDatabase)database;
                    // The dialog opens at the current file's folder and name, taken from the
                    // absolute path.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(sqLiteDb.AbsoluteFilename);
                    saveFileDialog.FileName = Path.GetFileName(sqLiteDb.AbsoluteFilename);
                    bool? dialogResult;
                    try
                    {
                        dialogResult = saveFileDialog.ShowDialog();
                    }
                    catch
                    {
                        saveFileDialog.InitialDirectory = Locator.Current.GetInstance<IProjectSource>().ProjectPath.LocalPath;
                        dialogResult = saveFileDialog.ShowDialog();
                    }
                    if (dialogResult == true)
                    {
                        var filename = saveFileDialog.FileName;
                        // The task cannot throw past the waiting dialog, so its exception is
                        // stored in this captured variable and rethrown once the dialog closes.
                        Exception exception = null;
                        var waitingDialog = new WaitingDialog
                        {
                            Message = Resources.ConnectingPleaseWait,
                            TaskToExecute = () =>
                            {
                                try
                                {
                                    // Disconnect, change the file, reconnect: the new file takes
                                    // effect only through the fresh connection.
                                    sqLiteDb.Disconnect();
                                    sqLiteDb.Filename = filename;
                                    sqLiteDb.Connect();
                                }
                                catch (Exception ex)
                                {
                                    exception = ex;
                                }
                            }
                        };

                        var windowManager = Locator.Current.GetInstance<IWindowManager>();
                        windowManager.ShowCenteredDialog(waitingDialog);
                        if (exception != null)
                        {
                            // Rethrowing here sends the connection failure to the outer catch,
                            // which shows it as a path change error.
                            throw exception;
                        }
                    }
                }
                else if (database is SqlServerDatabase)
                {
                    var sqlServerDb = (SqlServerDatabase)database;
                    var editor = new SqlServerOptionsDialog();
                    // The editor is prefilled with the current connection string, so the user
                    // edits the existing settings.
                    editor.SetConnectionString(database.ConnectionString);
                    var dialogResult = WindowManager.ShowCenteredDialog(editor);
                    if (dialogResult.GetValueOrDefault() == true)
                    {
                        var connectionString = editor.GetConnectionString();
                        Exception exception = null;
                        var waitingDialog = new WaitingDialog();
                        waitingDialog.Message = Resources.ConnectingPleaseWait;
                        waitingDialog.TaskToExecute = () =>
                        {
                            try
                            {
                                // As in the SQLite branch, the connection is dropped before the
                                // string changes and reopened after, and any failure is captured
                                // for the rethrow below.
                                sqlServerDb.Disconnect();
                                sqlServerDb.ConnectionString = connectionString;
                                sqlServerDb.Connect();
                            }
                            catch (Exception ex)
                            {
                                exception = ex;
                            }
                        };
                        var windowManager = Locator.Current.GetInstance<IWindowManager>();
                        windowManager.ShowCenteredDialog(waitingDialog);
                        if (exception != null)
                        {
                            throw exception;
                        }

                    }
                }
                else
                {
                    // The unsupported type's name goes into the message; the outer catch then
                    // formats that whole message into the same resource string again.
                    throw new Exception(string.Format(Resources.ErrorChangingPath0, database.GetType().Name));
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(String.Format(Resources.ErrorChangingPath0, ex.Message), Resources.PathChangeError);
            }
        }

        /// <summary>
        /// Deletes a table.
        /// </summary>
        /// <param name="table">A table proxy instance.</param>
        public static void ConfirmDeleteTable(ITableProxy table)
        {
            // The Delete bit must be set in the access flags; without it an error box is shown and
            // the table stays. Otherwise the table is deleted at once, without a prompt.
            if ((table.AccessMode & TableAccessMode.Delete) != TableAccessMode.Delete)
            {
                MessageBox.Show(Resources.YouDoNotHaveTheRequiredAccessToDeleteThisTable, Resources.ErrorDeletingTable, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Deletion is done by the parent database, by table name.
            table.Parent.DeleteTable(table.Name);
        }

        /// <summary>
        /// Resets the buffer size of a table.
        /// </summary>
        /// <param name="table">A table proxy instance.</param>
        public static void ResetTableBufferSize(ITableProxy table)
        {
            table.BufferSize = 0;
        }

        /// <summary>
        /// Configures a query.
        /// </summary>
        /// <param name="query">A query instance.</param>
        public static void EditQueryTable(Query query)
        {
            // Editing replaces the query: the old one is removed from its database and a newly
            // built one is added to the table's parent.
            Query q = query;
            var table = (ITableProxy)query.Table;

            var editor = new QueryEditorDialog(databaseTypesProvider);
            editor.SetSelectedTable(table);
            // The existing query is loaded into the editor so its settings are shown for editing.
            editor.LoadQuery(query);
            if (WindowManager.ShowCenteredDialog(editor) == true)
            {
                ((IProjectComponentContainer)q.Database).RemoveChild(q);
                ((IProjectComponentContainer)table.Parent).AddChild((IProjectComponent)editor.BuildQuery());
            }
        }

        /// <summary>
        /// Opens the table column dialog.
        /// </summary>
        /// <param name="table">A table instance.</param>
        public static void EditTableDefinition(ITableProxy table)
        {
            // Databases that report themselves as not editable are refused before the dialog
            // opens.
            if (!table.Parent.IsEditable)
            {
                MessageBoxHelper.ShowError(String.Format(Resources.YouCannotEditTheStructureOfAnMSSQLDatabase), Resources.UnableToModifyDatabase);
                return;
            }

            TableDefinitionDialog tableDefEditor = new TableDefinitionDialog(databaseTypesProvider);
            tableDefEditor.LoadTable(table);
            var dialogResult = WindowManager.ShowCenteredDialog(tableDefEditor);
            if (dialogResult.GetValueOrDefault() == true)
            {
                // The database and new table name are captured for the background update, which
                // reads the columns from the dialog after it has closed.
                var database = table.Parent;
                var tableName = tableDefEditor.TableName;

                // SequenceEqual compares the old and new columns in order with their element
                // equality; the database is updated only if something differs.
                if (table.DataColumns.SequenceEqual(tableDefEditor.DataColumns) == false)
                {
                    var progressWindow = new ProgressWindow();
                    progressWindow.Title = Resources.PleaseWait;

                    progressWindow.BackgroundWork = () =>
                    {
                        // Update progress is scaled into 0–95 and truncated: 50 gives 47, 100
                        // gives 95. The final step reports 100 with the completed message.
                        database.UpdateColumns(tableName, tableDefEditor.DataColumns, (message, progress) => { progressWindow.UpdateProgress(message, (int)(95d * progress / 100d)); });
                        progressWindow.UpdateProgress(Resources.Completed, 100);
                    };

                    // A failed update is rethrown by the progress window once it closes.
                    try
                    {
                        WindowManager.ShowCenteredDialog(progressWindow);
                    }
                    catch (Exception ex)
                    {
                        log.Error("EditTable", ex);
                        MessageBoxHelper.ShowError(ex.Message, Resources.UnableToModifyDatabase);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the buffer configuration dialog.
        /// </summary>
        /// <param name="table">A table instance.</param>
        public static void ConfigureBufferSize(ITableProxy table)
        {
            var dlg = new ParameterConfigurationDialog();
            Parameter[] parameters;
            // The dialog offers a single int parameter; its name "BufferSize" is also the key used
            // to read the value back.
            parameters = new Parameter[] { new Parameter(0f, "BufferSize", Resources.BufferSize, typeof(int), 100) };
            dlg.SetParameters(parameters, null);
            dlg.Title = Resources.ConfigureBuffer;
            var result = WindowManager.ShowCenteredDialog(dlg);
            if (result == true)
            {
                // Convert.ToInt32 turns the dialog's stored value into the table's new buffer
                // size.
                table.BufferSize = Convert.ToInt32(dlg.Values["BufferSize"]);
            }
        }
    }
}
