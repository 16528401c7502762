using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Provides advanced Formula Editing capability. Can be used to edit the Formulas for LogicTools.
    /// The formula can refer to the results of any snippets programmed before the LogicTool.
    /// It can also refer to the results of snippets that depend on this LogicTool, but such 
    /// references must be typed; they may not be inserted from the TreeView.
    /// </summary>
    public partial class LogicToolControl : UserControl, IToolPanelEditControl, IHaveLayoutConstraints
    {
        #region Private Members

        /// <summary>
        /// Used for interfacing easy builder tools
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// The current EasyBuilder tool
        /// </summary>
        private EasyBuilderTool mTool;

        /// <summary>
        /// The current cell location
        /// </summary>
        private SolmetorCellLocation mCellLocation;

        private bool mExpressionInitialized;

        private List<SolmetorCellLocation> mDependentCells;

        /// <summary>
        /// The tag map without the tags of cells that depend on this tool, as Init gave it to the parser
        /// </summary>
        private SolmetorSymbolicTagCollection mStrippedTagCollection;

        #endregion

        #region Constructors

        /// <summary>
        /// Create the Logic Tool edit control
        /// </summary>
        public LogicToolControl()
        {
            InitializeComponent();
            //necessary because Telerik darkens disabled nodes (hover text)
            treeData.TreeViewElement.UseDefaultDisabledPaint = false;
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up resources.
        /// </summary>
        /// <param name="disposing">True if components should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Going through EzSystem removes the ResultsChanged handler, so the disposed control
            // is not called back.
            EzSystem = null;
            toolTip.Active = false;

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Disposal

        #region Private Properties

        private EasyBuilderSystem EzSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }

            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
                }
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
                }
            }
        }

        #endregion Private Properties

        #region Private Methods
        /// <summary>
        /// Called when sensor results are displayed. Updates control enables.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        #endregion

        #region IToolPanelEditControl Members
        /// <summary>
        /// Called by EZBuilderPropertyControl to intialize this controls values.
        /// </summary>
        /// <param name="easyBuilderSystem">EasyBuilder system that contains the SmartLogic tool.</param>
        /// <param name="tool">SmartLogic tool that is currently selected.</param>
        /// <param name="loc">Location of the Snippet.</param>
        public void Init(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool, SolmetorCellLocation loc)
        {
            // Setting the property, not the field, subscribes to ResultsChanged and unsubscribes
            // from any earlier system.
            EzSystem = easyBuilderSystem; // Make sure to use the wrapper around the member
            mTool = tool;
            mCellLocation = loc;
            
            //Can't refer to the results of a formula that depends on this logictool
            mDependentCells = mTool.GetDependentCells();

            var cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
            if (cell != null)
            {
                txtExpression.InSight = mEasyBuilderSystem.InSight;
                var text = mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression());

                SolmetorSymbolicTagCollection solmetorSymbolicTagCollection = this.mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                SolmetorSymbolicTagCollection strippedTagCollection = new SolmetorSymbolicTagCollection();

                // The parser only gets tags for cells outside the dependent set, so these names
                // are not offered for insertion. The class summary still allows them to be typed.
                foreach (SolmetorSymbolicTag tag in solmetorSymbolicTagCollection.Cast<SolmetorSymbolicTag>().Where(tag => !mDependentCells.Contains(tag.Location)))
                    strippedTagCollection.Add(tag);
                
                txtExpression.Init(text, cell.Location, false, strippedTagCollection);
                mStrippedTagCollection = strippedTagCollection;
                mExpressionInitialized = true;
            }
            treeData.Nodes.AddRange(GetDataNodes());
            UpdateEnable();

            // In the lite mode the label is taken out of the layout and disposed. Nothing else
            // here refers to it afterwards.
            if (mEasyBuilderSystem.InSight.Sensor.EZBuilderLiteSupported)
            {
                tableLayoutPanel1.Controls.Remove(lblExpression);
                lblExpression.Dispose();
            }       
        }
        #endregion

        #region Inserting into and Updating TreeData

        /// <summary>
        /// Called by LogicToolControl to sort treenodes
        /// </summary>
        /// <param name="xnode">Node X</param>
        /// <param name="ynode">Node Y</param>
        /// <returns>A value that indicates the result of the comparison.</returns>
        private int CompareNodes(RadTreeNode xnode, RadTreeNode ynode)
        {
            // Arithmetic feature only 
            var x = xnode.Tag as SolmetorFunction;
            var y = ynode.Tag as SolmetorFunction;

            // Operator nodes sort in the order of the lexer's Operators list, and every other pair
            // sorts by text. A name missing from that list gets index -1 and sorts first.
            if (x != null && x.Operator && y != null && y.Operator)
            {
                List<string> operators
                    = new List<string>(Operators);
                int operatorEnumOfX = operators.IndexOf(x.Name);
                int operatorEnumOfY = operators.IndexOf(y.Name);
                return operatorEnumOfX.CompareTo(operatorEnumOfY);
            }

            return xnode.Text.CompareTo(ynode.Text);
        }

        /// <summary>
        /// Called by LogicToolControl to update the treenodes
        /// </summary>
        /// <returns>Array of root tree nodes</returns>
        private RadTreeNode[] GetDataNodes()
        {
            var rootNodes = new List<RadTreeNode>();

            // The image list is rebuilt from scratch on each call, so tool bitmaps added by
            // earlier calls don't pile up when HandleGroupChanged refreshes the tree.
            imgList.Images.Clear();
            imgList.Images.Add(Cognex.Explorer.ExplorerImageList.GetIcon(ExplorerIcons.FlipSubTree, false, true));
            imgList.Images.Add(Cognex.Explorer.ExplorerImageList.GetIcon(ExplorerIcons.Numbers, false, true));
            imgList.Images.Add(Cognex.Explorer.ExplorerImageList.GetIcon(ExplorerIcons.Text, false, true));
            imgList.Images.Add(Cognex.Explorer.IconResources.image_SetUpImage_16);
            imgList.Images.Add(Cognex.Explorer.IconResources.image_Inputs_16);



            var cells = mEasyBuilderSystem.InSight.Results.Cells;
            // Only pass and fail cells are offered. The tool's own cells, the job pass/fail cells
            // and cells that depend on this tool are left out, because a reference to any of them
            // would make the formula refer back to itself.
            var locs = mEasyBuilderSystem.Tools.SelectMany(t => new[] { t.ToolPassLocation, t.ToolFailLocation })
                    .Where(loc => !mTool.CellRange.Contains(loc) && !mEasyBuilderSystem.JobPassFail.Contains(loc) && !mDependentCells.Contains(loc));
            var tagMap = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
            foreach (var loc in locs)
            {
                var tag = tagMap[loc];
                if (tag != null)
                {
                    var cell = cells[loc];

                    // A tag like "Tool.Pass" becomes root "Tool" with child "Pass". A tag with no
                    // dot becomes a root node that holds the location itself. Because the tree's
                    // PathSeparator is ".", FullPath rebuilds the original tag name on insert.
                    var parent = tag.Name; // Get the parent is at the beginning of the symbolic tag
                    string childTag = null;
                    var di = parent.IndexOf('.');
                    if (di != -1)
                    {
                        childTag = parent.Substring(di + 1);
                        parent = parent.Substring(0, di);
                    }
                    var parentNode = rootNodes.FirstOrDefault(n => n.Text.Equals(parent, StringComparison.Ordinal));

                    if (parentNode == null)
                    {
                        parentNode = new RadTreeNode { Text = parent };
                        int imageIndex = 0;
                        // Image indexes 0 to 4 match the five icons added above in that order. A
                        // tool bitmap is appended after them, so its index is always 5 or higher.
                        if (mEasyBuilderSystem.Acquisition.CellRange.Contains(tag.Location))
                        {
                            imageIndex = 3;
                        }
                        else if (mEasyBuilderSystem.DiscreteInputs.CellRange.Contains(tag.Location))
                        {
                            imageIndex = 4;
                        }
                        // If the tool is found and has a manager, its bitmap replaces the
                        // acquisition or input icon chosen above.
                        var tempTool = mEasyBuilderSystem.FindTool(parent);
                        if (tempTool != null && tempTool.Manager != null)
                        {
                            var image = tempTool.Manager.GetBitmap(false);
                            imgList.Images.Add(image);
                            imageIndex = imgList.Images.Count - 1;
                        }
                        parentNode.ImageIndex = imageIndex;
                        rootNodes.Add(parentNode);
                    }

                    if (childTag != null)
                    {
                        parentNode.Nodes.Add(new RadTreeNode { Text = childTag, Tag = tag.Location, ImageIndex = cell is SolmetorCellString ? 2 : 1 });
                    }
                    else
                    {
                        parentNode.Tag = tag.Location;
                    }
                }
            }

            SortDataNodes(rootNodes);

            return rootNodes.ToArray();
        }

        /// <summary>
        /// Called by LogicToolControl to sort the treenodes
        /// </summary>
        /// <param name="list"></param>
        private void SortDataNodes(List<RadTreeNode> list)
        {
            // Children are copied out, sorted and added back, because the node collection is not
            // sorted in place.
            list.Sort(CompareNodes);

            // Sorting recurses into every node that has children, so nodes are ordered at each
            // level.
            foreach (var node in list.Where(n => n.Nodes.Count > 0))
            {
                var childNodes = node.Nodes.ToList();
                SortDataNodes(childNodes);
                node.Nodes.Clear();
                node.Nodes.AddRange(childNodes);
            }
        }

        /// <summary>
        /// Called by LogicToolControl to insert the selected data reference into the expression.
        /// </summary>
        private void InsertData()
        {
            // Insertion is refused while the parser says a cell reference can't go at the cursor.
            // The tree is disabled in that state too.
            if (treeData.SelectedNode != null && (txtExpression.Results.AllowCellRef))
            {
                var pathName = treeData.SelectedNode.FullPath;
                txtExpression.InsertText(pathName);
            }
        }
        #endregion

        #region Event Handlers for TextBox

        /// <summary>
        /// Called by LogicToolControl to give the expression text box focus.
        /// </summary>
        private void GiveTextBoxFocus()
        {
            var focusHandled = txtExpression.Focus();
        }


        private void TxtExpressionResultsChanged(object sender, EventArgs e)
        {
            UpdateDataTreeEnables();
            UpdateInsertEnabled();
            UpdateErrorProvider();
        }

        #endregion

        #region EasyBuilder Event Handlers

        /// <summary>
        /// The group changed event handler for the math and logic tool. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void HandleGroupChanged(object sender, EventArgs e)
        {
            treeData.Nodes.Clear();
            treeData.Nodes.AddRange(GetDataNodes());
        }
        #endregion
        #region Validation

        private void UpdateErrorProvider()
        {
            // This is skipped until Init has loaded a cell. ResultsChanged can fire earlier, when
            // mEasyBuilderSystem or the parser results are not yet set.
            if (mExpressionInitialized)
            {
                var finishedExpression = txtExpression.Results.FinishedExpression;

                var expr = this.mEasyBuilderSystem.ConvertExpressionToCells(finishedExpression);
                if (expr.Length == 0)
                {
                    expr = "0";
                }

                var errorText = string.Empty;
                // The length is measured after tags are converted to cell references, since that
                // is the form the sensor stores and limits.
                if (expr.Length > this.mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
                    errorText = Resources.EZBuilderView.TheExpressionIsTooLong;

                this.errorProvider.SetError(this.txtExpression, errorText);
            }
        }

        #endregion

        #region EnableUpdates

        private void UpdateDataTreeEnables()
        {
            bool enable = txtExpression.Results.AllowCellRef;
            foreach (var node in treeData.Nodes)
            {
                UpdateDataTreeNode(node, enable);
            }
        }

        private void UpdateDataTreeNode(RadTreeNode node, bool enabled)
        {
            node.Enabled = enabled;
            foreach (var subnode in node.Nodes)
            {
                UpdateDataTreeNode(subnode, enabled);
            }
        }

        private void UpdateInsertEnabled()
        {
            var selected = treeData.SelectedNode;
            var results = txtExpression.Results;
            bool sensorReady = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Ready;
            // Only leaf nodes hold a location. Root nodes with children are group headings and
            // can't be inserted.
            bool isLeafNode = selected != null && selected.Nodes.Count == 0;
            bool textBoxEnabled = txtExpression.Enabled;

            btnInsert.Enabled = sensorReady && textBoxEnabled && isLeafNode && results.AllowCellRef;
            btnOpenParen.Enabled = sensorReady && results.AllowOpenParen && textBoxEnabled;
            btnComma.Enabled = sensorReady && results.AllowComma && textBoxEnabled;
            btnCloseParen.Enabled = sensorReady && results.AllowCloseParen && textBoxEnabled;
            btnAnd.Enabled = sensorReady && results.AllowInFix && textBoxEnabled;
            btnOr.Enabled = sensorReady && results.AllowInFix && textBoxEnabled;
            btnNot.Enabled = sensorReady && results.AllowUnary && textBoxEnabled;
            // Delete is only enabled while text is selected, matching the check in
            // BtnDelete_Click.
            btnDelete.Enabled = sensorReady && textBoxEnabled && CanDeleteSelection();
        }

        #endregion

        #region UI Event Handlers

        private void BtnInsertClick(object sender, EventArgs e)
        {
            var selected = treeData.SelectedNode;
            if (selected != null && selected.Nodes.Count == 0)
            {
                InsertData();
            }
            GiveTextBoxFocus();
        }

        private void BtnOpenParenClick(object sender, EventArgs e)
        {
            txtExpression.InsertText("(");
            GiveTextBoxFocus();
        }

        private void BtnCommaClick(object sender, EventArgs e)
        {
            txtExpression.InsertText(",");
            GiveTextBoxFocus();
        }

        private void BtnCloseParenClick(object sender, EventArgs e)
        {
            txtExpression.InsertText(")");
            GiveTextBoxFocus();
        }

        private void BtnAndClick(object sender, EventArgs e)
        {
            txtExpression.InsertText("&&");
            GiveTextBoxFocus();
        }

        private void BtnOrClick(object sender, EventArgs e)
        {
            txtExpression.InsertText("||");
            GiveTextBoxFocus();
        }

        private void BtnNotClick(object sender, EventArgs e)
        {
            txtExpression.InsertText("!");
            GiveTextBoxFocus();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            //there is no delete method available

            if (txtExpression.SelectionLength > 0)
            {
                txtExpression.SelectedText = string.Empty;
                GiveTextBoxFocus();
            }
        }

        private bool CanDeleteSelection()
        {
            return (txtExpression.SelectionLength > 0);
        }

        #endregion

        #region TreeData Events

        private void TreeDataNodeMouseDoubleClick(object sender, RadTreeViewEventArgs e)
        {
            if (txtExpression.Enabled)
            {
                if (e.Node.Nodes.Count == 0)
                {
                    InsertData();
                    GiveTextBoxFocus();
                }
            }
        }

        private void TreeDataSelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            UpdateInsertEnabled();
        }

        private void TreeDataNodeMouseHover(object sender, RadTreeViewEventArgs e)
        {
            var node = e.Node;
            if (node != null)
            {
                if (node.Nodes.Count == 0)
                {
                    // Root nodes built from a tag without a dot may have no location in Tag. The
                    // cast failure is swallowed so hovering over them shows no tooltip.
                    try
                    {
                        var loc = (SolmetorCellLocation)node.Tag;
                        var comment = EasyBuilderSnippet.GetCellComment(mEasyBuilderSystem.InSight, loc);
                        if (comment != null)
                        {
                            node.ToolTipText = comment.Text;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        // ignored
                    }
                }
            }
        }

        #endregion
        #region TxtExpression Events

        private void TxtExpressionEnabledChanged(object sender, EventArgs e)
        {
            // The selection stays visible only while the box is enabled, so a disabled box shows
            // no stale highlight.
            txtExpression.HideSelection = !txtExpression.Enabled;
            UpdateInsertEnabled();
        }

        /// <summary>
        /// Member that update the expression when focus is lost
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Leaving the panel commits a valid formula. This is skipped while the system is
            // unset, for example after Dispose, or while the sensor is offline.
            if (mEasyBuilderSystem == null) { return; }
            if (mEasyBuilderSystem.InSight == null) { return; }
            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline)
                return;

            //if ready send expression new expression to server
            if (txtExpression.Enabled && txtExpression.Results != null && txtExpression.Results.AllowOK)
                SendExpressionToSensor();

        }

        #endregion

        #region TxtEnableExpression Events

        /// <summary>
        /// EventHandler for when the Spreadsheet Formula editlabel has its changes accepted.
        /// </summary>
        /// <param name="sender">The sending UI Control</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void TxtEnableExpressionChangesAccepted(object sender, EventArgs e)
        {
            SendExpressionToSensor();
            // FireToolsChanged comes after the send, so listeners see the expression that was just
            // written. It is raised even when the send failed.
            mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ToolEdited);
        }

        /// <summary>
        /// Called by LogicToolControl when expression is changed.
        /// </summary>
        private void SendExpressionToSensor()
        {
            // txtExpression.Text sometimes isn't updated in time; use finished expression
            var formulaExpression = txtExpression.Results.FinishedExpression;
            var cellExpression = mEasyBuilderSystem.ConvertExpressionToCells(formulaExpression);
            // An empty formula is sent as "0" and shown as "0", so the cell always holds an
            // expression. The same substitution is made in UpdateErrorProvider so both measure the
            // same length.
            if (cellExpression.Length == 0)
            {
                cellExpression = "0";
                formulaExpression = cellExpression;
            }

            // Over-long expressions are never sent. The else branch reloads the formula the sensor
            // currently holds, so the user's too-long edit is discarded and the box shows the last
            // accepted formula.
            if (cellExpression.Length <= mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
            {
                try
                {
                    mEasyBuilderSystem.InSight.SetExpression(mCellLocation, cellExpression, true);
                }
                catch (SolmetorExpressionException)
                {
                    // On error, let the user know.
                    this.errorProvider.SetError(txtExpression, Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
                catch (SolmetorCommunicationException)
                {
                    this.errorProvider.SetError(txtExpression, Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
                catch (ArgumentException)
                {
                    this.errorProvider.SetError(txtExpression, Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
            }
            else
            {
                var cell = mEasyBuilderSystem.InSight.Results.Cells[mCellLocation];
                formulaExpression = cell != null ? mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression()) : "0";
            }

            // The box is re-initialised with the tag map filtered in Init, so dependent-cell tags
            // stay unrecognised after the send. The text passed in is the value that went to the
            // sensor, the "0" used for an empty formula, or the sensor's current formula if the
            // edit was too long.
            txtExpression.Init(formulaExpression, mCellLocation, false, mStrippedTagCollection);            
            if (this.ExpressionChanged != null)
            {
                this.ExpressionChanged(this, EventArgs.Empty);
            }

            FireToolChanged();
        }

        #endregion

        #region IToolPanelEditControl Members

        /// <summary>
        /// Set to fire when the logic tool has changed
        /// </summary>
        public event EventHandler ToolChanged;

        /// <summary>
        /// Fires the ToolChanged event.
        /// </summary>
        private void FireToolChanged()
        {
            EventHandler handler = this.ToolChanged;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion IToolPanelEditControl Members

        #region Properties

        /// <summary>
        /// List of operator strings used in SmartLogic.
        /// </summary>
        private static IEnumerable<string> Operators
        {
            get { return MathAndLogicExpressionLexer.Operators; }
        }

        #endregion
                
        private void UpdateEnable()
        {
            // Editing is blocked during live acquisition as well as whenever the sensor is not
            // ready.
            var insightOkay = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Ready) && 
                                !mEasyBuilderSystem.InSightLiveAcquisition;
            bool cellEnabled = false;

            var cell = mEasyBuilderSystem.InSight.Results.Cells[mCellLocation];
            // A missing or disabled cell disables both the box and the tree.
            if (cell != null && cell.Enabled)
            {
                cellEnabled = true;
            }

            txtExpression.Enabled = cellEnabled && insightOkay;
            treeData.Enabled = cellEnabled && insightOkay;
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
    }
}
