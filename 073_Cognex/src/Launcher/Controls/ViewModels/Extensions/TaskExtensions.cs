/*
 * Awaits every task in the sequence, then returns the result of the one listed first, not the
 * first to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    public static class TaskExtensions
    {
        public static async Task<T> ResultOfFirstAsync<T>(this IEnumerable<Task<T>> pendingTasks)
        {
            // Faults if any task faults, and an empty sequence makes First throw
            // InvalidOperationException.
            return (await Task.WhenAll(pendingTasks)).First();
        }
    }
}
