/*
 * Dialog view for editing an output buffer expression. A grid lists the buffer elements, and a
 * formula box, a data-type list and a size spinner edit the selected element. A read-only rich
 * text box previews the buffer, and a text box shows its total byte count. Every user action is
 * forwarded to a FormatOutputBufferController, which sends state back through the
 * IFormatOutputBufferView members such as SetItems, UpdateItem, DataType and ElementSize. InSight
 * and Display must be set so the formula box and controller can parse cells and open the reference
 * picker, and WriteFormatOutputBuffer stores the assembled expression in the current cell through
 * the undo handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class FormatOutputBufferDialog : PropertySheetBase, IFormatOutputBufferView, IFormatIOBufferView, IHaveLayoutConstraints
    {
        #region Public methods

        /// <summary>
        /// The controller is created after InitializeComponent, so the controls it reads and writes
        /// already exist; it receives this dialog as its view.
        /// </summary>
        public FormatOutputBufferDialog()
        {
            InitializeComponent();
            mController = new FormatOutputBufferController(this);
        }

        #endregion Public methods
        #region IHaveLayoutConstraints

        /// <summary>
        /// The only layout constraint this dialog reports is that its buttons autosize.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints {ButtonsShouldAutosize = true};
        }

        #endregion IHaveLayoutConstraints

        #region Private methods

        /// <summary>
        /// Called from OnLoad, once the designer has created the grid. The header texts are set
        /// only after DataSource is assigned, because binding to mItems supplies the Cells, Size
        /// and Type columns from FormatOutputBufferItem's properties. Sorting is off so row order
        /// stays the element order that move up and down work on, and HideSelection is off so the
        /// selected row stays marked while focus is in the editors.
        /// </summary>
        private void InitializeGridView()
        {
            lstItems.SetPropertiesToList(false);
            lstItems.UseSmallStyleGridView();

            lstItems.ShowColumnHeaders = true;
            lstItems.EnableSorting = false;
            lstItems.HideSelection = false;

            lstItems.DataSource = mItems;

            lstItems.Columns["Cells"].HeaderText = InSightDisplay.Cells;
            lstItems.Columns["Size"].HeaderText = InSightDisplay.TotalSizeBytes;
            lstItems.Columns["Type"].HeaderText = InSightDisplay.DataType;

            lstItems.SelectionChanged += lstItems_SelectionChanged;
        }

        #endregion Private methods
        #region Protected properties

        /// <summary>
        /// Passes the connection to the formula box and the controller, then binds the formula box
        /// to argument index 2 of the FormatOutputBuffer function. The function lookup is skipped
        /// when the value is null.
        /// </summary>
        protected override SolmetorInSight InSight
        {
            get { return base.InSight; }
            set
            {
                base.InSight = value;
                txtCells.InSight = value;
                mController.InSight = value;

                if (txtCells.InSight != null)
                {
                    SolmetorFunction function = txtCells.InSight.GetInternalIsp().FunctionTable.FindFunction("FormatOutputBuffer");
                    txtCells.SetArgument(function, 2);
                }
            }
        }

        /// <summary>
        /// Passes the display to the formula box and the controller, and gives the formula box the
        /// display's sheet context for resolving cell references. btnAdd_Click later opens the
        /// reference editor through the controller's Display.
        /// </summary>
        protected override SolmetorInSightDisplay Display
        {
            get { return base.Display; }
            set
            {
                base.Display = value;
                txtCells.Display = value;
                mController.Display = value;

                if (txtCells.Display != null)
                {
                    txtCells.SheetContext = txtCells.Display.SheetContext;
                }
            }
        }

        #endregion Protected properties
        #region Protected methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeGridView();
        }

        /// <summary>
        /// The title is built by filling the ReadEipDialogTitle format with sensorName and the
        /// current caption. The cell is kept for WriteFormatOutputBuffer, and inDialog and options
        /// are not used here.
        /// </summary>
        protected override void Initialize(SolmetorCellLocation currentCell, String expr, Boolean inDialog, String sensorName, Hashtable options)
        {
            Text = string.Format(InSightDisplay.ReadEipDialogTitle, sensorName, Text);
            mCurrentCell = currentCell;
            mController.Initialize(expr);
        }

        /// <summary>
        /// The spinner value is pushed first so a size still being edited reaches the controller
        /// before it validates. If the controller throws an ArgumentException, the message is
        /// shown; when closing with OK, the close is cancelled and DialogResult is reset to None so
        /// the user can correct the input, while any other result still closes.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            mController.OnSizeChanged((int)updSizeInBytes.Value);

            try
            {
                mController.OnClosing(DialogResult);
            }
            catch (ArgumentException ex)
            {
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                if (DialogResult == DialogResult.OK)
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
            }
            base.OnClosing(e);
        }

        #endregion Protected methods

        #region Private variables (reserved)

        private readonly FormatOutputBufferController mController;
        /// <summary>
        /// Rows bound to lstItems; SetItems fills them in element order, so position i is element
        /// i, which SelectedIndex, UpdateItem and EnsureSelectedItemVisible rely on.
        /// </summary>
        private readonly BindingList<FormatOutputBufferItem> mItems = new BindingList<FormatOutputBufferItem>();

        #endregion Private variables (reserved)
        #region Private member variables

        /// <summary>
        /// Cell whose expression WriteFormatOutputBuffer replaces; it stays Invalid until
        /// Initialize runs.
        /// </summary>
        private SolmetorCellLocation mCurrentCell = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Backing value for TotalSize, mirrored as text in txtTotalBytes.
        /// </summary>
        private int mTotalBytes;
        private readonly Font mBoldFont = new Font("Courier New", 9, FontStyle.Bold);

        #endregion Private member variables
        #region Private methods

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            mController.OnMoveUp();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            mController.OnMoveDown();
        }

        /// <summary>
        /// Requests one new range that may be resized and has absolute rows and columns at both
        /// corners; the display's reference editor delivers the result to OnAddComplete.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SolmetorReferenceRange[] references = new[] {new SolmetorReferenceRange()};
            references[0].AllowResize = true;
            references[0].AbsoluteRow = true;
            references[0].AbsoluteColumn = true;
            references[0].AbsoluteLastRow = true;
            references[0].AbsoluteLastColumn = true;
            mController.Display.EditCellReferences(references, null, OnAddComplete, SolmetorCellRange.Empty);
        }

        /// <summary>
        /// A cancelled edit or an empty result is ignored; otherwise only the first returned range
        /// goes to the controller as the new element.
        /// </summary>
        internal void OnAddComplete(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                SolmetorReferenceRange[] references = e.Value as SolmetorReferenceRange[];
                if (references != null && references.Length > 0)
                {
                    SolmetorReferenceRange reference = references[0];
                    mController.OnAdd(reference.Range);
                }
            }
        }

        private void lstItems_SelectionChanged(object sender, EventArgs e)
        {
            mController.OnSelectedIndicesChanged();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            mController.OnRemove();
        }

        private void txtCells_ResultsChanged(object sender, EventArgs e)
        {
            mController.OnResultsChanged(txtCells.Results);
        }

        private void cboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnDataTypeChanged(ConvertIndexToDataType(cboDataType.SelectedIndex));
        }

        private void updSizeInBytes_ValueChanged(object sender, EventArgs e)
        {
            mController.OnSizeChanged((int)updSizeInBytes.Value);
        }

        /// <summary>
        /// Repeats the size update when focus leaves the spinner, so the controller may receive the
        /// same size more than once.
        /// </summary>
        private void updSizeInBytes_Leave(object sender, EventArgs e)
        {
            mController.OnSizeChanged((int)updSizeInBytes.Value);
        }

        /// <summary>
        /// Runs once: on the first visibility change it sends the formula box's current results to
        /// the controller, then unsubscribes itself.
        /// </summary>
        private void FormatOutputBufferDialog_VisibleChanged(object sender, EventArgs e)
        {
            mController.OnResultsChanged(txtCells.Results);
            VisibleChanged -= FormatOutputBufferDialog_VisibleChanged;
        }


        #endregion Private methods

        #region IFormatOutputBufferView Members
        /// <summary>
        /// Rebuilds every row from the elements in order. DeferRefresh holds grid refreshes until
        /// the using block ends, so the clear and the refill appear as one update.
        /// </summary>
        public void SetItems(List<FormatBufferElement> elements)
        {
            using (lstItems.DeferRefresh())
            {
                mItems.Clear();
                mItems.AddRange(elements.Select(e => new FormatOutputBufferItem()
                                                         {
                                                             Cells = e.ArgumentString,
                                                             Type = e.DataTypeString,
                                                             Size = e.TotalSize.ToString()
                                                         })
                                                         );
            }
        }

        #region Properties

        public Boolean AddEnabled
        {
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = value; }
        }

        public Boolean MoveUpEnabled
        {
            get { return btnMoveUp.Enabled; }
            set { btnMoveUp.Enabled = value; }
        }

        public Boolean MoveDownEnabled
        {
            get { return btnMoveDown.Enabled; }
            set { btnMoveDown.Enabled = value; }
        }

        public Boolean RemoveEnabled
        {
            get { return btnRemove.Enabled; }
            set { btnRemove.Enabled = value; }
        }

        /// <summary>
        /// This dialog has no reset control: the getter always returns false and the setter does
        /// nothing.
        /// </summary>
        public Boolean ResetEnabled
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Setting reinitializes the formula box for the PropertySheet location with coloring on,
        /// and only then assigns the text.
        /// </summary>
        public String CellText
        {
            get { return txtCells.Text; }
            set
            {
                txtCells.Init(value, SolmetorCellLocation.PropertySheet, false);
                txtCells.ColorEnabled = true;
                txtCells.Text = value;
            }
        }

        public Boolean CellTextEnabled
        {
            get { return txtCells.Enabled; }
            set { txtCells.Enabled = value; }
        }

        /// <summary>
        /// The change handler is detached while setting, so a value pushed by the controller is not
        /// echoed back through OnDataTypeChanged. A type missing from the list maps to index -1.
        /// </summary>
        public FormatInputOutputBufferDataType DataType
        {
            get { return ConvertIndexToDataType(cboDataType.SelectedIndex); }
            set
            {
                cboDataType.SelectedIndexChanged -= cboDataType_SelectedIndexChanged;
                cboDataType.SelectedIndex = ConvertDataTypeToIndex(value);
                cboDataType.SelectedIndexChanged += cboDataType_SelectedIndexChanged;
            }
        }

        public Boolean DataTypeEnabled
        {
            get { return cboDataType.Enabled; }
            set { cboDataType.Enabled = value; }
        }

        /// <summary>
        /// Write-only. The value goes only to Nop.Value, and no control in this dialog changes.
        /// </summary>
        public Boolean ModbusTCPFormatVisible
        {
            set { Nop.Value(value, "Easybuilder only"); }
        }

        /// <summary>
        /// The handler is detached for the same reason as in DataType. The designer sets the
        /// spinner's range to 1 through 256.
        /// </summary>
        public Int32 ElementSize
        {
            get { return (Int32)updSizeInBytes.Value; }
            set
            {
                updSizeInBytes.ValueChanged -= updSizeInBytes_ValueChanged;
                updSizeInBytes.Value = value;
                updSizeInBytes.ValueChanged += updSizeInBytes_ValueChanged;
            }
        }

        public Boolean ElementSizeEnabled
        {
            get { return updSizeInBytes.Enabled; }
            set { updSizeInBytes.Enabled = value; }
        }

        /// <summary>
        /// Starts at the designer's 256; the controller can change the upper bound of the size
        /// spinner through this property.
        /// </summary>
        public Int32 MaximumElementSize
        {
            get { return (Int32)updSizeInBytes.Maximum; }
            set { updSizeInBytes.Maximum = value; }
        }

        public String BufferDisplay
        {
            get { return txtBufferDisplay.Text; }
            set
            {
                txtBufferDisplay.Text = value;
            }
        }

        public void HighlightText(int start, int length)
        {
            txtBufferDisplay.Select(start, length);
            // Only the selected span is made bold. One bold font serves every call; it is released
            // when the dialog is disposed, as the text box may keep using it.
            txtBufferDisplay.SelectionFont = mBoldFont;
        }

        public int TotalSize
        {
            get { return mTotalBytes; }
            set
            {
                mTotalBytes = value;
                txtTotalBytes.Text = mTotalBytes.ToString();
            }
        }

        /// <summary>
        /// This dialog has no byte-order option: the getter always returns false and the setter
        /// ignores the value.
        /// </summary>
        public Boolean HighByteFirst
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// This dialog has no word-order option: the getter always returns false and the setter
        /// ignores the value.
        /// </summary>
        public Boolean HighWordFirst
        {
            get
            {
                return false;
            }
            set
            {

            }
        }
        #endregion Properties

        void IFormatOutputBufferView.InitializeView()
        {
        }

        /// <summary>
        /// Maps the list index to its bound item, finds the grid row showing that item and scrolls
        /// it into view. An out-of-range index, including -1, or a missing row does nothing.
        /// </summary>
        public void EnsureSelectedItemVisible(int index)
        {
            if (index > -1 && index < mItems.Count)
            {
                var item = mItems[index];
                var row =
                    lstItems.Rows.SingleOrDefault(r => Equals(r.DataBoundItem, item));
                if (row != null)
                {
                    row.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Changes the existing item in place rather than replacing it, and ResetItem raises a
        /// change notification for that position so the bound row shows the new values.
        /// Out-of-range indexes are ignored.
        /// </summary>
        public void UpdateItem(int index, FormatBufferElement element)
        {
            if (index > -1 && index < mItems.Count)
            {
                var item = mItems[index];
                item.Cells = element.ArgumentString;
                item.Size = element.TotalSize.ToString();
                item.Type = element.DataTypeString;
                mItems.ResetItem(index);
            }
        }
        /// <summary>
        /// AssembleExpression builds the expression text from the elements, the connection and the
        /// display's sheet context. DoExpressionChange then applies it to mCurrentCell as an
        /// undoable step, so InSight and Display must both be set before this runs.
        /// </summary>
        public void WriteFormatOutputBuffer(List<FormatBufferElement> elements, Boolean withErrInUse)
        {
            InSight.GetInternalIsp().UndoHandler.DoExpressionChange(mCurrentCell, FormatOutputBufferController.AssembleExpression(InSight, Display.SheetContext, elements.ToArray(), withErrInUse));
        }


        /// <summary>
        /// The getter rebuilds the array from the dropdown item strings on every read, so item
        /// order defines the index mapping used by ConvertIndexToDataType and
        /// ConvertDataTypeToIndex. The setter replaces all items, and null leaves the list empty.
        /// </summary>
        public FormatInputOutputBufferDataType[] SupportedDataTypes
        {
            get
            {
                var results = new FormatInputOutputBufferDataType[cboDataType.Items.Count];
                for (Int32 i = 0; i < cboDataType.Items.Count; i++)
                {
                    results[i] = SolmetorMapSpecElement.GetDataType(cboDataType.Items[i].ToString());
                }
                return results;
            }
            set
            {
                cboDataType.Items.SafeClear();
                if (value != null)
                {
                    foreach (var dataType in value)
                    {
                        cboDataType.Items.Add(SolmetorMapSpecElement.GetDataTypeString(dataType));
                    }
                }
            }
        }

        /// <summary>
        /// Counts only a single selected row; no selection or several selected rows give -1.
        /// </summary>
        public Int32 SelectedIndex
        {
            get
            {
                if (lstItems.SelectedRows.Count == 1)
                {
                    var row = lstItems.SelectedRows[0];
                    if (row != null)
                    {
                        var item = row.DataBoundItem as FormatOutputBufferItem;
                        if (item != null)
                        {
                            return mItems.IndexOf(item);
                        }
                    }
                }
                return -1;
            }
        }
        #endregion IFormatOutputBufferView Members

        #region IFormatIOBufferView Members

        /// <summary>
        /// Index 0, -1 and out-of-range indexes all yield the first supported type. For example,
        /// with three types, index 2 gives the third type and index 5 gives the first.
        /// </summary>
        private FormatInputOutputBufferDataType ConvertIndexToDataType(Int32 index)
        {
            var dataType = SupportedDataTypes[0];
            if (index > 0 && index < SupportedDataTypes.Length)
            {
                dataType = SupportedDataTypes[index];
            }
            return dataType;
        }

        /// <summary>
        /// Linear search that keeps the last matching position and returns -1 when no entry
        /// matches.
        /// </summary>
        private Int32 ConvertDataTypeToIndex(FormatInputOutputBufferDataType dataType)
        {
            Int32 result = -1;
            for (Int32 i = 0; i < SupportedDataTypes.Length; i++)
            {
                if (dataType == SupportedDataTypes[i])
                {
                    result = i;
                }
            }
            return result;
        }
        #region FormatOutputBufferItem

        /// <summary>
        /// Row model for the grid. All three values are strings and are shown as given; Size holds
        /// the element's total size formatted with ToString.
        /// </summary>
        private class FormatOutputBufferItem
        {
            public string Cells { get; set; }
            public String Size { get; set; }
            public string Type { get; set; }
        }

        #endregion FormatOutputBufferItem
        /// <summary>
        /// Opens the help page section for the output buffer dialog.
        /// </summary>
        private void FormatOutputBufferDialog_HelpRequested(object sender, HelpEventArgs helpEvent)
        {
            SolmetorHelpProvider.ShowHelp(helpEvent, "Dialogs/Format_Input_Output_Buffer_dialogs.htm#OutputBufferdialog");
        }

        #endregion
    }
}
