/*
 * Returns a task that a one-shot timer callback completes after the given delay in milliseconds.
 */
using System.Threading.Tasks;
using System.Threading;

namespace Cognex.FieldCalibrationApplication.Core
{
	public static class TaskHandler
	{
		public static Task CreateTask(int delay)
		{
			var tcs = new TaskCompletionSource<object>();
			new Timer(_ => tcs.SetResult(null)).Change(delay, Timeout.Infinite);
			return tcs.Task;
		}
	}
}
