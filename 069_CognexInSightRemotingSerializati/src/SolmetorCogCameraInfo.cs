using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// A camera record as the remote host's camera list carries it (registered under the short
    /// name "CogCameraInfo"); CameraName is the camera's network name, the address to reach it by,
    /// CameraPort the host's port the camera is on and CameraModel the camera's model.
    /// </summary>
    [SolmetorSerializable(JsonName = "CameraInfo")]
    public class SolmetorCogCameraInfo
    {
        [JsonProperty("cameraName")]
        public string CameraName { get; set; }

        [JsonProperty("cameraPort")]
        public int CameraPort { get; set; }

        [JsonProperty("cameraModel")]
        public string CameraModel { get; set; }
    }
}
