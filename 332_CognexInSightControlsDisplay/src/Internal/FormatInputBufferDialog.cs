/*
 * Lets the user build an ordered list of input-buffer items, each with a data type and a size in
 * bytes, shown in a grid, and turns that list into a cell expression. Every button,
 * grid-selection, data-type and size event is passed to a FormatInputBufferController. The
 * controller drives the view back through the interface properties, which enable buttons, set the
 * data type and size, and rebind or refresh the grid. The same instance is also the assembler: it
 * maps map-spec elements into FormatIODataItem rows, and it builds expressions through the
 * controller's static AssembleExpression, writing them through the undo handler. The setters for
 * DataType, ElementSize and ElementIndex unhook their change handler while writing, so values set
 * in code are not reported back as user edits.
 */
using Cognex.InSight.Cell;
using Cognex.InSight.Util;
using Cognex.Explorer.Framework.Presentation.ErrorProvider;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Display;
using Cognex.InSight.Framework.Dialogs;
using Cognex.InSight.Framework.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.Explorer.Framework.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds almost no logic of its own: the view, IO-view and assembler interfaces are all
    /// implemented here so that one controller instance can both drive the controls and ask for
    /// expressions.
    /// </summary>
    public class FormatInputBufferDialog : PropertySheetBase, IFormatInputBufferView, IFormatIOBufferView, IFormatInputBufferAssembler, IHaveLayoutConstraints
    {
        private Cognex.InSight.Controls.UI.Button btnMoveUp;
        private Cognex.InSight.Controls.UI.Button btnMoveDown;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnRemove;
        /// <summary>
        /// Stays null until the end of the constructor; the InSight and Display setters and every
        /// event handler dereference it.
        /// </summary>
        private FormatInputBufferController mController;
        private GridView lstItems;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private OkayCancelPanel pnlOkCancel;
        private FormatIODataItemControl formatIODataItemControl1;
        private System.Windows.Forms.ErrorProvider errorProviderFormatInput;
        private System.ComponentModel.IContainer components;

        #region Dispose Pattern

        /// <summary>
        /// Releases the unmanaged resources used by the System.ComponentModel.Component and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing"> true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatInputBufferDialog));
            this.btnMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.lstItems = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.formatIODataItemControl1 = new Cognex.InSight.Controls.Display.Internal.FormatIODataItemControl();
            this.errorProviderFormatInput = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstItems.Name = "lstItems";
            this.tableLayoutPanel1.SetRowSpan(this.lstItems, 5);
            this.lstItems.ShowNoDataText = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstItems, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveUp, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveDown, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.formatIODataItemControl1, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 2);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // formatIODataItemControl1
            // 
            resources.ApplyResources(this.formatIODataItemControl1, "formatIODataItemControl1");
            this.formatIODataItemControl1.Name = "formatIODataItemControl1";
            // 
            // errorProviderFormatInput
            // 
            this.errorProviderFormatInput.ContainerControl = this;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatInputBufferDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatInputBufferDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Property Redirections
        /// <summary>
        /// Exposes the editors inside formatIODataItemControl1, so the handlers and interface
        /// properties below can address them as if they belonged to this dialog.
        /// </summary>
        private DropDownList cboDataType
        {
            get { return this.formatIODataItemControl1.DataType; }

        }

        private NumericEdit updIndex
        {
            get { return this.formatIODataItemControl1.ElementIndex; }
        }
        private NumericEdit updSizeInBytes
        {
            get { return this.formatIODataItemControl1.ElementSize; }
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Set and read only through the explicit IFormatInputBufferView.TotalBytes property;
        /// nothing else in this class uses it.
        /// </summary>
        private int mInputBufferTotalBytes;
        /// <summary>
        /// Grid data source. BindTo replaces it with a BindingList that wraps the controller's
        /// list, so Move, RemoveAt and Insert here change that same list.
        /// </summary>
        private BindingList<FormatIODataItem> mItems = new BindingList<FormatIODataItem>();
        #endregion

        #region Constructor

        public FormatInputBufferDialog()
        {
            // Must run first, because the redirection properties read formatIODataItemControl1,
            // which is created here.
            InitializeComponent();

            // redirect events from selection control
            this.cboDataType.SelectedIndexChanged += this.cboDataType_SelectedIndexChanged;

            // attach at end so controller initialization isn't triggered
            this.updSizeInBytes.Leave += this.updSizeInBytes_ValueChanged;
            // Leave and ValueChanged both call the same handler, so the controller gets the size
            // again when focus leaves the editor, even if ValueChanged already reported it.
            this.updSizeInBytes.ValueChanged += this.updSizeInBytes_ValueChanged;

            // Binds mItems before the type list is filled, so the grid's columns already exist
            // when the controller is created below.
            InitializeGrid();

            // The position of each entry is the index the two conversion switches use, from Bit at
            // 0 to Byte_Swapped_String at 8. Adding or reordering an entry means changing
            // ConvertIndexToDataType and ConvertDataTypeToIndex together.
            this.cboDataType.Items.AddRange(new string[]
                {
                    InSightDisplay.Bit,
                    InSightDisplay._8_bit_integer,
                    InSightDisplay._8_bit_unsigned_integer,
                    InSightDisplay._16_bit_integer,
                    InSightDisplay._16_bit_unsigned_integer,
                    InSightDisplay._32_bit_integer,
                    InSightDisplay._32_bit_floating_point,
                    InSightDisplay.String,
                    InSightDisplay.Byte_Swapped_String
                });

            // Created only after the controls are filled and the handlers are attached, and it
            // receives this dialog as its view.
            this.mController = new FormatInputBufferController(this);
            this.formatIODataItemControl1.ShowElementIndex = false; //Hide ElementIndex on Format Input Buffer dialog
        }

        private void InitializeGrid()
        {
            // The grid is set up for display only here; columns are named after FormatIODataItem
            // properties, which is why the header lookups below use "DataType", "Size" and
            // "Index".
            this.lstItems.SetPropertiesToList(false);
            this.lstItems.EnableSorting = false;
            this.lstItems.ShowColumnHeaders = true;
            this.lstItems.UseSmallStyleGridView();

            // The data source is bound before the headers are renamed, because the columns come
            // from the binding.
            this.lstItems.DataSource = mItems;
            this.lstItems.Columns["DataType"].HeaderText = InSightDisplay.DataTypeColumn;
            this.lstItems.Columns["Size"].HeaderText = InSightDisplay.SizeBytesColumn;
            this.lstItems.Columns["Index"].HeaderText = InSightDisplay.Index;
            // Index keeps a header but stays hidden, so only the data type and the size in bytes
            // appear to the user.
            this.lstItems.Columns.HideAllExcept("DataType", "Size");

            // Any change of current row goes to the controller, which then updates the editors and
            // the button states.
            this.lstItems.SelectionChanged += this.lstItems_SelectedIndexChanged;
        }
        #endregion

        #region Dialog Overrides
        protected override SolmetorInSight InSight
        {
            get
            {
                return base.InSight;
            }
            set
            {
                // The base class stores the value first, and then the controller gets the same
                // instance, so both work with one sensor.
                base.InSight = value;
                mController.InSight = value;
            }
        }

        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return base.Display;
            }
            set
            {
                // Same forwarding as InSight: the base class first, then the controller.
                base.Display = value;
                mController.Display = value;
            }
        }

        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            // The title combines the sensor name with the title loaded from the resources by
            // InitializeComponent.
            this.Text = string.Format(InSightDisplay.ReadEipDialogTitle, sensorName, this.Text);

            // The options hashtable is not forwarded; the controller only receives the cell, the
            // expression, the in-dialog flag and the sensor name.
            mController.Initialize(currentCell, expr, inDialog, sensorName);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so the buttons have their final text and size when column 1
            // is fitted to them.
            this.tableLayoutPanel1.DetermineColumnSize(1, this.btnAdd, this.btnMoveDown, this.btnMoveUp, this.btnRemove);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Pushes the size shown in the editor to the controller first, so the closing step,
            // which receives the DialogResult, works with the final size even if no ValueChanged
            // or Leave reported it.
            mController.OnSizeChanged((int)updSizeInBytes.Value);
            mController.OnClosing(this.DialogResult);

            base.OnClosing(e);
        }
        #endregion

        #region Control Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.mController.OnAdd();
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

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnSelectionChanged();
        }

        private void cboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo position is converted to the enum before it is passed on; the second
            // argument is always null from this dialog.
            mController.OnDataTypeChanged(ConvertIndexToDataType(this.cboDataType.SelectedIndex), null);
        }


        /// <summary>
        /// Not attached in the constructor; the ElementIndex setter removes and then adds this
        /// handler, so it is attached from the first time that setter runs.
        /// </summary>
        private void updIndex_ValueChanged(object sender, EventArgs e)
        {
            mController.OnIndexChanged((int)this.updIndex.Value);
        }

        private void updSizeInBytes_ValueChanged(object sender, EventArgs e)
        {
            mController.OnSizeChanged((int)this.updSizeInBytes.Value);
        }

        private void FormatInputBufferDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, "Dialogs/Format_Input_Output_Buffer_dialogs.htm#InputBufferdialog");
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Any index outside 0 to 8, such as -1 when nothing is selected, keeps the Float32
        /// default. For example, 3 gives Int16 and -1 gives Float32.
        /// </summary>
        private FormatInputOutputBufferDataType ConvertIndexToDataType(int index)
        {
            var toreturn = FormatInputOutputBufferDataType.Float32;

            switch (index)
            {
                case 0:
                    toreturn = FormatInputOutputBufferDataType.Bit;
                    break;

                case 1:
                    toreturn = FormatInputOutputBufferDataType.Int8;
                    break;

                case 2:
                    toreturn = FormatInputOutputBufferDataType.UInt8;
                    break;

                case 3:
                    toreturn = FormatInputOutputBufferDataType.Int16;
                    break;

                case 4:
                    toreturn = FormatInputOutputBufferDataType.UInt16;
                    break;

                case 5:
                    toreturn = FormatInputOutputBufferDataType.Int32;
                    break;

                case 6:
                    toreturn = FormatInputOutputBufferDataType.Float32;
                    break;

                case 7:
                    toreturn = FormatInputOutputBufferDataType.String;
                    break;

                case 8:
                    toreturn = FormatInputOutputBufferDataType.ByteSwappedString;
                    break;
            }

            return toreturn;
        }

        /// <summary>
        /// Inverse of ConvertIndexToDataType. An enum value with no case returns 6, the position of
        /// Float32, so the two conversions agree on their fallback.
        /// </summary>
        private int ConvertDataTypeToIndex(FormatInputOutputBufferDataType dataType)
        {
            var toreturn = 6;

            switch (dataType)
            {
                case FormatInputOutputBufferDataType.Bit:
                    toreturn = 0;
                    break;

                case FormatInputOutputBufferDataType.Int8:
                    toreturn = 1;
                    break;

                case FormatInputOutputBufferDataType.UInt8:
                    toreturn = 2;
                    break;

                case FormatInputOutputBufferDataType.Int16:
                    toreturn = 3;
                    break;

                case FormatInputOutputBufferDataType.UInt16:
                    toreturn = 4;
                    break;

                case FormatInputOutputBufferDataType.Int32:
                    toreturn = 5;
                    break;

                case FormatInputOutputBufferDataType.Float32:
                    toreturn = 6;
                    break;

                case FormatInputOutputBufferDataType.String:
                    toreturn = 7;
                    break;

                case FormatInputOutputBufferDataType.ByteSwappedString:
                    toreturn = 8;
                    break;
            }

            return toreturn;
        }

        #endregion

        #region IFormatInputBufferView Members

        /// <summary>
        /// Does nothing, because the constructor has already filled and wired the controls.
        /// </summary>
        void IFormatInputBufferView.InitializeView()
        {
        }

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
        /// Always reports false and ignores writes, since this dialog has no reset button.
        /// </summary>
        public bool ResetEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public FormatInputOutputBufferDataType DataType
        {
            get
            {
                return ConvertIndexToDataType(this.cboDataType.SelectedIndex);
            }
            set
            {
                // The handler is removed while the index is set in code, so the controller isn't
                // told of a data-type change it made itself. It is attached again straight after.
                this.cboDataType.SelectedIndexChanged -= cboDataType_SelectedIndexChanged;
                this.cboDataType.SelectedIndex = ConvertDataTypeToIndex(value);
                this.cboDataType.SelectedIndexChanged += cboDataType_SelectedIndexChanged;
            }
        }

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

        public int ElementSize
        {
            get
            {
                return (int)this.updSizeInBytes.Value;
            }
            set
            {
                // Only ValueChanged is unhooked; the Leave handler stays attached and still
                // reports the size when focus next leaves the editor.
                this.updSizeInBytes.ValueChanged -= this.updSizeInBytes_ValueChanged;
                this.updSizeInBytes.Value = value;
                this.updSizeInBytes.ValueChanged += this.updSizeInBytes_ValueChanged;

            }
        }

        public bool ElementSizeEnabled
        {
            get
            {
                return this.updSizeInBytes.Enabled;
            }
            set
            {
                this.updSizeInBytes.Enabled = value;
            }
        }

        /// <summary>
        /// Reads and writes the editor's Maximum directly, cast to and from int.
        /// </summary>
        public int MaximumElementSize
        {
            get
            {
                return (int)this.updSizeInBytes.Maximum;
            }
            set
            {
                this.updSizeInBytes.Maximum = value;
            }
        }

        /// <summary>
        /// Hidden from the designer, so the value is never written into generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int IFormatInputBufferView.TotalBytes
        {
            get
            {
                return mInputBufferTotalBytes;
            }
            set
            {
                mInputBufferTotalBytes = value;
            }
        }

        #endregion

        #region IFormatInputBufferAssembler Members

        /// <summary>
        /// A fixed limit of 128, not derived from any setting.
        /// </summary>
        public int MaxInputs
        {
            get
            {
                return 128;
            }
        }
        /// <summary>
        /// Builds one row for each map-spec element, in the same order: DataTypeString becomes
        /// DataType, Size is copied, and Offset becomes Index. An empty input gives an empty list.
        /// </summary>
        public List<FormatIODataItem> AssembleList(List<SolmetorMapSpecElement> mapSpecElements)
        {
            List<FormatIODataItem> FormatInputListItems = new List<FormatIODataItem>();
            foreach (SolmetorMapSpecElement mapSpecElement in mapSpecElements)
            {
                FormatIODataItem item = new FormatIODataItem();
                item.DataType = mapSpecElement.DataTypeString;
                item.Size = mapSpecElement.Size;
                item.Index = mapSpecElement.Offset;
                FormatInputListItems.Add(item);
            }
            return FormatInputListItems;
        }

        /// <summary>
        /// Writes through the undo handler, so the change can be undone, unless the assembled
        /// expression matches the cell's current one ignoring case. For example, a stored "ABC" and
        /// an assembled "abc" count as equal and nothing is written. A missing cell or an empty
        /// expression always leads to a write.
        /// </summary>
        public void UpdateExpression(List<FormatIODataItem> items, SolmetorCellLocation cellLocation)
        {
            bool isInteractive = false;
            SolmetorCell foundCell = InSight.Results.Cells[cellLocation];
            if (foundCell != null)
            {
                if (!string.IsNullOrEmpty(foundCell.Expression))
                {
                    string indexedExpression = AssembleExpression(items);
                    // ToLower on both sides makes the comparison case-insensitive, so a difference
                    // in case alone doesn't create an undo entry.
                    if (indexedExpression.ToLower().Equals(foundCell.Expression.ToLower()))
                    {
                        isInteractive = true;
                    }
                }
            }

            if (!isInteractive)
            {
                //if user changes anything we should assume that its not the same as the prior record,
                //the whole record will be different if we just switch data_types.
                string expression = AssembleExpression(items);
                // The expression is assembled again here, not reused from the comparison above,
                // because that block is skipped when the cell or its expression is missing.
                this.InSight.GetInternalIsp().UndoHandler.DoExpressionChange(cellLocation, expression);
            }
        }

        public string GetExpression(List<FormatIODataItem> items)
        {
            return this.AssembleExpression(items);
        }

        /// <summary>
        /// Validity is stored in the OK button's enabled state, so the getter simply reports
        /// whether OK can be pressed.
        /// </summary>
        public bool ElementsAreValid
        {
            get
            {
                return pnlOkCancel.OkayEnabled;
            }
            set
            {
                pnlOkCancel.OkayEnabled = value;
                // When valid, the OK error message is cleared and the method returns. When
                // invalid, the message says the elements exceed the expression limit.
                if (value)
                {
                    pnlOkCancel.OkayErrorProviderMessage = string.Empty;
                    return;
                }
                pnlOkCancel.OkayErrorProviderMessage = FrameworkStrings.ElementsExceedExpressionLimit;
            }
        }

        private string AssembleExpression(IEnumerable<FormatIODataItem> items)
        {
            // Uses the current InSight, and passes null for both remaining arguments.
            string expression = FormatInputBufferController.AssembleExpression(items, this.InSight, null, null);
            return expression;
        }

        /// <summary>
        /// Returns this dialog, so the controller reaches the assembler methods through the same
        /// object it uses as the view.
        /// </summary>
        public IFormatInputBufferAssembler Assembler
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IFormatIOBufferView Members

        public void BindTo(IList<FormatIODataItem> elements)
        {
            // DeferRefresh holds back grid redraws until the new list is bound, so the grid
            // refreshes once instead of after each step.
            using (lstItems.DeferRefresh())
            {
                mItems = new BindingList<FormatIODataItem>(elements);
                lstItems.DataSource = mItems;
            }
        }

        public void RefreshItem(FormatIODataItem item)
        {
            // Finds the row position by the item's equality in mItems and tells the grid to redraw
            // only that row.
            int index = mItems.IndexOf(item);
            mItems.ResetItem(index);
        }

        public void RefreshItems()
        {
            mItems.ResetBindings();
        }

        public void SelectItem(FormatIODataItem item)
        {
            // Rows are matched by reference to the bound item. If no row matches, the current row
            // is left as it was.
            GridViewRowInfo row = lstItems.Rows.FirstOrDefault(r => r.DataBoundItem == item);
            if (row != null)
            {
                row.IsCurrent = true;
            }
        }

        public bool EnsureVisible(FormatIODataItem item)
        {
            // Bindings are reset first so that a newly added item already has a grid row. The
            // method returns false when the item still has no row.
            RefreshItems();
            GridViewRowInfo row = lstItems.Rows.FirstOrDefault(r => r.DataBoundItem == item);
            if (row != null)
            {
                row.EnsureVisible();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the item and then inserts it, so desired is a position in the list after
        /// removal. For example, with [A,B,C], Move(0,1) gives [B,A,C] and Move(2,0) gives [C,A,B].
        /// </summary>
        public void Move(int current, int desired)
        {
            using (lstItems.DeferRefresh())
            {
                FormatIODataItem item = mItems[current];
                mItems.RemoveAt(current);
                mItems.Insert(desired, item);
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Gives -1 when there is no current row, and also when the row's bound item is not
                // a FormatIODataItem in mItems, because IndexOf then finds nothing.
                GridViewRowInfo row = lstItems.CurrentRow;
                if (row == null)
                    return -1;

                return mItems.IndexOf(row.DataBoundItem as FormatIODataItem);
            }

        }

        public int ElementIndex
        {
            get
            {
                return (int)updIndex.Value;
            }
            set
            {
                // Same unhook-and-reattach pattern as ElementSize, so setting the index in code is
                // not reported to the controller as a user change.
                updIndex.ValueChanged -= this.updIndex_ValueChanged;
                updIndex.Value = (decimal)value;
                updIndex.ValueChanged += this.updIndex_ValueChanged;
            }
        }

        public bool ElementIndexEnabled
        {
            get
            {
                return updIndex.Enabled;
            }
            set
            {
                updIndex.Enabled = value;
            }
        }

        //IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Tells the layout host not to autosize the buttons; OnLoad instead sizes column 1 to
            // fit them.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = false
            };
        }

        #endregion
    }
}
