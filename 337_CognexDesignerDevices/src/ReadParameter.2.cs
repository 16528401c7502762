using System;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Represents parameter used in read request.
    /// </summary>
    public class ReadParameter
    {
        /// <summary>
        /// Path is the key a device uses to locate the value; DataType tells the reader what type
        /// to produce.
        /// </summary>
        private string _path;
        private Type _dataType;

        /// <summary>
        /// Gets or sets path to the parameter value.
        /// </summary>
        public string Path { get { return _path; }  set { _path = value; } }

        /// <summary>
        /// Gets or sets parameter data type.
        /// </summary>
        public Type DataType { get { return _dataType; } set { _dataType = value; } }
    }
}
