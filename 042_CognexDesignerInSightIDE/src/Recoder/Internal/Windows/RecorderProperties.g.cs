using System.Linq;
using Cognex.Designer.InSight.Devices.ImageUpload;

namespace Cognex.Designer.InSight.IDE.Recoder.Internal.Windows {
    
    
    /// <summary>
    /// RecorderProperties
    /// </summary>
    internal class RecorderProperties : Cognex.Designer.Themes.Controls.DesignerDialogWindow, System.Windows.Markup.IComponentConnector {
        
        private static readonly Cognex.Diagnostics.Logging.ILogger s_Logger;
        
        private RecorderPropertieViewModel m_ViewModel;
        
        internal RecorderProperties window;
        
        internal System.Windows.Controls.GroupBox grpCommonSettings;
        
        internal System.Windows.Controls.TextBlock DestinationLabel;
        
        internal System.Windows.Controls.ComboBox cboDestination;
        
        internal System.Windows.Controls.Separator Separator1;
        
        internal System.Windows.Controls.TextBlock Label1;
        
        internal System.Windows.Controls.ComboBox cboRecorders;
        
        internal System.Windows.Controls.TextBlock LabelResolution;
        
        internal System.Windows.Controls.ComboBox cboResolution;
        
        internal System.Windows.Controls.TextBlock LabelSynchronous;
        
        internal System.Windows.Controls.ComboBox cboRecorderMode;
        
        internal System.Windows.Controls.TextBlock Label3;
        
        internal System.Windows.Controls.TextBox txtFormat;
        
        internal System.Windows.Controls.GroupBox grpLocalSettings;
        
        internal System.Windows.Controls.TextBlock Label2;
        
        internal System.Windows.Controls.TextBox txtRootDirectory;
        
        internal System.Windows.Controls.TextBlock LabelLocalOverwrite;
        
        internal System.Windows.Controls.CheckBox LocalOverwriteChk;
        
        internal System.Windows.Controls.GroupBox grpRemoteSettings;
        
        internal System.Windows.Controls.TextBlock LabelFTPClient;
        
        internal System.Windows.Controls.ComboBox cboFTP;
        
        internal System.Windows.Controls.TextBlock LabelFTPDirectory;
        
        internal System.Windows.Controls.TextBox txtFTPDirectory;
        
        private bool _contentLoaded;
        
        public RecorderProperties(RecorderPropertieViewModel vm) {
            this.ViewModel = vm;
            this.InitializeComponent();
        }
        
        public RecorderPropertieViewModel ViewModel {
            get {
                return this.m_ViewModel;
            }
            set {
                this.m_ViewModel = value;
                this.RefreshRemoteDevicesList();
            }
        }
        
        private void btnVariable_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Button btn = (sender as System.Windows.Controls.Button);
            if ((btn == null)) {
                return;
            }
            btn.ContextMenu.IsEnabled = true;
            btn.ContextMenu.PlacementTarget = btn;
            btn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            btn.ContextMenu.IsOpen = true;
        }
        
