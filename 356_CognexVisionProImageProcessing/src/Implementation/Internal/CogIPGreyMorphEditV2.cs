/*
 * Provides a WinForms editor for a grey morphology operator: a combo box for the operation, origin
 * X and Y up-downs, a grid of 3x3 structuring elements, and an embedded editor for the selected
 * element. When a subject is loaded or its values change, the composite size text and the origin
 * limits are recomputed from the element count, and the grid's remove and toolstrip enablement is
 * updated. Selecting a grid row sends that element to the embedded editor; while the subject is in
 * use, this is deferred through the property provider's loop-safe delegate queue. Right-click and
 * add menus offer one item per element type; an item either retypes the clicked element or appends
 * a new one, then runs the electric delegate when electric mode is active.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    /// <summary>
    /// Hidden from the designer toolbox; the control is meant to be hosted by other editors.
    /// </summary>
    [ToolboxItem(false)]
    public class CogIPGreyMorphEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Becomes true once a column width changes outside programmatic sizing; after that,
        /// SetDefaultColumnWidthsIfNotSetByUser leaves widths alone.
        /// </summary>
        bool mColumnsSizedByUser = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The last element menu shown from the Type column; replaced on each right-click.
        /// </summary>
        private ContextMenuStrip mEditElementMenu = null;
        private System.Windows.Forms.ComboBox cboMorphOperation;
        private System.Windows.Forms.Label lblTopMorphOperation;
        private System.Windows.Forms.GroupBox grpStructuringElement;
        private System.Windows.Forms.Label lblCompositeSize;
        private CogNumericUpDown numOriginY;
        private System.Windows.Forms.Label lblLeftOriginY;
        private CogNumericUpDown numOriginX;
        private System.Windows.Forms.Label lblLeftOriginX;
        private System.Windows.Forms.TextBox txtCompositeSize;
        private System.Windows.Forms.GroupBox grpOrigin;
        private CogEditGrid gridStructuringElements;

        /// <summary>
        /// Lets the editor update be queued as a DelegateQueueItem when the selection changes while
        /// the subject is in use.
        /// </summary>
        private delegate void UnsafeCtrlStructuringElementEditor_SetSubjectAndInitializeDelegate(object subject);

        private delegate ContextMenuStrip CreateEditElementContextMenuDelegate(CogIPOneImageGreyMorphology3x3Element editElement);

        /// <summary>
        /// Initializes a new Grey Morphology edit control with no subject
        /// </summary>
        public CogIPGreyMorphEditV2() : this(false, false) { }

        /// <summary>
        /// Initializes a new Grey Morphology edit control
        /// </summary>
        public CogIPGreyMorphEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {       
            // The helpers below use the designer-created controls, so InitializeComponent must run
            // first; the base is built with subject-in-use false, and the requested value is
            // applied only once everything exists.
            InitializeComponent();

            InitializeCboMorphOperation();

            InitializeGridStructuringElements();

            InitializeStructuringElementEditor();

            LocalizeStrings();

            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Gets/sets the Grey Morphology subject
        /// </summary>
        public CogIPOneImageGreyMorphology Subject
        {
            get
            {
                return (CogIPOneImageGreyMorphology)GetSubject();
            }
            set
            {
                // Lifting the maxima before loading keeps the previous subject's bound, or the
                // designer's 2, from limiting the incoming origin values; InitializeFromSubject
                // then narrows them to the new element count.
                numOriginX.Maximum = Double.MaxValue;
                numOriginY.Maximum = Double.MaxValue;
                SetSubject(value);
            }
        }

        /// <summary>
        /// Set the subject and then initialize the control from the new subject
        /// </summary>
        public override void SetSubjectAndInitialize(object value)
        {
            // Same widening as the Subject setter, for callers that take this path.
            numOriginX.Maximum = Double.MaxValue;
            numOriginY.Maximum = Double.MaxValue;
            base.SetSubjectAndInitialize(value);
        }

        /// <summary>
        /// Element editor shown inside grpStructuringElement; it receives whichever element is
        /// selected in the grid, or null when no row is selected.
        /// </summary>
        private CogIPGreyMorphElementEditV2 ctrlStructuringElementEditor = new CogIPGreyMorphElementEditV2();

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // Runs after the base has loaded the subject, so the limits reflect the new element
            // list.
            RefreshSizeAndOriginMaxValues();

            RefreshGridStructuringElementsEnablement();
        }

        /// <summary>
        /// Held while columns are auto-sized so that the resulting ColumnWidthChanged events are
        /// not taken as user resizing.
        /// </summary>
        CogInUseFlag mColumnsBeingSetProgrammatically = new CogInUseFlag();

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 4L) != 0)
            {
                SetDefaultColumnWidthsIfNotSetByUser();

                RefreshSizeAndOriginMaxValues();

                RefreshRemoveEnablement();
            }
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            RefreshGridStructuringElementsEnablement();
        }

        private void RefreshRemoveEnablement()
        {
            AssertSafe();
            // Remove stays disabled unless there are at least two elements, so the grid can never
            // empty the operator's element list.
            gridStructuringElements.ForceDisableRemove = !(Subject != null && Subject.Elements != null && Subject.Elements.Count >= 2);
        }

        private void RefreshGridStructuringElementsEnablement()
        {
            // Adding, removing or reordering is blocked while the subject is in use or absent.
            gridStructuringElements.ForceDisableToolStrip = SubjectInUse || Subject == null;
        }

        private void RefreshSizeAndOriginMaxValues()
        {
            RefreshSizeAndOriginMaxValues(Subject);
        }

        private void RefreshSizeAndOriginMaxValues(CogIPOneImageGreyMorphology morphOperator)
        {
            // With no subject or no element list, the size text and origin limits keep their
            // previous values.
            if ((morphOperator != null) && (morphOperator.Elements != null))
            {
                // Each 3x3 element grows the composite by one pixel per side: 3 elements give
                // 2*3+1 = 7, shown as "   7 x 7", and each origin may range from 0 to 6; 5
                // elements give 11, shown as " 11 x 11" with less padding.
                long length = 2 * morphOperator.Elements.Count + 1;
                string format = (length <= 9) ? "   {0} x {0}" : " {0} x {0}";
                txtCompositeSize.Text = String.Format(format, length);

                numOriginX.Maximum = length - 1;
                numOriginY.Maximum = length - 1;
            }
        }

        private void InitializeCboMorphOperation()
        {
            // Maps each operation constant to its localized display text; the table is kept in the
            // combo box's Tag rather than added as items.
            Hashtable table = new Hashtable();
            table[CogIPOneImageMorphologyOperationConstants.Erode3x3Disk] = LocalizeString("RkIPOneImage5004");
            table[CogIPOneImageMorphologyOperationConstants.Erode3x3Diamond] = LocalizeString("RkIPOneImage5006");
            table[CogIPOneImageMorphologyOperationConstants.Erode3x3Cross] = LocalizeString("RkIPOneImage5002");
            table[CogIPOneImageMorphologyOperationConstants.Erode3x3Canonic] = LocalizeString("RkIPOneImage5005");
            table[CogIPOneImageMorphologyOperationConstants.General] = LocalizeString("RkIPOneImage5001");
            table[CogIPOneImageMorphologyOperationConstants.Dilate3x3Disk] = LocalizeString("RkIPOneImage5003");
            table[CogIPOneImageMorphologyOperationConstants.Dilate3x3Diamond] = LocalizeString("RkIPOneImage5007");

            cboMorphOperation.Tag = table;
        }

        private void InitializeGridStructuringElements()
        {
            RefreshGridStructuringElementsEnablement();

            // Add the Column map context menu, wired up the event
            gridStructuringElements.AdditionMenu = CreateNewElementContextMenu();
            gridStructuringElements.ToolStripItemRemoveClicked += gridStructuringElements_ToolStripItemRemoveClicked;

            // The resource holds the column headers separated by '|': entry 0 is the number
            // column, entry 1 the Type column.
            string[] theColNames = LocalizeString("RkIPOneImage2000").Split('|');

            // Create the number column
            DataGridViewColumn numColumn = new DataGridViewTextBoxColumn();
            numColumn.HeaderText = theColNames[0];
            numColumn.ToolTipText = "";
            numColumn.ValueType = typeof(int);
            numColumn.ReadOnly = true;
            numColumn.Resizable = DataGridViewTriState.False;
            numColumn.Frozen = true;
            // Control-coloured cells, including when selected, make the index column look like a
            // row header rather than editable data.
            numColumn.CellTemplate.Style.BackColor = SystemColors.Control;
            numColumn.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            numColumn.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            numColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            numColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Creat the Type column
            CogGridViewTextBoxColumn typeColumn = new CogGridViewTextBoxColumn();
            typeColumn.HeaderText = theColNames[1];
            typeColumn.ToolTipText = "";
            // Binds the column to each element's Type property.
            typeColumn.Path = "Type";
            typeColumn.ReadOnly = true;
            typeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            typeColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            typeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridView view = (DataGridView)gridStructuringElements.DataGridView;
            view.RowHeadersVisible = false;
            view.MultiSelect = false;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.Columns.Add(numColumn);
            view.Columns.Add(typeColumn);
            view.RowTemplate.Height = 18;
            view.RowsAdded += new DataGridViewRowsAddedEventHandler(gridView_RowsAdded);
            view.RowsRemoved += new DataGridViewRowsRemovedEventHandler(gridView_RowsRemoved);
            view.SelectionChanged += new EventHandler(gridView_SelectionChanged);
            view.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(gridView_CellMouseClick);

            // Registering the grid under the "Elements" path ties its rows to the subject's
            // element collection.
            RegisterComponent(gridStructuringElements);
            RegisterSubcontrolPath(gridStructuringElements, "Elements");

            gridStructuringElements.Load += new EventHandler(gridStructuringElements_Load);
            gridStructuringElements.DataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(CogIPGreyMorphEditV2_ColumnWidthChanged);
        }

        private void gridStructuringElements_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AssertSafe();
            DataGridView view = gridStructuringElements.DataGridView;
            // Acts only when there is more than one row and exactly one row is selected, which
            // matches the two-element rule in RefreshRemoveEnablement.
            if (view.Rows.Count > 1 && view.SelectedRows.Count == 1)
            {
                // Confirm the deletion of the element
                if (MessageBox.Show(LocalizeString("RkIPOneImageDeleteSelectedStructuringElement"),
                    LocalizeString("RkIPOneImageDeleteStructuringElement"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    int indexToRemove = view.SelectedRows[0].Index;
                    // The element is removed from the subject, not the grid; the grid then raises
                    // RowsRemoved, which renumbers the rows.
                    Subject.Elements.RemoveAt(indexToRemove);
                    // In electric mode the change is applied to the tool right away.
                    if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                    {
                        mPropertyProvider.ExecuteElectricDelegate();
                    }
                }
            }
            // Always cancelled, so the grid never performs its own removal, whether or not the
            // user confirmed.
            e.Cancel = true;
        }

        private void gridView_CellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on the Type column (index 1) are handled, and only while the
            // subject is free to edit.
            if (!SubjectInUse && e.Button == MouseButtons.Right && (e.ColumnIndex == 1))
            {
                // we only want to process clicks on the Type column when the row is not an empty new-row
                if (e.RowIndex != -1)
                {
                    CogGridView view = (CogGridView)sender;
                    CogGridViewRow row = (CogGridViewRow)view.Rows[e.RowIndex];
                    CogIPOneImageGreyMorphology3x3Element element = (CogIPOneImageGreyMorphology3x3Element)row.Item;
                    if (element != null)
                    {
                        row.Selected = true;
                        // Each right-click builds a fresh menu for the clicked element, so the
                        // previous one is disposed rather than left behind.
                        if (mEditElementMenu != null)
                        {
                            mEditElementMenu.Dispose();
                        }
                        mEditElementMenu = CreateEditElementContextMenu(element);
                        ContextMenuStrip menu = mEditElementMenu;
                        // The menu opens at the click point: the cell's top-left corner plus the
                        // mouse offset within the cell, converted to screen coordinates.
                        Point location = view.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location;
                        location.Offset(e.Location);

                        menu.Show(view.PointToScreen(location));
                    }
                }
            }
        }

        private void gridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView view = (DataGridView)sender;
            // Disallow resizing of the new rows
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                view.Rows[i].Resizable = DataGridViewTriState.False;
            }
            // An insertion shifts the indices of later rows, so every row is renumbered, not just
            // the new ones.
            PopulateNumColumn();
            RefreshRemoveEnablement();
        }

        private void gridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            PopulateNumColumn();
            RefreshRemoveEnablement();
        }

        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView view = gridStructuringElements.DataGridView;
            // With no selection, item stays null and the editor is given a null subject.
            CogGridViewRow row = view.SelectedRows.Count > 0 ? (CogGridViewRow)view.SelectedRows[0] : null;
            object item = row != null ? row.Item : null;
            // While in use, the editor is hidden and its update waits in the loop-safe queue;
            // otherwise it is updated at once.
            if (SubjectInUse)
            {
                ctrlStructuringElementEditor.Visible = false;
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new UnsafeCtrlStructuringElementEditor_SetSubjectAndInitializeDelegate(UnsafeCtrlStructuringElementEditor_SetSubjectAndInitialize), item));
            }
            else
            {
                UnsafeCtrlStructuringElementEditor_SetSubjectAndInitialize(item);
            }
        }

        private void UnsafeCtrlStructuringElementEditor_SetSubjectAndInitialize(object subject)
        {
            AssertSafe();
            ctrlStructuringElementEditor.Visible = true;
            ctrlStructuringElementEditor.SetSubjectAndInitialize(subject);
        }

        private void CogIPGreyMorphEditV2_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Changes made under mColumnsBeingSetProgrammatically are ignored so that auto-sizing
            // does not lock out later default sizing.
            if (mColumnsBeingSetProgrammatically.InUse)
            {
                return;
            }

            // if a column has been set by the user then also set a
            // flag so that the default widths are no longer set
            mColumnsSizedByUser = true;
        }

        void gridStructuringElements_Load(object sender, EventArgs e)
        {
            // The grid's first load is when data is present, so the default widths are applied
            // then.
            SetDefaultColumnWidthsIfNotSetByUser();
            // We should only resize the columns once, as soon as we have data, so detach
            // the event handler now.
            gridStructuringElements.Load -= gridStructuringElements_Load;
        }

        private void InitializeStructuringElementEditor()
        {
            ctrlStructuringElementEditor.Dock = DockStyle.Fill;
            grpStructuringElement.Controls.Add(ctrlStructuringElementEditor);
            RegisterComponent(ctrlStructuringElementEditor);
        }

        private void SetDefaultColumnWidthsIfNotSetByUser()
        {
            if (!mColumnsSizedByUser)
            {
                // The flag is held only for the duration of the using block, covering the
                // width-change events raised by AutoResizeColumns.
                using (mColumnsBeingSetProgrammatically.StartUsing())
                {
                    DataGridView view = gridStructuringElements.DataGridView;
                    view.AutoResizeColumns();
                }
            }
        }

        private void PopulateNumColumn()
        {
            DataGridView view = gridStructuringElements.DataGridView;
            // Each row's first cell shows its zero-based index.
            foreach (DataGridViewRow row in view.Rows)
            {
                // Populate the num column with the appropriate number
                row.Cells[0].Value = row.Index.ToString();
            }
        }

        private ContextMenuStrip CreateNewElementContextMenu()
        {
            AssertSafe();
            // A null element makes every item in the menu create and append a new element instead
            // of retyping an existing one.
            return CreateEditElementContextMenu(null);
        }

        private ContextMenuStrip CreateEditElementContextMenu(CogIPOneImageGreyMorphology3x3Element editElement)
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            // One item per value of the element-type enumeration, so new enum values appear in
            // both the add menu and the edit menu.
            foreach (CogIPOneImageMorphology3x3ElementTypeConstants elementType in Enum.GetValues(typeof(CogIPOneImageMorphology3x3ElementTypeConstants)))
            {
                menu.Items.Add(new CogToolStripMenuItem(editElement, this, elementType));

            }
            return menu;
        }

        /// <summary>
        /// Locializes strings relating to the user interface
        /// </summary>
        private static string LocalizeString(string key)
        {
            // Looks up the key in the controls resource table.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        /// <summary>
        /// Assigns a tooltip to a control
        /// </summary>
        private void SetToolTip(System.Windows.Forms.Control ctrl, string key)
        {
            this.mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }

        /// <summary>
        /// Localizes static strings
        /// </summary>
        private void LocalizeStrings()
        {
            lblLeftOriginX.Text = LocalizeString("RkIPOneImage1035");
            lblLeftOriginY.Text = LocalizeString("RkIPOneImage1037");
            lblCompositeSize.Text = LocalizeString("RkIPOneImage1039");
            grpStructuringElement.Text = LocalizeString("RkIPOneImage1041");
            lblTopMorphOperation.Text = LocalizeString("RkIPOneImage1061");

            SetToolTip(grpOrigin, "RkIPOneImage1033");
            SetToolTip(txtCompositeSize, "RkIPOneImage1033");
            SetToolTip(lblCompositeSize, "RkIPOneImage1033");
            SetToolTip(grpStructuringElement, "RkIPOneImage1042");
            SetToolTip(lblLeftOriginX, "RkIPOneImage1036");
            SetToolTip(numOriginX, "RkIPOneImage1036");
            SetToolTip(lblLeftOriginY, "RkIPOneImage1038");
            SetToolTip(numOriginY, "RkIPOneImage1038");
            SetToolTip(cboMorphOperation, "RkIPOneImage1062");
            SetToolTip(lblTopMorphOperation, "RkIPOneImage1062");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The last element menu is owned by this control and is disposed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (mEditElementMenu != null))
            {
                mEditElementMenu.Dispose();
                mEditElementMenu = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the origin maxima of 2 correspond to a single element (2*1+1 = 3), and
        /// the origin and operation controls are bound to their subject paths and disabled while
        /// the subject is in use.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOrigin = new System.Windows.Forms.GroupBox();
            this.lblCompositeSize = new System.Windows.Forms.Label();
            this.lblLeftOriginY = new System.Windows.Forms.Label();
            this.numOriginY = new CogNumericUpDown();
            this.lblLeftOriginX = new System.Windows.Forms.Label();
            this.numOriginX = new CogNumericUpDown();
            this.txtCompositeSize = new System.Windows.Forms.TextBox();
            this.grpStructuringElement = new System.Windows.Forms.GroupBox();
            this.lblTopMorphOperation = new System.Windows.Forms.Label();
            this.cboMorphOperation = new System.Windows.Forms.ComboBox();
            this.gridStructuringElements = new CogEditGrid();
            this.grpOrigin.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOrigin
            // 
            this.grpOrigin.Controls.Add(this.lblCompositeSize);
            this.grpOrigin.Controls.Add(this.lblLeftOriginY);
            this.grpOrigin.Controls.Add(this.numOriginY);
            this.grpOrigin.Controls.Add(this.lblLeftOriginX);
            this.grpOrigin.Controls.Add(this.numOriginX);
            this.grpOrigin.Controls.Add(this.txtCompositeSize);
            this.grpOrigin.Location = new System.Drawing.Point(200, 0);
            this.grpOrigin.Name = "grpOrigin";
            this.grpOrigin.Size = new System.Drawing.Size(262, 81);
            this.grpOrigin.TabIndex = 2;
            this.grpOrigin.TabStop = false;
            // 
            // lblCompositeSize
            // 
            this.lblCompositeSize.AutoSize = true;
            this.lblCompositeSize.Location = new System.Drawing.Point(8, 56);
            this.lblCompositeSize.Name = "lblCompositeSize";
            this.lblCompositeSize.Size = new System.Drawing.Size(89, 13);
            this.lblCompositeSize.TabIndex = 0;
            this.lblCompositeSize.Text = "~Composite Size:";
            // 
            // lblLeftOriginY
            // 
            this.lblLeftOriginY.AutoSize = true;
            this.lblLeftOriginY.Location = new System.Drawing.Point(8, 33);
            this.lblLeftOriginY.Name = "lblLeftOriginY";
            this.lblLeftOriginY.Size = new System.Drawing.Size(106, 13);
            this.lblLeftOriginY.TabIndex = 0;
            this.lblLeftOriginY.Text = "~Composite Origin Y:";
            // 
            // numOriginY
            // 
            this.mElectricProvider.SetElectric(this.numOriginY, true);
            this.numOriginY.Location = new System.Drawing.Point(185, 33);
            this.numOriginY.Maximum = 2D;
            this.numOriginY.Minimum = 0D;
            this.numOriginY.Name = "numOriginY";
            this.mPropertyProvider.SetPath(this.numOriginY, "OriginY");
            this.numOriginY.Size = new System.Drawing.Size(64, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOriginY, CogSubjectInUseModeConstants.Disable);
            this.numOriginY.TabIndex = 0;
            // 
            // lblLeftOriginX
            // 
            this.lblLeftOriginX.AutoSize = true;
            this.lblLeftOriginX.Location = new System.Drawing.Point(8, 12);
            this.lblLeftOriginX.Name = "lblLeftOriginX";
            this.lblLeftOriginX.Size = new System.Drawing.Size(106, 13);
            this.lblLeftOriginX.TabIndex = 0;
            this.lblLeftOriginX.Text = "~Composite Origin X:";
            // 
            // numOriginX
            // 
            this.mElectricProvider.SetElectric(this.numOriginX, true);
            this.numOriginX.Location = new System.Drawing.Point(185, 12);
            this.numOriginX.Maximum = 2D;
            this.numOriginX.Minimum = 0D;
            this.numOriginX.Name = "numOriginX";
            this.mPropertyProvider.SetPath(this.numOriginX, "OriginX");
            this.numOriginX.Size = new System.Drawing.Size(64, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOriginX, CogSubjectInUseModeConstants.Disable);
            this.numOriginX.TabIndex = 0;
            // 
            // txtCompositeSize
            // 
            this.txtCompositeSize.Location = new System.Drawing.Point(185, 56);
            this.txtCompositeSize.Multiline = true;
            this.txtCompositeSize.Name = "txtCompositeSize";
            this.txtCompositeSize.ReadOnly = true;
            this.txtCompositeSize.Size = new System.Drawing.Size(64, 19);
            this.txtCompositeSize.TabIndex = 0;
            // 
            // grpStructuringElement
            // 
            this.grpStructuringElement.Location = new System.Drawing.Point(200, 88);
            this.grpStructuringElement.Name = "grpStructuringElement";
            this.grpStructuringElement.Size = new System.Drawing.Size(262, 89);
            this.grpStructuringElement.TabIndex = 1;
            this.grpStructuringElement.TabStop = false;
            this.grpStructuringElement.Text = "~Structuring Element";
            // 
            // lblTopMorphOperation
            // 
            this.lblTopMorphOperation.Location = new System.Drawing.Point(12, 2);
            this.lblTopMorphOperation.Name = "lblTopMorphOperation";
            this.lblTopMorphOperation.Size = new System.Drawing.Size(176, 13);
            this.lblTopMorphOperation.TabIndex = 0;
            this.lblTopMorphOperation.Text = "~Morphology Operation:";
            // 
            // cboMorphOperation
            // 
            this.cboMorphOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboMorphOperation, true);
            this.cboMorphOperation.FormattingEnabled = true;
            this.cboMorphOperation.Location = new System.Drawing.Point(15, 16);
            this.cboMorphOperation.Name = "cboMorphOperation";
            this.mPropertyProvider.SetPath(this.cboMorphOperation, "Operation");
            this.cboMorphOperation.Size = new System.Drawing.Size(180, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboMorphOperation, CogSubjectInUseModeConstants.Disable);
            this.cboMorphOperation.TabIndex = 0;
            // 
            // gridStructuringElements
            // 
            this.gridStructuringElements.AdditionMenu = null;
            this.gridStructuringElements.ForceDisableAdd = false;
            this.gridStructuringElements.ForceDisableDown = false;
            this.gridStructuringElements.ForceDisableRemove = false;
            this.gridStructuringElements.ForceDisableToolStrip = false;
            this.gridStructuringElements.ForceDisableUp = false;
            this.gridStructuringElements.ItemWrapper = null;
            this.gridStructuringElements.Location = new System.Drawing.Point(15, 69);
            this.gridStructuringElements.Name = "gridStructuringElements";
            this.gridStructuringElements.ShowElectricIndicators = true;
            this.gridStructuringElements.Size = new System.Drawing.Size(180, 108);
            this.gridStructuringElements.TabIndex = 3;
            this.gridStructuringElements.ToolStripVisible = true;
            // 
            // CogIPGreyMorphEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridStructuringElements);
            this.Controls.Add(this.lblTopMorphOperation);
            this.Controls.Add(this.cboMorphOperation);
            this.Controls.Add(this.grpStructuringElement);
            this.Controls.Add(this.grpOrigin);
            this.Name = "CogIPGreyMorphEditV2";
            this.Size = new System.Drawing.Size(473, 184);
            this.grpOrigin.ResumeLayout(false);
            this.grpOrigin.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A menu entry that carries its target element (null for add), the owning editor and the
        /// element type it applies.
        /// </summary>
        private class CogToolStripMenuItem : ToolStripButton
        {
            readonly CogIPOneImageGreyMorphology3x3Element mEditElement;
            readonly CogIPOneImageMorphology3x3ElementTypeConstants mElementType;
            readonly CogIPGreyMorphEditV2 mEditControl;


            public CogToolStripMenuItem(CogIPOneImageGreyMorphology3x3Element editElement, CogIPGreyMorphEditV2 editControl, CogIPOneImageMorphology3x3ElementTypeConstants elementType)
            {
                this.mEditElement = editElement;
                this.mEditControl = editControl;
                this.mElementType = elementType;
                this.Text = FormatElementTypeForDisplay(elementType);
                this.Click += new EventHandler(CogToolStripElementItem_Click);
            }

            private void CogToolStripElementItem_Click(object sender, System.EventArgs e)
            {
                mEditControl.AssertSafe();
                // A null target means this item came from the add menu, so a fresh element is
                // created.
                CogIPOneImageGreyMorphology3x3Element newElem = mEditElement == null ? new CogIPOneImageGreyMorphology3x3Element() : mEditElement;

                newElem.Type = mElementType;
                // An element not yet in the list is appended at the end; an existing element is
                // only retyped in place.
                if (mEditControl.Subject.Elements.IndexOf(newElem) == -1)
                {
                    mEditControl.Subject.Elements.Add(newElem);
                }

                // Mirrors the remove handler: when electric mode is active, the change is applied
                // immediately.
                if (mEditControl.mElectricProvider.Active && mEditControl.mPropertyProvider.ExecuteElectricDelegate != null)
                {
                    mEditControl.mPropertyProvider.ExecuteElectricDelegate();
                }
            }

            private string FormatElementTypeForDisplay(CogIPOneImageMorphology3x3ElementTypeConstants elementType)
            {
                string val = elementType.ToString();
                // The resource key is built from the enum name by replacing every occurrence of
                // "Type" with "RkIPOneImage"; an enum value named TypeFoo, for example, would look
                // up RkIPOneImageFoo.
                string key = val.Replace("Type", "RkIPOneImage");

                return LocalizeString(key);
            }
        }
    }
}
