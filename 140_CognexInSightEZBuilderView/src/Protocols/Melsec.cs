/*
 * Connects an SLMP/MC protocol block in the spreadsheet to its settings editor. The constructor
 * finds the tagged cells, the properties read and write those cells through the EasyBuilder
 * system, and GetEditControls builds a settings panel plus an input grid and an output grid.
 * Setting SourceAddress or DestinationAddress parses the text with a device of the current
 * controller type. That moves the grid's first register and address format, and then sets the data
 * type, which enables or disables the grid and limits the buffer size. Controller type, both
 * addresses and both data types are cached in fields, and Restore sets the controller type before
 * the addresses.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Protocols;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class Melsec : MelvirixRobotProtocolBase, IMelsecSettingsProtocol
	{
		private FormatOutputBufferControl mOutputBufferCtl = null;
		private FormatInputBufferControl mInputBufferCtl = null;
		private MelsecSettingsControl mMelsecSettingsCtl = null;

        /// <summary>
        /// Created once in the constructor, so grids built by a later GetEditControls call are
        /// handed these same buffer objects.
        /// </summary>
        private readonly MelsecIOBuffer mInputBuffer = null;
        private readonly MelsecIOBuffer mOutputBuffer = null;

        /// <summary>
        /// Each location starts as Invalid and is replaced by the constructor's tag lookup;
        /// ControllerType checks IsValid before it touches its cell.
        /// </summary>
        private SolmetorCellLocation mControllerTypeLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mIpAddressLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mPortLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mTimeoutLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mSourceAddressLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInputErrorLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mDestinationAddressLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mOutputErrorLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mFormatInputBufferLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mFormatOutputBufferLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Caches: -1 cast to the enum, or null, means not read yet or no valid address, and the
        /// address and controller getters go back to the cell while a cache holds that value.
        /// </summary>
        private SolmetorMCProtocolScannerControllerType mLastControllerType = (SolmetorMCProtocolScannerControllerType)(-1);
        private string mLastSourceAddr = null;
        private SolmetorMelsecDataFormat mSourceDataType = (SolmetorMelsecDataFormat)(-1);
        private string mLastDestAddr = null;
        private SolmetorMelsecDataFormat mDestinationDataType = (SolmetorMelsecDataFormat)(-1);

        /// <summary>
        /// Each tag lookup runs only here, so the cell locations stay fixed for the object's
        /// lifetime; the two buffers are built afterwards with this protocol passed to them.
        /// </summary>
        public Melsec(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) : base(easyBuilderSystem, cellRange, guid)
		{
            mControllerTypeLocation = this.FindTaggedLocation("ControllerType");
            mIpAddressLocation = this.FindTaggedLocation("IPAddress");
            mPortLocation = this.FindTaggedLocation("Port");
            mTimeoutLocation = this.FindTaggedLocation("Timeout");
            mSourceAddressLocation = this.FindTaggedLocation("SourceAddress");
            mInputErrorLocation = this.FindTaggedLocation("InputError");
            mDestinationAddressLocation = this.FindTaggedLocation("DestinationAddress");
            mOutputErrorLocation = this.FindTaggedLocation("OutputError");
            mFormatInputBufferLocation = this.FindTaggedLocation("FormatInputBuffer");
            mFormatOutputBufferLocation = this.FindTaggedLocation("FormatOutputBuffer");

            mInputBuffer = new MelsecIOBuffer(this);
            mOutputBuffer = new MelsecIOBuffer(this);
		}

        /// <summary>
        /// The same fixed text that MelsecMgr.BrowseName returns.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return "SLMP/MC Protocol";
            }
        }

		public override string DisplayName
		{
			get
			{
                return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Melsec;
            }
		}

		/// <summary>
		/// Each call builds new controls and overwrites the control fields, so the address and data
		/// type setters then act on the newest grids.
		/// </summary>
		public override List<Control> GetEditControls()
		{
			List<Control> Controls = new List<Control>();
            // One array instance is the starting type list for both grids; the data type setters
            // later give each grid its own list.
            FormatInputOutputBufferDataType[] SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter };

            mInputBufferCtl = new FormatInputBufferControl();
            mInputBufferCtl.ShowAddresses = true;
            mInputBufferCtl.AddressColumnText = EZBuilderView.Resources.EZBuilderView.DeviceAddress;
            mInputBufferCtl.FirstInputRegister = 0;
            // Until a valid address is set, addresses show as plain five-digit zero-padded
            // numbers, so register 7 appears as 00007.
            mInputBufferCtl.AddressFormat = "{0:d5}";
            mInputBufferCtl.EZSystem = mEasyBuilderSystem;
            mInputBufferCtl.FormatInputBuffer = mInputBuffer;
            mInputBufferCtl.SupportedDataTypes = SupportedDataTypes;
            mInputBufferCtl.Text = EZBuilderView.Resources.EZBuilderView.MCFormatInputData;
            // Both grids start disabled; only the data type setters enable them, and only for a
            // Bit or Word device.
            mInputBufferCtl.Enabled = false;
            Controls.Add(mInputBufferCtl);

            mOutputBufferCtl = new FormatOutputBufferControl();
            mOutputBufferCtl.ShowAddresses = true;
            mOutputBufferCtl.AddressColumnText = EZBuilderView.Resources.EZBuilderView.DeviceAddress;
            mOutputBufferCtl.FirstOutputRegister = 0;
            mOutputBufferCtl.AddressFormat = "{0:d5}";
            mOutputBufferCtl.EZSystem = mEasyBuilderSystem;
            mOutputBufferCtl.FormatOutputBuffer = mOutputBuffer;
            mOutputBufferCtl.SupportedDataTypes = SupportedDataTypes;
            mOutputBufferCtl.Text = EZBuilderView.Resources.EZBuilderView.MCFormatOutputData;
            mOutputBufferCtl.Enabled = false;
            Controls.Add(mOutputBufferCtl);

            // Created last because it needs the output grid, then inserted at index 0 so it comes
            // first in the returned list.
            mMelsecSettingsCtl = new MelsecSettingsControl();
            mMelsecSettingsCtl.ControllerTypeFilter = IsControllerTypeValid;
            mMelsecSettingsCtl.OutputBufferControl = mOutputBufferCtl;
            mMelsecSettingsCtl.Protocol = this;
            mMelsecSettingsCtl.InSight = EasyBuilderSystem.InSight;
            mMelsecSettingsCtl.Text = EZBuilderView.Resources.EZBuilderView.McProtocolSettings;
            Controls.Insert(0, mMelsecSettingsCtl);

            return Controls;
		}

        /// <summary>
        /// Writes the base properties, then a byte copy of the block's cell range under the MCTest
        /// key, then the six settings.
        /// </summary>
        public override void Save(Hashtable props)
        {
            base.Save(props);

            // Save the cell region for test purposes.
            byte[] bytes = EasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendCopy(base.CellRange);
            props[EZBuilderView.Resources.EZBuilderView.MCTest] = bytes;

            // Values are read through the properties, so they come from the cells, or the caches
            // for controller type and addresses, at the moment of saving.
            props[EZBuilderView.Resources.EZBuilderView.MCControllerType] = ControllerType;
            props[EZBuilderView.Resources.EZBuilderView.MCIpaddress] = IpAddress;
            props[EZBuilderView.Resources.EZBuilderView.MCPort] = Port;
            props[EZBuilderView.Resources.EZBuilderView.MCTimeout] = Timeout;
            props[EZBuilderView.Resources.EZBuilderView.MCSourceaddress] = SourceAddress;
            props[EZBuilderView.Resources.EZBuilderView.MCDestinationaddress] = DestinationAddress;

            InputBuffer.RestoreAllInputs();
        }

        /// <summary>
        /// The base inputs go into the table first, then the input buffer adds its own entries to
        /// the same table.
        /// </summary>
        public override void GetInputs(Hashtable table)
        {
            base.GetInputs(table);
            InputBuffer.GetInputs(table);
        }

        public override void Initialize()
        {
            base.Initialize();

            // Without a system, nothing is done beyond the base initialisation.
            if (mEasyBuilderSystem == null)
                return;

            // The output buffer is reset to one Range3 element at the job's inspections location,
            // or to an empty list when that location is invalid, replacing any elements it held.
            SolmetorCellLocation inspectionsLocation = mEasyBuilderSystem.JobPassFail.InspectionsLocation;
            List<FormatBufferElement> elements = new List<FormatBufferElement>();
            if (inspectionsLocation.IsValid)
            {
                elements.Add(new FormatBufferElement(FormatInputOutputBufferDataType.Range3, inspectionsLocation.ToString(), mEasyBuilderSystem.Display.SheetContext));
            }

            mOutputBuffer.FormatBufferElements = elements;
        }

        public override void Restore(Hashtable props)
        {
            base.Restore(props);

            if (mEasyBuilderSystem == null)
                return;

            // Each value is applied only if it was stored with the expected type, so a missing key
            // or a value of another type leaves that cell unchanged. ControllerType comes first
            // because the address setters parse with the current controller type.
            if (props[EZBuilderView.Resources.EZBuilderView.MCControllerType] is SolmetorMCProtocolScannerControllerType)
                ControllerType = (SolmetorMCProtocolScannerControllerType)props[EZBuilderView.Resources.EZBuilderView.MCControllerType];
            if (props[EZBuilderView.Resources.EZBuilderView.MCIpaddress] is string)
                IpAddress = (string)props[EZBuilderView.Resources.EZBuilderView.MCIpaddress];
            if (props[EZBuilderView.Resources.EZBuilderView.MCPort] is int)
                Port = (int)props[EZBuilderView.Resources.EZBuilderView.MCPort];
            if (props[EZBuilderView.Resources.EZBuilderView.MCTimeout] is int)
                Timeout = (int)props[EZBuilderView.Resources.EZBuilderView.MCTimeout];
            if (props[EZBuilderView.Resources.EZBuilderView.MCSourceaddress] is string)
                SourceAddress = (string)props[EZBuilderView.Resources.EZBuilderView.MCSourceaddress];
            if (props[EZBuilderView.Resources.EZBuilderView.MCDestinationaddress] is string)
                DestinationAddress = (string)props[EZBuilderView.Resources.EZBuilderView.MCDestinationaddress];
        }

        public EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
        }

		public IFormatIOBuffer InputBuffer
		{
			get { return mInputBuffer; }
		}

		public IFormatIOBuffer OutputBuffer
		{
			get { return mOutputBuffer; }
		}

        public SolmetorMCProtocolScannerControllerType ControllerType
        {
            get
            {
                // With no controller type cell, the getter reports IQRQLSeries and caches nothing.
                if (mControllerTypeLocation.IsValid)
                {
                    // The list box is read only while the cache holds -1; after that the cached
                    // value is returned until the setter stores a new one. A list value outside
                    // the four cases leaves the cache at -1, so -1 is returned and the cell is
                    // read again on the next call.
                    if (mLastControllerType == (SolmetorMCProtocolScannerControllerType)(-1))
                    {
                        switch ((ControllerTypeArgValue)mEasyBuilderSystem.GetCellListBox(mControllerTypeLocation))
                        {
                            case ControllerTypeArgValue.FX:
                                mLastControllerType = SolmetorMCProtocolScannerControllerType.FXSeries;
                                break;

                            case ControllerTypeArgValue.iQ_F:
                                mLastControllerType = SolmetorMCProtocolScannerControllerType.IQFSeries;
                                break;

                            case ControllerTypeArgValue.iQ_RQL:
                                mLastControllerType = SolmetorMCProtocolScannerControllerType.IQRQLSeries;
                                break;

                            case ControllerTypeArgValue.CR800:
                                mLastControllerType = SolmetorMCProtocolScannerControllerType.CR800DSeries;
                                break;
                        }
                    }

                    return mLastControllerType;
                }

                return SolmetorMCProtocolScannerControllerType.IQRQLSeries;
            }

            set
            {
                if (mControllerTypeLocation.IsValid)
                {
                    // List indexes used here: IQRQL 0, FX 1, iQ-F 2, CR800 3; a value outside
                    // these four writes index 0.
                    int eListIndex = 0;
                    switch (value)
                    {
                        case SolmetorMCProtocolScannerControllerType.FXSeries:
                            eListIndex = 1;
                            break;

                        case SolmetorMCProtocolScannerControllerType.IQFSeries:
                            eListIndex = 2;
                            break;

                        case SolmetorMCProtocolScannerControllerType.IQRQLSeries:
                            eListIndex = 0;
                            break;

                        case SolmetorMCProtocolScannerControllerType.CR800DSeries:
                            eListIndex = 3;
                            break;
                    }

                    mEasyBuilderSystem.SetCellListBox(mControllerTypeLocation, eListIndex);
                    // Cached before the addresses are re-applied, so the devices built in the
                    // address setters use the new type.
                    mLastControllerType = value;

                    // The self-assignments re-run the setters. Each rewrites its cell with the
                    // cached text and parses it again under the new controller type, which updates
                    // grid numbering, address format, data type and byte limits. Destination runs
                    // before source.
                    DestinationAddress = DestinationAddress;
                    SourceAddress = SourceAddress;

                    mEasyBuilderSystem.UpdateResults();
                }
            }
        }

        public string IpAddress
        {
            get
            {
                // Read from the cell on every access, unlike the two addresses, which are cached.
                return mEasyBuilderSystem.GetCellEditString(mIpAddressLocation);
            }

            set
            {
                // Unlike Port and Timeout, this setter calls UpdateResults after writing.
                mEasyBuilderSystem.SetCellEditString(mIpAddressLocation, value);
                mEasyBuilderSystem.UpdateResults();
            }
        }

        public int Port
        {
            get
            {
                return mEasyBuilderSystem.GetCellEditInt(mPortLocation, 0);
            }

            set
            {
                mEasyBuilderSystem.SetCellEditInt(mPortLocation, value, true);
            }
        }

        public int Timeout
        {
            get
            {
                return mEasyBuilderSystem.GetCellEditInt(mTimeoutLocation, 0);
            }

            set
            {
                mEasyBuilderSystem.SetCellEditInt(mTimeoutLocation, value, true);
            }
        }

        public string SourceAddress
        {
            get
            {
                // The cell is read only while the cache is null; any non-null value read from it
                // is kept until the setter replaces it.
                if (mLastSourceAddr == null)
                {
                    mLastSourceAddr = mEasyBuilderSystem.GetCellEditString(mSourceAddressLocation);
                }

                return mLastSourceAddr;
            }

            set
            {
                mEasyBuilderSystem.SetCellEditString(mSourceAddressLocation, value);

                // Cached before parsing, so the getter returns the new text even when it is not a
                // valid address.
                mLastSourceAddr = value;

                // Parsed with a device for the current ControllerType, so the same text can be
                // valid for one controller and invalid for another.
                SolmetorMelsecDevice device = new SolmetorMelsecDevice(ControllerType);
                device.FullAddress = value;
                if (device.ValidAddress)
                {
                    if (mInputBufferCtl != null)
                    {
                        // Grid numbering starts at the parsed register and the format puts the
                        // device code in front. For example, with code prefix X, register 100 in
                        // Decimal units shows as X00100 and register 255 in Hex shows as X00ff.
                        mInputBufferCtl.FirstInputRegister = device.AddressInt;

                        switch (device.Units)
                        {
                            case SolmetorMelsecAddressUnits.Decimal:
                                mInputBufferCtl.AddressFormat = device.Code + "{0:d5}";
                                break;

                            case SolmetorMelsecAddressUnits.Hex:
                                mInputBufferCtl.AddressFormat = device.Code + "{0:x4}";
                                break;

                            case SolmetorMelsecAddressUnits.Octal:
                                mInputBufferCtl.AddressFormat = device.Code + "{0:o6}";
                                break;
                        }
                    }

                    // Set outside the null check, so the data type is recorded even before any
                    // edit controls exist.
                    SourceDataType = device.Format;
                }
                else
                {
                    if (mInputBufferCtl != null)
                    {
                        // Invalid text resets numbering to 0 with the plain five-digit format, and
                        // the -1 data type then disables the grid.
                        mInputBufferCtl.FirstInputRegister = 0;
                        mInputBufferCtl.AddressFormat = "{0:d5}";
                    }

                    SourceDataType = (SolmetorMelsecDataFormat)(-1);
                }
            }
        }

        public SolmetorMelsecDataFormat SourceDataType
        {
            get
            {
                return mSourceDataType;
            }

            set
            {
                // Stored before the grid check, so the value is kept even when there is no grid.
                mSourceDataType = value;

                // The grid is reconfigured only after GetEditControls has built it. This block
                // also reads mMelsecSettingsCtl.ControllerType, so it relies on GetEditControls
                // having created the settings control as well.
                if (mInputBufferCtl != null)
                {
                    FormatInputOutputBufferDataType[] SupportedDataTypes;

                    if (mSourceDataType != (SolmetorMelsecDataFormat)(-1))
                    {
                        switch (value)
                        {
                            // Bit devices allow only constant items with bit packing, limited to
                            // 32 bytes on FX or 988 on other controllers.
                            case SolmetorMelsecDataFormat.Bit:
                                mInputBufferCtl.Enabled = true;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst };
                                mInputBuffer.SetDataFormat(ProtocolDataFormat.Bit);
                                mInputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 32 : 988); // remaining bytes
                                break;

                            // Word devices allow all six item types in binary format, limited to
                            // 128 bytes on FX or 1920 otherwise, which is 960 words of 2 bytes.
                            case SolmetorMelsecDataFormat.Word:
                                mInputBufferCtl.Enabled = true;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                             FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                             FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                                mInputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                                mInputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                                break;

                            // Any other format, and the -1 case below, keep the grid disabled but
                            // still apply the same types and limits as Word.
                            default:
                                mInputBufferCtl.Enabled = false;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                             FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                             FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                                mInputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                                mInputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                                break;
                        }
                    }
                    else
                    {
                        mInputBufferCtl.Enabled = false;
                        SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                     FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                     FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                        mInputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                        mInputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                    }

                    mInputBufferCtl.SupportedDataTypes = SupportedDataTypes;
                    mInputBufferCtl.UpdateDataFormat();
                }
            }
        }

        public string DestinationAddress
        {
            get
            {
                // Cached in the same way as SourceAddress: the cell is read only while the cache
                // is null.
                if (mLastDestAddr == null)
                {
                    mLastDestAddr = mEasyBuilderSystem.GetCellEditString(mDestinationAddressLocation);
                }

                return mLastDestAddr;
            }

            set
            {
                mEasyBuilderSystem.SetCellEditString(mDestinationAddressLocation, value);

                mLastDestAddr = value;

                // Parsed in the same way as SourceAddress, but the result drives the output grid
                // and DestinationDataType.
                SolmetorMelsecDevice device = new SolmetorMelsecDevice(ControllerType);
                device.FullAddress = value;
                if (device.ValidAddress)
                {
                    if (mOutputBufferCtl != null)
                    {
                        mOutputBufferCtl.FirstOutputRegister = device.AddressInt;

                        switch (device.Units)
                        {
                            case SolmetorMelsecAddressUnits.Decimal:
                                mOutputBufferCtl.AddressFormat = device.Code + "{0:d5}";
                                break;

                            case SolmetorMelsecAddressUnits.Hex:
                                mOutputBufferCtl.AddressFormat = device.Code + "{0:x4}";
                                break;

                            case SolmetorMelsecAddressUnits.Octal:
                                mOutputBufferCtl.AddressFormat = device.Code + "{0:o6}";
                                break;
                        }
                    }

                    DestinationDataType = device.Format;
                }
                else
                {
                    if (mOutputBufferCtl != null)
                    {
                        mOutputBufferCtl.FirstOutputRegister = 0;
                        mOutputBufferCtl.AddressFormat = "{0:d5}";
                    }

                    DestinationDataType = (SolmetorMelsecDataFormat)(-1);
                }
            }
        }

        public SolmetorMelsecDataFormat DestinationDataType
        {
            get
            {
                return mDestinationDataType;
            }

            set
            {
                mDestinationDataType = value;

                if (mOutputBufferCtl != null)
                {
                    FormatInputOutputBufferDataType[] SupportedDataTypes;

                    if (mDestinationDataType != (SolmetorMelsecDataFormat)(-1))
                    {
                        switch (value)
                        {
                            case SolmetorMelsecDataFormat.Bit:
                                mOutputBufferCtl.Enabled = true;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst };
                                mOutputBuffer.SetDataFormat(ProtocolDataFormat.Bit);
                                // Bit output on FX is limited to 20 bytes, below the 32 allowed
                                // for input; other controllers get 988 in both directions.
                                mOutputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 20 : 988); // remaining bytes
                                break;

                            case SolmetorMelsecDataFormat.Word:
                                mOutputBufferCtl.Enabled = true;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                             FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                             FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                                mOutputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                                mOutputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                                break;

                            default:
                                mOutputBufferCtl.Enabled = false;
                                SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                             FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                             FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                                mOutputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                                mOutputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                                break;
                        }
                    }
                    else
                    {
                        mOutputBufferCtl.Enabled = false;
                        SupportedDataTypes = new FormatInputOutputBufferDataType[] { FormatInputOutputBufferDataType.CustomConst, FormatInputOutputBufferDataType.TextFormatter, 
                                                                                     FormatInputOutputBufferDataType.Range3, FormatInputOutputBufferDataType.CustomEnumerable, 
                                                                                     FormatInputOutputBufferDataType.Range, FormatInputOutputBufferDataType.RangeCustomEnumerable };
                        mOutputBuffer.SetDataFormat(ProtocolDataFormat.Binary);
                        mOutputBuffer.SetMaxBytes(mMelsecSettingsCtl.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? 128 : 1920); // Because of all of the different modes (0-960 words), just use the largest amount.
                    }

                    mOutputBufferCtl.SupportedDataTypes = SupportedDataTypes;
                    mOutputBufferCtl.UpdateDataFormat();
                    // Only the output side checks its existing items against the new type list
                    // after a change.
                    mOutputBufferCtl.ValidateBufferItemDataTypes();
                }
            }
        }

        public SolmetorCellLocation PortLocation
        {
            get
            {
                return mPortLocation;
            }
        }

        public SolmetorCellLocation TimeoutLocation
        {
            get
            {
                return mTimeoutLocation;
            }
        }

        public SolmetorCellLocation FormatInputBufferLocation
        {
            get
            {
                return mFormatInputBufferLocation;
            }
        }

        public SolmetorCellLocation FormatOutputBufferLocation
        {
            get
            {
                return mFormatOutputBufferLocation;
            }
        }

        public String InputError
        {
            get
            {
                // Read from the error cell on every access, with no caching.
                return mEasyBuilderSystem.GetCellString(mInputErrorLocation);
            }
        }

        public String OutputError
        {
            get
            {
                return mEasyBuilderSystem.GetCellString(mOutputErrorLocation);
            }
        }
	}
}
