/*
 * Runs the filter-editing and general-settings parts of the wafer ID setup screen, moving filter
 * operations, filter names, the tune method, the mark type and edit-mode state between the form's
 * controls (reached through _control) and the sensor connection (_connection). Filter editing is
 * toggled by EditFilterButton, whose Tag holds "Edit" or "Done"; leaving the mode saves the name,
 * reselects the last grid row and reloads the operation list from the camera. A filter is written
 * back by removing all of its operations on the sensor and inserting each grid operation in order,
 * and copying a filter does the same from another filter's stored operations. Several methods
 * detach a control's event handler before setting that control from code and reattach it
 * afterwards, so the code-driven change doesn't run the handler. Region and size editing share the
 * editMode field, which the view's KeyUp handler checks to route Return to save and Escape to
 * cancel.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using System;
using System.Drawing;
using System.Windows.Forms;

using Bitmap = System.Drawing.Bitmap;
using Cursor = System.Windows.Forms.Cursor;
using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
using Color = System.Drawing.Color;
using LocalStrings = Cognex.Telvaren.WaferID.LocalStrings;


namespace Cognex.Telvaren.WaferID.UI
{
    public partial class TelvarenWaferGUIController : IDisposable
    {
        /// <summary>
        /// Leaves filter-editing mode. It saves the name box text as the filter name, then either
        /// empties the grid (onDisconnect true) or reselects its last row, puts the button back in
        /// its "Edit" state, clears filterEditing and reloads the grid from the camera.
        /// </summary>
        private void ExitFilterEditingMode(bool onDisconnect)
        {
            // Renaming also detaches the name box's KeyPress and LostFocus handlers, so it ends
            // inline name editing as well.
            FilterListViewRenameFilter(SelectedConfigIndex, _control.FilterNameTextBox.Text);
            if (_control.FilterDataGridView.Rows.Count != 0)
            {
                if (onDisconnect)
                {
                    // SelectionChanged is detached before the rows are cleared so that removing
                    // them doesn't run the handler; this branch leaves it detached.
                    _control.FilterDataGridView.SelectionChanged -= new EventHandler(FilterDataGridView_SelectionChanged);
                    _control.FilterDataGridView.Rows.Clear();                    
                    // The control's operation count is reset to zero to go with the emptied grid.
                    _control.FilterOperationsCount = 0;
                    _control.EditFilterButton.Enabled = true;
                }
                else
                {
                    // The last row is made current and deselected while the handler is detached,
                    // and the handler is reattached before that row is selected again. The handler
                    // therefore runs for the final reselection but not for the CurrentCell change.
                    int rowIndex = _control.FilterDataGridView.Rows.Count - 1;
                    _control.FilterDataGridView.SelectionChanged -= new EventHandler(FilterDataGridView_SelectionChanged);
                    _control.FilterDataGridView.CurrentCell = _control.FilterDataGridView.Rows[rowIndex].Cells[1];
                    _control.FilterDataGridView.Rows[rowIndex].Selected = false;
                    _control.FilterDataGridView.SelectionChanged += new EventHandler(FilterDataGridView_SelectionChanged);
                    _control.FilterDataGridView.Rows[rowIndex].Selected = true;
                }
            }
            // The "Edit" tag is the value EditFilterButton_Click compares against to decide
            // between entering and leaving editing mode; Text gets the localized label.
            _control.EditFilterButton.Tag = "Edit";
            _control.EditFilterButton.Text = LocalStrings.Edit;
            filterEditing = false;
            // The reload replaces the grid contents with the operations the sensor holds for the
            // selected config.
            LoadFilterOpListFromCamera(SelectedConfigIndex);
        }

        /// <summary>
        /// Toggles filter-editing mode. The button is disabled while the click is handled, and the
        /// early return drops any click that arrives while it is disabled.
        /// </summary>
        private void EditFilterButton_Click(object sender, EventArgs e)
        {
            if(!_control.EditFilterButton.Enabled)
                return;

            _control.EditFilterButton.Enabled = false;
            // Any Tag other than "Edit" leaves editing mode; in this file the Tag is only ever set
            // to "Edit" or "Done".
            if (_control.EditFilterButton.Tag.ToString() == "Edit")
            {
                filterEditing = true;
                _control.EditFilterButton.Tag = "Done";
                _control.EditFilterButton.Text = LocalStrings.Done;
            }
            else
            {
                ExitFilterEditingMode(false);
            }


            // Enabled states are refreshed only after filterEditing holds its new value.
            SetAllGuiItems_EnabledState();
            if (filterEditing)
            {                
                // In editing mode, column 2 is made editable for the whole grid, and
                // SetOpRowsReadState then locks it again on operations that take no parameters.
                _control.FilterDataGridView.Columns[2].ReadOnly = false; 
                SetOpRowsReadState();
    
            }
            // CheckForMaxFilters runs after this and can override it: while tuning is set,
            // EditFilterButton ends up disabled again.
            _control.EditFilterButton.Enabled = true;
            CheckForMaxFilters();
        }

        /// <summary>
        /// Walks the grid's operations with DataGridOpInfo, starting at row 0 and following
        /// GetNextOpRowIndex, and makes column 2 read-only on each operation row whose NumParams is
        /// 0. A negative OpRowIndex on the first lookup means no operation was found, and nothing
        /// changes. The walk stops when the next index is -1, and the loop bound of Rows.Count caps
        /// the number of steps.
        /// </summary>
        private void SetOpRowsReadState()
        {
            TelvarenWaferGUIController.DataGridOpInfo opInfo = new TelvarenWaferGUIController.DataGridOpInfo(_control.FilterDataGridView, 0);
            
            if (opInfo.OpRowIndex < 0)
            {
                return;
            }
            int nextOpRowIndex;
            for (int i = 0; i < _control.FilterDataGridView.Rows.Count; i++)
            {
                if (opInfo.NumParams == 0)
                {
                    // The cast requires column 2 of an operation row to hold a
                    // DataGridViewTextBoxCell; any other cell type throws InvalidCastException.
                    DataGridViewTextBoxCell opParamCell = (DataGridViewTextBoxCell)(_control.FilterDataGridView.Rows[opInfo.OpRowIndex].Cells[2]);
                    opParamCell.ReadOnly = true;
                }
                nextOpRowIndex = opInfo.GetNextOpRowIndex(opInfo.OpRowIndex);
                if (nextOpRowIndex == -1)
                {
                    return;
                }
                opInfo = new TelvarenWaferGUIController.DataGridOpInfo(_control.FilterDataGridView, nextOpRowIndex);
            }
            return;
        }

        private void PopulateFilterFromDataGrid(int filterIndex, int lastOperation)
        {
            TelvarenWaferGUIController.DataGridOpInfo opInfo = new TelvarenWaferGUIController.DataGridOpInfo(_control.FilterDataGridView, 0);
            if (opInfo.OpRowIndex < 0)
            {
                return;
            }
            int nextOpRowIndex;
            int opCode;
            for (int i = 0; i < lastOperation; i++)
            {
                // The next operation's row is found before inserting, because both stop checks
                // below compare against it.
                nextOpRowIndex = opInfo.GetNextOpRowIndex(opInfo.OpRowIndex);
                opCode = lookUpOpCode(opInfo.OpName);
                DataGridViewRow dgRow = _control.FilterDataGridView.Rows[opInfo.OpRowIndex];
                // Column 0 of every operation row must carry an OperationDataGridTag, since tag is
                // dereferenced in all three insert branches.
                OperationDataGridTag tag = dgRow.Cells[0].Tag as OperationDataGridTag;
                Cognex.Telvaren.Diagnostics.TelvarenTrace.WriteLine("Inserting " + opInfo.OpName + " opCode:" + opCode);
                if (opInfo.NumParams == 2)
                {
                    DataGridViewTextBoxCell opParamCell1 = (DataGridViewTextBoxCell)(dgRow.Cells[5]);
                    // Convert.ToInt32 turns a null cell value into 0 and throws FormatException
                    // for text that isn't an integer.
                    int opParam1 = Convert.ToInt32(opParamCell1.Value);
                    DataGridViewTextBoxCell opParamCell2 = (DataGridViewTextBoxCell)(dgRow.Cells[7]);
                    int opParam2 = Convert.ToInt32(opParamCell2.Value);
                    _connection.InsertFilterOperation(filterIndex, i, opCode, opParam1, opParam2, tag.IsAutoGenerated);
                }
                else if (opInfo.NumParams == 1)
                {
                    DataGridViewTextBoxCell opParamCell = (DataGridViewTextBoxCell)(dgRow.Cells[5]);
                    int opParam = Convert.ToInt32(opParamCell.Value);
                    _connection.InsertFilterOperation(filterIndex, i, opCode, opParam, tag.IsAutoGenerated);
                }
                else
                {
                    _connection.InsertFilterOperation(filterIndex, i, opCode, tag.IsAutoGenerated);
                }
                // On a partial populate, the walk stops once the current cell's row lies before
                // the next operation's row, so the operation containing the current cell is the
                // last one inserted. Example: operations start at rows 0, 2 and 5, the current row
                // is 3 and lastOperation is 4. Step 0 inserts row 0 (next 2, 3<2 false). Step 1
                // inserts row 2 (next 5, 3<5 true) and returns.
                if ((lastOperation != _control.FilterDataGridView.Rows.Count) && (_control.FilterDataGridView.CurrentCell.RowIndex < nextOpRowIndex))
                {
                    return;
                }
                // -1 from GetNextOpRowIndex marks the last operation in the grid.
                if (nextOpRowIndex == -1)
                {
                    return;
                }
                opInfo = new TelvarenWaferGUIController.DataGridOpInfo(_control.FilterDataGridView, nextOpRowIndex);
            }
        }

        /// <summary>
        /// Rewrites a sensor filter from the grid. A stopAt of -99 uses the grid's row count as the
        /// limit; otherwise the limit is stopAt + 1, so stopAt 2 gives 3. All existing operations
        /// on the sensor are removed first.
        /// </summary>
        private void PopulateFilter(int filterIndex, int stopAt)
        {
            int lastOperation = 0;
            if (stopAt == -99)
                lastOperation = _control.FilterDataGridView.Rows.Count;
            else
                lastOperation = stopAt + 1;

            _connection.GetCustomFilter(filterIndex);
            if (!_connection.RemoveFilterOperationAll(filterIndex))
            {
                // A failed removal is only reported in a message box; the method then goes on.
                MessageBox.Show(_control.SetupTab, "Failed to Cleanup Existing Filter Operations for: Config " + SelectedConfigIndex);
            }
            // When stopAt equals POPULATE_NO_OPS, or the limit is 0 (for example -99 with an empty
            // grid), the filter is left with no operations.
            if (stopAt == POPULATE_NO_OPS || lastOperation == 0)
            {
                return;
            }

            PopulateFilterFromDataGrid(filterIndex, lastOperation);
    
        }

        /// <summary>
        /// Sets only the enabled state of two buttons: copying needs both filterEditing and tuning
        /// false, and editing needs tuning false.
        /// </summary>
        private void CheckForMaxFilters()
        {         
            _control.CopyFilterButton.Enabled = !filterEditing && !tuning;
            _control.EditFilterButton.Enabled = !tuning;
        }

        /// <summary>
        /// Normalizes a filter name. Null becomes "NULL", and other input is trimmed. A result that
        /// is empty, equal to "none" in any case, or whose lowercase form equals LocalStrings.None
        /// becomes "Filter". Examples: " None " gives "Filter", and " Edge " gives "Edge". Because
        /// the localized string is compared with the lowercased name, it matches only when it has
        /// no uppercase letters.
        /// </summary>
        private string CreateValidFilterName(string newFilterName)
        {
            string filterName;
            if (newFilterName == null)
            {
                filterName = "NULL";
            }
            else
            {
                filterName = newFilterName.Trim();
            }
            if ((filterName.ToLower() == "none") || (filterName.Trim() == "") || (filterName.ToLower() == LocalStrings.None))
            {
                filterName = "Filter";
            }
            return filterName;
        }

        /// <summary>
        /// Cleans a new filter name and writes it to the sensor for SelectedConfigIndex. It removes
        /// every "&amp;" and "&lt;", applies CreateValidFilterName, then cuts the result to
        /// MAX_FILTERNAME_LENGTH. Example: "A&amp;B&lt;C" becomes "ABC". Because the characters are
        /// removed first, a lone "&amp;" becomes empty and then "Filter".
        /// </summary>
        private void FilterListViewRenameFilter(int index, string newName)
        {
			string newN = newName;
			newN = newN.Replace("&", "");
            newN = newN.Replace("<", "");            
            // Removing a handler with -= does nothing if that handler isn't attached, so this is
            // harmless when name editing wasn't active.
            _control.FilterNameTextBox.KeyPress -= EditOver;
            _control.FilterNameTextBox.LostFocus -= FocusOver;
			string newFilterName = CreateValidFilterName(newN);
			if (newFilterName.Length > MAX_FILTERNAME_LENGTH)
			{
				newFilterName = newFilterName.Substring(0, MAX_FILTERNAME_LENGTH);
			}
			_connection.SetCustomFilterName(SelectedConfigIndex, newFilterName);
        }

        /// <summary>
        /// Copies one config's filter onto others. A dialog driven by CopyFilterFormController
        /// returns the source and target indices. For each target, its operations are removed, the
        /// source's name is set, and each source operation is inserted at the same position with
        /// the same code, parameters and auto-tune flag.
        /// </summary>
        private void CopyFilterButton_Click(object sender, EventArgs e)
        {
            _control.EditFilterButton.Enabled = false;
            Cognex.InSight.WaferID.WaferIDControl.UI.CopyFilterData filterData = null;
            using (Cognex.InSight.WaferID.WaferIDControl.UI.CopyFilterForm copyFilterForm = new Cognex.InSight.WaferID.WaferIDControl.UI.CopyFilterForm())
            {
                copyFilterForm.HelpNamespace = _control.HelpNamespace;
                // Both loops copy every list item's text in order; realConfigCount goes up on
                // every pass, so realConfigNames ends up with the same length and contents as
                // configNames.
                string[] configNames = new string[_control.ConfigurationListBox.Items.Count];
                int realConfigCount = 0;
                for (int indexCount = 0; indexCount < _control.ConfigurationListBox.Items.Count; indexCount++)
                {
                    configNames[realConfigCount] = _control.ConfigurationListBox.Items[indexCount].Text;
                    realConfigCount++;
                }
                string[] realConfigNames = new String[realConfigCount];
                for (int realCount = 0; realCount < realConfigCount; realCount++)
                {
                    realConfigNames[realCount] = configNames[realCount];
                }
                Cognex.InSight.WaferID.WaferIDControl.UI.CopyFilterFormController copyFilterFormController =
                    new Cognex.InSight.WaferID.WaferIDControl.UI.CopyFilterFormController(_connection, copyFilterForm, realConfigNames, SelectedConfigIndex);
                filterData = copyFilterFormController.CopyFilters(null);
                // No copy data means the dialog produced nothing to copy. CheckForMaxFilters
                // re-enables the edit button disabled above unless tuning, and the using block
                // disposes the form on this path and on the normal path.
                if ((_connection == null) || (filterData == null))
                {
                    CheckForMaxFilters();
                    return;
                }
            }

            // The source name is read once and applied to every target.
            Cognex.InSight.WaferID.WaferIDControl.Communication.NativeModeStringResponse filterFromResponse = this._connection.GetConfigCustomFilterName(filterData.FromFilterIndex);
            for (int filterToIndex = 0; filterToIndex < filterData.ToFilterIndices.Length; filterToIndex++)
            {
                int filterTo = filterData.ToFilterIndices[filterToIndex];
                _connection.RemoveFilterOperationAll(filterTo);
                _connection.SetCustomFilterName(filterTo, filterFromResponse.String);
                // The source filter is read again for each target, and only its first Operation
                // entry's ImgFilter list is copied. Without a non-null list, the target keeps only
                // the new name and no operations.
                Cognex.InSight.WaferID.WaferIDControl.Communication.NativeModeOperationResponse responseOp = _connection.GetCustomFilter(filterData.FromFilterIndex);
                if ((responseOp != null) && (responseOp.Operation != null) && (responseOp.Operation[0].ImgFilter != null))
                {
                    for (int opCount = 0; opCount < responseOp.Operation[0].ImgFilter.Length; opCount++)
                    {
                        Cognex.InSight.WaferID.WaferIDControl.Communication.ImageFilter imgFilter = responseOp.Operation[0].ImgFilter[opCount];
                        int opCode = Convert.ToInt32(imgFilter.Type);
                        int numOfParams;
                        // A null Param array counts as zero parameters. Counts of 1 and 2 use the
                        // matching overloads, and any other count falls to the default case, which
                        // inserts the operation without parameters.
                        if (imgFilter.Param == null)
                        {
                            numOfParams = 0;
                        }
                        else
                        {
                            numOfParams = imgFilter.Param.Length;
                        }
                        bool autoTune = imgFilter.IsAutoTuned;
                        switch (numOfParams)
                        {
                            case 1:
                                _connection.InsertFilterOperation(filterTo, opCount, opCode, (int)imgFilter.Param[0], autoTune);
                                break;
                            case 2:
                                _connection.InsertFilterOperation(filterTo, opCount, opCode, (int)imgFilter.Param[0], (int)imgFilter.Param[1], autoTune);
                                break;
                            default:
                                _connection.InsertFilterOperation(filterTo, opCount, opCode, autoTune);
                                break;
                        }
                    }
                    // The grid is reloaded for the selected config after each target that received
                    // operations.
                    LoadFilterOpListFromCamera(SelectedConfigIndex);
                }
            }
            CheckForMaxFilters();
        }

        /// <summary>
        /// Deletes the custom filter at index -99 and, when enableFlag is true, inserts one
        /// "Contrast" operation at position 0 there, marked as not auto-tuned.
        /// </summary>
        private void RecoveryModeContrastFilter(bool enableFlag)
        {
            _connection.DeleteCustomFilter(-99);
            if (enableFlag)
            {
                _connection.InsertFilterOperation(-99, 0, lookUpOpCode("Contrast"), false);
            }
        }
        #region filter optimize method: optimize, replace

        /// <summary>
        /// Shows the sensor's filter tune method for configIndex in the two radio buttons, with
        /// their CheckedChanged handlers detached so the display update doesn't write back to the
        /// sensor. A value that is neither Optimize nor Replace leaves both buttons as they were.
        /// </summary>
        private void SensorToGuiFilterTuneMethod(int configIndex)
        {
            this._control.FilterOptimizeRadioButton.CheckedChanged -= new EventHandler(this.FilterOptimizeRadioButton_CheckedChanged);
            this._control.FilterReplaceRadioButton.CheckedChanged -= new EventHandler(this.FilterReplaceRadioButton_CheckedChanged);
            Cognex.InSight.WaferID.WaferIDControl.Utility.IntReference filterMethod = this._connection.GetConfigFilterTuneMethod(configIndex);
            if (filterMethod.Value == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Optimize.Value)
            {
                this._control.FilterOptimizeRadioButton.Checked = true;
                this._control.FilterReplaceRadioButton.Checked = false;
            }
            else if (filterMethod.Value == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Replace.Value)
            {
                this._control.FilterOptimizeRadioButton.Checked = false;
                this._control.FilterReplaceRadioButton.Checked = true;
            }
            this._control.FilterOptimizeRadioButton.CheckedChanged += new EventHandler(this.FilterOptimizeRadioButton_CheckedChanged);
            this._control.FilterReplaceRadioButton.CheckedChanged += new EventHandler(this.FilterReplaceRadioButton_CheckedChanged);

        }
        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked;
        /// only the newly checked Replace button writes the method to the sensor and copies it into
        /// TuningLimits for the selected config.
        /// </summary>
        private void FilterReplaceRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if (button != null && button.Checked == true)
            {
                this._connection.SetConfigFilterTuneMethod(this.SelectedConfigIndex, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Replace);
                this._control.TuningLimits[SelectedConfigIndex].Limits.FilterMethod = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Replace.Value;
            }
        }

        /// <summary>
        /// Same as the Replace handler, for Optimize: it acts only when this button becomes
        /// checked.
        /// </summary>
        private void FilterOptimizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if (button != null && button.Checked == true)
            {
                this._connection.SetConfigFilterTuneMethod(this.SelectedConfigIndex, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Optimize);
                this._control.TuningLimits[SelectedConfigIndex].Limits.FilterMethod = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.FilterTuneMethod.Optimize.Value;
            }
        }
        #endregion

        /// <summary>
        /// The controls are filled before the values are copied in, so that the selections made by
        /// the copy have items to point at.
        /// </summary>
        public void SetupGeneralTab()
        {
            SetupGeneralControls();
            CopyGeneralSettingsToGui();
        }

        /// <summary>
        /// Sets the threshold ranges (accept 40 to 100, character 25 to 100) and fills the
        /// orientation, retry and checksum combo boxes from their enum lists in order. It also
        /// reattaches the AutoField click handler and rebuilds the mark list.
        /// </summary>
        private void SetupGeneralControls()
        {
            _control.AcceptThresholdNumericUpDown.Minimum = 40;
            _control.AcceptThresholdNumericUpDown.Maximum = 100;
            _control.CharacterThresholdNumericUpDown.Minimum = 25;
            _control.CharacterThresholdNumericUpDown.Maximum = 100;
            _control.ImageOrientationComboBox.Items.Clear();
            _control.RetryComboBox.Items.Clear();
            _control.ChecksumComboBox.Items.Clear();
            for (int i = 0; i < EnumValues.ImageOrientation.Items.Count; i++)
            {
                _control.ImageOrientationComboBox.Items.Add(EnumValues.ImageOrientation.Items[i].HumanReadableName);
            }
            for (int i = 0; i < EnumValues.TuneRetry.Items.Count; i++)
            {
                _control.RetryComboBox.Items.Add(EnumValues.TuneRetry.Items[i].HumanReadableName);
            }
            for (int i = 0; i < EnumValues.Checksum.Items.Count; i++)
            {
                _control.ChecksumComboBox.Items.Add(EnumValues.Checksum.Items[i].HumanReadableName);
            }
            // Detaching before attaching keeps a single AutoField handler subscription when setup
            // runs more than once.
            _control.AutoFieldButton.Click -= AutoFieldButton_Click;
            _control.AutoFieldButton.Click += AutoFieldButton_Click;
            // If AddMarkTypes finds no sensor info, it returns without adding anything, so
            // clearing here leaves the mark list empty in that case.
            _control.MarkComboBox.Items.Clear();
            AddMarkTypes();
            AddZoomTypes();
        }


        /// <summary>
        /// Reads each general setting from the sensor into its control. The mark is loaded first,
        /// and its change handling updates the controls that depend on the mark.
        /// </summary>
        public void CopyGeneralSettingsToGui()
        {
            SensorToGuiMark();
            SensorToGuiChecksum();
            SensorToGuiGetRemoveSemiChecksum();
            SensorToGuiFieldString();
            SensorToGuiFieldDef();
            SensorToGuiImageOrientation();
            SensorToGuiRetry();
            SensorToGuiAcceptThreshold();
            SensorToGuiCharacterThreshold();
            SensorToGuiCharSize();
        }

        /// <summary>
        /// Removes the result overlay, blanks the time readout and passes an empty read to
        /// UpdateGuiFromRead.
        /// </summary>
        public void ClearMarkGraphics()
        {
            this._control.ResultGraphics = null;
            this._control.TimeReadout.Text = "";
            UpdateGuiFromRead("", 0, 1);
        }

        //buttonEditSize Edit width and height
        private void btnEditSize_Click(object sender, EventArgs e)
        {
            UpdateGUICharSize(_connection.GetConfigCharSize(SelectedConfigIndex));
            ClearMarkGraphics();

            editMode = Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditSize;

            _control.DrawSize();
            SetAllGuiItems_EnabledState();
            _activeHandle_HandleMoved(null, null);
            _control.ViewControl.Focus();
            _control.EnterEditingMode();

            // Detaching before attaching keeps exactly one KeyUp subscription across repeated
            // clicks.
            _control.ViewControl.KeyUp -= ViewControl_KeyUp;
            _control.ViewControl.KeyUp += ViewControl_KeyUp;
        }

        //btnEditRegion Edit region position
        private void btnEditRegion_Click(object sender, EventArgs e)
        {
            // Same flow as size editing, but with the region drawn, editMode set to EditRegion and
            // no size reload from the sensor.
            ClearMarkGraphics();
            editMode = Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditRegion;

            _control.DrawRegion();
            SetAllGuiItems_EnabledState();
            _activeHandle_HandleMoved(null, null);
            _control.ViewControl.Focus();
            _control.EnterEditingMode();

            _control.ViewControl.KeyUp -= ViewControl_KeyUp;
            _control.ViewControl.KeyUp += ViewControl_KeyUp;
        }

        /// <summary>
        /// Shared end of a saved region or size edit. It removes the key handler, resets editMode
        /// to None before leaving editing mode and redrawing, then acquires a new image for the
        /// selected config. Callers run the control's save handler first.
        /// </summary>
        private void DoSaveEditRegionSize()
        {
            _control.ViewControl.KeyUp -= ViewControl_KeyUp;
            editMode = Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.None;
            _control.ExitEditingMode();
            _control.DrawRegion();

            SetAllGuiItems_EnabledState();
            do_Acquire(SelectedConfigIndex);
            _control.ConfigurationListBox.Focus();
        }

        /// <summary>
        /// Shared end of a cancelled edit. Instead of acquiring, it restores the region display
        /// from the sensor's stored region for the selected config.
        /// </summary>
        private void DoCancelEditRegionSize()
        {
            _control.ViewControl.KeyUp -= ViewControl_KeyUp;
            editMode = Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.None;
            _control.ExitEditingMode();
            UpdateGUIFromCurrentRegion(SelectedConfigIndex);
            SetAllGuiItems_EnabledState();
            _control.ConfigurationListBox.Focus();
        }

        /// <summary>
        /// Return saves and Escape cancels, but only while editMode is EditRegion or EditSize;
        /// other keys and modes are ignored.
        /// </summary>
        private void ViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editMode == Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditRegion | editMode == Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditSize)
                {
                    // Saving goes through the control's save button handler before the mode is
                    // torn down, the same order as btnEditSaveRegion_Click.
                    _control.btnSave_Click(sender, EventArgs.Empty);
                    DoSaveEditRegionSize();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (editMode == Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditRegion | editMode == Cognex.InSight.WaferID.WaferIDControl.UI.InSightGraphicEditMode.EditSize)
                {
                    DoCancelEditRegionSize();
                }
            }
        }

        //buttonCancelEditRegion Cancel region edit
        private void btnCancelEditRegion_Click(object sender, EventArgs e)
        {
            // The cancel button follows the same path as pressing Escape.
            DoCancelEditRegionSize();
        }

        //buttonEditSaveRegion Edit save region position
        private void btnEditSaveRegion_Click(object sender, EventArgs e)
        {
            // The save button follows the same path as pressing Return.
            _control.btnSave_Click(sender, e);
            DoSaveEditRegionSize();
        }


        /// <summary>
        /// Holds the mark last passed to OnMarkChanged; in this file that is the only place
        /// currentMark is assigned.
        /// </summary>
        public Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem CurrentMark
        {
            get
            {
                return currentMark;
            }
        }

        /// <summary>
        /// Rebuilds the mark list from what the sensor reports. The order is 2D marks, then the
        /// extra 2D group when TestFeature421 passes, then barcodes, then five character marks plus
        /// up to two more gated by feature tests. Item positions therefore differ between sensors.
        /// Without sensor info, the list is left as it was.
        /// </summary>
        private void AddMarkTypes()
        {
            Cognex.InSight.WaferID.WaferIDControl.Communication.SensorInfo sensorInfo = _connection.SensorInfo;
            if (sensorInfo == null)
            {
                return;
            }
            _control.MarkComboBox.Items.Clear();
            if (sensorInfo.Wafer2DSupported)
            {
                for (int i = 0; i < Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.TwoDItems.Count; i++)
                {
                    _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.TwoDItems[i].HumanReadableName);
                }
                if (_connection.TestFeature421())
                {
                    for (int i = 0; i < Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.TwoDDMItems.Count; i++)
                    {
                        _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.TwoDDMItems[i].HumanReadableName);
                    }
                }
            }
            if (sensorInfo.WaferBarcodeSupported)
            {
                for (int i = 0; i < Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarCodeItems.Count; i++)
                {
                    _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarCodeItems[i].HumanReadableName);
                }
            }
            if (sensorInfo.WaferOCRSupported)
            {
                _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.SEMI_M1_15.HumanReadableName);
                _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsSemi.HumanReadableName);
                _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsIbm.HumanReadableName);
                _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsTriple.HumanReadableName);
                _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsOcra.HumanReadableName);
                if (_connection.TestFeature423())
                {
                    _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsCharter.HumanReadableName);
                }
                if (_connection.TestFeature450CR3())
                {
                    _control.MarkComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsCanon.HumanReadableName);
                }
            }
        }

        /// <summary>
        /// Records the new mark and refreshes the controls that depend on it. Graphics are cleared
        /// only when the mark differs from the current one, so passing the same mark keeps the
        /// overlay.
        /// </summary>
        public void OnMarkChanged(Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark)
        {
            if (currentMark != mark)
            {
                ClearMarkGraphics();
            }
            currentMark = mark;
            UpdateSizeCheckBox();
            UpdateFilterTuneCheckBox();
            EnableMatchString(CurrentMark);
            SetRemoveSemiChecksumEnabled();
        }

        /// <summary>
        /// The match string box is enabled only when the sensor reports the "MatchString" feature
        /// for the selected config, the mark is one of the seven character marks, SoftOnlineOff is
        /// true and access is Full. With no connection, the box is left unchanged.
        /// </summary>
        private void EnableMatchString(Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark)
        {
            if (_connection == null)
                return;
            if (_connection.TestFeature340(SelectedConfigIndex, "MatchString"))
            {
                bool isResult = (mark == EnumValues.Mark.CharsSemi)
                                || (mark == EnumValues.Mark.CharsIbm)
                                || (mark == EnumValues.Mark.CharsTriple)
                                || (mark == EnumValues.Mark.CharsOcra)
                                || (mark == EnumValues.Mark.CharsCharter)
                                || (mark == EnumValues.Mark.SEMI_M1_15)
                                || (mark == EnumValues.Mark.CharsCanon)
                                ;
                isResult = isResult && _connection.SoftOnlineOff && (_connection.Access == Cognex.InSight.SolmetorInSightSecurityAccess.Full);
                _control.MatchStringTextBox.Enabled = isResult;
            }
            else
            {
                _control.MatchStringTextBox.Enabled = false;
            }
        }

        //comboBoxMark Mark type
        private void SensorToGuiMark()
        {
            _control.MarkComboBox.SelectedIndexChanged -= MarkComboBox_SelectedIndexChanged;
            _control.MarkComboBox.SelectedIndex = -1;
            Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark = Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid;
            if (_connection != null)
            {
                // This return and a null connection both leave MarkComboBox_SelectedIndexChanged
                // detached; only the connected path reattaches it.
                if (_connection.State == Cognex.InSight.SolmetorInSightState.NotConnected)
                {
                    return;
                }
                // Without a valid wafer job, mark stays Invalid, the combo box shows no selection,
                // and OnMarkChanged receives Invalid.
                if (_connection.ValidWaferJob)
                {
                    mark = _connection.GetConfigMark(SelectedConfigIndex);
                    SetComboBoxSelection(_control.MarkComboBox, mark);
                    SetGuiMarkControlsEnabled(mark);
                }
                _control.MarkComboBox.SelectedIndexChanged += MarkComboBox_SelectedIndexChanged;
                OnMarkChanged(mark);
            }
        }

        /// <summary>
        /// Writes the user's mark choice to the sensor and updates the controls that depend on it.
        /// An Invalid result from the combo box mapping stops here before anything is written.
        /// </summary>
        private void MarkComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark = GetComboBoxSelection(_control.MarkComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.Items);
            if (mark == Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
            {
                return;
            }
            _connection.SetConfigMark(SelectedConfigIndex, mark);
            _control.SelectedMarkTextBox.Text = (_control.MarkComboBox.SelectedItem.ToString());
            if (mark == EnumValues.Mark.CharsIbm)
            {
                // CharsIbm selects the Virtual checksum. A failed IndexOf gives -1, which the
                // range check skips.
                int index = EnumValues.Checksum.Items.IndexOf(EnumValues.Checksum.Virtual.Value);
                if (index >= 0 && index < _control.ChecksumComboBox.Items.Count)
                {
                    _control.ChecksumComboBox.SelectedIndex = index;
                }
            }
            // Character size is swapped only when it still holds the other mark family's exact
            // pair. T7 turns 42×20 into 31×130, and any other mark except the two 412 barcodes
            // turns 31×130 back into 42×20. Any other size the user entered stays as it is.
            if (mark == EnumValues.Mark.T7)
            {
                if (_control.CharHeightTextBox.Value == 42 && _control.CharWidthTextBox.Value == 20)
                {
                    _control.CharHeightTextBox.Value = 31;
                    _control.CharWidthTextBox.Value = 130;
                }
            }
            else
            {                
                if (mark != EnumValues.Mark.BarcodeBarcode412 && mark != EnumValues.Mark.BarcodeIbm412)
                {
                    if (_control.CharHeightTextBox.Value == 31 && _control.CharWidthTextBox.Value == 130)
                    {
                        _control.CharHeightTextBox.Value = 42;
                        _control.CharWidthTextBox.Value = 20;
                    }
                }
            }
            SetGuiMarkControlsEnabled(mark);            
            OnMarkChanged(mark);
        }

        /// <summary>
        /// True only for six character marks, which exclude CharsIbm, combined with the Semi or
        /// SemiWithVirtual checksum. Example: CharsSemi with Semi gives true, and CharsIbm with
        /// Semi gives false. It is static and reads no instance state.
        /// </summary>
        internal static bool RemoveSemiChecksumEnabled(Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark, Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem checksum)
        {
            if ((mark == EnumValues.Mark.SEMI_M1_15) ||
                (mark == EnumValues.Mark.CharsSemi) || 
                (mark == EnumValues.Mark.CharsTriple) || 
                (mark == EnumValues.Mark.CharsOcra) || 
                (mark == EnumValues.Mark.CharsCharter) ||
                (mark == EnumValues.Mark.CharsCanon))
            {
                if ((checksum == EnumValues.Checksum.Semi) || (checksum == EnumValues.Checksum.SemiWithVirtual))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enables the remove-SEMI-checksum box from the current mark and checksum selections;
        /// whenever the box is disabled it is also unchecked, so it never stays checked while
        /// disabled. Without a connection or support on the sensor, it is always disabled and
        /// unchecked.
        /// </summary>
        private void SetRemoveSemiChecksumEnabled()
        {
            if ((_connection != null) && _connection.RemoveSemiChecksumSupported)
            {
                Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem checksum = GetComboBoxSelection(_control.ChecksumComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Checksum.Items);
                Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem mark = GetComboBoxSelection(_control.MarkComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.Items);
                bool enabled = RemoveSemiChecksumEnabled(mark, checksum);
                _control.RemoveSemiChecksumCheckBox.Enabled = enabled;
                if (!enabled)
                {
                    _control.RemoveSemiChecksumCheckBox.Checked = false;
                }
            }
            else
            {
                _control.RemoveSemiChecksumCheckBox.Enabled = false;
                _control.RemoveSemiChecksumCheckBox.Checked = false;
            }
        }
    }
}
