/*
 * Supplies a shared context-menu entry, labelled from the "_Edit" resource, that opens the device
 * configuration window for a device status monitor. Both visibility and execution first cast the
 * subject to DeviceStatusMonitor. Execution then opens the window through the injected window
 * provider.
 */
using System.Composition;

using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{
  using Resources = Cognex.Designer.Devices.IDE.Properties.Resources;
  [Shared]
  [ExportContextMenuEntry(typeof (Resources), "_Edit", null, OrderSet = 1.0, CategorySet = "0New")]
  public class EditMenuItem : SingleSubjectMenuItem
  {
    private readonly IDeviceConfigurationWindowProvider _windowProvider;
    private static readonly ILogger Logger = LogManager.GetLogger(typeof (EditMenuItem));

    [ImportingConstructor]
    public EditMenuItem(IDevEnvModeProvider modeProvider, IDeviceConfigurationWindowProvider windowProvider)
      : base(modeProvider)
    {
      _windowProvider = windowProvider;
    }

    /// <summary>
    /// A subject of any other type is ignored without error.
    /// </summary>
    protected override void InternalExecuteDefault(object subject)
    {
      DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
      if (deviceStatusMonitor == null)
        return;
      _windowProvider.OpenWindow(deviceStatusMonitor);
    }

    /// <summary>
    /// The entry shows only for a DeviceStatusMonitor whose Device is a Device instance that
    /// reports CanReconnect() as true.
    /// </summary>
    protected override bool InternalGetIsVisible(object subject)
    {
      DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
      if (deviceStatusMonitor == null)
        return false;
      Device deviceUnderTest = deviceStatusMonitor.Device as Device;
      if (deviceUnderTest != null)
        return deviceUnderTest.CanReconnect();
      return false;
    }
  }
}
