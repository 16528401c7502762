#pragma warning disable IDE0004 // Remove Unnecessary Cast
#pragma warning disable IDE0005 // Remove Unnecessary Import

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Windows.Functions
{
    /// <summary>
    /// A service that exposes invokable functions for use in the application.
    /// </summary>
    [TypeName("SystemFunctionService")]
    internal partial class SystemFunctionService : ProjectComponentContainerService
    {
        private static readonly ILogger s_logger;

        private int _activeFunctionCount;

        private CpuSchedulerForSystemInvokeAsync _invokeAsyncScheduler;

        static SystemFunctionService()
        {
            s_logger = LogManager.GetLogger(typeof(SystemFunctionService));
        }

        /// <summary>
        /// Dynamically invokes the specified function with the argument list given in the args
        /// array. The number of elements in the args array must match the number of function
        /// parameters.
        /// </summary>
        /// <param name="functionName">Name of function to invoke</param>
        /// <param name="args">Array of values to be passed to function as input.</param>
        /// <returns>Function return value</returns>
        [ComponentZone("Runtime")]
        [Published]
        public object Invoke(string functionName, object[] args)
        {
            IFunctionProxy functionProxy = _functionManager.CreateFunctionProxy(functionName);

            if (functionProxy == null)
            {
                throw new KeyNotFoundException(/*$LOC:*/"Function not found.");
            }

            if (!functionProxy.IsConnected)
            {
                throw new ArgumentException(/*$LOC:*/"Function invocation failed.");
            }

            // The proxy is disconnected even when the function throws. The exception then passes
            // to the caller unchanged.
            try
            {
                return functionProxy.ExecuteAlt(args);
            }
            finally
            {
                functionProxy.Disconnect();
            }
        }

        /// <summary>
        /// Dynamically and asynchronously invokes the specifies function with the argument list given in the args
        /// array. The number of elements in the args array must match the number of function
        /// parameters.
        /// </summary>
        /// <param name="functionName">Name of function to invoke</param>
        /// <param name="args">Array of values to be passed to function as input.</param>
        [ComponentZone("Runtime")]
        [Published]
        public void InvokeAsync(string functionName, object[] args)
        {
            IFunctionProxy proxy = _functionManager.CreateFunctionProxy(functionName);

            if (proxy == null)
            {
                throw new KeyNotFoundException(/*$LOC:*/"Function not found.");
            }

            if (!proxy.IsConnected)
            {
                throw new ArgumentException(/*$LOC:*/"Function invocation failed.");
            }

            // Counted before the task is queued and decremented only in the continuation, so the
            // count stays up until the work has finished or failed, not just until StartNew
            // returns.
            Interlocked.Increment(ref _activeFunctionCount);

            // Don't wait for the invocation to complete
            Task.Factory.StartNew(() =>
            {
                // The count is read without Interlocked and may already differ from the value set
                // by this call's increment, so it is only approximate.
                s_logger.Trace(String.Format(/*$LOC:*/"Executing asynchronous system function {0}. #active functions {1}", functionName, _activeFunctionCount));

                // A throw here faults the task after Disconnect has run. The continuation logs it
                // and does not rethrow.
                try
                {
                    proxy.ExecuteAlt(args);
                }
                finally
                {
                    proxy.Disconnect();
                }
            }, CancellationToken.None, TaskCreationOptions.None, _invokeAsyncScheduler.Scheduler).ContinueWith((t) =>
            {
                Interlocked.Decrement(ref _activeFunctionCount);

                if (t.IsFaulted)
                {
                    s_logger.WarnException(/*$LOC:*/"Failed to invoke system function " + functionName + ".", t.Exception);
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return /*$LOC:*/"SystemFunctionService";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNewProjectStarted()
        {
            AddChild(new CpuSchedulerForSystemInvokeAsync());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart()
        {
            base.OnStart();

            // The child is found by the name "SystemFunctions.InvokeAsync". Single throws if there
            // is no such child or more than one.
            _invokeAsyncScheduler = (CpuSchedulerForSystemInvokeAsync)ChildComponents.Single(component => component.Name == "SystemFunctions.InvokeAsync");

            // This runs on every start so that saved changes to CoresToUse take effect before the
            // first background call.
            _invokeAsyncScheduler.RefreshThreads();
        }

        /// <summary>
        /// The ICpuScheduler implementation used by the SystemFunctionService. This class is
        /// published to the user interface as the SystemFunctions.InvokeAsync task CPU.
        /// </summary>
        [TypeName("CpuSchedulerForSystemInvokeAsync")]
        internal partial class CpuSchedulerForSystemInvokeAsync : ApplicationComponent, ICpuScheduler, IProjectComponent
        {
            private bool[] _appliedCoresToUse;

            [Saved]
            public bool[] CoresToUse
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RefreshThreads()
            {
                // Sanitizing is against the physical core count.
                int coreCount = CpuInfo.PhysicalCoreCount;

                bool[] coresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse, coreCount);

                // The sanitized array is compared with the last one applied. If they are equal,
                // the current scheduler is kept, so repeated refreshes create no new threads.
                if (ProcessorLockedThreadHelper.CompareArray(coresToUse, _appliedCoresToUse))
                {
                    return;
                }

                _appliedCoresToUse = coresToUse;

                // When every core is allowed, the shared pool is used and no dedicated threads are
                // created.
                if (coresToUse.All(useCore => useCore))
                {
                    (Scheduler as ProcessorLockedTaskScheduler)?.Dispose();
                    Scheduler = TaskScheduler.Default;
                    return;
                }

                // A previous core-locked scheduler is disposed before it is replaced.
                // TaskScheduler.Default never reaches the Dispose call because the cast yields
                // null.
                ProcessorLockedTaskScheduler previous = Scheduler as ProcessorLockedTaskScheduler;
                if (previous != null)
                {
                    previous.Dispose();
                }

                ProcessorLockedTaskScheduler plts = new ProcessorLockedTaskScheduler(/*$LOC:*/"SystemFunctions, InvokeAsync", ThreadPriority.Normal);

                // Affinity is set from the sanitized coresToUse that was compared and stored
                // above.
                plts.ChangeProcessorAffinity(coresToUse);

                Scheduler = plts;
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            public IProjectComponentContainer Parent
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set;
            }

            /// <summary>
            /// The explicit ICpuScheduler name is fixed and separate from the settable Name
            /// property that OnStart matches against.
            /// </summary>
            string ICpuScheduler.Name => /*$LOC:*/"SystemFunctions, InvokeAsync";
        }
    }
}
