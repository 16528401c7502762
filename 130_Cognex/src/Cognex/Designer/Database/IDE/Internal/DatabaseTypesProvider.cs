/*
 * Supplies a fixed set of five CLR types through the Types property; the list is built once per
 * provider instance and never changed here.
 */
namespace Cognex.Designer.Database.IDE.Internal
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Implements a provider of database types.
    /// </summary>
    public class DatabaseTypesProvider : IDatabaseTypesProvider
    {
        private readonly List<Type> types = new List<Type>
                {
                    typeof(bool),
                    typeof(int),
                    typeof(double),
                    typeof(string),
                    typeof(DateTime)
                };

        public IEnumerable<Type> Types
        {
            get
            {
                // Hands out the backing list itself, in declaration order, not a copy.
                return this.types;
            }
        }
    }
}
