/*
 * Declares what a file-browsing view exposes to the code that drives it: toolbar, shortcut and
 * menu state, root nodes for desktop, documents, computer, network, In-Sight and job server, the
 * item list with its image lists, location entries, file filters, history and file-name text. It
 * also covers user interaction: message boxes, an error panel, a progress dialog for a
 * ProgressThread, and closing with a Windows Forms DialogResult. Several members are set-only and
 * cannot be read back through this interface.
 */
using System;
using Cognex.Explorer;
using Cognex.Explorer;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Internal
{
    public interface IFileView
    {
        void UpdateToolBar(FileViewToolBarState state);
        void SetDesktop(IFileNode desktop);
        void SetMyDocuments(IFileNode myDocuments);
        void SetMyComputer(IFileNode myComputer);
        void SetMyNetwork(IFileNode myNetwork);
        void SetMyInSights(IFileNode myInSights);
        void SetJobServer(IFileNode jobServer);
        void UpdateShortcuts(FileViewShortcutState state);
        bool ViewMenuEnabled { set; }
        bool OpenMenuEnabled { set; }
        bool CutMenuEnabled { set; }        
        bool CopyMenuEnabled { set; }
        bool PasteMenuEnabled { set; }
        bool ListPasteMenuEnabled { set; }
        bool DeleteMenuEnabled { set; }
        bool RenameMenuEnabled { set; }
        bool HostMenuEnabled { set; }

        void UpdateMenus();

        System.Windows.Forms.ImageList LargeImages { get; set; }
        System.Windows.Forms.ImageList SmallImages { get; set; }
        FileViewItem [] ListItems { get; set; }
        /// <summary>
        /// The select flag picks whether the new item also becomes selected.
        /// </summary>
        void AddListItem(FileViewItem item, bool select);
        void RemoveListItem(FileViewItem item);
        void BeginEdit (FileViewItem item);
        void UpdateItem(FileViewItem item);
        void ClearListItems();
        void ClearListSelection();
        /// <summary>
        /// Addresses a list entry by position rather than by FileViewItem, and can either select or
        /// deselect it.
        /// </summary>
        void SelectItemInList(int index, bool select);
        void RefreshList();
        System.Windows.Forms.ImageList LocationImages { get; set; }
        void AddLocationItems(FileLocationItem[] items, int selectedIndex);
        void UpdateViews(FileViewState state);
        bool OpenEnabled { get; set; }
        string OpenErrorInfo { get; set; }
        string FileNameText { get; set; }
        string[] History { set; }
        void AddFileFilters(FileFilter[] filters);
        void OnNodeChanged();
        Cursor Cursor { get; set; }
        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);
        void ShowErrorPanel(string error, Exception ex);
        bool ShowProgressDialog(ProgressThread thread);        
        void Close(DialogResult dialogResult);
        /// <summary>
        /// The encryption choice is an index that can be read back, while its visibility can only
        /// be set.
        /// </summary>
        int  JobEncryptionIndex {get;set;}
        bool JobEncryptionVisible {set;}
    }
}
