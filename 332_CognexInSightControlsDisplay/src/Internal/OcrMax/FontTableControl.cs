using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// The character table of the OCRMax font pages: the font's tree (font, character groups) on
    /// the left, the characters of the selected node as images on the right, the selected
    /// character enlarged below them, and Delete/Rename/Import/Export buttons unless ReadOnly.
    /// It only shows the nodes the font controller hands it and reports the user's actions.
    /// </summary>
    internal class FontTableControl : UserControl
    {
        private static readonly Size CharacterImageSize = new Size(48, 48);

        private readonly TreeView mTree;
        private readonly ListView mList;
        private readonly PictureBox mCharacter;
        private readonly ImageList mImages;
        private readonly FlowLayoutPanel mButtons;
        private readonly Button mDelete, mRename, mImport, mExport;
        private bool mReadOnly;

        public FontTableControl()
        {
            mImages = new ImageList { ImageSize = CharacterImageSize, ColorDepth = ColorDepth.Depth24Bit };
            mTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, LabelEdit = true, Name = "treeFont" };
            mList = new ListView { Dock = DockStyle.Fill, LargeImageList = mImages, HideSelection = false, LabelEdit = true, Name = "listCharacters" };
            mCharacter = new PictureBox { Dock = DockStyle.Bottom, Height = 96, SizeMode = PictureBoxSizeMode.Zoom, Name = "pictureCharacter" };
            mDelete = new Button { AutoSize = true, Text = "Delete" };
            mRename = new Button { AutoSize = true, Text = "Rename" };
            mImport = new Button { AutoSize = true, Text = "Import" };
            mExport = new Button { AutoSize = true, Text = "Export" };
            mButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            mButtons.Controls.AddRange(new Control[] { mDelete, mRename, mImport, mExport });

            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 40 };
            split.Panel1.Controls.Add(mTree);
            split.Panel2.Controls.Add(mList);
            split.Panel2.Controls.Add(mCharacter);
            Controls.Add(split);
            Controls.Add(mButtons);

            mDelete.Click += (s, e) => Raise(DeleteClicked);
            mRename.Click += (s, e) => Raise(RenameClicked);
            mImport.Click += (s, e) => Raise(ImportClicked);
            mExport.Click += (s, e) => Raise(ExportClicked);
            mTree.Enter += (s, e) => Raise(TreeFocused);
            mList.Enter += (s, e) => Raise(ListFocused);
            mList.DoubleClick += (s, e) => Raise(FontListDoubleClicked);
            mTree.AfterSelect += (s, e) =>
            {
                if (TreeNodeSelected != null && e.Node != null)
                    TreeNodeSelected(this, new FontNodeEventArgs((IOcrMaxFontNode)e.Node.Tag));
            };
            mList.ItemSelectionChanged += (s, e) =>
            {
                if (FontListFocusedItemChanged != null && e.IsSelected && e.Item == mList.FocusedItem)
                    FontListFocusedItemChanged(this, new FontNodeEventArgs((IOcrMaxFontNode)e.Item.Tag));
                if (FontListSelectionChanged != null)
                    FontListSelectionChanged(this, new FontListSelectionEventArgs(mList.SelectedItems.Cast<ListViewItem>().Select(i => (IOcrMaxFontCharacterNode)i.Tag).ToArray()));
            };
            mTree.AfterLabelEdit += (s, e) => e.CancelEdit = !RenameCompleted((IOcrMaxFontNode)e.Node.Tag, e.Label);
            mList.AfterLabelEdit += (s, e) => e.CancelEdit = !RenameCompleted((IOcrMaxFontNode)mList.Items[e.Item].Tag, e.Label);
        }

        public event EventHandler DeleteClicked;
        public event EventHandler RenameClicked;
        public event EventHandler ImportClicked;
        public event EventHandler ExportClicked;
        public event EventHandler TreeFocused;
        public event EventHandler ListFocused;
        public event EventHandler FontListDoubleClicked;
        public event EventHandler<FontNodeEventArgs> TreeNodeSelected;
        public event EventHandler<FontNodeEventArgs> FontListFocusedItemChanged;
        public event EventHandler<FontListSelectionEventArgs> FontListSelectionChanged;
        public event EventHandler<FontNodeRenameCompletedEventArgs> FontNodeRenameCompleted;

        /// <summary>A read-only table hides its buttons and lets no label be edited.</summary>
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                mReadOnly = value;
                mButtons.Visible = !value;
                mTree.LabelEdit = !value;
                mList.LabelEdit = !value;
            }
        }

        public bool DeleteEnabled { set { mDelete.Enabled = value; } }
        public bool RenameEnabled { set { mRename.Enabled = value; } }
        public bool ImportEnabled { set { mImport.Enabled = value; } }
        public bool ExportEnabled { set { mExport.Enabled = value; } }

        public void UpdateFontTree(IOcrMaxFontNode node, IOcrMaxFontNode selectedNode)
        {
            mTree.BeginUpdate();
            try
            {
                mTree.Nodes.Clear();
                if (node != null)
                    mTree.Nodes.Add(CreateTreeNode(node));
            }
            finally
            {
                mTree.EndUpdate();
            }
            SelectFontTreeNode(selectedNode);
        }

        public void SelectFontTreeNode(IOcrMaxFontNode node)
        {
            mTree.SelectedNode = node == null ? null : FindTreeNode(mTree.Nodes, node);
        }

        public void ExpandFontTree()
        {
            mTree.ExpandAll();
        }

        public void UpdateFontList(IOcrMaxFontNode node)
        {
            mList.BeginUpdate();
            try
            {
                mList.Items.Clear();
                foreach (Image image in mImages.Images)
                    image.Dispose();
                mImages.Images.Clear();
                if (node == null)
                    return;
                foreach (var character in node.Characters)
                {
                    using (var image = character.CreateCharacterImage(CharacterImageSize))
                        mImages.Images.Add(image);
                    mList.Items.Add(new ListViewItem(character.Label, mImages.Images.Count - 1) { Tag = character });
                }
            }
            finally
            {
                mList.EndUpdate();
            }
        }

        public void ShowCharacter(IOcrMaxFontCharacterNode character)
        {
            var old = mCharacter.Image;
            mCharacter.Image = character == null ? null : character.CreateCharacterImage(mCharacter.ClientSize);
            if (old != null)
                old.Dispose();
        }

        public void BeginEditTreeLabel()
        {
            if (mTree.SelectedNode != null && mTree.LabelEdit)
                mTree.SelectedNode.BeginEdit();
        }

        public void BeginEditListLabel()
        {
            var item = mList.FocusedItem ?? mList.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            if (item != null && mList.LabelEdit)
                item.BeginEdit();
        }

        /// <summary>
        /// The basic tool's page has no train panel beside the table: the table fills its host's single column.
        /// </summary>
        public void ConfigureForOcrMaxBasicTool(Control host)
        {
            Dock = DockStyle.Fill;
        }

        private static TreeNode CreateTreeNode(IOcrMaxFontNode node)
        {
            var treeNode = new TreeNode(node.Label) { Tag = node };
            foreach (var child in node.ChildItems ?? new IOcrMaxFontNode[0])
                treeNode.Nodes.Add(CreateTreeNode(child));
            return treeNode;
        }

        private static TreeNode FindTreeNode(TreeNodeCollection nodes, IOcrMaxFontNode node)
        {
            foreach (TreeNode treeNode in nodes)
            {
                if (ReferenceEquals(treeNode.Tag, node))
                    return treeNode;
                var found = FindTreeNode(treeNode.Nodes, node);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Hands an edited label to the handler; false (the edit is undone) when it cancels. A
        /// label left unchanged (null) renames nothing.
        /// </summary>
        private bool RenameCompleted(IOcrMaxFontNode node, string label)
        {
            if (label == null || node == null || FontNodeRenameCompleted == null)
                return true;
            var args = new FontNodeRenameCompletedEventArgs(node, label);
            FontNodeRenameCompleted(this, args);
            return !args.Cancel;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal class FontNodeEventArgs : EventArgs
        {
            public FontNodeEventArgs(IOcrMaxFontNode node)
            {
                Node = node;
            }

            public IOcrMaxFontNode Node { get; private set; }
        }

        internal class FontListSelectionEventArgs : EventArgs
        {
            public FontListSelectionEventArgs(IOcrMaxFontCharacterNode[] selectedNodes)
            {
                SelectedNodes = selectedNodes;
            }

            public IOcrMaxFontCharacterNode[] SelectedNodes { get; private set; }
        }

        internal class FontNodeRenameCompletedEventArgs : EventArgs
        {
            public FontNodeRenameCompletedEventArgs(IOcrMaxFontNode node, string newName)
            {
                Node = node;
                NewName = newName;
            }

            public IOcrMaxFontNode Node { get; private set; }

            public string NewName { get; private set; }

            public bool Cancel { get; set; }
        }
    }
}
