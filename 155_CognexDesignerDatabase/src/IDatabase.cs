/*
 * Declares the contract for a database component that is both a project component and a container
 * of them. It reports available and current tables, creates, alters and deletes tables by name,
 * and reads their column lists. It also builds commands and parameters, with Connect and
 * Disconnect alongside.
 */
using Cognex.Designer.Core;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Database
{
	public interface IDatabase : IProjectComponentContainer, IProjectComponent
	{
		string[] AvailableTables { get; }
		ObservableCollection<ITableProxy> CurrentTables { get; }
		string ConnectionString { get; }
		bool AutoPublish { get; set; }
		bool IsConnected { get; }
		bool IsEditable { get; }
		object Lock { get; }

		void Connect();

		void CreateTable(string tableName, params DataColumn[] columns);

		void DeleteTable(string tableName);

		/// <summary>
		/// The progress callback is optional and defaults to null, so callers may leave it out.
		/// </summary>
		void UpdateColumns(string tableName, System.Collections.Generic.IEnumerable<DataColumn> columns, Action<string, int> progress = null);

		void AddColumns(string tableName, System.Collections.Generic.IEnumerable<DataColumn> columnsToAdd);

		/// <summary>
		/// Returns the abstract ADO.NET type, so callers need no concrete provider class.
		/// </summary>
		DbParameter CreateParameter();

		DbCommand CreateCommand();

		DataColumn[] GetColumnList(string tableName);

		void Disconnect();
	} // End interface IDatabase
} // End namespace Cognex.Designer.Database
