using Cognex.Explorer.Adapters;
using Cognex.Explorer.Common;
using Cognex.Explorer.XProc;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Provides access to a running XProcAdapterService.
    /// </summary>
    interface IXProcAdapterService
    {
        /// <summary>
        /// Gets the description of the adapter.
        /// </summary>
        IAdapter Info
        {
            // Describes the adapter that runs this service.
            get;
        }

        /// <summary>
        /// Gets the (XProc) endpoint of the adapter.
        /// </summary>
        IXProcService EndPoint
        {
            // Link to the worker process for this adapter.
            get;
        }
    }
}
