/*
 * An empty WPF Application subclass that adds no behavior of its own.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace Cognex.Explorer.ProcHost
{
    internal class HostApp : Application
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostApp()
        {
        }
    }
}
