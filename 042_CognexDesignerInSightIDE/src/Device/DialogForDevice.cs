/*
 * Opens an editor for a connected acquisition device found under the device service, resolving
 * both services through the global locator, and reports false when the service or a connected
 * device is missing.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.IDE.Device
{
    [Export(typeof(IDeviceModelessDialog))]
    public class DialogForDevice : IDeviceModelessDialog
    {
        public bool OpenDeviceModeless()
        {
            DeviceService deviceService = Locator.Current.GetInstance<DeviceService>();
            if (deviceService == null)
            {
                return false;
            }

            // Child components are scanned in order and only the first connected device is used;
            // any others are ignored.
            var dev = deviceService.ChildComponents.OfType<IAcquisitionDevice>()
                .Where((s) => s.IsConnected == true)
                .FirstOrDefault();

            if (dev == null)
            {
                return false;
            }
            var id = Locator.Current.GetInstance<IDocumentManager>();
            id.OpenEditor(dev, "");
            return true;
        }
    }
}
