/*
 * Mediates between a setup-actions view and the validation model. It builds a tree of editable
 * spreadsheet symbols from the connected InSight's tag map and a tree of setup actions from the
 * validation info. It then turns the user's selections and commands into matching changes on both
 * the model objects and the tree nodes. Setting InSight rebuilds the symbol tree, and setting
 * ValidationInfo rebuilds the setup tree and asks the view to select its first root. The view
 * reports selections back through OnSymbolSelected and OnSetupSelected, and the stored nodes then
 * decide button enabling, the edit control shown, and where add, rename and delete act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.Services;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Validation.Resources;
using Cognex.InSight.Validation.SetupActions;
using SetupAction = Cognex.Telvaren.JobValidation.SetupActions.SetupAction;
using SetupActionFolder = Cognex.Telvaren.JobValidation.SetupActions.SetupActionFolder;
using SetupActionProperty = Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty;
using SetupActionButton = Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// This class is the controller for the user interface defined by ISetupActionsControl. It handles
    /// user input from the view and configures the view appropriately.
    /// </summary>
    internal class SetupActionsController
    {
        /// <summary>
        /// The only channel to the UI: every image list, tree, enable flag and edit control
        /// produced here is pushed out through this view.
        /// </summary>
        private readonly ISetupActionsControl mView;

        /// <summary>
        /// Source of the tag map and result cells that feed the symbol tree, the icon choice and
        /// the default setups.
        /// </summary>
        private SolmetorInSight mInSight;
        private TelvarenValidationInfo mValidationInfo;
        /// <summary>
        /// Top-level symbol nodes last handed to the view; parents hold dotted sub-symbols as
        /// children.
        /// </summary>
        private List<RadTreeNode> mSymbols;
        /// <summary>
        /// Last nodes reported as selected by the view; they stay null until the view calls
        /// OnSymbolSelected or OnSetupSelected.
        /// </summary>
        private RadTreeNode mCurrentSymbolNode;
        private RadTreeNode mCurrentSetupNode;

        #region Constructors

        internal SetupActionsController(ISetupActionsControl view)
        {
            mView = view;

            // Image lists go to the view before any nodes so that node image indexes resolve. With
            // both selections still null, the final call disables all four buttons.
            InitSymbolImages();
            InitSetupImages();
            UpdateButtonEnables();
        }

        #endregion

        #region properties
        internal SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                // Assigning null still rebuilds, sending the view an empty symbol list.
                UpdateSymbolTree();
            }
        }

        internal TelvarenValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            set
            {
                mValidationInfo = value;
                // Rebuilds and reselects the setup tree on every assignment, discarding the view's
                // previous tree.
                UpdateSetups();
            }
        }
        #endregion

        #region symbols methods
        private void InitSymbolImages()
        {
            List<Image> list = new List<Image>();
            // The order here must match GenericSymbolIconIndex, MathSymbolIconIndex and
            // StringSymbolIconIndex (0, 1, 2).
            list.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.spreadsheet_16, false, true));
            list.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.Settings, false, true));
            list.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.TrainModelResult, false, true));

            mView.SetSymbolImages(list);
        }

        /// <summary>
        /// Groups tags on the text before the first dot. Tags "Blob.Count" and "Blob.Score" give
        /// one parent "Blob" with children "Count" and "Score", and "A.B.C" gives parent "A" with
        /// child "B.C". Only tags whose cell exists and is an edit cell are shown.
        /// </summary>
        private void UpdateSymbolTree()
        {
            List<RadTreeNode> list = new List<RadTreeNode>();
            if (InSight != null)
            {
                foreach (SolmetorSymbolicTag tag in new SolmetorSymbolicTagCollection(InSight.GetInternalIsp().EvMessageHandler.TagMapCollection))
                {
                    SolmetorCell cell = InSight.Results.Cells[tag.Location];
                    if (cell != null && cell.IsEditCell)
                    {
                        string symbolName = tag.Name;
                        string subName = null;
                        int index = symbolName.IndexOf('.');
                        if (index != -1)
                        {
                            subName = symbolName.Substring(index + 1);
                            symbolName = symbolName.Substring(0, index);
                        }

                        RadTreeNode parentNode = null;
                        foreach (RadTreeNode n in list)
                        {
                            // Matching uses string.Equals, which is case-sensitive and ordinal, so
                            // "blob" and "Blob" become separate parents.
                            if (n.Text.Equals(symbolName))
                            {
                                parentNode = n;
                                break;
                            }
                        }

                        if (parentNode == null)
                        {                            
                            // A dotted tag creates a placeholder parent with no tag name, which
                            // gets the generic icon and cannot be used to add a setup.
                            parentNode = CreateSymbolNode(symbolName, subName == null ? tag : null);
                            list.Add(parentNode);
                        }
                        else if (subName == null)
                        {
                            // A plain tag that arrives after its dotted children turns the
                            // placeholder into a real symbol, taking its icon and name.
                            parentNode.ImageIndex = GetSymbolImageIndex(tag.Location);
                            parentNode.Tag = tag.Name;
                        }

                        if (subName != null)
                        {
                            RadTreeNode node = CreateSymbolNode(subName, tag);
                            parentNode.Nodes.Add(node);
                        }
                    }
                }
                // Sorting runs once after all tags are grouped, so tag-map order does not affect
                // the displayed order.
                SortDataNodes(list);
            }
            Symbols = list;
        }

        private RadTreeNode CreateSymbolNode(string text, SolmetorSymbolicTag tag)
        {
            // The node's Tag holds the symbol's full name string, which GetSymbol later reads back
            // to build a setup.
            RadTreeNode node = new RadTreeNode(text);
            if (tag != null)
            {
                int index = GetSymbolImageIndex(tag.Location);
                node.ImageIndex = index;
                node.Tag = tag.Name;
            }
            else
            {
                node.ImageIndex = GenericSymbolIconIndex;
            }
            return node;
        }

        private List<RadTreeNode> Symbols
        {
            get { return mSymbols; }
            set
            {
                mSymbols = value;
                mView.SetSymbols(mSymbols);
            }
        }

        /// <summary>
        /// Integer and floating-point cells map to index 1 and string cells to 2. Any other data
        /// type, or a missing cell, keeps the generic index 0.
        /// </summary>
        private int GetSymbolImageIndex(SolmetorCellLocation loc)
        {
            int imageIndex = GenericSymbolIconIndex;
            SolmetorCell cell = InSight.Results.Cells[loc];
            if (cell != null)
            {
                switch (cell.DataType)
                {
                    default:
                        break;
                    case SolmetorCellDataType.FloatingPoint:
                    case SolmetorCellDataType.Integer:
                        imageIndex = MathSymbolIconIndex;
                        break;
                    case SolmetorCellDataType.String:
                        imageIndex = StringSymbolIconIndex;
                        break;
                }
            }
            return imageIndex;
        }

        /// <summary>
        /// Sorts in place and recurses into children. Child collections are copied to a List so
        /// that the same comparer can sort them.
        /// </summary>
        private void SortDataNodes(List<RadTreeNode> list)
        {
            TreeNodeSorter sorter = new TreeNodeSorter();
            list.Sort(sorter);
            foreach (RadTreeNode node in list)
            {
                if (node.Nodes.Count > 0)
                {
                    List<RadTreeNode> nodes = new List<RadTreeNode>();
                    foreach (RadTreeNode n in node.Nodes)
                    {
                        nodes.Add(n);
                    }
                    SortDataNodes(nodes);
                    // Clearing and re-adding puts the children back in the sorted order.
                    node.Nodes.Clear();
                    node.Nodes.AddRange(nodes.ToArray());
                }
            }
        }

        internal void OnSymbolSelected(RadTreeNode selectedNode)
        {
            CurrentSymbolNode = selectedNode;
        }

        private RadTreeNode CurrentSymbolNode
        {
            get { return mCurrentSymbolNode; }
            set
            {
                mCurrentSymbolNode = value;
                UpdateButtonEnables();
            }
        }

        /// <summary>
        /// Returns null for a null node and for placeholder parents, whose Tag is not a string.
        /// That null is what disables Add Setup.
        /// </summary>
        private string GetSymbol(RadTreeNode symbolNode)
        {
            string
                symbol = null;
            if (symbolNode != null)
            {
                symbol = symbolNode.Tag as string;
            }
            return symbol;
        }
        #endregion

        #region Setup methods
        private void InitSetupImages()
        {
            List<Image> list = new List<Image>();
            // This order corresponds to FolderIconIndex 0 and AssertionIconIndex 1.
            list.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.closed_32, false, true));
            list.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.spreadsheet_16, false, true));
            mView.SetSetupImages(list);
        }

        private void UpdateSetups()
        {
            List<
                RadTreeNode> list = TreeNodeFactory.CreateSetupActionNodes(ValidationInfo);
            mView.SetSetupNodes(list);
            RadTreeNode currentNode = null;
            // With an empty list, null is sent as the current setup. Otherwise the first root is
            // expanded and selected.
            if (list.Count > 0)
            {
                currentNode = list[0];
                currentNode.Expand();
            }
            mView.SetCurrentSetup(currentNode);
        }

        /// <summary>
        /// The setter builds an edit control only when the node's Tag is a SetupAction, which
        /// includes folders because SetupActionFolder is assigned to SetupAction variables. Any
        /// other node, or null, sends null and clears the editor.
        /// </summary>
        private RadTreeNode CurrentSetupNode
        {
            get { return mCurrentSetupNode; }
            set
            {
                mCurrentSetupNode = value;
                Control control = null;
                SetupAction setup = GetSetup(mCurrentSetupNode);
                if (setup != null)
                {
                    control = SetupActionControlHelper.CreateEditControl(setup, InSight);
                }
                mView.SetSetupEditControl(control);
                UpdateButtonEnables();
            }
        }

        private void UpdateButtonEnables()
        {
            // Adding a folder needs any selected setup node. Adding a setup also needs a symbol
            // node that carries a tag name. Rename is limited to non-root folders and delete to
            // any non-root node.
            mView.AddFolderEnabled = CurrentSetupNode != null;
            string symbol = GetSymbol(CurrentSymbolNode);
            mView.AddSetupEnabled = symbol != null && CurrentSetupNode != null;
            mView.RenameEnabled = GetSetupFolder(CurrentSetupNode) != null && CurrentSetupNode.Parent != null;
            mView.DeleteEnabled = CurrentSetupNode != null && CurrentSetupNode.Parent != null;
        }

        private SetupAction GetSetup(RadTreeNode node)
        {
            SetupAction action = null;
            if (node != null)
            {
                action = node.Tag as SetupAction;
            }
            return action;
        }

        private SetupActionFolder GetSetupFolder(RadTreeNode node)
        {
            SetupActionFolder folder = null;
            if (node != null)
            {
                folder = node.Tag as SetupActionFolder;
            }
            return folder;
        }

        /// <summary>
        /// Does nothing when the selected symbol is a placeholder or nothing is selected.
        /// </summary>
        internal void OnAddSetup()
        {
            string symbol = GetSymbol(CurrentSymbolNode);
            if (symbol != null)
            {
                SetupAction action = CreateDefaultSetup(symbol);
                AddSetup(action);
            }
        }

        internal void OnAddFolder()
        {
            SetupAction folder = new SetupActionFolder(Resources.Validation.NewFolder);
            AddSetup(folder);
        }

        /// <summary>
        /// When the selection is a folder, the new setup goes inside it. Otherwise it becomes a
        /// sibling, added to the current action's parent folder in the model and to the parent node
        /// in the tree. The new node is then selected.
        /// </summary>
        private void AddSetup(SetupAction setup)
        {
            SetupActionFolder folder = GetSetupFolder(CurrentSetupNode);
            if (folder != null)
            {
                // we're in a folder - add the property underneath this folder
                folder.Add(setup);
                RadTreeNode node = TreeNodeFactory.CreateSetupActionNode(setup);
                CurrentSetupNode.Nodes.Add(node);
                mView.SetCurrentSetup(node);
            }
            else
            {
                // we're a property - add underneath our parent property
                if (CurrentSetupNode == null)
                {
                    // Without a selected setup node there is no place to insert, so the setup is
                    // dropped.
                    return;
                }
                SetupAction current = GetSetup(CurrentSetupNode);
                folder = current != null ? current.Parent : null;
                if (folder != null)
                {
                    folder.Add(setup);
                }
                RadTreeNode parent = CurrentSetupNode.Parent;
                if (parent != null)
                {
                    RadTreeNode node = TreeNodeFactory.CreateSetupActionNode(setup);
                    parent.Nodes.Add(node);
                    mView.SetCurrentSetup(node);
                }
            }
        }

        internal void OnDelete()
        {
            OnDelete(CurrentSetupNode);
        }

        /// <summary>
        /// Root nodes are never removed. For other nodes, the action leaves its model folder and
        /// the node leaves its tree parent.
        /// </summary>
        private void OnDelete(RadTreeNode node)
        {
            if (node != null && node.Parent != null)
            {
                SetupAction setup = GetSetup(node);
                SetupActionFolder folder = setup.Parent;
                RadTreeNode parent = node.Parent;
                if (folder != null)
                {
                    folder.Remove(setup);
                }
                if (parent != null)
                {
                    parent.Nodes.Remove(node);
                }
            }
        }

        internal void OnSetupSelected(RadTreeNode selectedNode)
        {
            CurrentSetupNode = selectedNode;
        }

        /// <summary>
        /// Looked up anew from the InSight on every access, and null when no InSight is set.
        /// </summary>
        private ITelvarenVisionValidationService VisionValidationService
        {
            get
            {
                if (InSight == null)
                {
                    return null;
                }
                return InSight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }
        }
        /// <summary>
        /// Looks up the symbol by full tag name. Button cells yield a SetupActionButton and other
        /// edit cells a SetupActionProperty, both named after the tag. The result is null when the
        /// tag is unknown or its cell is not an edit cell.
        /// </summary>
        private SetupAction CreateDefaultSetup(string tag)
        {
            SetupAction setup = null;
            SolmetorSymbolicTag symbolicTag = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
            if (symbolicTag != null)
            {
                SolmetorCell cell = InSight.Results.Cells[symbolicTag.Location];
                if (cell.IsEditCell)
                {
                    if (cell is SolmetorCellButton)
                    {
                        SetupActionButton action = new SetupActionButton(tag, VisionValidationService);
                        action.Name = tag;
                        setup = action;
                    }
                    else
                    {
                        SetupActionProperty action = new SetupActionProperty(tag, VisionValidationService);
                        action.Name = tag;
                        setup = action;
                    }
                }
            }

            return setup;
        }

        /// <summary>
        /// Only non-root nodes whose Tag implements ITelvarenValidationName enter label editing.
        /// </summary>
        internal void OnRename(RadTreeNode node)
        {
            if (node != null && node.Parent != null && node.Tag is ITelvarenValidationName)
            {
                node.BeginEdit();
            }
        }

        /// <summary>
        /// The return value is inverted: true means the edit is refused and the old text kept,
        /// which happens for an empty name or a node without ITelvarenValidationName. False means the
        /// name was stored.
        /// </summary>
        internal bool OnRename(RadTreeNode node, string newName)
        {
            bool rename = true;
            if (!string.IsNullOrEmpty(newName))
            {
                if (node != null)
                {
                    ITelvarenValidationName name = node.Tag as ITelvarenValidationName;
                    if (name != null)
                    {
                        name.Name = newName;
                        rename = false;
                    }
                }
            }
            return rename;
        }

        /// <summary>
        /// Delete and F2 act on the current setup node and do not consult the button enable flags.
        /// The root checks in OnDelete and OnRename still apply, and other keys are ignored.
        /// </summary>
        internal void OnKeyDown(Keys keyCode)
        {
            switch(keyCode)
            {
                case Keys.Delete:
                    OnDelete(CurrentSetupNode);
                    break;
                case Keys.F2:
                    OnRename(CurrentSetupNode);
                    break;
            }

        }

        #endregion
		#region treenodesorter
        private class TreeNodeSorter : IComparer<RadTreeNode>
        {
            /// <summary>
            /// Compares node text with string.CompareTo, which is culture-sensitive. A null on
            /// either side compares as equal.
            /// </summary>
            public int Compare(RadTreeNode xnode, RadTreeNode ynode)
            {
                if (xnode != null && ynode != null)
                {
                    return xnode.Text.CompareTo(ynode.Text);
                }
                return 0;
            }
        }
        #endregion

		#region globals
        /// <summary>
        /// Positions in the symbol image list built by InitSymbolImages.
        /// </summary>
        private const int GenericSymbolIconIndex = 0;
        private const int MathSymbolIconIndex = 1;
        private const int StringSymbolIconIndex = 2;

        /// <summary>
        /// Positions in the setup image list built by InitSetupImages.
        /// </summary>
        private const int FolderIconIndex = 0;
        private const int AssertionIconIndex = 1;
        #endregion

        #region Closing
        /// <summary>
        /// Clears the view's setup tree. The symbol tree and the stored selections are left as they
        /// are.
        /// </summary>
        public void OnClosing()
        {
            mView.SetSetupNodes(null);
        }
        #endregion
    }
}
