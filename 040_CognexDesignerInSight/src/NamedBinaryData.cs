using Cognex.Designer.Core;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Binary data with a name.
    /// </summary>
    public class NamedBinaryData
    {
        /// <summary>
        /// Creates empty named binary data.
        /// </summary>
        public NamedBinaryData()
        {
        }

        /// <summary>
        /// Creates named binary data from the given bytes.
        /// </summary>
        /// <param name="name">Name of the data.</param>
        /// <param name="data">Raw bytes of the data.</param>
        public NamedBinaryData(string name, byte[] data)
        {
            Name = name;
            // The bytes are wrapped in a new BinaryObject; a null array is stored as given.
            var binaryObject = new BinaryObject();
            binaryObject.RawData = data;
            Data = binaryObject;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the binary data.
        /// </summary>
        public BinaryObject Data { get; set; }
    }
}
