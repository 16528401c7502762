/*
 * Gives a device a single read-only text description.
 */
namespace Cognex.Designer.Devices
{
    public interface IDeviceDescription
    {
        string Description { get; }
    }
}
