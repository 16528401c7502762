using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.Internal
{
    public static class AsyncSupport
    {
        /// <summary>The form of <see cref="WithWaitCancellation{T}"/> for a task without a result.</summary>
        public static async Task WithWaitCancellation(this Task task, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
            {
                if (task != await Task.WhenAny(task, tcs.Task)) throw new OperationCanceledException(cancellationToken);
            }
            await task;
        }

        public static async Task<T> WithWaitCancellation<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            // The task completion source.
            // Its task completes when cancellation is requested.
            var tcs = new TaskCompletionSource<bool>();

            // The registration is disposed on exit so the callback cannot fire after this method
            // returns.
            using (cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
            {
                // Wait for the first task to finish among the two
                var completedTask = await Task.WhenAny(task, tcs.Task);

                // If a cancellation was requested, throw.
                if (task != completedTask) throw new OperationCanceledException(cancellationToken);
            }
            // Awaiting the finished task rethrows its own exception or cancellation instead of
            // wrapping it.
            return await task;
        }
    }
}
