/*
 * Keeps the output buffer, input buffer and robot format string settings in step between the
 * Windows Forms and Telerik controls and the EasyBuilder system's spreadsheet cells. Many
 * properties read or write whichever control of a pair is visible, plain or Modbus TCP.
 * InitModbusIfNecessary sets that visibility, so it must run before those properties reach the
 * intended control. Setters unhook a control's change handler around each write from code, so that
 * write does not run the handler. CheckCurrentTabInitBuffers calls the initializer for the
 * selected tab, which loads cell expressions into a controller; input buffer edits are assembled
 * back into an expression and written through the undo handler.
 */
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
    {
        #region IFormatInputOutputView

        /// <summary>
        /// Reads and writes the data type through whichever combo box is visible, turning indexes
        /// into types with the plain or the Modbus converters; the hidden combo box is never
        /// touched.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal FormatInputOutputBufferDataType OutputBufferDataType
        {
            get
            {
                if (cboDataType.Visible)
                    return ConvertIndexToDataType(cboDataType.SelectedIndex);
                else
                    return ConvertModbusIndexToDataType(cboDataTypeModbusTcp.SelectedIndex);
            }

            set
            {
                if (cboDataType.Visible)
                {
                    // The handler is unhooked during the write so that setting the index from code
                    // does not run cboDataType_SelectedIndexChanged, and it is hooked again right
                    // after.
                    cboDataType.SelectedIndexChanged -= cboDataType_SelectedIndexChanged;
                    cboDataType.SelectedIndex = ConvertDataTypeToIndex(value);
                    cboDataType.SelectedIndexChanged += cboDataType_SelectedIndexChanged;
                }
                else
                {
                    cboDataTypeModbusTcp.SelectedIndexChanged -= cboDataTypeModbusTcp_SelectedIndexChanged;
                    cboDataTypeModbusTcp.SelectedIndex = ConvertDataTypeToModbusIndex(value);
                    cboDataTypeModbusTcp.SelectedIndexChanged += cboDataTypeModbusTcp_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Visibility of cboDataType decides which combo box's Enabled flag is read or written, so
        /// only the active one changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool OutputBufferDataTypeEnabled
        {
            get
            {
                if (cboDataType.Visible)
                    return cboDataType.Enabled;
                else
                    return cboDataTypeModbusTcp.Enabled;
            }

            set
            {
                if (cboDataType.Visible)
                    cboDataType.Enabled = value;
                else
                    cboDataTypeModbusTcp.Enabled = value;
            }
        }

        /// <summary>
        /// The size comes from updSizeInBytes or updModbusSizeInBytes, depending on which is
        /// visible; the control's decimal Value is cast to int.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal int OutputBufferElementSize
        {
            get
            {
                if (updSizeInBytes.Visible)
                    return (int)updSizeInBytes.Value;
                else
                    return (int)updModbusSizeInBytes.Value;
            }

            set
            {
                if (updSizeInBytes.Visible)
                {
                    // Unhooking ValueChanged here keeps this write from code out of
                    // updSizeInBytes_ValueChanged, in the same way as the data type setter.
                    updSizeInBytes.ValueChanged -= updSizeInBytes_ValueChanged;
                    updSizeInBytes.Value = value;
                    updSizeInBytes.ValueChanged += updSizeInBytes_ValueChanged;
                }
                else
                {
                    updModbusSizeInBytes.ValueChanged -= updModbusSizeInBytes_ValueChanged;
                    updModbusSizeInBytes.Value = value;
                    updModbusSizeInBytes.ValueChanged += updModbusSizeInBytes_ValueChanged;
                }
            }
        }

        /// <summary>
        /// The getter reads only updSizeInBytes, but the setter writes both size controls, so they
        /// stay equal whichever one is visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool OutputBufferElementSizeEnabled
        {
            get
            {
                return updSizeInBytes.Enabled;
            }

            set
            {
                updSizeInBytes.Enabled = value;
                updModbusSizeInBytes.Enabled = value;
            }
        }

        /// <summary>
        /// The maximum is written to both size controls; the getter reports the plain control's
        /// maximum, which equals the Modbus one as long as both are set only through this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int OutputBufferMaximumElementSize
        {
            get
            {
                return (int)updSizeInBytes.Maximum;
            }

            set
            {
                updSizeInBytes.Maximum = value;
                updModbusSizeInBytes.Maximum = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal string OutputBufferDisplay
        {
            get
            {
                return txtBufferDisplay.Text;
            }

            set
            {
                txtBufferDisplay.Text = value;
            }
        }

        /// <summary>
        /// Selects the character range given by start and length in txtBufferDisplay, and that
        /// range stays selected after the call.
        /// </summary>
        internal void OutputBufferHighlightText(int start, int length)
        {
            txtBufferDisplay.Select(start, length);
            // The selection takes the system highlight color so the selected range looks like
            // a highlight.
            txtBufferDisplay.SelectionColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Stores the total in mTotalBytes, shows it in txtTotalBytes, and sets or clears an error
        /// marker on btnFormatOutputMoveDown according to the buffer length limit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal int OutputBufferTotalSize
        {
            get
            {
                return mTotalBytes;
            }

            set
            {
                mTotalBytes = value;
                txtTotalBytes.Text = mTotalBytes.ToString();

                // The test is strict, so a total equal to the limit passes: with a limit of 100, a
                // total of 100 clears the marker and 101 sets it.
                if (mTotalBytes > mMaximumInputOutputBufferLength)
                {
                    errorProviderFormatOutput.SetError(btnFormatOutputMoveDown, mBufferLengthExceededErrorString);
                }
                else
                {
                    // An empty error string makes the ErrorProvider remove its marker from the
                    // button.
                    errorProviderFormatOutput.SetError(btnFormatOutputMoveDown, string.Empty);
                }
            }
        }

        /// <summary>
        /// The getter reads only the output check box; the setter makes the input and output check
        /// boxes equal, writing each one only when it differs and with its handler unhooked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool HighByteFirst
        {
            get { return chkOutputHighByteFirst.Checked; }
            set
            {
                if (value != chkOutputHighByteFirst.Checked)
                {
                    chkOutputHighByteFirst.CheckedChanged -= this.chkHighByteLowByte_CheckedChanged;
                    chkOutputHighByteFirst.Checked = value;
                    chkOutputHighByteFirst.CheckedChanged += this.chkHighByteLowByte_CheckedChanged;
                }

                if (value != chkInputHighByteFirst.Checked)
                {
                    chkInputHighByteFirst.CheckedChanged -= this.chkHighByteLowByte_CheckedChanged;
                    chkInputHighByteFirst.Checked = value;
                    chkInputHighByteFirst.CheckedChanged += this.chkHighByteLowByte_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Works like HighByteFirst for word order: the output check box is the source and both
        /// boxes are kept equal without running chkHighWordLowWord_CheckedChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool HighWordFirst
        {
            get { return chkOutputHighWordFirst.Checked; }
            set
            {
                if (value != chkOutputHighWordFirst.Checked)
                {
                    chkOutputHighWordFirst.CheckedChanged -= this.chkHighWordLowWord_CheckedChanged;
                    chkOutputHighWordFirst.Checked = value;
                    chkOutputHighWordFirst.CheckedChanged += this.chkHighWordLowWord_CheckedChanged;
                }

                if (value != chkInputHighWordFirst.Checked)
                {
                    chkInputHighWordFirst.CheckedChanged -= this.chkHighWordLowWord_CheckedChanged;
                    chkInputHighWordFirst.Checked = value;
                    chkInputHighWordFirst.CheckedChanged += this.chkHighWordLowWord_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Returns true only when the protocol is Modbus TCP. Based on that result it shows exactly
        /// one control of each plain/Modbus pair, sets the output controller to register or byte
        /// format, and loads byte and word order from the communication settings.
        /// </summary>
        internal bool InitModbusIfNecessary()
        {
            bool modbus = false;

            if (mEasyBuilderSystem.Communication.Protocol == EasyBuilderProtocolEnum.ModbusTCP)
            {
                modbus = true;
            }

            // Both setters update the input and output check boxes together, so the system's byte
            // and word order are shown on both tabs whichever protocol is in use.
            HighByteFirst = mEasyBuilderSystem.Communication.HighByteFirst;
            HighWordFirst = mEasyBuilderSystem.Communication.HighWordFirst;

            // The order check boxes appear only for Modbus, and the message size fields below
            // appear only when Modbus is off.
            chkInputHighByteFirst.Visible = modbus;
            chkInputHighWordFirst.Visible = modbus;

            chkOutputHighByteFirst.Visible = modbus;
            chkOutputHighWordFirst.Visible = modbus;

            // The properties above choose a control by testing cboDataType.Visible and
            // updSizeInBytes.Visible, so these assignments decide which control they read and
            // write.
            cboDataType.Visible = !modbus;
            cboDataTypeInputData.Visible = !modbus;

            cboDataTypeModbusTcp.Visible = modbus;
            cboDataTypeInputDataModbusTCP.Visible = modbus;

            lblMessageSize.Visible = !modbus;
            txtTotalBytes.Visible = !modbus;
            lblInputMessageSize.Visible = !modbus;
            txtInputMessageSize.Visible = !modbus;

            numElementSizeInputData.Visible = !modbus;
            numModbusElementSizeInputData.Visible = modbus;

            updSizeInBytes.Visible = !modbus;
            updModbusSizeInBytes.Visible = modbus;

            if (modbus)
            {
                // In register format, addresses count from FirstOutputRegister; in byte format the
                // first register is reset to 0, and the StartingAddress columns are hidden.
                mFormatOutputBufferController.DataFormat = ProtocolDataFormat.Registers;
                mFormatOutputBufferController.FirstRegister = FirstOutputRegister;

                lstInputData.Columns["StartingAddress"].IsVisible = true;
                lstFormatOutputItems.Columns["StartingAddress"].IsVisible = true;
            }
            else
            {
                mFormatOutputBufferController.DataFormat = ProtocolDataFormat.Bytes;
                mFormatOutputBufferController.FirstRegister = 0;

                lstInputData.Columns["StartingAddress"].IsVisible = false;
                lstFormatOutputItems.Columns["StartingAddress"].IsVisible = false;
            }

            return modbus;
        }

        /// <summary>
        /// An index outside the grid's rows is ignored, so the -1 that OutputBufferSelectedIndex
        /// returns for no single selection does nothing here.
        /// </summary>
        internal void OutputBufferEnsureSelectedItemVisible(int index)
        {
            if ((index >= 0) && (index < lstFormatOutputItems.Rows.Count))
            {
                var row = lstFormatOutputItems.Rows[index];
                row.IsSelected = true;
                row.EnsureVisible();
            }
        }

        /// <summary>
        /// Copies the element's data type text and total size into the bound item; the bounds check
        /// uses the grid's row count, so the rows and formatOutputItems must stay one to one.
        /// </summary>
        internal void OutputBufferUpdateItem(int index, FormatBufferElement element)
        {
            if ((index >= 0) && (index < lstFormatOutputItems.Rows.Count))
            {
                FormatIODataItem item = formatOutputItems[index];

                item.DataType = element.DataTypeString;
                item.Size = element.TotalSize;
   
                // ResetItem signals a change at this one position, so the bound grid shows the new
                // type and size for that row.
                formatOutputItems.ResetItem(index);
            }
        }

        /// <summary>
        /// Builds the output buffer expression from the elements and applies it to
        /// mFormatOutputBufferCell through an UndoExpressionAction; when there is no system or
        /// InSight object, nothing is written.
        /// </summary>
        internal void OutputBufferWriteFormatOutputBuffer(List<FormatBufferElement> elements, bool withErrInUse)
        {
            if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null))
            {
                // mFormatOutputBufferCell is assigned in InitializeFormatOutputBuffer, so that
                // method must run first for this write to reach the current output buffer cell.
                SolmetorCellLocation cellLocation = mFormatOutputBufferCell;

                UndoExpressionAction action = new UndoExpressionAction(mEasyBuilderSystem.InSight.GetInternalIsp(), cellLocation,
                    FormatOutputBufferController.AssembleExpression(mEasyBuilderSystem.InSight, EZSystem.Display.SheetContext, elements.ToArray(), withErrInUse));
                action.Do();
            }
        }

        internal FormatInputOutputBufferDataType[] OutputBufferSupportedDataTypes { get; set; }

        #endregion

        #region IFormatInputBufferView

        internal int InputBufferMaxInputs { get { return 128; } }

        /// <summary>
        /// Builds one grid row for each map-spec element. It reads the expression of the get-value
        /// cell at the same position, normalizes it to a cell reference, and looks it up among the
        /// tool inputs to get the row's name, location and current value. StartingAddress counts
        /// registers from FirstInputRegister.
        /// </summary>
        public List<Cognex.InSight.Controls.Display.Internal.FormatIODataItem> AssembleList(List<Cognex.InSight.Controls.Display.Internal.SolmetorMapSpecElement> mapSpecElements)
        {
            List<Cognex.InSight.Controls.Display.Internal.FormatIODataItem> list = new List<Cognex.InSight.Controls.Display.Internal.FormatIODataItem>();
            int regOffset = 0;

            for (int index = 0; index < mapSpecElements.Count; index++)
            {
                var mapSpecElement = mapSpecElements[index];
                string value = string.Empty;
                // The get-value location depends only on the loop index, so elements are paired
                // with get-value cells by position.
                SolmetorCellLocation location = mEasyBuilderSystem.Communication.InputBufferGetValueLocation(index);
                string expression = string.Empty;
                // With no results, or an invalid location, the expression stays empty; such a row
                // matches no tool input and shows no name or value.
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                SolmetorCellLocation locationExpression = SolmetorCellLocation.Invalid;
                
                if (results != null && location.IsValid)
                {
                    var cell = results.Cells[location];

                    if (cell != null)
                    {
                        expression = cell.GetExpression();
                    }

                    // An expression of "0" is kept as it is instead of being normalized, and an
                    // ArgumentException from NormalizeCell also leaves the raw expression in
                    // place, to be compared as text.
                    if (cell != null && !expression.Equals("0"))
                    {
                        try
                        {
                            expression = SolmetorCellLocation.NormalizeCell(cell.GetExpression());
                        }
                        catch (System.ArgumentException)
                        {
                        }
                    }
                }

                string uiName = string.Empty;

                // The first tool input whose location text equals the normalized expression
                // supplies the row's name, tag and current value; with no match these stay empty
                // and Tag stays SolmetorCellLocation.Invalid.
                foreach (SolmetorSymbolicTag tag in mToolInputs) 
                {
                    if (tag.Location.ToString().Equals(expression))
                    {
                        uiName = tag.Name;
                        locationExpression = tag.Location;

                        if (results != null)
                        {
                            var cell = results.Cells[tag.Location];

                            if (cell != null)
                            {
                                value = FormatInputBufferController.ReadValueFromCell(cell);
                            }
                        }

                        break;
                    }
                }

                // Index takes the map-spec offset, not the loop position. Tag keeps the matched
                // location, which AssembleExpression later casts back.
                list.Add(new Cognex.InSight.Controls.Display.Internal.FormatIODataItem
                {
                    DataType = mapSpecElement.DataTypeString,
                    Index = mapSpecElement.Offset,
                    Name = uiName,
                    Size = mapSpecElement.Size,
                    StartingAddress = (FirstInputRegister + regOffset).ToString(),
                    Tag = locationExpression,
                    Value = value
                });

                // Each element uses its byte size rounded up to whole two-byte registers. Sizes 4,
                // 3 and 2 give offsets 0, 2 and 4, and the next element starts at 5.
                regOffset += (mapSpecElement.Size + 1) / 2;
            }

            return list;
        }

        /// <summary>
        /// Assembles the expression without moving cells and compares it, ignoring case, with the
        /// cell's current expression. The cell is rewritten only when the two differ, or when the
        /// cell is missing or empty, and the rewrite is assembled again with moveCells true.
        /// </summary>
        internal void InputBufferUpdateExpression(List<Cognex.InSight.Controls.Display.Internal.FormatIODataItem> items, SolmetorCellLocation cellLocation)
        {
            bool doNotUpdate = false;

            var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation];

            if ((cell != null) && (!string.IsNullOrEmpty(cell.Expression)))
            {
                string newExpression = AssembleExpression(items, false);

                // Both sides are lowercased before the comparison, so a change in case alone does
                // not count as an edit.
                if (newExpression.ToLower().Equals(cell.Expression.ToLower()))
                {
                    doNotUpdate = true;
                }
            }

            if (!doNotUpdate)
            {
                // This second assembly restores and rebinds tool input references before the
                // expression goes through DoExpressionChange, so the compare-only pass does not
                // touch the tool inputs.
                string newExpression = AssembleExpression(items, true);

                mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.DoExpressionChange(cellLocation, newExpression);
            }
        }

        /// <summary>
        /// Gets the input buffer expression from FormatInputBufferController.AssembleExpression and
        /// passes it a callback that takes an item and an integer. With moveCells true, tool inputs
        /// are first restored to their original definition, and the callback links each valid item
        /// location to buffer position i. Results are refreshed afterwards in both modes.
        /// </summary>
        private string AssembleExpression(List<Cognex.InSight.Controls.Display.Internal.FormatIODataItem> items, bool moveCells)
        {
            if (moveCells && mEasyBuilderSystem != null && mEasyBuilderSystem.Communication != null)
            {
                mEasyBuilderSystem.Communication.RestoreToolInputsToOriginalDefinition(false);
            }

            var afterCell = new Action<Cognex.InSight.Controls.Display.Internal.FormatIODataItem, int>((item, i) =>
            {
                // The cast expects Tag to hold a SolmetorCellLocation, as AssembleList stores; a
                // null Tag is skipped, and SolmetorCellLocation.Invalid fails the IsValid check,
                // so nothing is linked for it.
                if (item.Tag != null)
                {
                    SolmetorCellLocation cellLocation = (SolmetorCellLocation)item.Tag;

                    if (moveCells && cellLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.Communication != null)
                    {
                        mEasyBuilderSystem.Communication.SetEasyBuilderInputBufferReference(cellLocation, i);
                    }
                }
            });

            string newExpression = FormatInputBufferController.AssembleExpression(items, mEasyBuilderSystem.InSight, afterCell, null);

            // Refreshing results lets later reads of the cells see the expression and references
            // just changed.
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.UpdateResults();
            }

            return newExpression;
        }

        #endregion

        /// <summary>
        /// Returns where the single selected row's bound item sits in formatOutputItems; zero or
        /// several selected rows, or a bound item that is not a FormatIODataItem in the list, give
        /// -1.
        /// </summary>
        internal int OutputBufferSelectedIndex
        {
            get
            {
                int index = -1;
                if (lstFormatOutputItems.SelectedRows.Count == 1)
                {
                    index = formatOutputItems.IndexOf(lstFormatOutputItems.SelectedRows[0].DataBoundItem as FormatIODataItem);
                }

                return index;
            }
        }

        private void txtCells_ResultsChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the view dirty and sets mSelectFormatViewDialogOpen before a new
        /// SelectFormatBufferDialog is given to the input controller's add handler.
        /// </summary>
        private void btnAddInputData_Click(object sender, EventArgs e)
        {
            Dirty = true;
            mSelectFormatViewDialogOpen = true;

            var view = new SelectFormatBufferDialog();
            mFormatInputBufferController.OnAdd(view);
        }

        /// <summary>
        /// Like the remove handler, the move handlers below each set Dirty first and then pass the
        /// action to mFormatInputBufferController.
        /// </summary>
        private void btnRemoveInputData_Click(object sender, EventArgs e)
        {
            Dirty = true;
            mFormatInputBufferController.OnRemove();
        }

        private void btnDownInputData_Click(object sender, EventArgs e)
        {
            Dirty = true;
            mFormatInputBufferController.OnMoveDown();
        }

        private void btnUpInputData_Click(object sender, EventArgs e)
        {
            Dirty = true;
            mFormatInputBufferController.OnMoveUp();
        }

        /// <summary>
        /// Does nothing until mInitialized is set, so filling the combo box during setup neither
        /// marks the view dirty nor changes an element.
        /// </summary>
        private void cboDataTypeInputData_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                // The input combo box uses the same index-to-type mapping as the output combo box,
                // so both lists must hold the types in the same order.
                mFormatInputBufferController.OnDataTypeChanged(ConvertIndexToDataType(cboDataTypeInputData.SelectedIndex), null);
            }
        }

        private void cboDataTypeInputDataModbusTCP_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mFormatInputBufferController.OnDataTypeChanged(ConvertModbusIndexToDataType(cboDataTypeInputDataModbusTCP.SelectedIndex), null);
            }
        }

        private void numElementSizeInputData_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mFormatInputBufferController.OnSizeChanged((int)numElementSizeInputData.Value);
            }
        }

        /// <summary>
        /// Modbus sizes are forced to an even byte count, that is, whole registers: typing 3 shows
        /// 4 and sends 4 to the controller, with the handler unhooked so the correction does not
        /// run this method again.
        /// </summary>
        private void numModbusElementSizeInputData_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;

                int size = (int)numModbusElementSizeInputData.Value;

                if ((size & 1) == 1)
                {
                    size++;
                    numModbusElementSizeInputData.ValueChanged -= numModbusElementSizeInputData_ValueChanged;
                    numModbusElementSizeInputData.Value = size;
                    numModbusElementSizeInputData.ValueChanged += numModbusElementSizeInputData_ValueChanged;
                }

                mFormatInputBufferController.OnSizeChanged(size);
            }
        }

        /// <summary>
        /// Leaving the field sends the current size to the controller again, so the controller may
        /// receive the same value twice.
        /// </summary>
        private void numElementSizeInputData_Leave(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mFormatInputBufferController.OnSizeChanged((int)numElementSizeInputData.Value);
            }
        }

        /// <summary>
        /// Rounds an odd size up to even in the same way as
        /// numModbusElementSizeInputData_ValueChanged before passing it on.
        /// </summary>
        private void numModbusElementSizeInputData_Leave(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;

                int size = (int)numModbusElementSizeInputData.Value;

                if ((size & 1) == 1)
                {
                    size++;
                    numModbusElementSizeInputData.ValueChanged -= numModbusElementSizeInputData_ValueChanged;
                    numModbusElementSizeInputData.Value = size;
                    numModbusElementSizeInputData.ValueChanged += numModbusElementSizeInputData_ValueChanged;
                }

                mFormatInputBufferController.OnSizeChanged(size);
            }
        }

        /// <summary>
        /// Every change of grid selection goes to the input controller, with no mInitialized guard,
        /// unlike the edit handlers.
        /// </summary>
        private void lstInputData_SelectedIndexChanged(object sender, EventArgs e)
        {
            mFormatInputBufferController.OnSelectionChanged();
        }

        /// <summary>
        /// Initializes only the buffer or format string of the selected communication tab; any
        /// other page, or no selected page, does nothing. The input tab passes true, which marks
        /// that page as in use.
        /// </summary>
        private void CheckCurrentTabInitBuffers()
        {
            if (this.uiTabCommunication.SelectedPage != null)
            {
                if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpOutputData))
                {
                    InitializeFormatOutputBuffer();
                }
                else if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpInputData))
                {
                    InitializeFormatInputBuffer(true);
                }
                else if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpRobots))
                {
                    InitializeRobotFormatString();
                }
                else if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpFormatString))
                {
                    InitializeSerialFormatString();
                }
            }
        }

        /// <summary>
        /// Marks the output tab as in use. When the system, InSight object, results and
        /// communication all exist, it binds the controller to the system, stores the output buffer
        /// cell location, and initializes the controller from that cell's expression. A missing
        /// cell still updates mFormatOutputBufferCell but skips Initialize.
        /// </summary>
        private void InitializeFormatOutputBuffer()
        {
            mOutputDataTabPageInUse = true;

            if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null) && (mEasyBuilderSystem.InSight.Results != null) &&
                (mEasyBuilderSystem.Communication != null))
            {
                mFormatOutputBufferController.EZSystem = mEasyBuilderSystem;
                mFormatOutputBufferCell = mEasyBuilderSystem.Communication.FormatOutputBufferLocation;

                if (mEasyBuilderSystem.InSight.Results.Cells != null)
                {
                    var cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatOutputBufferCell];

                    if (cell != null)
                    {
                        mFormatOutputBufferController.Initialize(cell.GetExpression());
                    }
                }
            }
        }

        private void InitializeFormatInputBuffer(bool changeToInputDataTabPage)
        {
            // Six data types are offered for the input buffer, and the controller receives this
            // list before Initialize so it can limit the choices.
            var SupportedDataTypes = new FormatInputOutputBufferDataType[]
            {
                FormatInputOutputBufferDataType.U16,
                FormatInputOutputBufferDataType.S32,
                FormatInputOutputBufferDataType.F32,
                FormatInputOutputBufferDataType.F64,
                FormatInputOutputBufferDataType.C32,
                FormatInputOutputBufferDataType.C64
            };

            // Unlike the other initializers, this one takes the in-use flag from its argument, so
            // a call with false clears it.
            mInputDataTabPageInUse = changeToInputDataTabPage;

            if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null) && (mEasyBuilderSystem.InSight.Results != null) &&
                (mEasyBuilderSystem.Communication != null))
            {
                mFormatInputBufferController.EZSystem = mEasyBuilderSystem;
                mFormatInputBufferController.SupportedDataTypes = SupportedDataTypes;
                mFormatInputBufferCell = mEasyBuilderSystem.Communication.FormatInputBufferLocation;
                // The location of get-value cell 0 is stored along with the input buffer cell;
                // both come from the communication settings, whether or not the buffer cell
                // exists.
                mInputBufferGetValue0Cell = mEasyBuilderSystem.Communication.InputBufferGetValueLocation0;

                if (mEasyBuilderSystem.InSight.Results.Cells != null)
                {
                    var cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferCell];

                    if (cell != null)
                    {
                        mFormatInputBufferController.Initialize(mFormatInputBufferCell, cell.GetExpression(), false, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the expression of the default robot format string cell, or an empty string when
        /// there are no results, no communication settings, or no cell.
        /// </summary>
        private string DefaultRobotFormatString()
        {
            string defaultFormatString = string.Empty;

            if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.Communication != null)
            {
                SolmetorCellLocation defaultRobotStringCell = mEasyBuilderSystem.Communication.DefaultRobotFormatStringLocation;

                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[defaultRobotStringCell];

                if (cell != null)
                {
                    defaultFormatString = cell.GetExpression();
                }
            }

            return defaultFormatString;
        }

        /// <summary>
        /// Refreshes results, then sets UsingCustomRobotString when the custom cell's expression
        /// differs from the default by exact, case-sensitive text; a missing custom cell counts as
        /// empty, so it is custom unless the default is empty as well.
        /// </summary>
        private void UpdateCustomRobotFormatStringStatus()
        {
            if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.Communication != null)
            {
                mEasyBuilderSystem.UpdateResults();

                string defaultFormatString = this.DefaultRobotFormatString();
                string expression = string.Empty;

                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mCustomRobotFormatStringCell];

                if (cell != null)
                {
                    expression = cell.GetExpression();
                }

                mEasyBuilderSystem.Communication.UsingCustomRobotString = !defaultFormatString.Equals(expression);
            }
        }

        /// <summary>
        /// Stores the three robot cell locations, then initializes the format string controller
        /// from the custom cell when UsingCustomRobotString is set and from the standard robot cell
        /// otherwise. mNeedFormatStringOnClosing is set only when that cell exists. The robot
        /// position list is rebuilt whenever the guards pass, even when Cells is null.
        /// </summary>
        private void InitializeRobotFormatString()
        {
            mRobotFormatTabPageInUse = true;

            if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null) && (mEasyBuilderSystem.InSight.Results != null) &&
                (mEasyBuilderSystem.Communication != null))
            {
                mCustomRobotFormatStringCell = mEasyBuilderSystem.Communication.CustomRobotFormatStringLocation;
                mUseCustomRobotFormatStringCell = mEasyBuilderSystem.Communication.UseCustomRobotFormatStringLocation;
                mRobotFormatStringCell = mEasyBuilderSystem.Communication.RobotFormatStringLocation;

                if (mEasyBuilderSystem.InSight.Results.Cells != null)
                {
                    SolmetorCell cell;
                    SolmetorCellLocation cellLocation;

                    if (mEasyBuilderSystem.Communication.UsingCustomRobotString)
                    {
                        cell = mEasyBuilderSystem.InSight.Results.Cells[mCustomRobotFormatStringCell];
                        cellLocation = mCustomRobotFormatStringCell;
                    }
                    else
                    {
                        cell = mEasyBuilderSystem.InSight.Results.Cells[mRobotFormatStringCell];
                        cellLocation = mRobotFormatStringCell;
                    }

                    if (cell != null)
                    {
                        mFormatStringController.Initialize(cellLocation, cell.GetExpression(), false, string.Empty);
                        mNeedFormatStringOnClosing = true;
                    }
                }

                BuildRobotPositionsComboBoxList();
            }
        }
    }
}
