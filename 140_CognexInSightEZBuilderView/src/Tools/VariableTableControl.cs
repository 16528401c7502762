/*
 * Shows a fixed grid of typed input variables, each stored as a label cell directly above a value
 * cell inside a spreadsheet range, and lets the user add, rename and remove them. Init builds one
 * checkbox, label editor and value editor per slot in the range, and wraps each non-empty value
 * cell in a VariableInput. The add buttons append a new VariableInput at the next free slot, and
 * remove deletes the checked ones and moves the survivors up so they stay packed from the first
 * slot. VariableInput writes expressions, labels and cell names to the sheet and moves its two
 * cells by cut and paste. UpdateEnables reruns after every change and on each results change,
 * gating editing on edit mode and live acquisition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.LinksTreeView;
using Cognex.InSight.EZBuilderView.Resources;
using Color = System.Drawing.Color;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class VariableTableControl : System.Windows.Forms.UserControl, IHaveLayoutConstraints
    {
        #region data
        
        /// <summary>
        /// Block of sheet cells holding the variables, arranged as pairs of rows: a label row
        /// followed by its value row.
        /// </summary>
        private SolmetorCellRange mVariableRange = SolmetorCellRange.Empty;
        /// <summary>
        /// Variables that exist in the sheet, packed so that entry i always occupies slot i as
        /// computed by GetEditCellLocation.
        /// </summary>
        private readonly List<VariableInput> mVariables = new List<VariableInput>();
        /// <summary>
        /// One entry per slot in the range, whether or not the slot is in use, so this list is at
        /// least as long as mVariables and index i of both lists refers to the same slot.
        /// </summary>
        private readonly List<VariableInputControls> mVariableControls = new List<VariableInputControls>();
        private LinksIconProvider mLinksIconProvider;
        private bool mDisposed;

        #endregion

        #region construction / disposal

        internal VariableTableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting EZSystem to null goes through the property setter and detaches the
        /// ResultsChanged handler. Button handlers are detached here as well, and the flag makes a
        /// second call skip straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    EZSystem = null;

                    if (mLinksIconProvider != null)
                    {
                        mLinksIconProvider.Changed -= LinksIconProviderChanged;
                    }

                    btnAddString.Click -= BtnAddStringClick;
                    btnAddFloat.Click -= BtnAddFloatClick;
                    btnRemove.Click -= BtnRemoveClick;
                    btnAddInteger.Click -= BtnAddIntegerClick;
                    btnAddBoolean.Click -= BtnAddBooleanClick;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                mDisposed = true;
                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The finalizer passes false, so only the flag is set and none of the managed objects are
        /// touched.
        /// </summary>
        ~VariableTableControl()
        {
            Dispose(false);
        }

        #endregion

        #region properties and event handlers

        /// <summary>
        /// The setter moves the ResultsChanged subscription from the old system to the new one, so
        /// reassigning never leaves a handler attached twice or attached to a stale system.
        /// </summary>
        private EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystem_ResultsChanged;
                }
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystem_ResultsChanged;
                }
            }
        }

        /// <summary>
        /// Expects a non-null system, since EZSystem.InSight is read at once. Each slot gets a row
        /// of controls stacked vertically, each row controlHeight plus 4 pixels below the last. A
        /// slot gets a VariableInput only if its value cell already holds something.
        /// </summary>
        internal void Init(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool, SolmetorCellRange variableRange)
        {
            EZSystem = easyBuilderSystem;
            mTool = tool;
            mVariableRange = variableRange;

            mLinksIconProvider = new LinksIconProvider();
            mLinksIconProvider.EasyBuilderSystem = EZSystem;

            int controlHeight = Cognex.InSight.Controls.UI.Tools.DpiScaler.ScaleHeight(20);
            int yOffset = 4;
            var results = EZSystem.InSight.Results.Cells;
            var loc = mVariableRange.Location;
            var valueControls = new List<IEasyBuilderControl>();
            // Starts one row below the range top because the first row of each pair holds labels.
            // With Row 10 and LastRow 13, the value rows visited are 11 and 13.
            for (int row = mVariableRange.Row + 1; row <= mVariableRange.LastRow; row += 2)
            {
                loc.Row = row;
                for (int column = mVariableRange.Column; column <= mVariableRange.LastColumn; column++)
                {
                    loc.Column = column;

                    var labelLoc = loc;
                    labelLoc.Row -= 1;

                    var checkBox = new CheckBox();
                    checkBox.AutoSize = false;
                    checkBox.Text = String.Empty;
                    checkBox.Width = 30;
                    checkBox.Height = controlHeight;
                    checkBox.Left = 4;
                    checkBox.Top = yOffset;
                    checkBox.CheckedChanged += CheckBoxCheckedChanged;

                    var labelSolmetorControl = new SolmetorEditLabelControl();

                    labelSolmetorControl.InSight = EZSystem.InSight;
                    labelSolmetorControl.CellLocation = labelLoc;
                    labelSolmetorControl.Width = 100;
                    labelSolmetorControl.Height = controlHeight;
                    labelSolmetorControl.Top = yOffset;
                    labelSolmetorControl.Left = 38;
                    labelSolmetorControl.InSightValueChanged += EditLabelInSightValueChanged;

                    // Controls are still created for empty slots, so a variable added later shows
                    // up in its already bound controls without rebuilding this panel.
                    var cell = results[loc];
                    if (cell != null)
                    {
                        var variable = new VariableInput(EZSystem.InSight, mTool, cell);
                        mVariables.Add(variable);
                    }
                    SolmetorEditCellControl valueSolmetorControl;
                    valueSolmetorControl = new SolmetorEditCellControl();
                    valueSolmetorControl.InSight = EZSystem.InSight;
                    valueSolmetorControl.CellLocation = loc;
                    valueSolmetorControl.Width = 100;
                    valueSolmetorControl.Height = controlHeight;
                    valueSolmetorControl.Top = yOffset;
                    // Places the value editor 4 pixels right of the 100-wide label that starts at
                    // 38, which puts it at 142.
                    valueSolmetorControl.Left = labelSolmetorControl.Left + labelSolmetorControl.Width + 4;

                    valueControls.Add(valueSolmetorControl);

                    pnlVariables.Controls.Add(checkBox);
                    pnlVariables.Controls.Add(labelSolmetorControl);
                    pnlVariables.Controls.Add(valueSolmetorControl);
                    mVariableControls.Add(new VariableInputControls
                    {
                        SelectedCheckBox = checkBox,
                        Label = labelSolmetorControl,
                        ValueControl = valueSolmetorControl
                    });
                    yOffset += (controlHeight + 4);
                }
            }

            // The links provider receives the value editors first and only refreshes links after
            // the enable states are set.
            mLinksIconProvider.UpdateLinksControls(valueControls);
            UpdateEnables();
            mLinksIconProvider.UpdateLinks();
        }

        private void LinksIconProviderChanged(object sender, EventArgs e)
        { }

        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Finds the variable by its label cell location, not by list index, and assigns through
        /// the Label property, so the label cell and the cell name are rewritten only when the text
        /// actually changed.
        /// </summary>
        private void EditLabelInSightValueChanged(object sender, EventArgs e)
        {
            var evc = sender as SolmetorEditLabelControl;
            if (evc != null)
            {
                foreach (var variable in mVariables)
                {
                    if (variable.LabelCellLocation.Equals(evc.CellLocation))
                    {
                        variable.Label = evc.Text;
                    }
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Recomputes every enable state from scratch from edit mode, live acquisition and the
        /// checkbox states, so it can run after any change in any order.
        /// </summary>
        private void UpdateEnables()
        {
            bool isEdit = EZSystem.InSight.State == SolmetorInSightState.Edit;
            bool isLive = EZSystem.InSightLiveAcquisition;
            // Slot capacity is half the rows times the columns, using integer division. For 4 rows
            // and 2 columns that gives 4 slots, and with 5 rows it is still 4.
            bool isMaxVariableCountReached = mVariableRange.Rows / 2 * mVariableRange.Columns == mVariables.Count;

            bool oneOrMoreItemsChecked = false;

            if (isLive)
            {
                // Moves focus out of the slot controls to the display before those controls are
                // disabled further down.
                if (mVariableControls.Any(vc => vc.ContainsFocus) && EZSystem.Display != null)
                {
                    EZSystem.Display.Focus();
                }
            }
            for (int i = 0; i < mVariableControls.Count; i++)
            {
                var checkBox = mVariableControls[i].SelectedCheckBox;
                // Only slots that hold a variable get a usable checkbox, and only in edit mode
                // while not live.
                checkBox.Enabled = (i < mVariables.Count && !isLive) && 
                    isEdit;
                // A checked box still counts here even if it is disabled, so Remove can stay
                // enabled for a selection made earlier.
                oneOrMoreItemsChecked |= checkBox.Checked;

                mVariableControls[i].Label.Enabled = !isLive;
                mVariableControls[i].ValueControl.Enabled = !isLive;
            }

            btnAddBoolean.Enabled = isEdit && !isLive && !isMaxVariableCountReached;
            btnAddInteger.Enabled = isEdit && !isLive && !isMaxVariableCountReached;
            btnAddFloat.Enabled = isEdit && !isLive && !isMaxVariableCountReached;
            btnAddString.Enabled = isEdit && !isLive && !isMaxVariableCountReached;
            btnRemove.Enabled = (isEdit && !isLive) && 
                oneOrMoreItemsChecked;
        }

        /// <summary>
        /// Maps a zero-based variable index to its value cell, filling the range row pair by row
        /// pair. With the range at (10,0), 2 columns and index 3: the row becomes 10 + 1 + (3/2)*2
        /// = 13 and the column becomes 0 + 3%2 = 1.
        /// </summary>
        private SolmetorCellLocation GetEditCellLocation(int index)
        {
            SolmetorCellLocation editCellLoc = mVariableRange.Location;
            editCellLoc.Row += (1 + ((index / mVariableRange.Columns) * 2));
            editCellLoc.Column += (index % mVariableRange.Columns);
            return editCellLoc;
        }

        /// <summary>
        /// Appends 0, 1, 2 and so on to the base name and returns the first result that no existing
        /// variable uses. With Integer0 and Integer2 taken, it tries Integer0 and then returns
        /// Integer1.
        /// </summary>
        private string GetEditCellLabel(string baseName)
        {
            string label;
            bool conflict;
            int counter = 0;
            do
            {
                conflict = false;
                label = $"{baseName}{counter++}";
                foreach (var v in mVariables)
                {
                    if (v.Label.Equals(label))
                    {
                        conflict = true;
                        break;
                    }
                }
            } while (conflict);
            return label;
        }

        private void BtnAddBooleanClick(object sender, EventArgs e)
        {
            // mVariables is packed, so its count is the index of the first free slot. The add
            // buttons are disabled once every slot is used.
            var editCellLoc = GetEditCellLocation(mVariables.Count);
            // With English-only tags a fixed English base name is used, otherwise the localized
            // one. The label also feeds the symbolic tag through SymbolicTag.
            var label = GetEditCellLabel(EZSystem.EnglishOnlyTags ? "Boolean" : Resources.EZBuilderView.VariableBooleanBaseName);
            // The constructor writes the expression and the label into the sheet right away. The
            // controls already bound to that slot pick the new cell up from there.
            var variable = new VariableInput(EZSystem.InSight, mTool, editCellLoc, @"Checkbox("""")", label);
            mVariables.Add(variable);
            // Runs after the new variable's cells have been written, so the tool sees the updated
            // range contents.
            mTool.UpdateEditCells(mVariableRange);

            UpdateEnables();
        }

        private void BtnAddIntegerClick(object sender, EventArgs e)
        {
            var editCellLoc = GetEditCellLocation(mVariables.Count);
            var label = GetEditCellLabel(EZSystem.EnglishOnlyTags ? "Integer" : Resources.EZBuilderView.VariableIntegerBaseName);
            var variable = new VariableInput(EZSystem.InSight, mTool, editCellLoc,
                $"EditInt(-9999999,9999999)", label);
            mVariables.Add(variable);
            mTool.UpdateEditCells(mVariableRange);

            UpdateEnables();
        }

        private void BtnAddFloatClick(object sender, EventArgs e)
        {
            var editCellLoc = GetEditCellLocation(mVariables.Count);
            var label = GetEditCellLabel(EZSystem.EnglishOnlyTags ? "Float" : Resources.EZBuilderView.VariableFloatBaseName);
            var variable = new VariableInput(EZSystem.InSight, mTool, editCellLoc,
                $"EditFloat(-9999999,9999999)", label);
            mVariables.Add(variable);
            mTool.UpdateEditCells(mVariableRange);

            UpdateEnables();
        }

        private void BtnAddStringClick(object sender, EventArgs e)
        {
            var editCellLoc = GetEditCellLocation(mVariables.Count);
            var label = GetEditCellLabel(EZSystem.EnglishOnlyTags ? "String" : Resources.EZBuilderView.VariableStringBaseName);

            var variable = new VariableInput(EZSystem.InSight, mTool, editCellLoc, $"EditString(255)", label);
            mVariables.Add(variable);
            mTool.UpdateEditCells(mVariableRange);

            UpdateEnables();
        }

        /// <summary>
        /// Works in three passes: it collects the value cells of checked, in-use slots for
        /// RemoveToolProperties, then deletes the checked variables and clears every checkbox, then
        /// moves the survivors down to consecutive slots.
        /// </summary>
        private void BtnRemoveClick(object sender, EventArgs e)
        {
            var editLocs = new List<SolmetorCellLocation>();
            for (int i = 0; i < mVariableControls.Count; i++)
            {
                var checkBox = mVariableControls[i].SelectedCheckBox;
                if (i < mVariables.Count && checkBox.Checked)
                {
                    editLocs.Add(mVariables[i].EditCellLocation);
                }
            }
            EZSystem.RemoveToolProperties(mTool, editLocs);

            // Runs from the end so that RemoveAt does not shift the entries this loop has yet to
            // visit.
            for (int i = mVariableControls.Count - 1; i >= 0; i--)
            {
                var checkBox = mVariableControls[i].SelectedCheckBox;
                if (checkBox.Checked)
                {
                    mVariables[i].Clear();
                    mVariables.RemoveAt(i);
                }
                checkBox.Checked = false;
            }
            // Assigning EditCellLocation cuts each survivor's label and value cells and pastes
            // them into slot i. Slots left behind become the free ones at the end, where the add
            // buttons write next.
            for (int i = 0; i < mVariables.Count; i++)
            {
                mVariables[i].EditCellLocation = GetEditCellLocation(i);
            }

            mTool.UpdateEditCells(mVariableRange);

            UpdateEnables();
            mLinksIconProvider.UpdateLinks();
        }

        private void EasyBuilderSystem_ResultsChanged(object sender, EventArgs eventArgs)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Asks the hosting layout to autosize this control's buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            var constraints = new LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        #endregion

        #region designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableTableControl));
            this.btnAddString = new Cognex.InSight.Controls.UI.Button();
            this.btnAddFloat = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.btnAddInteger = new Cognex.InSight.Controls.UI.Button();
            this.pnlVariables = new System.Windows.Forms.Panel();
            this.btnAddBoolean = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFloat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddInteger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBoolean)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddString
            // 
            this.btnAddString.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddString, "btnAddString");
            this.btnAddString.Name = "btnAddString";
            this.btnAddString.RootElement.MinSize = new System.Drawing.Size(111, 37);
            this.btnAddString.Click += new System.EventHandler(this.BtnAddStringClick);
            // 
            // btnAddFloat
            // 
            this.btnAddFloat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddFloat, "btnAddFloat");
            this.btnAddFloat.Name = "btnAddFloat";
            this.btnAddFloat.RootElement.MinSize = new System.Drawing.Size(111, 37);
            this.btnAddFloat.Click += new System.EventHandler(this.BtnAddFloatClick);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(111, 37);
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // btnAddInteger
            // 
            this.btnAddInteger.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddInteger, "btnAddInteger");
            this.btnAddInteger.Name = "btnAddInteger";
            this.btnAddInteger.RootElement.MinSize = new System.Drawing.Size(111, 37);
            this.btnAddInteger.Click += new System.EventHandler(this.BtnAddIntegerClick);
            // 
            // pnlVariables
            // 
            resources.ApplyResources(this.pnlVariables, "pnlVariables");
            this.pnlVariables.BackColor = System.Drawing.Color.White;
            this.pnlVariables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlVariables.Name = "pnlVariables";
            // 
            // btnAddBoolean
            // 
            this.btnAddBoolean.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddBoolean, "btnAddBoolean");
            this.btnAddBoolean.Name = "btnAddBoolean";
            this.btnAddBoolean.RootElement.MinSize = new System.Drawing.Size(111, 37);
            this.btnAddBoolean.Click += new System.EventHandler(this.BtnAddBooleanClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnAddBoolean, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnAddString, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnAddInteger, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAddFloat, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.radPanel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radPanel1.Controls.Add(this.pnlVariables);
            resources.ApplyResources(this.radPanel1, "radPanel1");
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 5, 506, 225);
            this.tableLayoutPanel1.SetRowSpan(this.radPanel1, 6);
            // 
            // VariableTableControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VariableTableControl";
            ((System.ComponentModel.ISupportInitialize)(this.btnAddString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFloat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddInteger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBoolean)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region designer generated data
        private IContainer components;
        private Button btnAddString;
        private Button btnAddFloat;
        private Button btnRemove;
        private Button btnAddInteger;
        private Button btnAddBoolean;
        private System.Windows.Forms.Panel pnlVariables;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        /// <summary>
        /// Backing field for EZSystem. Assign it only through that property so the ResultsChanged
        /// subscription stays in step.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Set by Init and passed to every VariableInput. It is also told to refresh its edit cells
        /// after each add or remove.
        /// </summary>
        private EasyBuilderTool mTool;

        #endregion

        /// <summary>
        /// Groups the three controls of one slot so enabling, focus checks and checkbox reads can
        /// address a slot by index.
        /// </summary>
        private class VariableInputControls
        {
            public CheckBox SelectedCheckBox { get; set; }
            public SolmetorEditLabelControl Label { get; set; }
            public SolmetorEditControlBase ValueControl { get; set; }

            /// <summary>
            /// True when any of the three controls, or a child of one, has focus. Null members are
            /// skipped.
            /// </summary>
            public bool ContainsFocus
            {
                get
                {
                    return (SelectedCheckBox != null && SelectedCheckBox.ContainsFocus) ||
                        (Label != null && Label.ContainsFocus) ||
                        (ValueControl != null && ValueControl.ContainsFocus);
                }
            }
        }
    }

    #region structs

    /// <summary>
    /// Stands for one variable as two vertically adjacent cells: a label cell holding the text and,
    /// one row below, an edit cell holding the input expression. The label also names the edit cell
    /// through the symbolic tag.
    /// </summary>
    internal class VariableInput : IDisposable
    {
        /// <summary>
        /// Adopts an existing cell without writing anything back. It records the cell's expression
        /// and whether it has an OPC tag, and reads the label from the cell above, which gives an
        /// empty label if that cell is absent.
        /// </summary>
        internal VariableInput(SolmetorInSight insight, EasyBuilderTool tool, Cognex.InSight.Cell.SolmetorCell cell)
        {
            mInSight = insight;
            mTool = tool;

            mCellLocation = cell.Location;
            mExpression = cell.GetExpression();
            mExposedToOpc = (cell.OpcTag != null);
            mLabel = String.Empty;
            var labelCellLoc = cell.Location;
            labelCellLoc.Row = labelCellLoc.Row - 1;
            var labelCell = mInSight.Results.Cells[labelCellLoc];
            if (labelCell != null)
            {
                mLabel = labelCell.Text;
            }
        }

        /// <summary>
        /// Creates a new variable that is not exposed to OPC. Write(null) puts the expression and
        /// label into the sheet, and the null means no earlier value is carried over.
        /// </summary>
        internal VariableInput(SolmetorInSight insight, EasyBuilderTool tool, SolmetorCellLocation cellLocation, string expression, string label)
        {
            mInSight = insight;
            mTool = tool;

            mCellLocation = cellLocation;
            mExpression = expression;
            mLabel = label;
            mExposedToOpc = false;
            Write(null);
        }

        ~VariableInput()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        private SolmetorInSight mInSight;
        private EasyBuilderTool mTool;
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        private string mExpression;
        private string mLabel = String.Empty;
        private readonly bool mExposedToOpc;

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops references and deletes nothing from the sheet. Removing cells from the sheet
        /// is done by Clear.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            IsDisposed = true;

            if (disposing)
            {
                // Dispose managed resources.
                mInSight = null;
                mTool = null;
                mExpression = null;
                mLabel = null;
            }
        }

        /// <summary>
        /// Picks an editor class from the runtime type of the cell now at the edit location. Any
        /// other type falls back to a read-only string display.
        /// </summary>
        internal SolmetorEditControlBase GetValueEdit()
        {
            SolmetorEditControlBase control;

            var cell = mInSight.Results.Cells[EditCellLocation];
            if (cell is Cognex.InSight.Cell.SolmetorCellCheckBox)
            {
                control = new SolmetorCheckBoxControl();
            }
            else if (cell is Cognex.InSight.Cell.SolmetorCellEditInt)
            {
                control = new SolmetorEditIntControl();
            }
            else if (cell is Cognex.InSight.Cell.SolmetorCellEditFloat)
            {
                control = new SolmetorEditFloatControl();
            }
            else if (cell is Cognex.InSight.Cell.SolmetorCellEditString)
            {
                control = new SolmetorEditStringControl();
            }
            else
            {
                control = new SolmetorStringDisplayControl();
            }

            control.InSight = mInSight;
            control.CellLocation = mCellLocation;
            return control;
        }
        
        /// <summary>
        /// Unlike GetValueEdit, this also recognizes plain float and string cells. It returns an
        /// empty string for any other cell type.
        /// </summary>
        internal string DataTypeString
        {
            get
            {
                string s = String.Empty;
                var cell = mInSight.Results.Cells[EditCellLocation];
                if (cell is Cognex.InSight.Cell.SolmetorCellCheckBox)
                {
                    s = "Boolean";
                }
                else if (cell is Cognex.InSight.Cell.SolmetorCellEditInt)
                {
                    s = Resources.EZBuilderView.Integer;
                }
                else if (cell is Cognex.InSight.Cell.SolmetorCellEditFloat || cell is Cognex.InSight.Cell.SolmetorCellFloat)
                {
                    s = Resources.EZBuilderView.FloatingPoint;
                }
                else if (cell is Cognex.InSight.Cell.SolmetorCellEditString || cell is Cognex.InSight.Cell.SolmetorCellString)
                {
                    s = Resources.EZBuilderView.String;
                }
                return s;
            }
        }

        /// <summary>
        /// Empties both cells, then clears the cell name using SymbolicTag. That tag is built from
        /// the stored label field, so blanking the label cell first does not change it.
        /// </summary>
        internal void Clear()
        {
            mInSight.SetExpression(EditCellLocation, String.Empty, false);
            mInSight.SetExpression(LabelCellLocation, String.Empty, true);
            mInSight.GetInternalIsp().EvMessageHandler.SendClearName(EditCellLocation, SymbolicTag);
        }

        /// <summary>
        /// Moving a variable carries both cells along. The source range has to be computed before
        /// mCellLocation changes, because LabelCellLocation is derived from it. Assigning the
        /// current location does nothing.
        /// </summary>
        internal SolmetorCellLocation EditCellLocation
        {
            get => mCellLocation;
            set
            {
                if (!mCellLocation.Equals(value))
                {
                    var src = new SolmetorCellRange(LabelCellLocation, EditCellLocation);
                    var buffer = mInSight.GetInternalIsp().UndoHandler.SendCut(src);
                    mCellLocation = value;
                    var dst = new SolmetorCellRange(LabelCellLocation, EditCellLocation);
                    mInSight.GetInternalIsp().SendPaste(dst, buffer);
                }
            }
        }

        /// <summary>
        /// Always the row above the edit cell. An invalid location is returned unchanged rather
        /// than shifted.
        /// </summary>
        internal SolmetorCellLocation LabelCellLocation
        {
            get
            {
                var cellLoc = EditCellLocation;
                if (cellLoc.IsValid)
                {
                    cellLoc.Row -= 1;
                }
                return cellLoc;
            }
        }

        /// <summary>
        /// Converts the label to a communication-safe name, then combines it with the tool's name
        /// to form the full signal name.
        /// </summary>
        internal string SymbolicTag
        {
            get
            {
                var tagName = EasyBuilderSystem.ConvertLabelForComm(Label);
                var fullTagName = EasyBuilderSystem.GetSignalName(mTool.Name, tagName);
                return fullTagName;
            }
        }

        /// <summary>
        /// Writes to the sheet only when the text actually changes, so repeated edits with the same
        /// text send nothing.
        /// </summary>
        internal string Label
        {
            get => mLabel;
            set
            {
                if (!mLabel.Equals(value))
                {
                    mLabel = value;
                    WriteLabel();
                }
            }
        }

        /// <summary>
        /// Sets the expression first. If the given old cell has the same type as the new cell, its
        /// value is then copied into the new one. The label is rewritten whether or not the copy
        /// happens.
        /// </summary>
        private void Write(Cognex.InSight.Cell.SolmetorCell oldCell)
        {
            mInSight.SetExpression(EditCellLocation, mExpression, true);
            var newCell = mInSight.Results.Cells[EditCellLocation];
            if (newCell != null && oldCell != null && newCell.GetType() == oldCell.GetType())
            {
                if (newCell is Cognex.InSight.Cell.SolmetorCellCheckBox)
                {
                    var oldCheckBox = (Cognex.InSight.Cell.SolmetorCellCheckBox)oldCell;
                    mInSight.SetCheckBox(newCell.Location, oldCheckBox.Checked);
                }
                else if (newCell is Cognex.InSight.Cell.SolmetorCellEditInt)
                {
                    var oldInt = (Cognex.InSight.Cell.SolmetorCellEditInt)oldCell;
                    mInSight.SetInteger(newCell.Location, oldInt.Value);
                }
                else if (newCell is Cognex.InSight.Cell.SolmetorCellEditFloat)
                {
                    var oldFloat = (Cognex.InSight.Cell.SolmetorCellEditFloat)oldCell;
                    mInSight.SetFloat(newCell.Location, oldFloat.Value);
                }
                else if (newCell is Cognex.InSight.Cell.SolmetorCellEditString)
                {
                    mInSight.SetString(newCell.Location, oldCell.Text);
                }
            }
            WriteLabel();
        }

        private void WriteLabel()
        {
            // The label is stored as text with a leading single quote, so Integer0 becomes
            // 'Integer0.
            mInSight.SetExpression(LabelCellLocation, String.Format("'{0}", Label), true);
            try
            { 
                // Exposure to OPC is passed through unchanged. It was read from the cell in the
                // first constructor and is always false for variables created by the add buttons.
                mInSight.GetInternalIsp().EvMessageHandler.SendSetCellName(EditCellLocation, SymbolicTag, mExposedToOpc);
            }
            catch (ArgumentException)
            {
                // ignore the error, this is a refinement anyway, being disconnected from the runtime
                // is the problem we actually are interested in
            }
            catch(SolmetorCommunicationException)
            {

            }
        }
    }
    #endregion
}
