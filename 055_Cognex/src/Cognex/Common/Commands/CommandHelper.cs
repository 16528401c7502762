using System;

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
    }
}
