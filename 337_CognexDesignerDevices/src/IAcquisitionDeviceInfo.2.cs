/*
 * Read-only identification of an acquisition device: model, product family, port and camera path.
 */
namespace Cognex.Designer.Devices
{
    public interface IAcquisitionDeviceInfo
    {
        string ModelName { get; }
        string ProductFamilyName { get; }
        int Port { get; }
        string CameraPath { get; }
    }
}
