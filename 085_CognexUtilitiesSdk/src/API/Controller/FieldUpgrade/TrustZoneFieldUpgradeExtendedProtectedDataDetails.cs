/*
 * Holds three string values that Newtonsoft.Json reads from and writes to JSON keys of the same
 * names.
 */
using Newtonsoft.Json;

namespace Cognex.Utilities.Sdk.API.Controller.FieldUpgrade
{
    public class TrustZoneFieldUpgradeExtendedProtectedDataDetails
    {
        /// <summary>
        /// The attribute fixes the JSON key, so renaming the property leaves the serialized name
        /// unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "EasyBuilderConfig")]
        public string EasyBuilderConfig { get; set; }

        [JsonProperty(PropertyName = "Embedded1")]
        public string Embedded1 { get; set; }

        [JsonProperty(PropertyName = "SpreadsheetConfig")]
        public string SpreadsheetConfig { get; set; }
    }
}
