/*
 * Mediates between an IValidationView and the connected InSight job for defining assertions. It
 * lists the assertion types and builds a sorted two-level symbol tree from every tag name. When a
 * leaf symbol is selected, it creates a default assertion suited to that cell's type and shows its
 * edit control. It also keeps a results tree's check boxes and icons consistent between top-level
 * nodes and their children, loads the job file named in a results node's tool tip and handles
 * choosing the image folder. The view reports user actions through the On... methods, and
 * CurrentAssertion's setter keeps the type selector and edit panel in step with the selected
 * assertion.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Validation.Assertions;
using System.IO;

namespace Cognex.InSight.Validation
{
    public class ValidationController
    {
        /// <summary>
        /// Type codes for CreateAssertion(int, string). Their values are the positions of the
        /// labels built in the constructor.
        /// </summary>
        private const int CreateIsInRangeAssertion = 0;
        private const int CreateBoolAssertion = 1;
        private const int CreateIsLessThanAssertion = 2;
        private const int CreateStringAssertion = 3;
        private const int CreateIsEqualAssertion = 4;

        private IValidationView mView;
        private SolmetorInSight mInSight;
        private string mPlaybackFolder;
        private ValidationInfo mValidationInfo;
        /// <summary>
        /// False while this class itself changes check boxes, so the resulting check-change events
        /// are ignored instead of re-entering the cascade.
        /// </summary>
        private bool mUpdateResultsNodes = true;
        private Assertion mCurrentAssertion;

        public ValidationController( IValidationView view )
        {
            mView = view;
            List<string> Types = new List<string>();
            // Label order matters: positions 0 to 4 line up with the Create constants and with the
            // TypeIndex values set in CurrentAssertion.
            Types.Add( "Is In Range" );
            Types.Add( "Is True" );
            Types.Add( "Is Less Than" );
            Types.Add( "Is Greater Than" );
            Types.Add( "Is Match" );
            mView.SetAssertionTypes( Types );
            mView.AssertionTypeIndex = 0;
            mView.RemoveImageEnabled = false;

            // Runs the setter so the type selector starts disabled and no edit control is shown.
            CurrentAssertion = null;
        }

        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
                // Assigning null leaves the previously built tree in the view.
                if (mInSight != null)
                {
                    UpdateSymbolTree();
                }
            }
        }

        public string PlaybackFolder
        {
            get
            {
                return mPlaybackFolder;
            }
            set
            {
                mPlaybackFolder = value;
                // The field keeps any value, but the view receives the path only when it exists as
                // a directory.
                if (Directory.Exists(mPlaybackFolder))
                {
                    mView.ImageFolderPath = mPlaybackFolder;
                }
            }
        }

        public ValidationInfo ValidationInfo
        {
            get
            {
                return mValidationInfo;
            }
            set
            {
                mValidationInfo = value;
                // Both lists are rebuilt from scratch on every assignment.
                mView.SetAssertions( GetAssertions(), null );
                mView.SetImageFiles( GetFileNodes() );
            }
        }

        private void UpdateSymbolTree()
        {
            List<TreeNode> tree = new List<TreeNode>();

            // Every tag gets a node, whatever its cell. Nodes carry no Tag, so
            // OnSymbolNodeSelected rebuilds the name from FullPath. Names split at the first dot,
            // so "Job.Exposure" becomes "Exposure" under "Job".
            SolmetorSymbolicTagCollection Tags = new SolmetorSymbolicTagCollection( mInSight.GetInternalIsp().EvMessageHandler.TagMapCollection );
            foreach (SolmetorSymbolicTag Tag in Tags)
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
                    CategoryNode = new TreeNode( Category );
                    tree.Add( CategoryNode );
                }

                if (Symbol != null)
                {
                    TreeNode SymbolNode = new TreeNode( Symbol );
                    CategoryNode.Nodes.Add( SymbolNode );
                }
            }
            SortDataNodes( tree );

            mView.SetNodes( tree );
        }

        /// <summary>
        /// Sorts the list in place, then each node's children at every depth through a copied list
        /// that is re-added after sorting.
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

        private List<TreeNode> GetFileNodes()
        {
            List<TreeNode> list = new List<TreeNode>();
            return list;
        }

        private List<TreeNode> GetAssertions()
        {
            List<TreeNode> list = new List<TreeNode>();
            return list;
        }

        private List<ListViewItem> GetImageAssertionListItems(string imageFileName)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            return items;
        }

        /// <summary>
        /// Entering the symbol tree clears the assertion list's selection and the current
        /// assertion, and entering the list clears the tree's selection. Only one of the two holds
        /// a selection at a time.
        /// </summary>
        public void OnTreeViewEnter()
        {
            mView.ClearAssertionSelection();
            CurrentAssertion = null;
        }

        public void OnAssertionListEnter()
        {
            mView.ClearSymbolSelection();
        }

        private Assertion CurrentAssertion
        {
            get
            {
                return mCurrentAssertion;
            }
            set
            {
                // The old assertion's Changed handler is removed before switching, so an assertion
                // no longer shown stops notifying this controller. A new delegate for the same
                // method and target removes the earlier one.
                if (mCurrentAssertion != null)
                {
                    mCurrentAssertion.Changed -= new EventHandler( mCurrentAssertion_Changed );
                }
                mCurrentAssertion = value;
                Control EditControl = null;
                int TypeIndex = 0;
                if (mCurrentAssertion != null)
                {
                    EditControl = mCurrentAssertion.GetEditControl( InSight );
                    mCurrentAssertion.Changed += new EventHandler( mCurrentAssertion_Changed );
                    // Maps the concrete type back to its label position. Any other type leaves
                    // index 0.
                    if (mCurrentAssertion is IsInRange)
                    {
                        TypeIndex = 0;
                    }
                    else if (mCurrentAssertion is IsTrue)
                    {
                        TypeIndex = 1;
                    }
                    else if (mCurrentAssertion is IsLessThan)
                    {
                        TypeIndex = 2;
                    }
                    else if (mCurrentAssertion is IsGreaterThan)
                    {
                        TypeIndex = 3;
                    }
                    else if (mCurrentAssertion is IsEqual)
                    {
                        TypeIndex = 4;
                    }
                    mView.AssertionTypeIndex = TypeIndex;
                }
                // The selector is usable only while an assertion is shown. With none, the edit
                // panel is cleared with null.
                mView.AssertionTypeEnabled = (mCurrentAssertion != null);
                mView.SetAssertionEditControl( EditControl );
            }
        }

        private void mCurrentAssertion_Changed( object sender, EventArgs e )
        {
            Assertion assert = sender as Assertion;
        }

        public void OnAssertionSelected( TreeNode node )
        {
            // Only a cleared selection is handled here. A non-null node leaves the current
            // assertion unchanged.
            if (node == null)
            {
                CurrentAssertion = null;
            }
        }

        public void OnAssertionTypeChanged(int index)
        {
        }

        public void OnSymbolNodeSelected( TreeNode node )
        {
            Assertion Assert = null;
            // Only leaves get an assertion, and selecting a category with children clears it.
            // FullPath joins texts with the tree view's PathSeparator, so the tag lookup in
            // CreateAssertion matches only when that separator is a dot, as "Job" + "Exposure" to
            // "Job.Exposure".
            if (node.Nodes.Count == 0)
            {
                string tag = node.FullPath;
                Assert = CreateAssertion( tag );
            }
            CurrentAssertion = Assert;
        }

        /// <summary>
        /// Picks a type from the cell. String and edit-string cells give IsEqual, and check boxes
        /// give IsTrue. Float cells formatted with zero decimals whose current value is 0 or 1 also
        /// give IsTrue. Everything else, including unknown tags, falls back to 0, IsInRange. For
        /// example, a zero-decimal float holding 1 gives IsTrue, and one holding 5 gives IsInRange.
        /// </summary>
        private Assertion CreateAssertion( string tag )
        {
            int type = 0;
            SolmetorSymbolicTag symbol = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
            if (symbol != null)
            {
                Cell.SolmetorCell cell = InSight.Results.Cells[symbol.Location];
                if (cell is Cell.SolmetorCellString || cell is Cell.SolmetorCellEditString)
                {
                    type = CreateIsEqualAssertion;
                }
                else if (cell is Cell.SolmetorCellCheckBox)
                {
                    type = CreateBoolAssertion;
                }
                else if (cell is Cell.SolmetorCellFloat)
                {
                    Internal.SolmetorCellTag cellTag = InSight.GetInternalIsp().TagHandler.CellTags[cell.Location];
                    if (cellTag != null)
                    {
                        Cell.SolmetorCellFloat floatCell = cell as Cell.SolmetorCellFloat;
                        float value = floatCell.Value;

                        Internal.SolmetorCellFormat tagFormat = Internal.SolmetorCellFormat.FromTag( cellTag );
                        if (tagFormat.DecimalPlaces == 0) // no decimal places so it must be an integer
                        {
                            if (value == 0 || value == 1)
                            {
                                type = CreateBoolAssertion;
                            }
                        }
                    }
                }
            }

            return CreateAssertion( type, tag );
        }

        /// <summary>
        /// An index outside 0 to 4 returns null. Otherwise the new assertion is tied to the tag
        /// name.
        /// </summary>
        private Assertion CreateAssertion( int index, string tag )
        {
            Assertion Assert = null;
            switch (index)
            {
                case CreateIsInRangeAssertion: Assert = new IsInRange(); break;
                case CreateBoolAssertion: Assert = new IsTrue(); break;
                case CreateIsLessThanAssertion: Assert = new IsLessThan(); break;
                case CreateStringAssertion: Assert = new IsGreaterThan(); break;
                case CreateIsEqualAssertion: Assert = new IsEqual(); break;
            }
            if (Assert != null)
            {
                Assert.Tag = tag;
            }
            return Assert;
        }

        public void OnAssertionAdd()
        {
        }

        public void OnAssertionDelete()
        {
            Assertion assert = CurrentAssertion;
        }

        public void OnAssertionRename( string oldName, string newName )
        {
        }

        public void OnResultsNodeCheckChanged(TreeNode node)
        {
            if (mUpdateResultsNodes)
            {
                // For a level 0 node, its check is copied to every child with change events muted,
                // and each child is processed as if checked by hand. The node then recomputes its
                // own icon and check from its children. A deeper node's change updates only its
                // parent.
                if (node.Level == 0)
                {
                    mUpdateResultsNodes = false;

                    foreach (TreeNode child in node.Nodes)
                    {
                        if (child.Checked != node.Checked)
                        {
                            child.Checked = node.Checked;
                        }
                        AssertionNodeChecked( child );
                    }

                    mUpdateResultsNodes = true;

                    UpdateParentNode( node );
                }
                else
                {
                    AssertionNodeChecked( node );

                    UpdateParentNode( node.Parent );
                }
            }
        }

        private void AssertionNodeChecked( TreeNode assertionNode )
        {
        }

        public void OnResultsNodeDoubleClick( TreeNode node )
        {
        }

        /// <summary>
        /// The parent takes the highest icon index among its children, so children with 1, 2 and 1
        /// give 2. It is checked only when all children are: 2 of 3 checked leaves it unchecked,
        /// and a node with no children is never checked.
        /// </summary>
        private void UpdateParentNode( TreeNode parent )
        {
            int passedCount = 0;
            int imageIndex = 0;
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Checked)
                {
                    ++passedCount;
                }
                if ( node.ImageIndex > imageIndex )
                {
                    imageIndex = node.ImageIndex;
                }
            }
            parent.ImageIndex = imageIndex;
            parent.SelectedImageIndex = parent.ImageIndex;
            bool check = passedCount == parent.Nodes.Count && parent.Nodes.Count > 0;
            if (check != parent.Checked)
            {
                // Muting the flag keeps the check event this assignment can raise from re-entering
                // OnResultsNodeCheckChanged.
                mUpdateResultsNodes = false;
                parent.Checked = check;
                mUpdateResultsNodes = true;
            }
        }

        public void OnBrowseForImages()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = mView.ImageFolderPath;
            // The dialog result isn't checked. Whatever SelectedPath holds afterwards becomes the
            // view's folder path.
            dialog.ShowDialog();
            mView.ImageFolderPath = dialog.SelectedPath;
        }

        public void OnAddImages()
        {
        }

        public void OnResultsNodeSelected( TreeNode node )
        {
            // A child node stands for its parent, whose ToolTipText holds a job file path. The job
            // is sent through SendLoadBuf only if that file exists, while Remove is enabled either
            // way.
            if (node.Level == 1)
            {
                node = node.Parent;
            }
            string job = node.ToolTipText;
            if (System.IO.File.Exists( job ))
            {
                this.InSight.GetInternalIsp().SendLoadBuf( job );
            }

            mView.RemoveImageEnabled = true;
        }

        public void OnRemoveImage( TreeNode node )
        {
            if (node != null)
            {
                if (node.Level == 1)
                {
                    node = node.Parent;
                }
                // Remove is disabled again and the image list is rebuilt from GetFileNodes.
                mView.RemoveImageEnabled = false;
                mView.SetImageFiles( GetFileNodes() );
            }
        }

        /// <summary>
        /// Sorts tree nodes by their text.
        /// </summary>
        private class TreeNodeSorter : IComparer<TreeNode>
        {
            public int Compare( TreeNode xnode, TreeNode ynode )
            {
                // A null on either side counts as equal. Otherwise the Text values are compared
                // with culture-aware string comparison.
                if (xnode != null && ynode != null)
                {
                    return xnode.Text.CompareTo( ynode.Text );
                }
                return 0;
            }
        }
    }
}
