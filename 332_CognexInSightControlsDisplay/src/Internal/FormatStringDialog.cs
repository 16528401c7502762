namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Internal;
    using System.Collections;
    using Telerik.WinControls.UI;
    using System.Collections.Generic;
    using Telerik.WinControls;
    using System.Reflection;

    public partial class FormatStringDialog : PropertySheetBase, IFormatStringView, ITabOrderProvider, IRequestResize, IHaveLayoutConstraints
    {
        /// <summary>
        /// Controller for the dialog.
        /// </summary>
        private readonly FormatStringController mController;

        /// <summary>
        /// A backing store collection of items to be formatted, their types, and the sensor(s) to an input data.
        /// </summary>
        private BindingList<FormatStringItem> mItems = new BindingList<FormatStringItem>();

        /// <summary>
        /// A backing store of the indices of the <see cref="FormatStringItem"/> that are selected amongst the <see cref="mItems"/> collection.
        /// </summary>
        private int[] mSelectedIndices = new int[0];

        /// <summary>
        /// Type of the select format buffer view.
        /// </summary>
        private Type mSelectFormatBufferType;

        /// <summary>
        /// Indicates whether the <see cref="mItems"/> items should be updated to reflect changes of the <see cref="FormatStringItem.Selected"/> property.
        /// </summary>
        private bool mIgnoreUpdateSelection;

        private GridViewTextBoxColumn mLabelColumn;
        private GridViewTextBoxColumn mCellsColumn;
        private GridViewTextBoxColumn mTypeColumn;

        private readonly Font mRegularFont = new Font("Courier New", 9, FontStyle.Regular);
        private readonly Font mBoldFont = new Font("Courier New", 9, FontStyle.Bold);

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatStringDialog"/> class.
        /// </summary>
        public FormatStringDialog()
        {
            InitializeComponent();

            this.InitializeGridView();

            this.InitializeDropDowns();

            // The controller is created last because it takes this view, and the grid and
            // drop-downs must already exist when it uses them.
            this.mController = new FormatStringController(this);
        }

        private void InitializeDropDowns()
        {
            this.cboDelimiter.Items.Add(InSightDisplay.Comma);
            this.cboDelimiter.Items.Add(InSightDisplay.Space);
            this.cboDelimiter.Items.Add(InSightDisplay.Tab);
            this.cboDelimiter.Items.Add(InSightDisplay.Semicolon);
            this.cboDelimiter.Items.Add(InSightDisplay.Underscore);

            // Attached after the items are added, so filling the list does not reach the
            // controller, which is not created until after this method returns.
            this.cboDelimiter.SelectedIndexChanged += this.cboDelimiter_SelectedIndexChanged;

            this.cboTerminators.Items.Add(InSightDisplay.None);
            this.cboTerminators.Items.Add(InSightDisplay.Carriage_Return__CR_);
            this.cboTerminators.Items.Add(InSightDisplay.Line_Feed__LF_);
            this.cboTerminators.Items.Add(InSightDisplay.CR_LF);
            this.cboTerminators.Items.Add(InSightDisplay.HtmlBreak);

            // Attached after filling for the same reason; the controller does not exist yet when
            // the items are added.
            this.cboTerminators.SelectedIndexChanged += this.cboTerminators_SelectedIndexChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.lstItems != null)
                {
                    this.lstItems.RowFormatting -= this.lstItems_RowFormatting;
                    this.lstItems.SelectionChanged -= lstItems_SelectionChanged;
                }

                if (this.cboDelimiter != null)
                {
                    this.cboDelimiter.SelectedIndexChanged -= this.cboDelimiter_SelectedIndexChanged;
                }

                if (this.cboTerminators != null)
                {
                    this.cboTerminators.SelectedIndexChanged -= this.cboTerminators_SelectedIndexChanged;
                }

                if (this.mItems != null)
                {
                    // Unhooked because the list comes from BindTo and may outlive this dialog;
                    // left attached, it would keep calling into a disposed form.
                    this.mItems.ListChanged -= mItems_ListChanged;
                }

                this.mRegularFont.Dispose();
                this.mBoldFont.Dispose();

                if (components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the Grid View to have its three columns configured to display <see cref="FormatStringItem"/> objects
        /// </summary>
        private void InitializeGridView()
        {
            this.lstItems.SetPropertiesToList(true);
            this.lstItems.UseSmallStyleGridView();
            this.lstItems.ShowColumnHeaders = true;
            this.lstItems.EnableSorting = false;
            this.lstItems.AutoGenerateColumns = false;

            mLabelColumn = new GridViewTextBoxColumn("Label");
            mLabelColumn.HeaderText = InSightDisplay.Label;
            lstItems.Columns.Add(mLabelColumn);

            mCellsColumn = new GridViewTextBoxColumn("Cells");
            mCellsColumn.HeaderText = InSightDisplay.Cell;
            lstItems.Columns.Add(mCellsColumn);

            mTypeColumn = new GridViewTextBoxColumn("Type");
            mTypeColumn.HeaderText = InSightDisplay.Data_Type;
            lstItems.Columns.Add(mTypeColumn);

            this.lstItems.RowFormatting += new RowFormattingEventHandler(lstItems_RowFormatting);
            this.lstItems.CellToolTipMode = GridView.GridViewCellToolTipMode.Always;
        }

        /// <summary>
        /// Updates the <see cref="mItems"/> items <see cref="FormatStringItem.Selected"/> to reflect the current selection state.
        /// </summary>
        private void FlushSelectedRows()
        {
            foreach (GridViewRowInfo row in this.lstItems.Rows)
            {
                FormatStringItem item = row.DataBoundItem as FormatStringItem;
                if (item != null)
                {
                    item.Selected = row.IsSelected;
                }
            }
        }

        /// <summary>
        /// Updates the selected indices private members.
        /// </summary>
        private void UpdateSelection()
        {
            // Set only while BindTo copies the items' Selected flags onto the rows, so the
            // controller never sees the intermediate selections that copying produces.
            if (this.mIgnoreUpdateSelection)
            {
                return;
            }

            // Find the indices of the selected items
            int[] selected =
                (from r in lstItems.SelectedRows
                 let i = r.DataBoundItem as FormatStringItem
                 where i != null
                 select mItems.IndexOf(i) into index
                 where index > -1
                 select index).ToArray();

            // Update the selected indices
            this.mSelectedIndices = selected;

            // Notify the controller
            this.mController.OnSelectedIndicesChanged(this.mSelectedIndices);
        }

        /// <summary>
        /// Gets or sets the InSight to be used to validate FormatString expressions.
        /// </summary>
        protected override SolmetorInSight InSight
        {
            get
            {
                return base.InSight;
            }

            set
            {
                base.InSight = value;
                this.txtCells.InSight = value;
                this.mController.InSight = value;

                // Only runs when an InSight is set; setting null leaves the old sheet context and
                // argument on txtCells.
                if (this.txtCells.InSight != null)
                {
                    this.txtCells.SheetContext = this.InSight.JobInfo.SheetContext;
                    // Ties the cells box to one argument of the FormatString function, so its
                    // parsing and coloring follow that argument; the lookup depends on the
                    // function table holding that name.
                    SolmetorFunction function = this.txtCells.InSight.GetInternalIsp().FunctionTable.FindFunction("FormatString");
                    this.txtCells.SetArgument(function, 2);
                }
            }
        }

        /// <summary>
        /// Gets or sets the InSight display to be used.
        /// </summary>
        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return base.Display;
            }

            set
            {
                base.Display = value;
                this.txtCells.Display = value;
                this.mController.Display = value;
            }
        }

        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            // The title is built from the sensor name and the text the dialog already has, so
            // calling this twice would nest the title.
            this.Text = string.Format(InSightDisplay.ReadEipDialogTitle, sensorName, this.Text);

            // Without options the controller gets no EasyBuilderSystem, and Add always takes the
            // path with no view.
            if (options != null)
            {
                this.mController.EasySystem = options["EasyBuilderSystem"] as EasyBuilderSystem;
                this.mSelectFormatBufferType = options["SelectFormatBufferDialogType"] as Type;
            }

            // Called last, so the controller sees the EasyBuilder system and the view type before
            // it initialises.
            this.mController.Initialize(currentCell, expr, inDialog, sensorName);
        }

        /// <summary>
        /// Performs necessary cleanup when this window is being closed.
        /// </summary>
        /// <param name="e">The event arguments for closing the window.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            mController.OnClosing(DialogResult);
            base.OnClosing(e);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ISelectFormatBufferView view = null;
            if (mSelectFormatBufferType != null)
            {
                // Looks for a parameterless constructor, public or not; when none exists ctor is
                // null and the Invoke below throws.
                var ctor = mSelectFormatBufferType.GetConstructor(
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
                    null,
                    Type.EmptyTypes,
                    null);
                // A type that does not implement ISelectFormatBufferView gives null here, and the
                // controller's plain OnAdd is used instead.
                view = ctor.Invoke(null) as ISelectFormatBufferView;
            }

            // Falls back to the controller's own add behaviour when no view type was supplied in
            // the options or the view could not be made.
            if (view != null)
            {
                this.mController.OnAdd(view);
            }
            else
            {
                this.mController.OnAdd();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.mController.OnRemove();
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            this.mController.OnMoveUp();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            this.mController.OnMoveDown();
        }

        private void lstItems_SelectionChanged(object sender, EventArgs e)
        {
            // While BindTo restores the rows, the items' flags are the source and are left as
            // they are.
            if (this.mIgnoreUpdateSelection)
            {
                return;
            }

            // Item flags are written first so the items agree with the grid before the controller
            // is told which indices are selected.
            FlushSelectedRows();
            UpdateSelection();
        }

        private void lstItems_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // The cast gives null for a row whose data is not a FormatStringItem, and the next
            // line reads from it without a null check.
            var item = e.RowElement.Data.DataBoundItem as FormatStringItem;

            if (item.Error != null && item.Error.Length > 0)
            {
                e.RowElement.ForeColor = Color.Red;
                e.RowElement.ToolTipText = item.Error;
            }
            else
            {
                e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
                e.RowElement.ToolTipText = null;
            }
        }

        private void txtLeadingText_TextChanged(object sender, EventArgs e)
        {
            // Writing the stripped text back raises TextChanged again; the second pass finds no
            // quote, so it reaches the controller with the same text and the recursion ends.
            this.LeadingText = this.RemoveDoubleQuotes(this.LeadingText);
            this.mController.OnLeadingTextChanged(this.LeadingText);
        }

        private void txtTrailingText_TextChanged(object sender, EventArgs e)
        {
            // Pasted text bypasses the KeyPress filter, so quotes are stripped here; writing the
            // result back re-enters this handler once with quote-free text.
            this.TrailingText = this.RemoveDoubleQuotes(this.TrailingText);
            this.mController.OnTrailingTextChanged(this.TrailingText);
        }

        private void cboTerminators_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mController.OnTerminatorChanged(this.Terminator);
        }

        private void chkUseDelimiter_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnUseDelimiterChanged(this.UseDelimiter);
        }

        private void optStandard_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnUseStandardDelimiterChanged(this.UseStandardDelimiter);
        }

        private void cboDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mController.OnDelimiterChanged(this.StandardDelimiter);
        }

        private void txtCustomDelimiter_TextChanged(object sender, EventArgs e)
        {
            this.mController.OnCustomDelimiterChanged(this.CustomDelimiter);
        }

        private void txtLabel_TextChanged(object sender, EventArgs e)
        {
            // Writing the text back re-raises TextChanged once; by then the text holds no quotes
            // and nothing more is removed.
            this.txtLabel.Text = this.RemoveDoubleQuotes(this.txtLabel.Text);
            this.mController.OnLabelChanged(this.txtLabel.Text);
        }

        private void chkIncludeLabel_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnIncludeLabelChanged(this.IncludeLabel);
        }

        private void txtCells_ResultsChanged(object sender, EventArgs e)
        {
            this.mController.OnResultsChanged(this.txtCells.Results);
        }

        private void cboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mController.OnDataTypeChanged(this.DataType);
        }

        private void updDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnDecimalPlacesChanged(DecimalPlaces);
        }

        /// <summary>
        /// Re-sends the value on focus loss so a number typed but not committed by the spin box
        /// still reaches the controller.
        /// </summary>
        private void updDecimalPlaces_Leave(object sender, EventArgs e)
        {
            this.mController.OnDecimalPlacesChanged(DecimalPlaces);
        }

        private void chkFixedWidth_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnFixedWidthChanged(this.FixedWidth);
        }

        private void updFieldWidth_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnFieldWidthChanged(this.FieldWidth);
        }

        /// <summary>
        /// Re-sends the value on focus loss so a typed field width that did not raise ValueChanged
        /// still reaches the controller.
        /// </summary>
        private void updFieldWidth_Leave(object sender, EventArgs e)
        {
            this.mController.OnFieldWidthChanged(this.FieldWidth);
        }

        private void cboPad_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.mController.OnPadChanged(this.Pad);
        }

        protected void OnChildRequestedResize(Size delta)
        {
            // Only the axes the child asked to change are pinned to the current size; e.g. a delta
            // of (10, 0) fixes the minimum width and keeps the minimum height.
            MinimumSize = new Size(delta.Width != 0 ? Size.Width : MinimumSize.Width, delta.Height != 0 ? Size.Height : MinimumSize.Height);
        }

        /// <summary>
        /// Sets the contents of the drop-down list of possible <see cref="StringfDataType"/> objects.
        /// </summary>
        /// <param name="dataTypes">An array of data type strings to present as options in the drop-down</param>
        public void SetDataTypes(string[] dataTypes)
        {
            this.cboDataType.Items.SafeClear();
            this.cboDataType.Items.AddRange(dataTypes);
        }

        /// <summary>
        /// Sets the contents of the drop-down list of possible <see cref="StringfPad"/> objects.
        /// </summary>
        /// <param name="pads">An array of pad strings to present as options in the drop-down</param>
        public void SetPads(string[] pads)
        {
            this.cboPad.Items.SafeClear();
            this.cboPad.Items.AddRange(pads);
        }

        public void BindTo(BindingList<FormatStringItem> items)
        {
            this.mItems = items;
            this.mItems.ListChanged += this.mItems_ListChanged;
            this.lstItems.DataSource = this.mItems;
            this.lstItems.SelectionChanged += this.lstItems_SelectionChanged;

            // Column widths
            var width = this.lstItems.ClientSize.Width / this.lstItems.Columns.Count;
            foreach (var col in this.lstItems.Columns)
            {
                col.Width = width;
            }

            // Setting IsSelected below raises SelectionChanged once per row; the flag stops
            // UpdateSelection from reporting each partial selection to the controller while the
            // rows are restored from the items.
            this.mIgnoreUpdateSelection = true;
            foreach (GridViewRowInfo row in this.lstItems.Rows)
            {
                var item = row.DataBoundItem as FormatStringItem;
                if (item != null)
                {
                    row.IsSelected = item.Selected;
                }
            }

            // Cleared only after every row is restored, so the next user selection change reports
            // the full set of selected indices.
            this.mIgnoreUpdateSelection = false;

            // Pushes the restored (possibly empty) selection to the controller once every row is
            // restored; no selected rows give an empty index array.
            this.UpdateSelection();
        }

        /// <summary>
        /// Only ItemChanged is handled, so a change to an item's Selected flag made elsewhere is
        /// mirrored onto its grid row; adds, removals and moves are left to the data binding.
        /// </summary>
        private void mItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                var index = e.NewIndex;
                // NewIndex can fall outside the list, so it is range-checked before indexing
                // mItems.
                if (-1 < index && index < this.mItems.Count)
                {
                    var item = this.mItems[index];

                    // SingleOrDefault throws if the same item is bound to more than one row, so an
                    // item must appear in the list only once.
                    var row = this.lstItems.Rows.SingleOrDefault(r => r.DataBoundItem == item);

                    if (row != null)
                    {
                        row.IsSelected = item.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="btnAdd"/> is enabled.
        /// </summary>
        public bool AddEnabled
        {
            get
            {
                return this.btnAdd.Enabled;
            }

            set
            {
                this.btnAdd.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="btnMoveUp"/> is enabled.
        /// </summary>
        public bool MoveUpEnabled
        {
            get
            {
                return this.btnMoveUp.Enabled;
            }

            set
            {
                this.btnMoveUp.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="btnMoveDown"/> is enabled.
        /// </summary>
        public bool MoveDownEnabled
        {
            get
            {
                return this.btnMoveDown.Enabled;
            }

            set
            {
                this.btnMoveDown.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="btnRemove"/> is enabled.
        /// </summary>
        public bool RemoveEnabled
        {
            get
            {
                return this.btnRemove.Enabled;
            }

            set
            {
                this.btnRemove.Enabled = value;
            }
        }

        /// <summary>
        /// Gets the format string; always empty, and setting it has no effect.
        /// </summary>
        public string FormatString
        {
            get
            {
                return string.Empty;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the leading text to prepend the string with.
        /// </summary>
        public string LeadingText
        {
            get
            {
                return this.txtLeadingText.Text;
            }

            set
            {
                this.txtLeadingText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the delimiter should be used or not used between items.
        /// </summary>
        public bool UseDelimiter
        {
            get
            {
                return this.chkUseDelimiter.Checked;
            }

            set
            {
                this.chkUseDelimiter.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use a standard delimiter or a custom delimiter.
        /// </summary>
        public bool UseStandardDelimiter
        {
            get
            {
                return this.optStandard.Checked;
            }

            set
            {
                // Both buttons are set explicitly so the pair stays exclusive whichever way the
                // value is set.
                this.optStandard.Checked = value;
                this.optOther.Checked = !value;
            }
        }

        /// <summary>
        /// Gets or sets the custom delimiter.
        /// </summary>
        public string CustomDelimiter
        {
            get
            {
                return this.txtCustomDelimiter.Text;
            }

            set
            {
                this.txtCustomDelimiter.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard delimiter.
        /// </summary>
        public FormatStringDelimiter StandardDelimiter
        {
            get
            {
                // The enum value is the drop-down index, so the items added in InitializeDropDowns
                // must stay in the same order as FormatStringDelimiter's members; with nothing
                // selected this gives -1.
                return (FormatStringDelimiter)this.cboDelimiter.SelectedIndex;
            }

            set
            {
                this.cboDelimiter.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the trailing text to append to the string.
        /// </summary>
        public string TrailingText
        {
            get
            {
                return this.txtTrailingText.Text;
            }

            set
            {
                this.txtTrailingText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the FormatStringTerminator object describing how the output string should be terminated.
        /// </summary>
        public FormatStringTerminator Terminator
        {
            get
            {
                // The enum value is the drop-down index, so the item order in InitializeDropDowns
                // must match FormatStringTerminator.
                return (FormatStringTerminator)this.cboTerminators.SelectedIndex;
            }

            set
            {
                this.cboTerminators.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="optStandard"/> and <see cref="optOther"/> radio buttons are Enabled.
        /// </summary>
        public bool DelimiterOptionsEnabled
        {
            get
            {
                return this.optStandard.Enabled;
            }

            set
            {
                this.optStandard.Enabled = value;
                this.optOther.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="cboDelimiter"/> is Enabled.
        /// </summary>
        public bool StandardDelimiterEnabled
        {
            get
            {
                return this.cboDelimiter.Enabled;
            }

            set
            {
                this.cboDelimiter.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="txtCustomDelimiter"/> is Enabled.
        /// </summary>
        public bool CustomDelimiterEnabled
        {
            get
            {
                return this.txtCustomDelimiter.Enabled;
            }

            set
            {
                this.txtCustomDelimiter.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public string Label
        {
            get
            {
                return this.txtLabel.Text;
            }

            set
            {
                this.txtLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="txtLabel"/> box is Enabled.
        /// </summary>
        public bool LabelEnabled
        {
            get
            {
                return this.txtLabel.Enabled;
            }

            set
            {
                this.txtLabel.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="chkIncludeLabel"/> box is checked
        /// </summary>
        public CheckState IncludeLabel
        {
            get
            {
                return this.chkIncludeLabel.CheckState;
            }

            set
            {
                this.chkIncludeLabel.CheckState = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="chkIncludeLabel"/> is Enabled.
        /// </summary>
        public bool IncludeLabelEnabled
        {
            get
            {
                return this.chkIncludeLabel.Enabled;
            }

            set
            {
                this.chkIncludeLabel.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the expression for the Cells text box.
        /// </summary>
        public string CellText
        {
            get
            {
                return this.txtCells.Text;
            }

            set
            {
                // Reinitialize the results box so the correct results can be displayed.
                this.txtCells.Init(value, SolmetorCellLocation.PropertySheet, false);
                this.txtCells.ColorEnabled = true;
                this.txtCells.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="txtCells"/> is Enabled.
        /// </summary>
        public bool CellTextEnabled
        {
            get
            {
                return this.txtCells.Enabled;
            }

            set
            {
                this.txtCells.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="txtCells"/> and its <see cref="lblCells"/> Label are visible to the user.
        /// </summary>
        public bool CellTextVisible
        {
            get
            {
                return this.txtCells.Visible;
            }

            set
            {
                this.lblCells.Visible = value;
                this.txtCells.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the column header name for the Cells column.
        /// </summary>
        public string CellsColumnHeaderName
        {
            get
            {
                return this.mCellsColumn.HeaderText;
            }

            set
            {
                mCellsColumn.HeaderText = value;
            }
        }

        /// <summary>
        /// Gets or sets the FormatStringDataType object describing the data type.
        /// </summary>
        public StringfDataType DataType
        {
            get
            {
                // The enum value is the drop-down index, so the array given to SetDataTypes must
                // list types in StringfDataType order.
                return (StringfDataType)this.cboDataType.SelectedIndex;
            }

            // The selection handler is detached while the index is set, so a programmatic change
            // does not echo back to the controller as a user edit; it is re-attached afterwards
            // even though the assignment succeeded.
            set
            {
                this.cboDataType.SelectedIndexChanged -= this.cboDataType_SelectedIndexChanged;
                this.cboDataType.SelectedIndex = (int)value;
                this.cboDataType.SelectedIndexChanged += this.cboDataType_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="cboDataType"/> is Enabled.
        /// </summary>
        public bool DataTypeEnabled
        {
            get
            {
                return this.cboDataType.Enabled;
            }

            set
            {
                this.cboDataType.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of decimal places for real numbers.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return (int)this.updDecimalPlaces.Value;
            }

            set
            {
                // The designer limits this control to 0 through 6; a value outside that range is
                // handled by the numeric control, not here.
                this.updDecimalPlaces.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="updDecimalPlaces"/> is Enabled.
        /// </summary>
        public bool DecimalPlacesEnabled
        {
            get
            {
                return this.updDecimalPlaces.Enabled;
            }

            set
            {
                this.updDecimalPlaces.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="chkFixedWidth"/> box is checked
        /// </summary>
        public CheckState FixedWidth
        {
            get
            {
                return this.chkFixedWidth.CheckState;
            }

            set
            {
                this.chkFixedWidth.CheckState = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="chkFixedWidth"/> is Enabled.
        /// </summary>
        public bool FixedWidthEnabled
        {
            get
            {
                return this.chkFixedWidth.Enabled;
            }

            set
            {
                this.chkFixedWidth.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the field width.
        /// </summary>
        public int FieldWidth
        {
            get
            {
                return (int)this.updFieldWidth.Value;
            }

            set
            {
                // The designer limits this control to 1 through 30.
                this.updFieldWidth.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="updFieldWidth"/> is Enabled.
        /// </summary>
        public bool FieldWidthEnabled
        {
            get
            {
                return this.updFieldWidth.Enabled;
            }

            set
            {
                this.updFieldWidth.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the FormatStringPad object describing how to pad the output string.
        /// </summary>
        public StringfPad Pad
        {
            get
            {
                // The enum value is the drop-down index, so the array given to SetPads must follow
                // StringfPad order.
                return (StringfPad)this.cboPad.SelectedIndex;
            }

            set
            {
                // The selection handler is detached while the index is set, so the controller is
                // not told of a change it made itself; the handler is attached again once the
                // index is in place.
                this.cboPad.SelectedIndexChanged -= this.cboPad_SelectedIndexChanged;
                this.cboPad.SelectedIndex = (int)value;
                this.cboPad.SelectedIndexChanged += this.cboPad_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="cboPad"/> is Enabled.
        /// </summary>
        public bool PadEnabled
        {
            get
            {
                return this.cboPad.Enabled;
            }

            set
            {
                this.cboPad.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the output string shown in the buffer display.
        /// </summary>
        public string OutputString
        {
            get
            {
                return this.txtBufferDisplay.Text;
            }

            set
            {
                this.txtBufferDisplay.Text = value;
                // The whole buffer is reset to regular weight, which clears any bold left by
                // HighlightText; a null value throws on Length.
                this.txtBufferDisplay.Select(0, value.Length);
                this.txtBufferDisplay.SelectionFont = this.mRegularFont;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show <see cref="lblCharacterCount"/> which shows the expression length as compared to its maximum length.
        /// </summary>
        public bool ShowCharacterCount
        {
            get
            {
                return this.lblCharacterCount.Visible;
            }

            set
            {
                this.lblCharacterCount.Visible = value;
            }
        }

        /// <summary>
        /// Sets the character count for the <see cref="lblCharacterCount"/>.
        /// </summary>
        /// <param name="current">The current length of the expression</param>
        /// <param name="maximum">The maximum length of the expression</param>
        public void SetCharacterCount(int current, int maximum)
        {
            this.lblCharacterCount.Text = string.Format(InSightDisplay.FormatStringDialogCharacterCount, current, maximum);
        }

        public string ExpressionLengthError
        {
            get
            {
                return this.pnlOkayCancel.OkayWarningProviderMessage;
            }

            set
            {
                // Only the error side is set; the getter reads the warning message, so what is
                // read back may differ from what was set.
                this.pnlOkayCancel.SetErrorAndWarningMessages(value, null);
            }
        }

        public void HighlightText(int start, int length)
        {
            // The range is in characters of the displayed output string; HighlightText only adds
            // bold, and setting OutputString clears it.
            this.txtBufferDisplay.Select(start, length);
            this.txtBufferDisplay.SelectionFont = this.mBoldFont;
        }

        /// <summary>
        /// Responds to request for help within this dialog.
        /// </summary>
        /// <param name="hlpevent">The description of the help request</param>
        private void FormatStringDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.FormatStringDialogHelpTopic);
        }

        /// <summary>
        /// Filters out typed double quotes within the provided <paramref name="e"/>.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the key press event being sent</param>
        private void FilterDoubleQuote(object sender, KeyPressEventArgs e)
        {
            // Quotes are blocked as they are typed; pasted text is handled by RemoveDoubleQuotes
            // in the TextChanged handlers.
            if (e.KeyChar == '\"')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes double quotes from a string.
        /// </summary>
        /// <param name="value">The original string</param>
        /// <returns>Return the edited string</returns>
        private string RemoveDoubleQuotes(string value)
        {
            // Returns the same instance when no quote is present; a null value throws here.
            if (value.Contains("\""))
            {
                StringBuilder sb = new StringBuilder(value);
                sb.Replace("\"", "");
                value = sb.ToString();
            }

            return value;
        }

        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
        {
            // Each ButReorder fixes the tab order within one group of fields; the first group sits
            // at the top of the dialog, the second covers the item editor below the list.
            return TabOrderProvider.DefaultOrder(parentControl)
                    .ButReorder(new Control[] { this.txtLeadingText, this.txtTrailingText, this.cboTerminators, this.pnlDelimiter })
                    .ButReorder(new Control[] { this.txtLabel, this.txtCells, this.cboDataType, this.chkIncludeLabel, this.pnlFixedWidth })
                    ; // the provider turns into its Control[] by its implicit conversion
        }

        ResizeRequest IRequestResize.GetResizeRequest()
        {
            // The larger of the two inner tables' width requests is used, so neither the delimiter
            // group nor the fixed-width group is clipped.
            return ResizeRequest.Max(
                ResizeRequest.RequestWidthChange(tableLayoutPanel2, false),
                ResizeRequest.RequestWidthChange(tableLayoutPanel3, false));
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints() { ButtonsShouldAutosize = true };
        }
    }
}
