using Cognex.Telvaren.Framework;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// Used to show data to format when working with the EBA via the InSight Explorer.
    /// </summary>
    public class FormatOutputBufferControl : Cognex.InSight.EZBuilderView.ContextPane.EasyBuilderOpenDialogUserControl, Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolControl, IEasyBuilderFormatOutputBufferView, Cognex.InSight.Controls.Display.Internal.IFormatOutputBufferView, Cognex.InSight.Controls.Display.Internal.IFormatIOBufferView, Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolCommitControl, Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolInitControl, IHaveLayoutConstraints
    {
        #region Constructors
        /// <summary>
        /// Order matters: the designer controls must exist before InitializeGrid configures the
        /// grid, and the controller is created last with this control as its view.
        /// </summary>
        public FormatOutputBufferControl()
        {
            this.InitializeComponent();
            this.InitializeGrid();
            mFormatOutputBufferController = new EasyBuilderFormatOutputBufferController(this);
            // The Reset button is widened when its localized caption plus 6 pixels of margin would
            // not fit; for example, a 70-pixel caption on a 74-pixel button makes the button 76
            // pixels wide, while a 60-pixel caption leaves it alone.
            System.Drawing.Size textSizeBtnReset = TextRenderer.MeasureText(btnReset.Text, btnReset.Font);
            int textWidth = textSizeBtnReset.Width + 6;
            if (textWidth > btnReset.Width)
            {
                btnReset.Width = textWidth;
            }
        }
        #endregion

        /// <summary>
        /// Binds the grid to the formatOutputItems binding list and gives the bound columns
        /// localized headers; the column keys match the FormatIODataItem properties Name, DataType,
        /// Size, Value and StartingAddress that this control fills in elsewhere.
        /// </summary>
        private void InitializeGrid()
        {
            lstFormatOutputItems.SetPropertiesToList(false);
            lstFormatOutputItems.ShowColumnHeaders = true;
            lstFormatOutputItems.EnableSorting = false;
            lstFormatOutputItems.UseSmallStyleGridView();
            lstFormatOutputItems.DataSource = formatOutputItems;
            lstFormatOutputItems.Columns["Name"].HeaderText = EZBuilderView.Resources.EZBuilderView.NameCaption;
            lstFormatOutputItems.Columns["DataType"].HeaderText = EZBuilderView.Resources.EZBuilderView.GridColumnDataType;
            lstFormatOutputItems.Columns["Size"].HeaderText = EZBuilderView.Resources.EZBuilderView.SizeColumn;
            lstFormatOutputItems.Columns["Value"].HeaderText = EZBuilderView.Resources.EZBuilderView.ValueColumn;
            // The address column gets its header now, but the HideAllExcept call below hides it
            // and it is shown only when ShowAddresses is set true; it is also moved to index 0 so
            // that it is the first column when visible.
            lstFormatOutputItems.Columns["StartingAddress"].HeaderText = mAddressColumnText;

            // some custom layout:
            lstFormatOutputItems.Columns.HideAllExcept("Name", "DataType", "Size", "Value");

            // move the address* column to the front
            lstFormatOutputItems.Columns.Move(lstFormatOutputItems.Columns["StartingAddress"].Index, 0); // move address column to first location

            // These handlers are attached here rather than in the designer. SetItems and
            // EnsureSelectedItemVisible detach the selection handler for the duration of their own
            // changes, so the controller is not told about selection changes they cause.
            lstFormatOutputItems.SelectionChanged += new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
            lstFormatOutputItems.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.lstFormatOutputItems_RowFormatting);


            // Tooltips appear only on rows with error text; CreateListViewItem supplies that text
            // and lstFormatOutputItems_RowFormatting shows it.
            lstFormatOutputItems.CellToolTipMode = Cognex.InSight.Controls.UI.GridView.GridViewCellToolTipMode.OnlyErrorRows;
        }

        /// <summary>
        /// Called from Dispose(true). The debounce timer is created lazily by RecomputeRegisters,
        /// so it may still be null here; stopping it first keeps a pending tick from firing into a
        /// control that is being torn down.
        /// </summary>
        private void InternalDispose()
        {
            lstFormatOutputItems.RowFormatting -= new Telerik.WinControls.UI.RowFormattingEventHandler(this.lstFormatOutputItems_RowFormatting);
            if (mRecomputeRegistersDebounceTimer != null)
            {
                mRecomputeRegistersDebounceTimer.Stop();
                mRecomputeRegistersDebounceTimer.Dispose();
            }
        }

        /// <summary>
        /// Raised by Commit after the controller has handled an OK close; this happens on the
        /// protocol commit call, before the add dialog opens and before a reset.
        /// </summary>
        public event System.EventHandler Committed;

        /// <summary>
        /// Raised from the TotalSize setter only when the stored value actually changes.
        /// </summary>
        public event System.EventHandler TotalSizeChanged;

        #region Properties

        /// <summary>
        /// Gives the position in formatOutputItems of the single selected row, or -1 when no row or
        /// several rows are selected. Sorting is disabled in InitializeGrid, so this index matches
        /// the indices used by UpdateItem and EnsureSelectedItemVisible.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (lstFormatOutputItems.SelectedRows.Count == 1) ? formatOutputItems.IndexOf(lstFormatOutputItems.SelectedRows[0].DataBoundItem as FormatIODataItem) : -1;
            }
        }

        /// <summary>
        /// Keeps only the data types this sensor and configuration allow. Bit, DInt and ULInt are
        /// dropped when the sensor version compares below the version tested in the loop, and Bit
        /// is also dropped when BitDataTypeNotEnabled is true. For example, {Bit, Int, DInt} on an
        /// older sensor keeps only Int. The drop-down is refilled with the matching strings, so
        /// drop-down index i always corresponds to entry i of the stored array, which
        /// ConvertIndexToDataType and ConvertDataTypeToIndex rely on.
        /// </summary>
        public FormatInputOutputBufferDataType[] SupportedDataTypes
        {
            get { return mSupportedDataTypes; }
            set
            {
                List<FormatInputOutputBufferDataType> filteredDataTypes = new List<FormatInputOutputBufferDataType>();
                List<string> filteredDataTypeStrings = new List<string>();
                for (int ctr = 0; ctr < value.Length; ctr++)
                {
                    FormatInputOutputBufferDataType dataType = value[ctr];
                    if (dataType != FormatInputOutputBufferDataType.Bit || (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0))) >= 0) // don't support bit prior to 4.3.0.1
                    {
                        if ((dataType != FormatInputOutputBufferDataType.DInt && dataType != FormatInputOutputBufferDataType.ULInt) ||
                            EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0) // don't support DInt and ULInt prior to 4.3.0.1
                        {
                            // BitDataTypeNotEnabled is read only here, so it must be set before
                            // SupportedDataTypes for the exclusion to take effect.
                            if (dataType != FormatInputOutputBufferDataType.Bit || !mBitDataTypeNotEnabled)
                            {
                                filteredDataTypes.Add(dataType);
                                string dataTypeString = SolmetorMapSpecElement.GetDataTypeString(value[ctr]);
                                filteredDataTypeStrings.Add(dataTypeString);
                            }
                        }
                    }
                }

                // The handler is detached while the items are replaced. Otherwise clearing and
                // refilling the drop-down would reach cboDataType_SelectedIndexChanged, which
                // marks the control dirty and pushes a type change to the controller.
                this.cboDataType.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
                this.cboDataType.Items.SafeClear();
                this.cboDataType.Items.AddRange(filteredDataTypeStrings.ToArray());
                this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
                mSupportedDataTypes = filteredDataTypes.ToArray();
                mSupportedDataTypeStrings = filteredDataTypeStrings.ToArray();
            }
        }

        /// <summary>
        /// Keeps the controller's system in step with the one this control has just received; the
        /// previous system is not consulted.
        /// </summary>
        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            mFormatOutputBufferController.EZSystem = mEasyBuilderSystem;
        }

        /// <summary>
        /// Setting a non-null buffer loads it in a fixed order. First the tags are gathered, since
        /// they depend on the buffer's DataFormat and on the already assigned system. Then the
        /// controller receives the format, the elements (through Initialize) and the entry limit,
        /// and finally UpdateDataFormat refreshes the size limit, labels, addresses and rows.
        /// Setting null only clears the field, and the grid and controller keep what they had.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IFormatIOBuffer FormatOutputBuffer
        {
            get { return mFormatOutputBuffer; }
            set
            {
                mFormatOutputBuffer = value;
                if(mFormatOutputBuffer != null)
                {
                    AssembleTags();
                    mFormatOutputBufferController.DataFormat = mFormatOutputBuffer.DataFormat;
                    mFormatOutputBufferController.Initialize(mFormatOutputBuffer.FormatBufferElements, true);
                    mFormatOutputBufferController.MaxEntries = mFormatOutputBuffer.MaxOutputEntries;
                    UpdateDataFormat();
                }
            }
        }

        /// <summary>
        /// The flag is stored in the controller, and the setter also shows or hides the address
        /// column. The setter does not trigger a recompute, so addresses are filled in by the next
        /// RecomputeRegisters pass, which does nothing while this flag is false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowAddresses
        {
            get { return mFormatOutputBufferController.ShowAddresses; }
            set
            {
                mFormatOutputBufferController.ShowAddresses = value;
                if(value == true)
                {
                    lstFormatOutputItems.Columns["StartingAddress"].IsVisible = true;
                }
                else
                {
                    lstFormatOutputItems.Columns["StartingAddress"].IsVisible = false;
                }
            }
        }

        /// <summary>
        /// The chained assignment updates both the field and the live column header; the field's
        /// initial value is what InitializeGrid applies at construction.
        /// </summary>
        public string AddressColumnText
        {
            get { return mAddressColumnText; }
            set { mAddressColumnText = lstFormatOutputItems.Columns["StartingAddress"].HeaderText = value; }
        }

        /// <summary>
        /// This flag is read only by the SupportedDataTypes setter, so changing it has no visible
        /// effect until the supported types are assigned again.
        /// </summary>
        public bool BitDataTypeNotEnabled
        {
            get { return mBitDataTypeNotEnabled; }
            set { mBitDataTypeNotEnabled = value; }
        }   

        #endregion

        /// <summary>
        /// Uses the map of supported sensor message tags exposed to the FFP to construct a
        /// list of tags that CnD can place into the Format Output Buffer.
        /// </summary>
        private void AssembleTags()
        {
            // The list is rebuilt from scratch on each call. Its contents depend on cell types and
            // on the buffer's DataFormat: string cells are excluded from Bit-format buffers,
            // graphic-edit and button cells are always excluded, and every other cell is kept. The
            // resulting list drives value lookup in RefreshCurrentValues, row naming in
            // CreateListViewItem and the choices offered in the add dialog.
            mOutputTags.Clear();
            var supportedTags = mEasyBuilderSystem.GetSymbolicTagsExposedToFfp();
            foreach (SolmetorSymbolicTag tag in supportedTags)
            {
                // When the tag's cell is not found, the null result matches none of the type
                // tests, so it falls through to the last branch and the tag is kept.
                SolmetorCell cell = mEasyBuilderSystem.GetCell(tag.Location);
                if (cell is SolmetorCellString || cell is SolmetorCellEditString)
                {
                    if (mFormatOutputBuffer.DataFormat != ProtocolDataFormat.Bit)
                    {
                        // Strings cannot be placed into a bit format output buffer
                        mOutputTags.Add(tag);
                    }
                }
                else if (cell is SolmetorCellEditGraphic || cell is SolmetorCellButton)
                {
                    // these cell types cannot ever be inserted into the format output buffer
                }
                else
                {
                    mOutputTags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Reapplies everything that depends on the buffer's DataFormat: the element size limit,
        /// the controller's format, the tag list, the size captions, the addresses and each row's
        /// type and size text. Rows are refreshed by position from mElements, which assumes
        /// mElements and formatOutputItems line up by index, as SetItems arranges.
        /// </summary>
        public void UpdateDataFormat()
        {
            // 256 is also the size box's designer maximum, so with no buffer the limit stays at
            // its initial value.
            int maxElementSize = mFormatOutputBuffer == null ? 256 : mFormatOutputBuffer.MaxBytesPerEntry;
            mFormatOutputBufferController.MaximumElementSize = maxElementSize;
            mFormatOutputBufferController.DataFormat = mFormatOutputBuffer.DataFormat;
            AssembleTags();
            UpdateLabels();
            RecomputeRegisters();
            for (int ctr = 0; ctr < mElements.Count; ctr++)
            {
                UpdateItem(ctr, mElements[ctr]);
            }
        }

        /// <summary>
        /// Captions follow the controller's DataFormat; any format other than Bit or Word, Byte
        /// included, gets the byte captions.
        /// </summary>
        private void UpdateLabels()
        {
            switch (mFormatOutputBufferController.DataFormat)
            {
                case ProtocolDataFormat.Bit:
                    {
                        lblSize.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeBits;
                        lblMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeBits;
                        break;
                    }
                case ProtocolDataFormat.Word:
                    {
                        lblSize.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeWords;
                        lblMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeWords;
                        break;
                    }
                case ProtocolDataFormat.Byte:
                default:
                    {
                        lblSize.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeBytes;
                        lblMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeBytes;
                        break;
                    }
            }
        }

        /// <summary>
        /// Matches each grid item to an output tag by name and copies that cell's current value
        /// into the row. Items with no tag of that name, or whose cell is missing from the results,
        /// keep their previous value. Row changes are batched between BeginUpdate and EndUpdate,
        /// the Value column is redrawn explicitly afterwards, and only then does the controller
        /// rebuild the preview.
        /// </summary>
        protected override void RefreshCurrentValues()
        {
            // Without a system or a sensor connection nothing is refreshed, including the preview.
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            if (mEasyBuilderSystem.InSight == null)
            {
                return;
            }
            // Reload the values every time the user is on this screen.
            formatOutputItems.BeginUpdate();
            try
            {
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                if (results != null)
                {
                    string value = string.Empty;
                    foreach (FormatIODataItem item in formatOutputItems)
                    {
                        string name = item.Name;
                        foreach (SolmetorSymbolicTag symbol in mOutputTags)
                        {
                            if (symbol.Name.Equals(name))
                            {
                                // Cells are looked up in the latest result set by the tag's
                                // location; a missing cell ends the search for this item.
                                SolmetorCell cell = results.Cells[symbol.Location];
                                if (cell == null)
                                {
                                    break; // need to do the rest of the code path
                                }
                                value = ReadValueFromCell(cell);
                                item.Value = value;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                formatOutputItems.EndUpdate(false);
                lstFormatOutputItems.RefreshColumn("Value");
            }

            // next generate the preview
            mFormatOutputBufferController.UpdateBufferDisplay();
        }

        /// <summary>
        /// Maps a type to one that the current SupportedDataTypes can represent. An exact match is
        /// returned unchanged. Otherwise Word falls back to BitArray, and Byte, UByte, SByte and
        /// UInt fall back to Int, when those are supported. If the type is still unmatched and
        /// exactly one type is supported, that type is used; otherwise the original type is
        /// returned. For example, with {Int, BitArray}, UByte becomes Int and Word becomes
        /// BitArray, and with {Byte} alone, any type becomes Byte.
        /// </summary>
        private FormatInputOutputBufferDataType CheckDataType(FormatInputOutputBufferDataType dataType)
        {
            bool found = false;
            bool containsInt = false;
            bool containsBitArray = false;
            // The loop stops at an exact match, so the containsInt and containsBitArray flags are
            // complete only when no match is found, which is the only case that reads them.
            for (int ctr = 0; ctr < SupportedDataTypes.Length; ctr++)
            {
                if (SupportedDataTypes[ctr] == dataType)
                {
                    found = true;
                    break;
                }

                if (SupportedDataTypes[ctr] == FormatInputOutputBufferDataType.Int)
                {
                    // PTS; support Int
                    containsInt = true;
                    continue;
                }

                if (SupportedDataTypes[ctr] == FormatInputOutputBufferDataType.BitArray)
                {
                    containsBitArray = true;
                }
            }

            if (!found)
            {
                switch (dataType)
                {
                    case FormatInputOutputBufferDataType.Word:
                        {
                            if (containsBitArray)
                            {
                                dataType = FormatInputOutputBufferDataType.BitArray;
                                found = true;
                            }
                            break;
                        }
                    case FormatInputOutputBufferDataType.Byte:
                    case FormatInputOutputBufferDataType.UByte:
                    case FormatInputOutputBufferDataType.SByte:
                    case FormatInputOutputBufferDataType.UInt:
                        {
                            // PTS; support Int
                            if (containsInt)
                            {
                                dataType = FormatInputOutputBufferDataType.Int;
                                found = true;
                            }
                            break;
                        }
                }
                if (!found)
                {
                    if (SupportedDataTypes.Length == 1)
                    {
                        dataType = SupportedDataTypes[0];
                    }
                }
            }

            return dataType;
        }

        /// <summary>
        /// Any index outside the drop-down range, including -1 for no selection, yields the first
        /// supported type; index 0 reaches the same result through the default.
        /// </summary>
        private FormatInputOutputBufferDataType ConvertIndexToDataType(int index)
        {
            FormatInputOutputBufferDataType result = SupportedDataTypes[0];
            if (index > 0 && index < SupportedDataTypes.Length)
            {
                result = SupportedDataTypes[index];
            }

            return result;
        }

        /// <summary>
        /// Returns -1 when the type is not in the list, and the DataType setter passes that on to
        /// the drop-down. The loop does not stop early, so if a type were listed twice its last
        /// position would be returned.
        /// </summary>
        private int ConvertDataTypeToIndex(FormatInputOutputBufferDataType dataType)
        {
            int result = -1;
            for (int ctr = 0; ctr < SupportedDataTypes.Length; ctr++)
            {
                if (dataType == SupportedDataTypes[ctr])
                {
                    result = ctr;
                }
            }
            return result;
        }

        /// <summary>
        /// Debounces the address recalculation. Each call restarts a 50 ms timer, so a burst of
        /// calls produces one RecomputeRegistersDebounced pass about 50 ms after the last call.
        /// Because the work is deferred, StartingAddress values are not yet current when this
        /// method returns. The timer is created on first use and disposed in InternalDispose.
        /// </summary>
        private void RecomputeRegisters()
        {
            if (mRecomputeRegistersDebounceTimer == null)
            {
                mRecomputeRegistersDebounceTimer = new Timer();
                // 50 ms -> In testing, pretty fast mouse clicking dialogs opened or closed no faster than ~130 ms apart, so this constant should be low-risk.
                mRecomputeRegistersDebounceTimer.Interval = 50;
                mRecomputeRegistersDebounceTimer.Tick += (object o, EventArgs evt) =>
                {
                    // The timer is stopped first so that each burst produces a single tick. The
                    // disposed check covers a tick that arrives after teardown. The scroll
                    // position is saved and restored so that rewriting the addresses does not move
                    // the view.
                    mRecomputeRegistersDebounceTimer.Stop();
                    if (!this.IsDisposed)
                    {
                        int scrollPosition = lstFormatOutputItems.TableElement.VScrollBar.Value;
                        RecomputeRegistersDebounced();
                        lstFormatOutputItems.SetVerticalScrollPositionWithinBounds(scrollPosition);
                    }
                };
            }

            // Stop followed by Start resets the countdown; calling Start on a timer that is
            // already running would not restart its interval.
            mRecomputeRegistersDebounceTimer.Stop();
            mRecomputeRegistersDebounceTimer.Start();
        }

        /// <summary>
        /// Walks the grid items in order and gives each element an address equal to
        /// FirstOutputRegister plus a running register count. Non-bit elements take whole two-byte
        /// registers, rounded up. Bit elements pack sixteen to a register, and a non-bit element
        /// that follows a partly filled register starts at the next register. In a Bit-format
        /// buffer the address shown is register*16+offset; otherwise it is the register. Items
        /// without an element get an empty address.
        /// </summary>
        private void RecomputeRegistersDebounced()
        {
            if (mFormatOutputBuffer == null)
            {
                return;
            }

            // assign registers
            if (ShowAddresses)
            {
                // Example with FirstOutputRegister 0 in a non-Bit buffer: a 3-byte element gets 0
                // and advances the count to 2, since (3+1)/2 is 2. Two Bit elements that follow
                // both show 2. A following 4-byte element first closes the partial register and so
                // gets 3. In a Bit-format buffer the two bits would show 32 and 33.
                int offset = 0;
                int register = 0;
                using (var d = lstFormatOutputItems.DeferRefresh())
                {
                    for (int ix = 0; ix < formatOutputItems.Count; ix++)
                    {
                        FormatIODataItem item = formatOutputItems[ix];
                        FormatBufferElement element = item.Tag as FormatBufferElement;
                        if (element != null)
                        {
                            // a non-bit element following bits starts at the next address
                            if (element.DataType != FormatInputOutputBufferDataType.Bit && offset > 0)
                            {
                                // finish out this address
                                register++;
                                offset = 0;
                            }

                            int registerPlusOffset = register;

                            if (mFormatOutputBuffer.DataFormat == ProtocolDataFormat.Bit)
                            {
                                registerPlusOffset = (register * 16) + offset;
                            }

                            // .NET numeric formatting has no octal specifier, so a {0:o####}
                            // placeholder is replaced by hand: the digits after the 'o' give the
                            // zero-padded width, and the address is written in base 8. For
                            // example, with the format R{0:o4} and address 10, the result is
                            // R0012.
                            if (AddressFormat.Contains("{0:o"))
                            {
                                //Modbus requires address format in an octal format with a specified length. Example: {0:o04000}
                                int startIndex = AddressFormat.IndexOf("{0:o");
                                int endIndex = AddressFormat.IndexOf("}", startIndex + 1);
                                if (startIndex >= 0 && endIndex > startIndex)
                                {
                                    //Parse transform format: {0:o04000}
                                    int transformFormatLength = 0;
                                    // A placeholder with no digits, such as {0:o}, leaves the
                                    // width at 0, so the octal text is not padded.
                                    if ((endIndex - startIndex - 4) > 0)
                                    {
                                        //Index between AddressFormat "{0:o" and "}" is the transformFormatLength = ####
                                        string localStr = AddressFormat.Substring(startIndex + 4, endIndex - startIndex - 4);
                                        transformFormatLength = int.Parse(localStr);
                                    }
                                    var stringBuilder = new StringBuilder(AddressFormat.Substring(0, startIndex));
                                    stringBuilder.Append(Convert.ToString(FirstOutputRegister + registerPlusOffset, 8).ToUpper().PadLeft(transformFormatLength, '0'));
                                    stringBuilder.Append(AddressFormat.Substring(endIndex + 1, AddressFormat.Length - endIndex - 1));
                                    item.StartingAddress = stringBuilder.ToString();
                                }
                            }
                            else
                            {
                                // Any other format goes through string.Format with the address as
                                // argument 0 and is then upper-cased, so a hex spec like {0:x}
                                // also produces upper-case digits.
                                item.StartingAddress = string.Format(AddressFormat, FirstOutputRegister + registerPlusOffset).ToUpper();
                            }

                            // compute next register and offset amounts (for byte and word data, offset won't change)
                            if (element.DataType == FormatInputOutputBufferDataType.Bit)
                            {
                                offset++;
                                // Sixteen bits fill one register, so the seventeenth bit starts at
                                // offset 0 of the next register.
                                if (offset == 16)
                                {
                                    // if bit, then move offset to next addres
                                    register++;
                                    offset = 0;
                                }
                            }
                            else
                            {
                                // round size up to full address size
                                register += (element.TotalSize + 1) / 2;
                            }
                        }
                        else
                        {
                            item.StartingAddress = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks a span of the preview by swapping foreground and background for the selected text.
        /// Any highlight applied earlier is not cleared by this method.
        /// </summary>
        public void HighlightText(int start, int length)
        {
            // Add some highlight again
            txtBufferDisplay.Select(start, length);
            txtBufferDisplay.SelectionBackColor = txtBufferDisplay.ForeColor;
            txtBufferDisplay.SelectionColor = txtBufferDisplay.BackColor;
        }

        /// <summary>
        /// Checks each row's element against SupportedDataTypes, converts unsupported ones with
        /// ConvertToClosestType and lists the changes for the user. Items whose conversion needs
        /// several elements are recorded by name. Fresh elements are then built for those tags,
        /// added through the controller, and set to the recorded type. Addresses are recomputed
        /// whenever anything was converted.
        /// </summary>
        public void ValidateBufferItemDataTypes()
        {
            Dictionary<string, FormatInputOutputBufferDataType> elementsToDuplicate = new Dictionary<string, FormatInputOutputBufferDataType>(formatOutputItems.Count);
            List<string> updatedElementTypesMessages = new List<string>(formatOutputItems.Count);
            // These are the elements present before any additions, so that the second pass can
            // tell the rows the controller adds apart from the original ones.
            List<FormatBufferElement> existingElements = new List<FormatBufferElement>();
            bool updatedElements = false;
            for (int i = 0; i < formatOutputItems.Count; i++)
            {
                FormatIODataItem item = formatOutputItems[i];
                FormatBufferElement element = item.Tag as FormatBufferElement;
                if (element != null)
                {
                    existingElements.Add(element);
                    bool dataTypeSupported = Array.IndexOf(SupportedDataTypes, element.DataType) > -1;
                    if (!dataTypeSupported)
                    {
                        string oldDataType = element.DataTypeString;
                        bool willBeRemappedToMultipleElements = ConvertToClosestType(element, item);
                        if (willBeRemappedToMultipleElements)
                        {
                            elementsToDuplicate.Add(item.Name, element.DataType);
                        }
                        updatedElementTypesMessages.Add(string.Format("{0}: {1} --> {2}", item.Name, oldDataType, element.DataTypeString));
                    }
                }
            }

            if (updatedElementTypesMessages.Count > 0)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.AppendLine((updatedElementTypesMessages.Count == 1) ? EZBuilderView.Resources.EZBuilderView.AutoConvertMessageSingular : EZBuilderView.Resources.EZBuilderView.AutoConvertMessagePlural);
                messageBuilder.Append(string.Join("\r\n", updatedElementTypesMessages.ToArray()));
                SolmetorMessageBox.Show(messageBuilder.ToString(), EZBuilderView.Resources.EZBuilderView.AutoConvertCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                if (elementsToDuplicate.Count == 0)
                {
                    // ConvertToClosestType() does an update later if we need to duplicate in the next block.
                    mFormatOutputBufferController.UpdateBufferDisplay();
                }
                updatedElements = true;
            }

            if (elementsToDuplicate.Count > 0)
            {
                // Only the tags whose names were recorded are converted into new elements. The
                // loop below treats any row whose element is not in existingElements as one that
                // OnAdd added.
                List<SolmetorSymbolicTag> tagsWithUnsupportedTypes = mOutputTags.FindAll((SolmetorSymbolicTag tag) => { return elementsToDuplicate.ContainsKey(tag.Name); });
                var duplicatedElements = FormatElement.Converter(mEasyBuilderSystem.InSight.Results, tagsWithUnsupportedTypes);
                if (duplicatedElements.Count > 0)
                {
                    mFormatOutputBufferController.OnAdd(duplicatedElements);

                    bool updatedElementType = false;
                    using (lstFormatOutputItems.DeferRefresh())
                    {
                        for (int ix = 0; ix < formatOutputItems.Count; ix++)
                        {
                            FormatIODataItem item = formatOutputItems[ix];
                            FormatBufferElement element = item.Tag as FormatBufferElement;
                            if (element != null && !existingElements.Contains(element))
                            {
                                // update the other added elements to the target data type
                                string name = item.Name;
                                FormatInputOutputBufferDataType dataType;
                                if (elementsToDuplicate.TryGetValue(name, out dataType))
                                {
                                    // Type and size are changed only where they differ from the
                                    // recorded target, and the preview is rebuilt once afterwards
                                    // if any row changed.
                                    if (element.DataType != dataType)
                                    {
                                        element.DataType = dataType;
                                        item.DataType = element.DataTypeString;
                                        item.Size = SolmetorMapSpecElement.GetDefaultSize(dataType);
                                        updatedElementType = true;
                                    }
                                }
                            }
                        }
                    }

                    if (updatedElementType)
                    {
                        mFormatOutputBufferController.UpdateBufferDisplay();
                    }

                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine((elementsToDuplicate.Count == 1) ? EZBuilderView.Resources.EZBuilderView.AutoSplitMessageSingular : EZBuilderView.Resources.EZBuilderView.AutoSplitMessagePlural);
                    messageBuilder.AppendLine(string.Join("\r\n", new List<string>(elementsToDuplicate.Keys).ToArray()));
                    // Information box is a protocol tab preview notification.
                    SolmetorMessageBox.Show(messageBuilder.ToString(), EZBuilderView.Resources.EZBuilderView.AutoSplitCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                }
            }

            // Every item recorded for splitting also produced a conversion message, so this flag
            // is already set whenever a split happened.
            if (updatedElements)
            {
                RecomputeRegisters();
            }
        }

        /// <summary>
        /// Chooses a replacement for an unsupported type. UByte becomes Byte when Byte is
        /// supported, and Dword becomes Int when Int is supported. Any other type, and either of
        /// those two when its target is missing, becomes BitArray if BitArray is supported,
        /// otherwise Bit. Only the Dword-to-Int case returns true, and the caller treats that as
        /// needing extra elements. The row's type and size text are then refreshed through
        /// UpdateItem.
        /// </summary>
        private bool ConvertToClosestType(FormatBufferElement element, FormatIODataItem listItem)
        {
            bool result = false;
            bool containsBitArray = Array.IndexOf(SupportedDataTypes, FormatInputOutputBufferDataType.BitArray) > -1;
            bool containsInt = Array.IndexOf(SupportedDataTypes, FormatInputOutputBufferDataType.Int) > -1;
            bool containsByte = Array.IndexOf(SupportedDataTypes, FormatInputOutputBufferDataType.Byte) > -1;
            FormatInputOutputBufferDataType dataType = (containsBitArray) ? FormatInputOutputBufferDataType.BitArray : FormatInputOutputBufferDataType.Bit;

            switch (element.DataType)
            {
                case FormatInputOutputBufferDataType.UByte:
                    {
                        if (containsByte)
                        {
                            dataType = FormatInputOutputBufferDataType.Byte;
                        }
                        break;
                    }
                case FormatInputOutputBufferDataType.Dword:
                    {
                        if (containsInt)
                        {
                            dataType = FormatInputOutputBufferDataType.Int;
                            result = true;
                        }
                        break;
                    }
            }
            element.DataType = dataType;
            UpdateItem(formatOutputItems.IndexOf(listItem), element);

            return result;
        }

        /// <summary>
        /// Converts a given element to a string item for inclusion in the list.
        /// </summary>
        /// <param name="element">The format string to convert</param>
        /// <returns>A list item representing the element, useable with the listViewControl</returns>
        private FormatIODataItem CreateListViewItem(FormatBufferElement element)
        {
            // Check the data type.
            element.DataType = CheckDataType(element.DataType);
            // The CheckDataType call above changes the element itself, not just the row it is
            // turned into. The name stays null and the value empty when the argument is not a
            // valid cell location or when there are no results.
            string value = string.Empty;
            string name = null;
            string errorMsg = string.Empty;
            // Here a row is linked to its tag by cell location, whereas RefreshCurrentValues links
            // rows to tags by name.
            SolmetorCellLocation cellLocation = SolmetorCellLocation.TryParse(element.ArgumentString);

            SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;

            if (cellLocation.IsValid && results != null)
            {
                // Make the connection between the cell ID and their location
                foreach (SolmetorSymbolicTag symbol in mOutputTags)
                {
                    if (symbol.Location.Equals(cellLocation))
                    {
                        name = symbol.Name; // This item needs to show up in this list

                        // Get value
                        SolmetorCell cell = results.Cells[symbol.Location];
                        if (cell == null)
                        {
                            break; // need to do the rest of the code path
                        }
                        value = ReadValueFromCell(cell);
                        break;
                    }
                }
                // A valid cell that is not among the output tags still gets a row, carrying an
                // error text so that RowFormatting shows it in red. Its name is the cell's
                // symbolic tag, or the raw argument string when the cell is missing from the
                // results.
                if (name == null)
                {
                    // The cell was not a supported tag.
                    errorMsg = Cognex.Explorer.Framework.Resources.FrameworkStrings.UnsupportedOutputTag;
                    SolmetorCell cell = results.Cells[cellLocation];
                    if (cell != null)
                    {
                        name = cell.SymbolicTag;
                    }
                    else
                    {
                        name = element.ArgumentString;
                    }
                }
            }

            FormatIODataItem item = new FormatIODataItem();
            item.DataType = element.DataTypeString;
            item.Name = name;
            // The size is expressed in the controller's DataFormat units, the same way as in
            // UpdateItem. The address stays empty until the next register pass fills it in.
            item.Size = element.CalculateUnitSize(mFormatOutputBufferController.DataFormat);
            item.StartingAddress = "";
            item.Tag = element;
            item.Value = value;
            item.Error = errorMsg;

            return item;
        }

        /// <summary>
        /// DirtyChanged is raised only when the flag goes from false to true. Clearing the flag, or
        /// setting it while it is already true, raises nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Dirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && DirtyChanged != null)
                    {
                        DirtyChanged.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler DirtyChanged;

        /// <summary>
        /// Replaces both mElements and the grid rows from the given list in the same order, so that
        /// element i belongs to row i. The selection handler is detached so that clearing the rows
        /// does not send selection changes to the controller. Address recomputation is scheduled,
        /// not done immediately.
        /// </summary>
        public void SetItems(List<FormatBufferElement> elements)
        {
            lstFormatOutputItems.SelectionChanged -= new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
            formatOutputItems.BeginUpdate();
            try
            {
                formatOutputItems.Clear();
                mElements.Clear();
                mElements.AddRange(elements);
                // Add the items back after the delete
                foreach (FormatBufferElement element in elements)
                {
                    formatOutputItems.Add(CreateListViewItem(element));
                }
                RecomputeRegisters();
            }
            finally
            {
                formatOutputItems.EndUpdate(true);
            }
            lstFormatOutputItems.SelectionChanged += new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
        }

        /// <summary>
        /// Turns a cell's value into display text by exact runtime type, so a subclass of a listed
        /// type is not matched. Numbers are formatted with the current culture and check boxes
        /// become 1 or 0. Unlisted types, a null cell and the caught connection, lock, argument and
        /// expression exceptions all give an empty string.
        /// </summary>
        private string ReadValueFromCell(SolmetorCell cell)
        {
            string result = string.Empty;
            if (cell != null)
            {
                Type cellType = cell.GetType();
                try
                {
                    if (cellType == typeof(SolmetorCellEditString))
                    {
                        SolmetorCellEditString editString = cell as SolmetorCellEditString;
                        result = editString.Text;
                    }
                    else if (cellType == typeof(SolmetorCellEditFloat))
                    {
                        SolmetorCellEditFloat editFloat = cell as SolmetorCellEditFloat;
                        result = editFloat.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else if (cellType == typeof(SolmetorCellEditInt))
                    {
                        SolmetorCellEditInt editInt = cell as SolmetorCellEditInt;
                        result = editInt.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else if (cellType == typeof(SolmetorCellListBox))
                    {
                        SolmetorCellListBox cellList = cell as SolmetorCellListBox;
                        result = cellList.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else if (cellType == typeof(SolmetorCellCheckBox))
                    {
                        SolmetorCellCheckBox checkbox = cell as SolmetorCellCheckBox;
                        result = checkbox.Checked ? "1" : "0";
                    }
                    else if (cellType == typeof(SolmetorCellFloat))
                    {
                        SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                        result = floatCell.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else if (cellType == typeof(SolmetorCellInt))
                    {
                        SolmetorCellInt intCell = cell as SolmetorCellInt;
                        result = intCell.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else if (cellType == typeof(SolmetorCellString))
                    {
                        SolmetorCellString stringCell = cell as SolmetorCellString;
                        result = stringCell.Text;
                    }
                }
                catch (SolmetorNetworkException)
                {
                    /* ignore bad connections */
                }
                catch (SolmetorNotConnectedException)
                {
                    /* ignore no connections */
                }
                catch (ArgumentException)
                {
                    /* ignore arguments out of range */
                }
                catch (SolmetorExpressionException)
                {
                    /* ignore parse errors */
                }
                catch (SolmetorInSightLockedException)
                {
                    // expected because multiple clients insighted getting results and also SI is locked.
                }
            }
            return result;
        }

        #region Control Properties

        /// <summary>
        /// This and the Enabled properties that follow let the controller switch the buttons and
        /// inputs directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AddEnabled
        {
            get { return this.btnFormatOutputDataAdd.Enabled; }
            set { this.btnFormatOutputDataAdd.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool MoveUpEnabled
        {
            get { return this.btnFormatOutputMoveUp.Enabled; }
            set { this.btnFormatOutputMoveUp.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool MoveDownEnabled
        {
            get { return this.btnFormatOutputMoveDown.Enabled; }
            set { this.btnFormatOutputMoveDown.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool RemoveEnabled
        {
            get { return this.btnFormatOutputRemove.Enabled; }
            set { this.btnFormatOutputRemove.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ResetEnabled
        {
            get { return this.btnReset.Enabled; }
            set { this.btnReset.Enabled = value; }
        }

        /// <summary>
        /// Reads return empty text and writes are discarded; CellTextEnabled below likewise always
        /// reports true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CellText
        {
            get { return string.Empty; }
            set
            {
                // ignore it
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CellTextEnabled
        {
            get { return true; }
            set
            {
                // ignore it
            }
        }

        /// <summary>
        /// Reads map the drop-down position back to a supported type, giving the first one when
        /// nothing is selected. Writes select the matching position with the handler detached, so
        /// the change is neither marked dirty nor sent to the controller. A type that is not in the
        /// list sets index -1.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FormatInputOutputBufferDataType DataType
        {
            get { return ConvertIndexToDataType(this.cboDataType.SelectedIndex); }
            set
            {
                int index = ConvertDataTypeToIndex(value);
                if (this.cboDataType.SelectedIndex != index)
                {
                    this.cboDataType.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
                    this.cboDataType.SelectedIndex = index;
                    this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DataTypeEnabled
        {
            get { return this.cboDataType.Enabled; }
            set { this.cboDataType.Enabled = value; }
        }

        /// <summary>
        /// In a Word-format buffer the size box counts words while this property counts bytes:
        /// reads double the box value, and writes halve it with rounding up. For example, writing 5
        /// shows 3 words, which then reads back as 6. In other formats the value passes through
        /// unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int ElementSize
        {
            get { return (int)(mFormatOutputBuffer.DataFormat == Cognex.InSight.Controls.Display.Internal.ProtocolDataFormat.Word ? (this.updSize.Value * 2) : this.updSize.Value); }
            set
            {
                this.updSize.ValueChanged -= new System.EventHandler(this.updSize_ValueChanged);
                this.updSize.Value = mFormatOutputBuffer.DataFormat == Cognex.InSight.Controls.Display.Internal.ProtocolDataFormat.Word ? (int)((value + 1) / 2) : value;
                this.updSize.ValueChanged += new System.EventHandler(this.updSize_ValueChanged);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ElementSizeEnabled
        {
            get { return this.updSize.Enabled; }
            set { this.updSize.Enabled = value; }
        }

        /// <summary>
        /// Sets the size box's upper limit with the value handler detached, so a value change that
        /// the new limit causes is not treated as a user edit. UpdateDataFormat passes
        /// MaxBytesPerEntry here without converting it to words.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int MaximumElementSize
        {
            get { return (int)this.updSize.Maximum; }
            set
            {
                this.updSize.ValueChanged -= new System.EventHandler(this.updSize_ValueChanged);
                this.updSize.Maximum = value;
                this.updSize.ValueChanged += new System.EventHandler(this.updSize_ValueChanged);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string BufferDisplay
        {
            get { return this.txtBufferDisplay.Text; }
            set { this.txtBufferDisplay.Text = value; }
        }

        /// <summary>
        /// Raises TotalSizeChanged only on a change, but always repeats the size check. A total
        /// above MaxOutputBytes gives a too-large error stating the limit in the buffer's units. A
        /// total above WarningOutputBytes gives the buffer's warning text. Otherwise CheckElements
        /// may report a problem with an element, and an empty result clears the error icon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int TotalSize
        {
            get { return mTotalSize; }
            set
            {
                if (mTotalSize != value)
                {
                    mTotalSize = value;
                    if (TotalSizeChanged != null)
                    {
                        TotalSizeChanged.Invoke(this, System.EventArgs.Empty);
                    }
                }

                string sizeError = string.Empty;
                if (mFormatOutputBuffer != null)
                {
                    int totalBytes = mFormatOutputBuffer.GetTotalBytes(mTotalSize);
                    this.txtMessageSize.Text = mTotalSize.ToString();

                    int maxOutputBytes = mFormatOutputBuffer.MaxOutputBytes;
                    // The limit is converted into display units; for example, MaxOutputBytes of
                    // 100 is reported as 800 bits, 50 words or 100 bytes, and 101 bytes rounds up
                    // to 51 words.
                    if (totalBytes > maxOutputBytes)
                    {
                        int units;
                        string unitName;
                        switch (mFormatOutputBuffer.DataFormat)
                        {
                            case ProtocolDataFormat.Bit:
                                {
                                    units = maxOutputBytes * 8;
                                    unitName = EZBuilderView.Resources.EZBuilderView.MsgSizeBits;
                                    break;
                                }
                            case ProtocolDataFormat.Word:
                                {
                                    units = (maxOutputBytes + 1) / 2;
                                    unitName = EZBuilderView.Resources.EZBuilderView.MsgSizeWords;
                                    break;
                                }
                            case ProtocolDataFormat.Byte:
                            default:
                                {
                                    units = maxOutputBytes;
                                    unitName = EZBuilderView.Resources.EZBuilderView.MsgSizeBytes;
                                    break;
                                }
                        }
                        sizeError = string.Format(EZBuilderView.Resources.EZBuilderView.TheMessageIsTooLarge, units, unitName);
                    }
                    else if (totalBytes > mFormatOutputBuffer.WarningOutputBytes)
                    {
                        sizeError = mFormatOutputBuffer.WarningOutputMessage;
                    }
                    else
                    {
                        mFormatOutputBuffer.CheckElements(mElements.ToArray(), out sizeError);
                    }
                }
                this.errorProvider.SetError(this.txtMessageSize, sizeError);
            }
        }

        /// <summary>
        /// The setter updates the check box without firing chkHighByteLowByte_CheckedChanged, so
        /// loading a value neither marks the control dirty nor writes it back to the buffer;
        /// HighWordFirst below works the same way.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HighByteFirst
        {
            get { return this.chkOutputHighByteFirst.Checked; }
            set
            {
                if (value != this.chkOutputHighByteFirst.Checked)
                {
                    this.chkOutputHighByteFirst.CheckedChanged -= new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
                    this.chkOutputHighByteFirst.Checked = value;
                    this.chkOutputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HighWordFirst
        {
            get { return this.chkOutputHighWordFirst.Checked; }
            set
            {
                if (value != this.chkOutputHighWordFirst.Checked)
                {
                    this.chkOutputHighWordFirst.CheckedChanged -= new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
                    this.chkOutputHighWordFirst.Checked = value;
                    this.chkOutputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// The value is stored in the controller. Changing it schedules an address recompute but
        /// rebuilds the preview at once, so the preview is refreshed before the grid's addresses
        /// are.
        /// </summary>
        public int FirstOutputRegister
        {
            get
            {
                return mFormatOutputBufferController.FirstRegister;
            }
            set
            {
                mFormatOutputBufferController.FirstRegister = value;
                RecomputeRegisters();
                mFormatOutputBufferController.UpdateBufferDisplay();
            }
        }

        /// <summary>
        /// RecomputeRegistersDebounced uses this both as a string.Format pattern and for the
        /// hand-built octal case. It follows the same refresh sequence as FirstOutputRegister.
        /// </summary>
        public string AddressFormat
        {
            get
            {
                return mFormatOutputBufferController.AddressFormat;
            }
            set
            {
                mFormatOutputBufferController.AddressFormat = value;
                RecomputeRegisters();
                mFormatOutputBufferController.UpdateBufferDisplay();
            }
        }

        #endregion

        #region IEasyBuilderFormatOutputBufferView Implemented Members

        /// <summary>
        /// Loads byte and word order from the buffer and shows the two check boxes only when the
        /// buffer supports byte swapping. With no buffer the boxes are hidden and keep their
        /// current state.
        /// </summary>
        public void InitializeView()
        {
            bool endianSupported = false;
            if (mFormatOutputBuffer != null)
            {
                endianSupported = mFormatOutputBuffer.SupportsByteSwapping;
                this.HighByteFirst = mFormatOutputBuffer.HighByteFirst;
                this.HighWordFirst = mFormatOutputBuffer.HighWordFirst;
            }
            this.chkOutputHighByteFirst.Visible = endianSupported;
            this.chkOutputHighWordFirst.Visible = endianSupported;
        }

        /// <summary>
        /// Makes the row at the given binding-list index current and scrolls it into view, or
        /// clears the selection for an out-of-range index such as -1. The selection handler is off
        /// meanwhile, so the controller gets no event for a change it requested.
        /// </summary>
        public void EnsureSelectedItemVisible(int index)
        {
            lstFormatOutputItems.SelectionChanged -= new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
            if (index >= 0 && index < formatOutputItems.Count)
            {
                var item = formatOutputItems[index];
                var itemRow = lstFormatOutputItems.Rows.FirstOrDefault(r => r.DataBoundItem == item);
                if (itemRow != null)
                {
                    itemRow.IsCurrent = true;
                    itemRow.EnsureVisible();
                }
            }
            else
            {
                lstFormatOutputItems.ClearSelection();
            }
            lstFormatOutputItems.SelectionChanged += new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
        }

        /// <summary>
        /// Refreshes only the type and size text of an existing row, leaving name, value and
        /// address alone; an out-of-range index is ignored.
        /// </summary>
        public void UpdateItem(int index, FormatBufferElement element)
        {
            if (index >= 0 && index < formatOutputItems.Count)
            {
                FormatIODataItem item = formatOutputItems[index];
                item.DataType = element.DataTypeString;
                item.Size = element.CalculateUnitSize(mFormatOutputBufferController.DataFormat);
            }
        }

        /// <summary>
        /// Assigns the list to the buffer's FormatBufferElements; nothing happens when no buffer is
        /// set.
        /// </summary>
        public void WriteFormatOutputBuffer(List<FormatBufferElement> elements, bool withErrInUse)
        {
            if (mFormatOutputBuffer != null)
            {
                mFormatOutputBuffer.FormatBufferElements = elements;
            }
        }

        /// <summary>
        /// This explicit implementation is reachable only through
        /// IEasyBuilderFormatOutputBufferView. It enables or disables the two order check boxes,
        /// while InitializeView controls whether they are visible.
        /// </summary>
        bool IEasyBuilderFormatOutputBufferView.EndianEnabled
        {
            get
            {
                return mEndianEnabled;
            }
            set
            {
                mEndianEnabled = value;
                this.chkOutputHighByteFirst.Enabled = mEndianEnabled;
                this.chkOutputHighWordFirst.Enabled = mEndianEnabled;
            }
        }

        /// <summary>
        /// Lets the controller finish as if the editor had closed with OK, then raises Committed.
        /// It runs before the add dialog and before a reset so that pending edits reach the
        /// controller first.
        /// </summary>
        private void Commit()
        {
            var updSizeValue = updSize.Value;
            mFormatOutputBufferController.OnClosing(DialogResult.OK);
            var committed = Committed;
            if (committed != null)
            {
                committed(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region IEasyBuilderProtocolCommitControl Members

        /// <summary>
        /// Every commit type runs the same Commit.
        /// </summary>
        void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
        {
            Commit();
        }

        #endregion // IEasyBuilderProtocolCommitControl Members

        #region IEasyBuilderProtocolInitControl Members

        /// <summary>
        /// Loads byte and word order the same way InitializeView does but leaves visibility alone,
        /// then runs the controller's own init step.
        /// </summary>
        public void Init()
        {
            if (mFormatOutputBuffer != null)
            {
                // update the UI
                this.chkOutputHighByteFirst.CheckedChanged -= new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
                this.chkOutputHighByteFirst.Checked = mFormatOutputBuffer.HighByteFirst;
                this.chkOutputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
                this.chkOutputHighWordFirst.CheckedChanged -= new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
                this.chkOutputHighWordFirst.Checked = mFormatOutputBuffer.HighWordFirst;
                this.chkOutputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
            }

            mFormatOutputBufferController.OnInit();
        }
        #endregion Members

        #region Events

        private void lstFormatOutputItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            mFormatOutputBufferController.OnSelectedIndicesChanged();
        }

        /// <summary>
        /// The grid reuses row elements as it scrolls, so each row's color and tooltip are set
        /// explicitly in both branches rather than only for error rows.
        /// </summary>
        private void lstFormatOutputItems_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // Colors rows with error text red. Rows without error get the grid's default color
            // and no tooltip back.
            FormatIODataItem item = e.RowElement.Data.DataBoundItem as FormatIODataItem;
            if (item.Error != null && item.Error.Length > 0)
            {
                e.RowElement.ForeColor = System.Drawing.Color.Red;
                e.RowElement.ToolTipText = item.Error;
            }
            else
            {
                // Resetting the local value removes any red left over from an error row that this
                // row element displayed earlier.
                e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
                e.RowElement.ToolTipText = string.Empty;
            }
        }

        /// <summary>
        /// Commits pending edits, then offers the current output tags in the selection dialog. The
        /// result is read right after OpenDialog returns. The control is marked dirty and the
        /// choices are passed to the controller only on OK with at least one selection. The finally
        /// block skips EndEdit if the grid was disposed while the dialog was open.
        /// </summary>
        private void btnFormatOutputDataAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                lstFormatOutputItems.BeginEdit(); // ends in the 'finally' block of this method
                this.Commit(); // so the user doesn't loose any previous budffer edits.


                IsDialogOpen = true;

                using (SelectFormatBufferDialog dlg = new SelectFormatBufferDialog())
                {
                    //titlebar shows this hostname
                    dlg.DisplayTitle = string.Format(EZBuilderView.Resources.EZBuilderView.SelectOutputDataDialogTitle, mEasyBuilderSystem.InSight.Sensor.HostName);

                    dlg.Setup(FormatElement.Converter(mEasyBuilderSystem.InSight.Results, mOutputTags));
                    mEasyBuilderSystem.Display.OpenDialog(dlg, true, true); // Shows the dialog asynchronously modal

                    if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK && dlg.SelectedFormatStrings.Count > 0)
                    {
                        // mark dirty if any changes were committed.
                        Dirty = true;
                        mFormatOutputBufferController.OnAdd(dlg.SelectedFormatStrings);
                    }
                }
            }
            finally
            {
                if (!lstFormatOutputItems.IsDisposed)
                {
                    lstFormatOutputItems.EndEdit();
                }
            }
            // Focus returns here after the dialog whether or not it was cancelled; an exception
            // thrown above skips this line.
            this.Focus();
        }

        private void btnFormatOutputRemove_Click(object sender, System.EventArgs e)
        {
            RemoveFromFormatOutput();
        }

        /// <summary>
        /// Shared by the Remove button and the Delete key. The control is marked dirty even when
        /// nothing is selected, because the controller decides what gets removed.
        /// </summary>
        private void RemoveFromFormatOutput()
        {
            // mark dirty if any changes were committed.
            Dirty = true;
            mFormatOutputBufferController.OnRemove();
        }

        private void btnFormatOutputMoveUp_Click(object sender, System.EventArgs e)
        {
            // mark dirty if any changes were committed.
            Dirty = true;
            mFormatOutputBufferController.OnMoveUp();
        }

        private void btnFormatOutputMoveDown_Click(object sender, System.EventArgs e)
        {
            // mark dirty if any changes were committed.
            Dirty = true;
            mFormatOutputBufferController.OnMoveDown();
        }

        /// <summary>
        /// A type change, especially to or from Bit, moves the addresses of later elements, so a
        /// recompute is scheduled after the controller applies it.
        /// </summary>
        private void cboDataType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            Dirty = true;
            mFormatOutputBufferController.OnDataTypeChanged(ConvertIndexToDataType(this.cboDataType.SelectedIndex));
            RecomputeRegisters();
        }

        /// <summary>
        /// Converts the box value into the controller's units: Word format doubles it to bytes, so
        /// 3 words become 6, while Bit and Byte pass it unchanged. The resize is scheduled to shift
        /// the later addresses.
        /// </summary>
        private void updSize_ValueChanged(object sender, System.EventArgs e)
        {
            Dirty = true;
            int newElementSize;
            switch (mFormatOutputBuffer.DataFormat)
            {
                case ProtocolDataFormat.Word:
                    {
                        newElementSize = (int)updSize.Value * 2; break;
                    }
                case ProtocolDataFormat.Bit:
                    {
                        newElementSize = (int)updSize.Value; break;
                    }
                case ProtocolDataFormat.Byte:
                default:
                    {
                        newElementSize = (int)updSize.Value; break;
                    }
            }
            mFormatOutputBufferController.OnSizeChanged(newElementSize);
            RecomputeRegisters();
        }

        /// <summary>
        /// Runs on every loss of focus, so tabbing out of the size box marks the control dirty and
        /// resends the size even when it has not changed.
        /// </summary>
        private void updSize_Leave(object sender, System.EventArgs e)
        {
            Dirty = true;
            int newElementSize;
            switch (mFormatOutputBuffer.DataFormat)
            {
                case ProtocolDataFormat.Word:
                    {
                        newElementSize = (int)updSize.Value * 2; break;
                    }
                case ProtocolDataFormat.Bit:
                    {
                        newElementSize = (int)updSize.Value; break;
                    }
                case ProtocolDataFormat.Byte:
                default:
                    {
                        newElementSize = (int)updSize.Value; break;
                    }
            }
            mFormatOutputBufferController.OnSizeChanged(newElementSize);
            RecomputeRegisters();
        }

        /// <summary>
        /// Only user toggles reach this handler, because the setters and Init detach it. The new
        /// order goes straight into the buffer rather than through the controller.
        /// </summary>
        private void chkHighByteLowByte_CheckedChanged(object sender, EventArgs e)
        {
            if (mFormatOutputBuffer != null)
            {
                Cognex.InSight.Controls.UI.CheckBox checkBox = sender as Cognex.InSight.Controls.UI.CheckBox;
                if (checkBox != null)
                {
                    Dirty = true; // update dirty state
                    mFormatOutputBuffer.HighByteFirst = checkBox.Checked;
                }
            }
        }

        private void chkHighWordLowWord_CheckedChanged(object sender, EventArgs e)
        {
            if (mFormatOutputBuffer != null)
            {
                Cognex.InSight.Controls.UI.CheckBox checkBox = sender as Cognex.InSight.Controls.UI.CheckBox;
                if (checkBox != null)
                {
                    Dirty = true; // update dirty state
                    mFormatOutputBuffer.HighWordFirst = checkBox.Checked;
                }
            }
        }

        protected override void OnInSightStateChanged(System.EventArgs e)
        {
            mFormatOutputBufferController.OnInSightStateChanged();
        }

        /// <summary>
        /// Pending edits are committed before the controller resets; the control is not marked
        /// dirty here.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            this.Commit();
            mFormatOutputBufferController.OnReset();
        }

        #endregion Events

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete removes the selected items unless the size box is being edited, and the key is
            // still passed on to the base class.
            if (keyData == Keys.Delete && !updSize.ContainsFocus)
            {
                RemoveFromFormatOutput();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region IHaveLayoutConstraints
        /// <summary>
        /// Asks the layout host to autosize this control's buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints()
            {
                ButtonsShouldAutosize = true,
            };
        }
        #endregion

        #region Dispose Method

        /// <summary>
        /// InternalDispose runs while the grid still exists, before base.Dispose tears down the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InternalDispose();
                if (
          components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose Method

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatOutputBufferControl));
            this.chkOutputHighWordFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkOutputHighByteFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.txtMessageSize = new Cognex.InSight.Controls.UI.TextBox();
            this.lblMessageSize = new Cognex.InSight.Controls.UI.Label();
            this.cboDataType = new Cognex.InSight.Controls.UI.DropDownList();
            this.updSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.btnFormatOutputRemove = new Cognex.InSight.Controls.UI.Button();
            this.lblDataType = new Cognex.InSight.Controls.UI.Label();
            this.btnFormatOutputDataAdd = new Cognex.InSight.Controls.UI.Button();
            this.lblSize = new Cognex.InSight.Controls.UI.Label();
            this.btnFormatOutputMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnFormatOutputMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnReset = new Cognex.InSight.Controls.UI.Button();
            this.lstFormatOutputItems = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtBufferDisplay = new Cognex.InSight.Controls.UI.RichTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighWordFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighByteFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOutputHighWordFirst
            // 
            resources.ApplyResources(this.chkOutputHighWordFirst, "chkOutputHighWordFirst");
            this.chkOutputHighWordFirst.Name = "chkOutputHighWordFirst";
            this.chkOutputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
            // 
            // chkOutputHighByteFirst
            // 
            resources.ApplyResources(this.chkOutputHighByteFirst, "chkOutputHighByteFirst");
            this.chkOutputHighByteFirst.Name = "chkOutputHighByteFirst";
            this.chkOutputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
            // 
            // txtMessageSize
            // 
            resources.ApplyResources(this.txtMessageSize, "txtMessageSize");
            this.txtMessageSize.Name = "txtMessageSize";
            this.txtMessageSize.ReadOnly = true;
            this.txtMessageSize.RootElement.MinSize = new System.Drawing.Size(32, 20);
            this.txtMessageSize.TabStop = false;
            this.txtMessageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMessageSize
            // 
            resources.ApplyResources(this.lblMessageSize, "lblMessageSize");
            this.lblMessageSize.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageSize.Name = "lblMessageSize";
            // 
            // cboDataType
            // 
            resources.ApplyResources(this.cboDataType, "cboDataType");
            this.cboDataType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
            this.cboDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.cboDataType.SelectedTextValue = null;
            this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
            // 
            // updSize
            // 
            resources.ApplyResources(this.updSize, "updSize");
            this.updSize.AutoCommitOnTextChanged = false;
            this.updSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.updSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updSize.Name = "updSize";
            this.updSize.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.updSize.TabStop = false;
            this.updSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updSize.ValueChanged += new System.EventHandler(this.updSize_ValueChanged);
            this.updSize.Leave += new System.EventHandler(this.updSize_Leave);
            // 
            // btnFormatOutputRemove
            // 
            this.btnFormatOutputRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputRemove, "btnFormatOutputRemove");
            this.btnFormatOutputRemove.Name = "btnFormatOutputRemove";
            this.btnFormatOutputRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputRemove.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFormatOutputRemove.RootElement.Padding")));
            this.btnFormatOutputRemove.Click += new System.EventHandler(this.btnFormatOutputRemove_Click);
            // 
            // lblDataType
            // 
            resources.ApplyResources(this.lblDataType, "lblDataType");
            this.lblDataType.BackColor = System.Drawing.Color.Transparent;
            this.lblDataType.Name = "lblDataType";
            // 
            // btnFormatOutputDataAdd
            // 
            this.btnFormatOutputDataAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputDataAdd, "btnFormatOutputDataAdd");
            this.btnFormatOutputDataAdd.Name = "btnFormatOutputDataAdd";
            this.btnFormatOutputDataAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputDataAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFormatOutputDataAdd.RootElement.Padding")));
            this.btnFormatOutputDataAdd.Click += new System.EventHandler(this.btnFormatOutputDataAdd_Click);
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSize.Name = "lblSize";
            // 
            // btnFormatOutputMoveDown
            // 
            this.btnFormatOutputMoveDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveDown, "btnFormatOutputMoveDown");
            this.btnFormatOutputMoveDown.Name = "btnFormatOutputMoveDown";
            this.btnFormatOutputMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveDown.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFormatOutputMoveDown.RootElement.Padding")));
            this.btnFormatOutputMoveDown.Click += new System.EventHandler(this.btnFormatOutputMoveDown_Click);
            // 
            // btnFormatOutputMoveUp
            // 
            this.btnFormatOutputMoveUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveUp, "btnFormatOutputMoveUp");
            this.btnFormatOutputMoveUp.Name = "btnFormatOutputMoveUp";
            this.btnFormatOutputMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveUp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnFormatOutputMoveUp.RootElement.Padding")));
            this.btnFormatOutputMoveUp.Click += new System.EventHandler(this.btnFormatOutputMoveUp_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnReset.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnReset.RootElement.Padding")));
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lstFormatOutputItems
            // 
            resources.ApplyResources(this.lstFormatOutputItems, "lstFormatOutputItems");
            this.lstFormatOutputItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstFormatOutputItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstFormatOutputItems.Name = "lstFormatOutputItems";
            this.tableLayoutPanel1.SetRowSpan(this.lstFormatOutputItems, 8);
            this.lstFormatOutputItems.ShowCellToolTips = false;
            this.lstFormatOutputItems.ShowNoDataText = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtBufferDisplay, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstFormatOutputItems, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDataType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboDataType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkOutputHighWordFirst, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkOutputHighByteFirst, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.updSize, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtBufferDisplay
            // 
            resources.ApplyResources(this.txtBufferDisplay, "txtBufferDisplay");
            this.txtBufferDisplay.HideSelection = true;
            this.txtBufferDisplay.Name = "txtBufferDisplay";
            this.txtBufferDisplay.ReadOnly = true;
            this.tableLayoutPanel1.SetRowSpan(this.txtBufferDisplay, 8);
            this.txtBufferDisplay.SelectionFont = new System.Drawing.Font("Courier New", 9F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputDataAdd, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMessageSize, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnReset, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMessageSize, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputRemove, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputMoveUp, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputMoveDown, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FormatOutputBufferControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormatOutputBufferControl";
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighWordFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighByteFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.CheckBox chkOutputHighWordFirst;
        private Cognex.InSight.Controls.UI.CheckBox chkOutputHighByteFirst;
        private Cognex.InSight.Controls.UI.TextBox txtMessageSize;
        private Cognex.InSight.Controls.UI.Label lblMessageSize;
        private Cognex.InSight.Controls.UI.DropDownList cboDataType;
        private Cognex.InSight.Controls.UI.NumericEdit updSize;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputRemove;
        private Cognex.InSight.Controls.UI.Label lblDataType;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputDataAdd;
        private Cognex.InSight.Controls.UI.Label lblSize;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputMoveDown;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputMoveUp;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Cognex.InSight.Controls.UI.Button btnReset;
        private Cognex.InSight.Controls.UI.GridView lstFormatOutputItems;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.RichTextBox txtBufferDisplay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        #endregion Windows Form Designer generated code

        #region Instance Data

        /// <summary>
        /// Holds the editing logic; created in the constructor with this control as its view.
        /// </summary>
        readonly EasyBuilderFormatOutputBufferController mFormatOutputBufferController;
        /// <summary>
        /// The filtered list set through SupportedDataTypes; drop-down position i maps to entry i.
        /// </summary>
        FormatInputOutputBufferDataType[] mSupportedDataTypes;
        /// <summary>
        /// The display strings matching mSupportedDataTypes position by position.
        /// </summary>
        string[] mSupportedDataTypeStrings;
        /// <summary>
        /// The buffer being edited; null until FormatOutputBuffer is set.
        /// </summary>
        IFormatIOBuffer mFormatOutputBuffer;
        string mAddressColumnText = EZBuilderView.Resources.EZBuilderView.StartingAddress;
        /// <summary>
        /// The elements last passed to SetItems, aligned by index with formatOutputItems; read by
        /// UpdateDataFormat and by the CheckElements call in TotalSize.
        /// </summary>
        List<FormatBufferElement> mElements = new List<FormatBufferElement>();
        /// <summary>
        /// The last total reported by the controller, in the buffer's DataFormat units, and the
        /// number shown in txtMessageSize.
        /// </summary>
        int mTotalSize = 0;
        bool mBitDataTypeNotEnabled;
        /// <summary>
        /// The tags that may go into this buffer, rebuilt by AssembleTags.
        /// </summary>
        List<SolmetorSymbolicTag> mOutputTags = new List<SolmetorSymbolicTag>();
        /// <summary>
        /// The grid's binding source; each row's Tag normally holds its FormatBufferElement, and
        /// rows without one get no address.
        /// </summary>
        private BindingList<FormatIODataItem> formatOutputItems = new BindingList<FormatIODataItem>();
        /// <summary>
        /// Created on the first RecomputeRegisters call and disposed in InternalDispose.
        /// </summary>
        Timer mRecomputeRegistersDebounceTimer;
        bool mDirty = false;
        /// <summary>
        /// Starts true and changes only through the explicit EndianEnabled property.
        /// </summary>
        bool mEndianEnabled = true;

        #endregion // Instance Data
    }
}
