/*
 * Wraps each configuration string in a one-value row bound to this query, then passes the whole
 * row array to UpdateResults in a single call.
 */
namespace Cognex.Designer.ProjectLocalization
{
    using Cognex.Designer.Database;
    using Cognex.Designer.Database.Internal;
    using System.Runtime.CompilerServices;

    internal class LocalizationQuery : MemoryQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateConfigurations(string[] configurations)
        {
            DataRow[] rows = new DataRow[configurations.Length];
            for (int i = 0; i < configurations.Length; i++)
            {
                // Row order follows the input array; an empty array yields zero rows.
                rows[i] = new DataRow(this, new object[] { configurations[i] });
            }
            UpdateResults(rows);
        }
    }
}
