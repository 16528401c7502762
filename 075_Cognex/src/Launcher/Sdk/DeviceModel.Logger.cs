using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// The log of the operation that runs on a device: the services make it before the work
    /// (in the factory's log folder, named by host name and MAC address) and clear it after.
    /// </summary>
    public partial class DeviceModel
    {
        /// <summary>The device's own log; null while no operation logs to it (the common log is used then).</summary>
        public Logger Logger { get; set; }

        /// <summary>Opens a new log of this device (closing one it had).</summary>
        public void CreateLogger(Factory factory)
        {
            ClearLogger();
            Logger = new Logger(factory.LogFolder, HostName, MacAddress);
        }

        /// <summary>Keeps the device's log if it has one, else opens one.</summary>
        public void UseLogger(Factory factory)
        {
            if (Logger == null)
                CreateLogger(factory);
        }

        public void ClearLogger()
        {
            if (Logger != null)
                Logger.Dispose();
            Logger = null;
        }
    }
}
