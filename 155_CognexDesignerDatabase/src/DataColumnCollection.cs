using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// The columns of a table or of a query's result, in order; a column is found by position or by name.
    /// </summary>
    public class DataColumnCollection : Collection<DataColumn>
    {
        public DataColumnCollection()
        {
        }

        public DataColumnCollection(IEnumerable<DataColumn> columns)
            : base((columns ?? Enumerable.Empty<DataColumn>()).ToList())
        {
        }

        public DataColumn this[string name]
        {
            get
            {
                int index = GetColumnIndex(name);
                return index < 0 ? null : this[index];
            }
        }

        /// <summary>The position of the column of that name (case ignored), or -1.</summary>
        public int GetColumnIndex(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(this[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
