namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Provides information relating to the <see cref="SolmetorInSight.SaveCompleted"/> event.
	/// This event is raised following the completion of a <see cref="SolmetorInSight.Save"/> or
	/// <see cref="SolmetorInSight.SaveAs"/> operation.
	/// </summary>
	[Guid("1CCFAFDB-0356-46f4-BD4F-605F01169199")]
	[ComVisible(true)]
	[Serializable]
	public class SolmetorSaveCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Only this assembly can create these; Succeeded is the only result a SaveCompleted
		/// handler gets.
		/// </summary>
		internal SolmetorSaveCompletedEventArgs(
			bool succeeded)
		{
			mSucceeded = succeeded;
		}

		private readonly bool mSucceeded;

		public bool Succeeded
		{
			get { return mSucceeded; }
		}
	}
}
