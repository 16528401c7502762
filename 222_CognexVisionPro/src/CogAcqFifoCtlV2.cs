/*
 * Backs the editing control for an acquisition FIFO tool. It builds grid rows for the camera's
 * custom properties, shows or hides a calibration page, and keeps the field calibration and range
 * image controls in step with Subject. Most handlers use Subject.OwnedFieldCalibrationParams when
 * those params exist and field calibration is on, and Subject.OwnedRangeImageParams otherwise.
 * Loading a calibration file assigns it to the params first, then rebuilds the sensor list, then
 * refreshes the fields, because all sensor data is read back from the params. Actions that touch
 * Subject while it is in use are queued on mPropertyProvider.DelegateQueue when queuing is
 * enabled, and throw otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using QWhale.Editor;
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using System.Reflection;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Designer for the CogAcqFifoToolV2 class.
    /// </summary>
    public partial class CogAcqFifoCtlV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Decides whether at least one of a custom property's children should appear in the fast edit control.
        /// </summary>
        /// <param name="access">The custom property access interface.</param>
        /// <param name="categoryName">The custom property category name.</param>
        /// <returns>true if some child is interesting.</returns>
        static bool HasInterestingChildren(CogCustomPropertyAccess access, string categoryName)
        {
            // Walks the features that the category lists. The first feature that is a basic value
            // type or is writable returns true at once, so feature order only changes how early
            // the search stops, not its answer.
            foreach (string featureName in access.GetAvailableFeatures(categoryName))
            {
                if (access.GetFeatureType(featureName) == CogCustomPropertyTypeConstants.BASIC_VALUE_TYPE ||
                    access.IsWritable(featureName))
                    return true;
                // A register-type feature counts only if one of its own features qualifies, found
                // by recursing with the feature name as the new category. For example, a read-only
                // register whose only child is writable still makes the whole category return
                // true.
                if (access.GetFeatureType(featureName) == CogCustomPropertyTypeConstants.REGISTER_TYPE && HasInterestingChildren(access, featureName))
                    return true;
            }
            // Reached only when no feature at any depth qualifies, which includes a category that
            // lists no features at all.
            return false;
        }

        /// <summary>
        /// Grid event hook that hands the event straight to InsertRow, which builds the whole row
        /// and sets e.Handled.
        /// </summary>
        void cgv_InsertingRow(object sender, CogInsertingRowEventArgs e)
        {
            InsertRow(sender, e);
        }

        /// <summary>
        /// Builds a two-column row for one custom property. Cell 0 holds the property name and cell
        /// 1 holds an editor chosen by the property's type. The row is inserted at e.Index, and
        /// e.Handled is set to report that the row was built here.
        /// </summary>
        void InsertRow(object sender, CogInsertingRowEventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            // Cloning the grid's RowTemplate keeps its cells and styles for the new row, but only
            // when the template is a CogGridViewRow. Any other template falls back to a fresh
            // CogGridViewRow.
            CogGridViewRow template = grid.RowTemplate as CogGridViewRow;
            CogGridViewRow row;
            if (template != null)
                row = (CogGridViewRow)template.Clone();
            else
                row = new CogGridViewRow();
            ICogChangedEvent subject = e.Subject;
            object item = e.Item;
            int index = e.Index;
            // Subject and Item are attached before insertion, so the row carries its property from
            // the moment it enters the grid.
            row.Subject = subject;
            row.Item = item;
            grid.Rows.Insert(index, row);

            // Later cell changes are made on the row the grid holds at this index, not on the
            // local object that was passed to Insert.
            row = (CogGridViewRow)grid.Rows[index];

            // The subject is read as a CogCustomProperty. Its Name, Type, Value and ValidValues
            // decide everything about the two cells.
            CogCustomProperty customProp = subject as CogCustomProperty;

            row.Cells[0].Value = customProp.Name;

            DataGridViewCell cell = null;
            // Picks the editor for cell 1. INTEGER, FLOAT, STRING and BOOLEAN get a text box,
            // ENUMERATION gets a combo box and BOOLEAN_VALUE_TYPE gets a check box.
            // BASIC_VALUE_TYPE keeps the template cell but greys it and makes it read-only.
            // REGISTER_TYPE and any unlisted type leave cell 1 as the template made it.
            switch (customProp.Type)
            {
                case CogCustomPropertyTypeConstants.INTEGER:
                case CogCustomPropertyTypeConstants.FLOAT:
                    cell = new DataGridViewTextBoxCell();
                    // The text box is filled only when the property has a non-empty value;
                    // otherwise its Value stays unset and the cell shows blank.
                    if (customProp.Value != "")
                        cell.Value = customProp.Value;
                    row.Cells[1] = cell;
                    break;

                case CogCustomPropertyTypeConstants.ENUMERATION:
                    DataGridViewComboBoxCell cboCell = new DataGridViewComboBoxCell();
                    List<string> validValues = customProp.ValidValues;
                    // Binding the combo to ValidValues means its drop-down offers exactly those
                    // strings and no others.
                    cboCell.DataSource = validValues;
                    if (customProp.Value != "")
                    {
                        // A current value is preselected only if it appears in ValidValues. For
                        // example, a value X checked against the list {A, B} leaves the combo
                        // unselected and shows an error box naming the property and X.
                        if (validValues.Contains(customProp.Value))
                            cboCell.Value = customProp.Value;
                        else
                            MessageBox.Show(CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkCustomPropsEnumError", customProp.Name, customProp.Value), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    row.Cells[1].ValueType = typeof(DataGridViewComboBoxCell);
                    row.Cells[1] = cboCell;
                    break;

                case CogCustomPropertyTypeConstants.STRING:
                    cell = new DataGridViewTextBoxCell();
                    if (customProp.Value != "")
                        cell.Value = customProp.Value;
                    row.Cells[1] = cell;
                    break;

                case CogCustomPropertyTypeConstants.BOOLEAN:
                    cell = new DataGridViewTextBoxCell();
                    if (customProp.Value != "")
                        cell.Value = customProp.Value;
                    row.Cells[1] = cell;
                    break;

                case CogCustomPropertyTypeConstants.BASIC_VALUE_TYPE:
                    // A basic value type gets no new editor. Its cell takes the system control
                    // background and turns read-only, so the row shows a name with nothing to
                    // edit.
                    row.Cells[1].Style.BackColor = System.Drawing.SystemColors.Control;
                    row.Cells[1].ReadOnly = true;
                    break;

                case CogCustomPropertyTypeConstants.BOOLEAN_VALUE_TYPE:
                    cell = new DataGridViewCheckBoxCell();
                    // An empty value becomes false, so the check box starts unchecked instead of
                    // holding an empty string.
                    if (customProp.Value != "")
                        cell.Value = customProp.Value;
                    else
                        cell.Value = false;
                    row.Cells[1] = cell;
                    break;

                case CogCustomPropertyTypeConstants.REGISTER_TYPE:
                // Register entries and unknown types get no editor in cell 1; the row keeps
                // whatever cell the template supplied.
                default:
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Deals with the calibration tab page.
        /// </summary>
        void CalibrationTab()
        {
            // Shows the calibration page only when Subject has range image params. The page's
            // tooltips follow it: they are cleared with null when the page is removed and set from
            // resource keys when it is added.
            AssertSafe();

            // Without a subject or range image params, the page is removed. The Contains check
            // means a repeat call, with the page already gone, changes nothing.
            if (Subject == null || Subject.OwnedRangeImageParams == null)
            {
                if (tabControl1.Controls.Contains(tabPageCalibration))
                {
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

                return;
            }

            // Adding happens only when the page is absent, so the tooltips are set once per
            // transition rather than on every call.
            if (!tabControl1.Controls.Contains(tabPageCalibration))
            {
                tabControl1.Controls.Add(tabPageCalibration);

                SetToolTip(chkEnableFieldCalibration, "RkEnableFieldCalibrationTip");
                SetToolTip(grpFieldCal, "RkFieldCalibrationParametersTip");
                SetToolTip(lblCalibrationDataFile, "RkFieldCalibrationDataFileTip");
                SetToolTip(txtFieldCalDataFile, "RkFieldCalibrationDataFileTip");
                SetToolTip(btbBrowseFieldCalDataFile, "RkBrowseCalibrationDataFileTip");
                SetToolTip(chkUseDefaultScales, "RkUseDefaultScalesTip");
                SetToolTip(lblX, "RkXTip");
                SetToolTip(numScaleX, "RkXTip");
                SetToolTip(lblY, "RkYTip");
                SetToolTip(numScaleY, "RkYTip");
                SetToolTip(lblZ, "RkZTip");
                SetToolTip(numScaleZ, "RkZTip");
                SetToolTip(chkReRender, "RkRemoveSkewFromImageTip");
                SetToolTip(lblSensorID, "RkAcqFifoSensorTip");
                SetToolTip(txtSensorID, "RkAcqFifoSensorTip");
                SetToolTip(lblSelectedSensor, "RkPrimary3DSensorTip");
                SetToolTip(cboSensor, "RkPrimary3DSensorTip");
                SetToolTip(lblPrimaryCalibratedSpace3D, "RkPrimaryCalibratedSpace3DTip");
                SetToolTip(cboPrimaryCalibratedSpace3D, "RkPrimaryCalibratedSpace3DTip");
                SetToolTip(lblCalibratedSpaceName3D, "RkCalibratedSpaceName3DTip");
                SetToolTip(txtCalibratedSpaceName3D, "RkCalibratedSpaceName3DTip");
                SetToolTip(lblCalibratedSpaceName2D, "RkCalibratedSpaceName2DTip");
                SetToolTip(txtCalibratedSpaceName2D, "RkCalibratedSpaceName2DTip");
                SetToolTip(chkSelectCalibratedSpace2D, "RkSelectCalibratedSpace2DTip");
            }
        }

        /// <summary>
        /// Initialize the calibration fields.
        /// </summary>
        void InitializeCalibrationFields()
        {
            // Brings the calibration controls in line with the two check boxes. Field calibration
            // on enables the group and fills the names from the field calibration params. Field
            // calibration off disables the group and fills the names from the range image params.
            // The default-scales box then decides whether the three scale inputs are usable.
            AssertSafe();

            // Initialize FGG controls
            if (chkEnableFieldCalibration.Checked)
            {
                grpFieldCal.Enabled = true;

                if (Subject != null && Subject.OwnedFieldCalibrationParams != null)
                {
                    // Both names come from the space currently held in FieldCalibrationSpace3D:
                    // the first box shows its 3D name and the second box its 2D name.
                    txtCalibratedSpaceName3D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                    txtCalibratedSpaceName2D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);

                    // The sensor labels are filled only after a successful file load, with a
                    // sensor index in 0 to count minus 1. For example, index 2 with two sensors
                    // fails the check, and the labels keep their earlier text.
                    if (Subject.OwnedFieldCalibrationParams.FieldCalibrationFileSuccess &&
                        Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex >= 0 &&
                        Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex < Subject.OwnedFieldCalibrationParams.FieldCalibrationSensorCount)
                    {
                        // Both labels show the same sensor id in the form (id_); for example, id
                        // S1 gives (S1_).
                        lblTrain3D.Text = "(" + Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex) + "_)";
                        lblTrain2D.Text = "(" + Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex) + "_)";
                    }
                }
            }
            else
            {
                grpFieldCal.Enabled = false;
                // With field calibration off, the names come from the range image params and the
                // sensor labels are emptied, but only when Subject and those params exist.
                if (Subject != null && Subject.OwnedRangeImageParams != null)
                {
                    txtCalibratedSpaceName3D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName3D;
                    txtCalibratedSpaceName2D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName2D;
                    lblTrain3D.Text = "";
                    lblTrain2D.Text = "";
                }
            }

            // The scale inputs are switched through mPropertyProvider.SetForceDisabled, while
            // their labels use Enabled directly. This block has the same logic as
            // chkUseFieldCalibrationScale_CheckedChanged, so a change to one should be made to
            // both.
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

        /// <summary>
        /// Lets the user pick a .car or .ar file. The file must exist, and only a confirmed choice
        /// reaches LoadFieldCalibrationDataFile, which runs under a wait cursor.
        /// </summary>
        private void btbBrowseFieldCalDataFile_Click(object sender, EventArgs e)
        {
            AssertSafe();

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Load Field Calibration Data File";
                dlg.Filter = "Files(*.car;*.ar)|*.car;*.ar;";
                dlg.CheckFileExists = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    using (new CogWaitCursor())
                        LoadFieldCalibrationDataFile(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Rebuilds the sensor combo from the field calibration params. Each entry reads "index :
        /// id", for example "0 : S1", so an item's position equals its sensor index.
        /// </summary>
        void UpdateSensorIDs()
        {
            // With no subject or no field calibration params, the combo is left exactly as it was
            // and is not cleared.
            if (Subject != null && Subject.OwnedFieldCalibrationParams != null)
            {
                cboSensor.Items.Clear();
                int sensorCount = Subject.OwnedFieldCalibrationParams.FieldCalibrationSensorCount;
                for (int sensorIdx = 0; sensorIdx < sensorCount; sensorIdx++)
                {
                    cboSensor.Items.Add(sensorIdx.ToString() + " : "
                        + Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(sensorIdx));
                }

                // The stored index is selected only when it lies in 0 to count minus 1; otherwise
                // the freshly cleared combo has no selection. Setting SelectedIndex raises
                // SelectedIndexChanged when the index changes, so cboSensor_SelectedIndexChanged
                // may write the same index back to the params.
                if (Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex >= 0
                    && Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex < sensorCount)
                {
                    cboSensor.SelectedIndex = Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex;
                }
            }
        }

        /// <summary>
        /// Shows the path, assigns it to the field calibration params, and then rebuilds the sensor
        /// list. The order matters because the sensor count and ids are read from the params after
        /// the file has been assigned.
        /// </summary>
        void LoadFieldCalibrationDataFile(string name)
        {
            // Load the file. Update the various controls
            txtFieldCalDataFile.Text = name;

            try
            {
                // Any exception raised by assigning the file or reading the sensors lands in the
                // catch below. That catch empties the sensor id and the combo, while the path text
                // stays as it was set above.
                Subject.OwnedFieldCalibrationParams.FieldCalibrationFile = name;

                UpdateSensorIDs();

                cboSensor.Enabled = true;

                // The id shown here is the one at AcqFifoSensorIndex, which is a separate property
                // from the FieldCalibrationSpace3DSensorIndex that the combo selects.
                if (Subject.OwnedFieldCalibrationParams != null)
                    txtSensorID.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(Subject.OwnedFieldCalibrationParams.AcqFifoSensorIndex);
            }
            catch
            {
                txtSensorID.Text = "";
                cboSensor.Items.Clear();
            }

            // Runs after both success and failure, so the remaining calibration fields are
            // refreshed either way.
            UpdateFieldCalFields();
        }

        private void chkEnableFieldCalibration_CheckedChanged(object sender, EventArgs e)
        {
            AssertSafe();

            // Turning field calibration on enables the group and refreshes its fields through
            // UpdateFieldCalFields. Turning it off clears the sensor labels, gives the file and
            // sensor boxes the written colour, and shows the range image names in their place.
            if (chkEnableFieldCalibration.Checked)
            {
                grpFieldCal.Enabled = true;
                UpdateFieldCalFields();
            }
            else
            {
                lblTrain3D.Text = "";
                lblTrain2D.Text = "";

                grpFieldCal.Enabled = false;
                // Resetting to ValueWrittenBackColor removes any pending-edit colour left on these
                // boxes once the group is disabled.
                txtFieldCalDataFile.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
                txtSensorID.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
                if (Subject != null && Subject.OwnedRangeImageParams != null)
                {
                    txtCalibratedSpaceName3D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName3D;
                    txtCalibratedSpaceName2D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName2D;
                }
            }
        }

        private void chkUseFieldCalibrationScale_CheckedChanged(object sender, EventArgs e)
        {
            AssertSafe();

            // Reads chkUseDefaultScales and applies the same rule as InitializeCalibrationFields:
            // checked force-disables the three scale inputs and their labels, unchecked enables
            // them.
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

        private void radHIPCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the pool choice at once when the subject is idle. When the subject is busy,
            // the choice is queued on mPropertyProvider.DelegateQueue if queuing is enabled;
            // otherwise a NotSupportedException is thrown.
            if (!SubjectInUse)
                HandleRadHIPCheckedChanged();
            else if (EnableDelegateQueuing)
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleRadHIPCheckedChanged), null));
            }
            else
                throw new NotSupportedException();
        }
        private void HandleRadHIPCheckedChanged()
        {
                AssertSafe();

                // The buffer count box is editable only for the custom pool. The same choice is
                // written to the hardware image pool params when Subject has them, and skipped
                // when they are null.
                numHardwareBuffers.Enabled = radHIPCustom.Checked;
                ICogAcqHardwareImagePool ptr = Subject.OwnedHardwareImagePoolParams;
                if (ptr != null)
                    ptr.UseCustomHardwareImagePool = radHIPCustom.Checked;
        }

        private void btnFlushFifo_Click(object sender, EventArgs e)
        {
            // Uses the same gate as the pool handler: flush now when the subject is idle, queue
            // the flush when it is busy and queuing is on, and throw otherwise.
            if (!SubjectInUse)
                HandleFlushFifo();
            else if (EnableDelegateQueuing)
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(HandleFlushFifo), null));
            }
            else
                throw new NotSupportedException();
        }
        private void HandleFlushFifo()
        {
            // A missing subject makes the flush a no-op, and this check comes before AssertSafe.
            if (Subject == null)
                return;
            AssertSafe();
            Subject.Flush();
        }

        private void cboPrimaryCalibratedSpace3D_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes both name boxes from the params' current FieldCalibrationSpace3D, not from
            // the combo's own selection, and does so only when field calibration params exist.
            if (Subject != null && Subject.OwnedFieldCalibrationParams != null)
            {
                txtCalibratedSpaceName3D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                txtCalibratedSpaceName2D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
            }
        }

        private void txtCalibratedSpaceName2D_Leave(object sender, EventArgs e)
        {
            // The box is marked as written first, so even the no-op and revert paths below leave
            // it in the written colour.
            txtCalibratedSpaceName2D.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

            if (Subject != null)
            {
                if (Subject != null)
                {
                    // Commits the 2D name to the field calibration params when they exist and
                    // field calibration is on, and to the range image params otherwise. Text that
                    // is unchanged does nothing, blank text is reverted to the stored name, and
                    // any other text is written.
                    if (Subject.OwnedFieldCalibrationParams != null && Subject.OwnedFieldCalibrationParams.UseFieldCalibration)
                    {
                        //check if string is same as before
                        if (txtCalibratedSpaceName2D.Text == Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D))
                        {
                            return;
                        }
                        //check if string is empty. Revert string to last valid name if empty.
                        if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                        {
                            txtCalibratedSpaceName2D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                            return;
                        }
                        Subject.OwnedFieldCalibrationParams.SetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D, txtCalibratedSpaceName2D.Text);
                    }
                    else
                    {
                        //check if string is same as before
                        if (txtCalibratedSpaceName2D.Text == Subject.OwnedRangeImageParams.CalibratedSpaceName2D)
                        {
                            return;
                        }
                        //check if string is empty. Revert string to last valid name if empty.
                        if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                        {
                            txtCalibratedSpaceName2D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName2D;
                            return;
                        }
                        Subject.OwnedRangeImageParams.CalibratedSpaceName2D = txtCalibratedSpaceName2D.Text;
                    }
                }
            }
        }

        private void txtCalibratedSpaceName2D_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the 2D name in the same way as the Leave handler. Every other key
            // only sets the not-written colour to flag an edit that has not been stored yet.
            if (e.KeyCode == Keys.Return)
            {
                txtCalibratedSpaceName2D.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

                if (Subject != null)
                {
                    if (Subject != null)
                    {
                        if (Subject.OwnedFieldCalibrationParams != null && Subject.OwnedFieldCalibrationParams.UseFieldCalibration)
                        {
                            //check if string is same as before
                            if (txtCalibratedSpaceName2D.Text == Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D))
                            {
                                return;
                            }
                            //check if string is empty. Revert string to last valid name if empty.
                            if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                            {
                                txtCalibratedSpaceName2D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                                return;
                            }
                            Subject.OwnedFieldCalibrationParams.SetFieldCalibrationSpaceName2D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D, txtCalibratedSpaceName2D.Text);
                        }
                        else
                        {
                            //check if string is same as before
                            if (txtCalibratedSpaceName2D.Text == Subject.OwnedRangeImageParams.CalibratedSpaceName2D)
                            {
                                return;
                            }
                            //check if string is empty. Revert string to last valid name if empty.
                            if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                            {
                                txtCalibratedSpaceName2D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName2D;
                                return;
                            }
                            Subject.OwnedRangeImageParams.CalibratedSpaceName2D = txtCalibratedSpaceName2D.Text;
                        }
                    }
                }
            }
            else
            {
                txtCalibratedSpaceName2D.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
            }
        }

        private void txtCalibratedSpaceName3D_Leave(object sender, EventArgs e)
        {
            txtCalibratedSpaceName3D.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

            if (Subject != null)
            {
                if (Subject != null)
                {
                    // Mirrors the 2D Leave handler for the 3D name: the same choice of target
                    // params and the same unchanged, blank and write cases, this time through the
                    // 3D getter and setter.
                    if (Subject.OwnedFieldCalibrationParams != null && Subject.OwnedFieldCalibrationParams.UseFieldCalibration)
                    {
                        //check if string is same as before
                        if (txtCalibratedSpaceName3D.Text == Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D))
                        {
                            return;
                        }
                        //check if string is empty. Revert string to last valid name if empty.
                        if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                        {
                            txtCalibratedSpaceName3D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                            return;
                        }
                        Subject.OwnedFieldCalibrationParams.SetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D, txtCalibratedSpaceName3D.Text);
                    }
                    else
                    {
                        //check if string is same as before
                        if (txtCalibratedSpaceName3D.Text == Subject.OwnedRangeImageParams.CalibratedSpaceName3D)
                        {
                            return;
                        }
                        //check if string is empty. Revert string to last valid name if empty.
                        if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                        {
                            txtCalibratedSpaceName3D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName3D;
                            return;
                        }
                        Subject.OwnedRangeImageParams.CalibratedSpaceName3D = txtCalibratedSpaceName3D.Text;
                    }
                }
            }
        }

        private void txtCalibratedSpaceName3D_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the 3D name by the same rules as its Leave handler; any other key
            // marks the box with the not-written colour.
            if (e.KeyCode == Keys.Return)
            {
                txtCalibratedSpaceName3D.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

                if (Subject != null)
                {
                    if (Subject != null)
                    {
                        if (Subject.OwnedFieldCalibrationParams != null && Subject.OwnedFieldCalibrationParams.UseFieldCalibration)
                        {
                            //check if string is same as before
                            if (txtCalibratedSpaceName3D.Text == Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D))
                            {
                                return;
                            }
                            //check if string is empty. Revert string to last valid name if empty.
                            if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                            {
                                txtCalibratedSpaceName3D.Text = Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D);
                                return;
                            }
                            Subject.OwnedFieldCalibrationParams.SetFieldCalibrationSpaceName3D(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3D, txtCalibratedSpaceName3D.Text);
                        }
                        else
                        {
                            //check if string is same as before
                            if (txtCalibratedSpaceName3D.Text == Subject.OwnedRangeImageParams.CalibratedSpaceName3D)
                            {
                                return;
                            }
                            //check if string is empty. Revert string to last valid name if empty.
                            if (string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                            {
                                txtCalibratedSpaceName3D.Text = Subject.OwnedRangeImageParams.CalibratedSpaceName3D;
                                return;
                            }
                            Subject.OwnedRangeImageParams.CalibratedSpaceName3D = txtCalibratedSpaceName3D.Text;
                        }
                    }
                }
            }
            else
            {
                txtCalibratedSpaceName3D.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
            }
        }

        private void cboSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Subject != null)
            {
                // With field calibration active, the combo position is stored directly as the
                // sensor index, which is valid because UpdateSensorIDs adds the sensors in index
                // order. The labels are updated only after a successful file load. With field
                // calibration inactive, both labels are cleared.
                if (Subject.OwnedFieldCalibrationParams != null && Subject.OwnedFieldCalibrationParams.UseFieldCalibration)
                {
                    Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex = cboSensor.SelectedIndex;
                    if (Subject.OwnedFieldCalibrationParams.FieldCalibrationFileSuccess)
                    {
                        lblTrain3D.Text = "(" + Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex) + "_)";
                        lblTrain2D.Text = "(" + Subject.OwnedFieldCalibrationParams.GetFieldCalibrationSensorId(Subject.OwnedFieldCalibrationParams.FieldCalibrationSpace3DSensorIndex) + "_)";
                    }
                }
                else
                {
                    lblTrain2D.Text = "";
                    lblTrain3D.Text = "";
                }
            }
        }

		private void chkReRender_CheckedChanged(object sender, EventArgs e)
		{
            // Swaps which Y scale input is visible: checked shows numScaleY and unchecked shows
            // numRangeScaleY. BringToFront puts the visible one above the other in z-order.
            if (chkReRender.Checked == true)
            {
                numRangeScaleY.Visible = false;
                numScaleY.Visible = true;
                numScaleY.BringToFront();
            }
            else
            {
                numRangeScaleY.Visible = true;
                numScaleY.Visible = false;
                numRangeScaleY.BringToFront();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // On a managed dispose with a components container, the handler is detached from
            // mCustomPropsGate before the components are disposed. base.Dispose runs in every
            // case.
            if (disposing && (components != null))
            {
                mCustomPropsGate.Changed -= new CogChangedEventHandler(mCustomPropsGate_Changed);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
