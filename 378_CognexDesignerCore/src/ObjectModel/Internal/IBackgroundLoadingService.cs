using System.Threading.Tasks;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
	/// <summary>
	/// Represents a service that handles loading of sub-items using a thread.
	/// </summary>
	public interface IBackgroundLoadingService
	{
		/// <summary>
		/// Gets the name of the service.
		/// </summary>
		string GetName();

		/// <summary>
		/// Determines whether is background task complete.
		/// </summary>
		/// <returns><c>true</c> if is background task complete; otherwise, <c>false</c>.</returns>
		bool IsBackgroundTaskComplete();

		/// <summary>
		/// Called for the task on the main thread for UI and other things
		/// that are not possible on a non-UI thread.  Task is created within but not EXECUTED!
		/// If it is executed more than able (basically it should be a single piece task only CREATE
		/// it not execute it.
		/// </summary>
		/// <returns>Returns the initializing task.</returns>
		Task GetBackgroundLoadingTask();
	}
}
