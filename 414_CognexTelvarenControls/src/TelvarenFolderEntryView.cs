/*
 * Wraps a folder entry as a named component whose display name is the given prefix followed by the
 * entry's name, and offers one list-item view for it. CreateView builds a list item showing that
 * display name, gives folders a folder icon, and points the item's content back at this object so
 * the entry can be read from a selected item.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls.Properties;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This class serves as the view for a folder entry.
    /// </summary>
    public class TelvarenFolderEntryView : TelvarenComponentBase, ITelvarenViewService
    {
        public TelvarenFolderEntry FolderEntry
        {
            get;
            private set;
        }

        /// <summary>
        /// Only the display name gets the prefix; FolderEntry keeps the entry itself, whose Name is
        /// read here, so folderEntry must not be null.
        /// </summary>
        public TelvarenFolderEntryView(TelvarenFolderEntry folderEntry, string prefix)
            : base("TelvarenFolderEntryView", prefix + folderEntry.Name)
        {
            FolderEntry = folderEntry;
        }

        #region ITelvarenViewService Members

        [TelvarenNonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                // A new one-element array is built on every read.
                return new ITelvarenNamedItem[]
                {
                    new TelvarenNamedItem("FolderEntryViewForList")
                };
            }
        }

        public ITelvarenView CreateView(string browseName)
        {
            TelvarenListItemView listBoxItemView = new TelvarenListItemView();
            listBoxItemView.Text = DisplayName;
            if (FolderEntry.IsFolder)
            {
                // The ".." test uses the display text, so any prefix on a folder would choose the
                // plain folder icon instead of the up-folder one.
                listBoxItemView.Icon = new TelvarenImage(listBoxItemView.Text == ".." ? Resources.FolderUp : Resources.Folder);
            }
            ((ITelvarenView)listBoxItemView).Content = this;
            return listBoxItemView;
        }

        public event System.EventHandler AvailableViewsChanged;

        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null)
            {
                AvailableViewsChanged(this, System.EventArgs.Empty);
            }
        }

        #endregion
    }
}
