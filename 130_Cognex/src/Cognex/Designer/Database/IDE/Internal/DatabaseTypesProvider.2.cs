using System;
using System.Collections.Generic;
using Cognex.Designer.Database;

namespace Cognex.Designer.Database.IDE.Internal
{
    /// <summary>
    /// Read-only object instance that exposes database's supported capabilies.
    /// </summary>
    public class DatabaseTypesProvider : IDatabaseTypesProvider
    { 
        // Local cache of database types
        private readonly List<Type> _types;
        /// <summary>
        /// Gets the database data types.
        /// </summary>
        /// <value>
        /// The types supported by the database.
        /// </value>
        public IEnumerable<Type> Types
        {
            // Callers receive the backing list itself, so casting back to List would let them
            // change the shared set.
            get { return _types; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseTypesProvider"/> class.
        /// </summary>
        public DatabaseTypesProvider()
        {
            // Column types offered for tables; adding a type here makes it selectable, so the
            // database must be able to store it.
            _types = new List<Type>
            {
                typeof(bool),
                typeof(Int32),
                typeof(double),
                typeof(string),
                typeof(DateTime)
            };
        }
    }
}
