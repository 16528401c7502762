using System;
using System.Collections;

using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Access to the results in the output queues of a <see cref="CogJob"/>.
	/// </summary>
	/// <remarks>
	/// The Job must be configured to produce results for this object to have any items. This means
	/// that <see cref="CogJob.UserQueueResultCreation"/> must be set to
	/// <see cref="CogUserQueueResultCreationConstants.Always"/> in order to add items to the
	/// User queue. If it is set to <see cref="CogUserQueueResultCreationConstants.Auto"/>,
	/// then the Job will determine if the User Queue consumes results, and create them if it does
	/// and not if it does not. If <see cref="CogUserQueueResultCreationConstants.Auto"/> is
	/// used and the auto detection fails to detect when it should create items, upgrade to the latest
	/// for your release branch (this may mean moving to a new release) or call 
	/// <see cref="CogJob.RequireUserQueueResults"/> (supported in this release).
	/// </remarks>
	public interface ICogJobResultHistory
	{
		/// <summary>
		/// Allows getting or setting the queue that is used to retrieve results from this manager.
		/// </summary>
		CogJobResultHistoryConstants.CogQueueConstants CurrentQueue {get; set;}

		/// <summary>
		/// Allows getting or setting the current item for retrieving results from this manager. If there
		/// are no results in the current queue, or if the current item is out of range, null is
		/// returned.
		/// </summary>
		ICogRecord	CurrentItem {get; set;}

		/// <summary>
		/// Allows getting or setting the current item through an index into the queue.
		/// </summary>
		int 		CurrentItemIndex {get; set;}

		/// <summary>
		/// Get the last item in the queue. If there are no more results to return null is returned.
		/// Throws an InvalidOperationException if the CurrentQueue is Cognex.VisionPro.QuickBuild.JobResultHistoryConstants.Logs,
		/// since logs are not organized in a queue.
		/// </summary>
		ICogRecord	LatestItem {get;}

		/// <summary>
		/// Provides an interface for viewing and modifying the contents of the selected queue. Whenever
		/// a queue is selected (see <see cref="CurrentQueue"/>, the Current Queue Viewer
		/// is set to the appropriate object, which depends on the type of the Creator (Job or SimpleSequenceContainer).
		/// Currently the CurrentQueueViewer can be any object that supports collections, that is,
		/// the ICollection interface. This includes a CogListView, CogComboBox and a CogListBox.
		/// </summary>
		ICollection CurrentQueueViewer {get;}

		/// <summary>
		/// Determines if the Job is running.
		/// </summary>
		bool 		Running {get;}

		/// <summary>
		/// Determines the maximum number of results that can be stored in the indicated queue.
		/// </summary>
		int			MaxQueueLength {get;}

		/// <summary>
		/// Clears indicated Queue. This is primarily intended for clearing the Logs Queue, but also works
		/// with the RealTime, User and Failure queues.
		/// </summary>
		void Clear();

		/// <summary>
		/// Notification that the CurrentQueue property setting has changed. This can also be used as an
		/// alert that the CurrentQueueViewer may have changed.
		/// </summary>
		event EventHandler	CurrentQueueChanged;

		/// <summary>
		/// Notification that the items in the current queue have changed.
		/// </summary>
		event EventHandler	QueueItemsChanged;

		/// <summary>
		/// Notification that the LatestItem property has changed.
		/// </summary>
		event EventHandler	LatestQueueItemChanged;

		/// <summary>
		/// Notification that the CurrentItem property has changed.
		/// </summary>
		event EventHandler	CurrentItemChanged;

		/// <summary>
		/// Notification that the CurrentItemIndex property has changed.
		/// </summary>
		event EventHandler	CurrentItemIndexChanged;

		/// <summary>
		/// this function will be called by the Collection Result Tool to add result subrecords to the User
		/// Result record.
		/// </summary>
		/// <param name="result"></param>
		void AddNewUserResult(ICogRecord result);
	}
}
