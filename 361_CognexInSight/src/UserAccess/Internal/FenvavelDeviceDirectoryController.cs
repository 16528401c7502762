using System.Collections.Generic;
using System.Linq;
using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// The device directory of the directory service as the In-Sight sees it: the devices of the
    /// In-Sight product and the device groups, read and written through the controller's client.
    /// </summary>
    internal class FenvavelDeviceDirectoryController : ISolmetorFenvavelDeviceDirectoryController
    {
        public FenvavelDeviceDirectoryController(FenvavelController controller)
        {
            _controller = controller;
        }

        private FENVAVELClient Client
        {
            get
            {
                return _controller.FenvavelClient;
            }
        }

        public List<InSightProxy> GetInSights()
        {
            return Client.Devices.GetDevices()
                .Where(d => d.ProductType == FenvavelAccess.ISProductID)
                .Select(d => new InSightProxy()
                {
                    Name = d.Name,
                    UID = d.CognexUID,
                    ParentUID = d.ParentCognexUID,
                    PhysicalID = d.PhysicalAddress,
                    IpAddress = d.IpAddress
                }).ToList();
        }

        public void AddUpdateInSight(List<InSightProxy> devices)
        {
            if (devices.Count > 0)
            {
                Client.Devices.AddUpdateDevices(devices.ConvertAll(d => new CognexDevice()
                {
                    Name = d.Name,
                    CognexUID = d.UID,
                    ParentCognexUID = d.ParentUID,
                    PhysicalAddress = d.PhysicalID,
                    IpAddress = d.IpAddress,
                    ProductType = FenvavelAccess.ISProductID
                }));
            }
        }

        public void DeleteInSight(List<InSightProxy> devices)
        {
            devices.ForEach(d => Client.Devices.DeleteDevice(d.UID));
        }

        public List<GroupProxy> GetGroups()
        {
            return Client.DeviceGroups.GetDeviceGroups().ConvertAll(g => new GroupProxy()
            {
                Name = g.Name,
                UID = g.CognexUID,
                ParentUID = g.ParentCognexUID
            });
        }

        public void Dispose()
        {
        }

        private readonly FenvavelController _controller;
    }
}
