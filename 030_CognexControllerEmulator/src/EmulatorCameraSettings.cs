/*
 * Holds a camera's model name; the camera counts as enabled unless the model is exactly the string
 * None, so a null model is enabled too.
 */
using System.Runtime.Serialization;

namespace Cognex.Controller.Emulator
{
    [DataContract]
    public class EmulatorCameraSettings
    {
        [DataMember]
        public string Model { get; set; }
        
        
        public bool IsEnabled
        {
            get { return Model != "None"; }
        }

    }
}
