/*
 * Registers the database element factory with the shared project content factory registry at
 * plugin start-up, then reports success.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.InSight.Database.IDE.Internal;

namespace Startup
{
    /// <summary>
    /// Database plugin initialization
    /// </summary>
    internal class StartupInitializer : IInitialization
    {
        /// <summary>
        /// Plugin initialization
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Initialize()
        {
            // This factory only claims the exact SQL Server database type and converts it to and
            // from project content.
            ProjectContentFactories.RegisterFactory(new DatabaseElementFactory());
            // Success is returned unconditionally.
            return true;
        }
    }
}
