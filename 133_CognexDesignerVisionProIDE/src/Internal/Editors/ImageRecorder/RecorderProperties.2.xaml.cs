/*
 * A dialog for a recorder's properties that keeps the view model's list of remote recorder devices
 * filled from the device service. It can also create a new FTP client device through a parameter
 * form built from that driver's required parameters. A created device is added to the device
 * service and checked for a stored connection failure. If there is none, the list is refreshed and
 * the new device is selected. Setting ViewModel always re-reads the device list, and Initialize
 * attaches the OK handler once.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.VisionPro.Devices.FTP;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
    /// <summary>
    /// Interaction logic for RecorderProperties.xaml
    /// </summary>
    internal partial class RecorderProperties : DesignerDialogWindow
    {
        private static readonly ILogger _log = LogManager.GetLogger(typeof(RecorderProperties));
        /// <summary>
        /// Set by Initialize, so the OK handler is attached only once even if Initialize runs
        /// again.
        /// </summary>
        private bool _initialized;
        private RecorderPropertiesViewModel _viewModel;

        public RecorderProperties(RecorderPropertiesViewModel vm)
        {
            // The view model is assigned before InitializeComponent, so its remote device list is
            // filled before the window's components are created.
            this.ViewModel = vm;
            InitializeComponent();

            Initialize();
        }

        public RecorderPropertiesViewModel ViewModel {
            get { return _viewModel; }
            // Every assignment, including null, replaces the field and re-queries the device
            // service. With null, the refresh returns before touching any view model.
            set
            {
                _viewModel = value;
                UpdateRemoteDevices();
            }
        }

        private void AddNewRemoteRecorderButtonClicked(object sender, RoutedEventArgs e)
        {
            var paramForm = CreateNewRemoteRecorderDialog<FtpClientDevice>();

            paramForm.Owner = this;
            paramForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var ret = paramForm.ShowDialog();

            // Only an explicit true result goes on. A false result or a closed window (no value)
            // does nothing.
            if (ret.HasValue && ret.Value)
            {
                try
                {
                    // The name typed in the form becomes the content path, the FTP client type
                    // name tells the factory what to build, and the whole value set is passed as
                    // the content.
                    ProjectContent pc = new ProjectContent
                    {
                        ContentPath = Convert.ToString(paramForm.Values["Name"]),
                        ContentTypeId = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(typeof(FtpClientDevice)),
                        Content = paramForm.Values
                    };

                    var pj = ProjectContentFactories.CreateInstance(pc);

                    var deviceService = Cognex.ServiceLocator.Locator.Current.GetInstance<DeviceService>();
                    deviceService.AddChild(pj);
                    // A device that failed to connect is reported by rethrowing its stored
                    // exception, which is shown below.
                    var conn = deviceService.Connections.GetDeviceConnectionState(((IDevice)pj).UID);

                    // A missing connection state, a connected device, or a disconnected device
                    // with no stored exception all fall through and count as added.
                    if (conn != null && !conn.IsConnected)
                    {
                        if (conn.ConnectionException != null)
                            throw conn.ConnectionException;
                    }

                    // The list is re-read before selecting, so the new device can be found in
                    // RemoteDevices. The selection becomes null if the created object is not an
                    // IRemoteRecorder.
                    UpdateRemoteDevices();
                    ViewModel.SelectedRemoteDevice = pj as IRemoteRecorder;
                }
                catch (System.Exception ex)
                {
                    // A failure while creating, adding or connecting is shown as a message box
                    // with the exception text, and the properties window stays open.
                    System.Windows.MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// The driver file and function looked up for TDriver give the required parameters and
        /// their links, and the form is set up from both.
        /// </summary>
        private static ParameterConfigurationDialog CreateNewRemoteRecorderDialog<TDriver>()
        {
            string driverFile = string.Empty;
            string driverFunction = string.Empty;
            Cognex.Designer.Devices.DriverAssociations.GetDriverDetails(typeof(TDriver), ref driverFile, ref driverFunction);
            Cognex.Designer.Core.Parameter[] reqParams = Cognex.Designer.Devices.DriverAssociations.GetRequiredParameters(driverFile, driverFunction);
            Cognex.Designer.Core.Internal.ParameterLink[] paramLinks = Cognex.Designer.Devices.DriverAssociations.GetParametersLinks(driverFile, driverFunction);
            foreach (Cognex.Designer.Core.Parameter param in reqParams)
            {
                // Parameters with no editor name are skipped, and the name match ignores case.
                // Matching parameters get FtpClientDevice as their editor option.
                if (param.EditorName != null && param.EditorName.Equals("ProjectComponentEditor", StringComparison.OrdinalIgnoreCase))
                {
                    param.EditorOptions = new object[] { typeof(FtpClientDevice) };
                }
            }
            var dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(reqParams, paramLinks);
            return dialog;
        }

        void OkButtonClickedHandler(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and makes ShowDialog return true to its
            // caller.
            this.DialogResult = true;
        }

        private void Initialize()
        {
            if (_initialized)
                return;

            this.OkButtonClicked += OkButtonClickedHandler;

            _initialized = true;
        }

        private void UpdateRemoteDevices()
        {
            var availDevices = Cognex.ServiceLocator.Locator.Current.GetInstance<DeviceService>()
                                 .Connections.GetAvailableDevices();
            if (ViewModel == null)
                return;
            // Only devices that implement IRemoteRecorder are kept. Each refresh assigns a new
            // list rather than editing the old one.
            ViewModel.RemoteDevices = availDevices
                                     .Where(dev => dev.Device is IRemoteRecorder)
                                     .Select(p => p.Device as IRemoteRecorder)
                                     .ToList();
        }
    }
}
