/*
 * Deletes a list of file items from one parent node on a progress thread and records which items
 * were deleted. Run works through the list in order and checks Cancelled before each item, so a
 * cancel stops the loop before the next item. For each item it updates the long message, short
 * message and percentage, which the overridden properties expose to the progress display. A failed
 * delete, or a node that may not be deleted, is reported through ShowMessageBox when a handler is
 * set, and the loop then goes on to the next item.
 */
using System;
using System.Collections.Generic;
using Cognex.Explorer;
using Cognex.InSight.Controls.Resources;

namespace Cognex.InSight.Controls.Internal
{
	/// <summary>
	/// Thread to delete a file or folder
	/// </summary>
	internal class DeleteThread : ProgressThread
	{
		/// <summary>
		/// Holds only the items whose Delete call returned without throwing; DeletedItems returns
		/// these as a new array.
		/// </summary>
		private readonly List<FileListViewItem> mDeletedItemList = new List<FileListViewItem>();
		private readonly List<FileListViewItem> mToBeDeleted = new List<FileListViewItem>();
		private readonly IFileNode mParent;

		private string mMessage;
		private string mShortMessage;
		private int mProgressPercentage;

		public DeleteThread(IFileNode parent, List<FileListViewItem> toBeDeleted)
		{
			mParent = parent;
			mToBeDeleted = toBeDeleted;
			mMessage = EditControls.DeleteThreadDeleting;
			mShortMessage = mMessage;
			mProgressPercentage = 0;
		}

		public FileListViewItem[] DeletedItems
		{
			get { return mDeletedItemList.ToArray(); }
		}

        protected override void Run()
		{
			for (int i = 0; i < mToBeDeleted.Count && !Cancelled; i++)
			{
                FileListViewItem item = mToBeDeleted[i];

				mMessage = EditControls.DeleteThreadDeleting + "\r\n" + item.Name +
				           "\r\n" + String.Format(EditControls.DeleteThreadFromParent, mParent.Text);
				mShortMessage = EditControls.DeleteThreadDeleting + item.Name;

				// Percentage before work on the item: with 4 items, i = 1 gives 25.
				mProgressPercentage = (i * 100) / mToBeDeleted.Count;

				if (item != null)
				{
					var node = item.Tag as IFileNode;
					if (node != null)
					{
						if (node.CanBeDeleted)
						{
							try
							{
								// The delete goes through the parent node using the child's path.
								mParent.Delete(node.Path);
								mDeletedItemList.Add(item);
							}
							catch
							{
								// Any exception is caught here, so the remaining items are still
								// processed.
								if (ShowMessageBox != null)
								{
									ShowMessageBox(
										string.Format(EditControls.DeleteThreadFileCouldNotBeDeleted, node.Text),
										EditControls.GeneralStringError,
										SolmetorMessageBoxButtons.OK,
										SolmetorMessageBoxIcons.Exclamation);
								}
							}
						}
						else if (ShowMessageBox != null)
						{
							ShowMessageBox(
								string.Format(EditControls.DeleteThreadDeleteNotAllowed, node.Text),
								EditControls.GeneralStringError,
								SolmetorMessageBoxButtons.OK,
								SolmetorMessageBoxIcons.Exclamation);
						}
					}
				}
				// Percentage after the item: with 4 items, i = 1 gives 50, and the last item gives
				// 100.
				mProgressPercentage = ((i + 1) * 100) / mToBeDeleted.Count;
			}
		}

		public override string Message
		{
			get { return mMessage; }
		}

		public override string ShortMessage
		{
			get { return mShortMessage; }
		}

		public override int ProgressPercentage
		{
			get { return mProgressPercentage; }
		}
	}
}
