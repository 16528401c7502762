/*
 * MCScannerDataBlock describes one data block of the scanner setup. The block name given to the
 * constructor fixes its display name, its description and the device types it may use, while the
 * caller assigns a MelsecDevice and a length. Offset and FullAddress read and write through that
 * selected device. Offset turns a number into the device's address text, in hexadecimal or decimal
 * depending on the device type. MCScannerDeviceList is a BindingList of MelsecDevice that supports
 * Find by matching device names.
 */
using System;
using System.ComponentModel;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Protocols
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>MC Protocol Scanner Data block.
    /// </summary>
    public class MCScannerDataBlock
    {
        /// <summary>Initializes a new instance of the MCScannerDataBlock class.
        /// </summary>
        /// <param name="name">MC Protocol Scanner Data Block Name</param>
        public MCScannerDataBlock(MCScannerDataBlockName name)
        {
            // The name must be stored before Initialize runs, because Initialize switches on it.
            mBlockName = name;
            this.Initialize();
        }

        /// <summary>
        /// Only Initialize reads this, and nothing changes it after construction.
        /// </summary>
        private MCScannerDataBlockName mBlockName;

        private string mName;
        /// <summary>The name of this data block.
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned, and Offset and
        /// FullAddress depend on it.
        /// </summary>
        private MelsecDevice mSelectedDevice;
        /// <summary>The currently selected device. For example, the currently selected device for the control block is "D" and the address of the currently selected device is "1".
        /// </summary>
        public MelsecDevice SelectedDevice
        {
            get
            {
                return mSelectedDevice;
            }
            set
            {
                mSelectedDevice = value;
            }
        }

        private int mLength;
        /// <summary>The number of sequential data elements.
        /// </summary>
        public int Length
        {
            get
            {
                return mLength;
            }
            // Out-of-range values are clamped to 0..960 instead of rejected: -3 becomes 0, 1000
            // becomes 960, and 120 is kept.
            set
            {                
                if (value < 0)
                {
                    mLength = 0;
                }
                else if (value > 960)
                {
                    mLength = 960;
                }
                else
                {
                    mLength = value;
                }
            }
        }

        private string mDescription;
        /// <summary>The description of this data block gives more information.
        /// </summary>
        public string Description
        {
            get
            {
                return mDescription;
            }
        }

        private MelsecDeviceType[] mSupportedDeviceTypes;
        /// <summary>The list of devices available for use with this data block
        /// </summary>
        public MelsecDeviceType[] SupportedDeviceTypes
        {
            get
            {
                return mSupportedDeviceTypes;
            }
        }

        /// <summary>The offset value for use in changing the address of devices when the scanner uses a data block.
        /// </summary>
        /// <exception cref="System.NullReferenceException">Thrown when the <see cref="SelectedDevice"/> is null.
        /// </exception>
        public int Offset
        {
            get
            {
                // With no device selected, the getter throws rather than returning 0.
                if (this.mSelectedDevice != null)
                {//when Melsec Device is assigned.
                    int offset = 0;
                    // An empty address gives an offset of 0.
                    if (string.IsNullOrEmpty(this.mSelectedDevice.Address) == false)
                    {
                        // These four types are read as hexadecimal and all others as decimal. For
                        // example, address "1F" on LinkRelay gives 31, and address "100" on
                        // DataRegister gives 100. Text that does not parse makes Convert throw
                        // FormatException.
                        if (this.mSelectedDevice.Type == MelsecDeviceType.InputRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.OutputRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.LinkRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.LinkRegister)
                        {
                            offset = Convert.ToInt32(this.mSelectedDevice.Address, 16);
                        }
                        else
                        {
                            offset = Convert.ToInt32(this.mSelectedDevice.Address);
                        }
                    }
                    return offset;
                }
                else
                {
                    throw new NullReferenceException();
                }
            }
            set
            {
                // The accepted range is 0 through 65535. Anything else throws, even when no device
                // is selected.
                if (value >= 0 && value < 0x10000)
                {
                    // With no device selected, a value that is in range is dropped without an
                    // error.
                    if (this.mSelectedDevice != null)
                    {//when Melsec Device is assigned.
                        if (this.mSelectedDevice.Type == MelsecDeviceType.InputRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.OutputRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.LinkRelay ||
                            this.mSelectedDevice.Type == MelsecDeviceType.LinkRegister)
                        {
                            // Convert.ToString with base 16 gives lowercase digits, so 255 becomes
                            // "ff". The device's Address setter then validates it and upper-cases
                            // it to "FF".
                            this.mSelectedDevice.Address = Convert.ToString(value, 16);
                        }
                        else if (this.mSelectedDevice.Type == MelsecDeviceType.None)
                        {
                            // A device of type None keeps no address, whatever offset is given.
                            this.mSelectedDevice.Address = string.Empty;
                        }
                        else
                        {
                            // Decimal types store the plain number, so 100 becomes "100".
                            this.mSelectedDevice.Address = Convert.ToString(value);
                        }
                    }
                }
                else
                {
                    throw new Exception("Out of range (0~65535)");
                }
            }
        }

        /// <summary>A device code with the device's address.
        /// </summary>
        public string FullAddress
        {
            // Both accessors forward to the selected device, so reading or writing with no device
            // selected throws NullReferenceException.
            get
            {
                return this.mSelectedDevice.FullAddress;
            }
            set
            {
                this.mSelectedDevice.FullAddress = value;
            }
        }


        /// <summary>
        /// Fills the name, description and supported types from resource strings for the block
        /// name. A name that matches no case leaves all three null.
        /// </summary>
        private void Initialize()
        {
            switch (mBlockName)
            {
                // Control and Status accept None plus bit and word device types, eleven entries in
                // all.
                case MCScannerDataBlockName.Control:
                    mDescription = Strings.MCProtocolScanner.ControlDescription();
                    mName = Strings.MCProtocolScanner.Control();
                    // A new array is built for each instance, so changing one block's array does
                    // not affect another block.
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.InputRelay,
                        MelsecDeviceType.OutputRelay,
                        MelsecDeviceType.InternalRelay,
                        MelsecDeviceType.LatchRelay,
                        MelsecDeviceType.Annunciator,
                        MelsecDeviceType.LinkRelay,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
                case MCScannerDataBlockName.Status:
                    mDescription = Strings.MCProtocolScanner.StatusDescription();
                    mName = Strings.MCProtocolScanner.Status();
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.InputRelay,
                        MelsecDeviceType.OutputRelay,
                        MelsecDeviceType.InternalRelay,
                        MelsecDeviceType.LatchRelay,
                        MelsecDeviceType.Annunciator,
                        MelsecDeviceType.LinkRelay,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
                // PLCInput, PLCOutput, Command and CommandResult take only None and the four word
                // register types. TimerValue and CounterValue appear in no block's list.
                case MCScannerDataBlockName.PLCInput:
                    mDescription = Strings.MCProtocolScanner.PLCInputDescription();
                    mName = Strings.MCProtocolScanner.PLCInput();
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
                case MCScannerDataBlockName.PLCOutput:
                    mDescription = Strings.MCProtocolScanner.PLCOutputDescription();
                    mName = Strings.MCProtocolScanner.PLCOutput();
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
                case MCScannerDataBlockName.Command:
                    mDescription = Strings.MCProtocolScanner.CommandDescription();
                    mName = Strings.MCProtocolScanner.Command();
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
                case MCScannerDataBlockName.CommandResult:
                    mDescription = Strings.MCProtocolScanner.CommandResultDescription();
                    mName = Strings.MCProtocolScanner.CommandResult();
                    mSupportedDeviceTypes = new MelsecDeviceType[]
                    {
                        MelsecDeviceType.None,
                        MelsecDeviceType.DataRegister,
                        MelsecDeviceType.LinkRegister,
                        MelsecDeviceType.FileBlockRegister,
                        MelsecDeviceType.FileRegister
                    };
                    break;
            }
        }
    }

    /// <summary>
    /// A binding list of devices whose Find matches on device name.
    /// </summary>
    internal class MCScannerDeviceList : BindingList<MelsecDevice>
    {
        /// <summary>
        /// Returning true enables IBindingList.Find, which routes to FindCore and otherwise throws
        /// NotSupportedException.
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Ignores the property descriptor and compares Name only. The key must be a MelsecDevice:
        /// any other type fails the cast, and a null key throws on the Name access. Returns the
        /// index of the first match, or -1 when nothing matches, including on an empty list.
        /// </summary>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this.Items[i].Name == ((MelsecDevice)key).Name)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
