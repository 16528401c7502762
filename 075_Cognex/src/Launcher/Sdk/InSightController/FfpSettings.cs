namespace Cognex.Launcher.Sdk.InSightController
{
    using System.ComponentModel;
    using Cognex.Common.Localization;
    using Newtonsoft.Json;

    /// <summary>
    /// Connection type and all settings pertaining to that connection type.
    /// </summary>
    public class FfpSettings
    {
        /// <summary>
        /// Gets or sets the ffp type.
        /// </summary>
        [JsonProperty(PropertyName = "ProtocolType")]
        public FfpType ProtocolType { get; set; }

        /// <summary>
        /// Gets or sets the profinet settings.
        /// </summary>
        [JsonProperty(PropertyName = "ProfinetSettings", NullValueHandling = NullValueHandling.Ignore)]
        public ProfinetSettings ProfinetSettings { get; set; }

        /// <summary>
        /// Gets or sets the slmp settings.
        /// </summary>
        [JsonProperty(PropertyName = "SlmpSettings", NullValueHandling = NullValueHandling.Ignore)]
        public SlmpSettings SlmpSettings { get; set; }

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public FfpSettings Copy()
        {
            // MemberwiseClone is shallow: the copy shares the same ProfinetSettings and
            // SlmpSettings instances, so changing a field inside either one shows through both
            // copies.
            return this.MemberwiseClone() as FfpSettings;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // SlmpSettings is not included in this text even when it is set, and a null
            // ProfinetSettings prints as the word "null".
            return string.Format("ProtocolType: {0}; ProfinetSettings: {1}", ProtocolType, this.ProfinetSettings?.ToString() ?? "null");
        }

        /// <summary>
        /// Enum for all ffp types
        /// </summary>
        [DefaultResourceManager(typeof(Properties.Resources))]
        [TypeConverter(typeof(LocalizedEnumTypeConverter<FfpType>))]
        public enum FfpType
        {
            /// <summary>
            /// No FFP selected, used for non-FFP platforms where station name is customer provided
            /// </summary>
            [LocalizedDisplayName("FfpType_None")]
            None = 0,

            /// <summary>
            /// ethernet ip
            /// </summary>
            [LocalizedDisplayName("FfpType_EtherNetIP")]
            EtherNetIp = 1,

            /// <summary>
            /// profinet
            /// </summary>
            [LocalizedDisplayName("FfpType_PROFINET")]
            ProfiNet = 2,

            /// <summary>
            /// slmp
            /// </summary>
            [LocalizedDisplayName("FfpType_Slmp")]
            Slmp = 3
        }
    }
}
