using System;
using System.Collections;
using System.Threading;

namespace b
{
    /// <summary>
    /// Type used to make a thread-safe singleton for running function delegates as unload handlers.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// One shared lock guards both adding handlers and running them at unload.
        /// </summary>
        private static Object _lock = new Object();

        // Constructors
        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The single instance is built once by the static constructor, which subscribes to the
            // unload events.
            _ModuleUninitializer = new ModuleUninitializer();
        }
        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler moduleUninitializerHandler = new EventHandler(this.SingletonDomainUnload);
            // Handlers run both when the AppDomain unloads and when the process exits.
            AppDomain.CurrentDomain.DomainUnload += moduleUninitializerHandler;
            AppDomain.CurrentDomain.ProcessExit += moduleUninitializerHandler;
        }

        // Methods

        /// <summary>
        /// Adds a new unload handler to the unload event stack.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            Boolean handlerAdded = false;
            // Prepares the try/finally as a constrained region so the lock release in finally runs
            // even under resource failure.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                // Monitor.Enter with a flag sets handlerAdded only once the lock is held, so
                // finally exits only a lock actually taken.
                Monitor.Enter(_lock, ref handlerAdded);
                // Prepares the handler ahead of time so it can run during unload without further
                // preparation.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                // Stack order means the most recently added handler runs first at unload.
                Push(handler);
            }
            finally
            {
                if (handlerAdded)
                {
                    Monitor.Exit(_lock);
                }
            }
        }

        /// <summary>
        /// Called when the owning AppDomain is unloading or the main process EXE is ending, causing the C++ module to be unloaded.
        /// </summary>
        [System.Security.SecurityCritical]
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            Boolean handlerSentinel = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                // The same lock as AddHandler, so no handler is added while the list is being run.
                Monitor.Enter(_lock, ref handlerSentinel);
                // Runs handlers newest first; an exception from one stops the rest.
                foreach (EventHandler handler in this) {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (handlerSentinel)
                {
                    System.Threading.Monitor.Exit(_lock);
                }
            }
        }

        // Data Members

        internal static ModuleUninitializer _ModuleUninitializer;
    };
}