        private void miFTP_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.ConstructDevice(Cognex.Designer.InSight.IDE.Properties.Resources.FTPClient, FtpDevice.DEFAULT_PROVIDERTYPE);
        }
        
        private void miSFTP_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.ConstructDevice(Cognex.Designer.InSight.IDE.Properties.Resources.SFTPClient, SftpDevice.DEFAULT_PROVIDERTYPE);
        }
        
        private void ConstructDevice(string label, string deviceType) {
            Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog dialog = RecorderProperties.ConstructConfigurationDialog(deviceType);
            dialog.Owner = this;
            dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            bool? retVal = dialog.ShowDialog();
            if (retVal.HasValue && retVal.Value) {
                try {
                    Cognex.Designer.Core.ProjectContent project = new Cognex.Designer.Core.ProjectContent();
                    project.ContentPath = System.Convert.ToString(dialog.Values[FtpDevice.PARAM_NAME]);
                    project.ContentTypeId = deviceType;
                    project.Content = dialog.Values;
                    Cognex.Designer.Core.IProjectComponent proj = Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(project);
                    Cognex.Designer.Devices.Internal.DeviceService deviceService = Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Devices.Internal.DeviceService>();
                    deviceService.AddChild(proj);
                    Cognex.Designer.Devices.DeviceConnectionState deviceConnection = deviceService.Connections.GetDeviceConnectionState(((Cognex.Designer.Devices.IDevice)(proj)).UID);
                    if ((deviceConnection != null) && !deviceConnection.IsConnected && (deviceConnection.ConnectionException != null)) {
                        throw deviceConnection.ConnectionException;
                    }
                    this.RefreshRemoteDevicesList();
                    this.ViewModel.SelectedDevice = (proj as Cognex.Designer.InSight.Devices.ImageUpload.FtpDevice);
                }
                catch (System.Exception argEx) {
                    System.Windows.MessageBox.Show(argEx.Message, Cognex.Designer.InSight.IDE.Properties.Resources.Error, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
        }
        
        private static Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog ConstructConfigurationDialog(string providerType) {
            Cognex.Designer.Core.Parameter[] parameters = Cognex.Designer.Devices.DriverAssociations.GetRequiredParameters(providerType, "FTP");
            Cognex.Designer.Core.Internal.ParameterLink[] links = Cognex.Designer.Devices.DriverAssociations.GetParametersLinks(providerType, "FTP");
            Cognex.Designer.Core.Parameter[] s_Parameters = parameters;
            for (int i = 0; i < s_Parameters.Length; i++) {
                Cognex.Designer.Core.Parameter p = s_Parameters[i];
                if ((p.EditorName == null)) {
                    continue;
                }
                if (p.EditorName.Equals("FileSelector", System.StringComparison.OrdinalIgnoreCase)) {
                    p.EditorOptions = new object[] {
                            "DEVICES"};
                }
            }
            Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog dialog = new Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog();
            dialog.SetParameters(parameters, links);
            return dialog;
        }
        
        private void RefreshRemoteDevicesList() {
            Cognex.Designer.Core.IProjectComponent projectComp = Cognex.Designer.Core.Internal.Host.Register.GetComponent("DEVICES");
            Cognex.Designer.Devices.Internal.DeviceService deviceService = ((Cognex.Designer.Devices.Internal.DeviceService)(projectComp));
            var availableDevices = deviceService.Connections.GetAvailableDevices();
            if ((this.ViewModel == null)) {
                return;
            }
            this.ViewModel.RemoteDevices = availableDevices.Where(dev => (dev.Device is Cognex.Designer.InSight.Devices.ImageUpload.FtpDevice)).Select(p => p.Device as Cognex.Designer.InSight.Devices.ImageUpload.FtpDevice).ToList();
        }
        
        private void ButtonOk_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.DialogResult = true;
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.InSight.IDE;component/recoder/internal/windows/recorderpropert" +
                    "ies.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Recoder\Internal\Windows\RecorderProperties.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.window = ((RecorderProperties)(target));
            
            #line 7 "..\..\..\Recoder\Internal\Windows\RecorderProperties.xaml"
            ((Cognex.Designer.Themes.Controls.DesignerDialogWindow)(this.window)).OkButtonClicked += new System.Windows.RoutedEventHandler(this.ButtonOk_Click);
            
            #line default
            #line hidden
            return;
            case 2:
            this.grpCommonSettings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 3:
            this.DestinationLabel = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.cboDestination = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 5:
            this.Separator1 = ((System.Windows.Controls.Separator)(target));
            return;
            case 6:
            this.Label1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            this.cboRecorders = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 8:
            this.LabelResolution = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.cboResolution = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 10:
            this.LabelSynchronous = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.cboRecorderMode = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 12:
            this.Label3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.txtFormat = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.grpLocalSettings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 15:
            this.Label2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.txtRootDirectory = ((System.Windows.Controls.TextBox)(target));
            return;
            case 17:
            this.LabelLocalOverwrite = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.LocalOverwriteChk = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 19:
            this.grpRemoteSettings = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 20:
            this.LabelFTPClient = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 21:
            this.cboFTP = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 22:
            
            #line 150 "..\..\..\Recoder\Internal\Windows\RecorderProperties.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnVariable_Click);
            
            #line default
            #line hidden
            return;
            case 23:
            
            #line 157 "..\..\..\Recoder\Internal\Windows\RecorderProperties.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.miFTP_Click);
            
            #line default
            #line hidden
            return;
            case 24:
            
            #line 158 "..\..\..\Recoder\Internal\Windows\RecorderProperties.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.miSFTP_Click);
            
            #line default
            #line hidden
            return;
            case 25:
            this.LabelFTPDirectory = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.txtFTPDirectory = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
        
        static RecorderProperties() {
            s_Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(RecorderProperties));
        }
    }
}
