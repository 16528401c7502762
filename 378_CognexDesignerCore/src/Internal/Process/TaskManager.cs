using Cognex.Diagnostics.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.Core.Internal.Process {
	/// <summary>
	/// Helper class used to manage short-lived tasks.
	/// </summary>
	public sealed class TaskManager {
		/// <summary>
		/// Not instantiable; only the static members are used.
		/// </summary>
		private TaskManager() {
		}

		/// <summary>
		/// Start and name a task. Use this method to help monitor running tasks.
		/// </summary>
		/// <param name="action">Action to perform.</param>
		/// <param name="category">Name of action category.</param>
		/// <returns>Task that represents the executing action.</returns>
		public static Task StartNew(Action action, string category) {
			var task = new Task(action);
			SetupTask(task, category);
			task.Start();
			return task;
		}

		/// <summary>
		/// Start and name a task. Use this method to help monitor running tasks.
		/// </summary>
		/// <param name="action">Action to perform.</param>
		/// <param name="category">Name of action category.</param>
		/// <param name="cancellationToken">Cancellation token to cancel task on demand.</param>
		/// <returns>Task that represents the executing action.</returns>
		public static Task StartNew(Action action, string category, CancellationToken cancellationToken) {
			var task = new Task(action, cancellationToken);
			SetupTask(task, category);
			task.Start();
			return task;
		}

		private static void SetupTask(Task task, string category) {
			// Registered before Start, so the decrement in this continuation always follows the
			// increment below.
			task.ContinueWith(t => {
				Interlocked.Decrement(ref _runCount);

				// Cancelled tasks are counted down but not logged; only faults produce a warning.
				if (task.IsFaulted) {
					Log.WarnException(String.Format("Task failed with category: '{0}'.", category), task.Exception);
				}
			});

			Interlocked.Increment(ref _runCount);
			// The count is read without Interlocked, so the traced value may already be outdated.
			Log.Trace("Starting task '{0}' run count = {1}", category, _runCount);
		}

		static TaskManager() {
			Log = LogManager.GetLogger(typeof(TaskManager));
		}

		private static readonly ILogger Log;
		private static int _runCount;
	}
}
