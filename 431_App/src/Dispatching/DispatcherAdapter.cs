/*
 * Adapts a WPF Dispatcher to IDispatcher so the registered proxy can marshal work onto the
 * dispatcher's thread. Invoke blocks until the action has run, while BeginInvoke queues it and
 * returns at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Cognex.Dependency;

namespace Dispatching;

[ExcludeFromCodeCoverage]
internal class DispatcherAdapter : IDispatcher
{
	private readonly Dispatcher _dispatcher;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DispatcherAdapter(Dispatcher dispatcher)
	{
		_dispatcher = dispatcher;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckAccess()
	{
		return IsDispatcherThread(_dispatcher);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BeginInvoke(Action action)
	{
		PostToDispatcher(_dispatcher, action, Array.Empty<object>());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Invoke(Action action)
	{
		_dispatcher.Invoke(action);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsDispatcherThread(object A_0)
	{
		return ((Dispatcher)A_0).CheckAccess();
	}

	/// <summary>
	/// Passes an empty argument array because an Action takes no parameters, and BeginInvoke
	/// discards the returned operation. Arguments of the wrong type throw InvalidCastException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object PostToDispatcher(object o, object o2, object o3)
	{
		return ((Dispatcher)o).BeginInvoke((Delegate)o2, (object[])o3);
	}
}
