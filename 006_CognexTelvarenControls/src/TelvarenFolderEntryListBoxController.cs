using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Controls a TelvarenListBox to display and enable selection of the folders and files in a directory.
    /// </summary>
    public class TelvarenFolderEntryListBoxController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="TelvarenFolderEntryListBoxController"/>.
        /// </summary>
        /// <param name="listBox">The <see cref="TelvarenListBox" /> to control.</param>
        /// <param name="folderEntryListService">The <see cref="ITelvarenFolderEntryListService"/> to provide the folders and files for the controller to display.</param>
        public TelvarenFolderEntryListBoxController(TelvarenListBox listBox, ITelvarenFolderEntryListService folderEntryListService)
        {
            _listBox = listBox;
            _folderEntryListService = folderEntryListService;

            // Both constructors load the list at once, so the service must be ready before the
            // controller is built.
            RefreshListBox();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="TelvarenFolderEntryListBoxController"/>.
        /// </summary>
        /// <param name="listBox">The <see cref="TelvarenListBox" /> to control.</param>
        /// <param name="folderEntryListService">The <see cref="ITelvarenFolderEntryListService"/> to provide the folders and files for the controller to display.</param>
        /// <param name="highlightPrefix">A prefix to show next to the highlighted entry</param>
        /// <param name="highlightedEntry">The name of the file that is prefixed in the list</param>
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
        
        #region Properties

        /// <summary>
        /// The name of the file entry that is currently hilighted in the list box (if there is one with that name)
        /// </summary>
        public string HighlightedEntry
        {
            get { return _highlightedEntry; }
            
            set
            {
                _highlightedEntry = value;
                // Changing the highlight settings refetches and rebuilds the whole list.
                RefreshListBox();
            }
        }

        /// <summary>
        /// A short prefix that should appear next to the highlighted entry
        /// </summary>
        public string HighlightPrefix
        {
            get { return _highlightPrefix; }
            
            set
            {
                _highlightPrefix = value;
                RefreshListBox();
            }
        }

        /// <summary>
        /// The entry that is currently selected.
        /// </summary>
        public TelvarenFolderEntry SelectedEntry
        {
            get
            {
                // Null is returned when nothing is selected, including while an error message is
                // shown with selection turned off.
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
        /// The folder that is currently selected.
        /// </summary>
        public TelvarenFolderEntry CurrentFolder
        {
            get
            {
                return new TelvarenFolderEntry(_folderEntryListService.CurrentFolder, true);
            }
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Changes the current folder.
        /// </summary>
        /// <param name="folderName">The folder to change to. The folder can either be a full path, a name
        /// of a subfolder (ie "subFolderName"), or the drive root ("\").</param>
        public void ChangeFolder(string folderName)
        {
            _folderEntryListService.ChangeToFolder(folderName);
            PopulateListBox();
        }

        /// <summary>
        /// Refreshes the list box by refetching the data from the service.
        /// </summary>
        public void RefreshListBox()
        {
            _folderEntryListService.Refresh();
            PopulateListBox();
        }
        #endregion
        
        #region Helper methods

        /// <summary>
        /// Puts the entries into the list box or an error message 
        /// if the directory can't be accessed or the files filtered.
        /// </summary>
        private void PopulateListBox()
        {
            // A non-null ErrorMessage replaces the whole listing; the error text is shown one line
            // per row.
            if (_folderEntryListService.ErrorMessage == null)
            {
                AddFolderEntriesToListBox();
            }
            else
            {
                AddErrorMessageToListBox();
            }
        }

        /// <summary>
        /// Put a denied access message whenever the folder information cannot be accessed.
        /// </summary>
        private void AddErrorMessageToListBox()
        {
            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            _listBox.ShowGrid = false;
            // Error rows can't be selected, so SelectedEntry stays null while the message is
            // shown.
            _listBox.AllowSelection = false;
            _listBox.MakeRowVisible(0, true);

            string[] lines = _folderEntryListService.ErrorMessage.Split('\n');
            foreach (string line in lines)
            {
                _listBox.AddTextItem(line);
            }
            _listBox.EndUpdate();
        }

        private void AddFolderEntriesToListBox()
        {
            // Initialize data
            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            // i counts files only, starting at 0, while folders are listed first, so a file's row
            // is its file index plus the number of folders.
            int i = 0;
            int indexOfHilightedEntry = -1;
            string[] folders;
            string[] files;

            // If the folder or file list can't be read, an empty listing is shown instead of an
            // error.
            try
            {
                folders = _folderEntryListService.Folders;
                files = _folderEntryListService.Files;
            }
            catch (System.Exception)
            {
                folders = new string[0];
                files = new string[0];
            }

            // Add an entry for each folder
            foreach (string folderName in folders)
            {
                _listBox.Items.Add
                    (new TelvarenFolderEntryView(new TelvarenFolderEntry(folderName, true), ""));
            }

            // Add a entry for all the files in the current folder
            foreach (string fileName in files)
            {
                string prefix = "";
                // Matching is exact and case-sensitive, and only files are checked, never folders.
                if (fileName == HighlightedEntry)
                {
                    prefix = HighlightPrefix;
                    indexOfHilightedEntry = folders.Length + i;
                }
                _listBox.Items.Add(new TelvarenFolderEntryView(new TelvarenFolderEntry(fileName, false), prefix));
                i++;
            }

            _listBox.ShowGrid = true;
            _listBox.AllowSelection = true;
            _listBox.EndUpdate();

            // Selection and scrolling happen after EndUpdate so they act on the rebuilt rows.
            if (indexOfHilightedEntry >= 0)
            {
                _listBox.SelectItemInRow(indexOfHilightedEntry, true);
                _listBox.MakeRowVisible(indexOfHilightedEntry, false);
            }
        }
        #endregion
        
        #region Vars

        readonly TelvarenListBox _listBox;
        readonly ITelvarenFolderEntryListService _folderEntryListService;
        string _highlightedEntry;
        string _highlightPrefix;
        #endregion
    }
}
