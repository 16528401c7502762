using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Iceberg.Utils
{
    public static class AwaitExtensions
    {
        /// <summary>
        /// Waits asynchronously for the process to exit.
        /// </summary>
        /// <param name="process">The process to wait for cancellation.</param>
        /// <param name="cancellationToken">A cancellation token. If invoked, the task will return 
        /// immediately as canceled.</param>
        /// <returns>A Task representing waiting for the process to end.</returns>
        public static async Task<int> WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            // The result can be set both by the Exited handler and by the HasExited check.
            // TrySetResult turns the second attempt into a no-op.
            TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();

            EventHandler exitHandler = (s, e) =>
            {
                tcs.TrySetResult(process.ExitCode);
            };

            try
            {
                process.EnableRaisingEvents = true;
                process.Exited += exitHandler;

                // Checked after subscribing, so a process that exited before the handler was
                // attached still completes the task.
                if (process.HasExited)
                {
                    tcs.TrySetResult(process.ExitCode);
                }

                // Cancelling only ends the wait and leaves the process running. The registration
                // is disposed once the await finishes.
                using (cancellationToken.Register(() => tcs.TrySetCanceled(cancellationToken)))
                {
                    return await tcs.Task.ConfigureAwait(false);
                }
            }
            finally
            {
                process.Exited -= exitHandler;
            }
        }
    }
}
