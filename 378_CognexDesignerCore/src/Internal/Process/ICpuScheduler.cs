using System;
using System.Threading;

namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// A component whose work runs on threads of its own: the cores they may use, their priority
    /// and the name they carry.
    /// </summary>
    public interface ICpuScheduler
    {
        bool[] CoresToUse { get; set; }

        string Name { get; }

        ThreadPriority ThreadPriority { get; set; }

        /// <summary>Applies CoresToUse and ThreadPriority to the threads.</summary>
        void RefreshThreads();
    }
}
