// The service that holds the runtime database (RuntimeDatabaseService of part 399 implements it; no part holds it).
using Cognex.Designer.Database;

namespace Cognex.Designer.VisionPro.Interfaces
{
    public interface IRuntimeDatabaseService
    {
        IDatabase Database { get; }
    }
}
