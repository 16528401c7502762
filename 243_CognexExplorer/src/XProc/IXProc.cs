using System.Collections.Generic;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.XProc
{
    /// <summary>
    /// The object that a worker process publishes over its IPC channel: the explorer starts the worker's entry point
    /// through it, with the host's services, and stops it.
    /// </summary>
    public interface IXProc
    {
        void Start(IAppService service, string entryPoint, string action, Dictionary<string, object> arguments);

        void Stop();
    }
}
