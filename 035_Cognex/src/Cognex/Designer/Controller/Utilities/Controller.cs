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
        public Controller()
        {
        }

        /// <summary>
        /// A plain controller for a discovered device, as the manager makes it when no derived type is asked for.
        /// </summary>
        public Controller(IDiscoveredTarget target, string remoteAppName)
        {
            DiscoveredTarget = target;
            RemoteAppName = remoteAppName;
        }

        /// <summary>The device this controller was made for; null for one made without a target.</summary>
        public IDiscoveredTarget DiscoveredTarget { get; }

        /// <summary>The remote application the manager names for its devices.</summary>
        public string RemoteAppName { get; }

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
