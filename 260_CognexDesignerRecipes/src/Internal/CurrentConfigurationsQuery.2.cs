/*
 * Builds one in-memory query row per recipe configuration, holding its name and then its
 * description, and hands the whole set to UpdateResults in a single call.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;

namespace Cognex.Designer.Recipes.Internal
{
    internal class CurrentConfigurationsQuery : MemoryQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateConfigurations(RecipeConfiguration[] configurations)
        {
            // Rows keep the input order, and an empty array yields an empty row set.
            var configurationRows = new DataRow[configurations.Length];
            for (var i = 0; i < configurations.Length; ++i)
            {
                configurationRows[i] = new DataRow(this, new[]
                {
                    configurations[i].Name as object,
                    configurations[i].Description as object
                });
            }

            this.UpdateResults(configurationRows);
        }
    }
}
