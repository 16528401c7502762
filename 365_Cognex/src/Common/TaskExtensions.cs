/*
 * Forget takes a task and returns immediately without observing it.
 */
using System.Threading.Tasks;

namespace Cognex.Common
{
    public static class TaskExtensions
    {
        public static void Forget(this Task task)
        {
        }
    }
}
