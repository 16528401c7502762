using System;
using System.Data.Common;
using Cognex.Designer.Database;

namespace Cognex.Designer.Database.Services.Internal
{
	/// <summary>
	/// Interface of the service for recording the values of elements in database.
	/// </summary>
	public interface IDatabaseRecorderService
	{
		/// <summary>
		/// Gets or sets the minimal number of data points collected before trying to write to the database.
		/// This value may only be set to a positive integer.
		/// </summary>
		int BulkBufferSize { get; set; }

		/// <summary>
		/// Gets or sets the time, in milliseconds, to wait for a useful amount of data before writing data to the database.
		/// This value may only be set to a positive integer or to -1 to reset to the default value (1000ms).
		/// </summary>
		int BulkBufferPeriod { get; set; }

		/// <summary>
		/// Enqueue a database command and an array of values into a bulk queue.
		/// </summary>
		/// <param name="database"><see cref="IDatabase" /> from which to insert the data</param>
		/// <param name="dbCommand">Database command to insert the data</param>
		/// <param name="values">Array of values to be inserted with the database command</param>
		void EnqueueBulk(IDatabase database, DbCommand dbCommand, object[] values);

		/// <summary>
		/// Apply an action for a database.
		/// </summary>
		/// <param name="database"><see cref="IDatabase" /> from which to apply the action</param>
		/// <param name="action"><see cref="T:System.Action`1" /> to be applied for the database</param>
		void PostBulkCommitAction(IDatabase database, Action<int> action);
	}
}
