/*
 * Drives the tool palette view. It fills the Snippets tab from a directory tree of .cxd files and
 * mirrors the palette owner's tool nodes and enable flags into the view. It also turns a selected,
 * inserted or dragged node into help text, an insert call or a drag payload. A FileSystemWatcher
 * on the snippet folder rebuilds the snippet tree when names change, marshalling onto the view's
 * thread when needed. Insert is enabled only when the owner allows insertion and the selected node
 * is insertable; these two flags are tracked separately and combined in UpdateInsertEnabled.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.InSight.JobView;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.JobView.Resources;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public class ToolPaletteController
    {
        /// <summary>
        /// Chooses which tab's fields OnNodeChanged writes; only the Tools tab also receives a help
        /// keyword.
        /// </summary>
        private enum TabTypes
        {
            Tools,
            Snippets
        }

        private readonly IToolPaletteView m_View;

        /// <summary>
        /// Current palette host; it is null until assigned through PaletteOwner and null again
        /// after Disconnect.
        /// </summary>
        private IPaletteOwner mPaletteOwner;

        /// <summary>
        /// Gates the Trace.WriteLineIf calls below, which log only when this switch is at Info
        /// level or higher.
        /// </summary>
        private readonly TraceSwitch m_Switch = new TraceSwitch("ToolPaletteController", "Trace Level");

        /// <summary>
        /// Configured and started only if the snippet folder exists at construction; otherwise it
        /// stays idle but is still disposed by Disconnect.
        /// </summary>
        private readonly FileSystemWatcher m_Watcher = new FileSystemWatcher();

        /// <summary>
        /// True when the last selected node is a non-divider function or an existing snippet file.
        /// </summary>
        private bool m_FunctionNode;
        /// <summary>
        /// Owner's PaletteInsertEnabled as last read; it is ANDed with m_FunctionNode to enable
        /// Insert.
        /// </summary>
        private bool m_FormInsertEnabled;

        #region constructor

        /// <summary>
        /// Builds the snippet tree once, then watches the snippet path recursively. If the path
        /// does not exist, the view gets null snippet nodes and the watcher is never started, so a
        /// folder created later is not picked up by this controller.
        /// </summary>
        public ToolPaletteController(IToolPaletteView view)
        {
            m_View = view;

            // Initialize Snippet Properties
            UpdateSnippets();

            string explorerPluginFolder = Application.StartupPath;
            string snippetPath = JobViewOptions.Options.GetSnippetPath();

            if (!Directory.Exists(snippetPath)) return;

            m_Watcher.Path = snippetPath;
            m_Watcher.IncludeSubdirectories = true;
            // Only file and directory name changes are watched, which covers snippets being added,
            // removed or renamed; every watcher event leads to a full rebuild.
            m_Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            m_Watcher.Changed += m_Watcher_Changed;
            m_Watcher.Created += m_Watcher_Changed;
            m_Watcher.Deleted += m_Watcher_Changed;
            m_Watcher.Renamed += m_Watcher_Renamed;
            m_Watcher.EnableRaisingEvents = true;
        }

        #endregion

        #region Snippet Methods

        /// <summary>
        /// Rebuilds the whole snippet tree from scratch with a fresh ImageList, 32 or 16 pixels
        /// square depending on the view's LargeTreeIcons, then hands both the images and the nodes
        /// to the view.
        /// </summary>
        private void UpdateSnippets()
        {
            string explorerPluginFolder = Application.StartupPath;
            string snippetPath = JobViewOptions.Options.GetSnippetPath();

            bool largeIcons = m_View.LargeTreeIcons;

            ImageList imgList = new ImageList();
            imgList.ColorDepth = ColorDepth.Depth32Bit;
            imgList.TransparentColor = System.Drawing.Color.Magenta;
            if (largeIcons)
            {
                imgList.ImageSize = new System.Drawing.Size(32, 32);
            }
            else
            {
                imgList.ImageSize = new System.Drawing.Size(16, 16);
            }

            // The six icons are added in a fixed order, giving indexes 0 disabled file, 1 file, 2
            // disabled closed folder, 3 closed folder, 4 disabled open folder and 5 open folder;
            // the ImageIndex values set elsewhere in this class rely on this order.
            ExplorerIcons icons;
            icons = ExplorerIcons.SnippetFileDisabled;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            icons = ExplorerIcons.SnippetFile;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            icons = ExplorerIcons.FolderClosedDisabled;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            icons = ExplorerIcons.FolderClosed;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            icons = ExplorerIcons.FolderOpenDisabled;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            icons = ExplorerIcons.FolderOpen;
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(icons, largeIcons, true), imgList, icons.ToString());

            // A null parent means the returned array holds the top-level nodes; it is null when
            // the snippet path does not exist or reading it throws.
            RadTreeNode[] newNodes = UpdateSnippetChildren(snippetPath, null, imgList);

            m_View.SnippetImages = imgList;
            m_View.SnippetNodes = newNodes;
        }

        /// <summary>
        /// Lists one directory's subfolders first, recursing into each, then its .cxd files. Each
        /// node is added under parentNode when one is given and is also collected into the returned
        /// array, so only the top-level call's result is used. For example, a folder A holding
        /// x.cxd beside a top-level y.cxd yields [A, y.cxd], with x.cxd as a child of A. Any
        /// exception yields null for that level and leaves nodes already added to parentNode in
        /// place.
        /// </summary>
        private RadTreeNode[] UpdateSnippetChildren(string dirPath, RadTreeNode parentNode, ImageList imgList)
        {
            RadTreeNode[] nodes = null;
            ArrayList arrList = new ArrayList();
            try
            {
                if (Directory.Exists(dirPath))
                {
                    foreach (string subStr in Directory.GetDirectories(dirPath))
                    {
                        // NOTE: not using Snippet.FolderName here because name we are seeing is the actual directory name
                        RadTreeNode nodeFolder = new RadTreeNode(Path.GetFileName(subStr));
                        // Index 3 is the closed-folder image; OnSnippetExpand and
                        // OnSnippetCollapse switch between 5 and 3.
                        nodeFolder.ImageIndex = 3;

                        if (parentNode != null)
                        {
                            parentNode.Nodes.Add(nodeFolder);
                        }

                        // then recursively add snippets/folders for _this_ directory to this node
                        UpdateSnippetChildren(subStr, nodeFolder, imgList);

                        arrList.Add(nodeFolder);
                    }

                    foreach (string subStr in Directory.GetFiles(dirPath))
                    {
                        // ToLower makes the extension test case-insensitive, so .CXD files are
                        // listed too; all other files are ignored.
                        if (subStr.ToLower().EndsWith(".cxd"))
                        {
                            RadTreeNode nodeFile = new RadTreeNode(Path.GetFileName(subStr));
                            // A full path stored as a string Tag is what marks a node as a snippet
                            // for OnNodeChanged, Insert and OnNodeDrag.
                            nodeFile.Tag = subStr;
                            nodeFile.ImageIndex = 1;

                            //check to see if the artifact file's name is FOVCalibration.cxd, 
                            //if so, do not add this path to the TreeView of the UI, simply do not add this to the UI
                            if (Path.GetFileName(subStr) == "FOVCalibration.cxd")
                                continue;


                            // Reached only for names other than exactly FOVCalibration.cxd; that
                            // name comparison is case-sensitive, unlike the extension test.
                            if (parentNode != null)
                            {
                                parentNode.Nodes.Add(nodeFile);
                            }

                            arrList.Add(nodeFile);
                        }
                    }

                    // An existing but empty directory gives an empty, non-null array.
                    nodes = (RadTreeNode[])(arrList.ToArray(typeof(RadTreeNode)));
                }
            }
            catch (System.Exception)
            {
                // bad directory?
            }

            return nodes;
        }

        /// <summary>
        /// Sets index 5, the open-folder image, without checking that the node is a folder.
        /// </summary>
        public void OnSnippetExpand(RadTreeNode node)
        {
            // directory node
            node.ImageIndex = 5;
        }

        public void OnSnippetCollapse(RadTreeNode node)
        {
            // directory node
            node.ImageIndex = 3;
        }

        #endregion

        #region Tool Methods

        /// <summary>
        /// Swapping owners first unsubscribes from the old owner so its events stop reaching this
        /// controller. It then subscribes to the new owner and copies its tool nodes and flags into
        /// the view, with snippets sharing the tools flag. Setting null disables tools, snippets
        /// and insert and clears the tool tree.
        /// </summary>
        public IPaletteOwner PaletteOwner
        {
            get { return mPaletteOwner; }
            set
            {
                if (mPaletteOwner != null)
                {
                    mPaletteOwner.PaletteToolsEnabledChanged -= m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteGraphicsEnabledChanged -= m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteInsertEnabledChanged -= m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteChanged -= m_JobViewForm_ToolPaletteChanged;
                }

                mPaletteOwner = value;

                if (mPaletteOwner != null)
                {
                    mPaletteOwner.PaletteToolsEnabledChanged += m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteGraphicsEnabledChanged += m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteInsertEnabledChanged += m_JobViewForm_MenuEnabled;
                    mPaletteOwner.PaletteChanged += m_JobViewForm_ToolPaletteChanged;

                    m_View.ToolNodes = mPaletteOwner.ToolNodes;
                    m_View.ToolsEnabled = mPaletteOwner.PaletteToolsEnabled;
                    m_View.SnippetsEnabled = mPaletteOwner.PaletteToolsEnabled;

                    // Stored rather than pushed directly, because insert also depends on the
                    // selected node.
                    m_FormInsertEnabled = mPaletteOwner.PaletteInsertEnabled;
                    UpdateInsertEnabled();
                }
                else
                {
                    m_FormInsertEnabled = false;
                    UpdateInsertEnabled();
                    m_View.ToolsEnabled = false;
                    m_View.SnippetsEnabled = false;
                    m_View.ToolNodes = null;
                }
            }
        }

        public void OnToolNodeSelected(RadTreeNode node)
        {
            OnNodeChanged(node, TabTypes.Tools);
        }

        public void OnSnippetNodeSelected(RadTreeNode node)
        {
            OnNodeChanged(node, TabTypes.Snippets);
        }

        /// <summary>
        /// Chooses tip text, help keyword and insertability from the node's Tag. A SolmetorFunction
        /// supplies its own Help and HelpKeyword and is insertable unless it is a divider. A string
        /// Tag naming an existing file is read and its help string extracted. Anything else,
        /// including a null node or a folder, keeps empty text and the default keyword and clears
        /// insertability.
        /// </summary>
        private void OnNodeChanged(RadTreeNode node, TabTypes type)
        {
            string str = string.Empty;

            // Default F1 keyword, kept for nodes that are neither functions nor snippets.
            string keyword = global::Cognex.InSight.JobView.Resources.JobView.ToolPaletteHelpKeyword;

            bool nodeIsFunction = false;

            if (node != null)
            {

                SolmetorFunction func = node.Tag as SolmetorFunction;

                string filename = node.Tag as string;
                if (func != null)
                {
                    str = func.Help;
                    keyword = func.HelpKeyword;
                    if (!func.Divider)
                    {
                        nodeIsFunction = true;
                    }
                }
                else if (filename != null && File.Exists(filename))
                {
                    nodeIsFunction = true;

                    byte[] buffer = null;
                    // The whole file is read into a buffer first, so the file handle is already
                    // closed when GetHelpString parses the MemoryStream copy.
                    using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    {
                        buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        fs.Close();
                    }
                    if (buffer != null)
                    {
                        Stream strm = new MemoryStream(buffer);
                        str = Snippet.GetHelpString(strm);
                    }

                    // We don't want to apply global keyword search for
                    // a snippet, so when this node is selected, create
                    // a blank keyword that will prevent F1 help
                    // for a snippet from continuing the current global
                    // keyword search
                    keyword = string.Empty;
                }
            }

            switch (type)
            {
                case TabTypes.Tools:
                    Trace.WriteLineIf(this.m_Switch.TraceInfo, "View.ToolTipText = " + str);
                    m_View.ToolTipText = str;
                    Trace.WriteLineIf(this.m_Switch.TraceInfo, "View.ToolHelpKeyword = " + keyword);
                    m_View.ToolHelpKeyword = keyword;
                    break;
                case TabTypes.Snippets:
                    Trace.WriteLineIf(this.m_Switch.TraceInfo, "View.SnippetTipText = " + str);
                    m_View.SnippetTipText = str;
                    break;
                default:
                    break;
            }

            // Set even for null or folder selections, so selecting a folder disables Insert.
            m_FunctionNode = nodeIsFunction;
        
            UpdateInsertEnabled();
        }

        /// <summary>
        /// For example, if the owner allows insert but a folder is selected, the result is true AND
        /// false, so InsertEnabled is false; only both true enables it.
        /// </summary>
        private void UpdateInsertEnabled()
        {
            Trace.WriteLineIf(this.m_Switch.TraceInfo, "View.InsertEnabled = " + (m_FormInsertEnabled && m_FunctionNode));
            m_View.InsertEnabled = m_FormInsertEnabled && m_FunctionNode;
        }
        
        /// <summary>
        /// Insert the node into the currently active code editor.
        /// </summary>
        public void Insert(RadTreeNode node)
        {
            // Does nothing without an owner or a node. A function is inserted as its name followed
            // by "(" unless it is an operator, which is inserted bare; a snippet passes its file
            // path; folder nodes match neither Tag type and are ignored. InsertEnabled is not
            // consulted here.
            if (mPaletteOwner != null && node != null)
            {

                SolmetorFunction func = node.Tag as SolmetorFunction;

                string filename = node.Tag as string;

                if (func != null)
                {
                    string expr = func.Name;
                    if (!func.Operator)
                    {
                        expr += "(";
                    }
                    mPaletteOwner.InsertFunction(expr);
                }
                else if (filename != null)
                {
                    mPaletteOwner.InsertSnippet(filename);
                }
            }
        }

        /// <summary>
        /// Starts a copy drag only from leaf nodes. Functions travel as text built the same way as
        /// in Insert, and snippets as a one-entry FileDrop list holding the path. DoDragDrop runs
        /// the drag loop and returns when the drop ends.
        /// </summary>
        public void OnNodeDrag(Control control, RadTreeNode node)
        {
            if (node != null && node.Nodes.Count == 0)
            {
                SolmetorFunction func = node.Tag as SolmetorFunction;

                string filename = node.Tag as string;
                if (func != null)
                {
                    string expr = func.Name;
                    if (!func.Operator)
                    {
                        expr += "(";
                    }
                    IDataObject dataObject = new DataObject(DataFormats.Text, expr);
                    DragDropEffects result = control.DoDragDrop(dataObject, DragDropEffects.Copy);
                }
                else if (filename != null)
                {
                    IDataObject dataObject = new DataObject(DataFormats.FileDrop, new string[] { filename });
                    DragDropEffects result = control.DoDragDrop(dataObject, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Shared handler for the three enable-changed events: it re-reads the flags from the owner
        /// rather than relying on which event fired, so the order of events does not matter.
        /// </summary>
        private void m_JobViewForm_MenuEnabled(object sender, EventArgs e)
        {
            bool insertEnabled = false;
            bool toolsEnabled = false;
            bool graphicsEnabled = false;
            if (mPaletteOwner != null)
            {
                insertEnabled = mPaletteOwner.PaletteInsertEnabled;
                toolsEnabled = mPaletteOwner.PaletteToolsEnabled;
                graphicsEnabled = mPaletteOwner.PaletteGraphicsEnabled;
            }

            m_View.ToolsEnabled = toolsEnabled;
            m_View.SnippetsEnabled = toolsEnabled;
            m_FormInsertEnabled = insertEnabled;
            UpdateInsertEnabled();
        }

        /// <summary>
        /// Subscribed only while an owner is set, and detached before the owner changes.
        /// </summary>
        private void m_JobViewForm_ToolPaletteChanged(object sender, EventArgs e)
        {
            m_View.ToolNodes = mPaletteOwner.ToolNodes;
        }

        #endregion

        /// <summary>
        /// Created, Deleted and Changed all trigger a full rebuild rather than an incremental
        /// update.
        /// </summary>
        private void m_Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            RefreshSnippets();
        }

        private void m_Watcher_Renamed(object sender, RenamedEventArgs e)
        {
            RefreshSnippets();
        }

        /// <summary>
        /// Without a SynchronizingObject, FileSystemWatcher raises events on a thread-pool thread,
        /// so when the view is a Control the rebuild is marshalled onto its UI thread with Invoke.
        /// Rebuilds are skipped while the control is hidden or has no handle, so changes made then
        /// appear only after a later event or call. A view that is not a Control is updated on the
        /// calling thread.
        /// </summary>
        internal void RefreshSnippets()
        {
            Control viewControl = m_View as Control;

            if (viewControl != null)
            {
                if (viewControl.Visible)
                {
                    if (viewControl.IsHandleCreated)
                    {
                        if (viewControl.InvokeRequired)
                        {
                            WatcherEventHandler d = new WatcherEventHandler(UpdateSnippets);
                            viewControl.Invoke(d);
                        }
                        else
                        {
                            UpdateSnippets();
                        }
                    }
                }
            }
            else
            {
                UpdateSnippets();
            }
        }

        /// <summary>
        /// Tears down in order: stop events, detach handlers, dispose the watcher, then clear the
        /// owner, which unsubscribes its events and disables the view. The disposed watcher is
        /// never recreated, so snippet watching does not resume after this call.
        /// </summary>
        internal void Disconnect()
        {
            m_Watcher.EnableRaisingEvents = false;
            m_Watcher.Changed -= m_Watcher_Changed;
            m_Watcher.Created -= m_Watcher_Changed;
            m_Watcher.Deleted -= m_Watcher_Changed;
            m_Watcher.Renamed -= m_Watcher_Renamed;
            m_Watcher.Dispose();
            PaletteOwner = null;
        }
    }
}
