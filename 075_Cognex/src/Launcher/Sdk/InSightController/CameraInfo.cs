using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Only the four string properties are data members; sales flag and both configurations are
    /// excluded from both serializers and are lost on round-trip.
    /// </summary>
    [DataContract(Name = "cameraInfo")]
    public class CameraInfo
    {
        /// <summary>
        /// Gets the name of the camera or unknown camera identifier.
        /// </summary>
        [DataMember(Name = "cameraName")]
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the serial port or TCP/IPv4-address and port layout of the camera in <i>ip:port</i> format
        /// </summary>
        [DataMember(Name = "cameraPort")]
        public string CameraPort { get; internal set; }

        /// <summary>
        /// Gets the model name of the camera.
        /// </summary>
        [DataMember(Name = "model")]
        public string Model { get; internal set; }

        /// <summary>
        /// Gets the physical address of the camera if available.
        /// </summary>
        [DataMember(Name = "address")]
        public string Address { get; internal set; }

        /// <summary>
        /// Gets whether the camera is a sales-model (e.g. In-Sight 8000-435-sales-model).
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sales model; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        [IgnoreDataMember]
        public bool IsSalesModel { get; internal set; }

        /// <summary>
        /// Gets or sets the model at the moment the camera was booted.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        [IgnoreDataMember]
        [JsonIgnore]
        public CameraConfiguration ModelAtBoot { get; internal set; }

        /// <summary>
        /// Returns the camera config that was selected by the using application. If camera was not yet connected, RequestedModel is equal to ModelAtBoot
        /// </summary>
        /// <value>
        /// The requested model.
        /// </value>
        [IgnoreDataMember]
        [JsonIgnore]
        public CameraConfiguration RequestedModel { get; set; }

        #region object override functions and cloning

        public CameraInfo Clone()
        {
            // MemberwiseClone copies references, so ModelAtBoot and RequestedModel remain the same
            // objects in both copies; replace them rather than mutate them when copies must
            // differ.
            return (CameraInfo)this.MemberwiseClone();
        }

        public override string ToString()
        {
            // Each field is bracketed so empty or null values still show their position; the two
            // configurations print through their own ToString.
            return string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}],[{6}]", 
                CameraPort, Name, Model, Address, IsSalesModel, ModelAtBoot, RequestedModel);
        }
        #endregion
    }
}
