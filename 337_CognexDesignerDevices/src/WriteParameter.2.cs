using System;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Represents parameter used in write request.
    /// </summary>
    public class WriteParameter
    {
        /// <summary>
        /// Path and DataType mean the same as in a read; Value is what the device is asked to
        /// write, expected to match DataType.
        /// </summary>
        private string _path;
        private Type _dataType;
        private object _value;
        /// <summary>
        /// Gets or sets path to the parameter.
        /// </summary>
        public string Path { get { return _path; } set { _path = value; } }

        /// <summary>
        /// Gets or sets parameter data type.
        /// </summary>
        public Type DataType { get { return _dataType; } set { _dataType = value; } }

        /// <summary>
        /// Gets or sets value of the parameter.
        /// </summary>
        public object Value { get { return _value; } set { _value = value; } }
    }
}
