using Cognex.Explorer.Common;

namespace Cognex.Explorer.ProcHost
{
    /// <summary>Loads the entry point of an action from its assembly in the worker process.</summary>
    internal interface IEntryPointLoader
    {
        IEntryPoint Load(string assemblyFile, string action);
    }
}
