using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.FileBrowsing;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// Presenter of the file list (<see cref="IFileListView"/>): browses the file nodes (the PC's
    /// folders, the devices of the network and their files), keeps the back history, the location
    /// list, the shortcuts, the file filters and the name typed, lists the current node's files on
    /// a worker thread when the node allows it, and opens, deletes, renames, cuts, copies, pastes
    /// and drags the files through the nodes.
    /// </summary>
    internal class FileListViewController
    {
        private readonly IFileListView mView;
        private readonly SynchronizationContext mSyncContext;
        private readonly Stack<IFileNode> mHistory = new Stack<IFileNode>();
        private readonly List<FileListViewItem> mItems = new List<FileListViewItem>();
        private readonly List<FileViewRightClickMenuItem> mAdditionalMenuItems = new List<FileViewRightClickMenuItem>();
        private readonly Dictionary<object, int> mImageIndices = new Dictionary<object, int>();
        private readonly ImageList mSmallImages = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
        private readonly ImageList mLargeImages = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
        private FileLocationItem[] mLocationItems = new FileLocationItem[0];
        private FileFilter[] mFilters = new FileFilter[0];
        private int mFilterIndex;
        private string mFilter = string.Empty;
        private IFileNode mCurrentNode;
        private IFileNode mDeviceNetworkNode;
        private IFileNode mDesktop, mMyDocuments, mMyComputer, mMyNetwork;
        private FileViewOption mViewOption = FileViewOption.Details;
        private bool mLargeIcons;
        private int mListVersion;
        private Queue<string> mPendingDirectories;
        private List<IFileNode> mCutNodes;

        public event UpdateCompleteHandler UpdateComplete;

        public FileListViewController(IFileListView view, int maxFileNameLength)
        {
            mView = view;
            MaxFileNameLength = maxFileNameLength;
            mSyncContext = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            mView.SmallImages = mSmallImages;
            mView.LargeImages = mLargeImages;
            mView.LocationImages = mSmallImages;
            CurrentListIndex = -1;
            CurrentListIndices = new int[0];
        }

        #region properties

        public int MaxFileNameLength { get; set; }

        public IFileNode JobServerStartDir { get; set; }

        public FileListViewMode Mode { get; set; }

        public bool MultipleSelect { get; set; }

        /// <summary>
        /// True when the dialog opens a file that must exist; false when it names a file to save.
        /// </summary>
        public bool OpenFile { get; set; }

        public ISolmetorExplorerFirmware ExplorerFirmware { get; set; }

        public string InitialDirectory { get; set; }

        /// <summary>
        /// The file chosen when the dialog closed with OK.
        /// </summary>
        public string FileName { get; private set; }

        public int CurrentListIndex { get; private set; }

        public int[] CurrentListIndices { get; private set; }

        public bool LargeIcons
        {
            get { return mLargeIcons; }
            set
            {
                mLargeIcons = value;
                UpdateViewState();
            }
        }

        public FileViewOption ViewOption
        {
            get { return mViewOption; }
            set
            {
                mViewOption = value;
                UpdateViewState();
            }
        }

        /// <summary>
        /// The node of the devices on the network (the In-Sight shortcut).
        /// </summary>
        public IFileNode DeviceNetworkNode
        {
            get { return mDeviceNetworkNode; }
            set
            {
                mDeviceNetworkNode = value;
                mView.SetMyInSights(value);
                UpdateShortcutState();
            }
        }

        public IFileNode CurrentNode
        {
            get { return mCurrentNode; }
            set { MoveTo(value, true); }
        }

        public bool IsCurrentNodeOnJobServer
        {
            get { return JobServerStartDir != null && IsUnder(mCurrentNode, JobServerStartDir); }
        }

        private bool mJobEncryptionVisible;

        public bool JobEncryptionVisible
        {
            get { return mJobEncryptionVisible; }
            set
            {
                mJobEncryptionVisible = value;
                mView.JobEncryptionVisible = value;
            }
        }

        /// <summary>
        /// The encryption list holds Fast, then Legacy.
        /// </summary>
        public SolmetorInSightJobEncryption JobEncryption
        {
            get
            {
                switch (mView.JobEncryptionIndex)
                {
                    case 0: return SolmetorInSightJobEncryption.Fast;
                    case 1: return SolmetorInSightJobEncryption.Legacy;
                    default: return SolmetorInSightJobEncryption.None;
                }
            }
            set
            {
                mView.JobEncryptionIndex = value == SolmetorInSightJobEncryption.Fast ? 0
                    : value == SolmetorInSightJobEncryption.Legacy ? 1 : -1;
            }
        }

        /// <summary>
        /// Filter in the form "Bitmaps|*.bmp;*.jpg|Jobs|*.job"; an empty filter shows all files.
        /// </summary>
        public string Filter
        {
            get { return mFilter; }
            set
            {
                mFilter = value ?? string.Empty;
                string[] parts = mFilter.Split('|');
                var filters = new List<FileFilter>();
                for (int i = 0; i + 1 < parts.Length; i += 2)
                {
                    filters.Add(new FileFilter(parts[i], parts[i + 1]));
                }
                if (filters.Count == 0)
                {
                    filters.Add(new FileFilter(EditControls.FileControllerAllFilesFilter, "*.*"));
                }
                mFilters = filters.ToArray();
                mFilterIndex = 0;
                mView.AddFileFilters(mFilters);
                UpdateList(false);
            }
        }

        private FileFilter CurrentFilter
        {
            get { return mFilterIndex >= 0 && mFilterIndex < mFilters.Length ? mFilters[mFilterIndex] : null; }
        }

        #endregion

        #region setup

        /// <summary>
        /// Sets up the shortcuts and the filter and moves to the given device (or the devices of the
        /// network), then into <see cref="InitialDirectory"/>.
        /// </summary>
        public void Init(ISolmetorDevice sensor)
        {
            if (Mode == FileListViewMode.FileBrowser)
            {
                mDesktop = TryGetNode(() => VirtualFileNode.Desktop);
                mMyDocuments = TryGetNode(() => ActualFileNode.Personal);
                mMyComputer = TryGetNode(() => VirtualFileNode.MyComputer);
                mMyNetwork = TryGetNode(() => VirtualFileNode.MyNetwork);
            }
            mView.SetDesktop(mDesktop);
            mView.SetMyDocuments(mMyDocuments);
            mView.SetMyComputer(mMyComputer);
            mView.SetMyNetwork(mMyNetwork);
            mView.SetMyInSights(mDeviceNetworkNode);
            mView.SetJobServer(JobServerStartDir);
            if (mFilters.Length == 0)
            {
                Filter = mFilter;
            }

            IFileNode start = mDeviceNetworkNode;
            if (sensor != null && mDeviceNetworkNode != null)
            {
                IFileNode[] devices = mDeviceNetworkNode.GetFileNodes(string.Empty) ?? new IFileNode[0];
                start = devices.OfType<DeviceNode>().FirstOrDefault(d => d.Sensor == sensor) ?? start;
            }
            if (!string.IsNullOrEmpty(InitialDirectory))
            {
                mPendingDirectories = new Queue<string>(InitialDirectory.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
            }
            if (start != null)
            {
                MoveTo(start, false);
            }
            UpdateViewState();
        }

        public void RegisterAdditionalMenuItem(FileViewRightClickMenuItem fileViewMenuItem)
        {
            fileViewMenuItem.Click += (sender, e) => fileViewMenuItem.OnAction(GetNodes(CurrentListIndices));
            mAdditionalMenuItems.Add(fileViewMenuItem);
        }

        public void Shutdown()
        {
            mListVersion++;
            if (mCurrentNode != null)
            {
                mCurrentNode.FileListChanged -= CurrentNode_FileListChanged;
            }
            mCurrentNode = null;
            mHistory.Clear();
        }

        #endregion

        #region navigation

        private void MoveTo(IFileNode node, bool addToHistory)
        {
            if (node == null || ReferenceEquals(node, mCurrentNode))
            {
                return;
            }
            if (mCurrentNode != null)
            {
                mCurrentNode.FileListChanged -= CurrentNode_FileListChanged;
                if (addToHistory)
                {
                    mHistory.Push(mCurrentNode);
                }
            }
            mCurrentNode = node;
            mCurrentNode.FileListChanged += CurrentNode_FileListChanged;

            UpdateLocations();
            UpdateShortcutState();
            mView.UpdateToolBar(new FileViewToolBarState
            {
                Back = mHistory.Count > 0,
                Up = node.FileParent != null,
                NewFolder = Mode == FileListViewMode.FileBrowser && node.CanCreateFolder
            });
            mView.OnNodeChanged();
            UpdateList(false);
        }

        public void OnBackClicked()
        {
            if (mHistory.Count > 0)
            {
                MoveTo(mHistory.Pop(), false);
            }
        }

        public void OnUpClicked()
        {
            if (mCurrentNode != null && mCurrentNode.FileParent != null)
            {
                MoveTo(mCurrentNode.FileParent, true);
            }
        }

        public void OnLocationChanged(int index)
        {
            if (index >= 0 && index < mLocationItems.Length)
            {
                MoveTo(mLocationItems[index].Tag as IFileNode, true);
            }
        }

        public void OnDesktopClicked() { MoveTo(mDesktop, true); }

        public void OnMyDocumentsClicked() { MoveTo(mMyDocuments, true); }

        public void OnMyComputerClicked() { MoveTo(mMyComputer, true); }

        public void OnMyNetworkClicked() { MoveTo(mMyNetwork, true); }

        public void OnMyInSightsClicked() { MoveTo(mDeviceNetworkNode, true); }

        public void OnJobServerClicked() { MoveTo(JobServerStartDir, true); }

        public void OnInSightListChanged()
        {
            if (mCurrentNode != null && IsUnder(mCurrentNode, mDeviceNetworkNode))
            {
                UpdateList(false);
            }
        }

        public void OnVisibleChanged(bool visible)
        {
            if (visible)
            {
                UpdateList(false);
            }
        }

        private void UpdateLocations()
        {
            var chain = new List<IFileNode>();
            for (IFileNode n = mCurrentNode; n != null; n = n.FileParent)
            {
                chain.Insert(0, n);
            }
            mLocationItems = chain.Select((n, i) => new FileLocationItem
            {
                Text = n.Text,
                Indent = i,
                ImageIndex = GetImageIndex(n, false),
                Tag = n
            }).ToArray();
            mView.AddLocationItems(mLocationItems, mLocationItems.Length - 1);
        }

        private void UpdateShortcutState()
        {
            mView.UpdateShortcuts(new FileViewShortcutState
            {
                Desktop = IsSameNode(mCurrentNode, mDesktop),
                MyDocuments = IsSameNode(mCurrentNode, mMyDocuments),
                MyComputer = IsSameNode(mCurrentNode, mMyComputer),
                MyNetwork = IsSameNode(mCurrentNode, mMyNetwork),
                MyInSights = IsSameNode(mCurrentNode, mDeviceNetworkNode),
                JobServer = IsSameNode(mCurrentNode, JobServerStartDir)
            });
        }

        private void UpdateViewState()
        {
            FileViewType type;
            switch (mViewOption)
            {
                case FileViewOption.Tiles: type = FileViewType.Tile; break;
                case FileViewOption.List: type = FileViewType.List; break;
                case FileViewOption.Details: type = FileViewType.Details; break;
                default: type = mLargeIcons || mViewOption == FileViewOption.Thumbnails ? FileViewType.LargeIcon : FileViewType.SmallIcon; break;
            }
            mView.UpdateViews(new FileViewState
            {
                View = type,
                Thumbnails = mViewOption == FileViewOption.Thumbnails,
                Tiles = mViewOption == FileViewOption.Tiles,
                Icons = mViewOption == FileViewOption.Icons,
                List = mViewOption == FileViewOption.List,
                Details = mViewOption == FileViewOption.Details
            });
        }

        #endregion

        #region listing

        /// <summary>
        /// Lists the current node's files (on a worker thread when the node is thread safe) and
        /// raises <see cref="UpdateComplete"/> on the view's thread.
        /// </summary>
        public void UpdateList(bool refresh)
        {
            IFileNode node = mCurrentNode;
            if (node == null)
            {
                return;
            }
            int version = ++mListVersion;
            FileFilter filter = CurrentFilter;
            string filterString = filter != null ? filter.FilterString : string.Empty;
            Func<IFileNode[]> list = () => node.GetFileNodes(filterString) ?? new IFileNode[0];
            if (!node.ThreadSafe)
            {
                IFileNode[] nodes = null;
                Exception error = null;
                try
                {
                    nodes = list();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                ListDone(version, node, nodes, error);
                return;
            }
            mView.Cursor = Cursors.AppStarting;
            Task.Run(list).ContinueWith(t => mSyncContext.Post(_ =>
                ListDone(version, node, t.IsFaulted ? null : t.Result, t.Exception != null ? t.Exception.GetBaseException() : null), null));
        }

        private void ListDone(int version, IFileNode node, IFileNode[] nodes, Exception error)
        {
            if (version != mListVersion || !ReferenceEquals(node, mCurrentNode))
            {
                return;
            }
            mView.Cursor = Cursors.Default;
            FileFilter filter = CurrentFilter;
            var shown = (nodes ?? new IFileNode[0])
                .Where(n => n.IsDirectory || filter == null || filter.RegularExpression.IsMatch(n.Text.ToLower()))
                .ToList();
            shown.Sort(new FileNodeSorter());
            mItems.Clear();
            mItems.AddRange(shown.Select(CreateItem));
            mView.SetListItems(mItems.ToArray());
            mView.ShowErrorPanel(EditControls.FileControllerListingFilesError, error);
            OnListItemChanged(-1, new int[0]);

            if (error == null && mPendingDirectories != null && mPendingDirectories.Count > 0)
            {
                string name = mPendingDirectories.Dequeue();
                IFileNode child = shown.FirstOrDefault(n => n.IsDirectory && string.Equals(n.Text, name, StringComparison.OrdinalIgnoreCase));
                if (child != null)
                {
                    MoveTo(child, false);
                    return;
                }
                mPendingDirectories = null;
            }

            UpdateCompleteHandler handler = UpdateComplete;
            if (handler != null)
            {
                handler(this, new ThreadCompleteArgs(error));
            }
        }

        private FileListViewItem CreateItem(IFileNode node)
        {
            return new FileListViewItem
            {
                Name = node.Text,
                Type = node.Type,
                Size = node.Size,
                DateModified = node.DateModified,
                IsDirectory = node.IsDirectory,
                Tag = node,
                ImageIndex = GetImageIndex(node, mLargeIcons)
            };
        }

        private int GetImageIndex(IFileNode node, bool large)
        {
            object icon;
            try
            {
                icon = node.GetIcon(large);
            }
            catch (Exception)
            {
                return -1;
            }
            if (icon == null)
            {
                return -1;
            }
            int index;
            if (!mImageIndices.TryGetValue(icon, out index))
            {
                index = mSmallImages.Images.Count;
                ExplorerImageList.AddToImageList(icon, mSmallImages);
                ExplorerImageList.AddToImageList(icon, mLargeImages);
                mImageIndices[icon] = index;
            }
            return index;
        }

        private void CurrentNode_FileListChanged(object sender, EventArgs e)
        {
            mSyncContext.Post(_ => UpdateList(true), null);
        }

        #endregion

        #region selection and menus

        public void OnListItemChanged(int focusIndex, int[] selectedIndices)
        {
            CurrentListIndex = focusIndex;
            CurrentListIndices = selectedIndices ?? new int[0];
            IFileNode[] selected = GetNodes(CurrentListIndices);
            IFileNode focused = GetNode(focusIndex);
            bool any = selected.Length > 0;

            mView.ViewMenuEnabled = true;
            mView.OpenMenuEnabled = focused != null;
            mView.CutMenuEnabled = any && selected.All(n => n.CanBeCut);
            mView.CopyMenuEnabled = any && selected.All(n => n.CanBeCopied);
            mView.DeleteMenuEnabled = any && selected.All(n => n.CanBeDeleted);
            mView.RenameMenuEnabled = selected.Length == 1 && selected[0].CanBeRenamed;
            mView.HostMenuEnabled = selected.Length == 1 && selected[0] is DeviceNode;
            UpdatePasteMenus();
            foreach (FileViewRightClickMenuItem item in mAdditionalMenuItems)
            {
                item.Visibility = item.ShouldBeVisible(focused, selected)
                    ? Telerik.WinControls.ElementVisibility.Visible
                    : Telerik.WinControls.ElementVisibility.Collapsed;
            }
            mView.UpdateMenus();

            if (Mode == FileListViewMode.FileBrowser)
            {
                bool folder = focused != null && focused.IsDirectory;
                if (focused != null && !folder)
                {
                    mView.FileNameText = MultipleSelect
                        ? string.Join(" ", selected.Where(n => !n.IsDirectory).Select(n => "\"" + n.Text + "\""))
                        : focused.Text;
                }
                mView.UpdateOpenText(folder);
                mView.OpenEnabled = focused != null || !string.IsNullOrEmpty(mView.FileNameText);
            }
        }

        public void OnClipboardChanged(int focusIndex, int[] selectedIndices)
        {
            UpdatePasteMenus();
            mView.UpdateMenus();
        }

        private void UpdatePasteMenus()
        {
            bool canPaste = false;
            try
            {
                canPaste = mCurrentNode != null && mCurrentNode.CanPaste(Clipboard.GetDataObject());
            }
            catch (Exception)
            {
                // The clipboard may be held by another program.
            }
            mView.PasteMenuEnabled = canPaste;
            mView.ListPasteMenuEnabled = canPaste;
        }

        #endregion

        #region file operations

        public void OnOpenClick(int index)
        {
            IFileNode node = GetNode(index);
            if (node == null)
            {
                return;
            }
            if (node.IsDirectory)
            {
                MoveTo(node, true);
            }
            else if (Mode == FileListViewMode.FileBrowser)
            {
                OnOpen(false);
            }
        }

        public void OnListDoubleClick(int index)
        {
            OnOpenClick(index);
        }

        /// <summary>
        /// Opens the selected folder, or accepts the selected or typed file and closes with OK.
        /// </summary>
        public void OnOpen(bool fileNameFocused)
        {
            IFileNode focused = GetNode(CurrentListIndex);
            if (!fileNameFocused && focused != null)
            {
                if (focused.IsDirectory)
                {
                    MoveTo(focused, true);
                    return;
                }
                if (MultipleSelect || OpenFile)
                {
                    FileName = focused.TargetPath;
                    mView.Close(DialogResult.OK);
                    return;
                }
            }

            string name = (mView.FileNameText ?? string.Empty).Trim().Trim('"');
            if (name.Length == 0 || mCurrentNode == null)
            {
                return;
            }
            IFileNode match = mItems.Select(i => (IFileNode)i.Tag)
                .FirstOrDefault(n => string.Equals(n.Text, name, StringComparison.OrdinalIgnoreCase));
            if (match != null && match.IsDirectory)
            {
                MoveTo(match, true);
                return;
            }
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new[] { '/', '\\' }) >= 0)
            {
                ShowError(EditControls.FileControllerNotValidChars);
                return;
            }
            if (MaxFileNameLength > 0 && name.Length > MaxFileNameLength)
            {
                ShowError(EditControls.FileControllerNotValidLength);
                return;
            }
            if (!OpenFile && match == null && !Path.HasExtension(name))
            {
                // A name to save without extension takes the filter's first one.
                FileFilter filter = CurrentFilter;
                string ext = filter != null ? Path.GetExtension(filter.FilterString.Split(';')[0]) : string.Empty;
                if (!string.IsNullOrEmpty(ext) && ext != ".*")
                {
                    name += ext;
                    match = mItems.Select(i => (IFileNode)i.Tag)
                        .FirstOrDefault(n => string.Equals(n.Text, name, StringComparison.OrdinalIgnoreCase));
                }
            }
            if (OpenFile && match == null)
            {
                ShowError(EditControls.FileControllerFileDoesNotExist);
                return;
            }
            if (!OpenFile)
            {
                if (!mCurrentNode.CanWrite || !mCurrentNode.CanPasteFile(name))
                {
                    ShowError(EditControls.FileControllerSaveToLocationNotAllowed);
                    return;
                }
                if (match != null && mView.ShowMessageBox(EditControls.FileControllerFileAlreadyExists, EditControls.FileDialog_SaveAsTitle,
                        SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Warning) != SolmetorDialogResult.OK)
                {
                    return;
                }
            }
            FileName = match != null ? match.TargetPath : CombinePath(mCurrentNode.TargetPath, name);
            mView.Close(DialogResult.OK);
        }

        public void OnCancel()
        {
            FileName = null;
            mView.Close(DialogResult.Cancel);
        }

        public void OnFileNameChanged(string text)
        {
            mView.OpenErrorInfo = string.Empty;
            mView.OpenEnabled = !string.IsNullOrEmpty(text) || GetNode(CurrentListIndex) != null;
        }

        public void OnFileTypeChanged(int index)
        {
            mFilterIndex = index;
            UpdateList(false);
        }

        public void OnJobEncryptionChanged(int index)
        {
            // The encryption is read from the view when the file is written (JobEncryption).
        }

        public void OnDeleteClick(int[] selectedIndices)
        {
            if (mCurrentNode == null)
            {
                return;
            }
            var toDelete = (selectedIndices ?? new int[0]).Where(i => i >= 0 && i < mItems.Count).Select(i => mItems[i]).ToList();
            if (toDelete.Count == 0)
            {
                return;
            }
            var thread = new DeleteThread(mCurrentNode, toDelete) { ShowMessageBox = mView.ShowMessageBox };
            mView.ShowProgressDialog(thread);
            UpdateList(true);
        }

        public void OnRenameClick(int index)
        {
            IFileNode node = GetNode(index);
            if (node == null)
            {
                return;
            }
            if (!node.CanBeRenamed)
            {
                ShowError(EditControls.FileControllerRenamingNotAllowed);
                return;
            }
            mView.BeginEdit(mItems[index]);
        }

        /// <summary>
        /// Renames the item's file to the edited name; returns true to cancel the edit.
        /// </summary>
        public bool OnAfterLabelEdit(int index, string newName)
        {
            IFileNode node = GetNode(index);
            if (node == null || string.IsNullOrEmpty(newName) || newName == node.Text)
            {
                return true;
            }
            if (newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                ShowError(EditControls.FileControllerNotValidChars);
                return true;
            }
            if (MaxFileNameLength > 0 && newName.Length > MaxFileNameLength)
            {
                ShowError(EditControls.FileControllerNotValidLength);
                return true;
            }
            if (node.IsFile && !string.Equals(Path.GetExtension(newName), Path.GetExtension(node.Text), StringComparison.OrdinalIgnoreCase))
            {
                ShowError(EditControls.FileControllerCantChangeExtension);
                return true;
            }
            bool renamed;
            try
            {
                renamed = node.Rename(newName);
            }
            catch (Exception)
            {
                renamed = false;
            }
            if (!renamed)
            {
                ShowError(EditControls.FileControllerRenamingNotAllowed);
                return true;
            }
            mItems[index].Name = newName;
            mView.UpdateItem(mItems[index]);
            UpdateList(true);
            return false;
        }

        public void OnNewFolderClicked()
        {
            // Only folders of the PC's file system can hold new folders.
            if (mCurrentNode == null || !mCurrentNode.CanCreateFolder || !Directory.Exists(mCurrentNode.TargetPath))
            {
                ShowError(EditControls.FileControllerCantCreateDirectory);
                return;
            }
            string name = EditControls.FileControllerNewFolder;
            for (int i = 2; Directory.Exists(Path.Combine(mCurrentNode.TargetPath, name)); i++)
            {
                name = string.Format("{0} ({1})", EditControls.FileControllerNewFolder, i);
            }
            try
            {
                Directory.CreateDirectory(Path.Combine(mCurrentNode.TargetPath, name));
            }
            catch (Exception)
            {
                ShowError(EditControls.FileControllerCantCreateDirectory);
                return;
            }
            UpdateComplete += BeginEditNewFolder;
            mNewFolderName = name;
            UpdateList(true);
        }

        private string mNewFolderName;

        private void BeginEditNewFolder(object sender, ThreadCompleteArgs e)
        {
            UpdateComplete -= BeginEditNewFolder;
            FileListViewItem item = mItems.FirstOrDefault(i => i.Name == mNewFolderName);
            if (item != null)
            {
                mView.BeginEdit(item);
            }
        }

        public void OnCutClick(int[] selectedIndices)
        {
            IFileNode[] nodes = GetNodes(selectedIndices);
            if (nodes.Length == 0 || !nodes.All(n => n.CanBeCut))
            {
                ShowError(EditControls.FileControllerCutNotAllowed);
                return;
            }
            if (PutOnClipboard(nodes))
            {
                mCutNodes = nodes.ToList();
            }
        }

        public void OnCopyClick(int[] selectedIndices)
        {
            IFileNode[] nodes = GetNodes(selectedIndices);
            if (nodes.Length == 0 || !nodes.All(n => n.CanBeCopied))
            {
                ShowError(EditControls.FileControllerCopyNotAllowed);
                return;
            }
            if (PutOnClipboard(nodes))
            {
                mCutNodes = null;
            }
        }

        public void OnPasteClick()
        {
            IDataObject data = Clipboard.GetDataObject();
            if (PasteFiles(data) && mCutNodes != null)
            {
                // A cut is done once the files stand in their new place.
                foreach (IFileNode node in mCutNodes.Where(n => n.FileParent != null && !ReferenceEquals(n.FileParent, mCurrentNode)))
                {
                    node.FileParent.Delete(node.Path);
                }
                mCutNodes = null;
                Clipboard.Clear();
            }
            UpdateList(true);
        }

        public void OnItemDrag(Control source, int[] selectedIndices)
        {
            IFileNode[] nodes = GetNodes(selectedIndices).Where(n => n.CanBeCopied).ToArray();
            if (nodes.Length > 0)
            {
                source.DoDragDrop(CreateDataObject(nodes), DragDropEffects.Copy);
            }
        }

        public void OnDragEnter(DragEventArgs e)
        {
            e.Effect = mCurrentNode != null && mCurrentNode.CanPaste(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        public void OnDragDrop(DragEventArgs e)
        {
            if (mCurrentNode != null && mCurrentNode.CanPaste(e.Data))
            {
                PasteFiles(e.Data);
                UpdateList(true);
            }
        }

        private bool PutOnClipboard(IFileNode[] nodes)
        {
            try
            {
                Clipboard.SetDataObject(CreateDataObject(nodes), true);
                return true;
            }
            catch (Exception)
            {
                ShowError(EditControls.FileControllerCantCopyFile);
                return false;
            }
        }

        /// <summary>
        /// The files as local paths (a device's file is read into a local copy), with the device
        /// they come from, so a paste onto that same device is refused.
        /// </summary>
        private DataObject CreateDataObject(IFileNode[] nodes)
        {
            var data = new DataObject();
            data.SetData(DataFormats.FileDrop, nodes.Select(n => n.GetClipboardPath()).ToArray());
            DeviceNode device = FindDevice(mCurrentNode);
            if (device != null)
            {
                data.SetData(DeviceNode.SOURCE_DEVICE_ID, device.Sensor.SensorID);
                data.SetData(DeviceNode.SOURCE_DEVICE_NAME, device.Text);
            }
            return data;
        }

        private bool PasteFiles(IDataObject data)
        {
            string[] paths = data != null ? data.GetData(DataFormats.FileDrop) as string[] : null;
            if (mCurrentNode == null || paths == null || !mCurrentNode.CanPaste(data))
            {
                return false;
            }
            bool all = true;
            Cursor cursor = mView.Cursor;
            mView.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (string path in paths)
                {
                    string name = Path.GetFileName(path);
                    if (!mCurrentNode.CanPasteFile(name))
                    {
                        mView.ShowMessageBox(string.Format(EditControls.PasteThreadPasteNotAllowed, name), EditControls.GeneralStringError,
                            SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
                        all = false;
                        continue;
                    }
                    try
                    {
                        mCurrentNode.Paste(path);
                    }
                    catch (Exception)
                    {
                        mView.ShowMessageBox(string.Format(EditControls.PasteThreadFileCouldNotBePasted, name), EditControls.GeneralStringError,
                            SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
                        all = false;
                    }
                }
            }
            finally
            {
                mView.Cursor = cursor;
            }
            return all;
        }

        #endregion

        #region helpers

        private IFileNode GetNode(int index)
        {
            return index >= 0 && index < mItems.Count ? mItems[index].Tag as IFileNode : null;
        }

        private IFileNode[] GetNodes(int[] indices)
        {
            return (indices ?? new int[0]).Select(GetNode).Where(n => n != null).ToArray();
        }

        private void ShowError(string message)
        {
            if (Mode == FileListViewMode.FileBrowser)
            {
                mView.OpenErrorInfo = message;
            }
            mView.ShowMessageBox(message, EditControls.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
        }

        private static IFileNode TryGetNode(Func<IFileNode> get)
        {
            try
            {
                return get();
            }
            catch (Exception)
            {
                // The shell folders do not exist on every system; the shortcut is hidden then.
                return null;
            }
        }

        private static bool IsSameNode(IFileNode a, IFileNode b)
        {
            return a != null && b != null && (ReferenceEquals(a, b) || string.Equals(a.Path, b.Path, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsUnder(IFileNode node, IFileNode ancestor)
        {
            for (IFileNode n = node; n != null; n = n.FileParent)
            {
                if (IsSameNode(n, ancestor))
                {
                    return true;
                }
            }
            return false;
        }

        private static DeviceNode FindDevice(IFileNode node)
        {
            for (IFileNode n = node; n != null; n = n.FileParent)
            {
                var device = n as DeviceNode;
                if (device != null)
                {
                    return device;
                }
            }
            return null;
        }

        private static string CombinePath(string folder, string name)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return name;
            }
            char last = folder[folder.Length - 1];
            if (last == '/' || last == '\\')
            {
                return folder + name;
            }
            // A device's paths use '/', the PC's the system's separator.
            return folder + (folder.Contains('/') && !folder.Contains('\\') ? "/" : Path.DirectorySeparatorChar.ToString()) + name;
        }

        #endregion
    }
}
