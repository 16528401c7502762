namespace Cognex.Designer
{
    using System;
    using System.Composition;
    using System.Threading;

    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Dispatcher implementation using the thread pool.
    /// </summary>
    [Export(typeof(IDispatcher))]
    [ExportMetadata("ID", "ThreadPool")]
    internal class ThreadPoolDispatcher : IDispatcher
    {
        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger(typeof(ThreadPoolDispatcher));

        /// <summary>
        /// Initializes new instance.
        /// </summary>
        public ThreadPoolDispatcher()
        {
        }

        /// <summary>
        /// Asynchronously invokes method in thread pool.
        /// </summary>
        /// <param name="method">Method to invoke.</param>
        /// <param name="args">Method argument.</param>
        public void BeginInvoke(Delegate method, params object[] args)
        {
            // The work item is run later on a pool thread, so failures never reach this caller;
            // Invoke logs them instead.
            ThreadPool.QueueUserWorkItem(this.ExecuteWorkItem, new WorkItem(method, args));
        }

        /// <summary>
        /// Invokes method synchronously in thread pool.
        /// </summary>
        /// <param name="method">Method to invoke.</param>
        /// <param name="args">Method arguments.</param>
        /// <returns>Result of invoke operation.</returns>
        public object Invoke(Delegate method, params object[] args)
        {
            // Exceptions are logged as warnings and never rethrown, so a failing delegate makes
            // the call return null.
            try
            {
                // Only the first argument is handed to the delegate, and any further entries are
                // ignored. A null or empty args array throws here, is caught below and also yields
                // null.
                return method.DynamicInvoke(args[0]);
            }
            catch (Exception e)
            {
                log.WarnException(Strings.FAILED_DISPATCHER_INVOKE, e);
            }

            // Null is returned both when the delegate returns null and when it fails, so callers
            // cannot tell the two apart.
            return null;
        }

        /// <summary>
        /// Executes a queued work item.
        /// </summary>
        /// <param name="state">The work item.</param>
        private void ExecuteWorkItem(object state)
        {
            WorkItem item = (WorkItem)state;

            // The stored arguments are handed to Invoke, so a missing first argument fails inside
            // its catch and is logged instead of being thrown on the pool thread.
            this.Invoke(item.Method, item.Args);
        }

        /// <summary>
        /// Holds the method and arguments of a queued invocation.
        /// </summary>
        private class WorkItem
        {
            private readonly object[] args;
            private readonly Delegate method;

            /// <summary>
            /// The args array is stored as given, not copied.
            /// </summary>
            public WorkItem(Delegate method, object[] args)
            {
                this.method = method;
                this.args = args;
            }

            /// <summary>
            /// Gets the arguments.
            /// </summary>
            public object[] Args => this.args;

            /// <summary>
            /// Gets the method.
            /// </summary>
            public Delegate Method => this.method;
        }
    }
}
