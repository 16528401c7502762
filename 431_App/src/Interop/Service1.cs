/*
 * Declares a Windows call that sets the DLL search directory, an interface that resolves a plugin
 * entry point from an assembly path and type name, and a startup hook.
 */
using Cognex.Explorer.Common;
using System.Runtime.InteropServices;

namespace Interop
{
    internal static class NativeDllDirectory
    {
        /// <summary>
        /// SetLastError lets a false return be explained through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto)]
        public static extern bool SetDllDirectory(string path);
    }
}

namespace PluginLoading
{
    internal interface IEntryPointResolver
    {
        IEntryPoint ResolveEntryPoint(string assemblyPath, string typeName);
    }
}


namespace Runtime.Bootstrap
{
    internal class StartupState
    {
        private static bool initialized = false;
        /// <summary>
        /// NoInlining makes the JIT keep Initialize as its own call instead of merging it into
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
