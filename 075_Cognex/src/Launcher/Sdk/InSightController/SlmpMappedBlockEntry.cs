namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// A mapped block used in SLMP communications.
    /// </summary>
    public class SlmpMappedBlockEntry
    {
        /// <summary>
        /// Mapped block types.
        /// </summary>
        public enum SlmpMappedBlockEntryType
        {
            /// <summary>
            /// A control entry.
            /// </summary>
            Control = 1,

            /// <summary>
            /// A status entry.
            /// </summary>
            Status,

            /// <summary>
            /// An input entry.
            /// </summary>
            VisionSystemInput,

            /// <summary>
            /// An output entry.
            /// </summary>
            VisionSystemOutput
        }

        /// <summary>
        /// Gets or sets the block type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "Type")]
        public SlmpMappedBlockEntryType Type { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "Address")]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the block size.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "BitSize")]
        public int BitSize { get; set; }
    }
}
