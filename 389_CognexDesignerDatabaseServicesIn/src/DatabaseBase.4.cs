/*
 * Wraps a database connection as a project component and keeps a collection of table proxies in
 * step with the tables the database reports. Connect opens a fresh connection and rebuilds the
 * proxies through CreateTables; if that fails, saved table definitions become placeholder proxies
 * instead. Queries are registered under the proxy of the table they select. UpdateColumns either
 * adds columns in place or rebuilds the table through a temporary copy, then moves the affected
 * queries onto the new proxy. The saved table definitions restore missing tables and buffer sizes
 * once registration completes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.Database.Services.Internal
{
	public abstract partial class DatabaseBase : ProjectComponentContainer, IDatabaseComponent, IDatabase
	{
		private static readonly ILogger log;
		/// <summary>
		/// Cached table names from the last CreateTables call; stays null until then.
		/// </summary>
		private string[] availableTables;
		/// <summary>
		/// Table definitions assigned through the Tables setter, read later by restoration and
		/// buffer-size code.
		/// </summary>
		private TableDefinition[] tables;
		public bool AutoPublish
		{
			get;
			set;
		}
		public string[] AvailableTables
		{
			get
			{
				string[] result;
				if ((result = this.availableTables) == null)
				{
					// Before the first CreateTables call this returns an empty array, so
					// membership checks in other methods simply fail.
					return new string[0];
				}
				return result;
			}
		}
		public DbConnection Connection
		{
			get;
			private set;
		}
		public string ConnectionString
		{
			get;
			set;
		}
		public ObservableCollection<ITableProxy> CurrentTables
		{
			get;
		} = new ObservableCollection<ITableProxy>();
		public virtual bool IsConnected
		{
			get
			{
				return true;
			}
		}
		public bool IsEditable
		{
			get
			{
				return this.GetIsEditable();
			}
		}
		public bool IsTSql
		{
			get
			{
				return this.GetIsTsql();
			}
		}
		public object Lock
		{
			get;
		} = new object();
		[Saved]
		public TableDefinition[] Tables
		{
			// Builds a fresh snapshot from the live proxies on every read, while the setter only
			// stores incoming definitions; reading back does not return what was set.
			get
			{
				return (from t in this.CurrentTables
				select new TableDefinition
				{
					Name = t.Name,
					BufferSize = t.BufferSize,
					DataColumns = t.DataColumns.ToArray<DataColumn>()
				}).ToArray<TableDefinition>();
			}
			set
			{
				this.tables = value;
			}
		}
		protected bool RestoreDataBaseIfNotFound
		{
			get;
			set;
		}
		public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
		{
			if (!this.AvailableTables.Contains(tableName))
			{
				return;
			}
			DatabaseExtensions.AddColumns(this.Connection, tableName, columnsToAdd, null);
		}
		public void Connect()
		{
			try
			{
				// Disposes any earlier connection first, so calling Connect again replaces the
				// connection.
				this.Connection?.Dispose();
				this.Connection = this.CreateConnection();
				this.Connection.Open();
				// Proxies are synchronised only after the connection is open, because CreateTables
				// queries the database for its table list.
				this.CreateTables();
				this.OnConnect();
			}
			catch (Exception e)
			{
				DatabaseBase.log.WarnException(string.Format(Resources.ErrorMessageFormat, this.ConnectionString), e);
				// On any failure, saved definitions that have no proxy become placeholder proxies,
				// so the expected tables still appear.
				this.RestoreTables();
			}
		}
		public virtual DbCommand CreateCommand()
		{
			return this.Connection.CreateCommand();
		}
		public void CreateTable(string tableName, params DataColumn[] columns)
		{
			this.CreateDatabaseTable(tableName, columns);
			this.CreateTables();
		}
		public virtual void DeleteTable(string tableName)
		{
			if (!this.AvailableTables.Contains(tableName))
			{
				return;
			}
			// Queries that select the table are removed first; ToArray snapshots them so removal
			// does not change the sequence being enumerated.
			foreach (Query query in (from c in this.ChildComponents.OfType<Query>()
			select c).ToArray<Query>())
			{
				if (query.SelectedTable == tableName)
				{
					base.RemoveChild(query);
				}
			}
			using (DbCommand dbCommand = this.CreateCommand())
			{
				dbCommand.CommandType = System.Data.CommandType.Text;
				dbCommand.CommandText = string.Format(Resources.DeleteFromDatabaseQueryFormat, tableName);
				dbCommand.ExecuteNonQuery();
			}
			// Resyncs proxies, which drops the deleted table's proxy if the database no longer
			// lists it.
			this.CreateTables();
		}
		public virtual void Disconnect()
		{
			DbConnection connection = this.Connection;
			if (connection != null)
			{
				connection.Close();
			}
			this.OnDisconnected();
		}
		public void Reset()
		{
			// Works on a copy because each DeleteTable call replaces the cached table list.
			string[] array = this.AvailableTables.ToArray<string>();
			int num = 0;
			while (num < array.Length)
			{
				string tableName = array[num];
				this.DeleteTable(tableName);
				num++;
			}
		}
		public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
		{
			if (!this.AvailableTables.Contains(tableName))
			{
				return;
			}
			progress?.BeginInvoke("Updating table", 0, null, null);
			List<DataColumn> list = this.GetColumnList(tableName).ToList<DataColumn>();
			List<DataColumn> source = newColumns.ToList<DataColumn>();
			// list2 holds existing columns that are absent from the new set, and list3 holds new
			// columns not yet in the table.
			List<DataColumn> list2 = list.Except(source).ToList<DataColumn>();
			List<DataColumn> list3 = source.Except(list).ToList<DataColumn>();
			// A rebuild is also needed when the count or order differs, as judged by
			// DataColumn.Equals; e.g. old [A,B] and new [A,B,C] differ in count and take the
			// rebuild path.
			bool flag = list.Count != source.Count;
			if (!flag)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (!list[i].Equals(source[i]))
					{
						flag = true;
						break;
					}
				}
			}
			if (list2.Any<DataColumn>() || flag)
			{
				progress?.BeginInvoke(Resources.TableUpdateProgressCreatingTable, 2, null, null);
				// The original is renamed to temp_original, a table with the target name is
				// created from the new columns, then the matching data is copied back.
				this.RenameTable(tableName, "temp_original");
				DatabaseExtensions.CreateSQliteTableFromColumns(this.Connection, tableName, source);
				List<DataColumn> list4 = new List<DataColumn>();
				for (int j = 0; j < source.Count; j++)
				{
					DataColumn newColumn = source[j];
					DataColumn dataColumn = list.FirstOrDefault(delegate(DataColumn col)
					{
						string name = col.Name;
						string value = newColumn.Name;
						return name.Equals(value);
					});
					// Only columns present by name in the old table with a compatible type are
					// copied; others start empty.
					if (dataColumn != null && this.DataTypesAreCompatible(newColumn.DataType, dataColumn.DataType))
					{
						list4.Add(newColumn);
					}
				}
				progress?.BeginInvoke(Resources.TableUpdateProgressMovingData, 5, null, null);
				List<List<object>> list5 = DatabaseExtensions.SelectAllValues(this, "temp_original", list4);
				if (list5.Count > 0)
				{
					DatabaseExtensions.MoveData(this.Connection, this, tableName, list4, list5, delegate(string m, int p)
					{
						// Maps MoveData's 0–100 progress into the 5–95 band; for example p=50
						// gives 5 + 45 = 50.
						progress?.BeginInvoke(m, 5 + (int)(90.0 * (double)p / 100.0), null, null);
					});
				}
				progress?.BeginInvoke(Resources.TableUpdateProgressCreatingIndices, 95, null, null);
				DatabaseExtensions.DropTable(this.Connection, "temp_original");
			}
			else
			{
				// Reached only when both column lists match element by element; AddColumns is
				// given the new-only columns.
				progress?.BeginInvoke(Resources.TableUpdateProgressAddingColumns, 10, null, null);
				DatabaseExtensions.AddColumns(this.Connection, tableName, list3, progress);
			}
			// The old proxy is captured before RemoveProxy, because the queries bound to it must
			// be found and detached first.
			ITableProxy oldProxy = this.GetTable(tableName);
			List<Query> query = this.GetAll<Query>().Where(delegate(Query p)
			{
				return p.Table == oldProxy;
			}).ToList<Query>();
			foreach (Query component in query)
			{
				oldProxy.Parent.RemoveChild(component);
			}
			this.RemoveProxy(tableName);
			this.CreateTables();
			ITableProxy tableProxy = this.GetTable(tableName);
			// Reattaches the detached queries under the parent of the newly created proxy for the
			// same table name.
			foreach (Query component2 in query)
			{
				tableProxy.Parent.AddChild(component2);
			}
			progress?.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
		}
		protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
		{
			DatabaseExtensions.CreateSQliteTableFromColumns(this.Connection, tableName, columns);
		}
		protected virtual bool GetIsEditable()
		{
			return true;
		}
		protected virtual void OnConnect()
		{
		}
		protected virtual void OnDisconnected()
		{
		}
		protected override void OnRegisterChild(IProjectComponent component)
		{
			// Components that are not queries return here without reaching the base
			// implementation.
			Query query = component as Query;
			if (query == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(query.SelectedTable))
			{
				base.OnRegisterChild(component);
				return;
			}
			ITableProxy tableProxy = this.GetTable(query.SelectedTable);
			// A query naming a table is registered under that table's proxy rather than under this
			// container.
			Register.RegisterComponent(query, query.QueryName, tableProxy);
			if (this.AutoPublish)
			{
				query.Publish();
			}
		}
		protected override void OnRegisterComplete()
		{
			// Connecting here builds the proxies before the saved definitions are compared against
			// them.
			this.Connect();
			if (this.RestoreDataBaseIfNotFound)
			{
				this.RestoreDeletedExpectedTables();
			}
			if (this.tables != null)
			{
				TableDefinition[] array = this.tables;
				for (int i = 0; i < array.Length; i++)
				{
					TableDefinition table = array[i];
					// Buffer sizes are copied onto existing proxies by name; saved entries with no
					// matching proxy are skipped.
					ITableProxy tableProxy = this.CurrentTables.FirstOrDefault((ITableProxy t) => t.Name == table.Name);
					if (tableProxy != null)
					{
						tableProxy.BufferSize = table.BufferSize;
					}
				}
			}
			base.OnRegisterComplete();
		}
		protected void RestoreDeletedExpectedTables()
		{
			if (this.tables == null)
			{
				return;
			}
			TableDefinition[] array = this.tables;
			for (int i = 0; i < array.Length; i++)
			{
				TableDefinition expectedTable = array[i];
				if (this.CurrentTables.FirstOrDefault((ITableProxy t) => t.Name == expectedTable.Name) == null)
				{
					// Recreates each saved table that has no proxy, using its saved columns, and
					// logs a warning for it.
					this.CreateTable(expectedTable.Name, expectedTable.DataColumns);
					DatabaseBase.log.Warn(string.Format("Expected table {0} was not found in the database {1}", expectedTable.Name, base.Name));
				}
			}
		}
		protected void SetName(string name)
		{
		}
		/// <summary>
		/// t is the new column's type and m the existing one's; e.g. a new int column over an old
		/// string is compatible, but a new DateTime over an old int is not.
		/// </summary>
		private bool DataTypesAreCompatible(Type t, Type m)
		{
			if (t == m)
			{
				return true;
			}
			if (t == typeof(bool))
			{
				return m == typeof(int) || m == typeof(double) || m == typeof(string);
			}
			if (t == typeof(int))
			{
				return m == typeof(double) || m == typeof(string) || m == typeof(bool);
			}
			if (t == typeof(double))
			{
				return m == typeof(int) || m == typeof(string) || m == typeof(bool);
			}
			if (t == typeof(string))
			{
				return m == typeof(bool) || m == typeof(int) || m == typeof(double) || m == typeof(DateTime);
			}
			if (t == typeof(DateTime))
			{
				return m == typeof(string);
			}
			// Any type outside bool, int, double, string and DateTime that differs from m is
			// reported as incompatible.
			DatabaseBase.log.Warn(string.Format("DataColumn of unsupported type {0} is used. Behavior is undefined.", t.Name));
			return false;
		}
		private bool HasProxy(string tableName)
		{
			return this.CurrentTables.Any((ITableProxy t) => t.Name == tableName);
		}
		private void RestoreTables()
		{
			if (this.tables == null)
			{
				return;
			}
			foreach (TableDefinition tableDefinition in this.tables)
			{
				if (!this.HasProxy(tableDefinition.Name))
				{
					// Placeholder proxies are registered only when this container already has a
					// handle.
					ExpectedTableProxy p = new ExpectedTableProxy(this, tableDefinition);
					this.CurrentTables.Add(p);
					if (base.Handle != null)
					{
						Register.RegisterComponent(p, tableDefinition.Name, this);
					}
				}
			}
		}
		private ITableProxy GetTable(string tableName)
		{
			return this.CurrentTables.FirstOrDefault((ITableProxy t) => t.Name == tableName);
		}
		/// <summary>
		/// Expects a proxy with this name to exist; a registered proxy is deleted through the
		/// component factory before it leaves the collection.
		/// </summary>
		private void RemoveProxy(string tableName)
		{
			ITableProxy table = this.GetTable(tableName);
			if (table.Handle != null)
			{
				this.componentFactory.DeleteComponent(table);
			}
			this.CurrentTables.Remove(table);
		}
		private void CreateTables()
		{
			// Adds proxies for newly reported tables, then removes proxies whose names the
			// database no longer lists.
			this.availableTables = this.GetTableList();
			string[] array = this.availableTables;
			for (int j = 0; j < array.Length; j++)
			{
				string name = array[j];
				if (!this.HasProxy(name))
				{
					DatabaseTableProxy tableProxy = new DatabaseTableProxy(this, name);
					this.CurrentTables.Add(tableProxy);
					if (this.Handle != null)
					{
						Register.RegisterComponent(tableProxy, name, this);
					}
				}
			}
			// Iterates a copy because RemoveProxy changes CurrentTables.
			foreach (ITableProxy tableProxy in this.CurrentTables.ToArray<ITableProxy>())
			{
				if (this.availableTables.All((string t) => t != tableProxy.Name))
				{
					this.RemoveProxy(tableProxy.Name);
				}
			}
		}
		static DatabaseBase()
		{
			DatabaseBase.log = LogManager.GetLogger(typeof(DatabaseBase));
		}
	}
}
