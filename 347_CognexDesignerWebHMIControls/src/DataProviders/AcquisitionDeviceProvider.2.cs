/*
 * Lists every acquisition device component in the host register as name wrappers sorted by name,
 * with both display and value paths set to the wrapper's Name property. Each wrapper keeps its
 * component handle and resolves CameraPath on demand through a reference that is pointed at the
 * handle name on every read.
 */
using System.Collections;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    internal class AcquisitionDeviceProvider : IFilteredDataProvider
    {
        private class AcqDeviceNameWrapper
        {
            private readonly Reference<IAcquisitionDeviceInfo> _deviceInfo;
            private readonly Handle handle;
            
            public AcqDeviceNameWrapper(Handle h)
            {
                _deviceInfo = new Reference<IAcquisitionDeviceInfo>((IRegister)null);
                handle = h;
            }
            
            public string Name => handle?.Name;

            public string CameraPath
            {
                get
                {
                    // The reference is re-addressed before each read so it resolves this wrapper's
                    // component; unlike Name, a null handle throws here.
                    _deviceInfo.Address = handle.Name;
                    return _deviceInfo.Source.CameraPath;
                }
            }
        }
        
        public IEnumerable GetData()
        {
            return Host.Register.FindComponents(typeof(IAcquisitionDevice))
                .Select(c => new AcqDeviceNameWrapper(c.Handle)).OrderBy(a=>a.Name);
        }

        public string GetDisplayPath()
        {
            // Display and value paths match, so the list shows and stores the same device name
            // string.
            return "Name";
        }

        public string GetValuePath()
        {
            return "Name";
        }
    }
}
