using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Implementation of runtime database.
    /// </summary>
    [Export(typeof(IRuntimeDatabaseProvider))]
    [Shared]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "This class will be valid during the full application lifecycle")]
    internal class RuntimeDatabaseProvider : SQLiteRuntimeDatabaseProviderBase
    {
    }
}
