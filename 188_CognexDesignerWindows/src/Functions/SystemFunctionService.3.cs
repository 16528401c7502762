using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Windows.Functions
{
    /// <summary>
    /// Provides public access to internal application features.
    /// </summary>
    [TypeName("SystemFunctionService")]
    internal class SystemFunctionService : ProjectComponentContainerService
    {
        #region  Constructors

        /// <summary>
        /// A single logger is shared by all instances.
        /// </summary>
        static SystemFunctionService()
        {
            b_logger = LogManager.GetLogger(typeof (SystemFunctionService));
        }

        #endregion

        #region Fields

        private readonly Core.Functions.Internal.IFunctionManager g_functionManager = Host.World.Functions;

        private static readonly ILogger b_logger;

        private int _invokeAsyncTasksCounter;

        private CpuSchedulerForSystemInvokeAsync i_cpuScheduler;

        #endregion

        #region Methods

        /// <summary>
        /// Executes a function defined by using the ExecuteAlt interface.
        /// ExecuteAlt is a forward compatible method for executing a function.
        /// <para>
        /// ExecuteAlt function must be preferred over <see cref="Invoke"/> when the possibility of future parameter list extensions 
        /// has to be taken into consideration. Calling of the ExecuteAlt function resolves issues with forward compatibility due 
        /// to the parameter list being an optional parameter. For example, if data types require conversions, you can use this function.
        /// </para>
        /// </summary>
        /// <param name="functionName">Scripting name of the function. In case of system functions it starts with the System word, it is a public function name for everyone else.</param>
        /// <param name="args">The list of the function parameters.</param>
        /// <returns>Returns the result of executing the function.</returns>
        /// <exception cref="KeyNotFoundException">A function with the specified path does not exist.</exception>
        /// <exception cref="ArgumentException">Insufficient parameters to execute the function.</exception>
        [Published]
        [ComponentZone("Runtime")]
        public object Invoke(string functionName, object[] args)
        {
            // The proxy is disconnected in finally after execution so each call releases its
            // connection even when the function throws.
            var proxy = (Core.Functions.Internal.IFunctionProxy) g_functionManager.CreateFunctionProxy(functionName);
            if (proxy == null)
            {
                throw new KeyNotFoundException("No such function");
            }

            // An unconnected proxy is reported as missing parameters, matching the documented
            // ArgumentException.
            if (!proxy.IsConnected)
            {
                throw new ArgumentException(Constants.NotEnoughParameters);
            }

            try
            {
                return proxy.ExecuteAlt(args);
            }
            finally
            {
                proxy.Disconnect();
            }
        }

        /// <summary>
        /// Executes a specified function asynchronously using the defined parameters.
        /// </summary>
        /// <param name="functionName">Scripting name of the function. In case of system functions it starts with the System word, it is a public function name for everyone else.</param>
        /// <param name="args">The list of the initial function parameters.</param>
        /// <exception cref="KeyNotFoundException">A function with the specified path does not exist.</exception>
        /// <exception cref="ArgumentException">Insufficient parameters to execute the function.</exception>
        [Published]
        [ComponentZone("Runtime")]
        public void InvokeAsync(string functionName, object[] args)
        {
            // Lookup and parameter checks run synchronously, so those errors reach the calling
            // script rather than the background task.
            var proxy = (Core.Functions.Internal.IFunctionProxy)g_functionManager.CreateFunctionProxy(functionName);
            if (proxy == null)
            {
                throw new KeyNotFoundException("No such function");
            }

            if (!proxy.IsConnected)
            {
                throw new ArgumentException(Constants.NotEnoughParameters);
            }
            // Counts tasks in flight; it is incremented before scheduling and decremented in the
            // continuation, which runs whether the task fails or not.
            Interlocked.Increment(ref _invokeAsyncTasksCounter);

            // Locals are captured by the closures below; the counter is read through managerProxy
            // so the trace sees the current value.
            var displayName = functionName;
            var managerProxy = this;

            // Runs on the processor-limited scheduler, which is only assigned in OnStart; calling
            // before start leaves i_cpuScheduler null.
            Task.Factory.StartNew(() =>
            {
                b_logger.Trace(string.Format("SystemInvokeAsync: Invoked '{0}' with tasks left: {1}.", displayName,managerProxy._invokeAsyncTasksCounter));
                try
                {
                    proxy.ExecuteAlt(args);
                }
                finally
                {
                    proxy.Disconnect();
                }
            }, cancellationToken: CancellationToken.None, creationOptions: TaskCreationOptions.None, scheduler: i_cpuScheduler.Scheduler)
                .ContinueWith(t =>
                                  {
                                      // Faults are only logged here, never rethrown, so the script
                                      // that started the call never sees them.
                                      Interlocked.Decrement(ref managerProxy._invokeAsyncTasksCounter);
                                      if (t.IsFaulted)
                                      {
                                          b_logger.WarnException("SystemInvokeAsync: Exception on invoked" + displayName + ". The exception should have been handled in the functin itself.",
                                              t.Exception);
                                      }
                                  });
        }

        protected override string GetServiceName()
        {
            return "System";
        }

        protected override void OnNewProjectStarted()
        {
            // The scheduler is added as a child so its saved CoresToUse and ThreadPriority travel
            // with the project.
            AddChild(new CpuSchedulerForSystemInvokeAsync());
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Single throws if the child is absent or duplicated, so every project must hold
            // exactly one scheduler with this name.
            i_cpuScheduler = (CpuSchedulerForSystemInvokeAsync) ChildComponents.Single(c => c.Name == "CpuSchedulerForSystemInvokeAsync");
            // Rebuilt on each start so saved core and priority settings take effect.
            i_cpuScheduler.RefreshThreads();
        }
        #endregion

        /// <summary>
        /// This scheduler is used for System functions that can be executed by scripts with Invoke Async.
        /// </summary>
        [TypeName("CpuSchedulerForSystemInvokeAsync")]
        internal class CpuSchedulerForSystemInvokeAsync : ApplicationComponent, ICpuScheduler, IProjectComponent
        {
            public TaskScheduler Scheduler;

            protected internal const String ComponentName = "CpuSchedulerForSystemInvokeAsync";

            /// <summary>
            /// The Name set here must match the lookup in OnStart.
            /// </summary>
            public CpuSchedulerForSystemInvokeAsync()
            {
                ThreadPriority = ThreadPriority.Normal;
                Name = "CpuSchedulerForSystemInvokeAsync";
            }

            [Saved]
            public bool[] CoresToUse { get; set; }

            public string Name { get; set; }

            public IProjectComponentContainer Parent { get; set; }

            string ICpuScheduler.Name
            {
                get { return ComponentName; }
            }

            [Saved]
            public ThreadPriority ThreadPriority { get; set; }

            public void RefreshThreads()
            {
                // The previous scheduler is passed in so the helper can replace it when threads
                // are refreshed.
                TaskScheduler previous = Scheduler;
                Scheduler = ProcessorLockedThreadHelper.GetTaskScheduler(this, ((ICpuScheduler) this).Name + "." + "TaskScheduler", Scheduler);
                // A core-locked scheduler that was replaced is disposed, so its threads end.
                if (previous != Scheduler)
                    (previous as IDisposable)?.Dispose();
            }
        }
    }
}
