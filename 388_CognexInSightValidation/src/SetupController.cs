/*
 * Drives a setup editor view through ISetupControl. It builds a two-level symbol tree from the
 * editable cells of the connected InSight job, and it maintains the setup-action tree taken from
 * ValidationInfo, adding, deleting, renaming and selecting its nodes. Setting InSight rebuilds the
 * symbol tree, and setting ValidationInfo installs its SetupActions root and selects it. Selecting
 * a symbol that carries a tag name enables adding a default setup for it. The current setup node
 * decides where new actions go, which edit control is shown and which buttons are enabled.
 * Property setters push each change straight to the view.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.Explorer;
using System.Drawing;
using System.Xml.Serialization;
using Cognex.InSight.Validation.SetupActions;

namespace Cognex.InSight.Validation
{
    internal class SetupController
    {
        /// <summary>
        /// Icon positions in the list built by InitSymbolImages: blank, math and string, in that
        /// order.
        /// </summary>
        private const int GenericSymbolIconIndex = 0;
        private const int MathSymbolIconIndex = 1;
        private const int StringSymbolIconIndex = 2;
        /// <summary>
        /// Icon positions in the list built by InitSetupImages.
        /// </summary>
        private const int FolderIconIndex = 0;
        private const int AssertionIconIndex = 1;

        private ISetupControl mView;
        private SolmetorInSight mInSight;
        private ValidationInfo mValidationInfo;
        private List<TreeNode> mSymbols;
        /// <summary>
        /// Symbol node picked in the view. Its Tag is the full tag name for real symbols and null
        /// for bare category nodes.
        /// </summary>
        private TreeNode mCurrentSymbolNode;
        /// <summary>
        /// Root of the setup-action tree, taken from ValidationInfo.SetupActions.Node. It can't be
        /// deleted or renamed.
        /// </summary>
        private TreeNode mRootSetupNode;
        /// <summary>
        /// Setup node picked in the view, or the root after ValidationInfo is set. New actions are
        /// placed relative to it.
        /// </summary>
        private TreeNode mCurrentSetupNode;

        internal SetupController( ISetupControl view )
        {
            // The view must be stored before the image lists are pushed to it. Add and Delete
            // start disabled because no symbol or setup is selected yet.
            mView = view;
            InitSymbolImages();
            InitSetupImages();
            mView.AddSetupEnabled = false;
            mView.DeleteEnabled = false;
        }

        #region Symbol

        internal SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Any assignment, including null, rebuilds the symbol tree. Null leaves the view
                // with an empty tree.
                mInSight = value;
                UpdateSymbolTree();
            }
        }

        #region Images

        private void InitSymbolImages()
        {
            List<Image> Images = new List<Image>();
            Images.Add( (Image) ExplorerImageList.GetIcon( ExplorerIcons.VarBlank, false ) );
            Images.Add( (Image) ExplorerImageList.GetIcon( ExplorerIcons.VarMath, false ) );
            Images.Add( (Image) ExplorerImageList.GetIcon( ExplorerIcons.VarString, false ) );
            mView.SetSymbolImages( Images );
        }

        #endregion

        #region Tree

        /// <summary>
        /// Splits each tag name at its first dot into a category and a symbol. "Job.Exposure"
        /// becomes node "Exposure" under "Job", and "A.B.C" becomes "B.C" under "A". Names without
        /// a dot become category nodes themselves.
        /// </summary>
        private void UpdateSymbolTree()
        {
            List<TreeNode> tree = new List<TreeNode>();

            if (InSight != null)
            {
                SolmetorSymbolicTagCollection Tags = new SolmetorSymbolicTagCollection( InSight.GetInternalIsp().EvMessageHandler.TagMapCollection );
                foreach (SolmetorSymbolicTag Tag in Tags)
                {
                    // Only tags on editable cells get nodes. A tag whose location has no cell is
                    // skipped.
                    SolmetorCell Cell = InSight.Results.Cells[Tag.Location];
                    if ( Cell != null && Cell.IsEditCell )
                    {
                        string Category = Tag.Name;
                        string Symbol = null;
                        int Index = Category.IndexOf( '.' );
                        if (Index != -1)
                        {
                            Symbol = Category.Substring( Index + 1 );
                            Category = Category.Substring( 0, Index );
                        }

                        TreeNode CategoryNode = null;
                        // Linear search by text. A match merges all symbols sharing the same
                        // prefix under one category node.
                        foreach (TreeNode Node in tree)
                        {
                            if (Node.Text.Equals( Category ))
                            {
                                CategoryNode = Node;
                                break;
                            }
                        }

                        if (CategoryNode == null)
                        {
                            // A category node carries the tag only when the tag itself has no dot;
                            // a category made from a dotted name stays untagged until a tag with
                            // no dot and the same name is met.
                            CategoryNode = CreateSymbolNode( Category, Symbol == null ? Tag : null );
                            tree.Add( CategoryNode );
                        }
                        else if (Symbol == null)
                        {
                            // A dotless tag that matches an existing category turns that category
                            // into a selectable symbol and keeps its children.
                            CategoryNode.ImageIndex = CategoryNode.SelectedImageIndex = GetSymbolImageIndex( Tag.Location );
                            CategoryNode.Tag = Tag.Name;
                        }

                        if (Symbol != null)
                        {
                            TreeNode SymbolNode = CreateSymbolNode( Symbol, Tag );
                            CategoryNode.Nodes.Add( SymbolNode );
                        }
                    }
                }
                // Sorting happens after the whole tree is built, so later insertions can't break
                // the order.
                SortDataNodes( tree );
            }

            Symbols = tree;

        }

        /// <summary>
        /// A node with a tag carries the full tag name in Tag and a type icon. A node without one
        /// gets the generic icon and a null Tag, which GetSymbol later reads as not addable.
        /// </summary>
        private TreeNode CreateSymbolNode(string text, SolmetorSymbolicTag tag)
        {
            TreeNode node = new TreeNode( text );
            if (tag != null)
            {
                int icon = GetSymbolImageIndex( tag.Location );
                node.ImageIndex = icon;
                node.SelectedImageIndex = icon;
                node.Tag = tag.Name;
            }
            else
            {
                node.ImageIndex = GenericSymbolIconIndex;
                node.SelectedImageIndex = GenericSymbolIconIndex;
            }
            return node;
        }

        private List<TreeNode> Symbols
        {
            get
            {
                return mSymbols;
            }
            set
            {
                mSymbols = value;
                mView.SetSymbols( mSymbols );
            }
        }

        /// <summary>
        /// Requires InSight to be set. Float and integer cells map to the math icon and string
        /// cells to the string icon. Any other type, or a missing cell, gets the generic icon.
        /// </summary>
        private int GetSymbolImageIndex( SolmetorCellLocation loc )
        {
            int iconIndex = GenericSymbolIconIndex;
            SolmetorCell cell = InSight.Results.Cells[loc];
            if (cell != null)
            {
                switch (cell.DataType)
                {
                    case SolmetorCellDataType.FloatingPoint:
                    case SolmetorCellDataType.Integer:
                        iconIndex = MathSymbolIconIndex;
                        break;
                    case SolmetorCellDataType.String:
                        iconIndex = StringSymbolIconIndex;
                        break;
                }
            }
            return iconIndex;
        }

        /// <summary>
        /// Sorts the list in place. Each node's children are copied out, sorted recursively and
        /// re-added, because TreeNodeCollection has no sort of its own.
        /// </summary>
        private void SortDataNodes( List<TreeNode> list )
        {
            TreeNodeSorter sorter = new TreeNodeSorter();
            list.Sort( sorter );
            foreach (TreeNode node in list)
            {
                if (node.Nodes.Count > 0)
                {
                    List<TreeNode> children = new List<TreeNode>();
                    foreach (TreeNode child in node.Nodes)
                    {
                        children.Add( child );
                    }
                    SortDataNodes( children );
                    node.Nodes.Clear();
                    node.Nodes.AddRange( children.ToArray() );
                }
            }
        }

        #endregion

        #region User Interaction

        internal void OnSymbolSelected( TreeNode selectedNode )
        {
            CurrentSymbolNode = selectedNode;
        }

        private TreeNode CurrentSymbolNode
        {
            get
            {
                return mCurrentSymbolNode;
            }
            set
            {
                // Add is enabled only for nodes carrying a tag name, so clicking a bare category
                // node disables it.
                mCurrentSymbolNode = value;
                string symbol = GetSymbol( mCurrentSymbolNode );
                mView.AddSetupEnabled = (symbol != null);
            }
        }

        private string GetSymbol(TreeNode symbolNode)
        {
            string symbol = null;
            if (symbolNode != null)
            {
                // The "as string" cast yields null both for a null Tag and for any non-string Tag.
                symbol = symbolNode.Tag as string;
            }
            return symbol;
        }

        #endregion

        #endregion

        #region Setup

        #region Images

        private void InitSetupImages()
        {
            List<Image> Images = new List<Image>();
            // The order matches FolderIconIndex (0) and AssertionIconIndex (1).
            Images.Add( (Image) ExplorerImageList.GetIcon( ExplorerIcons.Microscope, false ) );
            Images.Add( (Image) ExplorerImageList.GetIcon( ExplorerIcons.VarBlank, false ) );
            mView.SetSetupImages( Images );
        }

        #endregion

        #region Tree

        private TreeNode RootSetupNode
        {
            get
            {
                return mRootSetupNode;
            }
            set
            {
                mRootSetupNode = value;
                mView.SetRootSetupNode( mRootSetupNode );
            }
        }

        private TreeNode CurrentSetupNode
        {
            get
            {
                return mCurrentSetupNode;
            }
            set
            {
                // The view is told first so its selection matches before the edit control and
                // buttons are refreshed.
                mCurrentSetupNode = value;

                mView.SetCurrentSetup( mCurrentSetupNode );

                mView.DeleteEnabled = (mCurrentSetupNode != null && mCurrentSetupNode != RootSetupNode); 

                Control SetupEditControl = null;
                bool AddFolderEnabled = false;

                // A null node, or one with no action, yields no edit control and a disabled Add
                // Folder. Add Folder is enabled only while a folder action is current.
                SetupAction SetupAction = SetupAction.GetSetup(mCurrentSetupNode);
                if (SetupAction != null)
                {
                    AddFolderEnabled = (SetupAction is SetupActionFolder);
                    SetupEditControl = SetupAction.GetEditControl( InSight );
                }

                mView.SetSetupEditControl( SetupEditControl );
                mView.AddFolderEnabled = AddFolderEnabled;
            }
        }

        #endregion

        #region User Interaction

        internal void OnAddSetup()
        {
            string symbol = GetSymbol( CurrentSymbolNode );
            if (symbol != null)
            {
                SetupAction setup = CreateDefaultSetup( symbol );
                AddSetup( setup );
                // Selecting the new node refreshes the edit control so the action can be
                // configured straight away.
                CurrentSetupNode = setup.Node;
            }
            
        }

        internal void OnAddFolder()
        {
            // Folders start with the fixed name "New Folder". Nothing here checks for an existing
            // folder of that name.
            SetupAction setup = new SetupActionFolder( "New Folder" );
            AddSetup( setup );
            CurrentSetupNode = setup.Node;
        }

        /// <summary>
        /// Places the action inside the current node if it is a folder, otherwise beside it in that
        /// action's parent folder. With nothing selected, the root is selected first, which also
        /// refreshes the view. If the current action has no parent folder, nothing is added.
        /// </summary>
        private void AddSetup( SetupAction setup )
        {
            if (CurrentSetupNode == null)
                CurrentSetupNode = RootSetupNode;

            SetupActionFolder folder = SetupActionFolder.GetSetupFolder( CurrentSetupNode );
            if (folder != null)
            {
                folder.SetupActions.Add( setup );
            }
            else
            {
                SetupAction current = SetupAction.GetSetup( CurrentSetupNode );
                folder = current.Parent;
                if (folder != null)
                {
                    folder.SetupActions.Add( setup );
                }
            }
        }

        internal void OnDelete()
        {
            if (CurrentSetupNode != null && CurrentSetupNode != RootSetupNode)
            {
                // Removal goes through the parent folder's collection, the same way adding does.
                SetupAction setup = SetupAction.GetSetup( CurrentSetupNode );
                SetupActionFolder folder = setup.Parent;
                folder.SetupActions.Remove( setup );
            }
        }

        internal void OnSetupSelected( TreeNode selectedNode )
        {
            CurrentSetupNode = selectedNode;
        }

        /// <summary>
        /// Resolves the tag to its cell. Button cells get a button action, and other editable cells
        /// get a property action bound to the cell, both named after the tag. Returns null for an
        /// unknown tag or a non-editable cell.
        /// </summary>
        private SetupAction CreateDefaultSetup( string tag )
        {
            SetupAction setupAction = null;
            SolmetorSymbolicTag symbol = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
            if (symbol != null)
            {
                SolmetorCell cell = InSight.Results.Cells[symbol.Location];
                if (cell.IsEditCell)
                {
                    if (cell is SolmetorCellButton)
                    {
                        SetupActionButton button = new SetupActionButton();
                        button.Name = tag;
                        button.Tag = tag;
                        setupAction = button;
                    }
                    else
                    {
                        SetupActionProperty property = new SetupActionProperty( cell );
                        property.Name = tag;
                        property.Tag = tag;
                        setupAction = property;
                    }
                }
            }
            return setupAction;
        }

        internal void OnRename( TreeNode node )
        {
            // The root and nodes whose Tag lacks IValidationName can't be renamed. For the rest,
            // the view starts its in-place label edit.
            if (node != null && node != RootSetupNode)
            {
                IValidationName named = node.Tag as IValidationName;
                if (named != null)
                {
                    mView.RenameSetup();
                }
            }
        }

        /// <summary>
        /// Returns true to cancel the edit
        /// </summary>
        internal bool OnRename( TreeNode node, string newName )
        {
            // Cancel stays true for an empty name, a null node or a node without IValidationName,
            // so the label reverts.
            bool cancel = true;
            if (!string.IsNullOrEmpty( newName ) && node != null)
            {
                IValidationName named = node.Tag as IValidationName;
                if (named != null)
                {
                    named.Name = newName;
                    cancel = false;
                }
            }

            return cancel;
        }

        #endregion

        #endregion

        internal ValidationInfo ValidationInfo
        {
            get
            {
                return mValidationInfo;
            }
            set
            {
                // The value must be non-null, because UpdateSetups reads its SetupActions at once.
                mValidationInfo = value;
                UpdateSetups();
            }
        }

        private void UpdateSetups()
        {
            RootSetupNode = ValidationInfo.SetupActions.Node;
            // Selecting the root refreshes the edit control and disables Delete.
            CurrentSetupNode = RootSetupNode;
        }

        /// <summary>
        /// Sorts tree nodes by their text.
        /// </summary>
        private class TreeNodeSorter : IComparer<TreeNode>
        {
            /// <summary>
            /// A null on either side counts as equal. Otherwise the Text values are compared with
            /// culture-aware string comparison.
            /// </summary>
            public int Compare( TreeNode xnode, TreeNode ynode )
            {
                if (xnode != null && ynode != null)
                {
                    return xnode.Text.CompareTo( ynode.Text );
                }
                return 0;
            }
        }

        public void OnClosing()
        {
            // Detaches the setup tree from the view as it closes, so the view no longer holds
            // nodes taken from ValidationInfo.
            mView.SetRootSetupNode( null );
        }
    }
}
