using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Helpers for the sequences of tasks that the services return (one task a device or
    /// controller).
    /// </summary>
    public static class TaskExtentions
    {
        /// <summary>
        /// Starts the whole sequence and hands each result to <paramref name="action"/> as its
        /// task completes, so the order follows completion, not the sequence. The first task that
        /// fails ends the loop with its exception.
        /// </summary>
        public static async Task ForEachAsync<T>(this IEnumerable<Task<T>> tasks, Action<T> action)
        {
            var pending = tasks.ToList();
            while (pending.Count > 0)
            {
                Task<T> done = await Task.WhenAny(pending);
                pending.Remove(done);
                action(await done);
            }
        }
    }
}
