/*
 * Shapes the JSON camera configuration, a licensed camera count and a camera array, each left out
 * of the output when null.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Cognex.Launcher.Sdk.Internal
{
    [DataContract(Name = "CameraConfiguration")]
    public struct CameraStatus
    {
        [JsonProperty(PropertyName = "licensedCameras", NullValueHandling = NullValueHandling.Ignore)]
        public int? LicensedCameras { get; set; }

        [JsonProperty(PropertyName = "cameras", NullValueHandling = NullValueHandling.Ignore)]
        public CameraUpdateStatus[] Cameras { get; set; }
    }
}
