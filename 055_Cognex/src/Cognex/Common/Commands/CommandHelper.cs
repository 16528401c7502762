using System;
using System.Threading.Tasks;

namespace Cognex.Common.Commands
{
    /// <summary>
    /// Makes the commands that view models hand to their views.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// A command running <paramref name="execute"/>, enabled while <paramref name="canExecute"/>
        /// holds (always, when it is null).
        /// </summary>
        public static RelayCommand CreateCommand(Action execute, Func<bool> canExecute = null)
        {
            return new RelayCommand(execute, canExecute);
        }

        /// <summary>
        /// A command running the asynchronous <paramref name="execute"/>, enabled while
        /// <paramref name="canExecute"/> holds (always, when it is null).
        /// </summary>
        public static AsyncRelayCommand CreateAsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            return new AsyncRelayCommand(execute, canExecute);
        }

        /// <summary>
        /// Starts <paramref name="execute"/> without waiting for it; a failure is raised where the caller runs.
        /// </summary>
        public static async void Execute(Func<Task> execute)
        {
            await execute();
        }
    }
}
