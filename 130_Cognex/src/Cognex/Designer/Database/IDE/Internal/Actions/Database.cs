/*
 * Most methods here show a modal dialog, return without changes when its result is false or null,
 * and then apply what the user entered to the project's database component tree. New SQLite
 * databases and SQL Server connections are added under the component registered as
 * "DatabaseManager". Queries and tables are added as children of their database container. Slow
 * connect and column-update work runs inside WaitingDialog or UpdateTableProgressWindow, and most
 * failures end in a logged or displayed error instead of reaching the caller. The logger, the
 * types provider and the telemetry service are static and shared by every method.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.IDE.Windows;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Editor.Activities.Common.Data;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Internal.Actions
{
	internal class Database
	{
		private static readonly ILogger logger = LogManager.GetLogger("Cognex.Designer.Database.Database");

		/// <summary>
		/// One provider instance is passed to every QueryBuilderWindow and
		/// TableDefinitionEditorWindow these actions create.
		/// </summary>
		private static readonly IDatabaseTypesProvider databaseTypesProvider = new DatabaseTypesProvider();

		private static readonly ITelemetryService telemetryService = TelemetryServiceManager.GetInstance();

		public static void AddNewDataBase()
		{
			// The manager is looked up and cast before the dialog opens and outside the try block,
			// so a failed lookup or cast is not caught by this method.
			var databaseManagerService = (DatabaseManagerService)Host.Register.GetComponent("DatabaseManager");
			var dbw = new NewSqliteDatabaseWindow();
			bool? flag = WindowManager.ShowCenteredDialog(dbw);
			// GetValueOrDefault treats a null dialog result the same as a cancel.
			if (!flag.GetValueOrDefault())
			{
				return;
			}

			try
			{
				// The database is named after its file, so a path ending in "parts.db" gives the
				// name "parts".
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(dbw.Path);
				// Create new database
				SQLiteDatabase item = new SQLiteDatabase(Locator.Current.GetInstance<IComponentFactory>(), Locator.Current.GetInstance<IRegister>(), Locator.Current.GetInstance<IEnvironmentPathConverter>(), Locator.Current.GetInstance<IDatabaseRecorderService>())
				{
					Name = fileNameWithoutExtension,
					UnsafeWrite = dbw.UnsafeMode,
					Filename = dbw.Path
				};

				// AddChild runs inside the try block, so if it throws, the error box is shown and
				// no telemetry is sent.
				databaseManagerService.AddChild(item);

				// The unsafe flag is sent as the bool's string form, "True" or "False".
				telemetryService.Track(Databases.TelemetryFeatures.Usage.GetDescription(), new Dictionary<string, string>
				{
					{ "DatabaseOperation", "NewDatabase" },
					{ "IsUnsafe", dbw.UnsafeMode.ToString() }
				});
			}
			catch (Exception ex)
			{
				logger.Error(Resources.ErrorCreatingNewDatabase, ex);
				MessageBoxHelper.ShowError(string.Format(Resources.UnableToOpenDatabase01, Environment.NewLine, ex.Message), Resources.Error);
			}
		}

		public static void AddNewDataBaseConnection()
		{
			DatabaseManagerService component = (DatabaseManagerService)Host.Register.GetComponent("DatabaseManager");
			NewDatabaseConnectionWindow ndbc = new NewDatabaseConnectionWindow();
			bool? flag = WindowManager.ShowCenteredDialog(ndbc);
			if (flag.GetValueOrDefault())
			{
				// The window's values are copied into locals before the delegate runs, so the
				// delegate reads only these captured values.
				int commandTimeout = ndbc.CommandTimeout;
				string connectionString = ndbc.ConnectionString;
				// With no initial catalog, the new database is named "SqlServer".
				string databaseName = ndbc.InitialCatalog ?? "SqlServer";
				var waitingDialog = new WaitingDialog();
				// The delegate catches and reports its own errors, so nothing from it reaches the
				// waiting dialog's caller.
				waitingDialog.TaskToExecute = delegate
				{
					try
					{
						// Create new database
						SqlServerDatabase item = new SqlServerDatabase(Locator.Current.GetInstance<IComponentFactory>(), Locator.Current.GetInstance<IRegister>(), Locator.Current.GetInstance<IDatabaseRecorderService>())
						{
							Name = databaseName,
							CommandTimeout = commandTimeout,
							ConnectionString = connectionString
						};

						component.AddChild(item);

						telemetryService.Track(Databases.TelemetryFeatures.Usage.GetDescription(), new Dictionary<string, string> { { "DatabaseOperation", "NewDatabaseConnection" } });
					}
					catch (Exception ex)
					{
						logger.Error(Resources.ErrorCreatingNewDatabase, ex);
						MessageBoxHelper.ShowError(string.Format(Resources.UnableToOpenDatabase01, Environment.NewLine, ex.Message), Resources.Error);
					}
				};

				waitingDialog.Message = Resources.ConnectingPleaseWait;
				Locator.Current.GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog);
			}
		}

		public static void AddNewQuery(ITableProxy table)
		{
			// The new query is added to the table's parent, which must implement
			// IProjectComponentContainer for the cast to succeed.
			var qBuilderW = new QueryBuilderWindow(databaseTypesProvider){ Table = table };
			bool? flag = WindowManager.ShowCenteredDialog(qBuilderW);
			if (flag.GetValueOrDefault())
			{
				((IProjectComponentContainer)table.Parent).AddChild(qBuilderW.GetQuery());
			}
		}

		public static void AddNewTable(IDatabase database)
		{
			var tableDefinitionEditor = new TableDefinitionEditorWindow(databaseTypesProvider);
			IApplicationComponent applicationComponent = (IApplicationComponent)database;
			// The editor is given the database's handle name as the parent path for the table it
			// defines.
			tableDefinitionEditor.ParentPath = applicationComponent.Handle.Name;
			bool? flag = WindowManager.ShowCenteredDialog(tableDefinitionEditor);
			if (!flag.GetValueOrDefault())
			{
				return;
			}

			// The table is created before its default query, and there is no try block here, so a
			// failed CreateTable propagates and no query is added.
			database.CreateTable(tableDefinitionEditor.TableName, tableDefinitionEditor.DataColumns.ToArray());

			// Adds a default query that selects every row of the new table through the
			// {SelectedTable} placeholder, with SelectedTable set to the new table's name.
			Query query = new Query(null)
			{
				Name = "Table Query ",
				QueryText = "Select * from [{SelectedTable}]",
				QueryParameters = new QueryParameter[0],
				ReverseIndex = false,
				NumberRowsToPublish = 0,
				IsUpdateOnParameterValueChangedEnabled = false,
				ParameterValueChangedWaitPeriod = 0,
				SelectedTable = tableDefinitionEditor.TableName
			};
			((IProjectComponentContainer)database).AddChild(query);
		}

		public static void ChangePath(IDatabase database)
		{
			try
			{
				// Errors from the waiting-dialog delegates are stored here and rethrown after the
				// dialog closes, so the outer catch shows them as a path-change error.
				Exception exception = null;
				if (database is SQLiteDatabase)
				{
					SaveFileDialog saveFileDialog = new SaveFileDialog();
					saveFileDialog.Filter = Resources.SQLiteDatabasesFilter;
					saveFileDialog.RestoreDirectory = true;
					// With no overwrite prompt and CheckFileExists set, the save dialog works as a
					// picker that accepts only an existing database file.
					saveFileDialog.OverwritePrompt = false;
					saveFileDialog.CheckFileExists = true;
					var sqliteDb = (SQLiteDatabase)database;
					saveFileDialog.InitialDirectory = Path.GetDirectoryName(sqliteDb.AbsoluteFilename);
					saveFileDialog.FileName = Path.GetFileName(sqliteDb.AbsoluteFilename);
					bool? flag;
					// If opening the dialog in the database's own folder throws, it is retried
					// once from the project's local path; a second failure goes to the outer
					// catch.
					try
					{
						flag = saveFileDialog.ShowDialog();
					}
					catch
					{
						saveFileDialog.InitialDirectory = ((IServiceLocator)Locator.Current).GetInstance<IProjectSource>().ProjectPath.LocalPath;
						flag = saveFileDialog.ShowDialog();
					}
					if (!flag.GetValueOrDefault())
					{
						return;
					}
					string newFilename = saveFileDialog.FileName;
					var waitingDialog = new WaitingDialog();
					waitingDialog.Message = Resources.ConnectingPleaseWait;
					waitingDialog.TaskToExecute = delegate
					{
						try
						{
							// Disconnect runs before the filename changes so the old file's
							// connection is closed, and Connect then opens the newly chosen file.
							sqliteDb.Disconnect();
							sqliteDb.Filename = newFilename;
							sqliteDb.Connect();
						}
						catch (Exception ex)
						{
							exception = ex;
						}
					};

					Locator.Current.GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog);
					if (exception != null)
					{
						throw exception;
					}
				}
				else if (database is SqlServerDatabase)
				{
					var sqlDb = (SqlServerDatabase)database;
					// The connection window starts with the current connection string so the user
					// can edit it.
					NewDatabaseConnectionWindow ndbc = new NewDatabaseConnectionWindow { ConnectionString = database.ConnectionString };
					bool? flag2 = WindowManager.ShowCenteredDialog(ndbc);
					if (!flag2.GetValueOrDefault())
					{
						return;
					}
					string newConnString = ndbc.ConnectionString;
					var waitingDialog2 = new WaitingDialog();
					waitingDialog2.Message = Resources.ConnectingPleaseWait;
					waitingDialog2.TaskToExecute = delegate
					{
						try
						{
							sqlDb.Disconnect();
							sqlDb.ConnectionString = newConnString;
							sqlDb.Connect();
						}
						catch (Exception ex2)
						{
							exception = ex2;
						}
					};

					Locator.Current.GetInstance<IWindowManager>().ShowCenteredDialog(waitingDialog2);
					if (exception != null)
					{
						throw exception;
					}
				}
				else
				{
					// Any other IDatabase type lands in the outer catch and is shown as a
					// path-change error.
					string str = "Unknown database type: ";
					string str2 = database.GetType().Name;
					throw new Exception(str + str2);
				}
			}
			catch (Exception exception2)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.ErrorChangingPath0, exception2.Message), Resources.PathChangeError);
			}
		}

		public static void DeleteTable(ITableProxy table)
		{
			// Both flags are checked with a mask, so the table's access mode must include the
			// Modify bit, whatever other bits it has.
			if ((table.AccessMode & TableAccessMode.Modify) != TableAccessMode.Modify)
			{
				MessageBox.Show(Resources.YouDoNotHaveTheRequiredAccessToDeleteThisTable, Resources.ErrorDeletingTable, MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			IDatabase parent = (IDatabase)table.Parent;
			string name = table.Name;
			parent.DeleteTable(name);
		}

		public static void DisableTableBuffer(ITableProxy table)
		{
			// A buffer size of zero is how this action turns buffering off; EnableTableBuffer sets
			// a size chosen in a dialog.
			table.BufferSize = 0;
		}

		public static void EditQuery(Query query)
		{
			ITableProxy table = query.Table;
			var qBuilderW = new QueryBuilderWindow(databaseTypesProvider){ Table = table };
			// The builder is filled from the existing query so that query's settings appear in the
			// window.
			qBuilderW.SetQuery(query);
			bool? flag = WindowManager.ShowCenteredDialog(qBuilderW);
			if (!flag.GetValueOrDefault())
			{
				return;
			}

			((IProjectComponentContainer)query.Database).RemoveChild(query);
			((IProjectComponentContainer)table.Parent).AddChild(qBuilderW.GetQuery());
		}

		public static void EditTable(ITableProxy table)
		{
			// Databases that report IsEditable as false are refused before the editor opens.
			if (!((IDatabase)table.Parent).IsEditable)
			{
				MessageBoxHelper.ShowError(string.Format(Resources.YouCannotEditTheStructureOfAnMSSQLDatabase), Resources.UnableToModifyDatabase);
				return;
			}
			var tableDefinitionEditor = new TableDefinitionEditorWindow(databaseTypesProvider);
			tableDefinitionEditor.SetTable(table);
			bool? flag = WindowManager.ShowCenteredDialog(tableDefinitionEditor);
			if (!flag.GetValueOrDefault())
			{
				return;
			}

			IDatabase parent = (IDatabase)table.Parent;
			string tableName = tableDefinitionEditor.TableName;
			// The old and edited column lists are compared element by element in order; if they
			// match, no update is run.
			if (table.DataColumns.SequenceEqual<DataColumn>(tableDefinitionEditor.DataColumns))
			{
				return;
			}

			var updateTableProgressWindow = new UpdateTableProgressWindow()
			{
				Title = Resources.PleaseWait
			};

			updateTableProgressWindow.ExecuteAction = delegate
			{
				// For example, a reported p of 50 becomes 47 and 100 becomes 95; the final 100 is
				// sent only after UpdateColumns returns.
				parent.UpdateColumns(tableName, tableDefinitionEditor.DataColumns, delegate(string m, int p)
				{
					// this will be mapped to the range 0 to 95
					updateTableProgressWindow.ReportProgress(m, (int)(95.0 * p / 100.0));
				});
				updateTableProgressWindow.ReportProgress(Resources.Completed, 100);
			};

			// A failed update is rethrown by the progress window once it closes.
			try
			{
				WindowManager.ShowCenteredDialog(updateTableProgressWindow);
			}
			catch (Exception ex)
			{
				// The error is logged and its message shown; the table is left in whatever state
				// UpdateColumns reached.
				logger.Error("EditTable", ex);
				MessageBoxHelper.ShowError(ex.Message, Resources.UnableToModifyDatabase);
			}
		}

		public static void EnableTableBuffer(ITableProxy table)
		{
			var parameterConfigurationDialog = new ParameterConfigurationDialog();

			// The dialog edits one int parameter, "bufferSize", which starts at 100.
			parameterConfigurationDialog.SetParameters(new Parameter[] { new Parameter(0.0f, "bufferSize", Resources.BufferSize, typeof(int), 100) }, null);
			parameterConfigurationDialog.Title = Resources.ConfigureBuffer;

			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			if (flag.GetValueOrDefault())
			{
				// The value is read back by the same "bufferSize" key and converted to int before
				// it is assigned.
				table.BufferSize = Convert.ToInt32(parameterConfigurationDialog.Values["bufferSize"]);
			}
		}
	}
}
