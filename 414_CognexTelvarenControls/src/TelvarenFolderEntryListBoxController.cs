using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This class serves as the controler for a TelvarenListBox displaying folder entries (files and subfolders).
    /// </summary>
    public class TelvarenFolderEntryListBoxController
    {
        #region Properties

        /// <summary>
        /// A specified highlighted folder entry (i.e. the file used to create a visionService);
        /// </summary>
        public string HighlightedEntry
        {
            get
            {
                return _highlightedEntry;
            }
            set
            {
                _highlightedEntry = value;
                // Setting either highlight property triggers a full refresh of the folder service,
                // not just a repaint.
                RefreshListBox();
            }
        }

        /// <summary>
        /// A prefix string to put on the front of any highlighted folder entries.
        /// </summary>
        public string HighlightPrefix
        {
            get
            {
                return _highlightPrefix;
            }
            set
            {
                _highlightPrefix = value;
                RefreshListBox();
            }
        }

        /// <summary>
        /// The selected folder entry. This will be null if no folder entry is selected
        /// </summary>
        public TelvarenFolderEntry SelectedEntry
        {
            get
            {
                // An empty selection or a null first item reads as no selection. Only the first
                // selected item is used.
                if (_listBox.SelectedItems == null ||
                    _listBox.SelectedItems.Length == 0 ||
                    _listBox.SelectedItems[0] == null)
                {
                    return null;
                }
                return ((TelvarenFolderEntryView)_listBox.SelectedItems[0]).FolderEntry;
            }
        }

        /// <summary>
        /// The current folder.
        /// </summary>
        public TelvarenFolderEntry CurrentFolder
        {
            get
            {
                // A new entry is built on every read, so two reads give different instances.
                return new TelvarenFolderEntry(_folderEntryListService.CurrentFolder, true);
            }
        }

        #endregion

        #region Constructors

        public TelvarenFolderEntryListBoxController(TelvarenListBox listBox, ITelvarenFolderEntryListService folderEntryListService)
        {
            _listBox = listBox;
            _folderEntryListService = folderEntryListService;
            RefreshListBox();
        }

        public TelvarenFolderEntryListBoxController(TelvarenListBox listBox, ITelvarenFolderEntryListService folderEntryListService, 
                                               string highlightPrefix, string highlightedEntry)
        {
            _listBox = listBox;
            _folderEntryListService = folderEntryListService;
            _highlightPrefix = highlightPrefix;
            _highlightedEntry = highlightedEntry;
            RefreshListBox();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changes to the specified subfolder.
        /// </summary>
        /// <param name="folderName">The folder to change to.</param>
        public void ChangeFolder(string folderName)
        {
            _folderEntryListService.ChangeToFolder(folderName);
            // The refresh is skipped after a folder change on the assumption that ChangeToFolder
            // reloads the listing.
            PopulateListBox();
        }

        /// <summary>
        /// Updates the contents of the Listbox
        /// </summary>
        public void RefreshListBox()
        {
            _folderEntryListService.Refresh();
            PopulateListBox();
        }

        private void PopulateListBox()
        {
            if (_folderEntryListService.ErrorMessage != null)
            {
                AddErrorMessageToListBox();
            }
            else
            {
                AddFolderEntriesToListBox();
            }
        }

        private void AddErrorMessageToListBox()
        {
            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            // Error mode turns off grid and selection so the message lines cannot be picked as
            // entries. PopulateListBox turns both back on.
            _listBox.ShowGrid = false;
            _listBox.AllowSelection = false;
            _listBox.MakeRowVisible(0, true);
            // Splitting on '\n' puts each line of a multi-line message in its own row.
            foreach (string message in _folderEntryListService.ErrorMessage.Split('\n'))
            {
                _listBox.AddTextItem(message);
            }
            _listBox.EndUpdate();
        }

        private void AddFolderEntriesToListBox()
        {
            _listBox.BeginUpdate();
            _listBox.Items.Clear();

            int firstHighlightedRow = -1; // -1 signifies no highlighted row now
            int highlightedIndex = 0;
            
            // It is possible that there could be an exception caused by a permissions issue, etc.
            // I don't know what to do other than just show an empty list.
            string[] folders, files;
            // A failure reading either list shows an empty list instead of an error.
            try
            {
                folders = _folderEntryListService.Folders;
                files = _folderEntryListService.Files;
            }
            catch (Exception)
            {
                folders = new string[0];
                files = new string[0];
            }
            
            foreach (string folder in folders)
            {
                // Folders are listed first and never highlighted.
                _listBox.Items.Add(new TelvarenFolderEntryView(new TelvarenFolderEntry(folder, true), ""));
            }
            
            foreach (string file in files)
            {
                string prefix = "";
                if (file == HighlightedEntry)
                {
                    prefix = HighlightPrefix;
                    // highlightedIndex counts only files, so the folder rows listed before the
                    // files are added to get the row number.
                    firstHighlightedRow = folders.Length + highlightedIndex;
                }
                _listBox.Items.Add(new TelvarenFolderEntryView(new TelvarenFolderEntry(file, false), prefix));
                ++highlightedIndex;
            }
            _listBox.ShowGrid = true;
            _listBox.AllowSelection = true;
            _listBox.EndUpdate();

            // Selection and scrolling come after EndUpdate so they act on the finished list.
            if (firstHighlightedRow >= 0)
            {
                _listBox.SelectItemInRow(firstHighlightedRow, true);
                _listBox.MakeRowVisible(firstHighlightedRow, false);
            }
        }
        #endregion

        #region Members
        private readonly TelvarenListBox _listBox;
        private readonly ITelvarenFolderEntryListService _folderEntryListService;
        private string _highlightedEntry;
        private string _highlightPrefix;
        #endregion

    }
}
