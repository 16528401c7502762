using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// Represents a file or folder in a directory listing.
    /// </summary>
    public class FileViewItem
    {
        static EventHandler en;

        /// <summary>
        /// -1 means no image has been assigned yet; the first set to any other value raises
        /// ImageIndexChanged.
        /// </summary>
        private int mImageIndex = -1;

        public event EventHandler ImageIndexChanged
        {
            add { mImageIndexChanged = (EventHandler) Delegate.Combine(mImageIndexChanged, value); }
            remove { mImageIndexChanged = (EventHandler) Delegate.Remove(mImageIndexChanged, value); }
        }

        /// <summary>
        /// Starts with an empty handler that no caller can unsubscribe, so the invocation list is
        /// never null and the ImageIndex setter can raise the event without a null check.
        /// </summary>
        private event EventHandler mImageIndexChanged = delegate { };

        /// <summary>
        /// Gets and sets the name of the item.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets and sets the type of the item
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets and sets a custom tag object
        /// </summary>
        public object Tag{ get; set; }

        /// <summary>
        /// Gets and set a value indicating whether the item is a directory or not
        /// </summary>
        public bool IsDirectory { get; set; }

        /// <summary>
        /// Gets and sets the image index
        /// </summary>
        public int ImageIndex
        {
            get { return mImageIndex; }
            set
            {
                // The change is detected before storing, and the event is raised after storing, so
                // handlers read the new index. Assigning the current value raises nothing.
                bool changed = value != mImageIndex;
                mImageIndex = value;
                if (changed) mImageIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the file size.
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// Gets or sets the date modified.
        /// </summary>
        public string DateModified { get; set; }

        /// <summary>
        /// Clones this item.
        /// </summary>
        /// <returns>A copy of a display item.</returns>
        internal FileViewItem Clone()
        {
            // Subscribers to ImageIndexChanged are not carried over to the copy. Tag is copied by
            // reference, so both items share the same tag object.
            FileViewItem item = new FileViewItem();
            item.DateModified = DateModified;
            item.ImageIndex = ImageIndex;
            item.Name = Name;
            item.Size = Size;
            item.Tag = Tag;
            item.Type = Type;
            return item;
        }

        /// <summary>
        /// Returns the item name as a string.
        /// </summary>
        /// <returns>The item name.</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
