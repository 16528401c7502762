namespace Cognex.VisionPro.QuickBuild.IO
{
    using System;
    using System.Collections;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Core;
    using Cognex.VisionPro.QuickBuild.IO.Resources;

    /// <summary>
    /// The data which exists on a single line of
    /// a discrete IO Device.
    /// </summary>
    public class CogIODiscreteDataItem
    {
        private int _line;
        private bool _value;

        /// <summary>
        /// A new <see cref="CogIODiscreteDataItem"/> may only be constructed
        /// with a line number and a data value.
        /// </summary>
        public CogIODiscreteDataItem(int line, bool dataValue)
        {
            // Going through the property rather than the field applies the 0 to 31 range check at
            // construction, so an item never holds an invalid line.
            Line = line;
            _value = dataValue;
        }

        /// <summary>
        /// The IO device line that this <see cref="CogIODiscreteDataItem"/> corresponds to.
        /// </summary>
        public int Line
        {
            get { return _line; }

            set
            {
                // Valid lines are 0 through 31, so at most 32 lines; a value such as 32 or -1
                // throws and leaves the previous line unchanged.
                if (value < 0 || value > 31)
                {
                    throw new ArgumentOutOfRangeException("Line",
                        CogLocalizer.GetString(typeof(CogResourceKeys), "RkInvalidLineNumber"));
                }
                _line = value;
            }
        }

        /// <summary>
        /// The value of discrete IO at the corresponding line (1 or 0, on or off).
        /// </summary>
        public bool Value
        {
            get { return _value; }
            set { _value = value; }
        }

    }

    /// <summary>
    /// The data which exists on all lines of a
    /// discrete IO Device.
    /// </summary>
    public class CogIODiscreteData : CogIOOutputData
    {
        /// <summary>
        /// The list is untyped, so nothing here checks that entries are CogIODiscreteDataItem
        /// instances or that their lines are unique.
        /// </summary>
        private ArrayList _dataList = new ArrayList();

        /// <summary>
        /// The data values.
        /// </summary>
        public ArrayList DataList { get { return _dataList; } }  

        /// <summary>
        /// A new <see cref="CogIODiscreteData"/> may only be constructed 
        /// with the IO Device, which identifies the data, 
        /// both its kind and device number.
        /// </summary>
        public CogIODiscreteData(CogIODevice device)
        {
            // Assigning through Device makes a null device throw ArgumentNullException, so a
            // constructed instance always has a device.
            Device = device;
        }
    }
}
