using System;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Serialization recorder.
    /// </summary>
    public class DataSerializerType
    {
        /// <summary>
        /// Gets or sets the name of the serializer type.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the display name of the serializer type.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the object type the recorder is used for.
        /// </summary>
        public Type ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the block type the recorder is using.
        /// </summary>
        public Type RecorderType { get; set; }
    }
}
