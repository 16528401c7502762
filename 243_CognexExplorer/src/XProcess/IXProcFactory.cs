using System.Collections.Generic;
using Cognex.Explorer.Common;
using Cognex.Explorer.XProc;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Provides a means to start at a given entrypoint with provided targets and filtered by provided action.
    /// </summary>
    interface IXProcFactory
    {
        /// <summary>
        /// Create builds the worker process link and Start also starts it; is32Bit picks a 32-bit
        /// process.
        /// </summary>
        IXProcService Create(string entryPoint, string action, IDiscoveredTarget[] targets, bool is32Bit, Dictionary<string, object> arguments);

        IXProcService Start(string entryPoint, string action, IDiscoveredTarget[] targets, bool is32Bit, Dictionary<string, object> arguments);
    }
}
