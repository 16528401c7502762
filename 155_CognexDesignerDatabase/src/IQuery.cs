/*
 * Describes a named query bound to a table proxy, exposing its text, parameters and last results
 * as DataRow arrays. It runs either as a query or as a non-query that returns a bool, and it
 * raises a DataChanged event.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace Cognex.Designer.Database
{
	public interface IQuery
	{
		event EventHandler DataChanged;

		DateTime LastUpdateTime { get; }

		DataColumnCollection DataColumns { get; }

		int NumberRowsToPublish { get; set; }

		string QueryName { get; }

		string QueryText { get; }

		QueryParameter[] QueryParameters { get; }

		DataRow[] QueryResults { get; }

		bool ReverseIndex { get; set; }

		bool IsUpdateOnParameterValueChangedEnabled { get; set; }
		int ParameterValueChangedWaitPeriod { get; set; }
		ITableProxy Table { get; }

		DataRow[] ExecuteQuery();

		DataRow[] ExecuteQuery(params QueryParameterValue[] parameters);

		/// <summary>
		/// A call whose arguments are all QueryParameterValue binds to the typed overload; any
		/// other non-empty mix of arguments binds to this one.
		/// </summary>
		DataRow[] ExecuteQuery(params object[] parameters);

		bool ExecuteNonQuery(params QueryParameterValue[] parameters);

		bool ExecuteNonQuery(params object[] parameters);

		void Run();

		void ParameterValueChanged();
	} // End interface IQuery
} // End namespace Cognex.Designer.Database
