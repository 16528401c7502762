using System.Threading.Tasks;

namespace Cognex.Extensions
{
    /// <summary>
    /// Written here: no part holds the extension; its callers (the platform, part 070) start a task they do not wait
    /// for.
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on without waiting for it; a fault it ends with is observed, so it is not raised later as
        /// an unobserved task exception.
        /// </summary>
        public static void IgnoreResult(this Task task)
        {
            task.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
