using System.Windows.Media;

namespace Cognex.Designer.Remote.IDE.Internal.DeviceFileSelection
{
    /// <summary>Gives the picture of the device that the IDE is connected to (the device's model image, or a
    /// plain camera). Written from its callers: 051's DeviceLocationItem asks for it, 045's DeviceImageProvider
    /// gives it.</summary>
    public interface IDeviceImageProvider
    {
        ImageSource GetCurrentDeviceImage();
    }
}
