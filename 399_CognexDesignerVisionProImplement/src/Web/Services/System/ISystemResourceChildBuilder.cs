// Makes a child of the system resource for a path, or null when the path is not its own (the user resource
// builders of part 399 implement it; SystemResource asks them in turn; no part holds it).
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    internal interface ISystemResourceChildBuilder
    {
        IRemoteResource TryCreate(string path, IRemoteResource parent);
    }
}
