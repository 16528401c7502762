/*
 * Adapts a WPF Dispatcher to IDispatcher by passing each call straight through: CheckAccess tells
 * whether the caller is on the dispatcher's thread, BeginInvoke queues an action without waiting,
 * and Invoke runs it and waits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Cognex.Dependency;

namespace Cognex.Explorer.Internal;

[ExcludeFromCodeCoverage]
internal class WpfDispatcher : IDispatcher
{
    private readonly Dispatcher mDispatcher;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckAccess()
    {
        return mDispatcher.CheckAccess();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginInvoke(Action action)
    {
        mDispatcher.BeginInvoke(action);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Invoke(Action action)
    {
        mDispatcher.Invoke(action);
    }
}
