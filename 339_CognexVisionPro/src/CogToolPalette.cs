/*
 * Shows the tool template files under the Templates\Tools folder of the bin path as a tree, and
 * rebuilds it whenever the subject is initialized or that folder changes on disk. A
 * FileSystemWatcher is created in the constructor, starts raising events in OnLoad and is detached
 * in Dispose; its callbacks move to the UI thread before each rebuild. A file node (a .vtt or .vpp
 * file the subject supports) can be dragged out as a CogToolHandle, or double-clicked to add a
 * tool to the subject's sub-tools. Both gestures deserialize the file, which may hold a tool
 * instance or only a Type that is built through its parameterless constructor. While SubjectInUse
 * is true, the tree is disabled and greyed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An editor control for tools.
    /// </summary>
    [Browsable(true), IsDocumentationPublic(true), PublishedName(CogControlKinds.Tool_Palette)]
    public class CogToolPalette : CogEditControlBaseV2
    {

        /// <summary>
        /// This type of node holds information about a template on disk.
        /// </summary>
        private class CogToolTemplateNode : CogTreeNode
        {

            /// <summary>
            /// The file or folder this node stands for, set once at construction; handlers tell
            /// file nodes from folder nodes with a type test on it.
            /// </summary>
            private readonly FileSystemInfo fileSystemInfo_;

            public CogToolTemplateNode(CogTreeView treeView, FileSystemInfo fileSystemInfo) : base(treeView, false, false)
            {
                fileSystemInfo_ = fileSystemInfo;
            }

            public FileSystemInfo TemplateInfo
            {
                get
                {
                    return fileSystemInfo_;
                }
            }
        }

        #region Constructors
        /// <summary>
        /// Runs once per type, so every palette shares the same two folder images, decoded from
        /// embedded icon resources.
        /// </summary>
        static CogToolPalette()
        {
            Type type = typeof(CogToolPalette);
            folderOpenIcon_ = new Icon(type.Assembly.GetManifestResourceStream("Cognex.VisionPro.ToolGroup.Icons.FolderOpen.ico")).ToBitmap();
            folderClosedIcon_ = new Icon(type.Assembly.GetManifestResourceStream("Cognex.VisionPro.ToolGroup.Icons.FolderClosed.ico")).ToBitmap();
        }
                
        public CogToolPalette()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set up watcher for the tool templates directory
            string userTemplatesPath = CogStaticUtilities.GetVisionProBinPath() + "Templates\\Tools";
            // The watcher is built from the same path string that GetToolTemplatesDirectoryInfo
            // builds on its own, so a change to the folder must be made in both places; the
            // FileSystemWatcher constructor throws ArgumentException if the folder does not exist.
            toolTemplatesDirectoryWatcher_ = new FileSystemWatcher(userTemplatesPath);
            // IncludeSubdirectories is needed because nested folders become nested nodes, and a
            // change at any depth must trigger a rebuild.
            toolTemplatesDirectoryWatcher_.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName;
            toolTemplatesDirectoryWatcher_.IncludeSubdirectories = true;
            // Changed, Created and Deleted share one handler; Renamed needs its own because it
            // uses a different delegate type.
            toolTemplatesDirectoryWatcher_.Changed += new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
            toolTemplatesDirectoryWatcher_.Created += new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
            toolTemplatesDirectoryWatcher_.Deleted += new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
            toolTemplatesDirectoryWatcher_.Renamed += new RenamedEventHandler(toolTemplatesDirectoryWatcher_Renamed);
        }
        #endregion

        #region Public members.
        /// <summary>
        /// Gets or sets the clipboard subject.
        /// </summary>
        [Browsable(false)]
        public ICogQueryContainerSupport Subject
        {
            get
            {
                return (ICogQueryContainerSupport)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }
        #endregion

        #region Protected Members.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Events are only enabled once the control is loaded, because the handlers call
            // InvokeRequired and BeginInvoke, which depend on the control's window handle.
            toolTemplatesDirectoryWatcher_.EnableRaisingEvents = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Raising is switched off before the handlers are detached, so no callback can
                // start a rebuild during teardown; removing a fresh delegate works because
                // delegates compare equal by target and method.
                toolTemplatesDirectoryWatcher_.EnableRaisingEvents = false;
                toolTemplatesDirectoryWatcher_.Changed -= new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
                toolTemplatesDirectoryWatcher_.Created -= new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
                toolTemplatesDirectoryWatcher_.Deleted -= new FileSystemEventHandler(toolTemplatesDirectoryWatcher_Changed);
                toolTemplatesDirectoryWatcher_.Renamed -= new RenamedEventHandler(toolTemplatesDirectoryWatcher_Renamed);
            }
            base.Dispose(disposing);
        }

        protected override void InitializeFromSubject()
        {
            // The tree is rebuilt from the new subject before the base class finishes its own
            // initialization.
            RefreshTemplateNodes();
            base.InitializeFromSubject();
        }

        protected override void SubjectInUseChanged()
        {
            // Both the normal and the selected colors are greyed, and the whole subtree is walked,
            // so no node looks usable while the tree is disabled.
            toolTreeView.Enabled = !SubjectInUse;
            SetNodesForeColor(toolTreeView.Nodes, SubjectInUse ? SystemColors.GrayText : SystemColors.WindowText, SubjectInUse ? SystemColors.GrayText : SystemColors.Window, true);
            base.SubjectInUseChanged();
        }
        #endregion

        #region Private members.
        /// <summary>
        /// Sets both colors on each node in the collection; recurse set to true walks every
        /// descendant, while PopulateNodes passes false because each recursive call colors its own
        /// level.
        /// </summary>
        private static void SetNodesForeColor(CogTreeNodeCollection nodes, Color forecolor, Color forecolorWhenSelected, bool recurse)
        {
            foreach (CogTreeNode node in nodes)
            {
                node.ForeColor = forecolor;
                node.ForeColorSelected = forecolorWhenSelected;
                if (recurse)
                {
                    SetNodesForeColor(node.Nodes, forecolor, forecolorWhenSelected, recurse);
                }
            }
        }

        /// <summary>
        /// Returns null when the type has no public parameterless constructor; otherwise the new
        /// object, cast to ICogTool, gets default terminals before it is returned.
        /// </summary>
        private static ICogTool CreateToolFromType(Type toolType)
        {
            ICogTool tool = null;
            System.Reflection.ConstructorInfo ctor = toolType.GetConstructor(Type.EmptyTypes);
            if (ctor != null)
            {
                object result = ctor.Invoke(null);
                tool = result as ICogTool;

                CogUserToolEditV2.InitializeDefaultToolTerminals(tool);//this is behavior used by auto design of user tool
            }
            return tool;
        }

        private void RefreshTemplateNodes()
        {
            // The tree is always cleared and rebuilt from scratch, and BeginUpdate/EndUpdate keep
            // it from redrawing after every added node; without a subject it stays empty.
            toolTreeView.BeginUpdate();
            toolTreeView.Nodes.Clear();

            if (GetSubject() != null)
            {
                // Get the Tool Templates directory info
                DirectoryInfo toolTemplatesDirectory = GetToolTemplatesDirectoryInfo();
                if (toolTemplatesDirectory == null)
                {
                    throw new ApplicationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkRefreshTemplateNodes"));
                }

                PopulateNodes(toolTreeView.Nodes, toolTemplatesDirectory);
            }

            toolTreeView.EndUpdate();
        }

        /// <summary>
        /// Recursive: files at this level become leaf nodes, and each folder becomes a node whose
        /// children come from a nested call.
        /// </summary>
        private void PopulateNodes(CogTreeNodeCollection nodes, DirectoryInfo directoryInfo)
        {
            if (nodes == null || directoryInfo == null)
            {
                throw new ArgumentNullException(nodes == null ? "nodes" : "directoryInfo");
            }

            FileSystemInfo[] fileSystemInfos = GetToolTemplatesFileSystemInfos(directoryInfo);
            foreach (FileSystemInfo fsInfo in fileSystemInfos)
            {
                if (fsInfo is FileInfo)
                {
                    // The extension is lower-cased before comparing, so "Blob.VTT" matches too;
                    // the subject must also accept the file, or it is left out.
                    if (((fsInfo.Extension.ToLower() == ".vtt") || (fsInfo.Extension.ToLower()==".vpp")) && (Subject != null && Subject.IsSupported((FileInfo)fsInfo)))
                    {
                        // Only file nodes get drag and double-click handlers; folder nodes get the
                        // expand and collapse handlers instead.
                        CogTreeNode node = new CogToolTemplateNode(toolTreeView, fsInfo);
                        node.ItemDrag += new ItemDragEventHandler(node_ItemDrag);
                        node.DoubleClick += new EventHandler(node_DoubleClick);
                        // For example, Name "Blob.vtt" with Extension ".vtt" gives the text
                        // "Blob".
                        node.Text = StripExtension(fsInfo.Name, fsInfo.Extension);

                        // Get the icon for the tool
                        // First see if there's a bitmap sharing the same name
                        Bitmap icon = CogToolNode.GetComponentImageFromFile(CogStaticUtilities.GetVisionProBinPath() + node.Text);
                        // The icon is looked for in three places in turn: an image file in the bin
                        // path named after the node text, then the manifest of the deserialized
                        // tool's assembly, then an image file named after the tool's type name.
                        if (icon == null)
                        {
                            // Well, try to read the serialized tool for more complete information
                            Type toolType = null;
                            try
                            {
                                // Any failure while deserializing is swallowed; the node is still
                                // added, just without an icon.
                                object serializedObject = CogSerializer.LoadObjectFromFile(fsInfo.FullName);

                                // A template holds either a bare Type or a full tool instance, and
                                // in both cases only the type is needed to find an icon.
                                if (serializedObject is Type)
                                {
                                    // This must be a serialized type, which is just a class name
                                    toolType = serializedObject as Type;
                                }
                                else
                                {
                                    // Just a normal tool instance
                                    toolType = serializedObject.GetType();
                                }
                            }
                            catch
                            {
                                toolType = null;
                            }

                            if (toolType != null)
                            {                                                   
                                // First, try and load an icon from the assembly the tool's signature is from.  
                                // This would be the case where a tool is internal from somewhere else, but has an icon that
                                // is actually from another assembly.  The default ToolGroup assembly is a good example.
                                icon = CogToolNode.GetComponentImageFromManifest(toolType.Assembly, toolType.Name);

                                // Try and load an icon from an external bitmap in the VisionPro Bin directory 
                                if (icon == null)
                                {
                                    icon = CogToolNode.GetComponentImageFromFile(CogStaticUtilities.GetVisionProBinPath() + toolType.Name);
                                }
                            }
                        }

                        // Load whatever icon we found into the tree node
                        if (icon != null)
                        {
                            node.Image = icon;
                        }

                        nodes.Add(node);
                    }
                }
                else if (fsInfo is DirectoryInfo)
                {
                    // The folder node is built before recursing so its child collection can be
                    // filled, but it is only added if that collection ends up non-empty; folders
                    // with no supported templates never appear.
                    CogTreeNode nextNode = new CogToolTemplateNode(toolTreeView, fsInfo);
                    PopulateNodes(nextNode.Nodes, (DirectoryInfo)fsInfo);

                    if (nextNode.Nodes.Count > 0)
                    {
                        nextNode.Text = fsInfo.Name;
                        nextNode.BeforeCollapse += new CogTreeViewBase.CogTreeViewCancelEventHandler(node_BeforeCollapse);
                        nextNode.BeforeExpand += new CogTreeViewBase.CogTreeViewCancelEventHandler(node_BeforeExpand);
                        // The initial image follows the expand state; node_BeforeExpand and
                        // node_BeforeCollapse swap it later.
                        nextNode.Image = nextNode.IsExpanded ? folderOpenIcon_ : folderClosedIcon_;
                        nodes.Add(nextNode);
                    }
                }
            }

            // Only this level is colored; deeper levels were colored by their own recursive calls,
            // so the whole tree matches SubjectInUse when the outer call returns.
            SetNodesForeColor(nodes, SubjectInUse ? SystemColors.GrayText : SystemColors.WindowText, SubjectInUse ? SystemColors.GrayText : SystemColors.Window, false);
        }

        /// <summary>
        /// Assumes the extension is a suffix of the name: "Blob.vtt" (8 characters) minus ".vtt"
        /// (4) keeps the first 4 characters, "Blob".
        /// </summary>
        private static string StripExtension(string fileName, string fileExtension)
        {
            string outFileName = fileName.Substring(0, fileName.Length - fileExtension.Length);
            return outFileName;
        }

        /// <summary>
        /// Gets the <b>DirectoryInfo</b> for the current Tool Templates directory
        /// </summary>
        /// <returns><b>DirectoryInfo</b> for the current Tool Templates directory</returns>
        private DirectoryInfo GetToolTemplatesDirectoryInfo()
        {
            // Returns null without a subject; the folder's existence is not checked here, and
            // GetFiles on a missing folder throws DirectoryNotFoundException.
            if (GetSubject() == null)
            {
                return null;
            }

            string userTemplatesPath = CogStaticUtilities.GetVisionProBinPath() + "Templates\\Tools";
            return new DirectoryInfo(userTemplatesPath);
        }

        /// <summary>
        /// Returns all files first, then all subdirectories, so in each tree level file nodes come
        /// before folder nodes; the order within each group is whatever GetFiles and GetDirectories
        /// return, which is not guaranteed to be sorted.
        /// </summary>
        private FileSystemInfo[] GetToolTemplatesFileSystemInfos(DirectoryInfo baseDirectoryInfo)
        {
            ArrayList fileSystemInfos = new ArrayList();

            FileInfo[] fileInfos = baseDirectoryInfo.GetFiles();

            foreach (FileInfo fileInfo in fileInfos)
            {
                fileSystemInfos.Add(fileInfo);
            }

            DirectoryInfo[] subDirectoryInfos = baseDirectoryInfo.GetDirectories();
            foreach (DirectoryInfo subDirectoryInfo in subDirectoryInfos)
            {
                fileSystemInfos.Add(subDirectoryInfo);
            }

            return (FileSystemInfo[])fileSystemInfos.ToArray(typeof(FileSystemInfo));
        }

        /// <summary>
        /// Dragging a file node loads its template into a new tool; folder nodes are ignored, and a
        /// load failure shows a message and cancels the drag.
        /// </summary>
        private void node_ItemDrag(object sender, ItemDragEventArgs e)
        {
            CogToolTemplateNode templateNode = e.Item as CogToolTemplateNode;
            if (templateNode != null && templateNode.TemplateInfo is FileInfo)
            {
                // The cursor shows No while the file loads, and the finally block restores it
                // before DoDragDrop runs, including when the tool cannot be built and the
                // ApplicationException leaves the handler.
                Cursor.Current = Cursors.No;
                CogToolHandle toolHandle;
                try
                {
                    object serializedObject;
                    try
                    {
                        serializedObject = CogSerializer.LoadObjectFromFile(templateNode.TemplateInfo.FullName);
                    }
                    catch (Exception except)
                    {
                        MessageBox.Show(except.Message, CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_ItemDrag11"));
                        return;
                    }

                    ICogTool tool = null;
                    if (serializedObject is ICogTool)
                    {
                        tool = (ICogTool)serializedObject;
                    }
                    else if (serializedObject is Type)
                    {
                        tool = CreateToolFromType((Type)serializedObject);
                        // This compares Type objects by reference, so only a template that is
                        // exactly that type's Type gets garbage collection turned on with
                        // frequency 5; a saved tool instance keeps its own settings.
                        if (serializedObject == typeof(CogAcqFifoTool))
                        {
                            CogAcqFifoTool acqFifoTool = (CogAcqFifoTool)tool;
                            acqFifoTool.GarbageCollectionEnabled = true;
                            acqFifoTool.GarbageCollectionFrequency = 5;
                        }
                    }

                    if (tool == null)
                    {
                        throw new ApplicationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_ItemDrag12"));
                    }

                    toolHandle = new CogToolHandle(tool);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                // Offered as a copy, so the drop target gets a fresh tool built from the template
                // each time.
                this.DoDragDrop(toolHandle, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Double-clicking a file node builds a tool the same way as a drag and adds it to the
        /// subject's sub-tools; if the subject is not a tool or has no sub-tool collection, the new
        /// tool is dropped without notice.
        /// </summary>
        private void node_DoubleClick(object sender, EventArgs e)
        {
            CogToolTemplateNode templateNode = sender as CogToolTemplateNode;
            if (templateNode != null && templateNode.TemplateInfo is FileInfo)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    object serializedObject;
                    try
                    {
                        serializedObject = CogSerializer.LoadObjectFromFile(templateNode.TemplateInfo.FullName);
                    }
                    catch (Exception except)
                    {
                        MessageBox.Show(except.Message, CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_DoubleClick11"));
                        return;
                    }

                    ICogTool tool = null;
                    if (serializedObject is ICogTool)
                    {
                        tool = (ICogTool)serializedObject;
                    }
                    else if (serializedObject is Type)
                    {
                        tool = CreateToolFromType((Type)serializedObject);
                        if (serializedObject == typeof(CogAcqFifoTool))
                        {
                            CogAcqFifoTool acqFifoTool = (CogAcqFifoTool)tool;
                            acqFifoTool.GarbageCollectionEnabled = true;
                            acqFifoTool.GarbageCollectionFrequency = 5;
                        }
                    }

                    if (tool == null)
                    {
                        throw new ApplicationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_DoubleClick12"));
                    }

                    ICogTool subject = Subject as ICogTool;
                    if (tool != null && subject != null && CogUserTool.GetSubTools(subject)!=null)
                    {
                        CogToolCollection tools = CogUserTool.GetSubTools(subject);
                        // This keeps names unique: an empty name gets a default based on the
                        // tool's type, and a name already in the collection gets a default based
                        // on that name.
                        if (tool.Name == "")
                        {
                            tool.Name = CogToolTreeView.DefaultToolName(tool.GetType(), tools);
                        }
                        else if (tools.Contains(tool.Name))
                        {
                            tool.Name = CogToolTreeView.DefaultToolName(tool.Name, tools);
                        }
                        tools.Add(tool);
                    }
                }
                catch (CogSecurityViolationException sve)
                {
                    // Only security violations are caught and shown here; other exceptions, such
                    // as the ApplicationException above, propagate after the finally block
                    // restores the cursor.
                    MessageBox.Show(sve.Message, CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_DoubleClick11"));
                    
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void node_BeforeCollapse(object sender, CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            // These handlers are only attached to folder nodes, so the cast to CogToolTemplateNode
            // holds; a folder node gets the closed image before it collapses.
            CogTreeNode node = (CogTreeNode)e.Node;
            CogToolTemplateNode templateNode = node as CogToolTemplateNode;

            if (templateNode.TemplateInfo is DirectoryInfo)
            {
                templateNode.Image = folderClosedIcon_;
            }
        }

        private void node_BeforeExpand(object sender, CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            // The opposite of node_BeforeCollapse: the open-folder image is set just before the
            // node expands.
            CogTreeNode node = (CogTreeNode)e.Node;
            CogToolTemplateNode templateNode = node as CogToolTemplateNode;

            if (templateNode.TemplateInfo is DirectoryInfo)
            {
                templateNode.Image = folderOpenIcon_;
            }
        }

        // toolTemplatesDirectoryWatcher_ event
        private void toolTemplatesDirectoryWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Watcher events arrive on a worker thread, so the rebuild is posted to the UI thread
            // with BeginInvoke, which does not block the watcher; one change on disk can raise
            // several events, and each one causes a full rebuild.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshTemplateNodes));
            }
            else
            {
                RefreshTemplateNodes();
            }
        }

        // toolTemplatesDirectoryWatcher_ event
        private void toolTemplatesDirectoryWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // Handled exactly like the other watcher events: a full rebuild on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshTemplateNodes));
            }
            else
            {
                RefreshTemplateNodes();
            }
        }

        #region Windows.Forms Designer generated code
        /// <summary>
        /// This method is required by the Windows.Forms Designer.
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTreeView = new CogTreeView();
            this.SuspendLayout();

            // toolTreeView
            this.toolTreeView.AllowDrop = true;
            this.toolTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolTreeView.ImageIndex = -1;
            this.toolTreeView.Location = new System.Drawing.Point(0, 0);
            this.toolTreeView.Name = "toolTreeView";
            this.toolTreeView.SelectedImageIndex = -1;
            this.toolTreeView.Size = new System.Drawing.Size(368, 456);
            this.toolTreeView.StateImageList = null;
            this.toolTreeView.TabIndex = 0;

            // CogToolPalette
            this.AllowDrop = true;
            this.Controls.Add(this.toolTreeView);
            this.Name = "CogToolPalette";
            this.Size = new System.Drawing.Size(368, 456);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Private data.
        private System.ComponentModel.IContainer components;
        private CogTreeView toolTreeView;
        /// <summary>
        /// Owned by this control and created once in the constructor; its events stay off until
        /// OnLoad.
        /// </summary>
        private readonly FileSystemWatcher toolTemplatesDirectoryWatcher_;
        /// <summary>
        /// Static, so they are shared by every palette; the images are assigned by the static
        /// constructor.
        /// </summary>
        private static Image folderOpenIcon_;
        private static Image folderClosedIcon_;
        #endregion
    }
}
