using System;

namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// Mostly an internal interface used by the host only
    /// </summary>
    public interface IHostInfoService : IHostService
    {
        /// <summary>
        /// True if the host is still alive, false otherwise.
        /// </summary>
        bool IsAlive { get; }

        /// <summary>
        /// The name of the running host, usually "Cognex Explorer".
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// The host version.
        /// </summary>
        Version Version { get; }
    }

}
