/*
 * Code-behind for a recorder-properties window that lets the user pick a remote recorder or create
 * a new FTP client device. Setting the view model refills its RemoteDevices list from the device
 * service, keeping only devices that are IRemoteRecorder. The edit button opens a parameter dialog
 * built from the FTP client driver's required parameters. On OK, the entered values become project
 * content, a device is created and added to the service, and any connection failure is rethrown.
 * The list is then refreshed and the new device selected, and any error along that path is shown
 * in a message box.
 */
#pragma warning disable
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.VisionPro.Devices.FTP;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.IDE.Properties;

using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
    /// <summary>
    /// Interaction logic for RecorderProperties.xaml
    /// </summary>
    internal partial class RecorderProperties
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecorderProperties));

        private bool _callbacksInitialized;

        private RecorderPropertiesViewModel _viewModel;

        public RecorderProperties(RecorderPropertiesViewModel vm)
        {
            // ViewModel is assigned before InitializeComponent, so RemoteDevices is already filled
            // when the XAML is loaded.
            this.ViewModel = vm;

            this.InitializeComponent();

            this.SetupCallbacks();
        }

        public RecorderPropertiesViewModel ViewModel
        {
            get
            {
                return this._viewModel;
            }

            set
            {
                this._viewModel = value;
                // Each assignment queries the device service again, and a null view model leaves
                // any list untouched.
                this.RefreshRemoteDevices();
            }
        }

        private void ConfigureConnection()
        {
            var type = typeof(FtpClientDevice);

            var dialog = CreateParameterConfigurationDialog<FtpClientDevice>();
            dialog.Owner = this;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // A cancelled or closed dialog (false or null) returns without creating a device.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            try
            {
                var container = new ProjectContent();
                // The content path is the value entered under the remote device name parameter.
                // The cast requires Values to be a Dictionary<string, object>, and a missing key
                // throws, which the catch below reports.
                container.ContentPath = Convert.ToString(((Dictionary<string, object>)dialog.Values)[OutputSettingsBlockConstants.RemoteDeviceNameParameterName]);
                container.ContentTypeId = SystemTypeResolver.TypeToName(type);

                container.Content = dialog.Values;

                var content = container as ProjectContent;

                DeviceService service = Locator.Current.GetInstance<DeviceService>();
                var newDevice = ProjectContentFactories.CreateInstance(content);
                service.AddChild(newDevice);

                // Only a known, disconnected state that carries an exception aborts. A null state,
                // or a disconnected state with no exception, still goes on to selection, and the
                // device stays added to the service in every case.
                DeviceConnectionState state = service.Connections.GetDeviceConnectionState(((IDevice)newDevice).UID);
                if (state != null && !state.IsConnected)
                {
                    if (state.ConnectionException != null)
                    {
                        throw state.ConnectionException;
                    }
                }

                // Refreshing first puts the new device into RemoteDevices before it is selected.
                // The as-cast gives null when the instance is not an IRemoteRecorder.
                this.RefreshRemoteDevices();

                ViewModel.SelectedRemoteDevice = newDevice as IRemoteRecorder;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SettingsWindow_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Looks up the association and configuration ids for T, then fetches that driver's
        /// required parameters and links and loads them into a new dialog. Any parameter whose
        /// editor is "integervalue", in any letter case, is given the "enablenegativevalues"
        /// option.
        /// </summary>
        private static ParameterConfigurationDialog CreateParameterConfigurationDialog<T>()
        {
            string associationID = string.Empty, configurationID = string.Empty;
            DriverAssociations.GetDriverDetails(typeof(T), ref associationID, ref configurationID);

            var parameters = DriverAssociations.GetRequiredParameters(associationID, configurationID);

            var links = DriverAssociations.GetParametersLinks(associationID, configurationID);

            foreach (var p in parameters)
            {
                if (p.EditorName != null && p.EditorName.Equals("integervalue", StringComparison.OrdinalIgnoreCase))
                {
                    p.EditorOptions = new object[] { "enablenegativevalues" };
                }
            }

            var paramConfigDlg = new ParameterConfigurationDialog();
            paramConfigDlg.SetParameters(parameters, links);

            return paramConfigDlg;
        }

        private void cbEdit_Click(object sender, RoutedEventArgs e)
        {
            this.ConfigureConnection();
        }

        private void SetupCallbacks()
        {
            // The flag stops OkButtonClicked from gaining a second subscription if this method
            // runs again.
            if (this._callbacksInitialized)
            {
                return;
            }
            this._callbacksInitialized = true;

            this.OkButtonClicked += this.SettingsWindow_OkButtonClicked;
        }

        /// <summary>
        /// Replaces ViewModel.RemoteDevices with those available devices whose Device is an
        /// IRemoteRecorder, cast to that interface.
        /// </summary>
        private void RefreshRemoteDevices()
        {
            var deviceService = Locator.Current.GetInstance<DeviceService>();
            var allDevices = deviceService.Connections.GetAvailableDevices();

            // The device query runs before this check, so the service is asked even when there is
            // no view model.
            if(this.ViewModel == null)
            {
                return;
            }

            var list = from dev in allDevices
                       where dev.Device is IRemoteRecorder
                       select new Func<DeviceStatusMonitor, IRemoteRecorder>(p => (p.Device as IRemoteRecorder)).Invoke(dev);

            this.ViewModel.RemoteDevices = list.ToList();
        }
    }
}
