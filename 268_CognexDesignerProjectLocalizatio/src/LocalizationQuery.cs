/*
 * Turns configuration strings into the rows of a MemoryQuery and hands them over through
 * UpdateResults.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;

namespace Cognex.Designer.ProjectLocalization
{
    internal class LocalizationQuery : MemoryQuery
    {
        public void UpdateConfigurations(string[] configurations)
        {
            int i;
            // There is one row per configuration, in array order, and an empty array gives no
            // rows.
            var results = new DataRow[configurations.Length];
            for (i = 0; i < configurations.Length; i++)
            {
                results[i] = new DataRow(this, configurations[i]);
            }
            UpdateResults(results);
        }
    }
}
