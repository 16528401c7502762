/*
 * Static actions, most of which open a modal WPF dialog and apply its result to the database model
 * only when ShowDialog returns true: adding a SQLite or SQL Server database to the database
 * manager service, adding or replacing a query, creating, deleting or re-columning a table,
 * reconnecting with new settings, and setting a table's buffer size. A null or false dialog result
 * leaves everything unchanged. Column updates run inside a progress dialog through a small context
 * object whose callback rescales progress, and user-visible text and the logger name come from a
 * numbered string table through GetString.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SqliteDatabase.Windows;

namespace DatabaseDialogs
{
    class DatabaseActions
    {
        /// <summary>
        /// The logger name is read from the string table during static initialization, so GetString
        /// must work when the class is first used.
        /// </summary>
        private static readonly NLog.Logger Log = NLog.LogManager.GetLogger((string)GetString(2028));

        /// <summary>
        /// Every member is static, so instances carry no state.
        /// </summary>
        public DatabaseActions()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddSqliteDatabase()
        {
            SQLiteDatabase database;
            bool? check;
            NewSqliteDatabaseWindow aboutWindow;
            Dictionary<string, object> member;

            // The service is found by its registered name and cast; this happens before the try
            // block, so a failed cast is not caught by the error box below.
            var databaseManager = (Cognex.Designer.Database.Internal.DatabaseManagerService)Cognex.Designer.Core.Internal.Host.Register.GetComponent("Cognex.Designer.Database.DatabaseManagerService");

            aboutWindow = new NewSqliteDatabaseWindow();
            // Owning the dialog by the main window lets CenterOwner place it over that window.
            aboutWindow.Owner = Cognex.Designer.IDE.Documents.DocumentManager.GetMainWindow();
            aboutWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the dialog closes; only a true result leads to a new
            // database.
            check = aboutWindow.ShowDialog();

            if (check.HasValue)
            {
                if ((bool)check)
                {
                    member = new Dictionary<string, object>();
                    member.Add("UnsafeMode", aboutWindow.UnsafeMode);

                    try
                    {
                        // The database name is the file name without folder or extension, so
                        // "C:\data\lines.sqlite3" gives "lines".
                        var filename = System.IO.Path.GetFileNameWithoutExtension(aboutWindow.Path);

                        database = new SQLiteDatabase();
                        database.Name = filename;
                        database.UnsafeWrite = aboutWindow.UnsafeMode;
                        database.Filename = aboutWindow.Path;
                        // AddChild runs last, so a throw from any setter above adds nothing and
                        // goes to the catch.
                        databaseManager.AddChild(database);
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with its exception, then shown with the exception
                        // message on its own line.
                        Log.Error<Exception>("Failed to create database", ex);

                        MessageBoxHelper.ShowError(
                            $"{"Failed to create database"}{Environment.NewLine}{ex.Message}",
                            "Error"
                        );
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddSqlServerDatabase()
        {
            DatabaseManagerService databaseManager;
            SqlServerConnectionDialog window;
            string value;
            int timeout;
            SQLServerDatabase database;
            bool? result;
            object selectedValue;

            databaseManager = (DatabaseManagerService)Cognex.Designer.Core.Internal.Host.Register.GetComponent("Cognex.Designer.Database.DatabaseManagerService");

            window = new SqlServerConnectionDialog();
            window.Owner = Cognex.Designer.IDE.Documents.DocumentManager.GetMainWindow();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            result = window.ShowDialog();
            if (result.HasValue)
            {
                if (result == true)
                {
                    var member = new Dictionary<string, object>();
                    timeout = window.CommandTimeout;
                    member.Add("UseWindowsAuthentication", timeout);

                    // A null catalog falls back to a default name from the string table, so the
                    // new database always gets a name.
                    selectedValue = window.GetInitialCatalog();

                    if (selectedValue == null)
                    {
                        selectedValue = GetString(1368);
                    }

                    // The cast runs outside the try block and needs the catalog to be a string.
                    value = (string)selectedValue;

                    try
                    {
                        database = new SQLServerDatabase();
                        database.Name = value;
                        database.CommandTimeout = timeout;
                        // The connection string comes from the dialog as an object and is cast to
                        // string; a failure here is caught below.
                        database.ConnectionString = (string)window.GetConnectionString();
                        databaseManager.AddChild(database);
                    }
                    catch (Exception ex)
                    {
                        Log.Error<Exception>("Failed to create database", ex);

                        MessageBoxHelper.ShowError(
                            $"{"Failed to create database"}{Environment.NewLine}{ex.Message}",
                            "Error"
                        );
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddQuery(ITableProxy table)
        {
            QueryTableDialog dialog;
            bool? result;

            dialog = new QueryTableDialog();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = System.Windows.Application.Current.MainWindow;

            // The table is handed to the dialog before it is shown, so the query is built against
            // it.
            dialog.SetTable(table);
            result = dialog.ShowDialog();

            // A cancelled or closed dialog returns here; otherwise the new query is added to the
            // table's parent database, which must be an IProjectComponentContainer.
            if (!result.HasValue || !result.Value)
            {
                return;
            }

            ((IProjectComponentContainer)table.Parent).AddChild((IProjectComponent)dialog.GetQuery());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateTable2(IDatabase database)
        {
            TableDefinitionWindow editor;
            IApplicationComponent parent;
            bool? result;

            editor = new TableDefinitionWindow();

            editor.Owner = System.Windows.Application.Current.MainWindow;
            editor.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // The cast requires the database to also be an IApplicationComponent; its handle name
            // is passed to the editor as the parent path.
            parent = (IApplicationComponent)database;
            editor.SetParentPath(parent.Handle.Name);
            result = editor.ShowDialog();

            if (result != null && result == true)
            {
                // The table is created from the editor's name and a copy of its column list as an
                // array.
                database.CreateTable(editor.TableName, editor.DataColumns.ToArray());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConfigureConnection(IDatabase database)
        {
            SaveFileDialog fileDialog;
            bool? dialog;
            SQLiteDatabase db;
            SQLServerDatabase sqlServerDatabase;
            SqlServerConnectionDialog sqlView;

            try
            {
                // The branch is chosen by runtime type; any other type throws below and ends in
                // the outer catch as an error message.
                if (database is SQLiteDatabase)
                {
                    fileDialog = new SaveFileDialog();

                    // The save dialog serves as a file picker: OverwritePrompt off avoids an
                    // overwrite question for an existing file, while CheckFileExists requires the
                    // chosen file to exist.
                    fileDialog.Filter = "SQLite|*.sqlite3";
                    fileDialog.RestoreDirectory = true;
                    fileDialog.OverwritePrompt = false;
                    fileDialog.CheckFileExists = true;

                    db = database as SQLiteDatabase;
                    // The dialog starts in the folder of the current file with that file
                    // preselected.
                    fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(db.AbsoluteFilename);
                    fileDialog.FileName = System.IO.Path.GetFileName(db.AbsoluteFilename);

                    // If showing the dialog throws, it is retried once from the project path; a
                    // second throw reaches the outer catch.
                    try
                    {
                        dialog = fileDialog.ShowDialog();
                    }
                    catch
                    {
                        fileDialog.InitialDirectory = HostEnvironment.ProjectPath;
                        dialog = fileDialog.ShowDialog();
                    }

                    if (dialog != null)
                    {
                        if ((bool)dialog == true)
                        {
                            // The connection is closed before the filename changes and reopened
                            // after, so the database switches to the new file; if Connect throws,
                            // the new filename is already set.
                            db.Disconnect();
                            db.Filename = fileDialog.FileName;
                            db.Connect();
                        }
                    }
                }
                else if (database is SQLServerDatabase)
                {
                    sqlServerDatabase = database as SQLServerDatabase;
                    sqlView = new SqlServerConnectionDialog();

                    // The dialog is prefilled with the current connection string so the user edits
                    // rather than retypes it.
                    sqlView.SetConnectionString(database.ConnectionString);

                    dialog = sqlView.ShowDialog();
                    if (dialog != null)
                    {
                        if ((bool)dialog == true)
                        {
                            // Same disconnect, change, reconnect order as the SQLite branch,
                            // applied to the connection string.
                            sqlServerDatabase.Disconnect();
                            sqlServerDatabase.ConnectionString = (string)sqlView.GetConnectionString();
                            sqlServerDatabase.Connect();
                        }
                    }
                }
                else
                {
                    throw new Exception("Unknown database type: " + database.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Failed edit database: " + ex.Message, "Error");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteTable2(ITableProxy table)
        {
            // AccessMode is tested as flags: without the Write bit, for example Read alone, the
            // AND gives None and the table is left in place.
            if ((table.AccessMode & Cognex.Designer.Database.TableAccessMode.Write) == Cognex.Designer.Database.TableAccessMode.None)
            {
                MessageBox.Show("Cannot remove table because access mode is read.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Deletion goes through the parent database by table name.
            table.Parent.DeleteTable(table.Name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ResetBufferSize(ITableProxy table)
        {
            // EditParameters is the other method here that writes this property.
            table.BufferSize = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EditQuery(Query query)
        {
            QueryTableDialog dialog;
            bool? result;

            // The original query is kept so it can be removed from its database after the edited
            // one is confirmed.
            var oldQuery = query;
            var parentTable = (ITableProxy)query.Table;

            dialog = new QueryTableDialog();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = System.Windows.Application.Current.MainWindow;

            dialog.SetTable(parentTable);
            // The table is set before the query so the dialog opens on the existing query for that
            // table.
            dialog.SetQuery((IQuery)query);

            result = dialog.ShowDialog();

            if (result == null)
            {
                return;
            }

            // Only on confirmation is the old query removed from its database and the dialog's new
            // query added to the table's parent, so a cancel leaves the old query untouched.
            if (!(bool)result)
            {
                return;
            }

            ((IProjectComponentContainer)oldQuery.Database).RemoveChild((IProjectComponent)oldQuery);
            ((IProjectComponentContainer)parentTable.Parent).AddChild((IProjectComponent)dialog.GetQuery());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateTableColumns(ITableProxy table)
        {
            DatabaseActions.ColumnUpdateContext c;
            DatabaseActions.TableEditorContext editorContext;
            bool? result;

            editorContext = new DatabaseActions.TableEditorContext();

            // A non-editable database stops here with a string-table error before any editor
            // opens.
            if (!table.Parent.IsEditable)
            {
                MessageBoxHelper.ShowError((string)GetString(1730), (string)GetString(1886));
                return;
            }

            editorContext.tableDefEditor = new TableDefinitionWindow();
            editorContext.tableDefEditor.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            editorContext.tableDefEditor.Owner = System.Windows.Application.Current.MainWindow;

            // The editor is loaded with the table's current definition.
            editorContext.tableDefEditor.SetTable(table);
            result = editorContext.tableDefEditor.ShowDialog();

            if (!result.HasValue || !result.Value)
            {
                return;
            }

            // The context captures everything UpdateColumns needs after the editor has closed.
            c = new DatabaseActions.ColumnUpdateContext();

            c.Editor = editorContext;
            c.database = table.Parent;
            c.tableName = editorContext.tableDefEditor.TableName;

            // SequenceEqual compares the old and new columns pairwise in order with DataColumn's
            // equality; if they match, no progress dialog is shown.
            if (System.Linq.Enumerable.SequenceEqual<DataColumn>(table.DataColumns, editorContext.tableDefEditor.DataColumns))
            {
                return;
            }

            c.progressWindow = new ProgressDialog();
            c.progressWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            c.progressWindow.Title = "Updating Data Columns.";

            // The progress dialog is given UpdateColumns as its action before being shown.
            c.progressWindow.ExecuteAction = new System.Action(c.UpdateColumns);
            c.progressWindow.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EditParameters(ITableProxy table)
        {
            ParameterConfigurationDialog dialog;
            Parameter[] parameters;
            bool? dialogResult;

            dialog = new ParameterConfigurationDialog();
            // A single integer parameter, MaximumRows, is offered with 100 as its default value.
            parameters = new Parameter[1];
            parameters[0] = new Parameter((float)0, "MaximumRows", "Database", typeof(int), (object)100);

            dialog.SetParameters(parameters, null);

            dialog.Title = "Configure Database Arguments";

            dialogResult = dialog.ShowDialog();

            if (dialogResult.HasValue && (bool)dialogResult)
            {
                // The entered value is converted to int; a value that cannot be converted throws
                // here.
                table.BufferSize = Convert.ToInt32(dialog.Values["MaximumRows"]);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int index)
        {
            // The index is forwarded to StringTable.HxB8f95BE6 and its result returned as object,
            // which callers cast to string.
            return global::Resources.StringTable.HxB8f95BE6(index);
        }

        /// <summary>
        /// Holds the editor so ColumnUpdateContext can read its columns after the dialog has
        /// closed.
        /// </summary>
        private sealed class TableEditorContext
        {
            public TableDefinitionWindow tableDefEditor;
        }

        /// <summary>
        /// State for the progress action; all four fields must be set before UpdateColumns runs.
        /// </summary>
        private sealed class ColumnUpdateContext
        {
            public DatabaseActions.TableEditorContext Editor;
            public IDatabase database;
            public string tableName;
            public ProgressDialog progressWindow;

            public void UpdateColumns()
            {
                // ReportProgress is passed as the callback so the database's progress reaches the
                // progress dialog rescaled.
                database.UpdateColumns(tableName, Editor.tableDefEditor.DataColumns, new System.Action<string, int>(ReportProgress));
                // The final 100 is reported only after UpdateColumns returns, marking completion.
                progressWindow.ReportProgress((string)GetString(6262), 100);
            }

            public void ReportProgress(string message, int progress)
            {
                // Progress from 0 to 100 is mapped onto 0 to 95, leaving 100 for completion; for
                // example 50 gives 47.5, cast down to 47.
                progressWindow.ReportProgress(message, (int)(95d * progress / 100d));
            }
        }
    }
}
