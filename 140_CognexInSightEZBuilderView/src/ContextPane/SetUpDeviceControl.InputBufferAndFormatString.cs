/*
 * Builds the Communication tab's robot position list from the available fixtures and writes the
 * user's choice back to the robot position. It starts format string editing for the serial tab
 * and, on tab change, commits pending edits through the controller of whichever tab was in use. It
 * serves as the view for the input data buffer grid: it binds, reorders, selects and scrolls rows,
 * and exposes button and combo states that switch between the standard and Modbus TCP controls by
 * visibility. The IFormatStringView members mostly keep the controller's values in fields; only
 * the output string and character count reach controls, picked by the selected tab. The flags
 * mInitializingPositionComboBoxList and mInitializingTcpSettings keep the change handlers quiet
 * during programmatic updates; user changes set Dirty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls.UI;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Telerik.WinControls.UI.Data;
using Cognex.Extensions;
using Cognex.InSight.Sensor;
using Res = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    // Context Tab "Communication" (within the Job context)
    public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
    {
        /// <summary>
        /// Clears and refills cboFeature with one item per fixture, then selects the fixture whose
        /// cell range matches the current robot position, or appends and selects a Custom item.
        /// </summary>
        private void BuildRobotPositionsComboBoxList()
        {
            // While this is true, cboFeature_SelectedIndexChanged ignores the index changes caused
            // by clearing, filling and selecting below, so none of them is written back as a user
            // choice.
            mInitializingPositionComboBoxList = true;

            // With no fixture array the combo box keeps its previous items and selection.
            if (mFormatStringAvaliableFixtures != null)
            {
                // Each item shows the fixture's ToString text and carries the fixture itself as
                // its value; cboFeature_SelectedIndexChanged casts that value back to FixtureItem.
                Func<FixtureItem, RadListDataItem> f = x => new RadListDataItem(x.ToString(), x);
                cboFeature.Items.SafeClear();

                var list = mFormatStringAvaliableFixtures.Select(f).ToList();
                mRadObjectList.AddRange(list);
                cboFeature.Items.AddRange(list);

                SolmetorCellRange curLoc = mEasyBuilderSystem.Communication.RobotPosition;
                // An empty cell range and the custom-string flag both mean "Custom". The Custom
                // item holds SolmetorCellRange.Empty, so choosing it later writes an empty position
                // back.
                if (curLoc.IsEmpty || mEasyBuilderSystem.Communication.UsingCustomRobotString)
                {
                    // if we don't have a current location, it's "Custom"
                    mCustomPositionItem = new FixtureItem(null, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupComm_RobotPosition_Custom, SolmetorCellRange.Empty);
                    // mCustomPositionItem is kept in a field so the selection handler can find
                    // this exact item by reference and remove it once a real fixture is chosen.
                    var customItem = f(mCustomPositionItem);
                    mRadObjectList.Add(customItem);

                    cboFeature.Items.Add(customItem);
                    // need to set SelectedIndex after adding item
                    cboFeature.SelectedIndex = cboFeature.Items.Count - 1;
                }
                else
                {
                    // otherwise see if we can locate it
                    for (int i = 0; i < mFormatStringAvaliableFixtures.Length; i++)
                    {
                        // Array index i equals the combo index because the fixtures were added in
                        // array order right after clearing. For example, a position equal to the
                        // third fixture's range selects index 2. With no match the selection is
                        // left as it is.
                        var item = mFormatStringAvaliableFixtures[i];
                        if (item.CellRange.Equals(curLoc))
                        {
                            cboFeature.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            mInitializingPositionComboBoxList = false;
        }

        /// <summary>
        /// Marks the format string tab as in use and reads the format string cell location. If that
        /// cell exists in the results, it passes the cell's expression to mFormatStringController
        /// and asks for a commit on the next tab change.
        /// </summary>
        private void InitializeSerialFormatString()
        {
            // 'in use' is necessary for initialize when returning to job (in Jobs > Communication)
            mFormatStringTabPageInUse = true;

            // If any link in this chain is null, nothing is initialized and no commit is
            // requested, but the tab still counts as in use.
            if (mEasyBuilderSystem != null &&
                mEasyBuilderSystem.InSight != null &&
                mEasyBuilderSystem.InSight.Results != null &&
                mEasyBuilderSystem.Communication != null)
            {
                // The location is stored even when the results have no cell collection.
                mSerialFormatStringCell = mEasyBuilderSystem.Communication.FormatStringLocation;
                if (mEasyBuilderSystem.InSight.Results.Cells != null)
                {
                    var cell = mEasyBuilderSystem.InSight.Results.Cells[mSerialFormatStringCell];
                    if (cell != null)
                    {
                        mFormatStringController.Initialize(mSerialFormatStringCell, cell.GetExpression(), false, string.Empty);
                        // HandleFormatInputOutputBufferTabChange reads this flag, calls OnClosing
                        // once and then clears it.
                        mNeedFormatStringOnClosing = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the in-use flags in this order: output data, input data, robot format, format
        /// string. Only the first one found set is committed and cleared on each call; any later
        /// flags stay set.
        /// </summary>
        private void HandleFormatInputOutputBufferTabChange()
        {
            // any cleanup prior to changing to a new tab

            if (mOutputDataTabPageInUse)
            {
                try
                {
                    // A SolmetorCommunicationException while committing is caught, so leaving the tab
                    // still clears the in-use flag.
                    mFormatOutputBufferController.OnClosing(DialogResult.OK);
                }
                catch (SolmetorCommunicationException)
                {
                }
                mOutputDataTabPageInUse = false;
            }
            else if (mInputDataTabPageInUse)
            {
                try
                {
                    // Same pattern as the output buffer: a communication exception is swallowed so
                    // the flag below is still cleared.
                    mFormatInputBufferController.OnClosing(DialogResult.OK);
                }
                catch (SolmetorCommunicationException)
                {
                }
                mInputDataTabPageInUse = false;
            }
            else if (mRobotFormatTabPageInUse)
            {
                // The robot format and format string tabs share mFormatStringController and this
                // flag. Clearing it keeps a second tab change from calling OnClosing again for the
                // same edit.
                if (mNeedFormatStringOnClosing)
                {
                    mFormatStringController.OnClosing(DialogResult.OK);
                    mNeedFormatStringOnClosing = false;
                }
                mRobotFormatTabPageInUse = false;
            }
            else if (mFormatStringTabPageInUse)
            {
                if (mNeedFormatStringOnClosing)
                {
                    mFormatStringController.OnClosing(DialogResult.OK);
                    mNeedFormatStringOnClosing = false;
                }
                mFormatStringTabPageInUse = false;
            }
        }

        /// <summary>
        /// Writes the chosen fixture's cell range to the robot position. Picking anything but
        /// Custom also turns off the custom robot string and removes the Custom item from the list.
        /// </summary>
        private void cboFeature_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Events raised during BuildRobotPositionsComboBoxList are ignored. A cleared
            // selection (index -1) still passes this test; the null check on the item handles that
            // case.
            if (!mInitializingPositionComboBoxList && cboFeature.SelectedIndex < cboFeature.Items.Count)
            {
                // mark the job as dirty so that it will prompt to save on close
                Dirty = true;

                // Choosing the Custom item gives SolmetorCellRange.Empty, so the robot position is
                // written as empty.
                var item = (FixtureItem)cboFeature.SelectedValue;
                if (item != null)
                {
                    EZSystem.Communication.RobotPosition = item.CellRange;

                    // Custom is recognized by comparing the display text with the localized Custom
                    // resource string, not by item reference.
                    if (!item.Text.Equals(Resources.EZBuilderView.SetupComm_RobotPosition_Custom))
                    {
                        mEasyBuilderSystem.Communication.UsingCustomRobotString = false;

                        // remove custom position item
                        int itemIndex = cboFeature.Items.FirstIndex(i => i.Value == mCustomPositionItem);
                        // FirstIndex gives -1 when no item holds mCustomPositionItem, for example
                        // when the list was built around a matched fixture. In that case nothing
                        // is removed.
                        if (itemIndex > -1)
                        {
                            try
                            {
                                cboFeature.Items.RemoveAt(itemIndex);
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                // ArgumentOutOfRangeException can be thrown
                            }
                        }
                    }
                }
            }
        }

        #region Format data input buffer

        /// <summary>
        /// Returns the control itself, since it implements IFormatInputBufferAssembler.
        /// </summary>
        internal IFormatInputBufferAssembler InputBufferAssembler { get { return this; } }

        /// <summary>
        /// The grid binds to a BindingList that wraps the given items, so the ResetItem and
        /// ResetBindings calls below can notify it. DeferRefresh holds off the grid refresh until
        /// the using block ends.
        /// </summary>
        internal void InputBufferBindTo(IList<FormatIODataItem> elements)
        {
            using (lstInputData.DeferRefresh())
            {
                formatInputItems = new BindingList<FormatIODataItem>(elements);
                lstInputData.DataSource = formatInputItems;
            }
        }

        /// <summary>
        /// The item must be in the bound list; otherwise IndexOf returns -1 and ResetItem receives
        /// an invalid index.
        /// </summary>
        internal void InputBufferRefreshItem(FormatIODataItem item)
        {
            int i = formatInputItems.IndexOf(item);
            formatInputItems.ResetItem(i);
        }

        /// <summary>
        /// A full reset makes the grid reread every bound row, for example after several items
        /// change at once.
        /// </summary>
        internal void InputBufferRefreshItems()
        {
            formatInputItems.ResetBindings();
        }

        /// <summary>
        /// Finds the row by bound-object reference. If no row holds the item, the current row is
        /// left unchanged.
        /// </summary>
        internal void InputBufferSelectItem(FormatIODataItem item)
        {
            var row = lstInputData.Rows.FirstOrDefault(r => r.DataBoundItem == item);
            if (row != null)
            {
                row.IsCurrent = true;
            }
        }

        /// <summary>
        /// Returns true only if a row bound to the item was found and scrolled into view.
        /// </summary>
        internal bool InputBufferEnsureVisible(FormatIODataItem item)
        {
            var row = lstInputData.Rows.FirstOrDefault(r => r.DataBoundItem == item);
            if (row != null)
            {
                row.EnsureVisible();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The desired index applies to the list after removal. With A,B,C, Move(0,2) gives B,C
        /// after removal and then B,C,A; Move(2,0) gives A,B and then C,A,B. Deferring the refresh
        /// lets the grid redraw once instead of twice.
        /// </summary>
        internal void InputBufferMove(int current, int desired)
        {
            using (lstInputData.DeferRefresh())
            {
                FormatIODataItem item = formatInputItems[current];
                formatInputItems.RemoveAt(current);
                formatInputItems.Insert(desired, item);
            }
        }

        /// <summary>
        /// Returns -1 when the grid has no current row, or when the current row's bound object is
        /// not an item in formatInputItems.
        /// </summary>
        internal int InputBufferSelectedIndex
        {
            get
            {
                var currentRow = lstInputData.CurrentRow;
                if (currentRow == null)
                    return -1;
                return formatInputItems.IndexOf(currentRow.DataBoundItem as FormatIODataItem);
            }
        }

        /// <summary>
        /// This and the next three properties pass straight through to the Enabled state of the
        /// input buffer buttons.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferAddEnabled
        {
            get { return btnAddInputData.Enabled; }
            set { btnAddInputData.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferMoveUpEnabled
        {
            get { return btnUpInputData.Enabled; }
            set { btnUpInputData.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferMoveDownEnabled
        {
            get { return btnDownInputData.Enabled; }
            set { btnDownInputData.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferRemoveEnabled
        {
            get { return btnRemoveInputData.Enabled; }
            set { btnRemoveInputData.Enabled = value; }
        }

        /// <summary>
        /// Always reports false and ignores writes, so the controller cannot turn on a reset action
        /// in this view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferResetEnabled { get { return false; } set { } }

        /// <summary>
        /// The standard and Modbus TCP data type combos map indexes to data types separately. The
        /// visible combo decides which mapping is used for both reading and writing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal FormatInputOutputBufferDataType InputBufferDataType
        {
            get
            {
                if (cboDataTypeInputData.Visible)
                {
                    return ConvertIndexToDataType(cboDataTypeInputData.SelectedIndex);
                }
                else
                {
                    return ConvertModbusIndexToDataType(cboDataTypeInputDataModbusTCP.SelectedIndex);
                }
            }
            set
            {
                if (cboDataTypeInputData.Visible)
                {
                    // The handler is detached around the programmatic selection so that setting
                    // the value from the controller is not treated as a user change.
                    cboDataTypeInputData.SelectedIndexChanged -= cboDataTypeInputData_SelectedIndexChanged;
                    cboDataTypeInputData.SelectedIndex = ConvertDataTypeToIndex(value);
                    cboDataTypeInputData.SelectedIndexChanged += cboDataTypeInputData_SelectedIndexChanged;
                }
                else
                {
                    cboDataTypeInputDataModbusTCP.SelectedIndexChanged -= cboDataTypeInputDataModbusTCP_SelectedIndexChanged;
                    cboDataTypeInputDataModbusTCP.SelectedIndex = ConvertDataTypeToModbusIndex(value);
                    cboDataTypeInputDataModbusTCP.SelectedIndexChanged += cboDataTypeInputDataModbusTCP_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Reads and writes the Enabled state of whichever data type combo is visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferDataTypeEnabled
        {
            get
            {
                if (cboDataTypeInputData.Visible)
                {
                    return cboDataTypeInputData.Enabled;
                }
                else
                {
                    return cboDataTypeInputDataModbusTCP.Enabled;
                }
            }
            set
            {
                if (cboDataTypeInputData.Visible)
                {
                    cboDataTypeInputData.Enabled = value;
                }
                else
                {
                    cboDataTypeInputDataModbusTCP.Enabled = value;
                }
            }
        }

        /// <summary>
        /// The element size comes from the visible spin box; the Modbus box is used whenever the
        /// standard box is hidden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal int InputBufferElementSize
        {
            get
            {
                int result;
                if (numElementSizeInputData.Visible)
                {
                    result = (int)numElementSizeInputData.Value;
                }
                else
                {
                    result = (int)numModbusElementSizeInputData.Value;
                }
                return result;
            }
            set
            {
                if (numElementSizeInputData.Visible)
                {
                    // Detaching ValueChanged keeps a controller-driven value from running the
                    // user-change handler.
                    numElementSizeInputData.ValueChanged -= numElementSizeInputData_ValueChanged;
                    numElementSizeInputData.Value = value;
                    numElementSizeInputData.ValueChanged += numElementSizeInputData_ValueChanged;
                }
                else
                {
                    numModbusElementSizeInputData.ValueChanged -= numModbusElementSizeInputData_ValueChanged;
                    numModbusElementSizeInputData.Value = value;
                    numModbusElementSizeInputData.ValueChanged += numModbusElementSizeInputData_ValueChanged;
                }
            }
        }

        /// <summary>
        /// The getter reads only the standard spin box, while the setter writes both, so both boxes
        /// keep the same state as long as it is set only here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool InputBufferElementSizeEnabled
        {
            get { return numElementSizeInputData.Enabled; }
            set
            {
                numElementSizeInputData.Enabled = value;
                numModbusElementSizeInputData.Enabled = value;
            }
        }

        /// <summary>
        /// The maximum is applied to both spin boxes; the getter reports the standard box's
        /// maximum.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal int InputBufferMaximumElementSize
        {
            get { return (int)numElementSizeInputData.Maximum; }
            set
            {
                numElementSizeInputData.Maximum = value;
                numModbusElementSizeInputData.Maximum = value;
            }
        }

        /// <summary>
        /// Stores the byte count, shows it, and sets one error on the down button. Invalid elements
        /// take precedence over excess length. For example, with a maximum of 100 and valid
        /// elements, 120 shows the length error and 80 clears it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal int InputBufferTotalBytes
        {
            get { return mInputBufferTotalBytes; }
            set
            {
                mInputBufferTotalBytes = value;
                txtInputMessageSize.Text = mInputBufferTotalBytes.ToString();
                // InputBufferElementsAreValid must be set before this setter runs for the error to
                // reflect it.
                if (!InputBufferElementsAreValid)
                {
                    errorProviderFormatInput.SetError(btnDownInputData, Cognex.Explorer.Framework.Resources.FrameworkStrings.ElementsExceedExpressionLimit);
                }
                else if (mInputBufferTotalBytes > mMaximumInputOutputBufferLength)
                {
                    errorProviderFormatInput.SetError(btnDownInputData, mBufferLengthExceededErrorString);
                }
                else
                {
                    errorProviderFormatInput.SetError(btnDownInputData, string.Empty);
                }
            }
        }

        /// <summary>
        /// Builds the expression from the list passed in, not from the bound list, so callers can
        /// assemble a candidate order.
        /// </summary>
        internal string InputBufferGetExpression(List<FormatIODataItem> items)
        {
            return AssembleExpression(items, false);
        }

        /// <summary>
        /// Read only by the InputBufferTotalBytes setter; changing it alone does not update the
        /// error shown.
        /// </summary>
        internal bool InputBufferElementsAreValid { get; set; }
        #endregion


        #region IFormatStringView implementation

        /// <summary>
        /// SetDataTypes, SetPads and HighlightText accept the calls but have no controls here to
        /// update.
        /// </summary>
        void IFormatStringView.SetDataTypes(string[] dataTypes)
        {
            // nothing to do - no data type dropdowns in our lists
        }

        void IFormatStringView.SetPads(string[] pads)
        {
            // nothing to do - no pad dropdowns in our lists
        }

        /// <summary>
        /// Keeps a snapshot array of the item references only while the robot format tab is in use;
        /// later changes to the binding list are not reflected in it. On other tabs the items are
        /// ignored.
        /// </summary>
        void IFormatStringView.BindTo(BindingList<FormatStringItem> items)
        {
            // Keep a copy of the items while the robot format tab is in use.
            if (mRobotFormatTabPageInUse)
            {
                mRobotFormatStringListViewItems = items.ToArray();
            }
        }

        // button 'enabled' states
        bool IFormatStringView.AddEnabled
        {
            // This setter, like the other IFormatStringView field-backed members that follow, only
            // records the controller's value in a field; nothing shown here pushes it to a
            // control.
            get { return mAddEnabled; }
            set { mAddEnabled = value; }
        }

        bool IFormatStringView.MoveUpEnabled
        {
            get { return mMoveUpEnabled; }
            set { mMoveUpEnabled = value; }
        }

        bool IFormatStringView.MoveDownEnabled
        {
            get { return mMoveDownEnabled; }
            set { mMoveDownEnabled = value; }
        }

        bool IFormatStringView.RemoveEnabled
        {
            get { return mRemoveEnabled; }
            set { mRemoveEnabled = value; }
        }


        // STD format fields
        string IFormatStringView.FormatString
        {
            // The STD format, delimiter and terminator values are held in fields; the controller
            // reads them back through these getters.
            get { return mFormatString; }
            set { mFormatString = value; }
        }

        string IFormatStringView.LeadingText
        {
            get { return mFormatStringLeadingText; }
            set { mFormatStringLeadingText = value; }
        }

        bool IFormatStringView.UseDelimiter
        {
            get { return mFormatStringUseDelimiter; }
            set { mFormatStringUseDelimiter = value; }
        }

        bool IFormatStringView.UseStandardDelimiter
        {
            get { return mFormatStringUseStandardDelimiter; }
            set { mFormatStringUseStandardDelimiter = value; }
        }

        string IFormatStringView.CustomDelimiter
        {
            get { return mFormatStringCustomDelimiter; }
            set { mFormatStringCustomDelimiter = value; }
        }

        FormatStringDelimiter IFormatStringView.StandardDelimiter
        {
            get { return mFormatStringStandardDelimiter; }
            set { mFormatStringStandardDelimiter = value; }
        }

        string IFormatStringView.TrailingText
        {
            get { return mFormatStringTrailingText; }
            set { mFormatStringTrailingText = value; }
        }

        FormatStringTerminator IFormatStringView.Terminator
        {
            get { return mFormatStringTerminator; }
            set { mFormatStringTerminator = value; }
        }

        bool IFormatStringView.DelimiterOptionsEnabled
        {
            get { return mDelimiterOptionsEnabled; }
            set { mDelimiterOptionsEnabled = value; }
        }

        bool IFormatStringView.StandardDelimiterEnabled
        {
            get { return mStandardDelimiterEnabled; }
            set { mStandardDelimiterEnabled = value; }
        }

        bool IFormatStringView.CustomDelimiterEnabled
        {
            get { return mCustomDelimiterEnabled; }
            set { mCustomDelimiterEnabled = value; }
        }


        // Label fields
        string IFormatStringView.Label
        {
            get { return mFormatStringLabel; }
            set { mFormatStringLabel = value; }
        }

        bool IFormatStringView.LabelEnabled
        {
            get { return mLabelEnabled; }
            set { mLabelEnabled = value; }
        }

        CheckState IFormatStringView.IncludeLabel
        {
            get { return mFormatStringIncludeLabel; }
            set { mFormatStringIncludeLabel = value; }
        }

        bool IFormatStringView.IncludeLabelEnabled
        {
            get { return mIncludeLabelEnabled; }
            set { mIncludeLabelEnabled = value; }
        }


        // Cell fields
        string IFormatStringView.CellText
        {
            get { return mCellText; }
            set { mCellText = value; }
        }

        bool IFormatStringView.CellTextEnabled
        {
            get { return mCellTextEnabled; }
            set { mCellTextEnabled = value; }
        }

        bool IFormatStringView.CellTextVisible
        {
            get { return mCellTextVisible; }
            set { mCellTextVisible = value; }
        }

        string IFormatStringView.CellsColumnHeaderName
        {
            get { return mCellsColumnHeaderName; }
            set { mCellsColumnHeaderName = value; }
        }


        // Cell Data Type combo box
        StringfDataType IFormatStringView.DataType
        {
            get { return mFormatStringDataType; }
            set { mFormatStringDataType = value; }
        }

        bool IFormatStringView.DataTypeEnabled
        {
            get { return mDataTypeEnabled; }
            set { mDataTypeEnabled = value; }
        }

        int IFormatStringView.DecimalPlaces
        {
            get { return mFormatStringDecimalPlaces; }
            set { mFormatStringDecimalPlaces = value; }
        }

        bool IFormatStringView.DecimalPlacesEnabled
        {
            get { return mDecimalPlacesEnabled; }
            set { mDecimalPlacesEnabled = value; }
        }


        // Cell Format Options
        CheckState IFormatStringView.FixedWidth
        {
            get { return mFormatStringFixedWidth; }
            set { mFormatStringFixedWidth = value; }
        }

        bool IFormatStringView.FixedWidthEnabled
        {
            get { return mFixedWidthEnabled; }
            set { mFixedWidthEnabled = value; }
        }

        int IFormatStringView.FieldWidth
        {
            get { return mFormatStringFieldWidth; }
            set { mFormatStringFieldWidth = value; }
        }

        bool IFormatStringView.FieldWidthEnabled
        {
            get { return mFieldWidthEnabled; }
            set { mFieldWidthEnabled = value; }
        }

        StringfPad IFormatStringView.Pad
        {
            get { return mFormatStringPad; }
            set { mFormatStringPad = value; }
        }

        bool IFormatStringView.PadEnabled
        {
            get { return mPadEnabled; }
            set { mPadEnabled = value; }
        }


        // string fields
        string IFormatStringView.OutputString
        {
            // Returns the robot or serial formatted text depending on the selected tab, and an
            // empty string for any other tab or when no tab is selected.
            get
            {
                string result = string.Empty;
                if (uiTabCommunication.SelectedPage != null)
                {
                    if (uiTabCommunication.SelectedPage.Equals(uiTbpRobots))
                    {
                        result = txtRobotFormattedString.Text;
                    }
                    else if (uiTabCommunication.SelectedPage.Equals(uiTbpFormatString))
                    {
                        result = txtSerialFormattedString.Text;
                    }
                }
                return result;
            }
            set
            {
                // The value goes only to the text box of the selected tab and is fully selected;
                // with any other tab it is dropped. When the robot or serial tab is selected,
                // value must not be null, because its Length is read.
                if (uiTabCommunication.SelectedPage != null)
                {
                    if (uiTabCommunication.SelectedPage.Equals(uiTbpRobots))
                    {
                        txtRobotFormattedString.Text = value;
                        txtRobotFormattedString.Select(0, value.Length);
                    }
                    else if (uiTabCommunication.SelectedPage.Equals(uiTbpFormatString))
                    {
                        txtSerialFormattedString.Text = value;
                        txtSerialFormattedString.Select(0, value.Length);
                    }
                }
            }
        }

        // character count
        bool IFormatStringView.ShowCharacterCount { get; set; }

        /// <summary>
        /// Shows only the count on the selected tab's label; the maximum is not displayed.
        /// </summary>
        void IFormatStringView.SetCharacterCount(int count, int maximum)
        {
            if (uiTabCommunication.SelectedPage != null)
            {
                if (uiTabCommunication.SelectedPage.Equals(uiTbpRobots))
                {
                    lblRobotCharCount.Text = count.ToString();
                }
                else if (uiTabCommunication.SelectedPage.Equals(uiTbpFormatString))
                {
                    lblSerialCharCount.Text = count.ToString();
                }
            }
        }

        string IFormatStringView.ExpressionLengthError
        {
            get { return mExpressionLengthError; }
            set { mExpressionLengthError = value; }
        }

        void IFormatStringView.HighlightText(int start, int length)
        {
            // nothing to do
        }
        #endregion
        #region ISerialSettingsView implementation

        /// <summary>
        /// The selected index is cast directly to EasyBuilderTcpPacketType, so the combo's item
        /// order must match the enum values; index 1 becomes the value 1.
        /// </summary>
        private void cboTcpPacketType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (!mInitializingTcpSettings)
            {
                Dirty = true;
                mEasyBuilderSystem.Communication.TcpDevicePacketType = (EasyBuilderTcpPacketType)cboTcpPacketType.SelectedIndex;
            }
        }


        private void txtTcpHostName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtTcpHostName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// While TCP settings are not being initialized, every text change marks the job dirty and
        /// writes the host name through at once.
        /// </summary>
        private void txtTcpHostName_TextChanged(object sender, EventArgs e)
        {
            if (!mInitializingTcpSettings)
            {
                Dirty = true;
                mEasyBuilderSystem.Communication.TcpHostName = txtTcpHostName.Text;
            }
        }

        /// <summary>
        /// Marks the job dirty and runs the sensor-name check, but unlike
        /// txtTcpHostName_TextChanged it does not store the name in Communication.
        /// </summary>
        public void OnHostNameChanged(string hostName)
        {
            Dirty = true;
            SolmetorHost.IsValidSensorName(hostName, false);
        }

        #endregion

        #region outpute data items buttons and list box code

        /// <summary>
        /// Passes output list selection changes to the output buffer controller, which updates the
        /// view's state.
        /// </summary>
        private void lstFormatOutputItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            mFormatOutputBufferController.OnSelectedIndicesChanged();
        }

        /// <summary>
        /// Rows whose item has a non-empty error get red text with the error as a tooltip.
        /// Otherwise the local ForeColor is reset, so a row that was red returns to its default
        /// style once its error clears.
        /// </summary>
        private void lstFormatOutputItems_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var item = e.RowElement.Data.DataBoundItem as FormatIODataItem;
            if (item.Error != null && item.Error.Length > 0)
            {
                e.RowElement.ForeColor = Color.Red;
                e.RowElement.ToolTipText = item.Error;
            }
            else
            {
                e.RowElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                e.RowElement.ToolTipText = string.Empty;
            }
        }

        #endregion
    }

}
