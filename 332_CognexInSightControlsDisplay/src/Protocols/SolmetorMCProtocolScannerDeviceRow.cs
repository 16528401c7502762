/*
 * Binds one row of controls to the data block at the same index in the owning table: a name label,
 * a device drop-down, a prefix label, offset and length editors, and a description. User edits go
 * from the control handlers into the block from mTable.GetBlock(Index). ValidateAddress then
 * reports errors and validity to the table, and Changed is raised through a DeferredAction. Update
 * does the reverse, pushing the block's length limits, offset, units and enables back into the
 * controls. Unwire detaches every handler that the constructor attaches.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Label = Cognex.InSight.Controls.UI.Label;

namespace Cognex.InSight.Controls.Display.Protocols
{
    internal class SolmetorMCProtocolScannerDeviceRow
    {
        /// <summary>
        /// Indexed by the row index, like sDescriptions, so the constructor only accepts indexes 0
        /// to 5; any other value throws when the label text is looked up.
        /// </summary>
        private static readonly string[] sDeviceNames = new[]
                                                            {
                                                                InSightDisplay.MCProtocolScanner_Control,
                                                                InSightDisplay.MCProtocolScanner_Status,
                                                                InSightDisplay.MCProtocolScanner_PLCInput,
                                                                InSightDisplay.MCProtocolScanner_PLCOutput,
                                                                InSightDisplay.MCProtocolScanner_Command,
                                                                InSightDisplay.MCProtocolScanner_CommandResult
                                                            };

        private static readonly string[] sDescriptions = new[]
                                                             {
                                                                 InSightDisplay.MCProtocolScanner_ControlDescription,
                                                                 InSightDisplay.MCProtocolScanner_StatusDescription,
                                                                 InSightDisplay.MCProtocolScanner_PLCInputDescription,
                                                                 InSightDisplay.MCProtocolScanner_PLCOutputDescription,
                                                                 InSightDisplay.MCProtocolScanner_CommandDescription,
                                                                 InSightDisplay.MCProtocolScanner_CommandResultDescription
                                                             };

        /// <summary>
        /// Changed is raised through this wrapper rather than directly from each handler.
        /// </summary>
        private readonly DeferredAction mOnChanged; 
        private readonly ISolmetorMCProtocolScannerDeviceTable mTable;

        /// <summary>
        /// Construct a row in the table.
        /// </summary>
        public SolmetorMCProtocolScannerDeviceRow(ISolmetorMCProtocolScannerDeviceTable table, int index, Label deviceName, DropDownList selectedDevice, Label hexPrefix, NumericEdit offset, NumericEdit numberOfDevices, Label description)
        {
            // The invariant culture keeps control names such as "numOffset3" the same under every
            // culture.
            string indexStr = index.ToString(CultureInfo.InvariantCulture);
            mOnChanged = new DeferredAction(OnChanged);
            mTable = table;
            Index = index;

            DeviceName = deviceName;
            deviceName.Name = string.Format("txtDeviceName{0}", indexStr);
            deviceName.Text = sDeviceNames[index];
            deviceName.Font = new Font(deviceName.Font, FontStyle.Bold);

            SelectedDevice = selectedDevice;
            selectedDevice.SelectedIndexChanged += MCProtocolScannerDeviceCtrl_SelectedIndexChanged;
            selectedDevice.Name = string.Format("cboSelectedDevice{0}", indexStr);

            HexPrefix = hexPrefix;
            hexPrefix.Text = "0x";
            hexPrefix.Name = string.Format("lblHexPrefix{0}", indexStr);
            hexPrefix.TextAlign = ContentAlignment.MiddleRight;
            hexPrefix.Visible = false;
            hexPrefix.AutoSize = false;
            // AutoSize is off, so the label takes the offset editor's height to line up beside it.
            hexPrefix.Height = offset.Height;
            
            Offset = offset;
            offset.Minimum = 0;
            // 0xFFFF is 65535, the same limit as the data block's MaxOffset.
            offset.Maximum = 0xFFFF;
            offset.ValueChanging += Offset_ValueChanging;
            offset.ValueChanged += Offset_ValueChanged;
            offset.KeyPress += Offset_KeyPress;
            offset.Name = string.Format("numOffset{0}", indexStr);

            NumberOfDevices = numberOfDevices;
            numberOfDevices.ValueChanged += NumberOfDevices_ValueChanged;
            numberOfDevices.Name = string.Format("numNumOfDevices{0}", indexStr);
            // Even with true, rows 0 and 1 end up disabled; see SetNumberOfDevicesEnabled.
            SetNumberOfDevicesEnabled(true);

            Description = description;
            description.Text = sDescriptions[index];
            description.Name = string.Format("txtDescription{0}", indexStr);

            // Starts as valid; the first real check runs in Update or in an edit handler.
            IsAddressValid = true;
        }

        public event EventHandler Changed;

        /// <summary>
        /// Can be used to map this control back to the SolmetorMCScannerDataBlock &amp; MCScannerDataBlockName enum.
        /// </summary>
        public int Index { get; }

        public Label DeviceName { get; }

        public DropDownList SelectedDevice { get; }

        public Label HexPrefix { get; }

        public NumericEdit Offset { get; }

        public NumericEdit NumberOfDevices { get; }

        public Label Description { get; }

        public bool IsAddressValid { get; private set; }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void SetNumberOfDevicesEnabled(bool enabled)
        {
            // Rows 0 and 1 (Control and Status in sDeviceNames) never allow the length to be
            // edited, whatever the caller passes.
            if (Index == 0 || Index == 1)
            {
                enabled = false;
            }

            NumberOfDevices.Enabled = enabled;
        }

        private void ValidateAddress()
        {
            // we currently only do address validation for the FX series because it has different
            // semantics to the Q/L series where the PLC address is interpreted modulo the address limit

            IsAddressValid = true;
            // An empty message clears any earlier error, so an address that has become valid loses
            // its icon before the check runs.
            mTable.SetError(Offset, string.Empty, ErrorIconAlignment.MiddleRight);

            // check if address is valid
            var db = mTable.GetBlock(Index);
            if (mTable.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries)
            {
                if (db.SelectedDeviceType == SolmetorMelsecDeviceType.CounterValue)
                {
                    if (db.BlockName == MCScannerDataBlockName.PLCInput || db.BlockName == MCScannerDataBlockName.PLCOutput)
                    {
                        // for the SLMP counter devices we only allows up to 200 (0-199)
                        const int addressLimit = 199;

                        // For example, an offset of 190 with a length of 10 ends at 199, which
                        // is within the limit.
                        var endOffset = db.Offset + db.Length - 1;
                        // For example, an offset of 195 with a length of 10 ends at 204, so the
                        // row is marked invalid and the error is shown at the bottom left.
                        if (endOffset > addressLimit)
                        {
                            var error = string.Format("{0}: {1}", db.Name, InSightDisplay.SLMPStartingAddressExceedsMaximum199);
                            IsAddressValid = false;
                            mTable.SetError(Offset, error, ErrorIconAlignment.BottomLeft);
                        }
                    }
                }
            }

            // report the validity change
            mTable.IsValidChanged();
        }

        public void Unwire()
        {
            SelectedDevice.SelectedIndexChanged -= MCProtocolScannerDeviceCtrl_SelectedIndexChanged;
            Offset.ValueChanging -= Offset_ValueChanging;
            Offset.ValueChanged -= Offset_ValueChanged;
            Offset.KeyPress -= Offset_KeyPress;
            NumberOfDevices.ValueChanged -= NumberOfDevices_ValueChanged;
        }

        /// <summary>
        /// Editing is enabled only while offline; the length editor still stays disabled for rows 0
        /// and 1.
        /// </summary>
        public void UpdateEnables(bool offline)
        {
            SelectedDevice.Enabled = offline;
            Offset.Enabled = offline;
            SetNumberOfDevicesEnabled(offline);
        }

        /// <summary>
        /// Items are added in SupportedDeviceTypes order, so a drop-down index maps straight back
        /// into that array in the selection handler.
        /// </summary>
        public void PopulateDevices(SolmetorMCScannerDataBlock db)
        {
            SelectedDevice.Items.SafeClear();

            foreach (var melsecDeviceType in db.SupportedDeviceTypes)
            {
                var melsecDevice = new SolmetorMelsecDevice(melsecDeviceType);
                SelectedDevice.Items.Add(melsecDevice.FullName);
            }
        }

        public void Update()
        {
            var db = mTable.GetBlock(Index);

            // The length handler is detached while the limits and value are set, so these changes
            // made in code do not write back into the block or raise Changed; finally reattaches
            // it even if a setter throws.
            NumberOfDevices.ValueChanged -= NumberOfDevices_ValueChanged;
            try
            {
                NumberOfDevices.Minimum = db.MinLength;
                NumberOfDevices.Maximum = db.MaxLength;
                NumberOfDevices.Value = db.Length;
            }
            finally
            {
                NumberOfDevices.ValueChanged += NumberOfDevices_ValueChanged;
            }

            // formats[0] drives the offset editor and its units; formats[1] takes part in the
            // length editor's enable below.
            var formats = mTable.GetDataBlocksFormat(db);

            Offset.Enabled = formats[0].Editable && formats[0].Enabled;
            Offset.Hexadecimal = formats[0].Unit == SolmetorMelsecAddressUnits.Hex;

            int minOffset = 0;
            int maxOffset = 0xFFFF;
            int offsetValue = db.Offset;

            // In octal, the value and both limits go through the same conversion so the editor's
            // range matches the digits it displays, and the prefix label shows "0".
            if (formats[0].Unit == SolmetorMelsecAddressUnits.Octal)
            {
                Offset.Value = NumberConverter.DecToOctal(db.Offset);
                HexPrefix.Visible = true; 
                HexPrefix.Text = "0";

                minOffset = NumberConverter.DecToOctal(minOffset);
                maxOffset = NumberConverter.DecToOctal(maxOffset);
                offsetValue = NumberConverter.DecToOctal(db.Offset);
            }
            else if (formats[0].Unit == SolmetorMelsecAddressUnits.Hex)
            {
                Offset.Value = db.Offset;
                HexPrefix.Visible = true;
                HexPrefix.Text = "0x";
            }
            else
            {
                Offset.Value = db.Offset;
                HexPrefix.Visible = false;
            }

            // The value is assigned again after the limits so it is set against the range for the
            // current units.
            Offset.Minimum = minOffset;
            Offset.Maximum = maxOffset;
            Offset.Value = offsetValue;

            SetNumberOfDevicesEnabled(formats[1].Editable && formats[0].Enabled);

            // Revalidates because the device type, offset and length may all have changed.
            ValidateAddress();
        }

        /// <summary>
        /// Maps the drop-down index into SupportedDeviceTypes. Only a real change of device type
        /// refreshes the table's formats and this row, but Changed is raised in every case.
        /// </summary>
        private void MCProtocolScannerDeviceCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool changed = false;

            var db = mTable.GetBlock(Index);
            var supportedDeviceTypes = db.SupportedDeviceTypes;

            var selectedIndex = SelectedDevice.SelectedIndex;
            // -1 means nothing is selected; that index, or one beyond the supported types, leaves
            // the block untouched.
            if (selectedIndex > -1 && selectedIndex < supportedDeviceTypes.Length)
            {
                var selectedDevice = supportedDeviceTypes[selectedIndex];
                if (db.SelectedDeviceType != selectedDevice)
                {
                    db.SelectedDeviceType = selectedDevice;
                    changed = true;
                }
            }
            else
            {
                changed = false;
            }

            if (changed)
            {
                mTable.UpdateDataBlockFormat();
                // Update rereads the block, so the length limits and offset units follow the new
                // device type.
                Update();
            }

            mOnChanged?.Invoke();
        }

        /// <summary>
        /// For octal blocks, ProcessOctalChange decides whether the pending value is acceptable;
        /// when it cancels, the editor is put back to the value it returns.
        /// </summary>
        private void Offset_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            var db = mTable.GetBlock(Index);

            if (db.DeviceUnits == SolmetorMelsecAddressUnits.Octal)
            {
                int oldValueDecimal = NumericEditHelper.ProcessOctalChange(e);
                if (e.Cancel)
                {
                    Offset.Value = oldValueDecimal;
                }
            }
        }

        /// <summary>
        /// The block always stores a decimal offset. Octal text is normalized in the editor first
        /// and then converted, while decimal and hex editors already hold the plain number.
        /// </summary>
        private void Offset_ValueChanged(object sender, EventArgs e)
        {
            var db = mTable.GetBlock(Index);

            if (db.DeviceUnits == SolmetorMelsecAddressUnits.Octal)
            {
                Offset.Value = NumberConverter.NormalizeOctValue((int)Offset.Value);
                db.Offset = NumberConverter.OctalToDec((int)Offset.Value);
            }
            else
            {
                db.Offset = (int)Offset.Value;
            }

            mOnChanged?.Invoke();

            ValidateAddress();
        }

        /// <summary>
        /// In octal mode the digits 8 and 9 are swallowed before they reach the editor.
        /// </summary>
        private void Offset_KeyPress(object sender, KeyPressEventArgs e)
        {
            var db = mTable.GetBlock(Index);

            if (db.DeviceUnits == SolmetorMelsecAddressUnits.Octal)
            {
                if (e.KeyChar == '8' || e.KeyChar == '9')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Length's setter clamps the value to MinLength..MaxLength and may reset the device to
        /// None. The table is told of the validity change here and again inside ValidateAddress.
        /// </summary>
        private void NumberOfDevices_ValueChanged(object sender, EventArgs e)
        {
            var db = mTable.GetBlock(Index);
            db.Length = (int)NumberOfDevices.Value;

            mTable.IsValidChanged();

            mOnChanged?.Invoke();

            ValidateAddress();
        }
    }
}
