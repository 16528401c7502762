/*
 * Registers a single shared IRuntimeDatabaseProvider export whose behaviour comes from
 * SQLiteRuntimeDatabaseProviderBase; PersistentTagDB imports it to reach the runtime database.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Internal;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation
{
    [Shared]
    [Export(typeof(IRuntimeDatabaseProvider))]
    class RuntimeDatabaseProvider : SQLiteRuntimeDatabaseProviderBase
    {
        /// <summary>
        /// Forwards the imports unchanged, but passes register before the path converter to match
        /// the base constructor's order.
        /// </summary>
        [ImportingConstructor]
        public RuntimeDatabaseProvider(IComponentFactory componentFactory, IEnvironmentPathConverter pathConvertor,
            IRegister register, IProjectLocalStorage projectLocalStorage) : base(componentFactory, register, pathConvertor, projectLocalStorage)
        {
        }
    }
}
