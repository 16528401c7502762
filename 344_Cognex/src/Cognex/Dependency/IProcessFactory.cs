using System.Diagnostics;

namespace Cognex.Dependency
{
    /// <summary>
    ///     Dependency-injected class for creating processes.
    /// </summary>
    public interface IProcessFactory
    {
        /// <summary>
        ///     Start method - equivalent to Process.Start.
        /// </summary>
        IProcess Start(ProcessStartInfo startInfo);
    }
}
