using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// A node of the device explorer's category path (one segment of a driver association's path); it lists the device
    /// categories whose path ends at it, and, as a family node, holds their device nodes.
    /// </summary>
    public class DeviceCategoryNode : DeviceFamilyNode
    {
        private readonly List<string> deviceNames = new List<string>();

        public DeviceCategoryNode(string name, DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register)
            : base(name, modeProvider, register)
        {
        }

        /// <summary>
        /// The device categories placed under this node; the explorer adds each category as it builds its tree.
        /// </summary>
        public List<string> GetDeviceNames()
        {
            return this.deviceNames;
        }
    }
}
