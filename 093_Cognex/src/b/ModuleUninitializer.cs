/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor creates the single instance, and that
 * instance's constructor subscribes SingletonDomainUnload to both events. AddHandler pushes
 * callbacks under a shared lock. SingletonDomainUnload takes the same lock and invokes the
 * callbacks in stack order, most recently added first.
 */
using System;
using System.Security;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
#pragma warning disable 1591

namespace b
{

internal class ModuleUninitializer : Stack
{
  [SecurityCritical]
  static ModuleUninitializer() {
  	ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
  }
  private static object @lock = new object();
  internal static ModuleUninitializer _ModuleUninitializer;
  [SecuritySafeCritical]
  private ModuleUninitializer() {
  	EventHandler handler = new EventHandler(this.SingletonDomainUnload);
  	AppDomain.CurrentDomain.DomainUnload += handler;
  	AppDomain.CurrentDomain.ProcessExit += handler;
  }
  [SecurityCritical]
  [PrePrepareMethod]
  private void SingletonDomainUnload(object source, EventArgs arguments) {
  	bool lockTaken = false;
  	// Together with PrePrepareMethod, this prepares the code in the finally blocks ahead of time,
  	// so the lock is released even under resource pressure.
  	RuntimeHelpers.PrepareConstrainedRegions();
  	try {
  		Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
  		IEnumerator enumerator = base.GetEnumerator();
  		try {
  			// If a handler throws, the loop exits and handlers lower on the stack are not invoked.
  			// The finally blocks still dispose the enumerator and release the lock.
  			while (enumerator.MoveNext()) {
  				EventHandler eventHandler = (EventHandler) enumerator.Current;
  				eventHandler.Invoke(source, arguments);
  			}
  		} finally {
  			IDisposable disposable = enumerator as IDisposable;
  			if (disposable != null) {
  				disposable.Dispose();
  			}
  		}
  	} finally {
  		if (lockTaken) {
  			Monitor.Exit(ModuleUninitializer.@lock);
  		}
  	}
  }
  [SecuritySafeCritical]
  internal void AddHandler(EventHandler handler) {
  	bool lockTaken = false;
  	RuntimeHelpers.PrepareConstrainedRegions();
  	try {
  		Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
  		// Prepares the delegate when it is added, so it can run during unload without further
  		// preparation.
  		RuntimeHelpers.PrepareDelegate(handler);
  		base.Push(handler);
  	} finally {
  		if (lockTaken) {
  			Monitor.Exit(ModuleUninitializer.@lock);
  		}
  	}
  }
}
}
#pragma warning restore 1591
