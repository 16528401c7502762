/*
 * Everything a presenter drives on a file list window. This covers toolbar, shortcut and menu
 * state, the root locations, list items with their image lists, and the location drop-down. It
 * also covers the file name, history and filters, message boxes, an error panel, a progress dialog
 * and closing with a dialog result. The menu flags and History are write-only, so the presenter
 * keeps its own copy of that state.
 */
using System;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Internal
{
  public interface IFileListView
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

    void SetListItems(FileListViewItem[] items);

    /// <summary>
    /// The select flag lets the caller choose whether the added item also becomes selected.
    /// </summary>
    void AddListItem(FileListViewItem item, bool select);

    void RemoveListItem(FileListViewItem item);

    void BeginEdit(FileListViewItem item);

    void UpdateItem(FileListViewItem item);

    void ClearListItems();

    void ClearListSelection();

    void SelectItemInList(FileListViewItem item, bool select);

    void RefreshList();

    System.Windows.Forms.ImageList LocationImages { get; set; }

    /// <summary>
    /// selectedIndex gives the position within items that starts out selected.
    /// </summary>
    void AddLocationItems(FileLocationItem[] items, int selectedIndex);

    void UpdateViews(FileViewState state);

    bool OpenEnabled { get; set; }

    string OpenErrorInfo { get; set; }

    /// <summary>
    /// Lets the open button text differ depending on whether a folder is selected.
    /// </summary>
    void UpdateOpenText(bool folderSelected);

    string FileNameText { get; set; }

    string[] History { set; }

    void AddFileFilters(FileFilter[] filters);

    void OnNodeChanged();

    System.Windows.Forms.Cursor Cursor { get; set; }

    /// <summary>
    /// Returns one SolmetorDialogResult. Its values share bits with SolmetorMessageBoxButtons, so
    /// the answer can be checked against the button set that was offered.
    /// </summary>
    SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

    void ShowErrorPanel(string error, Exception ex);

    /// <summary>
    /// Hands a ProgressThread to the view to display while it runs; the view decides the returned
    /// bool.
    /// </summary>
    bool ShowProgressDialog(ProgressThread thread);

    void Close(System.Windows.Forms.DialogResult dialogResult);

    int JobEncryptionIndex { get; set; }

    bool JobEncryptionVisible { set; }
  }
}
