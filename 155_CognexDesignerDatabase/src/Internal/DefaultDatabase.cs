/*
 * Holds one process-wide IDatabase in a static field; the setter replaces it without checks, and
 * the getter returns null until something assigns it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Internal
{
    public sealed class DefaultDatabase
    {
        private static IDatabase instance;

        private DefaultDatabase()
        {
        }

        public static IDatabase Instance
        {
            get => instance;
            set => instance = value;
        }
    }
}
