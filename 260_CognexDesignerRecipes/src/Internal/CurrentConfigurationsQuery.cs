/*
 * Converts recipe configurations into rows of an in-memory query and passes the whole set to
 * UpdateResults, which replaces the query's results.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Recipes.Internal
{
    internal class CurrentConfigurationsQuery : MemoryQuery
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateConfigurations(RecipeConfiguration[] configurations)
        {
            var rows = new DataRow[configurations.Length];
            for (int i = 0; i < configurations.Length; ++i)
            {
                // Each row holds the configuration's Name and then its Description, in that column
                // order.
                rows[i] = (new DataRow(this, new object[] { configurations[i].Name, configurations[i].Description }));
            }
            UpdateResults(rows);
        }
    }
}
