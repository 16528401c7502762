using System.ComponentModel;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// A listener's Hosts change that added one device.
    /// </summary>
    public class AddHostPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public AddHostPropertyChangedEventArgs(CogNamerDevice addedDevice)
            : base("Hosts")
        {
            AddedDevice = addedDevice;
        }

        public CogNamerDevice AddedDevice { get; }
    }

    /// <summary>
    /// A listener's Hosts change that replaced one device by another.
    /// </summary>
    public class ChangeHostPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public ChangeHostPropertyChangedEventArgs(CogNamerDevice removedDevice, CogNamerDevice addedDevice)
            : base("Hosts")
        {
            RemovedDevice = removedDevice;
            AddedDevice = addedDevice;
        }

        public CogNamerDevice RemovedDevice { get; }

        public CogNamerDevice AddedDevice { get; }
    }
}
