/*
 * Opens discrete I/O settings for a device. When the startup info's IsStarfish is false it just
 * opens the device's editor through the document manager. Otherwise it takes the first
 * IInSightIOConfigurationProvider among the device service's child components and shows a centered
 * DIOSettingsDialog. That dialog gets the provider, the default remote connection, the register
 * and whether the current view is a SpreadsheetUserView. If no provider is found, an error is
 * logged and no dialog appears.
 */
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Shared]
    [Export(typeof(IDiscreteIOSettingsControlProvider))]
    internal class DiscreteIOSettingsControlProvider : IDiscreteIOSettingsControlProvider
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(DiscreteIOSettingsControlProvider));
        private readonly IMultiCameraStartupInfo _startupInfo;
        private readonly IDeviceService _deviceService;
        private readonly IDocumentManager _documentManager;
        private readonly IRegister _wphysConfig;
        private readonly IDevEnvViewManager _viewManager;
        private readonly IRemoteConnection _remoteConnection;

        [ImportingConstructor]
        public DiscreteIOSettingsControlProvider(IMultiCameraStartupInfo startupInfo, IDeviceService deviceService,
            IDocumentManager documentManager, IRemoteConnectionService connectionService, IDevEnvViewManager viewManager, IRegister register)
        {
            _startupInfo = startupInfo;
            _deviceService = deviceService;
            _documentManager = documentManager;
            _wphysConfig = register;
            _viewManager = viewManager;
            // The default connection is fetched once here, so this shared instance keeps using it
            // even if the default changes later.
            _remoteConnection = connectionService.GetDefaultConnection();
        }

        public void ShowDiscreteIOSettingsControl(IConfigurablePrecisionIODevice device)
        {
            if (!this._startupInfo.IsStarfish)
            {
                // The cast throws InvalidCastException if the device does not implement
                // IApplicationComponent.
                _documentManager.OpenEditor((Core.IApplicationComponent) device, "");
                return;
            }

            // In this branch the dialog is built from the device service's first matching child
            // rather than from the passed device.
            var ioConfigProvider = _deviceService.ChildComponents.OfType<IInSightIOConfigurationProvider>().FirstOrDefault();
            if (ioConfigProvider == null)
            {
                _logger.Error(Resources.OnlyCameraTypesSupported);
                return;
            }

            // The spreadsheet check is evaluated when the dialog is created, not later.
            WindowManager.ShowCenteredDialog(new DIOSettingsDialog(ioConfigProvider, _remoteConnection, this._wphysConfig, _viewManager.CurrentView is SpreadsheetUserView));
        }
    }
}
