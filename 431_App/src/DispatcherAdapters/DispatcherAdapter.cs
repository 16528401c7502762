/*
 * Adapts a WPF Dispatcher to IDispatcher, forwarding thread-access checks, queued calls and
 * blocking calls to it; the access check goes through a static helper that takes the dispatcher as
 * a plain object.
 */
namespace DispatcherAdapters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Cognex.Dependency;

    [ExcludeFromCodeCoverage]
    internal class DispatcherAdapter : IDispatcher
    {
        /// <summary>
        /// Every member forwards to this dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher dispatcher;

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckAccess()
        {
            return CheckDispatcherAccess(dispatcher);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInvoke(System.Action o)
        {
            // Queues the action on the dispatcher thread and returns without waiting for it to
            // run.
            this.dispatcher.BeginInvoke(o);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invoke(System.Action o)
        {
            // Blocks the caller until the action has run on the dispatcher thread.
            this.dispatcher.Invoke(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckDispatcherAccess(object o)
        {
            // A non-Dispatcher argument throws InvalidCastException; a null argument passes the
            // cast but then throws NullReferenceException.
            return ((System.Windows.Threading.Dispatcher)o).CheckAccess();
        }
    }
}
