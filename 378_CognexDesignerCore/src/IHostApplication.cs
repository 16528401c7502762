using System;
using System.ComponentModel;

namespace Cognex.Designer.Core
{
    public interface IHostApplication
    {
        /// <summary>Raised when a shutdown is asked for; a handler may cancel it.</summary>
        event EventHandler<CancelEventArgs> ApplicationShutdownInitiated;

        /// <summary>Raised when the shutdown goes ahead (no handler cancelled it).</summary>
        event EventHandler ApplicationShuttingDown;

        bool IsShuttingDown { get; }

        void Shutdown();
    }
}
