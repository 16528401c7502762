using Cognex.CogNamer.Client.Attributes;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Designer.Controller.Utilities
{
    /// <summary>
    /// The base controller created for each discovered device; subclasses override Release to free
    /// their own per-device resources.
    /// </summary>
    public class Controller
    {
        public DeviceViewModel ViewModel { get; private set; }

        public DeviceModel Model { get; set; }
        
        /// <summary>
        /// Releases the controller.
        /// </summary>
        public virtual void Release()
        {
        }
    }
}
