/*
 * Declares how to open a device configuration window, either from a device itself or from a status
 * monitor that tracks one; implementations decide what window is shown.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Internal.Windows
{
    public interface IDeviceConfigurationWindowProvider
    {
        void OpenWindow(Device device);
        void OpenWindow(DeviceStatusMonitor deviceStatusMonitor);
    }
}
