using System;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.XProc
{
    /// <summary>
    /// The explorer's handle on one worker process: starts and stops it, hands it host services and reaches the
    /// services that its entry point offers.
    /// </summary>
    public interface IXProcService
    {
        event EventHandler<EventArgs> Exited;

        event EventHandler<EventArgs> Started;

        IDiscoveredTarget[] TargetsUsed { get; }

        bool IsRunning { get; }

        void AddHostService(Type serviceType, IHostService service);

        /// <summary>The worker's entry point as the service T (null before Start).</summary>
        T GetService<T>();

        void Start();

        void Stop(int timeout = 5000);

        void Kill();

        void WaitForExit();
    }
}
