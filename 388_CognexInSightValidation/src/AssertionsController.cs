/*
 * Connects an IAssertionsView to two trees. One is a symbol tree built from the tag map of the
 * current InSight object; the other is the assertion tree rooted at ValidationInfo.Tests. The
 * On... methods change the symbol selection or the assertion folders. The CurrentSymbolNode and
 * CurrentAssertionNode setters push the selected node, its edit control, its type index and the
 * button states back to the view. InSight must be set before assertions are created, since
 * creating them reads cells through it, and ValidationInfo must be set before assertion actions,
 * since it supplies the root.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Validation
{
    class AssertionsController
    {
        // Generic symbol icons
        private const int GenericSymbolIconIndex = 0;
        /// <summary>
        /// Together with the generic index 0, these positions follow the order in which
        /// InitSymbolImages adds images: cell, palette, text.
        /// </summary>
        private const int MathSymbolIconIndex = 1;
        private const int StringSymbolIconIndex = 2;

        // Assertion icons
        private const int FolderIconIndex = 0;
        /// <summary>
        /// Uses the same numbering as Assertion's protected icon constants: folder at 0 and cell at
        /// 1, as added in InitAssertionImages.
        /// </summary>
        private const int AssertionIconIndex = 1;

        private IAssertionsView mView;
        private SolmetorInSight mInSight;
        private ValidationInfo mValidationInfo;
        private List<TreeNode> mSymbols;
        private TreeNode mCurrentSymbolNode;
        private TreeNode mRootAssertionNode;
        private TreeNode mCurrentAssertionNode;
        /// <summary>
        /// The type list, mAssertionTypeLUT (Type to index) and mAssertionIndexLUT (index to Type)
        /// share one numbering, set in AddAssertionType. That numbering is also the order of the
        /// choices handed to the view.
        /// </summary>
        private List<string> mAssertionTypes = new List<string>();
        private Hashtable mAssertionTypeLUT = new Hashtable();
        private Hashtable mAssertionIndexLUT = new Hashtable();

        /// <summary>
        /// Image lists and type names are pushed to the view first. Adding and deleting stay
        /// disabled until a tagged symbol or a non-root assertion is selected.
        /// </summary>
        internal AssertionsController(IAssertionsView view)
        {
            mView = view;

            // Initialize the image list
            InitSymbolImages();

            InitAssertionImages();

            InitAssertionTypes();

            mView.AddAssertionEnabled = false;
            mView.DeleteEnabled = false;
        }

        internal SolmetorInSight InSight
        {
            get { return mInSight; }
            // Rebuilds the symbol tree immediately; a null InSight yields an empty symbol list.
            set
            {
                mInSight = value;
                UpdateSymbolTree();
            }
        }

        #region Symbol Management

        internal ValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            // Re-roots the assertion tree and resets the selection to the root. The value must not
            // be null, because its Tests is read at once.
            set
            {
                mValidationInfo = value;
                UpdateAssertions();
            }
        }

        private void InitSymbolImages()
        {
            List<Image> master = new List<Image>();

            master.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.Cell, false));
            master.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.ColorPalette, false));
            master.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.Text, false));
            mView.SetSymbolImages(master);
        }

        /// <summary>
        /// Groups tags by the text before the first dot: "Job.Exposure" becomes child "Exposure"
        /// under top-level "Job", and "A.B.C" becomes child "B.C" under "A". A dotless tag such as
        /// "Job" gives the group node its own icon and tag name, whether it arrives before or after
        /// the dotted tags. A group created only from dotted names keeps the generic icon and no
        /// tag, so it cannot be chosen for an assertion.
        /// </summary>
        private void UpdateSymbolTree()
        {
            List<TreeNode> master = new List<TreeNode>();

            if (this.InSight != null)
            {
                SolmetorSymbolicTagCollection tags = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                foreach (SolmetorSymbolicTag tag in tags)
                {
                    string text = tag.Name;
                    string subText = null;
                    int split = text.IndexOf('.');
                    if (split != -1)
                    {
                        subText = text.Substring(split + 1);
                        text = text.Substring(0, split);
                    }

                    TreeNode node = null;
                    foreach (TreeNode n in master)
                    {
                        if (n.Text.Equals(text))
                        {
                            node = n;
                            break;
                        }
                    }

                    if (node == null)
                    {
                        node = CreateSymbolNode(text, subText == null ? tag : null);
                        master.Add(node);
                    }
                    else if (subText == null)
                    {
                        node.ImageIndex = node.SelectedImageIndex = GetSymbolImageIndex(tag.Location);
                        node.Tag = tag.Name;
                    }
                    if (subText != null)
                    {
                        TreeNode childNode = CreateSymbolNode(subText, tag);
                        node.Nodes.Add(childNode);
                    }
                }
                SortDataNodes(master);
            }

            Symbols = master;
        }

        /// <summary>
        /// A node without a tag gets the generic icon and a null Tag, so GetSymbol returns null for
        /// it.
        /// </summary>
        private TreeNode CreateSymbolNode(string text, SolmetorSymbolicTag tag)
        {
            TreeNode node = new TreeNode(text);
            if (tag != null)
            {
                int iconIndex = GetSymbolImageIndex(tag.Location);
                node.ImageIndex = iconIndex;
                node.SelectedImageIndex = iconIndex;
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
            get { return mSymbols; }
            set
            {
                mSymbols = value;
                mView.SetSymbols(mSymbols);
            } 
        }
     
        /// <summary>
        /// Integer and float cells get the math icon and string cells the text icon. Other data
        /// types, and locations with no cell, fall back to the generic icon.
        /// </summary>
        private int GetSymbolImageIndex(SolmetorCellLocation loc)
        {
            int iconIndex = GenericSymbolIconIndex;
            SolmetorCell cell = this.InSight.Results.Cells[loc];
            if (cell != null)
            {
                switch (cell.DataType) 
                {
                    case SolmetorCellDataType.Integer:
                    case SolmetorCellDataType.Float:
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
        /// TreeNodeCollection has no sort. Each node's children are therefore copied to a list,
        /// sorted recursively, then cleared and re-added in order, while the top-level list is
        /// sorted in place.
        /// </summary>
        private void SortDataNodes(List<TreeNode> list)
        {
            // Sort the list
            TreeNodeSorter sorter = new TreeNodeSorter();
            list.Sort(sorter);

            // Recurse through each node sorting child nodes
            foreach (TreeNode node in list)
            {
                if (node.Nodes.Count > 0)
                {
                    List<TreeNode> nodeList = new List<TreeNode>();
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        nodeList.Add(childNode);
                    }
                    SortDataNodes(nodeList);
                    node.Nodes.Clear();
                    node.Nodes.AddRange(nodeList.ToArray());
                }
            }
        }

        internal void OnSymbolSelected(TreeNode selectedNode)
        {
            CurrentSymbolNode = selectedNode;
        }

        /// <summary>
        /// Adding an assertion is enabled only when the selected node carries a tag name. Bare
        /// group nodes and a null selection disable it.
        /// </summary>
        private TreeNode CurrentSymbolNode
        {
            get { return mCurrentSymbolNode; }
            set
            {
                mCurrentSymbolNode = value;
                string symbol = GetSymbol(mCurrentSymbolNode);
                mView.AddAssertionEnabled = symbol != null;
            }
        }

        private string GetSymbol(TreeNode symbolNode)
        {
            string symbol = null;
            if (symbolNode != null)
            {
                symbol = symbolNode.Tag as string;
            }
            return symbol;
        }
        private class TreeNodeSorter : IComparer<TreeNode>
        {
            #region IComparer<TreeNode> Members

            /// <summary>
            /// Orders nodes by text using culture-sensitive string comparison; a null on either
            /// side counts as equal.
            /// </summary>
            public int Compare(TreeNode xnode, TreeNode ynode)
            {
                if (xnode != null && ynode != null)
                {
                    return xnode.Text.CompareTo(ynode.Text);
                }
                return 0;
            }

            #endregion
        }

        #endregion

        #region Assertion Management

        private void InitAssertionImages()
        {
            List<Image> master = new List<Image>();

            master.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.AssertionFolder, false));
            master.Add((Image)ExplorerImageList.GetIcon(ExplorerIcons.Cell, false));
            mView.SetAssertionImages(master);
        }

        /// <summary>
        /// Instances are built only to read each TestName. Registration order fixes the indices:
        /// IsEqual 0, IsGreaterThan 1, IsLessThan 2, IsInRange 3, IsTrue 4.
        /// </summary>
        private void InitAssertionTypes()
        {
            AddAssertionType(new IsEqual().TestName, typeof(IsEqual));
            AddAssertionType(new IsGreaterThan().TestName, typeof(IsGreaterThan));
            AddAssertionType(new IsLessThan().TestName, typeof(IsLessThan));
            AddAssertionType(new IsInRange().TestName, typeof(IsInRange));
            AddAssertionType(new IsTrue().TestName, typeof(IsTrue));

            mView.SetAssertionTypes(mAssertionTypes);
        }

        /// <summary>
        /// Swaps the selected assertion for a new one of the chosen type with the same name and
        /// tag, at the same position in its folder. Nothing happens with no selection or with the
        /// root selected. index must be one of the registered indices. Each case sets its own
        /// defaults, such as 0 for IsGreaterThan and 100 for IsLessThan.
        /// </summary>
        internal void OnAssertionTypeChanged(int index)
        {
            if (CurrentAssertionNode != null && CurrentAssertionNode != RootAssertionNode)
            {
                Assertion oldAssertion = Assertion.GetAssertion(CurrentAssertionNode);
                if (oldAssertion != null)
                {
                    Assertion assertion = null;
                    Type t = (Type)mAssertionIndexLUT[index];
                    // Matching is on the full type name, so a renamed class or namespace falls
                    // through, leaves assertion null, and no replacement is made.
                    switch (t.ToString())
                    {
                        case "Cognex.InSight.Validation.Assertions.IsEqual":
                            assertion = new IsEqual(oldAssertion.Name, oldAssertion.Tag, this.InSight);
                            break;
                        case "Cognex.InSight.Validation.Assertions.IsGreaterThan":
                            assertion = new IsGreaterThan(oldAssertion.Name, oldAssertion.Tag, 0.0f);
                            break;
                        case "Cognex.InSight.Validation.Assertions.IsLessThan":
                            assertion = new IsLessThan(oldAssertion.Name, oldAssertion.Tag, 100.0f);
                            break;
                        case "Cognex.InSight.Validation.Assertions.IsInRange":
                            assertion = new IsInRange(oldAssertion.Name, oldAssertion.Tag, this.InSight);
                            break;
                        case "Cognex.InSight.Validation.Assertions.IsTrue":
                            assertion = new IsTrue(oldAssertion.Name, oldAssertion.Tag);
                            break;
                    }

                    AssertionFolder parent = oldAssertion.Parent;
                    if (parent != null && assertion != null)
                    {
                        int startIndex = parent.Assertions.IndexOf(oldAssertion);
                        // Removing before inserting lets the new item keep the same name, because
                        // AdjustName only checks items still in the list. ChildRemoved and then
                        // ChildAdded are raised, in that order.
                        parent.Assertions.Remove(oldAssertion);
                        parent.Assertions.Insert(startIndex, assertion);
                        // Reselecting refreshes the view's edit control and type choice for the
                        // new instance.
                        CurrentAssertionNode = assertion.Node;
                    }
                }          
            }
        }

        /// <summary>
        /// Taking the count before adding makes the text's list position, the Type key's value and
        /// the index key equal. Hashtable.Add throws if a type is registered twice.
        /// </summary>
        private void AddAssertionType(string text, Type type)
        {
            int i = mAssertionTypes.Count;
            mAssertionTypes.Add(text);
            mAssertionTypeLUT.Add(type, i);
            mAssertionIndexLUT.Add(i, type);
        }

        private void UpdateAssertions()
        {
            // The root is the Tests object's own TreeNode, so the view displays the same node tree
            // that the assertion objects keep in sync.
            RootAssertionNode = this.ValidationInfo.Tests.Node;
            CurrentAssertionNode = RootAssertionNode;
        }

        private TreeNode RootAssertionNode
        {
            get { return mRootAssertionNode; }
            set
            {
                mRootAssertionNode = value;
                mView.SetRootAssertionNode(mRootAssertionNode);
            }
        }
 
        private TreeNode CurrentAssertionNode
        {
            get { return mCurrentAssertionNode; }
            // Every selection change passes through here. Delete is allowed for any selection
            // except none and the root. Types missing from mAssertionTypeLUT, such as
            // AssertionFolder, give index -1, which disables the type selector. Folder creation is
            // enabled only while a folder is selected.
            set
            {
                mCurrentAssertionNode = value;
                mView.SetCurrentAssertion(mCurrentAssertionNode);
                mView.DeleteEnabled = mCurrentAssertionNode != null && mCurrentAssertionNode != RootAssertionNode; 
                Control c = null;
                int index = -1;
                bool isFolder = false;
                Assertion assertion = Assertion.GetAssertion(mCurrentAssertionNode);
                if (assertion != null)
                {
                    c = assertion.GetEditControl(this.InSight);
                    object o = mAssertionTypeLUT[assertion.GetType()];
                    if (o != null)
                    {
                        index = (int)o;
                    }
                    isFolder = (assertion is AssertionFolder);
                }
                mView.SetAssertionType(index);
                mView.AssertionTypeEnabled = index != -1;
                mView.SetAssertionEditControl(c);
                mView.AddFolderEnabled = isFolder;
            }
        }

        /// <summary>
        /// Nothing is added when no tagged symbol is selected, or when CreateDefaultAssertion finds
        /// no matching cell kind. Otherwise the new assertion is placed by AddAssertion and then
        /// selected.
        /// </summary>
        internal void OnAddAssertion()
        {
            string symbol = GetSymbol(CurrentSymbolNode);
            if (symbol != null)
            {
                Assertion assertion = CreateDefaultAssertion(symbol);
                if (assertion != null)
                {
                    AddAssertion(assertion);
                    CurrentAssertionNode = assertion.Node;
                }
            }
        }

        /// <summary>
        /// Walks both levels of the symbol tree and adds an IsEqual check for each qualifying
        /// editable cell. All of them go into the same folder, because the selection does not
        /// change during the loop, and repeated names receive numeric suffixes from the collection.
        /// The selected node is expanded afterwards so the new entries are visible. Symbols must
        /// already be built, which happens when InSight is set.
        /// </summary>
        internal void OnAddSettings()
        {
            for (int i = 0; i < Symbols.Count; i++)
            {
                TreeNode node = Symbols[i];
                Assertion assertion = CreateSettingAssertion(node);
                if (assertion != null)
                {
                    AddAssertion(assertion);
                }

                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    TreeNode childNode = node.Nodes[j];
                    assertion = CreateSettingAssertion(childNode);
                    if (assertion != null)
                    {
                        AddAssertion(assertion);
                    }
                }
            }
            if (!CurrentAssertionNode.IsExpanded)
            {
                CurrentAssertionNode.Expand();
            }
        }

        /// <summary>
        /// Editable cells qualify, except edit-graphic and button cells. The symbol serves as both
        /// the name and the tag.
        /// </summary>
        private Assertion CreateSettingAssertion(TreeNode node)
        {
            Assertion assertion = null;
            string symbol = GetSymbol(node);
            if (symbol != null)
            {
                SolmetorSymbolicTag tag = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[symbol];
                if (tag != null)
                {
                    SolmetorCell cell = this.InSight.Results.Cells[tag.Location];
                    if (cell != null && cell.IsEditCell && !(cell is SolmetorCellEditGraphic) && !(cell is SolmetorCellButton))
                    {
                        assertion = new IsEqual(symbol, symbol, this.InSight);
                    }
                }
            }
            return assertion;
        }

        internal void OnAddFolder()
        {
            // A second folder added to the same parent becomes "New Folder_1", then "New
            // Folder_2", through the collection's name adjustment.
            Assertion folder = new AssertionFolder("New Folder");
            AddAssertion(folder);
            CurrentAssertionNode = folder.Node;
        }

        /// <summary>
        /// Adds into the selected folder, or beside the selected assertion in its parent when the
        /// selection is not a folder. No selection means the root. A selected assertion with no
        /// parent receives nothing.
        /// </summary>
        private void AddAssertion(Assertion assertion)
        {
            if (CurrentAssertionNode == null)
            {
                CurrentAssertionNode = RootAssertionNode;
            }
            
            AssertionFolder folder = AssertionFolder.GetAssertionFolder(CurrentAssertionNode);
            if (folder != null)
            {
                folder.Assertions.Add(assertion);
            }
            else
            {
                Assertion a = Assertion.GetAssertion(CurrentAssertionNode);
                folder = a.Parent;
                if (folder != null)
                {
                    folder.Assertions.Add(assertion);
                }
            }

        }

        /// <summary>
        /// Removing through the parent's collection also detaches the node from the tree and raises
        /// ChildRemoved up the chain. The root is never deleted.
        /// </summary>
        internal void OnDelete()
        {
            if (CurrentAssertionNode != null && CurrentAssertionNode != RootAssertionNode)
            {
                Assertion assertion = Assertion.GetAssertion(CurrentAssertionNode);
                AssertionFolder folder = assertion.Parent;
                folder.Assertions.Remove(assertion);
            }
        } 

        internal void OnAssertionSelected(TreeNode selectedNode)
        {
            CurrentAssertionNode = selectedNode;
        }

        /// <summary>
        /// Picks the check from the cell kind. Editable and string cells get IsEqual. A float cell
        /// whose format has no decimal places and whose value is 0 or 1 gets IsTrue; other floats,
        /// and floats without a cell tag, get IsInRange. Example: value 1 with 0 decimals gives
        /// IsTrue, while 1 with 2 decimals, or 5 with 0 decimals, gives IsInRange. Other cells, and
        /// unknown tags, return null.
        /// </summary>
        private Assertion CreateDefaultAssertion(string tag)
        {
            Assertion assertion = null;
            SolmetorSymbolicTag symTag = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
            if (symTag != null)
            {
                SolmetorCell cell = this.InSight.Results.Cells[symTag.Location];
                if (cell != null && cell.IsEditCell) 
                {
                    assertion = new IsEqual(tag, tag, this.InSight);
                }
                else if (cell is SolmetorCellString)
                {
                    assertion = new IsEqual(tag, tag, this.InSight);
                }
                else if (cell is SolmetorCellFloat) 
                {
                    SolmetorCellTag cellTag = this.InSight.GetInternalIsp().TagHandler.CellTags[cell.Location];
                    if (cellTag != null)
                    {
                        SolmetorCellFloat tempCell = cell as SolmetorCellFloat;
                        float dataVal = tempCell.Value;
                        SolmetorCellFormat rawFormat = SolmetorCellFormat.FromTag(cellTag);
                        if (rawFormat.DecimalPlaces == 0 && (dataVal == 0 || dataVal == 1))
                        {
                            assertion = new IsTrue(tag, tag);
                        }
                        else 
                        {
                            assertion = new IsInRange(tag, tag, this.InSight);
                        }
                    }
                    else
                    {
                        assertion = new IsInRange(tag, tag, this.InSight);
                    }
                }
            }
            return assertion;
        }

        /// <summary>
        /// Only asks the view to start label editing; the name itself is changed in the overload
        /// below.
        /// </summary>
        internal void OnRename(TreeNode node)
        {
            if (node != null && node != RootAssertionNode)
            {
                IValidationName itemToRename = node.Tag as IValidationName;
                if (itemToRename != null)
                {
                    mView.RenameAssertion();
                }
            }
        }

        /// <summary>
        /// Returns true on failure. An empty name, a null node, the root, or a node whose Tag is
        /// not an IValidationName leaves the name untouched.
        /// </summary>
        internal bool OnRename(TreeNode node, string newName)
        {
            bool fail = true;
            if (!String.IsNullOrEmpty(newName) && node != null && node != RootAssertionNode)
            {
                IValidationName item = node.Tag as IValidationName;
                if (item != null)
                {
                    item.Name = newName;
                    fail = false;
                }
            }
            return fail;
        }

        #endregion

        /// <summary>
        /// Clears the view's root so the view stops displaying the assertion tree.
        /// </summary>
        public void OnClosing()
        {
            mView.SetRootAssertionNode(null);
        }
    }
}
