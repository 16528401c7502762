using System.Threading.Tasks;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    /// <summary>
    /// Forget does nothing. Calling it on a task only marks the task as deliberately not awaited,
    /// and any exception from that task goes unobserved.
    /// </summary>
    public static class TplExtensions
    {
        // Suppress compiler warning because this is a fire-and-forget task
        public static void Forget(this Task task)
        {
            // Intentionally left blank
            // This is an extension method to explicitly suppress the 
            // warning, "Because this call is not awaited, execution of the current method continues before the call is completed. 
            // Consider applying the 'await' operator to the result of the call."
            //  https://github.com/dotnet/roslyn/issues/13469
        }
    }
}
