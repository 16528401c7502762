/*
 * Event data holding two flags, fixed at construction, that tell whether an edit is in progress
 * and whether edits were cancelled.
 */
using System;

namespace Cognex.InSight.Controls.Display
{
	internal class SolmetorEditInProgressEventArgs : EventArgs
	{
		public SolmetorEditInProgressEventArgs(bool editInProgress, bool editsCancelled)
		{
			mEditInProgess = editInProgress;
			mEditsCancelled = editsCancelled;
		}

		public bool EditInProgress
		{
			get
			{
				return mEditInProgess;
			}
		}

		/// <summary>
		/// Independent of EditInProgress; the constructor accepts any combination.
		/// </summary>
		public bool EditsCancelled
		{
			get
			{
				return mEditsCancelled;
			}
		}

		#region Locals

		readonly private bool mEditInProgess;
		readonly private bool mEditsCancelled;

		#endregion
	}
}
