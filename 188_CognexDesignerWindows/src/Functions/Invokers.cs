using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Windows.Functions
{
    /// <summary>
    /// Both invokers report a missing function as KeyNotFoundException and one that cannot run as
    /// ArgumentException.
    /// </summary>
    public static class Invokers
    {
        /// <summary>
        /// Executes the specified function.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        [ComponentZone("Runtime")]
        [Category("System")]
        public static object Invoke(string functionName, object[] args)
        {
            // Each call creates its own proxy and disconnects it before returning, so proxies are
            // never reused between calls.
            IFunctionProxy proxy = null;
            proxy = (IFunctionProxy)Host.Functions.CreateFunctionProxy(functionName);

			// Proxy could be null if the requested function was not found.

            if (proxy == null)
            {
                throw new System.Collections.Generic.KeyNotFoundException(Strings.Error_FunctionNotFound);
            }

			// Ensure we can execute the function.

            if (!proxy.IsConnected)
            {
                // An unconnected proxy is thrown away without calling Disconnect, since nothing
                // below runs.
                throw new System.ArgumentException(Strings.Error_FunctionCanNotExecute);
            }

			// Execute the function.

            try
            {
				// Execute function.

                return proxy.ExecuteAlt(args);
            }
            finally
            {
				// Disconnect function.
                proxy.Disconnect();
            }
        }

        /// <summary>
        /// Executes the specified function asynchronously.
        /// </summary>
        /// <param name = "actionName">Name of the function.</param>
        /// <param name = "args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Category("System")]
        [ComponentZone("Runtime")]
        [Published]
        public static void InvokeAsync(string actionName, object[] args)
        {
            IFunctionProxy proxy = (IFunctionProxy)Host.Functions.CreateFunctionProxy(actionName);

			// Proxy could be null if the requested function was not found.

            if (proxy == null)
            {
                throw new System.Collections.Generic.KeyNotFoundException(Strings.Error_FunctionNotFound);
            }

			// Ensure we can execute the function.

            if (!proxy.IsConnected)
            {
                throw new System.ArgumentException(Strings.Error_FunctionCanNotExecute);
            }

            // The caller returns once the task is queued, so errors from running the function
            // surface only inside the task; only a missing or unconnected function throws here.
            TaskManager.StartNew(new Action(() =>
                {
                    // Disconnecting inside the task, not in this method, keeps the proxy connected
                    // until the background run ends.
                    try
                    {
						// Execute function.

                        proxy.ExecuteAlt(args);
                    }
                    finally
                    {
						// Disconnect function.

                        proxy.Disconnect();
                    }
                }), "Script Function: " + actionName);
        }
    }
}
