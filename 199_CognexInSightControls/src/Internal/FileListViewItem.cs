/*
 * Holds one entry of a file list: name, type, size and date text, a directory flag, an image index
 * and an optional Tag for file data. Of these, only ImageIndex raises a property-change
 * notification.
 */
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.Internal
{
    public class FileListViewItem: BaseNotifyPropertyChanged
	{
		private int mImageIndex = -1;

		public string Name { get; set; }    // The name of the item

		public string Type { get; set; }    // The type of item

		public object Tag { get; set; }    // Optional File data

		public bool IsDirectory { get; set; }    // Does the node represent a directory

		public int ImageIndex
		{
			get { return mImageIndex; }
			set
			{
				// Notifies only when the value changes, so setting the same index again raises
				// nothing.
				bool changed = (value != mImageIndex);
				mImageIndex = value;
				if (changed) FirePropertyChanged(nameof(ImageIndex));
			}
		}

		public string Size
		{
			get; set;
		}

		public string DateModified
		{
			get; set;
		}

		internal FileListViewItem Clone()
		{
			// Tag is copied by reference, so the clone and the original share the same file data
			// object.
			return new FileListViewItem
			{
				DateModified = this.DateModified,
				ImageIndex = this.ImageIndex,
				Name = this.Name,
				Size = this.Size,
				Tag = this.Tag,
				Type = this.Type
			};
		}

		 public override string ToString()
		{
			return Name;
		}
	}
}
