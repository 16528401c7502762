/*
 * Data-contract types listing emulated cameras by name, model and port.
 */
using System.Runtime.Serialization;

namespace Cognex.Controller.Emulator
{
    [DataContract]
    public class CamenumConfig
    {
        [DataMember]
        public ICamenumItem[] Cameras { get; set; }
    }

    [DataContract]
    public class CamenumItem : ICamenumItem
    {
        string _cameraName;

        [DataMember]
        public string CameraName
        {
            get { return _cameraName; }
            // Strips leading and trailing spaces and double quotes, so ' "Cam1" ' is stored as
            // Cam1; a null value throws here.
            set { _cameraName = value.Trim(' ', '"'); }
        }
            
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public int Port { get; set; }
    }
}
