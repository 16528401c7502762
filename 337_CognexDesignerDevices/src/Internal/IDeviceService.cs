using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// The device service as its users see it: the project's devices as child components, and the table of their connections.
    /// </summary>
    public interface IDeviceService : IProjectComponentContainer
    {
        DeviceTable Connections { get; }
    }
}
