/*
 * Reads and changes the camera's model configuration stored under the "config/model" resource.
 * TryGet fetches that resource as JSON, deserializes it and reports whether model selection is
 * enabled. SetModel writes a new requested model string into the same resource.
 */
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorModelConfig
    {
        public const string Path = "config/model";
        public const string RequestedModelStringName = "requestedModelString";

        [JsonProperty("enabled")]
        public bool IsEnabled
        {
            get;
            set;
        }

        [JsonProperty("availableModels")]
        public SolmetorModelConfigDescriptor[] AvailableModels
        {
            get;
            set;
        }

        [JsonProperty("modelAtBoot")]
        public SolmetorModelConfigDescriptor ModelAtBoot
        {
            get;
            set;
        }

        [JsonProperty("modelsInGroup")]
        public SolmetorModelConfigDescriptor[] ModelsInGroup
        {
            get;
            set;
        }

        [JsonProperty("requestedModel")]
        public SolmetorModelConfigDescriptor RequestedModel
        {
            get;
            set;
        }

        [JsonProperty("requestedModelString")]
        public string RequestedModelString
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false on any failure, so the return value alone does not tell an error from a
        /// disabled configuration. When the fetch or the deserialization fails, config stays null;
        /// when the configuration simply reports enabled as false, config holds the parsed object.
        /// JSON of null deserializes to null, so config.IsEnabled throws, and that is caught and
        /// returns false.
        /// </summary>
        public static bool TryGet(SolmetorIspClient isp, out SolmetorModelConfig config)
        {
            config = null;
            var enabled = true;
            try
            {
                var sr = isp.SystemResource;
                var json = sr.Get(Path).ToString();
                config = JsonConvert.DeserializeObject<SolmetorModelConfig>(json);
                enabled = config.IsEnabled;
            }
            catch
            {
                enabled = false;
            }

            return enabled;
        }

        public static void SetModel(SolmetorIspClient isp, string value)
        {
            var sr = isp.SystemResource;
            var child = sr.Child(Path);
            child.Put(RequestedModelStringName, value);
        }
    }
}
