/*
 * A tree node for one tool property cell. It can be a link target (input, passed to the base as
 * droppable) and a link source (output, passed as draggable). A link is made by adding a reference
 * on the target cell in ToolPropertyReferences and setting the target cell's expression to the
 * source cell's location text; removing a link goes through ToolPropertyReferences.RemoveLink.
 * Drag-drop, the Delete key and the context menu do not link or unlink directly: they hand
 * UndoLinkCreate or UndoLinkDelete objects to AddUndo. IsCompatible filters candidate sources by
 * parent tool, tool dependency and cell data type, and writes the reason for a rejection to the
 * tree view's action list.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using System.Windows.Forms;
using System.Diagnostics;
using Cognex.Explorer;
using Cognex.Explorer.InSight.EZBuilderView.Internal;


namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    /// <summary>
    /// The tree nodes which are tool properties.
    /// </summary>
    class LinksTreeViewPropertyNode : SolmetorTreeNode
    {
        /// <summary>
        /// Occurs when a link is added to this node.
        /// </summary>
        public event EventHandler LinkAdded;

        /// <summary>
        /// Occurs when a link is removed from this node.
        /// </summary>
        public event EventHandler LinkRemoved;

        #region Variables

        /// <summary>
        /// True when this node may receive a link; also passed to the base constructor as the
        /// droppable flag.
        /// </summary>
        private bool mInputEnabled;
        /// <summary>
        /// True when this node may act as a link source; also passed to the base constructor as the
        /// draggable flag.
        /// </summary>
        private bool mOutputEnabled;
        private EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Key into Results.Cells for this property's cell; used for its data type, its tooltip
        /// text and as the target of a link expression.
        /// </summary>
        private SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Holds the reason from the last IsCompatible call; it is reset at the start of each call.
        /// </summary>
        private NodeCompatibleType mNodeCompatibleInfo;
        /// <summary>
        /// The context menu last opened from the keyboard.
        /// </summary>
        private ContextMenuStrip mKeyContextMenuStrip;
        /// <summary>
        /// Used in this class only to supply the Unlink menu icon.
        /// </summary>
        private ExplorerImageList mImageSource;
        /// <summary>
        /// Only stored and returned by Visible; it starts false and nothing else in this class
        /// reads it.
        /// </summary>
        private bool mVisible;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="LinksTreeViewPropertyNode"/>instance.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="easyBuilderSystem"></param>
        /// <param name="cellLocation"></param>
        /// <param name="inputEnaled"></param>
        /// <param name="outputEnabled"></param>
        public LinksTreeViewPropertyNode(LinksTreeView treeView, EasyBuilderSystem easyBuilderSystem, SolmetorCellLocation cellLocation, bool inputEnaled, bool outputEnabled)
            : base(treeView, outputEnabled, inputEnaled)  //outputEnabled->draggable, inputEnabled->droppable
        {
            mInputEnabled = inputEnaled;
            mOutputEnabled = outputEnabled;
            mEasyBuilderSystem = easyBuilderSystem;
            mCellLocation = cellLocation;
            // Starts as Compatible so no rejection reason is present before the first IsCompatible
            // call.
            mNodeCompatibleInfo = NodeCompatibleType.Compatible;
            mImageSource  = new ExplorerImageList();
            mVisible = false;
        }

        #endregion
        #region Internal Functionality

        /// <summary>
        /// Gets if links can be input to this node.
        /// </summary>
        public bool InputEnabled
        {
            get
            {
                return mInputEnabled;
            }
        }
        /// <summary>
        /// Gets if this node can act as link source.
        /// </summary>
        public bool OutputEnabled
        {
            get
            {
                return mOutputEnabled;
            }
        }
        /// <summary>
        /// Gets the cell location.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return mCellLocation;
            }
        }

        /// <summary>
        /// A plain stored flag with no side effects when set.
        /// </summary>
        public bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
        }

        /// <summary>
        /// Removes the reference for this cell first. The action-list entry and the removal of this
        /// node from the source's Links happen only when the node is in a tree and has a source.
        /// LinkRemoved is raised in every case, linked or not.
        /// </summary>
        public void RemoveLink()
        {
            mEasyBuilderSystem.ToolPropertyReferences.RemoveLink(mCellLocation);

            if (TreeView != null && SourceNode != null)
            {
                // Logs "Removed link: SourceTool.SourceProp --> ThisTool.ThisProp", built from the
                // parents' and nodes' Text values.
                TreeView.ActionList.Add(string.Format("Removed link: {0}.{1} --> {2}.{3}", (SourceNode.Parent).Text, SourceNode.Text, (Parent).Text, Text));
                SourceNode.Links.Remove(this);
            }

            if (LinkRemoved != null)
            {
                LinkRemoved(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Creates a link from the given source node to this node.
        /// </summary>
        /// <param name="sourceNode"></param>
        public void CreateLink(SolmetorTreeNode sourceNode)
        {
            // Does nothing when sourceNode is null. Otherwise the cells of both nodes are looked
            // up before any change is made.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            if (sourceNode != null)
            {
                LinksTreeViewPropertyNode sourcePropNode = sourceNode as LinksTreeViewPropertyNode;
                SolmetorCell sourceCell = cells[sourcePropNode.CellLocation];
                SolmetorCell targetCell = cells[mCellLocation];
                //Avert a circular reference assert
                try
                {
                    // The reference is added before the expression is set; the SolmetorException
                    // handler below undoes it with RemoveReference.
                    mEasyBuilderSystem.ToolPropertyReferences.AddReference(targetCell.Location);
                    // Reading the expression back checks that the system kept it. If the stored
                    // expression differs from the source location text, the link is treated as
                    // circular and an exception is thrown into the handlers below.
                    mEasyBuilderSystem.SetExpression(targetCell.Location, sourceCell.Location.ToString(true, true));
                    //now check for circular reference
                    if (!mEasyBuilderSystem.GetCellExpression(targetCell.Location).Equals(sourceCell.Location.ToString(true, true)))
                    {
                        throw new SolmetorExpressionException("Cannot create a link that generates circular links.");
                    }
                    // SourceNode is assigned only after the expression has been verified, so a
                    // failed link leaves the previous SourceNode in place.
                    SourceNode = sourceNode;
                    if (TreeView != null && SourceNode != null)
                    {
                        TreeView.ActionList.Add(string.Format("Created link: {0}.{1} --> {2}.{3}", (sourceNode.Parent).Text, sourceNode.Text, (Parent).Text, Text));
                    }
                    // LinkAdded is raised only on the success path.
                    if (LinkAdded != null)
                    {
                        LinkAdded(this, EventArgs.Empty);
                    }
                }
                catch (SolmetorException ex)
                {
                    // Rollback for Solmetor errors: the failure is traced and logged, this node is
                    // taken out of the source's Links if it is there, and the reference added
                    // above is removed.
                    Trace.TraceError("Create link failed: " + ex.Message);
                    if (sourceNode.Links.Contains(this))
                    {
                        sourceNode.Links.Remove(this);
                    }
                    if (TreeView != null)
                    {
                        TreeView.ActionList.Add(Strings.NL("Create link failed: " + ex.Message));
                    }
                    mEasyBuilderSystem.ToolPropertyReferences.RemoveReference(targetCell.Location);
                }
                catch (Exception ex)
                {
                    // This handler only traces and logs the failure. It does not touch Links or
                    // call RemoveReference.
                    Trace.TraceError("Create link failed: " + ex.Message);
                    if (TreeView != null)
                    {
                        TreeView.ActionList.Add(Strings.NL("Create link failed: " + ex.Message));
                    }
                }
            }
        }

        #endregion
        #region Evens

        /// <summary>
        /// Handles the OnDragDrop event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop(DragEventArgs e)
        {
            // The base handles the drop first. An undo entry is queued only when the dragged data
            // resolves to a property node; drops of any other node type add nothing here.
            base.OnDragDrop(e);

            LinksTreeViewPropertyNode source = GetNodeFromDataObject(e.Data) as LinksTreeViewPropertyNode;

            if (source != null)
            {
                mEasyBuilderSystem.AddUndo(new UndoLinkCreate(mEasyBuilderSystem, source, this));
            }
        }


        /// <summary>
        /// Determines if this node is compatible with another node.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        protected override bool IsCompatible(SolmetorTreeNode other)
        {
            // The checks run in order, and each runs only if the earlier ones passed: the base
            // check, then not the same parent tool, then not a dependency, then an allowed data
            // type pair. The first failing check sets the reason. If the base check fails, the
            // reason stays Compatible and nothing is logged.
            bool compatible = base.IsCompatible(other);
            // The reason is reset on every call, so it always describes this call and not an
            // earlier one.
            mNodeCompatibleInfo = NodeCompatibleType.Compatible;
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            if (compatible)
            {
                LinksTreeViewPropertyNode otherPropertyNode = other as LinksTreeViewPropertyNode;
                if (otherPropertyNode != null)
                {
                    // A property cannot link to another property of the same tool node, so the
                    // parents are compared by reference.
                    compatible = !(object.ReferenceEquals(otherPropertyNode.Parent, this.Parent));
                    if (!compatible)
                    {
                        mNodeCompatibleInfo = NodeCompatibleType.SameParent;
                    }
                    if (compatible)
                    {
                        // Rejects a source whose tool appears among the dependent tools of this
                        // node's tool, reported as CircularReference.
                        compatible = !this.IsDependency(otherPropertyNode);
                        if (!compatible)
                        {
                            mNodeCompatibleInfo = NodeCompatibleType.CircularReference;
                        }
                    }
                    if (compatible)
                    {
                        SolmetorCellDataType targetCellType = cells[this.CellLocation].DataType;
                        SolmetorCellDataType sourceCellType = cells[otherPropertyNode.CellLocation].DataType;
                        // Allowed pairs: a String or Real source to a String, Real, Image or
                        // Integer target, and an Integer source only to an Integer target. For
                        // example, Real to Integer passes, while Integer to Real fails with
                        // DifferentDataType.
                        compatible = (
                            (sourceCellType == SolmetorCellDataType.String && targetCellType == SolmetorCellDataType.String) ||
                            (sourceCellType == SolmetorCellDataType.String && targetCellType == SolmetorCellDataType.Real) ||
                            (sourceCellType == SolmetorCellDataType.String && targetCellType == SolmetorCellDataType.Image) ||
                            (sourceCellType == SolmetorCellDataType.String && targetCellType == SolmetorCellDataType.Integer) ||
                            (sourceCellType == SolmetorCellDataType.Real && targetCellType == SolmetorCellDataType.String) ||
                            (sourceCellType == SolmetorCellDataType.Real && targetCellType == SolmetorCellDataType.Real) ||
                            (sourceCellType == SolmetorCellDataType.Real && targetCellType == SolmetorCellDataType.Image) ||
                            (sourceCellType == SolmetorCellDataType.Real && targetCellType == SolmetorCellDataType.Integer) ||
                            (sourceCellType == SolmetorCellDataType.Integer && targetCellType == SolmetorCellDataType.Integer)
                            );
                        if (!compatible)
                        {
                            mNodeCompatibleInfo = NodeCompatibleType.DifferentDataType;
                        }
                    }
                }
                else
                {
                    // Any node that is not a property node, such as a tool node, is rejected as
                    // NotCompatible.
                    compatible = false;
                    mNodeCompatibleInfo = NodeCompatibleType.NotCompatible;
                }
            }
            // The reason is logged on every failing call. GetContextMenuStrip calls IsCompatible
            // for each candidate property, so building the menu can add one message for each
            // rejected candidate.
            switch (mNodeCompatibleInfo)
            {
                case NodeCompatibleType.CircularReference:
                    TreeView.ActionList.Add(Strings.NL("Can not create circular link."));
                    break;
                case NodeCompatibleType.SameParent:
                    TreeView.ActionList.Add(Strings.NL("Can not create links in the same tool node."));
                    break;
                case NodeCompatibleType.DifferentDataType:
                    TreeView.ActionList.Add(Strings.NL("Different cell data type."));
                    break;
                case NodeCompatibleType.NotCompatible:
                    TreeView.ActionList.Add(Strings.NL("Can not create link."));
                    break;
                case NodeCompatibleType.Compatible:
                    break;
                default:
                    break;
            }
            return compatible;
        }

        /// <summary>
        /// Overrides the OnKeyDown event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete queues an UndoLinkDelete only when this node currently has a source.
            if (e.KeyData.Equals(Keys.Delete))
            {
                if (this.SourceNode != null)
                {
                    // remove the link from the property
                    mEasyBuilderSystem.AddUndo(new UndoLinkDelete(mEasyBuilderSystem, this));
                }
            }
            else if (e.KeyData.Equals(Keys.Apps))
            {
                // The earlier keyboard-opened menu is disposed before a new one is built, so only
                // one such menu is kept.
                if (mKeyContextMenuStrip != null)
                {
                    mKeyContextMenuStrip.Dispose();
                }
                mKeyContextMenuStrip = GetContextMenuStrip();
                ContextMenuStrip contextMenuStrip = mKeyContextMenuStrip;
                if (contextMenuStrip != null)
                {
                    // Shows the menu 10 px in from the node's left edge and at its vertical
                    // centre. For example, Bounds (40, 100, 120, 20) gives the point (50, 110).
                    contextMenuStrip.Show(this.TreeView, Bounds.X + 10, Bounds.Y + Bounds.Height / 2);
                }
            }
            else if (e.KeyCode.Equals(Keys.Up))
            {
                // Up selects the previous property of the same tool, or the parent tool node when
                // this is the first property.
                Selected = false;
                if (this.Index > 0)
                {
                    this.SiblingNodes[this.Index - 1].Selected = true;
                }
                else
                {
                    Parent.Selected = true;
                }
            }
            else if (e.KeyCode.Equals(Keys.Down))
            {
                // Down selects the next property of the same tool. From the last property it moves
                // to the next tool node; in the last tool nothing changes and this node stays
                // selected.
                if (this.Index < this.SiblingNodes.Count - 1)
                {
                    Selected = false;
                    this.Parent.Nodes[this.Index + 1].Selected = true;
                }
                else
                {
                    // select next sibling of parent
                    int index = this.Parent.Index;
                    if (index < this.Parent.SiblingNodes.Count - 1)
                    {
                        Selected = false;
                        this.Parent.SiblingNodes[index + 1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tree node tool tip.
        /// </summary>
        /// <returns></returns>
        protected override SolmetorTreeViewToolTip GetToolTip()
        {
            // The tooltip shows the current text of this property's cell.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            return new SolmetorTreeViewToolTip(cells[mCellLocation].Text);
        }

        /// <summary>
        /// Returns null unless this node is selected and input-enabled, and also when no items were
        /// added. Builds a "Link From:" submenu of other tools and their usable output properties,
        /// then an "Unlink" item when a link exists.
        /// </summary>
        protected override ContextMenuStrip GetContextMenuStrip()
        {
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            ContextMenuStrip strip = null;

            if (this.Selected && InputEnabled)
            {
                strip = new ContextMenuStrip();

                // With only one top-level node there is no other tool to link from, so the "Link
                // From:" branch is skipped.
                if (TreeView.Nodes.Count > 1)
                {
                    ToolStripMenuItem linkFromItem = new ToolStripMenuItem(Strings.NL("Link From:"));
                    linkFromItem.Image = new System.Drawing.Bitmap(typeof(EasyBuilderViewForm), Strings.NL("Resources.RelatedTool16x16.png"));
                    ToolStripDropDown subMenu = new ToolStripDropDown();
                    linkFromItem.DropDown = subMenu;

                    // The foreach casts assume that every top-level node is a
                    // LinksTreeViewToolNode and every child a LinksTreeViewPropertyNode; any other
                    // node type would throw InvalidCastException.
                    foreach (LinksTreeViewToolNode toolNode in TreeView.Nodes)
                    {
                        // Tools are skipped when they are this node's own tool or when
                        // IsDependency reports them.
                        if (object.ReferenceEquals(toolNode, this.Parent) == false && IsDependency(toolNode) == false)
                        {
                            List<LinksTreeViewPropertyNode> prpList = new List<LinksTreeViewPropertyNode>();
                            if (toolNode.Nodes.Count > 0)
                            {
                                foreach (LinksTreeViewPropertyNode node in toolNode.Nodes)
                                {
                                    // Only output-enabled properties that pass IsCompatible are
                                    // listed; these IsCompatible calls also write to the action
                                    // list.
                                    if (node.OutputEnabled && IsCompatible(node))
                                    {
                                        prpList.Add(node);
                                    }
                                }
                                if (prpList.Count > 0)
                                {
                                    ToolStripMenuItem toolMenu = new ToolStripMenuItem(toolNode.Text);
                                    toolMenu.Image = toolNode.Value.Manager.GetBitmap(false);
                                    ToolStripDropDown prpSubMenu = new ToolStripDropDown();
                                    toolMenu.DropDown = prpSubMenu;
                                    for (int z = 0; z < prpList.Count; z++)
                                    {
                                        // The current source is left out of the submenu, since
                                        // linking to it again would change nothing.
                                        if (SourceNode == null || SourceNode.Equals(prpList[z]) == false)
                                        {
                                            // Create link to the property node
                                            ToolStripMenuItem menuItem = new ToolStripMenuItem(prpList[z].Text);
                                            // String cells get the string icon; cells of every
                                            // other type get the number icon.
                                            if (cells[prpList[z].CellLocation] is SolmetorCellString)
                                            {
                                                menuItem.Image = (System.Drawing.Bitmap)ExplorerImageList.GetIcon(ExplorerIcons.StringCell, false);
                                            }
                                            else
                                            {
                                                menuItem.Image = (System.Drawing.Bitmap)ExplorerImageList.GetIcon(ExplorerIcons.NumberCell, false);
                                            }
                                            // The Tag carries the source property node to
                                            // CreateLinkPropNode_Click.
                                            menuItem.Tag = prpList[z];
                                            menuItem.Click += new EventHandler(CreateLinkPropNode_Click);
                                            prpSubMenu.Items.Add(menuItem);
                                        }
                                    }
                                    subMenu.Items.Add(toolMenu);
                                }
                            }
                        }
                    }

                    // "Link From:" is added only when at least one tool had listable properties.
                    if (subMenu.Items.Count > 0)
                    {
                        strip.Items.Add(linkFromItem);
                    }
                }
                if (SourceNode != null)
                {
                    ToolStripMenuItem removeLink = new ToolStripMenuItem(Strings.NL("Unlink"));
                    removeLink.Image = mImageSource.All_16x16.Images[187];
                    removeLink.Click += new EventHandler(RemoveLinkPropNode_Click);
                    // A separator is added only when "Link From:" is already in the strip.
                    if (strip.Items.Count > 0)
                    {
                        strip.Items.Add("-");
                    }
                    strip.Items.Add(removeLink);
                }

                // An empty strip becomes null so that callers show no menu.
                if (strip.Items.Count == 0)
                {
                    strip = null;
                }
            }

            return strip;
        }

        /// <summary>
        /// Resolves otherNode to a tool node: the node itself when it is a tool node, or its parent
        /// when it is a property node. It then checks whether that tool is among the dependent
        /// tools of this node's tool. otherNode must be one of these two kinds, or prptnode stays
        /// null.
        /// </summary>
        private bool IsDependency(SolmetorTreeNode otherNode)
        {
            LinksTreeViewToolNode prptnode = null;
            LinksTreeViewPropertyNode pnode = otherNode as LinksTreeViewPropertyNode;
            if (pnode == null)
            {
                prptnode = otherNode as LinksTreeViewToolNode;
            }
            else
            {
                prptnode = otherNode.Parent as LinksTreeViewToolNode;
            }
            EasyBuilderTool source = Parent.Value as EasyBuilderTool;
            EasyBuilderTool compare = prptnode.Value;
            return source.GetDependentTools().Contains(compare);
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// The Unlink menu item queues the same UndoLinkDelete as the Delete key.
        /// </summary>
        void RemoveLinkPropNode_Click(object sender, EventArgs e)
        {
            mEasyBuilderSystem.AddUndo(new UndoLinkDelete(mEasyBuilderSystem, this));
        }

        /// <summary>
        /// The source node comes from the Tag set while the menu was built. Clicks from any other
        /// sender, or with a missing Tag, are ignored.
        /// </summary>
        void CreateLinkPropNode_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                LinksTreeViewPropertyNode prptnode = item.Tag as LinksTreeViewPropertyNode;
                if (prptnode != null)
                {
                    mEasyBuilderSystem.AddUndo(new UndoLinkCreate(mEasyBuilderSystem, prptnode, this));
                }
            }
        }

        #endregion
    }
}
