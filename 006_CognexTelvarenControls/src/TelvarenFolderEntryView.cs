using System;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Controls.Properties;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Represents a single item within a folder list control.
    /// </summary>
    public class TelvarenFolderEntryView : TelvarenComponentBase, ITelvarenViewService
    {
        /// <summary>
        /// Initializes an instance of TelvarenFolderEntryView
        /// </summary>
        /// <param name="folderEntry">The entry to create a view for</param>
        /// <param name="prefix">A prefix to appear to the left of the item's text</param>
        public TelvarenFolderEntryView(TelvarenFolderEntry folderEntry, string prefix)
            : base("TelvarenFolderEntryView", prefix + folderEntry.Name, null)
        {
            FolderEntry = folderEntry;
        }

        /// <summary>
        /// The entry this view represents.
        /// </summary>
        public TelvarenFolderEntry FolderEntry { get; private set; }

        #region ITelvarenViewService Members

        [TelvarenNonSerialized]
        [XmlIgnore]
        public ITelvarenNamedItem[] AvailableViews
        {
            // A new array is returned on each call, so callers can't alter the advertised view
            // list.
            get { return new ITelvarenNamedItem[] { new TelvarenNamedItem("FolderEntryViewForList", null, null) }; }
        }

        public ITelvarenView CreateView(string browseName)
        {
            TelvarenListItemView view = new TelvarenListItemView(null);
            view.Text = DisplayName;

            if (FolderEntry.IsFolder)
            {
                ITelvarenImage image;
                // Folder entries get a folder icon, and the ".." entry gets the up-folder icon.
                // The test compares display text, so a prefix added to ".." would give it the
                // plain folder icon.
                if (view.Text == "..")
                {
                    image = new TelvarenImage(Resources.FolderUp);
                }
                else
                {
                    image = new TelvarenImage(Resources.Folder);
                }
                view.Icon = image;
            }

            // Content points back to this entry view; SelectedEntry casts the selected item to
            // this type to reach the folder entry.
            view.Content = this;

            return view;
        }

        public event EventHandler AvailableViewsChanged;

        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null)
            {
                AvailableViewsChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
