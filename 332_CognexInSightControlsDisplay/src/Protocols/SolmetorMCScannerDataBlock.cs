/*
 * Models one MC scanner data block: its name, its description, the device types it accepts, and
 * the selected device with its offset and length. Initialize picks the name and description from
 * the block name. It then builds the supported types, always starting with None and filtering the
 * rest by controller support and data format. The selected device starts as None, and the length
 * starts at MinLength. Offset, units, format and the device type are all read from and written to
 * that one selected device. The length limits depend on the block name, the controller type and
 * the device's format.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Protocols
{
    public class SolmetorMCScannerDataBlock : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// The Offset setter throws for values outside this range; 65535 matches the row editor's
        /// 0xFFFF limit.
        /// </summary>
        public const int MinOffset = 0;
        public const int MaxOffset = 65535;

        /// <summary>
        /// Unlike the block name this can change later; its setter passes the new value on to the
        /// selected device, and MaxLength also reads it.
        /// </summary>
        private SolmetorMCProtocolScannerControllerType mControllerType;

        private readonly MCScannerDataBlockName mBlockName;
        private string mName;
        private SolmetorMelsecDevice mSelectedDevice;
        private string mDescription;
        private SolmetorMelsecDeviceType[] mSupportedDeviceTypes;
        private int mLength;

        public SolmetorMCScannerDataBlock(SolmetorMCProtocolScannerControllerType controllerType, MCScannerDataBlockName name)
        {
            mControllerType = controllerType;
            mBlockName = name;
            Initialize();
        }
        
        #region ScannerDataBlock Initialization ...
        private void Initialize()
        {
            // Candidate types; those that pass the filters below keep this order in
            // SupportedDeviceTypes, after None.
            var supportedDeviceTypes = new List<SolmetorMelsecDeviceType>
                                           {
                                               SolmetorMelsecDeviceType.InputRelay,
                                               SolmetorMelsecDeviceType.OutputRelay,
                                               SolmetorMelsecDeviceType.InternalRelay,
                                               SolmetorMelsecDeviceType.LatchRelay,
                                               SolmetorMelsecDeviceType.Annunciator,
                                               SolmetorMelsecDeviceType.LinkRelay,
                                               SolmetorMelsecDeviceType.DataRegister,
                                               SolmetorMelsecDeviceType.LinkRegister,
                                               SolmetorMelsecDeviceType.FileBlockRegister,
                                               SolmetorMelsecDeviceType.FileRegister,
                                               SolmetorMelsecDeviceType.ExtensionRegister,
                                               SolmetorMelsecDeviceType.StateRelay,
                                               SolmetorMelsecDeviceType.TimerValue,
                                               SolmetorMelsecDeviceType.CounterValue
                                           };

            // Set for PLCInput, PLCOutput, Command and CommandResult; Control and Status keep it
            // false.
            var restrictReadWrite = false;

            // There is no default branch, so a block name not listed leaves mName and mDescription
            // null.
            switch (mBlockName)
            {
                case MCScannerDataBlockName.Control:
                    mDescription = InSightDisplay.MCProtocolScanner_ControlDescription;
                    mName = InSightDisplay.MCProtocolScanner_Control;
                    break;

                case MCScannerDataBlockName.Status:
                    mDescription = InSightDisplay.MCProtocolScanner_StatusDescription;
                    mName = InSightDisplay.MCProtocolScanner_Status;
                    break;

                case MCScannerDataBlockName.PLCInput:
                    mDescription = InSightDisplay.MCProtocolScanner_PLCInputDescription;
                    mName = InSightDisplay.MCProtocolScanner_PLCInput;
                    restrictReadWrite = true;
                    break;

                case MCScannerDataBlockName.PLCOutput:
                    mDescription = InSightDisplay.MCProtocolScanner_PLCOutputDescription;
                    mName = InSightDisplay.MCProtocolScanner_PLCOutput;
                    restrictReadWrite = true;
                    break;

                case MCScannerDataBlockName.Command:
                    mDescription = InSightDisplay.MCProtocolScanner_CommandDescription;
                    mName = InSightDisplay.MCProtocolScanner_Command;
                    restrictReadWrite = true;
                    break;

                case MCScannerDataBlockName.CommandResult:
                    mDescription = InSightDisplay.MCProtocolScanner_CommandResultDescription;
                    mName = InSightDisplay.MCProtocolScanner_CommandResult;
                    restrictReadWrite = true;
                    break;
            }

            // A scratch device whose Type is switched to each candidate so that Format can be read
            // for that type.
            var scannerDevice = new SolmetorMelsecDevice(mControllerType);
            // None goes first, so index 0 of the row's drop-down always means no device.
            var newSupportedDeviceTypes = new List<SolmetorMelsecDeviceType>() { SolmetorMelsecDeviceType.None };
            foreach (var deviceType in supportedDeviceTypes)
            {
                if (SolmetorMelsecDevice.IsSupportedDevice(mControllerType, deviceType))
                {
                    scannerDevice.Type = deviceType;
                    // Control and Status drop CounterValue and TimerValue.
                    if (!restrictReadWrite && (deviceType == SolmetorMelsecDeviceType.CounterValue || deviceType == SolmetorMelsecDeviceType.TimerValue))
                    {
                        // the CounterValue and the TimerValue will report back zero (0) if read/write in one command.
                        continue;
                    }

                    // Restricted blocks keep only word-format devices; a bit-format device is
                    // skipped for PLCInput, PLCOutput, Command and CommandResult.
                    if (restrictReadWrite && scannerDevice.Format != SolmetorMelsecDataFormat.Word)
                    {
                        // The PLC Input and PLC Output devices must support read and write in one command.
                        continue;
                    }
                    newSupportedDeviceTypes.Add(deviceType);
                }
            }

            mSupportedDeviceTypes = newSupportedDeviceTypes.ToArray();

            // ClampAddressInt is turned on for the selected device, which starts with no device
            // type.
            mSelectedDevice = new SolmetorMelsecDevice(mControllerType, SolmetorMelsecDeviceType.None)
                                  {
                                      ClampAddressInt = true
                                  };

            // MinLength depends only on the block name, so a PLCOutput block starts with a length
            // of 5.
            mLength = MinLength;
        }
        
        public SolmetorMCProtocolScannerControllerType ControllerType
        {
            get { return mControllerType; }
            set
            {
                mControllerType = value;
                mSelectedDevice.ControllerType = mControllerType;
            }
        }

        public string Name
        {
            get { return mName; }
        }

        public MCScannerDataBlockName BlockName
        {
            get { return mBlockName; }
        }

        // General setting for the device type
        public SolmetorMelsecDeviceType SelectedDeviceType
        {
            get
            {
                if (mSelectedDevice != null) { return mSelectedDevice.Type; }
                throw new NullReferenceException();
            }
            set
            {
                // Instead of setting Type, a non-None value rebuilds FullAddress from the first
                // word of the new device's FullName followed by the current address text, so the
                // address is carried over.
                if (value != SolmetorMelsecDeviceType.None)
                {
                    var solmetorDevice = new SolmetorMelsecDevice(value);
                    mSelectedDevice.FullAddress = solmetorDevice.FullName.Split(' ')[0] + mSelectedDevice.Address;
                }
                else
                {
                    mSelectedDevice.Type = value;
                }
            }
        }

        public string SelectedDeviceTypeString
        {
            get
            {
                if (mSelectedDevice != null) { return mSelectedDevice.FullName; }
                throw new NullReferenceException();
            }
            set
            {
                if (mSelectedDevice != null)
                {
                    var oSolmetorMelsecDevice = new SolmetorMelsecDevice(SolmetorMelsecDeviceType.None);
                    // Null, empty, or the None device's Name all select None.
                    if (value == null || value.Length == 0 || value.Equals(oSolmetorMelsecDevice.Name))
                    {
                        ////set to None
                        SelectedDeviceType = SolmetorMelsecDeviceType.None;
                    }
                    else
                    {
                        // Text up to the first space is taken as the device prefix.
                        string blanker = value.Split(' ')[0];
                        mSelectedDevice.FullAddress = blanker + mSelectedDevice.Address; // a hack
                    }

                    // Raised on both branches so listeners refresh the offset text.
                    FirePropertyChanged("OffsetEditValue"); // to Sync UI here
                }
            }
        }

        public int Length
        {
            get { return mLength; }
            set
            {
                // The length can not be less than 0
                if (value <= 0)
                {
                    // Length 0 means device type is SDK Reserved, so remark it as None
                    if (SelectedDeviceType != SolmetorMelsecDeviceType.None)
                    {
                        // Only a block that had a device is reset, and only then is the change
                        // announced.
                        SelectedDeviceType = SolmetorMelsecDeviceType.None;
                        FirePropertyChanged("SelectedDeviceType");
                    }
                }
                // MaxLength reads the selected device's format, which may have just become None.
                // For example, Length = 0 on a PLCInput block stores 2 with the device set to
                // None.
                mLength = SolmetorMath.Clamp(value, MinLength, MaxLength);
            }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public SolmetorMelsecDeviceType[] SupportedDeviceTypes
        {
            get { return mSupportedDeviceTypes; }
        }

        // current editing value
        public int Offset
        {
            get
            {
                if (mSelectedDevice != null)
                {
                    int toReturn = 0;
                    // An empty address, as with no device, reads back as 0.
                    if (!string.IsNullOrEmpty(mSelectedDevice.Address))
                    {
                        toReturn = mSelectedDevice.AddressInt;
                    }
                    return toReturn;
                }
                throw new NullReferenceException();
            }
            set
            {
                // The range check runs before the None check, so even a block with no device
                // throws for an out-of-range value.
                if (value < MinOffset || value > MaxOffset)
                {
                    throw new ArgumentOutOfRangeException(string.Format("Out of range [{0} - {1}]", MinOffset, MaxOffset));
                }
                if (mSelectedDevice != null)
                {
                    // With no device, the address is cleared and the value is discarded, so Offset
                    // then reads 0.
                    if (mSelectedDevice.Type == SolmetorMelsecDeviceType.None)
                    {
                        mSelectedDevice.Address = string.Empty;
                        return;
                    }
                    mSelectedDevice.AddressInt = value;
                }
            }
        }

        public string FullAddress
        {
            get { return mSelectedDevice.FullAddress; }
            set
            {
                mSelectedDevice.FullAddress = value;
                FirePropertyChanged("OffsetEditValue");
            }
        }

        public SolmetorMelsecAddressUnits DeviceUnits
        {
            get { return mSelectedDevice.Units; }
        }

        public SolmetorMelsecDataFormat DeviceFormat
        {
            get { return mSelectedDevice.Format; }
        }

        public int MinLength
        {
            get
            {
                switch (mBlockName)
                {
                    case MCScannerDataBlockName.PLCInput:
                        return 2;

                    case MCScannerDataBlockName.PLCOutput:
                        return 5;

                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// FX series with a bit-format device gives 160 for Status, PLCInput and CommandResult, and
        /// 256 for the other blocks; FX with any other format gives 64. Every other controller
        /// gives 960, whatever the format.
        /// </summary>
        public int MaxLength
        {
            get
            {
                if (mControllerType == SolmetorMCProtocolScannerControllerType.FXSeries)
                {
                    if (mSelectedDevice.Format == SolmetorMelsecDataFormat.Bit)
                    {
                        if (mBlockName == MCScannerDataBlockName.Status /*System Status*/ || mBlockName == MCScannerDataBlockName.PLCInput || mBlockName == MCScannerDataBlockName.CommandResult)
                        {
                            return 10 * 16;
                        }
                        return 16 * 16;
                    }
                    return 4 * 16;
                }
                return 60 * 16;
            }
        }
        #endregion
    }
}
