using System;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// This class allows for events to occur due to a context menu
	/// relating to copying and pasting selected tags.
	/// </summary>
	public class CopyTagsEventArgs : EventArgs
	{
		/// <summary>
		/// The collection is kept as given, not copied, so it reflects the list view's selection at
		/// the time it is read.
		/// </summary>
		private readonly ListView.SelectedListViewItemCollection _SelectedItems;

		/// <summary>
		/// CopyTagsEventArgs, sets the selected items to be copied.
		/// </summary>
		/// <param name="selectedItems"></param>
		public CopyTagsEventArgs(ListView.SelectedListViewItemCollection selectedItems)
		{
			// No null check; a null collection is stored and returned as is.
			_SelectedItems = selectedItems;
		}

		/// <summary>
		/// property to access the selected items to be copied from the
		/// source device.
		/// </summary>
		public ListView.SelectedListViewItemCollection SelectedItems
		{
			get { return _SelectedItems; }
		}
	}
}
