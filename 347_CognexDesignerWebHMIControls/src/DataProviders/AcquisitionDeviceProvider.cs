/*
 * Builds a list of every registered acquisition device, each wrapped and sorted by name. Name
 * serves as both the displayed text and the stored value. The camera path is looked up only when
 * it is read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    class AcquisitionDeviceProvider : IFilteredDataProvider
    {
        public IEnumerable GetData()
        {
            var acquisitionDevices = Register.FindComponents(typeof(IAcquisitionDevice));
            return acquisitionDevices.Select(c => new AcquisitionDevice((Handle)c.Handle)).OrderBy(item => item.Name);
        }

        public string GetDisplayPath() => "Name";

        public string GetValuePath() => "Name";

        private class AcquisitionDevice
        {
            private readonly Reference<IAcquisitionDeviceInfo> reference = new Reference<IAcquisitionDeviceInfo>((IRegister)null);
            private readonly Handle handle;

            public AcquisitionDevice(Handle handle)
            {
                this.handle = handle;
            }

            public string Name => handle?.Name;

            public string CameraPath
            {
                get
                {
                    // The shared reference is pointed at the device name on every read, so Source
                    // resolves against the current handle name rather than a cached one.
                    this.reference.Address = handle.Name;
                    return this.reference.Source.CameraPath;
                }
            }
        }
    }
}
