/*
 * Feeds a list of configuration names into an in-memory query by turning each name into a
 * one-value row, so the query results match the given list in the same order.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;

namespace Cognex.Designer.ProjectLocalization
{
	internal class LocalizationQuery : MemoryQuery
	{
        /// <summary>
        /// Updates query results
        /// </summary>
        /// <param name="configurations">Configuration names</param>
        public void UpdateConfigurations(string[] configurations)
        {
            DataRow[] dataRows = new DataRow[configurations.Length];
            for (int i = 0; i < configurations.Length; i++)
                dataRows[i] = new DataRow(this, new object[] { configurations[i] });

            UpdateResults(dataRows);
        }
    }
}
