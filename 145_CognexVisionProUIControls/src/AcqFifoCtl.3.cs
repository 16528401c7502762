using Cognex.VisionProUI.Controls;
namespace Cognex.VisionProUI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using Cognex.VisionProUI.Controls.Implementation;
    using Cognex.VisionProUI.Controls.Implementation.Internal;
    using MivaNix;
    using EventArgs = System.EventArgs;
    using MivaNix.Acquisition;
    using MivaNix.Implementation;

    // <summary>
    // This editing control enables you to make various configuration settings for the acquisition FIFO, the acquisition state machine settings and the associated frame grabber.
    // </summary>


    public partial class AcqFifoCtl : EditControlBase
    {
        #region private methods

        private void btnImagingDeviceWrite_Click(object sender, System.EventArgs e)
        {
            // When the subject is busy the action is deferred through the delegate queue and runs
            // later on the queue. If queuing is turned off, the click throws instead of being
            // dropped silently.
            if (!SubjectInUse)
            {
                HandleImagingDeviceWriteClick();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleImagingDeviceWriteClick), null));
            }
        }

        private void HandleImagingDeviceWriteClick()
        {
            // AssertSafe comes first because these handlers may run from the delegate queue after
            // the subject has changed.
            AssertSafe();
            try
            {
                // Feature name and value are sent as typed. Any failure from the device is shown
                // as a message, not rethrown.
                Subject.FrameGrabber.OwnedImagingDeviceAccess.SetFeature(textImagingDeviceFeature.Text, textImagingDeviceValue.Text);
            }
            catch (Exception ex)
            {
                DisplayMessage(ex.Message);
            }
        }

        //Executes an Imaging Device command
        private void btnImagingDeviceExecute_Click(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleImagingDeviceExecuteClick();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleImagingDeviceExecuteClick), null));
            }
        }

        private void HandleImagingDeviceExecuteClick()
        {
            AssertSafe();
            try
            {
                Subject.FrameGrabber.OwnedImagingDeviceAccess.ExecuteCommand(textImagingDeviceFeature.Text);
            }
            catch (Exception ex)
            {
                DisplayMessage(ex.Message);
            }
        }

        //Initializes the UI for use of the GenTL Tab
        private void GenTlTab()
        {
            AssertSafe();
            // The tab is shown only for a valid queue whose frame grabber exposes GenTL access.
            // Otherwise it is removed, which is a no-op if it is already gone.
            if (!IsValidFifo || Subject.FrameGrabber.OwnedGenTLAccess == null)
            {
                if (tabControl1.Controls.Contains(tabPageGenTL))
                    tabControl1.Controls.Remove(tabPageGenTL);
            }
            else
            {
                // Clearing the feature and value fields keeps entries from a previous frame
                // grabber from being sent to the new one.
                textGenTLFeature.Text = "";
                textGenTLValue.Text = "";
                IGenTLAccess access = Subject.FrameGrabber.OwnedGenTLAccess;
                textGenTLSerial.Text = Subject.FrameGrabber.SerialNumber;
                textGenTLName.Text = Subject.FrameGrabber.Manufacturer + " " + Subject.FrameGrabber.Model;
                textGenTLTransport.Text = access.TLType;
                if (!tabControl1.Controls.Contains(tabPageGenTL))
                {
                    tabControl1.Controls.Add(tabPageGenTL);
                }
            }
        }

        //Reads the value of a GenTL feature
        private void btnGenTLRead_Click(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleGenTlReadClick();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleGenTlReadClick), null));
            }
        }

        private void HandleGenTlReadClick()
        {
            AssertSafe();
            string retrievedFeature;
            try
            {
                retrievedFeature = Subject.FrameGrabber.OwnedGenTLAccess.GetFeature(textGenTLFeature.Text);
            }
            catch (Exception ex)
            {
                // On failure the value box is cleared, so it never shows a stale value next to a
                // failed feature name.
                retrievedFeature = "";
                DisplayMessage(ex.Message);
            }
            textGenTLValue.Text = retrievedFeature;
        }

        //Writes the value of a GenTL feature
        private void btnGenTLWrite_Click(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleGenTlWriteClick();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleGenTlWriteClick), null));
            }
        }

        private void HandleGenTlWriteClick()
        {
            AssertSafe();
            try
            {
                Subject.FrameGrabber.OwnedGenTLAccess.SetFeature(textGenTLFeature.Text, textGenTLValue.Text);
            }
            catch (Exception ex)
            {
                DisplayMessage(ex.Message);
            }
        }

        //Executes a GenTL feature
        private void btnGenTLExecute_Click(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleGenTlExecuteClick();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleGenTlExecuteClick), null));
            }
        }

        private void HandleGenTlExecuteClick()
        {
            AssertSafe();
            try
            {
                Subject.FrameGrabber.OwnedGenTLAccess.ExecuteCommand(textGenTLFeature.Text);
            }
            catch (Exception ex)
            {
                DisplayMessage(ex.Message);
            }
        }

        // Initializes the UI for use of the CustomProperties Tab
        private void CustomPropertiesTab()
        {
            AssertSafe();
            // Support is checked through the access object for the current subject. When it is
            // unsupported, the tab is removed and the grid and its change hook keep whatever they
            // had before.
            CustomPropertyAccess customPropertyAccess = new CustomPropertyAccess(Subject);

            // If custom properties are not supported, remove the tab and return.
            if (!customPropertyAccess.IsSupported())
            {
                if (tabControl1.Controls.Contains(tabPageCustomProperties))
                    tabControl1.Controls.Remove(tabPageCustomProperties);

                return;
            }


            // Creates the context menu to add additional properties to the grid
            ContextMenuStrip additionContextMenu = new ContextMenuStrip();
            additionContextMenu.ShowImageMargin = false;
            BuildContextMenu("Root", additionContextMenu.Items, customPropertyAccess);
            cogEditGrid1.AdditionMenu = additionContextMenu;


            // Create the collection
            CustomPropertyCollection collection = new CustomPropertyCollection(customPropertyAccess);

            // When we change the collection in the grid, write the grid contents to the camera.
            _mCustomPropsGate.Changed -= mCustomPropsGate_Changed;

            // Draw the grid
            cogEditGrid1.Subject = collection;
            _mCustomPropsGate.Subject = collection;

            // Subscribe only after both the grid and the gate hold the same collection, so every
            // later change writes that collection, which is the one the grid shows.
            _mCustomPropsGate.Changed += mCustomPropsGate_Changed;

            if (!tabControl1.Controls.Contains(tabPageCustomProperties))
            {
                tabControl1.Controls.Add(tabPageCustomProperties);
            }

            // Enable/Disable the grid
            cogEditGrid1.Enabled = IsValidFifo;
        }

        // Writes the grid contents back to the camera when properties have changed.
        // Cast the collection back to be a CustomPropertyCollection then write it
        private void mCustomPropsGate_Changed(object sender, ChangedEventArgs e)
        {
            // The grid subject is read again here rather than the sender, so the write always
            // targets whatever collection the grid currently shows. If it holds something else, or
            // null, nothing is written.
            CustomPropertyCollection collection = cogEditGrid1.Subject as CustomPropertyCollection;
            if (collection != null)
            {
                collection.WriteToFifo();
            }
        }

        // BuildContextMenu
        // Recursively builds the context menu used to add additional properties 
        private void BuildContextMenu(string categoryName, ToolStripItemCollection parentItem, CustomPropertyAccess access)
        {
            // Get the items in the specified level categoryName
            CollectionOfstring items = access.GetAvailableFeatures(categoryName);

            //  Go over all of the items in the category we're checking and determine if they are writable or a category
            foreach (string item in items)
            {
                CustomPropertyTypeConstants type = access.GetFeatureType(item);

                // Skip features without a type
                if (type == CustomPropertyTypeConstants.CPNoType)
                    continue;

                if (type == CustomPropertyTypeConstants.CPCategory)
                {
                    // Add the menu item and create another branch for the categories submenus
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(item);

                    // Make the reserved ops red
                    if (access.IsReserved(item))
                    {
                        menuItem.ForeColor = Color.Red;
                    }

                    // Only create a category if it has at least one interesting child
                    if (HasInterestingChildren(access, item))
                    {
                        // The category is added before recursing so its submenu is filled in
                        // place. A category with no interesting children is never added, though it
                        // is still colored first.
                        parentItem.Add(menuItem);

                        // Recursively build the branch.
                        BuildContextMenu(item, menuItem.DropDownItems, access);
                    }  // if interesting
                }
                else
                {
                    // Value nodes are offered even when not writable; other leaf types appear only
                    // when writable. The same rule is applied in HasInterestingChildren, so a
                    // category is shown exactly when this loop would add something under it.
                    if ((type == CustomPropertyTypeConstants.CPValue) || access.IsWritable(item))
                    {
                        // sender.ToString() on a ToolStripItem returns its Text, which is the
                        // feature name the item was created with. So the lambda gets the name back
                        // from the clicked item rather than capturing the loop variable.
                        EventHandler handler = (object sender, EventArgs e) =>
                        {
                            try
                            {
                                cogEditGrid1.AddNewItemSafely(new CustomProperty(sender.ToString(), access));
                            }
                            catch (Exception ex)
                            {
                                DisplayMessage(ex.Message);
                            }
                        };

                        // Add the item and attach a handler.  Unlike a category, it cannot have children
                        ToolStripItem menuItem = parentItem.Add(item, null, handler);

                        // Make the reserved ops red
                        if (access.IsReserved(item))
                        {
                            menuItem.ForeColor = Color.Red;
                        }

                        //All writable features and value nodes need to be transferred to the
                        //menu and given a callback to add them to the grid
                    }  // end of transfer
                }    // end of node not category
            }  // end of foreach
        }

        /// <summary>
        /// Returns true as soon as one descendant at any depth is a value node or writable.
        /// Categories are searched depth first, so a deep tree of empty categories is walked fully
        /// before false comes back.
        /// </summary>
        private static bool HasInterestingChildren(CustomPropertyAccess access, string categoryName)
        {
            //Get the items in the specified level categoryName
            CollectionOfstring items = access.GetAvailableFeatures(categoryName);

            // Check if the category has any interesting children, a category should not be shown if it does not
            // have any writable objects or value nodes.

            //  Go over all of the items in the category we're checking and determine if they are writable or a category
            foreach (string item in items)
            {
                CustomPropertyTypeConstants type = access.GetFeatureType(item);

                // Skip features without a type
                if (type == CustomPropertyTypeConstants.CPNoType)
                    continue;

                CustomPropertyTypeConstants type1 = CustomPropertyTypeConstants.CPValue;
                if ((type == type1) || access.IsWritable(item))
                {
                    return true;
                }
                else
                {
                    if (type == CustomPropertyTypeConstants.CPCategory)
                    {
                        if (HasInterestingChildren(access, item))
                        {
                            return true;
                        }
                    }
                }
            }

            // none were found to pass the criteria
            return false;
        }
        private void cgv_InsertingRow(object sender, InsertingRowEventArgs e)
        {
            InsertRow(sender, e);
        }
        // InsertRow
        // Given a new custom property create a grid row from its type
        private void InsertRow(object sender, InsertingRowEventArgs e)
        {
            DataGridView dataGrid = (DataGridView)sender;

            GridViewRow row;
            GridViewRow gridViewRow = dataGrid.RowTemplate as GridViewRow;
            if (gridViewRow == null)
            {
                row = new GridViewRow();
            }
            else
            {
                row = (GridViewRow)gridViewRow.Clone();
            }
            IChangedEvent subject = e.Subject;
            object item = e.Item;
            int index = e.Index;
            row.Subject = subject;
            row.Item = item;
            // After the insert, the row is fetched again by index and only that instance is used.
            // The cells are set on the row the grid holds, not on the local object passed to
            // Insert.
            dataGrid.Rows.Insert(index, row);
            row = (GridViewRow)dataGrid.Rows[index];
            // The cast throws unless the subject is a CustomProperty. This handler assumes the
            // grid only ever holds the custom property collection.
            CustomProperty property = (CustomProperty)subject;
            row.Cells[0].Value = property.Name;
            DataGridViewCell cell = null;
            switch (property.Type)
            {
                case CustomPropertyTypeConstants.CPNoType:
                case CustomPropertyTypeConstants.CPString:
                    cell = new DataGridViewTextBoxCell();
                    // An empty string leaves the cell value at null, so the cell shows blank
                    // rather than an empty value.
                    if (property.Value != "")
                        cell.Value = property.Value;
                    row.Cells[1] = cell;
                    break;
                case CustomPropertyTypeConstants.CPEnumeration:
                    DataGridViewComboBoxCell comboBoxCell = new DataGridViewComboBoxCell();
                    // ValidValues must be a CollectionOfstring, or the cast throws. If the current
                    // value is not one of these items, the combo box cell can fail to validate
                    // when shown.
                    comboBoxCell.Items.AddRange(((CollectionOfstring)property.ValidValues).ToArray());
                    if (property.Value != "")
                        comboBoxCell.Value = property.Value;
                    row.Cells[1] = comboBoxCell;
                    break;

                case CustomPropertyTypeConstants.CPUInteger:
                case CustomPropertyTypeConstants.CPFloat:
                    cell = new DataGridViewTextBoxCell();
                    if (property.Value != "")
                        cell.Value = property.Value;
                    row.Cells[1] = cell;
                    break;
                case CustomPropertyTypeConstants.CPValue:
                    // Value nodes get no editable cell. The existing second cell is greyed and
                    // made read-only instead of being replaced.
                    row.Cells[1].Style.BackColor = SystemColors.Control;
                    row.Cells[1].ReadOnly = true;
                    break;
                case CustomPropertyTypeConstants.CPBoolean:
                    cell = new DataGridViewCheckBoxCell();
                    if (property.Value != "")
                        cell.Value = property.Value;
                    else
                        cell.Value = false;
                    row.Cells[1] = cell;
                    break;
            }
            // Marked handled so the grid does not also insert its own default row for this item.
            e.Handled = true;
        }

        // Initializes the UI for use of the Calibration Tab
        private void CalibrationTab()
        {
            AssertSafe();

            // This method never adds the calibration tab; it only removes it when present.
            if (tabControl1.Controls.Contains(tabPageCalibration))
            {
                // Tooltips are cleared before the tab is removed so no tooltip stays attached to
                // controls that are no longer shown.
                SetToolTip(chkEnableFieldCalibration, null);
                SetToolTip(grpFieldCal, null);
                SetToolTip(lblCalibrationDataFile, null);
                SetToolTip(txtFieldCalDataFile, null);
                SetToolTip(btbBrowseFieldCalDataFile, null);
                SetToolTip(chkUseDefaultScales, null);
                SetToolTip(lblX, null);
                SetToolTip(numScaleX, null);
                SetToolTip(lblY, null);
                SetToolTip(numScaleY, null);
                SetToolTip(lblZ, null);
                SetToolTip(numScaleZ, null);
                SetToolTip(chkReRender, null);
                SetToolTip(lblSensorID, null);
                SetToolTip(txtSensorID, null);
                SetToolTip(lblSelectedSensor, null);
                SetToolTip(cboSensor, null);
                SetToolTip(lblPrimaryCalibratedSpace3D, null);
                SetToolTip(cboPrimaryCalibratedSpace3D, null);
                SetToolTip(lblCalibratedSpaceName3D, null);
                SetToolTip(txtCalibratedSpaceName3D, null);
                SetToolTip(lblCalibratedSpaceName2D, null);
                SetToolTip(txtCalibratedSpaceName2D, null);
                SetToolTip(chkSelectCalibratedSpace2D, null);

                tabControl1.Controls.Remove(tabPageCalibration);
            }
        }

        // Initializes the UI widgets according to the state of the chkEnableFieldCalibration checkbox. 
        private void InitializeCalibrationFields()
        {
            AssertSafe();
            if (chkEnableFieldCalibration.Checked)
            {
                grpFieldCal.Enabled = true;
            }
            else
            {
                grpFieldCal.Enabled = false;
            }

            // The three scale inputs go through SetForceDisabled rather than Enabled, so the
            // property provider cannot re-enable them while default scales are in use. The labels
            // are plain controls and are toggled directly.
            if (chkUseDefaultScales.Checked)
            {
                mPropertyProvider.SetForceDisabled(numScaleX, true);
                mPropertyProvider.SetForceDisabled(numScaleY, true);
                mPropertyProvider.SetForceDisabled(numScaleZ, true);
                lblX.Enabled = false;
                lblY.Enabled = false;
                lblZ.Enabled = false;
                lblUnit.Enabled = false;
            }
            else
            {
                mPropertyProvider.SetForceDisabled(numScaleX, false);
                mPropertyProvider.SetForceDisabled(numScaleY, false);
                mPropertyProvider.SetForceDisabled(numScaleZ, false);
                lblX.Enabled = true;
                lblY.Enabled = true;
                lblZ.Enabled = true;
                lblUnit.Enabled = true;
            }
        }

        // Shows an Open Dialog browser and reads in the data file chosen. 
        private void btbBrowseFieldCalDataFile_Click(object sender, System.EventArgs e)
        {
            AssertSafe();
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Title = "Load Field Calibration Data File";
                // Only files with the .car or .ar extensions are listed, and the file must exist
                // before the dialog returns OK.
                openFileDialog.Filter = "Files(*.car;*.ar)|*.car;*.ar;";
                openFileDialog.CheckFileExists = true;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor covers the load and the field refresh, and is restored when the
                    // using block ends, even on an exception.
                    using (new WaitCursor())
                    {
                        LoadFieldCalibrationDataFile(openFileDialog.FileName);
                    }
                }
            }
        }

        private void UpdateSensorIDs()
        {
        }

        // Sets the field calibration data file and updates the fields
        private void LoadFieldCalibrationDataFile(string name)
        {
            txtFieldCalDataFile.Text = name;

            UpdateFieldCalFields();
        }

        // Enables and initializes the field calibration config fields if checked; otherwise disables the field calibration config fields.
        private void chkEnableFieldCalibration_CheckedChanged(object sender, System.EventArgs e)
        {
            AssertSafe();
            if (chkEnableFieldCalibration.Checked)
            {
                grpFieldCal.Enabled = true;
                UpdateFieldCalFields();
            }
            else
            {
                // Disabling clears the training labels and resets the file and sensor boxes to the
                // written color, so no pending-edit highlight stays on disabled fields.
                lblTrain3D.Text = "";
                lblTrain2D.Text = "";
                grpFieldCal.Enabled = false;
                txtFieldCalDataFile.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
                txtSensorID.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            }
        }

        // Allows user to manually enter a scale factor for uncalibrated data/images
        private void chkUseFieldCalibrationScale_CheckedChanged(object sender, System.EventArgs e)
        {
            AssertSafe();
            if (chkUseDefaultScales.Checked)
            {
                mPropertyProvider.SetForceDisabled(numScaleX, true);
                mPropertyProvider.SetForceDisabled(numScaleY, true);
                mPropertyProvider.SetForceDisabled(numScaleZ, true);
                lblX.Enabled = false;
                lblY.Enabled = false;
                lblZ.Enabled = false;
                lblUnit.Enabled = false;
            }
            else
            {
                mPropertyProvider.SetForceDisabled(numScaleX, false);
                mPropertyProvider.SetForceDisabled(numScaleY, false);
                mPropertyProvider.SetForceDisabled(numScaleZ, false);
                lblX.Enabled = true;
                lblY.Enabled = true;
                lblZ.Enabled = true;
                lblUnit.Enabled = true;
            }
        }

        // Enables the number of hardware buffers only when the custom option is selected
        private void radHIPCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleRadHipCheckedChanged();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleRadHipCheckedChanged), null));
            }
        }


        private void HandleRadHipCheckedChanged()
        {
            AssertSafe();
            // The buffer count is editable only while the custom option is checked.
            numHardwareBuffers.Enabled = radHIPCustom.Checked;
        }

        private void btnFlushFifo_Click(object sender, System.EventArgs e)
        {
            if (!SubjectInUse)
            {
                HandleFlushFifo();
            }
            else
            {
                if (!this.EnableDelegateQueuing)
                    throw new System.NotSupportedException();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleFlushFifo), null));
            }
        }

        private void HandleFlushFifo()
        {
            // The null check comes before AssertSafe so that a flush queued while busy does
            // nothing once the subject has been cleared.
            if (Subject == null)
            {
                return;
            }
            AssertSafe();
            Subject.Flush();
        }

        #endregion      // private methods

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Unhooking the change handler keeps a disposed control from writing to the camera
                // through the gate. This only happens when components is non-null.
                _mCustomPropsGate.Changed -= mCustomPropsGate_Changed;
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
