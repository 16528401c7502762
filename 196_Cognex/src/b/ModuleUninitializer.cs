/*
 * Keeps a single process-wide stack of EventHandlers that run when the AppDomain unloads or the
 * process exits. The static constructor creates the shared lock and then the one instance, and
 * that instance subscribes to both events. AddHandler pushes under the lock, and
 * SingletonDomainUnload takes the same lock and calls every stored handler, the most recently
 * added first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;
using System.Runtime.Versioning;

namespace b
{
	internal class ModuleUninitializer : Stack
	{
		internal static ModuleUninitializer _ModuleUninitializer;
		private static object @lock;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// Because the flag is passed by reference, it becomes true only if the lock was
				// actually taken. The finally block therefore exits the monitor only when it was
				// entered.
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				// The handler is prepared now, so it can be run later from within the constrained
				// region.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}
		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is created before the instance, so it already exists when any handler is
			// added.
			ModuleUninitializer.@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}
		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}
		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref flag);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// Stack enumeration runs from the last pushed handler to the first. If a
					// handler throws, the remaining handlers are skipped, but the enumerator is
					// still disposed and the lock released.
					while (enumerator.MoveNext())
					{
						EventHandler eventHandler = (EventHandler)enumerator.Current;
						eventHandler(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}
	}
}
