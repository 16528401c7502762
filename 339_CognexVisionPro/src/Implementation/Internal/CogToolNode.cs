// The tree node for one tool in a tool tree (CogToolTreeView): its text is the tool's name, its children are the
// tool's terminals (and, for user tools, the sub-tool nodes). No part held it: written from its callers (the user
// tool, tool group and tool block nodes, the tool collection edits, the job's context menu customizer).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogToolNode : CogToolTerminalManagerNode
    {
        private bool mToolEnabled = true;
        private CogSyncObject mToolSyncObject;
        private readonly List<CogToolNode> mTrackedSubToolNodes = new List<CogToolNode>();

        public CogToolNode(CogTreeView treeView, ICogTool tool)
            : this(treeView, tool, CogTreeView.CogNodeAnchorConstants.None)
        {
        }

        public CogToolNode(CogTreeView treeView, ICogTool tool, CogTreeView.CogNodeAnchorConstants anchor)
            : this(treeView, tool, anchor, false, false)
        {
        }

        public CogToolNode(CogTreeView treeView, ICogTool tool, CogTreeView.CogNodeAnchorConstants anchor,
            bool isLinkSourceCandidate, bool isLinkDestinationCandidate)
            : base(treeView, tool, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
        {
            if (tool != null)
                Text = tool.Name;
        }

        protected internal override void OnLoaded()
        {
            base.OnLoaded();
            Tool.Ran += new EventHandler(Tool_Ran);
            ShowRunStatus();
        }

        protected internal override void OnUnloaded()
        {
            Tool.Ran -= new EventHandler(Tool_Ran);
            base.OnUnloaded();
        }

        private void Tool_Ran(object sender, EventArgs e)
        {
            if (TreeView_ != null && TreeView_.InvokeRequired)
                TreeView_.BeginInvoke(new MethodInvoker(ShowRunStatus));
            else
                ShowRunStatus();
        }

        /// <summary>The state image shows the last run's result (images: accept, warning, reject, error).</summary>
        private void ShowRunStatus()
        {
            ICogRunStatus status = Tool.RunStatus;
            int index = -1;
            if (status != null)
            {
                switch (status.Result)
                {
                    case CogToolResultConstants.Accept: index = 0; break;
                    case CogToolResultConstants.Warning: index = 1; break;
                    case CogToolResultConstants.Reject: index = 2; break;
                    case CogToolResultConstants.Error: index = 3; break;
                }
            }
            StateImageIndex = index;
        }

        /// <summary>The icon in a file beside the path given without extension (.bmp, .ico or .png), or null.</summary>
        public static Bitmap GetComponentImageFromFile(string pathWithoutExtension)
        {
            foreach (string extension in new string[] { ".bmp", ".ico", ".png" })
            {
                string file = pathWithoutExtension + extension;
                if (!System.IO.File.Exists(file)) continue;
                try
                {
                    if (extension == ".ico")
                        using (Icon icon = new Icon(file, 16, 16))
                            return icon.ToBitmap();
                    using (Image image = Image.FromFile(file))
                        return new Bitmap(image);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>The icon an assembly embeds under a name ending in name.bmp or name.ico, or null.</summary>
        public static Bitmap GetComponentImageFromManifest(System.Reflection.Assembly assembly, string name)
        {
            if (assembly == null || string.IsNullOrEmpty(name)) return null;
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                bool isIcon = resource.EndsWith("." + name + ".ico", StringComparison.OrdinalIgnoreCase);
                if (!isIcon && !resource.EndsWith("." + name + ".bmp", StringComparison.OrdinalIgnoreCase)) continue;
                try
                {
                    using (System.IO.Stream stream = assembly.GetManifestResourceStream(resource))
                    {
                        if (isIcon)
                            using (Icon icon = new Icon(stream, 16, 16))
                                return icon.ToBitmap();
                        using (Bitmap loaded = new Bitmap(stream))
                            return new Bitmap(loaded);
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>Whether the tool runs; a disabled tool's node is drawn grey.</summary>
        public bool ToolEnabled
        {
            get { return mToolEnabled; }
            set
            {
                if (mToolEnabled == value) return;
                mToolEnabled = value;
                ForeColor = value ? SystemColors.WindowText : SystemColors.GrayText;
            }
        }

        /// <summary>The lock the tool runs under; it is passed on to the sub-tool nodes.</summary>
        public CogSyncObject ToolSyncObject
        {
            get { return mToolSyncObject; }
            set
            {
                mToolSyncObject = value;
                foreach (CogToolNode node in mTrackedSubToolNodes)
                    node.ToolSyncObject = value;
            }
        }

        /// <summary>True while the tool is running (some thread holds its lock); edits are refused then.</summary>
        public bool SubjectInUse
        {
            get { return mToolSyncObject != null && mToolSyncObject.ThreadID != 0; }
        }

        /// <summary>Starts following a sub-tool node: it shares this node's lock.</summary>
        protected void StartTracking(CogToolNode node)
        {
            if (node == null || mTrackedSubToolNodes.Contains(node)) return;
            mTrackedSubToolNodes.Add(node);
            node.ToolSyncObject = mToolSyncObject;
        }

        /// <summary>Stops following a sub-tool node, disposing it when asked.</summary>
        protected void StopTracking(CogToolNode node, bool disposeNode)
        {
            if (node == null || !mTrackedSubToolNodes.Remove(node)) return;
            node.ToolSyncObject = null;
            if (disposeNode)
                node.Dispose();
        }

        /// <summary>
        /// Rename, Delete, a separator, Expand All, a separator and Add Terminals (in this order: the tool block node
        /// replaces the sixth item with its own add-input/add-output menus).
        /// </summary>
        protected override ContextMenu GetContextMenu()
        {
            bool editable = !SubjectInUse;
            MenuItem rename = new MenuItem("Rename", new EventHandler(Rename_Click));
            rename.MergeOrder = 1000;
            rename.Enabled = editable;
            MenuItem delete = new MenuItem("Delete", new EventHandler(Delete_Click));
            delete.MergeOrder = 1010;
            delete.Enabled = editable;
            MenuItem sep1 = new MenuItem("-");
            sep1.MergeOrder = 1020;
            MenuItem expand = new MenuItem("Expand All", new EventHandler(ExpandAll_Click));
            expand.MergeOrder = 1030;
            MenuItem sep2 = new MenuItem("-");
            sep2.MergeOrder = 2000;
            MenuItem add = new MenuItem("Add Terminals...", new EventHandler(AddTerminals_Click));
            add.MergeOrder = 2001;
            return new ContextMenu(new MenuItem[] { rename, delete, sep1, expand, sep2, add });
        }

        private void Rename_Click(object sender, EventArgs e)
        {
            if (TreeView == null) return;
            TreeView.LabelEdit = true;
            BeginEdit();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            if (SubjectInUse) return;
            CogTreeNodeCollection owner = Parent != null ? Parent.Nodes : TreeView != null ? TreeView.Nodes : null;
            if (owner != null)
                owner.Remove(this);
        }

        private void ExpandAll_Click(object sender, EventArgs e)
        {
            ExpandAll();
        }

        /// <summary>A new label renames the tool; an empty one is refused.</summary>
        protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (TreeView != null) TreeView.LabelEdit = false;
            if (e.CancelEdit || e.Label == null) return;
            if (e.Label.Trim().Length == 0 || SubjectInUse)
            {
                e.CancelEdit = true;
                return;
            }
            Tool.Name = e.Label;
        }
    }
}
