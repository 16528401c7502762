/*
 * Extends IAcquisitionDeviceInfo and IDevice with a name, a GigE flag, a focus-accessory flag and
 * an Autofocus command.
 */
using Cognex.Designer.Core;
namespace Cognex.Designer.Devices
{
    public interface IAcquisitionDevice : IAcquisitionDeviceInfo, IDevice, IApplicationComponent
    {
        string Name { get; }
        bool IsGigE { get; }
        void Autofocus();
        bool SupportsFocusAccessory { get; }
    }
}
