namespace Cognex.Platform
{
    /// <summary>
    /// The settings of one emulated camera slot (written here: no part holds the class; its members are the ones
    /// the platform's configuration and camera configuration use): the slot, the image folder it plays, its sensor
    /// resolution, the arguments added to its start command and the camera model it emulates.
    /// </summary>
    public class CamEmulation
    {
        public CamEmulation()
        {
        }

        public CamEmulation(CamEmulation other)
        {
            CamSlot = other.CamSlot;
            Resolution = other.Resolution;
            Directory = other.Directory;
            Enabled = other.Enabled;
            IsResolutionChangeSupported = other.IsResolutionChangeSupported;
            Arguments = other.Arguments;
            Model = other.Model;
        }

        public string CamSlot { get; set; }

        public string Resolution { get; set; }

        public string Directory { get; set; }

        public bool Enabled { get; set; }

        public bool IsResolutionChangeSupported { get; set; }

        public string Arguments { get; set; }

        /// <summary>The camera model the slot emulates (reported as the emulated camera's model).</summary>
        public string Model { get; set; }
    }
}
