/*
 * Drives the mark settings of the wafer-ID setup tab: it enables or disables the mark-specific
 * widgets for the chosen mark type, copies each setting of the selected configuration from
 * `_connection` into its widget, and writes user edits back for `SelectedConfigIndex`. Each
 * SensorToGui method detaches the widget's change handler, fills in a default, reads the sensor
 * value only when a valid wafer job exists, and then reattaches the handler, so loading a value
 * does not write it straight back to the sensor. Most edit handlers clear the mark graphics before
 * writing, because the drawn marks no longer match the new settings. The auto-field button
 * searches for a working field string by reading with ever shorter placeholder strings and turning
 * a good read into a notation string. Two helpers at the end build system information from a
 * detected sensor and add it to a list.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Net;
using Cognex.InSight.WaferID;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.UI
{
    public partial class TelvarenWaferGUIController : IDisposable
    {
        /// <summary>
        /// Sets the Enabled state of every mark-dependent widget for the given mark. There are
        /// three groups: T7, DataMatrix and QR code; the two 412 barcodes; and the SEMI and
        /// character fonts. Any other value shows a message box and leaves the widgets as they
        /// were. Common steps run after the branch, and they override some choices made inside it.
        /// </summary>
        private void SetGuiMarkControlsEnabled(EnumerationItem mark)
        {
            // A widget that a mark allows is enabled only while no tuning or filter editing is in
            // progress, the sensor is soft-offline and the user has full access. Otherwise every
            // widget the branches set to this value is disabled, so the mark type alone never
            // enables anything.
            bool widgetEnableable = (!tuning && !filterEditing && _connection.SoftOnlineOff && _connection.Access == SolmetorInSightSecurityAccess.Full);

            // 2-D and T7 marks: the OCR, barcode, threshold and field widgets do not apply. Only
            // edit size, retry and the 2-D group follow the access flag.
            if (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.T7 ||
                mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.DataMatrix ||
                mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.QRCode)
            {
                // acceptance threshold
                _control.AcceptThresholdLabel.Enabled = false;
                _control.AcceptThresholdNumericUpDown.Enabled = false;

                // auto field
                _control.AutoFieldButton.Enabled = false;

                // barcode options
                _control.BarcodeOptionsGroupBox.Enabled = false;

                // character threshold
                _control.CharacterThresholdLabel.Enabled = false;
                _control.CharacterThresholdNumericUpDown.Enabled = false;

                // checksum
                _control.ChecksumLabel.Enabled = false;
                _control.ChecksumComboBox.Enabled = false;

                // edit size
                _control.EditSizeButton.Enabled = widgetEnableable;

                // field string
                _control.FieldStringLabel.Enabled = false;
                _control.FieldStringTextBox.Enabled = false;

                // field definition
                _control.FieldDefLabel.Enabled = false;
                _control.FieldDefTextBox.Enabled = false;

                // ocr options
                _control.OcrOptionsGroupBox.Enabled = false;

                // optimization strategy
                _control.OptimizationComboBox.Enabled = false;

                // relaxed
                _control.RelaxedRadioButton.Enabled = false;

                // retry
                _control.RetryLabel.Enabled = widgetEnableable;
                _control.RetryComboBox.Enabled = widgetEnableable;

                // standard
                _control.StandardRadioButton.Enabled = false;

                // twod
                _control.TwoDGroupBox.Enabled = widgetEnableable;

                // DataMatrix and QR code also turn off the T7 semi-checksum option and clear its
                // check mark, and they override the edit-size state set just above.
                if (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.DataMatrix ||
                    mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.QRCode)
                {
                    // append control character
                    _control.AppendSemiChecksumToT7CheckBox.Enabled = false;
                    _control.AppendSemiChecksumToT7CheckBox.Checked = false;

                    // character height
                    _control.CharHeightTextBox.Enabled = false;

                    // character width
                    _control.CharWidthTextBox.Enabled = false;

                    // edit size
                    _control.EditSizeButton.Enabled = false;
                }
                else
                {
                    // append control character
                    _control.AppendSemiChecksumToT7CheckBox.Enabled = widgetEnableable;
                    // For T7 the check box state is reloaded from the sensor, because the other
                    // marks clear it when they are chosen.
                    SensorToGuiGetAppendSemiChecksumToT7();

                    // character height
                    _control.CharHeightTextBox.Enabled = widgetEnableable;

                    // character width
                    _control.CharWidthTextBox.Enabled = widgetEnableable;

                    // Only the T7 branch touches SizeCheckBox; the other mark types leave its
                    // Enabled state unchanged.
                    _control.SizeCheckBox.Enabled = widgetEnableable;
                }
            }
            else if (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeBarcode412 ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeIbm412)
            {
                // acceptance threshold
                _control.AcceptThresholdLabel.Enabled = false;
                _control.AcceptThresholdNumericUpDown.Enabled = false;

                // auto field
                _control.AutoFieldButton.Enabled = widgetEnableable;

                // barcode options
                _control.BarcodeOptionsGroupBox.Enabled = widgetEnableable;

                // character threshold
                _control.CharacterThresholdLabel.Enabled = false;
                _control.CharacterThresholdNumericUpDown.Enabled = false;

                // checksum
                _control.ChecksumLabel.Enabled = false;
                _control.ChecksumComboBox.Enabled = false;

                // edit size
                _control.EditSizeButton.Enabled = false;

                // field string
                _control.FieldStringLabel.Enabled = widgetEnableable;
                _control.FieldStringTextBox.Enabled = widgetEnableable;

                // field definition
                _control.FieldDefLabel.Enabled = widgetEnableable;
                _control.FieldDefTextBox.Enabled = widgetEnableable;

                // ocr options
                _control.OcrOptionsGroupBox.Enabled = false;

                // optimization strategy
                _control.OptimizationComboBox.Enabled = false;

                // relaxed
                _control.RelaxedRadioButton.Enabled = false;

                // retry
                _control.RetryComboBox.Enabled = widgetEnableable;
                _control.RetryLabel.Enabled = widgetEnableable;

                // standard
                _control.StandardRadioButton.Enabled = false;

                // twod
                _control.TwoDGroupBox.Enabled = false;

                // append control character
                _control.AppendSemiChecksumToT7CheckBox.Enabled = false;
                _control.AppendSemiChecksumToT7CheckBox.Checked = false;
            }
            else if (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.SEMI_M1_15 ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsSemi ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsTriple ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsIbm ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsOcra ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsCharter ||
                     mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsCanon)
            {
                // acceptance threshold
                _control.AcceptThresholdLabel.Enabled = widgetEnableable;
                _control.AcceptThresholdNumericUpDown.Enabled = widgetEnableable;

                // auto field
                _control.AutoFieldButton.Enabled = widgetEnableable;

                // barcode options
                _control.BarcodeOptionsGroupBox.Enabled = false;

                // character threshold
                _control.CharacterThresholdLabel.Enabled = widgetEnableable;
                _control.CharacterThresholdNumericUpDown.Enabled = widgetEnableable;

                // checksum
                _control.ChecksumLabel.Enabled = (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsIbm ? false : widgetEnableable);
                _control.ChecksumComboBox.Enabled = (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.CharsIbm ? false : widgetEnableable);

                // edit size
                _control.EditSizeButton.Enabled = widgetEnableable;

                // field string
                _control.FieldStringLabel.Enabled = widgetEnableable;
                _control.FieldStringTextBox.Enabled = widgetEnableable;

                // field definition
                _control.FieldDefLabel.Enabled = widgetEnableable;
                _control.FieldDefTextBox.Enabled = widgetEnableable;

                // ocr options
                _control.OcrOptionsGroupBox.Enabled = widgetEnableable;

                // optimization strategy
                _control.OptimizationComboBox.Enabled = widgetEnableable;

                // relaxed
                _control.RelaxedRadioButton.Enabled = widgetEnableable;

                // retry
                _control.RetryLabel.Enabled = widgetEnableable;
                _control.RetryComboBox.Enabled = widgetEnableable;

                // standard
                _control.StandardRadioButton.Enabled = widgetEnableable;

                // twod + append control character
                if (mark == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.SEMI_M1_15)
                {
                    _control.TwoDGroupBox.Enabled = widgetEnableable;
                    _control.AppendSemiChecksumToT7CheckBox.Enabled = widgetEnableable;
                    SensorToGuiGetAppendSemiChecksumToT7();
                }
                else
                {
                    _control.TwoDGroupBox.Enabled = false;
                    _control.AppendSemiChecksumToT7CheckBox.Enabled = false;
                    _control.AppendSemiChecksumToT7CheckBox.Checked = false;
                }
            }
            else
            {
                // The unrecognized mark is appended to the message text. The widget states set for
                // the previous mark stay in place.
                MessageBox.Show(_control.SetupTab, "Unknown Mark Type" + mark);
            }

            // These common steps run for every mark, including the unknown one. The semi-checksum
            // removal option depends on both the mark and the checksum, so it is recomputed after
            // the branch.
            SetRemoveSemiChecksumEnabled();

            UpdateFilterTuneCheckBox();

            // The character height and width boxes always end up matching EditSizeButton. This
            // overrides the states set in the branches: for T7 both follow the access flag, and
            // for DataMatrix, QR code and the barcodes both are disabled.
            _control.CharHeightTextBox.Enabled = _control.EditSizeButton.Enabled;
            _control.CharWidthTextBox.Enabled = _control.EditSizeButton.Enabled;

            // Visibility of the 2-D group is separate from its Enabled state. When TestFeature421
            // returns false the group is hidden, even where the branch above enabled it.
            if (!_connection.TestFeature421())
            {
                _control.TwoDGroupBox.Hide();
            }
            else
            {
                _control.TwoDGroupBox.Show();
            }
        }

        /// <summary>
        /// Reads the current mark but takes no action for any mark type. The mark graphics are kept
        /// on purpose, as the comment inside explains.
        /// </summary>
        public void OnMarkChanged()
        {
            EnumerationItem newMarkType = CurrentMark;
            if (newMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeBarcode412 ||
                newMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeIbm412 ||
                newMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.T7 ||
                newMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.DataMatrix ||
                newMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.QRCode)
            {
                // Note we don't clear the mark graphics when MarkType changes, since we can
                // visualize all mark locations simultaneously
            }
        }

        /// <summary>
        /// The mark color last passed to OnMarkColorChanged.
        /// </summary>
        public EnumerationItem CurrentMarkColor
        {
            get { return currentMarkColor; }
        }

        /// <summary>
        /// Stores the new mark color. Graphics drawn in the old color are cleared only when the
        /// color actually changes, so choosing the same color again keeps them.
        /// </summary>
        public void OnMarkColorChanged(EnumerationItem markColor)
        {
            if (currentMarkColor != markColor)
            {
                ClearMarkGraphics();
            }

            currentMarkColor = markColor;
        }

        /// <summary>
        /// Loads the acceptance threshold into its spin box, with 50 as the default. The sensor
        /// value replaces the default only if a reference comes back and it lies within the
        /// control's Minimum and Maximum; an out-of-range value leaves 50 showing. Detaching the
        /// handler first stops this load from writing the value back to the sensor.
        /// </summary>
        private void SensorToGuiAcceptThreshold()
        {
            _control.AcceptThresholdNumericUpDown.ValueChanged -= new EventHandler(this.AcceptThresholdNumericUpDown_ValueChanged);
            _control.AcceptThresholdNumericUpDown.Value = 50;
            if (_connection != null && _connection.ValidWaferJob)
            {
                IntReference reference = _connection.GetConfigAccept(SelectedConfigIndex);
                if (reference != null)
                {
                    if (reference.Value >= _control.AcceptThresholdNumericUpDown.Minimum &&
                        reference.Value <= _control.AcceptThresholdNumericUpDown.Maximum)
                    {
                        _control.AcceptThresholdNumericUpDown.Value = reference.Value;
                    }
                }
            }
            _control.AcceptThresholdNumericUpDown.ValueChanged += new EventHandler(this.AcceptThresholdNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Each user change to the acceptance threshold clears the stale mark graphics and writes
        /// the whole-number value to the selected configuration.
        /// </summary>
        private void AcceptThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            ClearMarkGraphics();
            int newValue = Convert.ToInt32(_control.AcceptThresholdNumericUpDown.Value);
            _connection.SetConfigAccept(SelectedConfigIndex, newValue);
        }

        //
        // Character Threshold
        //

        private void SensorToGuiCharacterThreshold()
        {
            _control.CharacterThresholdNumericUpDown.ValueChanged -= new EventHandler(this.CharacterThresholdNumericUpDown_ValueChanged);
            _control.CharacterThresholdNumericUpDown.Value = 25;
            if (_connection != null && _connection.ValidWaferJob)
            {
                IntReference reference = _connection.GetConfigThresh(SelectedConfigIndex);
                if (reference != null)
                {
                    if (reference.Value >= _control.CharacterThresholdNumericUpDown.Minimum &&
                        reference.Value <= _control.CharacterThresholdNumericUpDown.Maximum)
                    {
                        _control.CharacterThresholdNumericUpDown.Value = reference.Value;
                    }
                }
            }
            _control.CharacterThresholdNumericUpDown.ValueChanged += new EventHandler(this.CharacterThresholdNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Writes the character threshold for the selected configuration and clears the mark
        /// graphics first.
        /// </summary>
        private void CharacterThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            ClearMarkGraphics();
            int newValue = Convert.ToInt32(_control.CharacterThresholdNumericUpDown.Value);
            _connection.SetConfigThresh(SelectedConfigIndex, newValue);
        }

        //
        // Character Size
        //

        private void SensorToGuiCharSize()
        {
            _control.CharHeightTextBox.ValueChanged -= new EventHandler(this.CharHeightTextBox_TextChanged);
            _control.CharWidthTextBox.ValueChanged -= new EventHandler(this.CharWidthTextBox_TextChanged);

            if (_connection != null && _connection.ValidWaferJob)
            {
                // GetConfigCharSize is called once for the height and once for the width.
                _control.CharHeightTextBox.Text = _connection.GetConfigCharSize(SelectedConfigIndex).Height.ToString();
                _control.CharWidthTextBox.Text = _connection.GetConfigCharSize(SelectedConfigIndex).Width.ToString();

            }

            _control.CharHeightTextBox.ValueChanged += new EventHandler(this.CharHeightTextBox_TextChanged);
            _control.CharWidthTextBox.ValueChanged += new EventHandler(this.CharWidthTextBox_TextChanged);
        }

        /// <summary>
        /// Takes width first and height second. Both the connection call and the CharSize
        /// constructor take height before width, which is why the arguments are swapped here.
        /// Nothing is written unless there is a valid wafer job. On success the new size is also
        /// drawn on the image.
        /// </summary>
        private void changeCharSize(double w, double h)
        {
            if ((_connection != null) && (_connection.ValidWaferJob))
            {
                _connection.SetConfigCharSize(SelectedConfigIndex, (float)h, (float)w);
                UpdateGUICharSize(new SensorConnection.CharSize((float)h, (float)w));
                ClearMarkGraphics();
                _control.DrawSize();
            }
        }

        /// <summary>
        /// Reads both boxes and clamps the height to the height box's range before writing. For
        /// example, with a Maximum of 40, a height of 55 is sent as 40. If a box cannot be
        /// converted, the exception is swallowed and nothing is written.
        /// </summary>
        private void CharHeightTextBox_TextChanged(Object sender, System.EventArgs e)
        {

            try
            {
                double w = Convert.ToDouble(_control.CharWidthTextBox.Value);
                double h = Convert.ToDouble(_control.CharHeightTextBox.Value);
                if (h > Convert.ToDouble(_control.CharHeightTextBox.Maximum))
                {
                    h = Convert.ToDouble(_control.CharHeightTextBox.Maximum);
                }
                if (h < Convert.ToDouble(_control.CharHeightTextBox.Minimum))
                {
                    h = Convert.ToDouble(_control.CharHeightTextBox.Minimum);
                }
                changeCharSize(w, h);
            }
            catch
            {
                // empty box, ignore
            }
            // Focus goes back to the height box whether or not the write succeeded.
            _control.CharHeightTextBox.Focus();
        }

        /// <summary>
        /// Works like the height handler, but the width is converted to an int before it is clamped
        /// to the width box's Minimum and Maximum, so only whole-number widths are sent. The height
        /// is passed on unclamped.
        /// </summary>
        private void CharWidthTextBox_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                int w = Convert.ToInt32(_control.CharWidthTextBox.Value);
                double h = Convert.ToDouble(_control.CharHeightTextBox.Value);
                if (w > _control.CharWidthTextBox.Maximum)
                {
                    w = Convert.ToInt32(_control.CharWidthTextBox.Maximum);
                }
                if (w < _control.CharWidthTextBox.Minimum)
                {
                    w = Convert.ToInt32(_control.CharWidthTextBox.Minimum);
                }
                changeCharSize(w, h);
            }
            catch
            {
                // empty box, ignore
            }
            _control.CharWidthTextBox.Focus();
        }

        /// <summary>
        /// While a size box has focus, the image shows the character-size graphic instead of the
        /// mark graphics.
        /// </summary>
        private void CharSizeNumeric_GotFocus(object sender, System.EventArgs e)
        {
            ClearMarkGraphics();
            _control.DrawSize();
        }

        /// <summary>
        /// When focus leaves a size box, the size graphic is replaced by the read region graphic.
        /// </summary>
        private void CharSizeNumeric_LostFocus(object sender, System.EventArgs e)
        {
            ClearMarkGraphics();
            _control.DrawRegion();
        }

        //
        // Image Orientation
        //

        private void SensorToGuiImageOrientation()
        {
            // Index -1 clears the selection, so if no valid job exists the combo box shows nothing
            // rather than a stale orientation.
            _control.ImageOrientationComboBox.SelectedIndexChanged -= new EventHandler(this.ImageOrientationComboBox_SelectedIndexChanged);
            _control.ImageOrientationComboBox.SelectedIndex = -1;

            // Find the deployed value in the list of options
            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem reference = _connection.GetConfigOrientation(SelectedConfigIndex);
                SetComboBoxSelection(_control.ImageOrientationComboBox, reference);
            }
            _control.ImageOrientationComboBox.SelectedIndexChanged += new EventHandler(this.ImageOrientationComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Handles a new orientation choice. It reads the current sensor orientation before
        /// writing, so the region can be rotated from the old orientation to the new one. It stops
        /// if the sensor reports no valid orientation or the selection does not map to a known
        /// item. The region graphic is recomputed only when the sensor accepts the new value.
        /// </summary>
        private void ImageOrientationComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnumerationItem previousOrientation = _connection.GetConfigOrientation(SelectedConfigIndex);
            if (previousOrientation == Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
            {
                return;
            }

            EnumerationItem newOrientation = GetComboBoxSelection(_control.ImageOrientationComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.ImageOrientation.Items);
            if (newOrientation == Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
            {
                return;
            }

            ClearMarkGraphics();

            if (_connection.SetConfigOrientation(SelectedConfigIndex, newOrientation))
            {
                UpdateRegionGraphic(newOrientation, previousOrientation);
            }
        }

        /*
        *   Compute the new region graphic that results from the change in orientation
        */
        public void UpdateRegionGraphic(EnumerationItem newImageOrientation, EnumerationItem previousImageOrientation)
        {
            // Without sensor information the image size is unknown, so the region cannot be
            // rotated.
            Cognex.InSight.WaferID.WaferIDControl.Communication.SensorInfo sensorInfo = _connection.SensorInfo;
            if (null == sensorInfo)
            {
                return;
            }

            // The full image size is the frame within which ComputeOrientationChange moves the
            // region.
            System.Drawing.Size imageSize = new System.Drawing.Size(sensorInfo.ProcessorConstants.ImageWidth, sensorInfo.ProcessorConstants.ImageHeight);

            // Get previous region from sensor and convert to SolmetorGraphicRegion

            SolmetorGraphicRegion previousRegion = Cognex.InSight.WaferID.WaferIDControl.Communication.Region.GetRegion(_connection.GetConfigRegion(SelectedConfigIndex));

            // Compute the rotated region;

            SolmetorGraphicRegion rotatedRegion = GraphicHelper.ComputeOrientationChange(
                    previousRegion,
                    newImageOrientation,
                    previousImageOrientation,
                    imageSize);

            // Finally, update the GUI and enqueue a read graphics command

            UpdateGUIReadRegion(Cognex.InSight.WaferID.WaferIDControl.Communication.Region.GetRegion(rotatedRegion), SelectedConfigIndex);
            // The read-region-changed handler is called directly with null arguments, just as if
            // the region had been edited in the control. An acquisition then runs for the selected
            // configuration.
            control_ReadRegionChanged(null, null);
            do_Acquire(SelectedConfigIndex);
        }

        //
        // Checksum
        //

        private void SensorToGuiChecksum()
        {
            // Loads the checksum selection the same way as the orientation. The semi-checksum
            // removal option is refreshed only when a valid job supplies a value.
            _control.ChecksumComboBox.SelectedIndexChanged -= new EventHandler(this.ChecksumComboBox_SelectedIndexChanged);
            _control.ChecksumComboBox.SelectedIndex = -1;

            // Find the deployed value in the list of options
            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem reference = _connection.GetConfigChecksum(SelectedConfigIndex);
                SetComboBoxSelection(_control.ChecksumComboBox, reference);

                SetRemoveSemiChecksumEnabled();
            }
            _control.ChecksumComboBox.SelectedIndexChanged += new EventHandler(this.ChecksumComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes a valid checksum selection and then refreshes the semi-checksum removal option,
        /// which depends on the checksum. An unmapped selection writes nothing.
        /// </summary>
        private void ChecksumComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnumerationItem value = GetComboBoxSelection(_control.ChecksumComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Checksum.Items);
            if (value == Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
            {
                return;
            }
            _connection.SetConfigChecksum(SelectedConfigIndex, value);

            SetRemoveSemiChecksumEnabled();
        }

        //
        // Retry
        //

        private void SensorToGuiRetry()
        {
            // Loads the retry selection with the same detach, clear, select and reattach sequence
            // used for orientation and checksum.
            _control.RetryComboBox.SelectedIndexChanged -= new EventHandler(this.RetryComboBox_SelectedIndexChanged);
            _control.RetryComboBox.SelectedIndex = -1;

            // Find the deployed value in the list of options
            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem reference = _connection.GetConfigRetry(SelectedConfigIndex);
                SetComboBoxSelection(_control.RetryComboBox, reference);
            }
            _control.RetryComboBox.SelectedIndexChanged += new EventHandler(this.RetryComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Maps the retry selection through the TuneRetry items and ignores an invalid result, so
        /// clearing the combo box never writes to the sensor.
        /// </summary>
        private void RetryComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnumerationItem value = GetComboBoxSelection(_control.RetryComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.TuneRetry.Items);

            if (value == Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
            {
                return;
            }
            _connection.SetConfigRetry(SelectedConfigIndex, value);
        }

        //
        // Field String
        //

        private void SensorToGuiFieldString()
        {
            // Clears the field string box, then fills it from the sensor when a valid job exists,
            // with the text handler detached.
            _control.FieldStringTextBox.TextChanged -= new EventHandler(this.FieldStringTextBox_TextChanged);
            _control.FieldStringTextBox.Text = string.Empty;
            if (_connection != null && _connection.ValidWaferJob)
            {
                string reference = _connection.GetConfigFieldString(SelectedConfigIndex);
                _control.FieldStringTextBox.Text = reference;
            }
            _control.FieldStringTextBox.TextChanged += new EventHandler(this.FieldStringTextBox_TextChanged);
        }

        /// <summary>
        /// Only a non-empty field string is sent to the sensor. Clearing the box in the UI keeps
        /// the last value on the sensor.
        /// </summary>
        private void FieldStringTextBox_TextChanged(object sender, System.EventArgs e)
        {
            string value = _control.FieldStringTextBox.Text;
            if (value != null && value.Length > 0)
            {
                _connection.SetConfigFieldString(SelectedConfigIndex, value);
            }
        }

        /// <summary>
        /// Sets the box and the sensor directly, even when the string is empty. In WinForms,
        /// setting Text raises TextChanged when the text differs, so if the handler is attached a
        /// non-empty string is also sent through it.
        /// </summary>
        public void FieldStringSetter(string s)
        {
            _control.FieldStringTextBox.Text = s;
            _connection.SetConfigFieldString(SelectedConfigIndex, s);
        }

        //
        // Field Definition
        //

        private void SensorToGuiFieldDef()
        {
            // Loads the field definition with the same pattern as the field string.
            _control.FieldDefTextBox.TextChanged -= new EventHandler(this.FieldDefTextBox_TextChanged);
            _control.FieldDefTextBox.Text = string.Empty;
            if (_connection != null && _connection.ValidWaferJob)
            {
                string reference = _connection.GetConfigFieldDef(SelectedConfigIndex);
                _control.FieldDefTextBox.Text = reference;
            }
            _control.FieldDefTextBox.TextChanged += new EventHandler(this.FieldDefTextBox_TextChanged);
        }

        /// <summary>
        /// Unlike the field string, the field definition is written on every change, including when
        /// the box is emptied.
        /// </summary>
        private void FieldDefTextBox_TextChanged(object sender, System.EventArgs e)
        {
            string value = _control.FieldDefTextBox.Text;
            _connection.SetConfigFieldDef(SelectedConfigIndex, value);
        }

        //
        // Event handler for AutoFieldButton
        //

        private void AutoFieldButton_Click(System.Object sender, System.EventArgs e)
        {
            // For configuration indexes above 9, auto fielding runs only when TestFeature340
            // returns true for "AcquireConfig". If it returns false the click does nothing.
            if (SelectedConfigIndex > 9 && !_connection.TestFeature340(SelectedConfigIndex, "AcquireConfig"))
            {
                return;
            }

            // The field string, mark type and BC type are saved first so they can be restored. The
            // BC type is set to None while the search runs.
            string previousFieldingString = _control.FieldStringTextBox.Text;
            EnumerationItem originalMarkType = GetComboBoxSelection(_control.MarkComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.Items);
            EnumerationItem originalBCType = GetComboBoxSelection(_control.CompressionComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.BCType.Items);
            _connection.SetConfigBCType(SelectedConfigIndex, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.BCType.None);

            // The tabs are disabled and autoFielding is set for the duration of the search.
            // ProcessWindowEvents lets the cleared box and graphics repaint before the blocking
            // reads begin.
            _control.MainTabs.Enabled = false;
            int config = SelectedConfigIndex;
            bool goodFieldingFound = false;
            bool triedSwappingBarcodeTypesYet = false;
            autoFielding = true;
            StatusBarUpdate(TelvarenWaferGUIController.ConnectionInfoId.NULL);
            _control.FieldStringTextBox.Text = "";
            ClearMarkGraphics();
            ProcessWindowEvents(_control);

            // The search starts at the full length of the all-X template and shortens it by one
            // character per attempt.
            int charToTry = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX".Length;

            // The sensor's acceptance threshold serves as the minimum character score. If no
            // threshold is available, 25 is used.
            IntReference threshold = this._connection.GetConfigAccept(SelectedConfigIndex);
            if (threshold == null)
            {
                threshold = new IntReference(25);
            }

            // Each pass writes an all-X string of the current length and reads it. The asterisk
            // string of the same length is what the box shows when a later refinement fails.
            while (charToTry > 0 && !goodFieldingFound)
            {
                string testValue = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX".Substring(0, charToTry);
                string showAsBadValue = "******************************".Substring(0, charToTry);
                NativeModeReadConfigResponse response = TryFieldingString(config, testValue);
                // When a read is good, the result is turned into a notation string. The checksum
                // suffix is added if the selected checksum mentions SEMI, and spaces are used for
                // unknown characters. That string is tried next. If it reads with Passed equal to
                // 0, the notation is rebuilt from the new response without a checksum and with
                // asterisks for unknowns, then tried again. If that also fails, the asterisk
                // string is shown.
                if (IsGoodResponse(response, threshold.Value))
                {
                    goodFieldingFound = true;

                    bool withChecksum = _control.ChecksumComboBox.SelectedItem != null && _control.ChecksumComboBox.SelectedItem.ToString().Contains("SEMI");
                    string testValue2 = CreateFullyNotatedFieldingString(response, withChecksum, threshold.Value, ' ');
                    response = TryFieldingString(config, testValue2);
                    if (response != null && response.Passed == 0)
                    {
                        testValue2 = CreateFullyNotatedFieldingString(response, false, threshold.Value);
                        response = TryFieldingString(config, testValue2);
                        if (!IsGoodResponse(response, threshold.Value))
                        {
                            _control.FieldStringTextBox.Text = showAsBadValue;
                        }
                    }
                }

                // For example, if no length works for an original 412 barcode, then when charToTry
                // reaches 1 the mark is switched to the other 412 type and the count restarts at
                // 20. Lengths 20 down to 1 are then tried with the swapped type, and the loop ends
                // at 0. For any other mark the loop simply runs down to length 1 and stops.
                charToTry--;
                if (charToTry <= 1)
                {
                    // If we have exhausted all possibilities for our mark type setting, and there is a chance the user misassigned
                    // the mark, flip between the two barcode types and retry, as these share most settings. Only do this once.
                    if (!goodFieldingFound && !triedSwappingBarcodeTypesYet)
                    {
                        if (originalMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeIbm412 ||
                            originalMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeBarcode412)
                        {
                            triedSwappingBarcodeTypesYet = true;
                            charToTry = 20;
                            if (originalMarkType == Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeIbm412)
                            {
                                SetComboBoxSelection(_control.MarkComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeBarcode412);
                            }
                            else
                            {
                                SetComboBoxSelection(_control.MarkComboBox, Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues.Mark.BarcodeIbm412);
                            }
                        }
                    }
                }
            }

            // We didn't find a good fielding at any digit length
            if (!goodFieldingFound)
            {
                // On failure the original field string and mark type are put back. On success the
                // field string and mark found by the search are kept.
                _control.FieldStringTextBox.Text = previousFieldingString;
                SetComboBoxSelection(_control.MarkComboBox, originalMarkType);
            }
            // After the search, the BC type is restored and the flags and tabs are reset whether
            // or not a fielding was found. The configuration is then read again so the display
            // matches the final settings.
            _connection.SetConfigBCType(SelectedConfigIndex, originalBCType);
            autoFielding = false;
            StatusBarUpdate(TelvarenWaferGUIController.ConnectionInfoId.NULL);
            this.ReadConfigForThisIndex(SelectedConfigIndex);
            _control.MainTabs.Enabled = true;
        }

        /// <summary>
        /// Uses an asterisk for unrecognized characters.
        /// </summary>
        private string CreateFullyNotatedFieldingString(NativeModeReadConfigResponse response, bool withChecksum, int threshold)
        {
            return CreateFullyNotatedFieldingString(response, withChecksum, threshold, '*');
        }

        /// <summary>
        /// Turns a read into a field notation: each digit becomes N, each upper-case letter becomes
        /// A, and space, #, -, . and * are kept. Every other character, including lower-case
        /// letters and '?', becomes the placeholder. A null response gives an empty string.
        /// </summary>
        private string CreateFullyNotatedFieldingString(NativeModeReadConfigResponse response, bool withChecksum, int threshold, char unknownPlaceholder)
        {
            string stringOfCorrectLength = "";
            if (response == null)
            {
                return stringOfCorrectLength;
            }

            string actualString;
            // If the read did not pass and per-character scores are present, the string is rebuilt
            // from them. A character whose score reaches the threshold is kept, a score of exactly
            // 0 becomes a space, and any other score becomes '?'.
            if (response.Passed == 1 || response.Orc == null)
            {
                // use the read string if the read passed or there are no character scores
                actualString = response.String;
            }
            else
            {
                actualString = "";
                for (int i = 0; i < response.Orc.Length; i++)
                {
                    if (response.Orc[i].Value >= threshold)
                    {
                        actualString += (char)response.Orc[i].Char;
                    }
                    else if (response.Orc[i].Value == 0)
                    {
                        actualString += ' ';
                    }
                    else
                    {
                        actualString += '?';
                    }
                }
            }

            for (int i = 0; i < actualString.Length; i++)
            {
                int currentChar = (int)actualString[i];
                if ((currentChar >= '0') && (currentChar <= '9'))
                {
                    stringOfCorrectLength += 'N';
                }
                else if ((currentChar >= 'A') && (currentChar <= 'Z'))
                {
                    stringOfCorrectLength += 'A';
                }
                else if (currentChar == 32) // " "
                {
                    stringOfCorrectLength += ' ';
                }
                else if (currentChar == 35) // #
                {
                    stringOfCorrectLength += '#';
                }
                else if (currentChar == 45) // -
                {
                    stringOfCorrectLength += '-';
                }
                else if (currentChar == 46) // .
                {
                    stringOfCorrectLength += '.';
                }
                else if (currentChar == 42) // *
                {
                    stringOfCorrectLength += '*';
                }
                else
                {
                    stringOfCorrectLength += unknownPlaceholder;
                }
            }

            // With a checksum, the last two positions are replaced by CS. For example, "AB12-3"
            // becomes "AANN-N" and then "AANNCS". Strings of two characters or fewer are left
            // unchanged.
            if (withChecksum && stringOfCorrectLength.Length > 2)
            {
                stringOfCorrectLength = stringOfCorrectLength.Substring(0, stringOfCorrectLength.Length - 2) + "CS";
            }
            return stringOfCorrectLength;
        }

        /// <summary>
        /// Puts the candidate into the field string box, then runs a read of the configuration,
        /// with acquisition unless DisableAcquire is set. Setting the box text raises TextChanged,
        /// whose handler (when attached) sends the non-empty string to the sensor before the read.
        /// Only the first result is returned; null is returned when there is no response or no
        /// result array.
        /// </summary>
        private NativeModeReadConfigResponse TryFieldingString(int config, string testValue)
        {
            NativeModeReadConfigResponse rawResponse = null;
            _control.FieldStringTextBox.Text = testValue;

            // The read-graphics request flag is reset before each read.
            readGraphicsUpdateRequested = false;
            NativeModeReadConfigResponses response = this._connection.ReadConfig(config, !DisableAcquire);

            if (response != null && response.Result != null)
            {
                rawResponse = response.Result[0];
            }

            return rawResponse;
        }

        /** 
         * @param response response to be checked
         * @param goodCharScore minimum score of the first and last characters
         * @return whether response is good
         */
        private bool IsGoodResponse(NativeModeReadConfigResponse response, int goodCharScore)
        {
            // A read counts as good when it passed with a positive score. A failed read also
            // counts as good if the first and last character scores both reach goodCharScore,
            // which suggests the field length matches even though some inner characters were
            // uncertain.
            bool bIsGoodResponse = false;
            if (response != null)
            {
                float score = response.Score;
                bool validRead = (response.Passed > 0);
                bIsGoodResponse = (score > 0.0) && validRead;
                if (bIsGoodResponse == false &&
                    response.Orc != null &&
                    response.Orc[0].Value >= goodCharScore &&
                    response.Orc[response.Orc.Length - 1].Value >= goodCharScore)
                {
                    bIsGoodResponse = true;
                }
            }
            return bIsGoodResponse;
        }

        /// <summary>
        /// Builds system information for a detected sensor. A sensor with a link-local address is
        /// addressed by its name, and any other sensor by its IP address. Returns null if building
        /// the settings or the information throws.
        /// </summary>
        private static ITelvarenSystemInformation WaferCreateSystemInformation(SolmetorHostSensor sensor)
        {
            const string protocol = "telvaren-isp";

            string url;
            string ipAddressString = sensor.IPAddressString;
            if (ipAddressString.StartsWith("169.254."))
            {
                url = TelvarenUrl.CreateNamedSystemUrl(protocol, sensor.Name);
            }
            else
            {
                url = protocol + "://" + ipAddressString;
            }       

            // If reading the serial number throws, the information uses an empty serial number
            // instead of failing.
            string serialNumber = "";
            try {serialNumber = sensor.SerialNumber; }
            catch{}

            string subnetMask;
            // A fixed default mask is used when the sensor reports none.
            if(null == sensor.SubnetMask)
            {
                subnetMask = "255.255.0.0";
            }
            else
            {
                subnetMask = sensor.SubnetMask.ToString();
            }

            try 
            {
                TelvarenEthernetSettings settings = new TelvarenEthernetSettings
                    (
                         sensor.Name,
                         sensor.MacAddressLong,
                         sensor.IPAddress.ToString(),
                         subnetMask
                    );

                // The sensor name is passed for two consecutive fields, and the description is
                // built from the model number. A missing version becomes an empty string.
                TelvarenSystemInformation info = new TelvarenSystemInformation
                    (
                        url,
                        settings,
                        sensor.ModelNumber,
                        serialNumber,
                        sensor.Version == null ? "" : sensor.Version.ToString(),
                        sensor.Name,
                        sensor.Name,
                        "In-Sight sensor model " + sensor.ModelNumber,
                        "",
                        sensor.MacAddress,
                        null
                    );

                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the sensor's information to the list only if it could be built, so a sensor that
        /// fails the conversion is left out.
        /// </summary>
        private void AddSensorToDectectedSystems(SolmetorHostSensor sensor, List<ITelvarenSystemInformation> detectedSystems)
        {
            ITelvarenSystemInformation info = WaferCreateSystemInformation(sensor);
            if (null != info)
            {
                detectedSystems.Add(info);
            }
        }
    }

}
