/*
 * Describes one camera model entry from the model configuration JSON: its name, model string,
 * resolution and a dictionary of free-form descriptors. The flag properties read that dictionary
 * through GetDescriptor and compare the stored text, so a missing dictionary or key reads as
 * false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorModelConfigDescriptor
    {
        [JsonProperty("model")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("modelString")]
        public string Model
        {
            get;
            set;
        }

        [JsonProperty("resolution")]
        [JsonConverter(typeof(SolmetorModelConfigResolutionConverter))]
        public SolmetorModelConfigResolution Resolution
        {
            get;
            set;
        }

        [JsonProperty("descriptors")]
        public Dictionary<string, string> Descriptors
        {
            get;
            set;
        }

        private const string acquisitionModeKey = "acquisitionMode";
        private const string colorKey = "color";
        private const string isImageSettingsKey = "isImageSettings";
        private const string isLineScanSettingsKey = "isLineScanSettings";

        public bool IsLowLightMode
        {
            get
            {
                return
                    string.Equals(
                        GetDescriptor(acquisitionModeKey),
                        "llm",
                        StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsColor
        {
            get
            {
                return ToBoolean(colorKey);
            }
        }

        public bool IsImageSettings
        {
            get
            {
                return ToBoolean(isImageSettingsKey);
            }
        }

        public bool IsLineScanSettings
        {
            get
            {
                return ToBoolean(isLineScanSettingsKey);
            }
        }

        /// <summary>
        /// true.ToString() is "True", and the case-insensitive comparison also accepts "true" or
        /// "TRUE"; any other text, such as "1" or "yes", reads as false.
        /// </summary>
        private bool ToBoolean(string key)
        {
            return string.Equals(
                GetDescriptor(key),
                true.ToString(),
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns an empty string when Descriptors is null or lacks the key. A key present with a
        /// null value returns null, and every caller treats that as not matching.
        /// </summary>
        private string GetDescriptor(string key)
        {
            var v = string.Empty;

            var d = Descriptors;
            if (d != null && d.TryGetValue(key, out v))
            {
                return v;
            }

            return string.Empty;
        }
    }
}
