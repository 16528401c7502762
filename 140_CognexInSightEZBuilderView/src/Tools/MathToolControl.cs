/*
 * Edits the formula of one spreadsheet cell that backs an EasyBuilder math tool. Init binds the
 * system, tool and cell, loads the cell's expression into the formula box with cell references
 * shown as tag names, and fills a function tree from the sensor's function table and a data tree
 * from the symbolic tag map. Cells the tool depends on are left out of both the data tree and the
 * tag set given to the box. Each parse change in the box re-enables tree nodes and buttons and
 * refreshes the length error. Accepting the edit or leaving the control turns tags back into cell
 * references, writes the result to the sensor, reloads the box and raises ExpressionChanged and
 * ToolChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Explorer;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Panel editor for a math tool. ToolChanged comes from IToolPanelEditControl and the layout
    /// constraints from IHaveLayoutConstraints. Init must run before anything else, because nearly
    /// every member reads mEasyBuilderSystem, mTool or mDependentCells, which only Init sets.
    /// </summary>
    public class MathToolControl : UserControl, IToolPanelEditControl, IHaveLayoutConstraints
    {
        /// <summary>
        /// The order here matters. CompareNodes sorts operator functions by their position in this
        /// array rather than by text, so reordering the array reorders the operator entries in the
        /// function tree.
        /// </summary>
        private static readonly string[] Operators = { "+", "-", "*", "/", "=", ">", ">=", "<", "<=", "<>", "!", "&&", "||", "%" };
        /// <summary>
        /// Used only for membership tests in GetFunctionNodes, so an operator is kept even when the
        /// function table marks it as not listed.
        /// </summary>
        private readonly List<string> mOperators = new List<string>(Operators);
        private EasyBuilderSystem mEasyBuilderSystem;
        private EasyBuilderTool mTool;
        private SolmetorCellLocation mCellLocation;
        /// <summary>
        /// Starts true and can be overridden by the EasyBuilderGetters app setting in the
        /// constructor. While true, FilterNodes lets a function whose first argument is a cell
        /// reference through, as long as its other arguments are simple types.
        /// </summary>
        private readonly bool mEasyBuilderGetters = true;
        /// <summary>
        /// Set only when Init finds the target cell and loads its expression. Until then
        /// UpdateErrorProvider does nothing, so parse events fired before or without a loaded
        /// expression never run the length check.
        /// </summary>
        private bool mExpressionInitialized;
        /// <summary>
        /// Filled once in Init from the tool. The list is consulted in three places: building the
        /// tag map handed to the formula box (Init and SendExpressionToSensor) and filtering the
        /// data tree.
        /// </summary>
        private List<SolmetorCellLocation> mDependentCells;

        private System.ComponentModel.IContainer components;
        private Cognex.Explorer.ExplorerImageList explorerImageList;
        private System.Windows.Forms.ImageList imgList;
        private Cognex.InSight.Controls.Display.Internal.SolmetorFormulaTextBox txtExpression;
        private Cognex.InSight.Controls.UI.Label lblExpression;
        private Cognex.InSight.Controls.UI.TreeView treeData;
        private Cognex.InSight.Controls.UI.Button btnInsert;
        private Cognex.InSight.Controls.UI.TreeView treeFunctions;
        private Cognex.InSight.Controls.UI.Button btnOpenParen;
        private Cognex.InSight.Controls.UI.Button btnComma;
        private Cognex.InSight.Controls.UI.Button btnCloseParen;
        private System.Windows.Forms.ToolTip toolTip;
        private Cognex.InSight.Controls.UI.CheckBox chkShowAll;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        /// <summary>
        /// Raised at the end of SendExpressionToSensor after the box is reloaded. That covers both
        /// a successful write and a too-long expression that was reverted. It is not raised when
        /// the sensor rejects the expression.
        /// </summary>
        public event EventHandler ExpressionChanged;

        public MathToolControl()
        {
            InitializeComponent();

            // Both trees are disabled as a whole by UpdateEnable and node by node by the
            // Update*TreeEnables methods. This turns off the element's default disabled painting
            // for them.
            treeData.TreeViewElement.UseDefaultDisabledPaint = false;
            treeFunctions.TreeViewElement.UseDefaultDisabledPaint = false;

            // The handler is detached before Checked is set. Otherwise setting Checked would
            // rebuild the data tree through GetDataNodes while mEasyBuilderSystem is still null.
            // It is not attached again, and the box is hidden, so Checked stays true and every
            // rebuild includes input cells.
            chkShowAll.CheckedChanged -= ChkShowInputsCheckedChanged;
            chkShowAll.Checked = true;
            chkShowAll.Visible = false;

            // A missing setting keeps the default of true. Convert.ToBoolean accepts "True" or
            // "false" in any case. Any other text, such as "yes", throws FormatException, which is
            // only logged, so the default stays in force.
            string val = System.Configuration.ConfigurationManager.AppSettings["EasyBuilderGetters"];
            if (val != null)
            {
                try
                {
                    mEasyBuilderGetters = Convert.ToBoolean(val);
                }
                catch (Exception exc)
                {
                    Cognex.Common.ExceptionHelper.Log(exc);
                }
            }
        }

        /// <summary>
        /// The setter moves the ResultsChanged subscription from the old system to the new one.
        /// Dispose sets this to null, which detaches the handler so the system no longer holds a
        /// reference to the control.
        /// </summary>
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

        /// <summary>
        /// Any change in the system's results may change the online or live-acquisition state or
        /// the cell's Enabled flag, so the enables are recomputed.
        /// </summary>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        /// <summary>
        /// The order of steps matters. EzSystem must be set first because the cell lookup, tag map
        /// and both tree builders read it. mDependentCells must be filled before the tag map is
        /// cloned and before GetDataNodes filters against it.
        /// </summary>
        public void Init(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool, SolmetorCellLocation loc)
        {
            EzSystem = easyBuilderSystem;

            mTool = tool;
            mCellLocation = loc;
            mDependentCells = mTool.GetDependentCells();

            // If the cell is not found, the box is not initialised and mExpressionInitialized
            // stays false. Both trees are still filled.
            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
            if (cell != null)
            {
                txtExpression.InSight = mEasyBuilderSystem.InSight;
                // The sensor stores the expression with cell references. It is shown in tag form
                // here, and SendExpressionToSensor converts it back with ConvertExpressionToCells.
                string expr = mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression());
                SolmetorSymbolicTagCollection symMap = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                // The copy keeps every tag except those at cells this tool depends on. It is
                // passed to the box in place of the live tag map, which is never changed.
                var clone = new SolmetorSymbolicTagCollection();
                foreach (SolmetorSymbolicTag symTag in symMap)
                {
                    if (!mDependentCells.Contains(symTag.Location))
                    {
                        clone.Add(symTag);
                    }
                }
                txtExpression.Init(expr, cell.Location, false, clone);
                mExpressionInitialized = true;
            }

            // Checked is always true here (see the constructor), so input cells such as check
            // boxes and edit fields are listed too.
            treeData.Nodes.AddRange(GetDataNodes(chkShowAll.Checked));
            treeFunctions.Nodes.AddRange(GetFunctionNodes());

            UpdateEnable();
        }

        /// <summary>
        /// The text box and both trees are enabled only when the sensor is online, live acquisition
        /// is off, and the target cell exists and is enabled. For example, an online sensor in live
        /// acquisition disables all three. The buttons are not set here; they follow through the
        /// box's EnabledChanged event and UpdateInsertEnabled.
        /// </summary>
        private void UpdateEnable()
        {
            bool enable = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;
            enable &= !mEasyBuilderSystem.InSightLiveAcquisition;

            // Enabled if cell enabled.
            bool cellEnabled = false;
            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mCellLocation];
            if (cell != null && cell.Enabled)
            {
                cellEnabled = true;
            }

            bool cellAndSensorEnabled = cellEnabled && enable;
            txtExpression.Enabled = cellAndSensorEnabled;
            treeFunctions.Enabled = cellAndSensorEnabled;
            treeData.Enabled = cellAndSensorEnabled;
        }

        /// <summary>
        /// Runs when the formula box accepts its changes. SendExpressionToSensor already raises
        /// ToolChanged; this also tells the system that the tools changed because of a tag change.
        /// </summary>
        private void TxtEnableExpressionChangesAccepted(object sender, EventArgs e)
        {
            SendExpressionToSensor();
            EzSystem.FireToolsChanged(ToolsChangedCauses.TagChange);
        }

        /// <summary>
        /// The length limit applies to the cell-reference form, because that is what is sent. An
        /// empty result is replaced by "0" in both forms, so clearing the box writes 0 to the cell.
        /// For example, with a limit of 256 and a converted length of 300, nothing is sent and the
        /// cell's current expression is reloaded, dropping the edit. UpdateErrorProvider shows the
        /// too-long message for that case.
        /// </summary>
        private void SendExpressionToSensor()
        {
            string expr = txtExpression.Results.FinishedExpression;
            string cells = mEasyBuilderSystem.ConvertExpressionToCells(expr);
            if (cells.Length == 0)
            {
                cells = "0";
                expr = cells;
            }

            if (cells.Length <= mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
            {
                try
                {
                    // Any of the three caught exceptions sets the error marker and returns at
                    // once. The user's text is then left in the box, and neither the reload nor
                    // the events happen.
                    mEasyBuilderSystem.InSight.SetExpression(mCellLocation, cells, true);
                }
                catch (SolmetorExpressionException)
                {
                    // The sensor rejected the expression text. The box keeps the text so it can be
                    // corrected.
                    errorProvider.SetError(txtExpression, EZBuilderView.Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
                catch (SolmetorCommunicationException)
                {
                    // On a communication failure the text is kept with the error marker beside it.
                    errorProvider.SetError(txtExpression, EZBuilderView.Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
                catch (ArgumentException)
                {
                    // An argument error from SetExpression gets the same treatment as a rejected
                    // expression.
                    errorProvider.SetError(txtExpression, EZBuilderView.Resources.EZBuilderView.MathToolExpressionError);
                    return;
                }
            }
            else
            {
                // Too long to send: the box is reloaded with what the cell already holds,
                // converted to tags, or with "0" if the cell is gone.
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mCellLocation];
                expr = cell != null ? mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression()) : "0";
            }

            // The reload uses a copy of the tag map without the dependent cells, as Init does.
            var clone = new SolmetorSymbolicTagCollection();
            foreach (SolmetorSymbolicTag symTag in mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection)
            {
                if (!mDependentCells.Contains(symTag.Location))
                {
                    clone.Add(symTag);
                }
            }
            // On success this reloads the text that was actually sent, in tag form, or "0". On the
            // too-long path it reloads the previous expression.
            txtExpression.Init(expr, mCellLocation, false, clone);
            if (ExpressionChanged != null)
            {
                ExpressionChanged(this, EventArgs.Empty);
            }

            FireToolChanged();
        }

        /// <summary>
        /// BtnInsertClick prefers a function selection over a data selection. Clearing the data
        /// tree's selection when the function tree is entered therefore makes Insert act on the
        /// tree the user is working in.
        /// </summary>
        private void TreeFunctionsEnter(object sender, EventArgs e)
        {
            // Force the data tree to lose focus.
            treeData.SelectedNode = null;
        }

        /// <summary>
        /// Double-clicking acts as Insert for the function tree, but only while the box is enabled.
        /// InsertFunction itself ignores nodes that are not leaves.
        /// </summary>
        private void TreeFunctionsNodeMouseDoubleClick(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            if (txtExpression.Enabled)
            {
                InsertFunction();
                treeData.SelectedNode = null;
                GiveTextBoxFocus();
            }
        }

        /// <summary>
        /// Builds a three-level tree: a group, then categories started by divider functions, then
        /// functions. Functions met before the first divider hang directly on the group. Returns
        /// null when there is no function table or it has no groups. Otherwise the nodes are
        /// filtered and sorted before they are returned.
        /// </summary>
        private Telerik.WinControls.UI.RadTreeNode[] GetFunctionNodes()
        {
            Telerik.WinControls.UI.RadTreeNode[] noderet = null;
            SolmetorFunctionTable functionTable = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable;
            if (functionTable != null && functionTable.Groups.Length != 0)
            {
                List<Telerik.WinControls.UI.RadTreeNode> nodelist = new List<Telerik.WinControls.UI.RadTreeNode>();
                for (int gindex = 0; gindex < functionTable.Groups.Length; gindex++)
                {
                    bool anychildren = false;
                    int groupImageIndex;
                    SolmetorFunctionGroup functionGroup = functionTable.Groups[gindex];
                    if (!functionGroup.Deprecated)
                    {
                        // Group 0 gets a fixed icon index, the label from the resources and an
                        // expanded node. Every other group takes its icon from GetGroupIconIndex.
                        if (gindex == 0)
                        {
                            groupImageIndex = 23;
                        }
                        else
                        {
                            groupImageIndex = GetGroupIconIndex(functionGroup);
                        }

                        var groupNode = new Telerik.WinControls.UI.RadTreeNode(functionGroup.Name);
                        if (gindex == 0)
                        {
                            groupNode.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.VisionTools;
                            groupNode.Expand();
                        }

                        groupNode.ImageIndex = groupImageIndex;
                        groupNode.Tag = functionGroup;
                        Telerik.WinControls.UI.RadTreeNode categoryNode = null;
                        bool hitOperators = false;
                        for (int index = 0; index < functionGroup.Functions.Length; index++)
                        {
                            SolmetorFunction func = functionGroup.Functions[index];
                            string funcName = func.Name.ToLower();
                            // The first "-" in a group is kept and sets hitOperators. It always
                            // passes the filter below because "-" is in mOperators. Any later "-"
                            // in the same group is skipped.
                            if (func.Name.Equals("-") && hitOperators)
                            {
                                // Skip the binary version.
                                continue;
                            }

                            // Unlisted functions are dropped unless they are operators, getx,
                            // gety, or start with getcharacterregion. The name is lowercased for
                            // these checks, so an unlisted "GetX" is kept.
                            if (!func.Listed && !mOperators.Contains(func.Name)
                                && !funcName.Equals("getx") && !funcName.Equals("gety")
                                && !funcName.StartsWith("getcharacterregion"))
                            {
                                continue;
                            }

                            if (func.Name.Equals("-"))
                            {
                                hitOperators = true;
                            }

                            var functionNode = new Telerik.WinControls.UI.RadTreeNode(func.Name);
                            // A divider takes its group's icon, a string function one fixed index
                            // and any other function another. The blocks below may override these.
                            if (func.Divider)
                            {
                                functionNode.ImageIndex = groupImageIndex;
                            }
                            else if (func.StringFunction)
                            {
                                functionNode.ImageIndex = 31;
                            }
                            else
                            {
                                functionNode.ImageIndex = 29;
                            }

                            functionNode.Tag = func;
                            if (func.Divider)
                            {
                                // When a new divider starts, the previous category is removed if
                                // nothing was added under it. The last category of a group is not
                                // checked here; FilterNodes removes it if it is empty.
                                if (categoryNode != null && categoryNode.Nodes.Count == 0)
                                {
                                    groupNode.Nodes.Remove(categoryNode);
                                }

                                categoryNode = functionNode;
                                // Categories in group 0 take their icon from the divider's
                                // EnglishName through GetToolCategoryIconIndex.
                                if (gindex == 0)
                                {
                                    int iconIndex = GetToolCategoryIconIndex(func.EnglishName);
                                    categoryNode.ImageIndex = iconIndex;
                                }
                                else if (groupImageIndex == 27) // buttons
                                {
                                    // If this is the buttons group, then hunt for a numeric-type function
                                    // to figure out which button icon to use.
                                    for (int i = index + 1; i < functionGroup.Functions.Length; ++i)
                                    {
                                        SolmetorFunction f = functionGroup.Functions[i];
                                        if (f.Name.ToLower().Equals("button"))
                                        {
                                            categoryNode.ImageIndex = 45;
                                            break;
                                        }
                                    }
                                }

                                groupNode.Nodes.Add(categoryNode);
                            }
                            else
                            {
                                if (categoryNode != null)
                                {
                                    if (gindex == 0)
                                    {
                                        // Four reader names get fixed icons. Every other function
                                        // in group 0 takes the icon worked out for its category's
                                        // divider EnglishName.
                                        switch (func.EnglishName)
                                        {
                                            case "ReadBarCode":
                                                functionNode.ImageIndex = 15;
                                                break;
                                            case "ReadDMCode":
                                            case "ModelDMCode":
                                            case "ModelDMCodeAuto":
                                                functionNode.ImageIndex = 17;
                                                break;
                                            case "ReadQRCode":
                                            case "ModelQRCode":
                                                functionNode.ImageIndex = 21;
                                                break;
                                            case "ReadPDF417Code":
                                                functionNode.ImageIndex = 19;
                                                break;
                                            default:
                                                {
                                                    var func2 = categoryNode.Tag as SolmetorFunction;
                                                    if (func2 == null || gindex != 0)
                                                    {
                                                        break;
                                                    }

                                                    int iconIndex = GetToolCategoryIconIndex(func2.EnglishName);
                                                    functionNode.ImageIndex = iconIndex;
                                                    break;
                                                }
                                        }
                                    }
                                    else if (groupImageIndex == 27) // buttons
                                    {
                                        // Find icons for button-related functions
                                        switch (func.EnglishName)
                                        {
                                            case "Button":
                                                functionNode.ImageIndex = 47;
                                                break;
                                            case "CheckBox":
                                                functionNode.ImageIndex = 49;
                                                break;
                                            case "Dialog":
                                                functionNode.ImageIndex = 51;
                                                break;
                                            case "ListBox":
                                                functionNode.ImageIndex = 53;
                                                break;
                                            case "Select":
                                                functionNode.ImageIndex = 55;
                                                break;
                                            case "MessageBox":
                                                functionNode.ImageIndex = 57;
                                                break;
                                            case "Wizard":
                                                functionNode.ImageIndex = 59;
                                                break;
                                            case "Link":
                                                functionNode.ImageIndex = 61;
                                                break;
                                            case "EditAnnulus":
                                                functionNode.ImageIndex = 63;
                                                break;
                                            case "EditCircle":
                                                functionNode.ImageIndex = 65;
                                                break;
                                            case "EditLine":
                                                functionNode.ImageIndex = 67;
                                                break;
                                            case "EditPoint":
                                                functionNode.ImageIndex = 69;
                                                break;
                                            case "EditRegion":
                                                functionNode.ImageIndex = 71;
                                                break;
                                            case "EditInt":
                                                functionNode.ImageIndex = 73;
                                                break;
                                            case "EditFloat":
                                                functionNode.ImageIndex = 75;
                                                break;
                                            case "EditString":
                                                functionNode.ImageIndex = 77;
                                                break;
                                            case "Chart":
                                                functionNode.ImageIndex = 79;
                                                break;
                                            case "ColorLabel":
                                                functionNode.ImageIndex = 81;
                                                break;
                                            case "MultiStatus":
                                                functionNode.ImageIndex = 83;
                                                break;
                                            case "Status":
                                                functionNode.ImageIndex = 85;
                                                break;
                                            case "StatusLight":
                                                functionNode.ImageIndex = 87;
                                                break;
                                            case "PlotArc":
                                                functionNode.ImageIndex = 89;
                                                break;
                                            case "PlotCircle":
                                                functionNode.ImageIndex = 91;
                                                break;
                                            case "PlotCross":
                                                functionNode.ImageIndex = 93;
                                                break;
                                            case "PlotLine":
                                                functionNode.ImageIndex = 95;
                                                break;
                                            case "PlotPoint":
                                                functionNode.ImageIndex = 97;
                                                break;
                                            case "PlotRegion":
                                                functionNode.ImageIndex = 99;
                                                break;
                                            case "PlotString":
                                                functionNode.ImageIndex = 101;
                                                break;
                                            case "EditPolygon":
                                                functionNode.ImageIndex = 107;
                                                break;
                                            case "EditCompositeRegion":
                                                functionNode.ImageIndex = 109;
                                                break;
                                            case "EditMultiGraphics":
                                                functionNode.ImageIndex = 133;
                                                break;
                                        }
                                    }

                                    // anychildren is set only when a non-divider function is
                                    // added. A group holding only dividers is therefore dropped
                                    // below.
                                    categoryNode.Nodes.Add(functionNode);
                                    anychildren = true;
                                }
                                else
                                {
                                    groupNode.Nodes.Add(functionNode);
                                    anychildren = true;
                                }
                            }
                        }

                        if (anychildren)
                        {
                            nodelist.Add(groupNode);
                        }
                    }
                }

                // Filtering runs before sorting, so the sort only sees the nodes that survive.
                FilterNodes(nodelist);
                SortFunctionNodes(nodelist);

                noderet = nodelist.ToArray();
            }

            return noderet;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "High complexity matches complexity in Domain code.")]
        private bool IsValidFunction(string name)
        {
            bool valid = false;
            switch (name)
            {
                case "+":
                case "abs":
                case "and":
                case "acos":
                case "max":
                case "code":
                case "pairdistance":
                case "choose":
                case "getvalue":
                case "getelongation":
                case "getcharconfused":
                case "getedgedistance":
                case "getclock":
                case "getscale":
                case "getdefectgapvalue":
                case "geteclevel":
                case "getbarskew":
                case "getaidescription":
                case "get2dmodulation":
                    valid = true;
                    break;
            }

            return valid;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "High complexity matches complexity in Domain code.")]
        private void FilterNodes(List<Telerik.WinControls.UI.RadTreeNode> list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                Telerik.WinControls.UI.RadTreeNode group = list[i];

                bool remove = true;

                for (int k = group.Nodes.Count - 1; k >= 0; k--)
                {
                    Telerik.WinControls.UI.RadTreeNode cat = group.Nodes[k];

                    bool remove_cat = true;
                    bool valid_cat = false;

                    // These are category-dependent since they may hide if there are no X/Y Getters.
                    Telerik.WinControls.UI.RadTreeNode getRow = null;
                    Telerik.WinControls.UI.RadTreeNode getX = null;

                    Telerik.WinControls.UI.RadTreeNode getCol = null;
                    Telerik.WinControls.UI.RadTreeNode getY = null;

                    for (int j = cat.Nodes.Count - 1; j >= 0; j--)
                    {
                        Telerik.WinControls.UI.RadTreeNode func_node = cat.Nodes[j];

                        bool keep = true;
                        var func = func_node.Tag as SolmetorFunction;
                        if (func != null)
                        {
                            string name = func.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                            if (IsValidFunction(name))
                            {
                                // This is checked before keep is decided. A marker function that
                                // is itself filtered out still qualifies its category.
                                valid_cat = true; // There is at least 1 valid function.
                            }

                            // Structure-returning functions are dropped unless they are string
                            // functions.
                            if (func.Structure && !func.StringFunction)
                            {
                                keep = false;
                            }
                            else if ((name).Equals("bgetfloat") || (name).Equals("pointtopointdistance") || (name).Equals("pointtopointangle") ||
                                (name).Equals("blen") || (name).Equals("bgetint") || (name).Equals("bgetstring") ||
                                (name).Equals("setbluewhitebalance") || (name).Equals("setgreenwhitebalance") ||
                                (name).Equals("setredwhitebalance") || (name).Equals("getextremepospoints") ||
                                (name).StartsWith("getedgepos") || (name).StartsWith("getfitedgepos") ||
                                (name).StartsWith("getpasscount") || (name).StartsWith("getfailcount") ||
                                (name).StartsWith("geterrorcount") || (name).StartsWith("gettotalcount") ||
                                (name).StartsWith("getloopcount") || (name).StartsWith("getloopreset") || (name).StartsWith("getbinarystring") ||
                                (name).StartsWith("getfilename") || (name).StartsWith("gethexstring") || (name).StartsWith("getnumbits") ||
                                (name).StartsWith("getnumwaveformspending"))
                            {
                                keep = false;
                            }
                            else
                            {
                                // Get rid of the function if it contains any args that are not 
                                // categorized in its group.  This way we filter out optional 
                                // parameters that may otherwise confuse users.
                                for (int k2 = 0; k2 < func.NumberOfArgs; k2++)
                                {
                                    SolmetorFunctionArg arg = func.GetArg(k2);
                                    if (k2 == 0 && arg.Type == SolmetorFunctionArgTypes.CellRef && mEasyBuilderGetters)
                                    {
                                        // skip.
                                    }
                                    // The built argument types: constants (Float, Int, Bool), strings (String, StrFloat: string,
                                    // file path and name arguments) and enumerations (Enum).
                                    else if (arg.Type != SolmetorFunctionArgTypes.String
                                        && arg.Type != SolmetorFunctionArgTypes.StrFloat
                                        && arg.Type != SolmetorFunctionArgTypes.Float
                                        && arg.Type != SolmetorFunctionArgTypes.Int
                                        && arg.Type != SolmetorFunctionArgTypes.Bool
                                        && arg.Type != SolmetorFunctionArgTypes.Enum)
                                    {
                                        keep = false;
                                    }
                                }
                            }

                            // Kept getrow, getcol, getx and gety nodes are remembered so the
                            // duplicates can be resolved once the whole category has been scanned.
                            if (keep)
                            {
                                remove_cat = false;
                                remove = false;
                                switch (name)
                                {
                                    case "getrow":
                                        getRow = func_node;
                                        break;
                                    case "getcol":
                                        getCol = func_node;
                                        break;
                                    case "getx":
                                        getX = func_node;
                                        break;
                                    case "gety":
                                        getY = func_node;
                                        break;
                                }
                            }
                            else
                            {
                                cat.Nodes.RemoveAt(j);
                            }
                        }
                    }

                    if (remove_cat || !valid_cat)
                    {
                        group.Nodes.RemoveAt(k);
                    }
                    else
                    {
                        // When both forms survive in the same category, the X and Y getters win,
                        // and getrow or getcol is removed.
                        if (getRow != null && getX != null)
                        {
                            cat.Nodes.Remove(getRow);
                        }

                        if (getCol != null && getY != null)
                        {
                            cat.Nodes.Remove(getCol);
                        }

                        FilterCategoryFunctions(cat);
                    }
                }

                if (remove || group.Nodes.Count == 0)
                {
                    list.RemoveAt(i);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Must be tokenized, case-insensitive")]
        private void FilterCategoryFunctions(Telerik.WinControls.UI.RadTreeNode categoryNode)
        {
            bool isIDCategory = false;
            foreach (Telerik.WinControls.UI.RadTreeNode node in categoryNode.Nodes)
            {
                string name = node.Text.ToLower();
                if (name.Equals("getbarskew") || name.Equals("getaidescription") || name.Equals("get2dmodulation"))
                {
                    isIDCategory = true;
                    break;
                }
            }

            if (isIDCategory)
            {
                for (int z = categoryNode.Nodes.Count - 1; z >= 0; z--)
                {
                    Telerik.WinControls.UI.RadTreeNode node = categoryNode.Nodes[z];
                    string name = node.Text.ToLower();
                    if (name.EndsWith("angle") || name.EndsWith("row")
                        || name.EndsWith("col")
                        || name.EndsWith("height") || name.EndsWith("width")
                        || name.EndsWith("diameter") || name.EndsWith("pitch")
                        || name.EndsWith("shift") || name.EndsWith("skew")
                        || name.EndsWith("space") || name.EndsWith("size")
                        || name.EndsWith("high") || name.EndsWith("wide")
                        || name.EndsWith("void"))
                    {
                        categoryNode.Nodes.RemoveAt(z);
                    }
                }
            }
        }

        /// <summary>
        /// Two operator functions are ordered by their index in Operators; a name not in the array
        /// gets -1 and sorts first. Every other pair, including an operator against a non-operator
        /// and data nodes whose Tag is a cell location, is compared by text with string.CompareTo,
        /// which is culture-sensitive.
        /// </summary>
        private int CompareNodes(Telerik.WinControls.UI.RadTreeNode xnode, Telerik.WinControls.UI.RadTreeNode ynode)
        {
            var xfunc = xnode.Tag as SolmetorFunction;
            var yfunc = ynode.Tag as SolmetorFunction;
            if (xfunc != null && xfunc.Operator && yfunc != null && yfunc.Operator)
            {
                var list = new List<string>(Operators);
                int xindex = list.IndexOf(xfunc.Name);
                int yindex = list.IndexOf(yfunc.Name);
                return (xindex.CompareTo(yindex));
            }

            return xnode.Text.CompareTo(ynode.Text);
        }

        /// <summary>
        /// Sorts the functions inside each category, then the categories inside each group,
        /// replacing each child collection with the sorted list. The order of the groups themselves
        /// is left as built.
        /// </summary>
        private void SortFunctionNodes(IEnumerable<Telerik.WinControls.UI.RadTreeNode> list)
        {
            foreach (Telerik.WinControls.UI.RadTreeNode group in list)
            {
                List<Telerik.WinControls.UI.RadTreeNode> cats = new List<Telerik.WinControls.UI.RadTreeNode>();
                foreach (Telerik.WinControls.UI.RadTreeNode cat in group.Nodes)
                {
                    List<Telerik.WinControls.UI.RadTreeNode> funcs = new List<Telerik.WinControls.UI.RadTreeNode>();
                    foreach (Telerik.WinControls.UI.RadTreeNode func in cat.Nodes)
                    {
                        funcs.Add(func);
                    }

                    funcs.Sort(CompareNodes);

                    cat.Nodes.Clear();
                    cat.Nodes.AddRange(funcs);
                    cats.Add(cat);
                }

                cats.Sort(CompareNodes);
                group.Nodes.Clear();
                group.Nodes.AddRange(cats.ToArray());
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "High complexity matches complexity in Domain code.")]
        private int GetGroupIconIndex(SolmetorFunctionGroup group)
        {
            int index = -1;

            foreach (SolmetorFunction func in group.Functions)
            {
                switch (func.EnglishName.ToLower())
                {
                    case "button":
                        index = 27;
                        break;
                    case "circletocircle":
                        index = 25;
                        break;
                    case "and":
                        index = 29;
                        break;
                    case "code":
                        index = 31;
                        break;
                    case "calibrate":
                        index = 33;
                        break;
                    case "event":
                        index = 35;
                        break;
                    case "accumulate":
                        index = 37;
                        break;
                    case "getcol":
                        index = 39;
                        break;
                    case "circle":
                        index = 43;
                        break;
                }

                if (index != -1)
                {
                    break;
                }
            }

            if (index == -1)
            {
                index = 23;
            }

            return index;
        }

        private int GetToolCategoryIconIndex(string name)
        {
            int index = 23;
            switch (name)
            {
                case "BarCode":
                    index = 15;
                    break;
                case "Blob":
                    index = 1;
                    break;
                case "Edge":
                    index = 13;
                    break;
                case "Histogram":
                    index = 11;
                    break;
                case "ID":
                    index = 17;
                    break;
                case "Image":
                    index = 3;
                    break;
                case "OCV/OCR":
                    index = 9;
                    break;
                case "PatFind":
                case "Pattern Match":
                    index = 7;
                    break;
                case "WafID":
                case "WaferID":
                    index = 5;
                    break;
            }

            return index;
        }

        private bool IsUserVariable(SolmetorCell cell)
        {
            if (!(cell is SolmetorCellEditInt) && !(cell is SolmetorCellEditFloat) && !(cell is SolmetorCellEditString))
            {
                return false;
            }

            EasyBuilderTool tool = mEasyBuilderSystem.FindTool(cell.Location);
            if (tool == null)
            {
                return false;
            }

            // User variables will be in a tag range, let's run through it and see
            // if we're in there.
            SolmetorCellLocation start = tool.FindTaggedLocation("VariablesStart");
            if (!start.IsValid)
            {
                return false;
            }
            SolmetorCellLocation end = tool.FindTaggedLocation("VariablesEnd");
            if (!end.IsValid)
            {
                return false;
            }

            // Ignore the cell with the tag.
            start.Row += 1;
            start.Column = tool.CellRange.Column;
            end.Row -= 1;
            end.Column = tool.CellRange.LastColumn;
            var range = new SolmetorCellRange(start, end);

            return range.Contains(cell.Location);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "High complexity matches complexity in Domain code.")]
        private Telerik.WinControls.UI.RadTreeNode[] GetDataNodes(bool includeInputs)
        {
            var nodelist = new List<Telerik.WinControls.UI.RadTreeNode>();

            // The image list is cleared so that the five fixed icons sit at slots 0 to 4 on every
            // rebuild. Tool bitmaps are appended after them, and without the clear they would pile
            // up.
            imgList.Images.Clear();
            imgList.Images.Add(ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.Float, false, true));
            imgList.Images.Add(ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.Integer, false, true));
            imgList.Images.Add(ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.String, false, true));
            imgList.Images.Add(Cognex.Explorer.IconResources.image_SetUpImage_16);
            imgList.Images.Add(Cognex.Explorer.IconResources.image_Inputs_16);

            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorSymbolicTagCollection symMap = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
            foreach (SolmetorSymbolicTag symTag in symMap)
            {
                bool addme = false;

                SolmetorCell cell = cells[symTag.Location];

                if (!mTool.CellRange.Contains(symTag.Location)
                    && !mEasyBuilderSystem.JobPassFail.Contains(symTag.Location))
                {
                    // Float and string cells are added unless they carry an EasyBuilder tag
                    // containing "EZViewOnly". IsUserVariable accepts only cell types that
                    // includeInputs already covers, so it adds anything only when includeInputs is
                    // false.
                    if (cell is SolmetorCellFloat || cell is SolmetorCellString)
                    {
                        SolmetorEasyTag et = mEasyBuilderSystem.GetEasyTag(cell.Location);
                        // Add the cell if it is not an EasyBuilder tag or if it is an 
                        // EasyBuilder and not specifically noted as an EZViewOnly tag.
                        addme = et == null ? true : !et.Contains("EZViewOnly");
                    }
                    else if (includeInputs && (cell is SolmetorCellCheckBox || cell is SolmetorCellEditInt
                        || cell is SolmetorCellEditFloat || cell is SolmetorCellListBox || cell is SolmetorCellEditString))
                    {
                        addme = true;
                    }
                    else if (IsUserVariable(cell))
                    {
                        addme = true;
                    }

                    if (addme)
                    {
                        // Check that we don't create a dependency loop.  A dependency loop will
                        // occur if this tool is dependent on the cell of the current symbol.
                        if (mDependentCells.Contains(symTag.Location))
                        {
                            addme = false;
                        }

                        if (addme)
                        {
                            // The name is split at its first dot. For example, "Tool_1.Score"
                            // gives group "Tool_1" and element "Score", "A.B.C" gives group "A"
                            // and element "B.C", and "Exposure" gives a group node only. treeData
                            // uses "." as its path separator, so the FullPath that InsertData uses
                            // rebuilds the original tag name.
                            string groupname = symTag.Name;
                            string elementname = null;
                            int index = groupname.IndexOf('.');
                            if (index != -1)
                            {
                                elementname = groupname.Substring(index + 1);
                                groupname = groupname.Substring(0, index);
                            }

                            Telerik.WinControls.UI.RadTreeNode group = null;
                            // The group is found by a linear search for an exact text match among
                            // the groups made so far.
                            foreach (Telerik.WinControls.UI.RadTreeNode node in nodelist)
                            {
                                if (node.Text.Equals(groupname))
                                {
                                    group = node;
                                    break;
                                }
                            }

                            if (group == null)
                            {
                                // It does not have group name, so it is either a single
                                // element or a string.
                                group = new Telerik.WinControls.UI.RadTreeNode();
                                group.Text = groupname;

                                // Give it an icon.
                                int index2 = 0;
                                if (mEasyBuilderSystem.Acquisition.CellRange.Contains(symTag.Location))
                                {
                                    index2 = 3;
                                }
                                else if (mEasyBuilderSystem.DiscreteInputs.CellRange.Contains(symTag.Location))
                                {
                                    index2 = 4;
                                }

                                // Check if it is one of the tools.
                                EasyBuilderTool tool = mEasyBuilderSystem.FindTool(groupname);
                                if (tool != null && tool.Manager != null)
                                {
                                    System.Drawing.Bitmap bmp = tool.Manager.GetBitmap(false);
                                    imgList.Images.Add(bmp);
                                    index2 = imgList.Images.Count - 1;
                                }

                                group.ImageIndex = index2;
                                nodelist.Add(group);
                            }

                            if (elementname != null)
                            {
                                // It has an element name, so it could be a group of 
                                // elements or a string under a group of elements.  
                                // Append the element (or string).
                                var element = new Telerik.WinControls.UI.RadTreeNode();
                                element.Text = elementname;
                                element.Tag = symTag.Location;
                                // String cells take slot 2; every other element takes slot 1.
                                if (cell is SolmetorCellString)
                                {
                                    element.ImageIndex = 2;
                                }
                                else
                                {
                                    element.ImageIndex = 1;
                                }

                                group.Nodes.Add(element);
                            }
                            else
                            {
                                // A group with no element carries the tag's own location, so it
                                // can be inserted as a leaf. A group that later receives elements
                                // keeps this Tag as well.
                                group.Tag = symTag.Location;
                            }
                        }
                    }
                }
            }

            SortDataNodes(nodelist);

            return nodelist.ToArray();
        }

        /// <summary>
        /// Sorts by text at every level, recursing into each node's children and replacing each
        /// child collection with its sorted copy.
        /// </summary>
        private void SortDataNodes(List<Telerik.WinControls.UI.RadTreeNode> list)
        {
            list.Sort(CompareNodes);
            foreach (Telerik.WinControls.UI.RadTreeNode node in list)
            {
                if (node.Nodes.Count > 0)
                {
                    var newlist = new List<Telerik.WinControls.UI.RadTreeNode>();
                    foreach (Telerik.WinControls.UI.RadTreeNode child in node.Nodes)
                    {
                        newlist.Add(child);
                    }

                    SortDataNodes(newlist);
                    node.Nodes.Clear();
                    node.Nodes.AddRange(newlist.ToArray());
                }
            }
        }

        /// <summary>
        /// Only a leaf whose Tag is a function is inserted, and only if the parser allows that
        /// function at the current point of the expression.
        /// </summary>
        private void InsertFunction()
        {
            Telerik.WinControls.UI.RadTreeNode node = treeFunctions.SelectedNode;
            if (node != null && node.Nodes.Count == 0
                && node.Tag is SolmetorFunction func && SolmetorFunctionTable.IsValidFunction(func, txtExpression.Results))
            {
                txtExpression.InsertFunction(func);
            }
        }

        /// <summary>
        /// Inserts the node's dotted FullPath, which is the tag name. It does nothing unless the
        /// parser currently allows a cell reference. Callers check for a leaf node first.
        /// </summary>
        private void InsertData()
        {
            Telerik.WinControls.UI.RadTreeNode node = treeData.SelectedNode;
            if (node != null)
            {
                if (txtExpression.Results.AllowCellRef)
                {
                    string text = node.FullPath;
                    txtExpression.InsertText(text);
                }
            }
        }

        /// <summary>
        /// Every insert action ends here so that typing goes on in the formula box.
        /// </summary>
        private void GiveTextBoxFocus()
        {
            bool b = txtExpression.Focus();
        }

        /// <summary>
        /// Mirrors TreeFunctionsEnter. Once the function selection is cleared, BtnInsertClick falls
        /// through to the data selection.
        /// </summary>
        private void TreeDataEnter(object sender, EventArgs e)
        {
            // Force the function tree to lose focus.
            treeFunctions.SelectedNode = null;
        }

        /// <summary>
        /// Runs on every parse change in the box. It re-enables function leaves and data nodes for
        /// the new parser state, then updates the buttons and the length error.
        /// </summary>
        private void TxtExpressionResultsChanged(object sender, EventArgs e)
        {
            UpdateFunctionTreeEnables();
            UpdateDataTreeEnables();
            UpdateInsertEnabled();
            UpdateErrorProvider();
        }

        /// <summary>
        /// Repeats the conversion and length test of SendExpressionToSensor, including the
        /// empty-to-"0" rule, so the warning appears exactly when sending would revert the edit.
        /// Setting an empty string clears the error, which also removes an expression-error marker
        /// left by a failed send.
        /// </summary>
        private void UpdateErrorProvider()
        {
            // Set an error if the expression is too long.
            if (mExpressionInitialized)
            {
                string expr = txtExpression.Results.FinishedExpression;
                string cells = mEasyBuilderSystem.ConvertExpressionToCells(expr);
                if (cells.Length == 0)
                {
                    cells = "0";
                }

                string errorString = string.Empty;
                if (cells.Length > mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
                {
                    errorString = EZBuilderView.Resources.EZBuilderView.TheExpressionIsTooLong;
                }

                errorProvider.SetError(txtExpression, errorString);
            }
        }

        private void UpdateFunctionTreeEnables()
        {
            foreach (Telerik.WinControls.UI.RadTreeNode node in treeFunctions.Nodes)
            {
                UpdateFunctionTreeNode(node, txtExpression.Results);
            }
        }

        /// <summary>
        /// "-" is enabled where the parser allows either a unary or an infix operator, and "!" only
        /// where it allows a unary operator. Other functions go through the function table's check.
        /// A node whose Tag is not a function, such as a group node, is never enabled.
        /// </summary>
        private bool IsFunctionNodeEnabled(Telerik.WinControls.UI.RadTreeNode node, SolmetorParse results)
        {
            bool enabled = false;
            var func = node.Tag as SolmetorFunction;
            if (func != null)
            {
                if (func.Name.Equals("-"))
                {
                    enabled = results.AllowUnary || results.AllowInFix;
                }
                else if (func.Name.Equals("!"))
                {
                    enabled = results.AllowUnary;
                }
                else
                {
                    enabled = SolmetorFunctionTable.IsValidFunction(func, results);
                }
            }

            return enabled;
        }

        /// <summary>
        /// Only leaf nodes get their Enabled flag set. Group and category nodes are only walked
        /// through.
        /// </summary>
        private void UpdateFunctionTreeNode(Telerik.WinControls.UI.RadTreeNode node, SolmetorParse results)
        {
            if (node.Nodes.Count == 0)
            {
                bool enable = IsFunctionNodeEnabled(node, results);
                node.Enabled = enable;
            }

            foreach (Telerik.WinControls.UI.RadTreeNode childNode in node.Nodes)
            {
                UpdateFunctionTreeNode(childNode, results);
            }
        }

        /// <summary>
        /// Every data node, groups included, follows whether the parser currently accepts a cell
        /// reference.
        /// </summary>
        private void UpdateDataTreeEnables()
        {
            bool enable = txtExpression.Results.AllowCellRef;
            foreach (Telerik.WinControls.UI.RadTreeNode node in treeData.Nodes)
            {
                UpdateDataTreeNode(node, enable);
            }
        }

        private void UpdateDataTreeNode(Telerik.WinControls.UI.RadTreeNode node, bool enabled)
        {
            node.Enabled = enabled;
            foreach (Telerik.WinControls.UI.RadTreeNode child in node.Nodes)
            {
                UpdateDataTreeNode(child, enabled);
            }
        }

        /// <summary>
        /// Insert needs an online sensor and an enabled box. It also needs either a selected
        /// function leaf that the parser accepts or a selected data leaf where cell references are
        /// allowed. The parenthesis and comma buttons follow the matching parser permissions. Live
        /// acquisition is covered through the box's Enabled flag.
        /// </summary>
        private void UpdateInsertEnabled()
        {
            Telerik.WinControls.UI.RadTreeNode functionTreeSel = treeFunctions.SelectedNode;
            Telerik.WinControls.UI.RadTreeNode dataTreeSel = treeData.SelectedNode;
            SolmetorParse results = txtExpression.Results;

            bool insightConnectedAndOnline = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;
            bool funcSel = functionTreeSel != null && functionTreeSel.Nodes.Count == 0;
            bool dataSel = dataTreeSel != null && dataTreeSel.Nodes.Count == 0;
            bool texboxEnabled = txtExpression.Enabled;

            btnInsert.Enabled = insightConnectedAndOnline && texboxEnabled
                && ((funcSel && IsFunctionNodeEnabled(functionTreeSel, results))
                    || (dataSel && results.AllowCellRef));

            btnOpenParen.Enabled = insightConnectedAndOnline && results.AllowOpenParen && texboxEnabled;
            btnComma.Enabled = insightConnectedAndOnline && results.AllowComma && texboxEnabled;
            btnCloseParen.Enabled = insightConnectedAndOnline && results.AllowCloseParen && texboxEnabled;
        }

        /// <summary>
        /// A function selection takes precedence. That path inserts directly without checking the
        /// parser again, because the button is enabled only when IsFunctionNodeEnabled allowed the
        /// node. A leaf whose Tag is not a function inserts nothing, but focus still returns to the
        /// box.
        /// </summary>
        private void BtnInsertClick(object sender, EventArgs e)
        {
            Telerik.WinControls.UI.RadTreeNode func = treeFunctions.SelectedNode;
            Telerik.WinControls.UI.RadTreeNode data = treeData.SelectedNode;
            bool funcSel = func != null && func.Nodes.Count == 0;
            bool dataSel = data != null && data.Nodes.Count == 0;

            if (funcSel)
            {
                if (func.Tag is SolmetorFunction f)
                {
                    txtExpression.InsertFunction(f);
                }
            }
            else if (dataSel)
            {
                InsertData();
            }

            GiveTextBoxFocus();
        }

        /// <summary>
        /// The selection decides whether Insert applies, so the buttons are recomputed.
        /// </summary>
        private void TreeFunctionsSelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            UpdateInsertEnabled();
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

        /// <summary>
        /// The tooltip is filled in when the mouse hovers. Group nodes carry a function group
        /// rather than a function, so they get no help text, while dividers and functions do.
        /// </summary>
        private void TreeFunctionsNodeMouseHover(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            Telerik.WinControls.UI.RadTreeNode node = e.Node;
            if (node != null && node.Tag is SolmetorFunction func)
            {
                node.ToolTipText = func.Help;
            }
        }

        /// <summary>
        /// Only leaves can be inserted by double-click, and the function selection is cleared
        /// afterwards so that a later Insert click uses the data selection.
        /// </summary>
        private void TreeDataNodeMouseDoubleClick(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            if (txtExpression.Enabled && e.Node.Nodes.Count == 0)
            {
                InsertData();
                treeFunctions.SelectedNode = null;
                GiveTextBoxFocus();
            }
        }

        private void TreeDataSelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            UpdateInsertEnabled();
        }

        /// <summary>
        /// Only leaves are handled. Their Tag is a cell location, and the cell's comment, if any,
        /// becomes the tooltip. A Tag of another type throws InvalidCastException, which is
        /// swallowed, leaving the tooltip unchanged.
        /// </summary>
        private void TreeDataNodeMouseHover(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            Telerik.WinControls.UI.RadTreeNode node = e.Node;
            if (node != null && node.Nodes.Count == 0)
            {
                try
                {
                    var loc = (SolmetorCellLocation)node.Tag;
                    SolmetorComment comment = EasyBuilderSnippet.GetCellComment(mEasyBuilderSystem.InSight, loc);
                    if (comment != null)
                    {
                        node.ToolTipText = comment.Text;
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
        }

        private void TxtExpressionEnabledChanged(object sender, EventArgs e)
        {
            // Funcs and Data depend on whether this is enabled.
            UpdateInsertEnabled();
        }

        /// <summary>
        /// Leaving the control commits a complete expression without waiting for ChangesAccepted.
        /// This path raises ToolChanged and ExpressionChanged but not the system's TagChange
        /// notification. Nothing is sent while there is no system, no InSight or an offline sensor,
        /// nor while the box is disabled or the parser does not allow OK.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (mEasyBuilderSystem == null)
            {
                return;
            }

            if (mEasyBuilderSystem.InSight == null)
            {
                return;
            }

            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline)
            {
                return;
            }

            if (txtExpression.Enabled && txtExpression.Results != null &&
                txtExpression.Results.AllowOK)
            {
                SendExpressionToSensor();
            }
        }

        /// <summary>
        /// Rebuilds the data tree from the current tag map, which drops the current selection.
        /// </summary>
        public void HandleGroupChanged(object sender, EventArgs e)
        {
            treeData.Nodes.Clear();
            treeData.Nodes.AddRange(GetDataNodes(chkShowAll.Checked));
        }

        private void ChkShowInputsCheckedChanged(object sender, EventArgs e)
        {
            treeData.Nodes.Clear();
            treeData.Nodes.AddRange(GetDataNodes(chkShowAll.Checked));
        }

        // IToolPanelEditControl methods.
        public event EventHandler ToolChanged;

        /// <summary>
        /// Raised after every expression reload in SendExpressionToSensor.
        /// </summary>
        private void FireToolChanged()
        {
            ToolChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tells the hosting panel that its buttons should size themselves.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }

        /// <summary>
        /// EzSystem is cleared before anything else so the ResultsChanged handler is detached even
        /// when disposing is false. The tooltip is switched off before the container disposes its
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            EzSystem = null;
            toolTip.Active = false;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The two trees use different image sources. The icon indices set in GetFunctionNodes,
        /// GetGroupIconIndex and GetToolCategoryIconIndex refer to the explorer image list's
        /// functions source, while the data tree indices refer to imgList. treeData's "." path
        /// separator is what makes FullPath match tag names. The handlers wired here are the entry
        /// points for every user action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MathToolControl));
            this.lblExpression = new Cognex.InSight.Controls.UI.Label();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnInsert = new Cognex.InSight.Controls.UI.Button();
            this.btnOpenParen = new Cognex.InSight.Controls.UI.Button();
            this.btnComma = new Cognex.InSight.Controls.UI.Button();
            this.btnCloseParen = new Cognex.InSight.Controls.UI.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.treeFunctions = new Cognex.InSight.Controls.UI.TreeView();
            this.treeData = new Cognex.InSight.Controls.UI.TreeView();
            this.txtExpression = new Cognex.InSight.Controls.Display.Internal.SolmetorFormulaTextBox();
            this.explorerImageList = new Cognex.Explorer.ExplorerImageList(this.components);
            this.chkShowAll = new Cognex.InSight.Controls.UI.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenParen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseParen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExpression
            // 
            resources.ApplyResources(this.lblExpression, "lblExpression");
            this.lblExpression.BackColor = System.Drawing.Color.Transparent;
            this.lblExpression.Name = "lblExpression";
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgList, "imgList");
            this.imgList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // btnInsert
            // 
            this.btnInsert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.tableLayoutPanel2.SetColumnSpan(this.btnInsert, 3);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnInsert.Click += new System.EventHandler(this.BtnInsertClick);
            // 
            // btnOpenParen
            // 
            this.btnOpenParen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOpenParen, "btnOpenParen");
            this.btnOpenParen.Name = "btnOpenParen";
            this.btnOpenParen.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnOpenParen.Click += new System.EventHandler(this.BtnOpenParenClick);
            // 
            // btnComma
            // 
            this.btnComma.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnComma, "btnComma");
            this.btnComma.Name = "btnComma";
            this.btnComma.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnComma.Click += new System.EventHandler(this.BtnCommaClick);
            // 
            // btnCloseParen
            // 
            this.btnCloseParen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCloseParen, "btnCloseParen");
            this.btnCloseParen.Name = "btnCloseParen";
            this.btnCloseParen.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnCloseParen.Click += new System.EventHandler(this.BtnCloseParenClick);
            // 
            // treeFunctions
            // 
            resources.ApplyResources(this.treeFunctions, "treeFunctions");
            this.treeFunctions.HideSelection = false;
            this.treeFunctions.ImageIndex = 0;
            this.explorerImageList.SetImageSource(this.treeFunctions, Cognex.Explorer.ImageListType.Functions_16x16);
            this.treeFunctions.Name = "treeFunctions";
            this.tableLayoutPanel2.SetRowSpan(this.treeFunctions, 4);
            this.treeFunctions.ShowNodeToolTips = true;
            this.treeFunctions.SpacingBetweenNodes = -1;
            this.treeFunctions.SelectedNodeChanged += this.TreeFunctionsSelectedNodeChanged;
            this.treeFunctions.NodeMouseHover += this.TreeFunctionsNodeMouseHover;
            this.treeFunctions.NodeMouseDoubleClick += this.TreeFunctionsNodeMouseDoubleClick;
            this.treeFunctions.Enter += new System.EventHandler(this.TreeFunctionsEnter);
            // 
            // treeData
            // 
            resources.ApplyResources(this.treeData, "treeData");
            this.treeData.HideSelection = false;
            this.treeData.ImageIndex = 0;
            this.treeData.ImageList = this.imgList;
            this.treeData.Name = "treeData";
            this.treeData.PathSeparator = ".";
            this.tableLayoutPanel2.SetRowSpan(this.treeData, 4);
            this.treeData.ShowNodeToolTips = true;
            this.treeData.SpacingBetweenNodes = -1;
            this.treeData.SelectedNodeChanged += this.TreeDataSelectedNodeChanged;
            this.treeData.NodeMouseHover += this.TreeDataNodeMouseHover;
            this.treeData.NodeMouseDoubleClick += this.TreeDataNodeMouseDoubleClick;
            this.treeData.Enter += new System.EventHandler(this.TreeDataEnter);
            // 
            // txtExpression
            // 
            this.txtExpression.AcceptsTab = true;
            resources.ApplyResources(this.txtExpression, "txtExpression");
            this.txtExpression.ColorEnabled = true;
            this.txtExpression.Display = null;
            this.txtExpression.FunctionListEnabled = true;
            this.txtExpression.InFormulaEditor = true;
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.ToolTipHelpEnabled = true;
            this.txtExpression.UseInternalParser = true;
            this.txtExpression.ResultsChanged += new System.EventHandler(this.TxtExpressionResultsChanged);
            this.txtExpression.ChangesAccepted += new System.EventHandler(this.TxtEnableExpressionChangesAccepted);
            this.txtExpression.EnabledChanged += new System.EventHandler(this.TxtExpressionEnabledChanged);
            // 
            // chkShowAll
            // 
            resources.ApplyResources(this.chkShowAll, "chkShowAll");
            this.tableLayoutPanel2.SetColumnSpan(this.chkShowAll, 3);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.ChkShowInputsCheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblExpression, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.treeFunctions, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkShowAll, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.treeData, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCloseParen, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnInsert, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnComma, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnOpenParen, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtExpression, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // MathToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "MathToolControl";
            ((System.ComponentModel.ISupportInitialize)(this.lblExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenParen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseParen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
